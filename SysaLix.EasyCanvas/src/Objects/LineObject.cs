/*
 * Represents a straight segment as a canvas object. Its bounds are the box spanned by its two
 * ends, and hit testing measures the distance from the pointer to the nearest point of the
 * segment. Moving it shifts both ends by the same offset.
 */
using System;
using System.Drawing;

namespace SysaLix.EasyCanvas.Objects
{
    /// <summary>A segment from Location to End (image pixels), drawn with Color.</summary>
    public class LineObject : RoiObject
    {
        public PointF End { get; set; }

        public override RectangleF GetBounds()
        {
            return RectangleF.FromLTRB(Math.Min(Location.X, End.X), Math.Min(Location.Y, End.Y), Math.Max(Location.X, End.X), Math.Max(Location.Y, End.Y));
        }

        public override bool HitTest(PointF p, float scale)
        {
            // Within 4 screen pixels of the segment.
            float dx = End.X - Location.X, dy = End.Y - Location.Y;
            float len2 = dx * dx + dy * dy;
            // t is the projection of p onto the segment, clamped to 0..1 so that the nearest point
            // stays between the ends; a zero-length segment uses t = 0, its start.
            float t = len2 > 0 ? Math.Max(0, Math.Min(1, ((p.X - Location.X) * dx + (p.Y - Location.Y) * dy) / len2)) : 0;
            float ex = Location.X + t * dx - p.X, ey = Location.Y + t * dy - p.Y;
            // Dividing by scale turns 4 screen pixels into image units; at scale 2 the radius is
            // 2.
            float r = 4 / (scale > 0 ? scale : 1);
            return ex * ex + ey * ey <= r * r;
        }

        public override void Paint(PaintContext e)
        {
            using (var pen = new Pen(Color, (Selected ? 2 : 1) / (e.Scale > 0 ? e.Scale : 1)))
                e.Graphics.DrawLine(pen, Location, End);
        }

        public override void MoveOffset(float dx, float dy)
        {
            base.MoveOffset(dx, dy);
            // End gets the same offset that was passed to the base call.
            End = new PointF(End.X + dx, End.Y + dy);
        }
    }
}
