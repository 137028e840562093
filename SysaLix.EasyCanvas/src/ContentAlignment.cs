namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// Where a text lies relative to its location: MiddleCenter centres it on the location,
    /// BottomCenter puts the middle of its bottom edge there (the text above the point), and so on.
    /// </summary>
    public enum ContentAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
