using SysaLix.EasyCanvas.Interfaces;
using SysaLix.EasyCanvas.Style;
using System;
using System.Drawing;

namespace SysaLix.EasyCanvas.Objects
{
    /// <summary>
    /// An object on a canvas layer, in image coordinates. Unless Disable is set, the mouse selects
    /// it and drags it; each drag step goes through <see cref="OffsetMove"/> and raises
    /// <see cref="Moved"/>.
    /// </summary>
    public abstract class RoiObject : IPaintable
    {
        private PointF _location;

        public virtual PointF Location
        {
            get => _location;
            set => _location = value;
        }

        public GeometryStyle Style { get; set; } = new GeometryStyle();

        /// <summary>The outline colour (the style's stroke).</summary>
        public Color Color
        {
            get => Style.Stroke.Color;
            set => Style.Stroke.Color = value;
        }

        /// <summary>True: drawn but neither selected nor moved by the mouse.</summary>
        public bool Disable { get; set; }

        public bool Visible { get; set; } = true;

        public bool Selected { get; set; }

        public object Tag { get; set; }

        /// <summary>Raised after each drag step moved the object.</summary>
        public event EventHandler<PointOffsetEventArgs> Moved;

        /// <summary>The smallest upright rectangle holding the object, in image coordinates.</summary>
        public abstract RectangleF GetBounds();

        /// <summary>Whether the image point <paramref name="p"/> is on the object at the given zoom.</summary>
        public abstract bool HitTest(PointF p, float scale);

        public abstract void Paint(PaintContext e);

        /// <summary>Moves the object by (dx, dy) image pixels.</summary>
        public virtual void MoveOffset(float dx, float dy)
        {
            var l = Location;
            Location = new PointF(l.X + dx, l.Y + dy);
        }

        /// <summary>A drag step by <paramref name="offset"/> image pixels: moves the object and raises Moved.</summary>
        protected virtual void OffsetMove(PointOffsetEventArgs args, PointF offset)
        {
            MoveOffset(offset.X, offset.Y);
            Moved?.Invoke(this, args);
        }

        internal void DragBy(PointOffsetEventArgs args)
        {
            OffsetMove(args, args.Offset);
        }
    }
}
