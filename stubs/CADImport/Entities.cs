// Stand-in for the CAD Import library (CADImport.dll): the point type and the entities 006's
// DrawControl creates (point, line, circle, polyline) and the arcs of DXF files, each working out its
// box and drawing itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CADImport
{
    /// <summary>A point in drawing units.</summary>
    public struct DPoint
    {
        public double X;
        public double Y;
        public double Z;

        public DPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static readonly DPoint Empty = new DPoint();

        public static bool operator ==(DPoint a, DPoint b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(DPoint a, DPoint b) => !(a == b);
        public override bool Equals(object obj) => obj is DPoint p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        public override string ToString() => string.Format("{0}, {1}, {2}", X, Y, Z);
    }

    public abstract class CADEntity
    {
        /// <summary>Pen width in pixels (at least one).</summary>
        public double LineWeight { get; set; }
        /// <summary>Colour; empty means the painter's default colour.</summary>
        public Color Color { get; set; }
        /// <summary>Kept only: every line is drawn solid.</summary>
        public double LineTypeScale { get; set; } = 1;

        /// <summary>Lower-left and upper-right corner, set by CADConverter.Loads.</summary>
        internal DPoint[] Box;

        internal abstract DPoint[] Extents();
        internal abstract void Draw(CADCanvas canvas);

        internal static DPoint[] Around(IEnumerable<DPoint> points)
        {
            var list = points.ToList();
            if (list.Count == 0) return null;
            return new[]
            {
                new DPoint(list.Min(p => p.X), list.Min(p => p.Y), 0),
                new DPoint(list.Max(p => p.X), list.Max(p => p.Y), 0),
            };
        }
    }

    public class CADPoint : CADEntity
    {
        public DPoint Point { get; set; }

        internal override DPoint[] Extents() => new[] { Point, Point };
        internal override void Draw(CADCanvas canvas) => canvas.AddDot(this, Point);
    }

    public class CADLine : CADEntity
    {
        public DPoint Point1 { get; set; }
        public DPoint Point { get; set; }

        internal override DPoint[] Extents() => Around(new[] { Point1, Point });

        internal override void Draw(CADCanvas canvas)
        {
            using (Pen pen = canvas.PenOf(this))
            {
                canvas.Graphics.DrawLine(pen, canvas.ToScreen(Point1), canvas.ToScreen(Point));
            }
        }
    }

    public class CADCircle : CADEntity
    {
        public DPoint Point { get; set; }
        public double Radius { get; set; }

        internal override DPoint[] Extents() => Around(new[]
        {
            new DPoint(Point.X - Radius, Point.Y - Radius, 0), new DPoint(Point.X + Radius, Point.Y + Radius, 0),
        });

        internal override void Draw(CADCanvas canvas)
        {
            PointF c = canvas.ToScreen(Point);
            float r = (float)(Radius * canvas.Scale);
            using (Pen pen = canvas.PenOf(this))
            {
                canvas.Graphics.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r);
            }
        }
    }

    /// <summary>An arc of the circle from StartAngle to EndAngle, in degrees counter-clockwise from +x.</summary>
    public class CADArc : CADCircle
    {
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        double Sweep
        {
            get
            {
                double sweep = ((EndAngle - StartAngle) % 360 + 360) % 360;
                return sweep == 0 ? 360 : sweep;
            }
        }

        internal override DPoint[] Extents() => Around(Enumerable.Range(0, 361).Select(i =>
        {
            double a = (StartAngle + Sweep * i / 360) * Math.PI / 180;
            return new DPoint(Point.X + Radius * Math.Cos(a), Point.Y + Radius * Math.Sin(a), 0);
        }));

        internal override void Draw(CADCanvas canvas)
        {
            PointF c = canvas.ToScreen(Point);
            float r = (float)(Radius * canvas.Scale);
            if (r <= 0) return;
            using (Pen pen = canvas.PenOf(this))
            {
                // y points down on the screen: the arc runs clockwise there, from -EndAngle.
                canvas.Graphics.DrawArc(pen, c.X - r, c.Y - r, 2 * r, 2 * r, (float)-EndAngle, (float)Sweep);
            }
        }
    }

    /// <summary>A polyline through the points of the CADPoint entities in Entities.</summary>
    public class CADPolyLine : CADEntity
    {
        public bool Closed { get; set; }
        public List<CADEntity> Entities { get; } = new List<CADEntity>();

        IEnumerable<DPoint> Vertices => Entities.OfType<CADPoint>().Select(p => p.Point);

        internal override DPoint[] Extents() => Around(Vertices);

        internal override void Draw(CADCanvas canvas)
        {
            PointF[] points = Vertices.Select(canvas.ToScreen).ToArray();
            if (points.Length < 2) return;
            using (Pen pen = canvas.PenOf(this))
            {
                if (Closed) canvas.Graphics.DrawPolygon(pen, points);
                else canvas.Graphics.DrawLines(pen, points);
            }
        }
    }
}
