using SysaLix.EasyCanvas.Base;
using System.Drawing;

namespace SysaLix.EasyCanvas.Shapes
{
    /// <summary>
    /// A marker at Location: a cross of half-arm CrossLength, a circle of CircleRadius, or both.
    /// Sizes are in screen pixels, so the marker keeps its size whatever the zoom.
    /// </summary>
    public class PointShape : ShapeBase
    {
        public enum ShapeStyle
        {
            Cross,
            Circle,
            CrossWithCircle
        }

        public ShapeStyle Shape { get; set; } = ShapeStyle.Cross;

        public float CircleRadius { get; set; } = 3;

        public float CrossLength { get; set; } = 5;

        public override void Paint(PaintContext e)
        {
            var g = e.Graphics;
            float unit = 1 / (e.Scale > 0 ? e.Scale : 1);
            var state = Rotate(g);
            try
            {
                using (var pen = Style.Stroke.CreatePen(e.Scale))
                {
                    float x = Location.X, y = Location.Y;
                    if (Shape != ShapeStyle.Circle)
                    {
                        float l = CrossLength * unit;
                        g.DrawLine(pen, x - l, y, x + l, y);
                        g.DrawLine(pen, x, y - l, x, y + l);
                    }
                    if (Shape != ShapeStyle.Cross)
                    {
                        float r = CircleRadius * unit;
                        g.DrawEllipse(pen, x - r, y - r, 2 * r, 2 * r);
                    }
                }
            }
            finally
            {
                g.Restore(state);
            }
        }
    }
}
