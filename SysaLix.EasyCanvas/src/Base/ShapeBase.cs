using SysaLix.EasyCanvas.Interfaces;
using SysaLix.EasyCanvas.Style;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SysaLix.EasyCanvas.Base
{
    /// <summary>
    /// A shape drawn once at a location and angle (degrees, clockwise on the screen) in image
    /// coordinates.
    /// </summary>
    public abstract class ShapeBase : IPaintable
    {
        public PointF Location { get; set; }

        public float Angle { get; set; }

        public GeometryStyle Style { get; set; } = new GeometryStyle();

        public abstract void Paint(PaintContext e);

        /// <summary>Turns the Graphics by Angle about Location; restore the returned state after drawing.</summary>
        protected GraphicsState Rotate(Graphics g)
        {
            var state = g.Save();
            if (Angle != 0)
            {
                using (var m = g.Transform)
                {
                    m.RotateAt(Angle, Location);
                    g.Transform = m;
                }
            }
            return state;
        }
    }
}
