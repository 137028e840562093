/*
 * Computes Euclidean distances in double precision, from point to point and from point to an
 * infinite line. The line method projects the point onto the line and measures to that foot with
 * the point overload.
 */
using System;
using System.Drawing;

namespace SysaLix.Geometry
{
    public class DistanceUtility
    {
        public static double GetDistance4Point2Point(PointF p1, PointF p2)
        {
            double dx = p2.X - p1.X;
            double dy = p2.Y - p1.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// 两点距离，点为 {x, y} 数组
        /// </summary>
        public static double GetDistance4Point2Point(double[] p1, double[] p2)
        {
            // Only the first two elements are read, so each array needs at least two.
            double dx = p2[0] - p1[0];
            double dy = p2[1] - p1[1];
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// 点到直线（过 lineP1、lineP2 的无限长直线）的距离与垂足。两点重合时垂足为该点。
        /// </summary>
        public static double GetDistanceAndPedal4Point2Line(PointF point, PointF lineP1, PointF lineP2, out PointF pedal)
        {
            double dx = lineP2.X - lineP1.X;
            double dy = lineP2.Y - lineP1.Y;
            double length2 = dx * dx + dy * dy;
            if (length2 < double.Epsilon)
            {
                pedal = lineP1;
                return GetDistance4Point2Point(point, lineP1);
            }
            // t is the projection in units of the segment and is not clamped. Example: line
            // (0,0)-(2,0) and point (3,1) give t = 1.5, pedal (3,0) and distance 1.
            double t = ((point.X - lineP1.X) * dx + (point.Y - lineP1.Y) * dy) / length2;
            pedal = new PointF((float)(lineP1.X + t * dx), (float)(lineP1.Y + t * dy));
            return GetDistance4Point2Point(point, pedal);
        }
    }
}
