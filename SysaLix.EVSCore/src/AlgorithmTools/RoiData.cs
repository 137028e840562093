/*
 * Base ROI holding a centre location, size and angle, and deriving from them the top-left corner,
 * the unrotated rectangle and the axis-aligned box that encloses the rotated shape. Width and
 * Height are virtual, and Rectangle and BoundingBox build on them, so subclasses that override the
 * size change all derived values.
 */
using System;
using System.Drawing;
using System.Linq;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public abstract class RoiData : IRoiData
    {

        public PointF Location { get; set; }
        public virtual float Width { get; set; }
        public virtual float Height { get; set; }
        public float Angle { get; set; }
        public String DisplayName { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public virtual float CenterX { get => Location.X; set => Location = new PointF(value, Location.Y); }
        [Newtonsoft.Json.JsonIgnore]
        public virtual float CenterY { get => Location.Y; set => Location = new PointF(Location.X, value); }
        [Newtonsoft.Json.JsonIgnore]
        public PointF TopLeft
        {
            get
            {
                // Location is the centre, so half the size is subtracted: centre (200,200) with
                // size 100 by 50 gives (150,175).
                return new PointF(CenterX - Width / 2, CenterY - Height / 2);
            }
        }
        [Newtonsoft.Json.JsonIgnore]
        public virtual RectangleF Rectangle
        {
            get
            {
                return new RectangleF(CenterX - Width / 2, CenterY - Height / 2, Width, Height);
            }
        }

        /// <summary>
        /// 包围盒
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public virtual RectangleF BoundingBox
        {
            get
            {
                // Angles within 1e-5 of zero count as unrotated and return Rectangle directly,
                // skipping the corner maths.
                if (Math.Abs(Angle) < 1e-05)
                    return Rectangle;
                var rect = Rectangle;
                // The four corners are taken relative to the centre and turned by Angle, which is
                // passed unchanged to RotateVector, the call CoordinateSystemInfo also feeds with
                // degrees.
                float p3x = -rect.Width / 2;
                float p3y = -rect.Height / 2;
                Geometry.VectorUtility.RotateVector(ref p3x, ref p3y, Angle);

                float p4x = rect.Width / 2;
                float p4y = -rect.Height / 2;
                Geometry.VectorUtility.RotateVector(ref p4x, ref p4y, Angle);

                float p1x = rect.Width / 2;
                float p1y = rect.Height / 2;
                Geometry.VectorUtility.RotateVector(ref p1x, ref p1y, Angle);

                float p2x = -rect.Width / 2;
                float p2y = rect.Height / 2;
                Geometry.VectorUtility.RotateVector(ref p2x, ref p2y, Angle);

                // Equals (CenterX, CenterY) rebuilt from the rectangle, so the turned corners are
                // moved back around the ROI centre.
                var centerPoint = new PointF((rect.X + rect.Width / 2), (rect.Y + rect.Height / 2));

                PointF P1 = new PointF(centerPoint.X + p3x, centerPoint.Y + p3y);
                PointF P2 = new PointF(centerPoint.X + p4x, centerPoint.Y + p4y);
                PointF P3 = new PointF(centerPoint.X + p1x, centerPoint.Y + p1y);
                PointF P4 = new PointF(centerPoint.X + p2x, centerPoint.Y + p2y);
                var points = new PointF[] { P1, P2, P3, P4 };
                // The min and max of the turned corners span the box: centre (200,200), size 100
                // by 50 and angle 90 give (175,150) with size 50 by 100.
                float xMin = points.Select(p => p.X).Min();
                float xMax = points.Select(p => p.X).Max();
                float yMin = points.Select(p => p.Y).Min();
                float yMax = points.Select(p => p.Y).Max();
                return new RectangleF(xMin, yMin, xMax - xMin, yMax - yMin);
            }
        }
    }
}
