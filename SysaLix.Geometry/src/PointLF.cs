/*
 * A mutable pair of double coordinates, a double-precision counterpart of System.Drawing.PointF.
 */
namespace SysaLix.Geometry
{
    /// <summary>
    /// 双精度点
    /// </summary>
    public struct PointLF
    {
        public PointLF(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
