namespace SysaLix.EasyCanvas.Style
{
    /// <summary>How a stroke is dashed.</summary>
    public enum LineStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }
}
