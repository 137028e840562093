using System;
using System.Drawing;

namespace SysaLix.EasyCanvas.Objects
{
    /// <summary>A dot of radius Width (image pixels) at Location, filled with Color.</summary>
    public class PointObject : RoiObject
    {
        public PointObject()
        {
            Color = Color.Red;
        }

        public float Width { get; set; } = 5;

        public override RectangleF GetBounds()
        {
            return new RectangleF(Location.X - Width, Location.Y - Width, 2 * Width, 2 * Width);
        }

        public override bool HitTest(PointF p, float scale)
        {
            // At least 4 screen pixels, so a small dot can still be caught when zoomed out.
            float r = Math.Max(Width, 4 / (scale > 0 ? scale : 1));
            float dx = p.X - Location.X, dy = p.Y - Location.Y;
            return dx * dx + dy * dy <= r * r;
        }

        public override void Paint(PaintContext e)
        {
            var r = GetBounds();
            using (var brush = new SolidBrush(Color))
                e.Graphics.FillEllipse(brush, r);
            if (Selected)
            {
                using (var pen = new Pen(Color.White, 2 / (e.Scale > 0 ? e.Scale : 1)))
                    e.Graphics.DrawEllipse(pen, r);
            }
        }
    }
}
