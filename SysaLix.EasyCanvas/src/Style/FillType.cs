namespace SysaLix.EasyCanvas.Style
{
    /// <summary>Whether a closed shape is filled.</summary>
    public enum FillType
    {
        None,
        Solid
    }
}
