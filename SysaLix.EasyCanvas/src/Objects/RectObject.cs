/*
 * Models a turned rectangle whose geometry lives in a local frame: the centre is at Location and
 * the axes are turned by Angle. ToImage maps local points to image coordinates and ToLocal maps
 * image offsets back, and the corners, bounds, hit test and painting all go through that mapping.
 * The handles are nested canvas objects that hold their owner and compute their Location from its
 * current size and angle on every read, so they never lag behind it. Dragging a handle calls back
 * into the owner, which then changes its own Width, Height, Location or Angle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.EasyCanvas.Objects
{
    /// <summary>
    /// A rectangle of Width x Height centred on Location and turned by Angle (degrees, clockwise on
    /// the screen). When selected, its InternalTools (by default four corner handles that resize it
    /// with the opposite corner kept in place, and a handle above the top edge that turns it about
    /// its centre) are shown and can be dragged.
    /// </summary>
    public class RectObject : RoiObject
    {
        private float _width = 100, _height = 100, _angle;

        public RectObject()
        {
            // i = 0..3 gives the signs (-1,-1), (1,-1), (-1,1), (1,1): top left, top right, bottom
            // left and bottom right in local axes. The rotate handle is added last.
            for (int i = 0; i < 4; i++)
                InternalTools.Add(new CornerHandle(this, i % 2 == 0 ? -1 : 1, i < 2 ? -1 : 1));
            InternalTools.Add(new RotateHandle(this));
        }

        public virtual float Width { get => _width; set => _width = value; }

        public virtual float Height { get => _height; set => _height = value; }

        public virtual float Angle { get => _angle; set => _angle = value; }

        /// <summary>Handles dragged instead of the rectangle when the press is on them.</summary>
        public List<RoiObject> InternalTools { get; } = new List<RoiObject>();

        /// <summary>The four corners, clockwise from the top left of the unturned rectangle.</summary>
        public PointF[] GetCorners()
        {
            return new[] { ToImage(-Width / 2, -Height / 2), ToImage(Width / 2, -Height / 2), ToImage(Width / 2, Height / 2), ToImage(-Width / 2, Height / 2) };
        }

        /// <summary>
        /// This is the axis-aligned box of the four turned corners; a 100 x 100 square at 45
        /// degrees gives a box about 141 wide.
        /// </summary>
        public override RectangleF GetBounds()
        {
            var c = GetCorners();
            float minX = Math.Min(Math.Min(c[0].X, c[1].X), Math.Min(c[2].X, c[3].X));
            float maxX = Math.Max(Math.Max(c[0].X, c[1].X), Math.Max(c[2].X, c[3].X));
            float minY = Math.Min(Math.Min(c[0].Y, c[1].Y), Math.Min(c[2].Y, c[3].Y));
            float maxY = Math.Max(Math.Max(c[0].Y, c[1].Y), Math.Max(c[2].Y, c[3].Y));
            return RectangleF.FromLTRB(minX, minY, maxX, maxY);
        }

        public override bool HitTest(PointF p, float scale)
        {
            // The pointer is moved into the local frame, relative to the centre and turned back by
            // Angle. The test then becomes a plain check against half the size plus a margin of 3
            // screen pixels.
            var l = ToLocal(p.X - Location.X, p.Y - Location.Y);
            float tolerance = 3 / (scale > 0 ? scale : 1);
            return Math.Abs(l.X) <= Width / 2 + tolerance && Math.Abs(l.Y) <= Height / 2 + tolerance;
        }

        public override void Paint(PaintContext e)
        {
            var corners = GetCorners();
            // Style.Fill may be null; then no brush is made and only the outline is drawn, since
            // using accepts a null resource.
            using (var brush = Style.Fill?.CreateBrush())
            {
                if (brush != null)
                    e.Graphics.FillPolygon(brush, corners);
            }
            using (var pen = Style.Stroke.CreatePen(e.Scale))
                e.Graphics.DrawPolygon(pen, corners);
            // Handles are painted after the body so they lie on top, and only while the rectangle
            // is selected and not disabled.
            if (Selected && !Disable)
            {
                foreach (var tool in InternalTools)
                    tool.Paint(e);
            }
        }

        private PointF ToImage(float x, float y)
        {
            // Turns the local offset (x, y) by Angle and adds Location. Example: at Angle 90, (10,
            // 0) maps to Location + (0, 10), which is below the centre because image y points
            // down.
            double a = Angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            return new PointF((float)(Location.X + x * cos - y * sin), (float)(Location.Y + x * sin + y * cos));
        }

        private PointF ToLocal(float dx, float dy)
        {
            // This is the inverse turn of ToImage without the translation, so callers pass an
            // offset from Location or a pure drag offset.
            double a = -Angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            return new PointF((float)(dx * cos - dy * sin), (float)(dx * sin + dy * cos));
        }

        /// <summary>Drags the corner (sx, sy) by an image offset; the opposite corner stays.</summary>
        private void MoveCorner(int sx, int sy, PointF offset)
        {
            // The drag offset is turned into local axes, so that movement along the rectangle's
            // own edges changes only the width or only the height.
            var l = ToLocal(offset.X, offset.Y);
            // sx and sy are -1 or +1. Dragging a right corner (sx = 1) to the right grows the
            // width, while dragging a left corner to the right shrinks it; neither size goes below
            // 1.
            float w = Math.Max(1, Width + sx * l.X), h = Math.Max(1, Height + sy * l.Y);
            // The centre moves half the size change towards the dragged corner, which keeps the
            // opposite corner in place. Example: Width going from 100 to 120 with sx = 1 moves the
            // centre 10 along local x.
            float cx = sx * (w - Width) / 2, cy = sy * (h - Height) / 2;
            // This must run before Location is assigned, so that the shift is taken from the old
            // centre at the current angle.
            var c = ToImage(cx, cy);
            Width = w;
            Height = h;
            Location = c;
        }

        private class CornerHandle : RoiObject
        {
            private readonly RectObject _owner;
            private readonly int _sx, _sy;

            public CornerHandle(RectObject owner, int sx, int sy)
            {
                _owner = owner;
                _sx = sx;
                _sy = sy;
            }

            /// <summary>
            /// Location is derived from the owner on every read, and writes are ignored, so the
            /// handle cannot drift off its corner.
            /// </summary>
            public override PointF Location
            {
                get => _owner.ToImage(_sx * _owner.Width / 2, _sy * _owner.Height / 2);
                set { }
            }

            public override RectangleF GetBounds() => new RectangleF(Location, SizeF.Empty);

            public override bool HitTest(PointF p, float scale)
            {
                // The grab square extends 5 screen pixels each side, which is larger than the 3
                // pixel square painted, so the handle is easier to catch.
                float r = 5 / (scale > 0 ? scale : 1);
                return Math.Abs(p.X - Location.X) <= r && Math.Abs(p.Y - Location.Y) <= r;
            }

            public override void Paint(PaintContext e)
            {
                float r = 3 / (e.Scale > 0 ? e.Scale : 1);
                var l = Location;
                using (var brush = new SolidBrush(Color.White))
                    e.Graphics.FillRectangle(brush, l.X - r, l.Y - r, 2 * r, 2 * r);
            }

            /// <summary>
            /// A drag resizes the owner instead of moving the handle.
            /// </summary>
            protected override void OffsetMove(PointOffsetEventArgs args, PointF offset)
            {
                _owner.MoveCorner(_sx, _sy, offset);
            }
        }

        /// <summary>A knob 20 screen pixels above the middle of the top edge; the top edge turns towards the pointer.</summary>
        private class RotateHandle : RoiObject
        {
            private readonly RectObject _owner;

            public RotateHandle(RectObject owner)
            {
                _owner = owner;
            }

            public override PointF Location
            {
                // The anchor is the middle of the top edge; the knob lies further out along the
                // same local axis.
                get => _owner.ToImage(0, -_owner.Height / 2);
                set { }
            }

            public override RectangleF GetBounds() => new RectangleF(Location, SizeF.Empty);

            public override bool HitTest(PointF p, float scale)
            {
                // Only the knob counts as a hit, not the line leading to it.
                var k = Knob(scale);
                float r = 5 / (scale > 0 ? scale : 1);
                return Math.Abs(p.X - k.X) <= r && Math.Abs(p.Y - k.Y) <= r;
            }

            public override void Paint(PaintContext e)
            {
                float r = 3 / (e.Scale > 0 ? e.Scale : 1);
                var k = Knob(e.Scale);
                using (var pen = new Pen(Color.White, 1 / (e.Scale > 0 ? e.Scale : 1)))
                    e.Graphics.DrawLine(pen, Location, k);
                using (var brush = new SolidBrush(Color.White))
                    e.Graphics.FillEllipse(brush, k.X - r, k.Y - r, 2 * r, 2 * r);
            }

            protected override void OffsetMove(PointOffsetEventArgs args, PointF offset)
            {
                var c = _owner.Location;
                // The angle is measured clockwise from straight up around the centre. Atan2(dx,
                // -dy) is 0 with the pointer directly above and 90 with it directly to the right,
                // so the top edge faces the pointer. It depends only on the current end point, not
                // on earlier drags.
                _owner.Angle = (float)(Math.Atan2(args.EndPoint.X - c.X, c.Y - args.EndPoint.Y) * 180 / Math.PI);
            }

            /// <summary>
            /// The 20 pixels are divided by scale so that the knob keeps the same on-screen
            /// distance at any zoom; a scale of 0 or below counts as 1.
            /// </summary>
            private PointF Knob(float scale) => _owner.ToImage(0, -_owner.Height / 2 - 20 / (scale > 0 ? scale : 1));
        }
    }
}
