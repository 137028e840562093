/*
 * Intersects two infinite lines, each given by two points, solving along the first line's
 * direction with the scalar cross product from VectorUtility.
 */
using System.Drawing;

namespace SysaLix.Geometry
{
    public class PointUtility
    {
        /// <summary>
        /// 两条直线（各由两点确定）的交点，平行或重合时返回 false
        /// </summary>
        public static bool GetIntersection4Lines(PointF line1P1, PointF line1P2, PointF line2P1, PointF line2P2, out PointF intersection)
        {
            intersection = PointF.Empty;
            double d1x = line1P2.X - line1P1.X;
            double d1y = line1P2.Y - line1P1.Y;
            double d2x = line2P2.X - line2P1.X;
            double d2y = line2P2.Y - line2P1.Y;
            double denominator = VectorUtility.CrossProduct(d1x, d1y, d2x, d2y);
            // Parallel, coincident or zero-length lines give a near-zero denominator; the result
            // is false and intersection stays PointF.Empty.
            if (System.Math.Abs(denominator) < 1e-10)
            {
                return false;
            }
            double t = VectorUtility.CrossProduct(line2P1.X - line1P1.X, line2P1.Y - line1P1.Y, d2x, d2y) / denominator;
            intersection = new PointF((float)(line1P1.X + t * d1x), (float)(line1P1.Y + t * d1y));
            return true;
        }
    }
}
