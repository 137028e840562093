/*
 * Rotates 2D vectors by an angle in degrees and gives the scalar cross product. The float and
 * Vector2D overloads widen to double, call the double rotation and convert the result back.
 */
using System;

namespace SysaLix.Geometry
{
    public class VectorUtility
    {
        /// <summary>
        /// 向量绕原点旋转 fAngle 度（图像坐标下 x 向 y 方向为正）
        /// </summary>
        public static void RotateVector(ref double fX, ref double fY, double fAngle)
        {
            double rad = fAngle / 180.0 * Math.PI;
            double x = fX;
            double y = fY;
            double sin = Math.Sin(rad);
            double cos = Math.Cos(rad);
            // The rotation matrix is applied to the copies x and y because fX is overwritten
            // before fY is computed. Example: (1,0) rotated by 90 gives (0,1), up to rounding.
            fX = cos * x - sin * y;
            fY = sin * x + cos * y;
        }

        public static void RotateVector(ref float fX, ref float fY, float fAngle)
        {
            double x = fX;
            double y = fY;
            RotateVector(ref x, ref y, fAngle);
            fX = (float)x;
            fY = (float)y;
        }

        public static Vector2D RotateVector(Vector2D vector, double fAngle)
        {
            double x = vector.X;
            double y = vector.Y;
            RotateVector(ref x, ref y, fAngle);
            return new Vector2D(x, y);
        }

        /// <summary>
        /// 二维叉积 x1*y2 - y1*x2
        /// </summary>
        public static double CrossProduct(double x1, double y1, double x2, double y2)
        {
            return x1 * y2 - y1 * x2;
        }
    }
}
