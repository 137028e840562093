/*
 * Wraps native edge-measurement routines in Measure.dll for grayscale images: a 16-bit height
 * gauge, straight-line and B-spline border finding in rotated rectangles, and circle and angle
 * finding in rings. Each public method first checks the picture and its arguments and returns a
 * ReturnMessage with a negative code on bad input. It then locks the bitmap, packs the arguments
 * into flat arrays, calls into DllInterface, and unpacks the returned buffers into DataType
 * values. Native vertex buffers hold SegNum x,y pairs, and pairs with a negative x are dropped
 * when building Verts. The bitmap stays locked unless the AutoUnlock flag is set, and any
 * exception becomes code -1 carrying its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using SysaLix.AlgorithmLib.DataType;
using System.Drawing.Imaging;

#region 算法库
namespace SysaLix.AlgorithmLib.Library
{
    #region 测量
    /// <summary>
    /// 测量
    /// </summary>
    public class Measure
    {
        #region 计算Gauge3D高度

        /// <summary>
        /// Measures height and plane angle on a 16-bit gray image from two sets of sample points, a
        /// base set and a target set. MaxVal, MinVal and Radius (at least 3) are forwarded to the
        /// native routine, and the two results come back through a two-element float buffer. Codes
        /// -2 to -5 report bad input and -1 reports an exception.
        /// </summary>
        public DataType.ReturnMessage GeneralGauge3D(DataType.Picture Gray16, DataType.FLOAT MaxVal, DataType.FLOAT MinVal, DataType.PointLF[] BasePlaneSamples, DataType.PointLF[] DstPlaneSamples, DataType.INT Radius, out DataType.FLOAT Height, out DataType.FLOAT PlaneAngle, DataType.BOOL AutoUnlockGray16)
        {
            // Outputs are set before validation so every early return leaves them at their default
            // values.
            Height = default(DataType.FLOAT);
            PlaneAngle = default(DataType.FLOAT);

            #region 验证

            if (Gray16 == null || Gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (Gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            if (BasePlaneSamples.Length < 1 || DstPlaneSamples.Length < 1)
            {
                return new ReturnMessage("No sample position is defined.", -4);
            }
            // Values closer than 0.001 count as equal, so MaxVal 10.0005 with MinVal 10 is
            // rejected with -5.
            if (Math.Abs(MinVal.v - MaxVal.v) < 0.001)
            {
                return new ReturnMessage("MaxVal and MinVal can not be equal.", -5);
            }
            // A Radius below 3 is raised to 3 rather than rejected, so 1 becomes 3 while 5 stays
            // 5.
            if (Radius.v < 3)
            {
                Radius.v = 3;
            }
            #endregion

            try
            {
                // The native call reads pixels through Gray16.data together with width, stride and
                // height, and that pointer is only used after this lock.
                Gray16.lockBits();

                /* 转换数据 */
                int[] pnBaseXY = new int[BasePlaneSamples.Length * 2];
                // Points are flattened into interleaved integer x,y pairs with fractions
                // truncated, so a sample at (12.8, 40.3) becomes 12, 40. The counts passed
                // alongside are point counts, not array lengths.
                int[] pnDstPlaneXY = new int[DstPlaneSamples.Length * 2];
                for (int i = 0; i < BasePlaneSamples.Length; i++)
                {
                    pnBaseXY[i * 2] = (int)BasePlaneSamples[i].x;
                    pnBaseXY[i * 2 + 1] = (int)BasePlaneSamples[i].y;
                }
                for (int i = 0; i < DstPlaneSamples.Length; i++)
                {
                    pnDstPlaneXY[i * 2] = (int)DstPlaneSamples[i].x;
                    pnDstPlaneXY[i * 2 + 1] = (int)DstPlaneSamples[i].y;
                }
                // Native code writes the height into slot 0 and the plane angle into slot 1, so
                // the buffer must hold at least two floats.
                float[] pResultInfo = new float[2];

                /* 调用 */
                DllInterface.GeneralGauge3DDll(Gray16.data, Gray16.width, Gray16.stride, Gray16.height, MaxVal.v, MinVal.v, pnBaseXY, BasePlaneSamples.Length, pnDstPlaneXY, DstPlaneSamples.Length, Radius.v, pResultInfo);

                Height.v = pResultInfo[0];
                PlaneAngle.v = pResultInfo[1];
                // With AutoUnlockGray16 false the image stays locked after success, and unlocking
                // is left to the caller.
                if (AutoUnlockGray16.v)
                {
                    Gray16.unlockBits();
                }
            }
            catch (Exception exception)
            {
                return new ReturnMessage(exception.Message, -1);
            }

            // A parameterless ReturnMessage marks success.
            return new ReturnMessage();
        }

        #endregion

        #region 旋转向量
        /// <summary>
        /// Rotates (fX, fY) in place by fAngle degrees using the standard 2D rotation matrix, so
        /// (1, 0) rotated by 90 becomes about (0, 1). The old x and y are copied first because fX
        /// is overwritten before fY is computed from them.
        /// </summary>
        private void RotateVector(ref double fX, ref double fY, double fAngle)
        {
            double rad = fAngle / 180.0 * Math.PI;
            double x = fX;
            double y = fY;
            double sin = Math.Sin(rad);
            double cos = Math.Cos(rad);
            fX = cos * x - sin * y;
            fY = sin * x + cos * y;
        }
        #endregion

        #region 计算直线边缘

        /// <summary>
        /// Finds a straight edge in a rectangle of ROI's size centered at Center and rotated by
        /// Rotate degrees; ROI.x and ROI.y are not used. While IgnoreLineNum is positive, each
        /// found line is stepped over by shrinking and moving the rectangle past it before
        /// searching again. The reported line is therefore the first one found after that many
        /// skipped edges.
        /// </summary>
        public ReturnMessage detectLineInRectROI(DataType.Picture Gray8, DataType.Rect ROI, DataType.PointLF Center, DataType.FLOAT Rotate,
            DataType.INT SegNum, DataType.INT ScanLinePerGroup, DataType.INT Contrast, DataType.INT DenoiseWidth, DataType.INT DarkToBright, DataType.INT ScanType, DataType.INT SubPixDeg, DataType.INT IgnoreLineNum,
            out DataType.Line Line, out DataType.PointLF[] Verts, out DataType.FLOAT Deviation, DataType.BOOL AutoUnlockGray8)
        {
            Line = default(Line);
            Verts = new PointLF[0];
            Deviation = default(FLOAT);

            #region 验证
            // 验证传入的图是否为空
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if (SegNum.v < 3)
            {
                return new ReturnMessage("SegNum can not smaller than 3.", -4);
            }
            #endregion
            try
            {
                // 锁定图片
                Gray8.lockBits();

                // The native routine fills SegNum x,y pairs plus the line's start and end points,
                // and these locals are reused on every loop pass.
                float[] pfVerts = new float[SegNum.v * 2];
                float pfStartX = 0;
                float pfStartY = 0;
                float pfEndX = 0;
                float pfEndY = 0;
                bool bRes = false;
                int nROICenterX = (int)Center.x;
                int nROICenterY = (int)Center.y;
                // Offset used when stepping past an ignored line: a quarter of DenoiseWidth but at
                // least 2, so DenoiseWidth 6 gives 2 and 20 gives 5.
                int nWidenW = DenoiseWidth.v / 4;
                if (nWidenW < 2) nWidenW = 2;
                // Half sizes are truncated to integers, so a width of 101 gives 50.
                int nHalfWidth = (int)(ROI.width / 2);
                int nHalfHeight = (int)(ROI.height / 2);
                float fRotate = Rotate.v;
                // Each pass searches the current rectangle, so bRes after the loop reflects only
                // the last search.
                while (true)
                {
                    bRes = DllInterface.detectLineInRectROIDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                        , nHalfWidth, nHalfHeight, nROICenterX, nROICenterY, fRotate, SegNum.v, DenoiseWidth.v, ScanLinePerGroup.v, Contrast.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, ScanType.v, SubPixDeg.v);
                    // A failed search while skipping ends the method with failure, even if an
                    // earlier pass found a line.
                    if (!bRes || IgnoreLineNum.v <= 0)
                        break;

                    /* 减少忽略的部分 */
                    IgnoreLineNum.v--;

                    /* 转转坐标系 */
                    double rx1 = pfStartX - nROICenterX;
                    double ry1 = pfStartY - nROICenterY;
                    double rx2 = pfEndX - nROICenterX;
                    double ry2 = pfEndY - nROICenterY;
                    // Rotating the endpoints by the negative ROI angle around the ROI center
                    // undoes the rectangle's rotation, so x now runs along the rectangle's width
                    // axis.
                    RotateVector(ref rx1, ref ry1, -fRotate);
                    RotateVector(ref rx2, ref ry2, -fRotate);
                    // After translating back, the next statement sets the new half width to half
                    // the distance from the line's midpoint x to the far edge at center +
                    // halfWidth. For example, center 100, half width 40 and midpoint x 90 give
                    // (100 + 40 - 90) / 2 = 25.
                    rx1 += nROICenterX;
                    ry1 += nROICenterY;
                    rx2 += nROICenterX;
                    ry2 += nROICenterY;

                    /* 修改ROI大小 */
                    /* 找到变化后的中心，修改副方向长度*/
                    nHalfWidth = (int)((nROICenterX + nHalfWidth - (rx1 + rx2) / 2) / 2);
                    /* 找到ROI区域旋转角度 */
                    rx1 = pfEndX - pfStartX;
                    // The ROI angle is recomputed from the found line's direction in image
                    // coordinates, offset by 90 degrees.
                    ry1 = pfEndY - pfStartY;
                    // A line from (0, 0) to (0, 10) has an atan2 of 90 degrees, so fRotate becomes
                    // 0; a line along +x gives -90.
                    fRotate = (float)(Math.Atan2(ry1, rx1) / Math.PI * 180.0 - 90.0);

                    /* .5 个宽度向外推 */
                    double len = Math.Sqrt(rx1 * rx1 + ry1 * ry1);
                    double factor = (nHalfWidth + nWidenW) / len;
                    rx1 *= factor;
                    ry1 *= factor;

                    /* 调整方向 */
                    RotateVector(ref rx1, ref ry1, -90);

                    /* 修改圆心 */
                    nROICenterX = (int)((pfStartX + pfEndX) / 2 + rx1 + 0.5);
                    // The new center is the line midpoint plus that offset, rounded by adding 0.5
                    // before truncating, which rounds to nearest for positive coordinates.
                    nROICenterY = (int)((pfStartY + pfEndY) / 2 + ry1 + 0.5);
                }

                // Only after a successful final search are the vertices, the line endpoints and a
                // straightness measure copied out.
                if (bRes)
                {
                    List<PointLF> vs = new List<PointLF>();
                    PointLF p = new PointLF();
                    for (int i = 0; i < SegNum.v; i++)
                    {
                        // A negative x marks a segment without a vertex; such pairs are skipped,
                        // so Verts can hold fewer than SegNum points.
                        if (pfVerts[i * 2] >= 0)
                        {
                            p.x = pfVerts[i * 2];
                            p.y = pfVerts[i * 2 + 1];
                            vs.Add(p);
                        }
                    }
                    Verts = vs.ToArray();
                    Line.start.x = pfStartX;
                    Line.start.y = pfStartY;
                    Line.end.x = pfEndX;
                    Line.end.y = pfEndY;

                    // pfVerts.Length / 2 equals SegNum, so the deviation is computed over the
                    // whole buffer, including skipped pairs.
                    Deviation.v = DllInterface.getDeviationOfLine(pfVerts, pfVerts.Length / 2);
                }
                else
                {
                    // On failure the image is unlocked here only if requested, and -1 is returned
                    // with the outputs left at their defaults.
                    if (AutoUnlockGray8.v) Gray8.unlockBits();
                    return new ReturnMessage("Grasp border failed.", -1);
                }

                // The unlock is skipped when an exception is thrown after locking.
                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                // Any exception becomes code -1 with its message, including a DllNotFoundException
                // when Measure.dll cannot be loaded.
                return new ReturnMessage(e.Message,-1);
            }

            return new ReturnMessage();
        }
        #endregion

        #region 计算B样条直线智能查找
        /// <summary>
        /// Finds an edge in ROI, treated as a rectangle centered at its middle, with the scan
        /// orientation chosen by Direction. The vertices are then scored with getVarianceOfBSpline
        /// using ControlPointInteval. Unlike detectLineInRectROI there is no Line output and no
        /// ignore loop.
        /// </summary>
        public ReturnMessage accessBorderWithBSplineInRectROI(DataType.Picture Gray8, DataType.Rect ROI, DataType.INT Direction, DataType.FLOAT Rotate,
            DataType.INT SegNum, DataType.INT ScanLinePerGroup, DataType.INT Contrast, DataType.INT DenoiseWidth, DataType.INT DarkToBright, DataType.INT ScanType, DataType.INT SubPixDeg, DataType.INT ControlPointInteval,
            out DataType.PointLF[] Verts, out DataType.FLOAT Deviation, DataType.BOOL AutoUnlockGray8)
        {
            Verts = new PointLF[0];
            Deviation = default(FLOAT);
            // Deviation stays 0 on every failure path.
            Deviation.v = 0;

            #region 验证
            // 验证传入的图是否为空
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if (SegNum.v < 3)
            {
                return new ReturnMessage("SegNum can not smaller than 3.", -4);
            }
            #endregion
            try
            {
                // 锁定图片
                Gray8.lockBits();

                float[] pfVerts = new float[SegNum.v * 2];
                float pfStartX = 0;
                float pfStartY = 0;
                float pfEndX = 0;
                float pfEndY = 0;
                bool bRes = false;
                // The center is ROI's corner plus half its size, so x 10 with width 40 gives 30.
                int nROICenterX = (int)(ROI.x+ROI.width/2);
                int nROICenterY = (int)(ROI.y + ROI.height / 2);
                switch (Direction.v)
                {
                    case (int)DirectionEnum.Black_ToRight:
                        bRes = DllInterface.detectLineInRectROIDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.width / 2), (int)(ROI.height / 2), nROICenterX, nROICenterY, Rotate.v+180, SegNum.v, DenoiseWidth.v, ScanLinePerGroup.v, Contrast.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, ScanType.v, SubPixDeg.v);
                        break;
                    // Swapping the half width and half height keeps the same rectangle footprint
                    // when the scan axis turns by 90 degrees.
                    case (int)DirectionEnum.Black_ToDown:
                        bRes = DllInterface.detectLineInRectROIDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.height / 2), (int)(ROI.width / 2), nROICenterX, nROICenterY, Rotate.v+90, SegNum.v, DenoiseWidth.v, ScanLinePerGroup.v, Contrast.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, ScanType.v, SubPixDeg.v);
                        break;
                    case (int)DirectionEnum.Black_ToLeft:
                        bRes = DllInterface.detectLineInRectROIDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.height / 2), (int)(ROI.width / 2), nROICenterX, nROICenterY, Rotate.v-90, SegNum.v, DenoiseWidth.v, ScanLinePerGroup.v, Contrast.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, ScanType.v, SubPixDeg.v);
                        break;
                    case (int)DirectionEnum.Black_ToUp:
                    // Any other Direction value falls through to the ToUp search.
                    default:
                        bRes = DllInterface.detectLineInRectROIDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.width / 2), (int)(ROI.height / 2), nROICenterX, nROICenterY, Rotate.v, SegNum.v, DenoiseWidth.v, ScanLinePerGroup.v, Contrast.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, ScanType.v, SubPixDeg.v);
                        break;

                }
                if (bRes)
                {
                    List<PointLF> vs = new List<PointLF>();
                    PointLF p = new PointLF();
                    for (int i = 0; i < SegNum.v; i++)
                    {
                        if (pfVerts[i * 2] >= 0)
                        {
                            p.x = pfVerts[i * 2];
                            p.y = pfVerts[i * 2 + 1];
                            vs.Add(p);
                        }
                    }
                    Verts = vs.ToArray();

                    // The whole SegNum-pair buffer is scored, including pairs that were skipped
                    // when building Verts.
                    Deviation.v = DllInterface.getVarianceOfBSpline(pfVerts, pfVerts.Length / 2,ControlPointInteval.v);
                }
                else
                {
                    if (AutoUnlockGray8.v) Gray8.unlockBits();
                    return new ReturnMessage("Grasp border failed.", -1);
                }

                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();

        }
        #endregion

        #region 直线智能查找
        /// <summary>
        /// Automatic variant of the rectangle line search: no contrast, denoise, scan-line or
        /// scan-type settings are passed. Instead MinDev is handed to the native routine and
        /// receives its updated value only on success, and ThreadBorderWidth is forwarded.
        /// Direction and center handling match accessBorderWithBSplineInRectROI.
        /// </summary>
        public ReturnMessage detectLineInRectROIAuto(DataType.Picture Gray8, DataType.Rect ROI, DataType.INT Direction, DataType.FLOAT Rotate,
            DataType.INT SegNum, DataType.INT DarkToBright, DataType.INT SubPixDeg, DataType.INT ThreadBorderWidth,
            out DataType.Line Line, out DataType.PointLF[] Verts, ref DataType.FLOAT MinDev, DataType.BOOL AutoUnlockGray8)
        {
            Line = default(Line);
            Verts = new PointLF[0];

            #region 验证
            // 验证传入的图是否为空
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (SegNum.v < 3)
            {
                return new ReturnMessage("SegNum can not smaller than 3.", -4);
            }
            #endregion
            try
            {
                // 锁定图片
                Gray8.lockBits();

                float[] pfVerts = new float[SegNum.v * 2];
                float pfStartX = 0;
                float pfStartY = 0;
                float pfEndX = 0;
                float pfEndY = 0;

                // A local copy is passed by ref so that MinDev changes only when the search
                // succeeds.
                float fMinDev = MinDev.v;
                bool bRes = false;
                switch (Direction.v)
                {
                    case (int)DirectionEnum.Black_ToRight:
                        bRes = DllInterface.detectLineInRectROIAutoDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.width / 2), (int)(ROI.height / 2), (int)(ROI.x+ROI.width/2), (int)(ROI.y + ROI.height / 2), Rotate.v + 180, SegNum.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, SubPixDeg.v, ref fMinDev, ThreadBorderWidth.v);
                        break;
                    case (int)DirectionEnum.Black_ToDown:
                        bRes = DllInterface.detectLineInRectROIAutoDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.height / 2), (int)(ROI.width / 2), (int)(ROI.x + ROI.width / 2), (int)(ROI.y + ROI.height / 2), Rotate.v + 90, SegNum.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, SubPixDeg.v, ref fMinDev, ThreadBorderWidth.v);
                        break;
                    case (int)DirectionEnum.Black_ToLeft:
                        bRes = DllInterface.detectLineInRectROIAutoDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.height / 2), (int)(ROI.width / 2), (int)(ROI.x + ROI.width / 2), (int)(ROI.y + ROI.height / 2), Rotate.v - 90, SegNum.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, SubPixDeg.v, ref fMinDev, ThreadBorderWidth.v);
                        break;
                    case (int)DirectionEnum.Black_ToUp:
                    default:
                        bRes = DllInterface.detectLineInRectROIAutoDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                            , (int)(ROI.width / 2), (int)(ROI.height / 2), (int)(ROI.x + ROI.width / 2), (int)(ROI.y + ROI.height / 2), Rotate.v, SegNum.v, DarkToBright.v, ref pfStartX, ref pfStartY, ref pfEndX, ref pfEndY, pfVerts, SubPixDeg.v, ref fMinDev, ThreadBorderWidth.v);
                        break;
                }

                if (bRes)
                {
                    MinDev.v = fMinDev;

                    List<PointLF> vs = new List<PointLF>();
                    PointLF p = new PointLF();
                    for (int i = 0; i < SegNum.v; i++)
                    {
                        if (pfVerts[i * 2] >= 0)
                        {
                            p.x = pfVerts[i * 2];
                            p.y = pfVerts[i * 2 + 1];
                            vs.Add(p);
                        }
                    }
                    Verts = vs.ToArray();
                    Line.start.x = pfStartX;
                    Line.start.y = pfStartY;
                    Line.end.x = pfEndX;
                    Line.end.y = pfEndY;
                }
                else
                {
                    // On failure MinDev keeps the caller's value and Line keeps its default.
                    if (AutoUnlockGray8.v) Gray8.unlockBits();
                    return new ReturnMessage("Grasp border failed.", -1);
                }

                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();

        }
        #endregion

        #region 计算圆边缘
        /// <summary>
        /// Finds a circular edge inside Ring between StartAngle and EndAngle, scanning inner to
        /// outer or the reverse. It returns the fitted circle, its edge vertices and their
        /// deviation from the circle. While IgnoreCircleNum is positive, each found circle is
        /// stepped over by narrowing the ring past it before searching again.
        /// </summary>
        public ReturnMessage getCircleInCircleROI(DataType.Picture Gray8, DataType.Ring Ring, DataType.FLOAT StartAngle, DataType.FLOAT EndAngle, DataType.BOOL InnerToOuter, DataType.INT DarkToBright, DataType.INT Contrast, DataType.INT SegNum, DataType.INT DenoiseWidth, DataType.INT ScanLinePerGroup, DataType.INT ScanType, DataType.INT SubPixDeg, DataType.INT IgnoreCircleNum, out DataType.Circle Circle, out DataType.PointLF[] Verts, out DataType.FLOAT Deviation, DataType.BOOL AutoUnlockGray8)
        {
            Circle = default(Circle);
            Verts = new PointLF[0];
            Deviation = default(FLOAT);

            #region 验证
            // 验证传入的图是否为空
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if (SegNum.v < 3)
            {
                return new ReturnMessage("SegNum can not smaller than 3.", -4);
            }

            #endregion
            try
            {
                // 锁定图片
                Gray8.lockBits();

                float[] pfVerts = new float[SegNum.v * 2];
                // Native code writes center x, center y and radius into these three slots.
                float[] pfCircle = new float[3];
                bool bRes = false;
                int nOuterRadius = (int)Ring.start_radius;
                int nInnerRadius = (int)Ring.end_radius;
                // After this swap nOuterRadius holds the smaller radius and nInnerRadius the
                // larger, and the call passes nInnerRadius into the native outer-radius slot. The
                // order of start_radius and end_radius therefore does not matter: 80 and 50 in
                // either order send outer 80 and inner 50.
                if (nOuterRadius > nInnerRadius)
                {
                    int tmp = nOuterRadius;
                    nOuterRadius = nInnerRadius;
                    nInnerRadius = tmp;
                }
                // Same step-past offset as the line search: a quarter of DenoiseWidth, at least 2.
                int nWidenW = DenoiseWidth.v / 4;
                if (nWidenW < 2) nWidenW = 2;

                while (true)
                {
                    bRes = DllInterface.getCircleInCircleROIDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                        , (int)Ring.center.x, (int)Ring.center.y, nInnerRadius, nOuterRadius,
                        StartAngle.v, EndAngle.v, InnerToOuter.v, DarkToBright.v, Contrast.v, SegNum.v, DenoiseWidth.v, ScanLinePerGroup.v, pfCircle, pfVerts, ScanType.v, SubPixDeg.v);

                    // The loop stops on failure or when nothing is left to ignore, and a failure
                    // while skipping fails the method.
                    if (!bRes || IgnoreCircleNum.v <= 0)
                        break;
                    IgnoreCircleNum.v--;

                    // Scanning outward, the small radius moves just past the found circle, so
                    // radius 62.7 with widen 2 gives 64. Scanning inward, the large radius moves
                    // just inside it, giving 60. In both cases the ring center moves to the fitted
                    // center rounded to integers.
                    if (InnerToOuter.v)
                    {
                        Ring.center.x = (int)(pfCircle[0] + 0.5);
                        Ring.center.y = (int)(pfCircle[1] + 0.5);
                        nOuterRadius = (int)(pfCircle[2]) + nWidenW;
                    }
                    else
                    {
                        Ring.center.x = (int)(pfCircle[0] + 0.5);
                        Ring.center.y = (int)(pfCircle[1] + 0.5);
                        nInnerRadius = (int)(pfCircle[2]) - nWidenW;
                    }
                }
                if (bRes)
                {
                    List<PointLF> vs = new List<PointLF>();
                    PointLF p = new PointLF();
                    for (int i = 0; i < SegNum.v; i++)
                    {
                        if (pfVerts[i * 2] >= 0)
                        {
                            p.x = pfVerts[i * 2];
                            p.y = pfVerts[i * 2 + 1];
                            vs.Add(p);
                        }
                    }
                    Verts = vs.ToArray();
                    // Circle keeps the unrounded fitted values, unlike the rounded center used for
                    // re-searching.
                    Circle.center.x = pfCircle[0];
                    Circle.center.y = pfCircle[1];
                    Circle.radius = pfCircle[2];

                    // The deviation is measured natively over all SegNum pairs of the buffer.
                    Deviation.v = DllInterface.getDeviationOfCircle(pfVerts, pfVerts.Length / 2);
                }
                else
                {
                    if (AutoUnlockGray8.v) Gray8.unlockBits();
                    return new ReturnMessage("Grasp border failed.", -1);
                }

                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();

        }
        #endregion

        #region 计算圆边缘智能查找
        /// <summary>
        /// One-pass automatic circle search with radii ordered as in getCircleInCircleROI. No
        /// contrast or denoise settings are passed and there is no ignore loop. MinDev is updated
        /// only when the native call succeeds, and no deviation output is computed.
        /// </summary>
        public ReturnMessage getCircleInCircleROIAuto(DataType.Picture Gray8, DataType.Ring Ring, DataType.FLOAT StartAngle, DataType.FLOAT EndAngle, DataType.BOOL InnerToOuter, DataType.INT DarkToBright, DataType.INT SegNum, DataType.INT SubPixDeg, DataType.INT ThreadBorderWidth, out DataType.Circle Circle, out DataType.PointLF[] Verts, ref DataType.FLOAT MinDev, DataType.BOOL AutoUnlockGray8)
        {
            Circle = default(Circle);
            Verts = new PointLF[0];

            #region 验证
            // 验证传入的图是否为空
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (SegNum.v < 3)
            {
                return new ReturnMessage("SegNum can not smaller than 3.", -4);
            }
            #endregion
            try
            {
                // 锁定图片
                Gray8.lockBits();

                float[] pfVerts = new float[SegNum.v * 2];
                float[] pfCircle = new float[3];

                float fMinDev = MinDev.v;
                int nOuterRadius = (int)Ring.start_radius;
                int nInnerRadius = (int)Ring.end_radius;
                if (nOuterRadius > nInnerRadius)
                {
                    int tmp = nOuterRadius;
                    nOuterRadius = nInnerRadius;
                    nInnerRadius = tmp;
                }

                // The native result alone decides between filling the outputs and returning -1.
                if (DllInterface.getCircleInCircleROIAutoDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                    , (int)Ring.center.x, (int)Ring.center.y, nInnerRadius, nOuterRadius,
                    StartAngle.v, EndAngle.v, InnerToOuter.v, DarkToBright.v, SegNum.v, pfCircle, pfVerts, SubPixDeg.v, ref fMinDev, ThreadBorderWidth.v))
                {
                    MinDev.v = fMinDev;

                    List<PointLF> vs = new List<PointLF>();
                    PointLF p = new PointLF();
                    for (int i = 0; i < SegNum.v; i++)
                    {
                        if (pfVerts[i * 2] >= 0)
                        {
                            p.x = pfVerts[i * 2];
                            p.y = pfVerts[i * 2 + 1];
                            vs.Add(p);
                        }
                    }
                    Verts = vs.ToArray();
                    Circle.center.x = pfCircle[0];
                    Circle.center.y = pfCircle[1];
                    Circle.radius = pfCircle[2];

                }
                else
                {
                    if (AutoUnlockGray8.v) Gray8.unlockBits();
                    return new ReturnMessage("Grasp border failed.", -1);
                }

                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();

        }
        #endregion

        #region 计算圆度夹角
        /// <summary>
        /// Measures two angles in a ring sector through the native routine and collects the edge
        /// vertices. Ring radii are passed as given, with end_radius in the native outer-radius
        /// slot and start_radius in the inner one, and no reordering.
        /// </summary>
        public ReturnMessage detectAngleInCircleROI(DataType.Picture Gray8, DataType.Ring Ring, DataType.FLOAT StartAngle, DataType.FLOAT EndAngle, DataType.INT DarkToBright, DataType.INT Contrast, DataType.INT SegNum, DataType.INT DenoiseWidth, DataType.INT ScanType, DataType.INT SubPixDeg, out DataType.FLOAT BaseAngle, out DataType.FLOAT Angle, out DataType.PointLF[] Verts, DataType.BOOL AutoUnlockGray8)
        {
            BaseAngle = default(FLOAT);
            Angle = default(FLOAT);
            Verts = new PointLF[0];
            #region 验证
            // 验证传入的图是否为空
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if (SegNum.v < 3)
            {
                return new ReturnMessage("SegNum can not smaller than 3.", -4);
            }
            #endregion
            try
            {
                // 锁定图片
                Gray8.lockBits();

                float[] pfVerts = new float[SegNum.v * 2];

                // BaseAngle.v and Angle.v are written by the native code directly through ref; on
                // failure they hold whatever it left there.
                bool bRes = DllInterface.detectAngleInCircleROIDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height
                    , (int)Ring.center.x, (int)Ring.center.y, (int)Ring.end_radius, (int)Ring.start_radius,
                    StartAngle.v, EndAngle.v, DarkToBright.v, Contrast.v, SegNum.v, DenoiseWidth.v, ref BaseAngle.v, ref Angle.v, pfVerts, ScanType.v, SubPixDeg.v);

                if (bRes)
                {

                    List<PointLF> vs = new List<PointLF>();
                    PointLF p = new PointLF();
                    for (int i = 0; i < SegNum.v; i++)
                    {
                        if (pfVerts[i * 2] >= 0)
                        {
                            p.x = pfVerts[i * 2];
                            p.y = pfVerts[i * 2 + 1];
                            vs.Add(p);
                        }
                    }
                    Verts = vs.ToArray();
                }
                else
                {
                    if (AutoUnlockGray8.v) Gray8.unlockBits();
                    return new ReturnMessage("Grasp border failed.", -1);
                }

                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();

        }
        #endregion
        /// <summary>
        /// P/Invoke declarations for Measure.dll using the cdecl convention. The callers above
        /// allocate the array arguments, which must be large enough for what native code writes:
        /// pfVerts 2 * SegNum floats, pfCircle 3 and pfResultInfo 2. Because float and int arrays
        /// are blittable, native writes into them are visible after the call.
        /// </summary>
        public class DllInterface
        {
            /// <summary>
            /// Boolean returns are marshalled as one byte, and the bInnerToOuter parameters below
            /// use the same I1 marshalling.
            /// </summary>
            [DllImport("Measure.dll", EntryPoint = "detectAngleInCircleROI", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool detectAngleInCircleROIDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nCenterX, int nCenterY
                , int nOuterRadius, int nInnerRadius, float fStartAngle, float fEndAngle, int nDarkToBright, int nContrastThreshold,
                int nSegNum, int nDenoiseWidth, ref float pfBaseAngle, ref float pfAngle, float[] pfVerts, int nScanType, int nSubPixDeg);

            /// <summary>
            /// The parameter order is nOuterRadius then nInnerRadius, and the wrapper passes its
            /// larger radius first.
            /// </summary>
            [DllImport("Measure.dll", EntryPoint = "getCircleInCircleROI", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool getCircleInCircleROIDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nCenterX, int nCenterY
                , int nOuterRadius, int nInnerRadius, float fStartAngle, float fEndAngle, [MarshalAs(UnmanagedType.I1)] bool bInnerToOuter, int nDarkToBright, int nContrastThreshold, int nSectorNum, int nDenoiseWidth
                , int nScanLinePerGroup, float[] pfCircle, float[] pfVerts, int nScanType, int nSubPixDeg);

            /// <summary>
            /// The scoring helpers take the vertex buffer and its point count, not its float
            /// length.
            /// </summary>
            [DllImport("Measure.dll", EntryPoint = "getDeviationOfLine", CallingConvention = CallingConvention.Cdecl)]
            public static extern float getDeviationOfLine(float[] pfVerts, int nVertNum);

            [DllImport("Measure.dll", EntryPoint = "getVarianceOfBSpline", CallingConvention = CallingConvention.Cdecl)]
            public static extern float getVarianceOfBSpline(float[] pfVerts, int nVertNum, int nControlPointInteval);

            [DllImport("Measure.dll", EntryPoint = "getDeviationOfCircle", CallingConvention = CallingConvention.Cdecl)]
            public static extern float getDeviationOfCircle(float[] pfVerts, int nVertNum);

            [DllImport("Measure.dll", EntryPoint = "getCircleInCircleROIAuto", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool getCircleInCircleROIAutoDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nCenterX, int nCenterY
                , int nOuterRadius, int nInnerRadius, float fStartAngle, float fEndAngle, [MarshalAs(UnmanagedType.I1)] bool bInnerToOuter, int nDarkToBright,
                int nSectorNum, float[] pfCircle, float[] pfVerts, int nSubPixDeg, ref float pfMinDev, int nThreadBorderWidth);

            /// <summary>
            /// Native code both reads and writes pfMinDev through ref.
            /// </summary>
            [DllImport("Measure.dll", EntryPoint = "detectLineInRectROIAuto", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool detectLineInRectROIAutoDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nROIHalfWidth, int nROIHalfHeight, int nROICenterX, int nROICenterY
             , float fROIRotateAngle, int nSegNum, int nDarkToBright, ref float pfStartX, ref float pfStartY, ref float pfEndX, ref float pfEndY, float[] pfVerts, int nSubPixDeg, ref float pfMinDev, int nThreadBorderWidth);

            [DllImport("Measure.dll", EntryPoint = "detectLineInRectROI", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool detectLineInRectROIDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nROIHalfWidth, int nROIHalfHeight, int nROICenterX, int nROICenterY
            , float fROIRotateAngle, int nSegNum, int nDenoiseWidth, int nScanLinePerGroup, int nContrastThreshold, int nDarkToBright, ref float pfStartX, ref float pfStartY, ref float pfEndX, ref float pfEndY, float[] pfVerts, int nScanType, int nSubPixDeg);

            /// <summary>
            /// Returns nothing, so results appear only in pfResultInfo and the wrapper has no
            /// success flag to check.
            /// </summary>
            [DllImport("Measure.dll", EntryPoint = "GeneralGauge3D", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GeneralGauge3DDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, float fMaxVal, float fMinVal,
                    int[] pnBaseXY, int nSampleNumBase, int[] pnDstPlaneXY, int nSampleNumDst, int nRadius, float[] pfResultInfo);
        }
    }
    #endregion
}
#endregion
