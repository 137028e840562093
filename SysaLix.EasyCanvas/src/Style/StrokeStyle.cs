using System.Drawing;
using System.Drawing.Drawing2D;

namespace SysaLix.EasyCanvas.Style
{
    /// <summary>The outline of a shape. Width is in screen pixels, whatever the zoom.</summary>
    public class StrokeStyle
    {
        public Color Color { get; set; } = Color.Lime;

        public float Width { get; set; } = 1;

        public LineStyle LineStyle { get; set; } = LineStyle.Solid;

        /// <summary>A pen for a Graphics scaled by <paramref name="scale"/> screen pixels per unit.</summary>
        public Pen CreatePen(float scale)
        {
            var pen = new Pen(Color, Width / (scale > 0 ? scale : 1));
            switch (LineStyle)
            {
                case LineStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
                case LineStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
                case LineStyle.DashDot: pen.DashStyle = DashStyle.DashDot; break;
                case LineStyle.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
            }
            return pen;
        }
    }
}
