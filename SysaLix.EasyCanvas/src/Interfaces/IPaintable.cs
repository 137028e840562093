namespace SysaLix.EasyCanvas.Interfaces
{
    /// <summary>
    /// Something drawn on the canvas in image coordinates.
    /// </summary>
    public interface IPaintable
    {
        void Paint(PaintContext e);
    }
}
