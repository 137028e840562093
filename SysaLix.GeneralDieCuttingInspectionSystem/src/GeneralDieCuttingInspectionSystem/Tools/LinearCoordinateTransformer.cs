using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    /// <summary>
    /// 坐标转换
    /// 
    /// 原点： Src原点[xs, ys]  Dst原点[xd, yd]
    /// x',y'  为点p的坐标，在Src坐标系离原点的距离
    /// x", y" 为点p的坐标，在Dst坐标系中离原点的距离
    /// 
    /// x" = xd + (dx*x' + by*y')
    /// y" = yd + (ax*x' + dy*y')
    /// 
    /// </summary>
    /// <remarks>
    /// src      dst
    /// x'  ->   x" = k1 * x' + k2 * y' + xd
    /// y'  ->   y" = k3 * x' + k4 * y' + yd
    /// 
    /// /////// Statement 1
    /// 给定两个点，使得最终的变换能尽量的接近该两个点的差异(计算系数k1, k2, k3, k4)
    /// src(x1', y1')  dst(x1", y1")    diff1(x1-xd, y1-yd)
    /// src(x2', y2')  dst(x2", y2")    diff2(x2-xd, y2-yd)
    /// 
    ///     x1" = k1 * x1' + k2 * y1' + xd      xd = 0, x1" = x1 ... 
    /// =>  x2" = k1 * x2' + k2 * y2' + xd   =>                        [ x1-xd ]   [ x1' , y1' ]   [ k1 ]
    ///     y1" = k3 * x1' + k4 * y1' + yd      yd = 0, y1" = y1        [ x2-xd ] = [ x2' , y2' ] * [ k2 ]  ==> [ dstDiff ] =  [ srcMat] * [k]
    ///     y2" = k3 * x2' + k4 * y2' + yd                              [ y1-yd ]   [ x1' , y1' ]   [ k3 ]
    ///                                                                 [ y2-yd ]   [ x2' , y2' ]   [ k4 ]
    /// 
    /// 1. dstDiff = srcMat * k ==> srcMat求逆 ==> srcMat' 、
    /// 2. 系数k = srcMat' * dstDiff
    /// 
    /// /////// Statement 2  点(0,0)转移时不有位移
    /// 当 x' = 0, y' = 0, x" = 0, y" = 0 时 代入公式 1 
    /// 0 = k1 * 0 + k2 * 0 + xd            xd = 0
    /// 0 = k3 * 0 + k4 * 0 + yd            yd = 0
    /// 
    /// x" = k1 * x'  +  k2 * y'   
    /// y" = k3 * x'  +  k4 * y'                    [ x"]  =   [ k1 , k2 ]  *  [ x' ]
    ///                                             [ y"]      [ k3 , k4 ]     [ y' ] 
    ///                                               P"           K             P' 
    /// </remarks>
    public class LinearCoordinateTransformer
    {
        /// <summary>
        /// One shared instance: Galvanometer.Init configures it and Mark reads it, so every caller
        /// uses the same calibration.
        /// </summary>
        public static LinearCoordinateTransformer Instance { get; private set; } = new LinearCoordinateTransformer();
        private PointF _originSrc = PointF.Empty;
        private PointF _originDst = PointF.Empty;
        /// <summary>
        /// Row-major [k1, k2, k3, k4]. It starts as identity, so before calibration, with both
        /// origins at (0,0), points pass through unchanged.
        /// </summary>
        private readonly float[] _matrix = { 1, 0, 0, 1 };

        private LinearCoordinateTransformer()
        {

        }

        /// <summary>
        /// 求逆
        /// </summary>
        private void InverseMat(ref float a, ref float b, ref float c, ref float d)
        {
            // If the two source offsets are parallel or zero, the determinant is 0. Float division
            // then yields infinities or NaN instead of throwing.
            float determinant = a * d - b * c;
            var t = d / determinant;
            var b2 = -b / determinant;
            var c2 = -c / determinant;
            var d2 = a / determinant;

            a = t;
            b = b2;
            c = c2;
            d = d2;
        }

        /// <summary>
        /// 指定两个坐标系的原点
        /// </summary>
        /// <param name="src">原坐标系中的原点</param>
        /// <param name="dst">目标坐标系中的原点</param>
        public void SetOrigins(PointF src, PointF dst)
        {
            _originSrc = src;
            _originDst = dst;
        }

        /// <summary>
        /// Expects [srcOrigin, dstOrigin]. With fewer than two points the origins stay as they
        /// were.
        /// </summary>
        public void SetOrigins(PointF[] points)
        {
            if (points.Length < 2)
            {
                return;
            }

            SetOrigins(points[0], points[1]);
        }

        /// <summary>
        /// 设置转换系数
        /// </summary>
        /// <param name="src1">原坐标系中的点1</param>
        /// <param name="dst1">目标坐标系中的点1</param>
        /// <param name="src2">原坐标系中的点2</param>
        /// <param name="dst2">目标坐标系中的点2</param>
        public void SetCalibrationPoints(PointF src1, PointF dst1, PointF src2, PointF dst2)
        {
            var dst1_diff_x = dst1.X - _originDst.X;
            var dst1_diff_y = dst1.Y - _originDst.Y;

            var dst2_diff_x = dst2.X - _originDst.X;
            var dst2_diff_y = dst2.Y - _originDst.Y;

            var srcX1 = src1.X - _originSrc.X;
            var srcY1 = src1.Y - _originSrc.Y;
            var srcX2 = src2.X - _originSrc.X;
            var srcY2 = src2.Y - _originSrc.Y;

            // Columns hold the two offsets, and K = D·S⁻¹. For example, src (1,0),(0,2) and dst
            // (2,0),(0,4) give S⁻¹ = [[1,0],[0,0.5]] and K = [[2,0],[0,2]].
            var srcMat = new float[] { srcX1, srcX2, srcY1, srcY2 };
            var dstMat = new float[] { dst1_diff_x, dst2_diff_x, dst1_diff_y, dst2_diff_y };

            InverseMat(ref srcMat[0], ref srcMat[1], ref srcMat[2], ref srcMat[3]);
            _matrix[0] = dstMat[0] * srcMat[0] + dstMat[1] * srcMat[2];
            _matrix[1] = dstMat[0] * srcMat[1] + dstMat[1] * srcMat[3];
            _matrix[2] = dstMat[2] * srcMat[0] + dstMat[3] * srcMat[2];
            _matrix[3] = dstMat[2] * srcMat[1] + dstMat[3] * srcMat[3];
        }

        /// <summary>
        /// Expects [src1, dst1, src2, dst2]. With fewer than four points the matrix is left
        /// unchanged.
        /// </summary>
        public void SetCalibrationPoints(PointF[] points)
        {
            if (points.Length < 4)
            {
                return;
            }

            SetCalibrationPoints(points[0], points[1], points[2], points[3]);
        }

        /// <summary>
        /// p" = dstOrigin + K·(p − srcOrigin). With the K above and zero origins, (3,1) maps to
        /// (6,2).
        /// </summary>
        public PointF TransformSrc2Dst(PointF point)
        {
            var newPoint = point;

            var diff4SrcOrigin = new[] { point.X - _originSrc.X, point.Y - _originSrc.Y };
            var diff4DstOrigin = new[]
            {
                _matrix[0] * diff4SrcOrigin[0] + _matrix[1] * diff4SrcOrigin[1],
                _matrix[2] * diff4SrcOrigin[0] + _matrix[3] * diff4SrcOrigin[1],
            };
            newPoint.X = _originDst.X + diff4DstOrigin[0];
            newPoint.Y = _originDst.Y + diff4DstOrigin[1];

            return newPoint;
        }
    }
}
