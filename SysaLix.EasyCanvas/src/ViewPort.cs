using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// Maps image coordinates to the screen: screen = image * Scale + Offset.
    /// </summary>
    public class ViewPort
    {
        public float Scale { get; private set; } = 1;

        /// <summary>Where the image origin lies on the screen.</summary>
        public PointF Offset { get; private set; }

        /// <summary>The size of the view on the screen (the control's client area).</summary>
        public Size ViewSize { get; set; }

        public PointF ToRealPoint(PointF screen)
        {
            return new PointF((screen.X - Offset.X) / Scale, (screen.Y - Offset.Y) / Scale);
        }

        public PointF ToScreenPoint(PointF real)
        {
            return new PointF(real.X * Scale + Offset.X, real.Y * Scale + Offset.Y);
        }

        /// <summary>
        /// Shows the whole of <paramref name="content"/> (image coordinates) as large as fits, centred,
        /// keeping <paramref name="marginX"/>/<paramref name="marginY"/> screen pixels free at the sides.
        /// </summary>
        public void FitContentView(Rectangle content, int marginX, int marginY)
        {
            float w = Math.Max(1, ViewSize.Width - 2 * marginX), h = Math.Max(1, ViewSize.Height - 2 * marginY);
            if (content.Width <= 0 || content.Height <= 0)
                return;
            Scale = Math.Min(w / content.Width, h / content.Height);
            Offset = new PointF(ViewSize.Width / 2f - (content.X + content.Width / 2f) * Scale,
                ViewSize.Height / 2f - (content.Y + content.Height / 2f) * Scale);
        }

        /// <summary>Sets the scale keeping the image point under <paramref name="screen"/> in place.</summary>
        public void ZoomAt(PointF screen, float scale)
        {
            if (scale <= 0)
                return;
            var real = ToRealPoint(screen);
            Scale = scale;
            Offset = new PointF(screen.X - real.X * scale, screen.Y - real.Y * scale);
        }

        /// <summary>Moves the view by (dx, dy) screen pixels.</summary>
        public void Pan(float dx, float dy)
        {
            Offset = new PointF(Offset.X + dx, Offset.Y + dy);
        }

        public Matrix GetTransform()
        {
            return new Matrix(Scale, 0, 0, Scale, Offset.X, Offset.Y);
        }
    }
}
