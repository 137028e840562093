/*
 * A mutable two-component double vector, the type that one RotateVector overload takes and
 * returns.
 */
namespace SysaLix.Geometry
{
    /// <summary>
    /// 二维向量
    /// </summary>
    public struct Vector2D
    {
        public double X { get; set; }

        public double Y { get; set; }

        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
