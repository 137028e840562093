namespace SysaLix.EasyCanvas.Style
{
    /// <summary>Outline and fill of a shape; by default a 1-pixel lime outline and no fill.</summary>
    public class GeometryStyle
    {
        public StrokeStyle Stroke { get; set; } = new StrokeStyle();

        public FillStyle Fill { get; set; } = new FillStyle();
    }
}
