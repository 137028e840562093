namespace SysaLix.EasyCanvas.WindowsForms.Exts
{
    /// <summary>The zoom steps of a canvas panel's mouse wheel.</summary>
    public interface IScaleLevel
    {
        /// <summary>The scale after a wheel turn of <paramref name="delta"/> (120 per detent, positive zooms in).</summary>
        float GetNextScale(float scale, int delta);
    }
}
