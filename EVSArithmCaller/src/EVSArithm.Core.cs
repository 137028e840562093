/*
 * Managed side of the native EVSArithm.dll image routines, forming one part of a partial class
 * used through the shared Instance. Each public method checks the bitmap format and sets LastError
 * when it rejects input. It then locks the whole bitmap, passes Scan0, width, stride and height to
 * a native entry point, unlocks, and copies flat native output into result structs. ROI and NG
 * quadrilaterals are flattened by buildOKNGInfo, and getSub and setSub pass the channel count from
 * bytesPerPixel. LastError is a single property on the shared instance, so it holds only the
 * latest failure.
 */
namespace EVSArithmCaller
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>
    /// EVSArithm的另一部分: 结果类型、单例、区域查找、子图和原生接口声明.
    /// </summary>
    public partial class EVSArithm
    {
        /// <summary>
        /// 全局唯一的算法对象.
        /// </summary>
        public static EVSArithm Instance { get; } = new EVSArithm();

        /// <summary>
        /// 最近一次失败的原因.
        /// </summary>
        public string LastError { get; set; }

        /// <summary>
        /// 毛刺缺陷: 中心(x, y), 沿边缘方向的宽度, 垂直边缘方向的高度, 边缘方向角度(度), 面积(像素数).
        /// </summary>
        public struct FlawInfo
        {
            public int x, y, width, height, angle, size;
        }

        /// <summary>
        /// 模板查找结果: 模板左上角在图中的位置, 旋转角度(度)和可信度(0~1).
        /// </summary>
        public class MatchInfo
        {
            /// <summary>
            /// A class, unlike the other result types, so copies of a MatchInfo share one object.
            /// </summary>
            public float OffX, OffY, Angle, Reliability;
        }

        /// <summary>
        /// 区域: 外接矩形左上角(x, y), 宽w, 高h, 面积size(像素数).
        /// </summary>
        public struct AreaInfo
        {
            /// <summary>
            /// getAreas fills these from five consecutive ints per area, in this field order.
            /// </summary>
            public int x, y, w, h, size;
        }

        /// <summary>
        /// 旋转矩形: 中心, 宽, 高, 宽边相对x轴顺时针(图像坐标)的角度(度).
        /// </summary>
        public struct ROI
        {
            /// <summary>
            /// getMinOutBox fills these from its five-float native buffer, in this field order.
            /// </summary>
            public float CenX, CenY, Width, Height, Angle;
        }

        /// <summary>
        /// 查找灰度图中灰度在阈值一侧的连通区域.
        /// </summary>
        /// <param name="pcGray">输入的8位灰度图片.</param>
        /// <param name="nThreshold">阈值.</param>
        /// <param name="bFindWhite">true查找灰度大于等于阈值的区域, false查找灰度小于等于阈值的区域.</param>
        /// <param name="nMinSize">区域的最小面积.</param>
        /// <param name="nMaxSize">区域的最大面积, 小于等于0表示不限.</param>
        /// <param name="nMergeDist">距离不超过该值的像素归为同一区域.</param>
        /// <param name="acAreaInfo">找到的区域, 按面积从大到小.</param>
        /// <param name="bExcludeBorderArea">为true时剔除接触图片边缘或ROI/遮罩边界的区域.</param>
        /// <param name="apcOKROI">ROI四边形(见applyROI2Bmp), 空表示整张图片.</param>
        /// <param name="apcNGROI">挖去的NGROI四边形.</param>
        /// <param name="nMaxAreaCnt">最多返回的区域数.</param>
        /// <param name="Mask">屏蔽图像(可选), 非0的像素被屏蔽.</param>
        /// <param name="nMaskExpand">屏蔽区域向外扩张的像素数.</param>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool getAreas(Bitmap pcGray, int nThreshold, bool bFindWhite, int nMinSize, int nMaxSize, int nMergeDist,
            out AreaInfo[] acAreaInfo, bool bExcludeBorderArea, Point[] apcOKROI, Point[][] apcNGROI, int nMaxAreaCnt,
            Bitmap Mask = null, int nMaskExpand = 0)
        {
            // Assigned first so every early return still gives the caller an empty, non-null
            // array.
            acAreaInfo = new AreaInfo[0];
            // isGray8 sets LastError itself, so this path only returns.
            if (!isGray8(pcGray))
            {
                return false;
            }

            // Only the mask's Scan0 reaches the native call, with no size or stride of its own, so
            // the mask must match the image's size and 8-bit format for the image's stride to fit
            // it as well.
            if (Mask != null && (Mask.Width != pcGray.Width || Mask.Height != pcGray.Height || Mask.PixelFormat != PixelFormat.Format8bppIndexed))
            {
                this.LastError = "遮罩必须是和输入灰度图尺寸相同的8位灰度图片.";
                return false;
            }

            int[] anroi;
            bool bFirstDim, bClip;
            buildOKNGInfo(out anroi, out bFirstDim, out bClip, apcOKROI, apcNGROI);
            // Five ints per area (x, y, w, h, size); e.g. nMaxAreaCnt 10 gives 50 ints, and a
            // negative count gives an empty buffer rather than an exception.
            int[] anAreaInfo = new int[Math.Max(nMaxAreaCnt, 0) * 5];

            BitmapData pbGray = lockAll(pcGray);
            BitmapData pbMask = Mask != null ? lockAll(Mask) : null;
            // anroi.Length / 2 is the point count, since each point is stored as an x and y pair;
            // the buffer is passed together with its length.
            int nAreaCnt = getAreasDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                                       nThreshold, bFindWhite, nMinSize, nMaxSize, nMergeDist, bExcludeBorderArea,
                                       anroi, anroi.Length / 2, bFirstDim, bClip,
                                       pbMask != null ? pbMask.Scan0 : IntPtr.Zero, nMaskExpand,
                                       anAreaInfo, anAreaInfo.Length);
            // Both bitmaps are unlocked once the call returns, because nothing may return between
            // LockBits and UnlockBits without leaving the bitmap locked.
            if (Mask != null)
            {
                Mask.UnlockBits(pbMask);
            }

            pcGray.UnlockBits(pbGray);

            // The native return is used as the area count, and each area is unpacked from its own
            // five-int slot; e.g. area 2 reads anAreaInfo[10] through anAreaInfo[14].
            acAreaInfo = new AreaInfo[nAreaCnt];
            for (int i = 0; i < nAreaCnt; i++)
            {
                acAreaInfo[i].x = anAreaInfo[i * 5 + 0];
                acAreaInfo[i].y = anAreaInfo[i * 5 + 1];
                acAreaInfo[i].w = anAreaInfo[i * 5 + 2];
                acAreaInfo[i].h = anAreaInfo[i * 5 + 3];
                acAreaInfo[i].size = anAreaInfo[i * 5 + 4];
            }

            return true;
        }

        /// <summary>
        /// 取出图片中左上角为(nX, nY)、大小为nWidth*nHeight的子图, 超出图片的部分为0.
        /// </summary>
        /// <param name="pcBmp">输入图片(8位灰度或24/32位彩图).</param>
        /// <param name="pcSub">子图; 为空或尺寸、格式不符时新建.</param>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool getSub(Bitmap pcBmp, int nX, int nY, int nWidth, int nHeight, ref Bitmap pcSub)
        {
            // Converts the top-left form into the center form that getSubCore takes: a span of
            // width w starting at x is centered at x + (w - 1) / 2, e.g. x 10 with width 5 gives
            // 12, and with width 4 gives 11.5; angle 0 keeps the copy axis-aligned.
            return getSubCore(pcBmp, nX + (nWidth - 1) / 2f, nY + (nHeight - 1) / 2f, nWidth, nHeight, 0f, ref pcSub);
        }

        /// <summary>
        /// 取出图片中以(nCenX, nCenY)为中心、大小为nWidth*nHeight、旋转fAngle度(图像坐标顺时针)的子图,
        /// 子图为摆正后的内容; 超出图片的部分为0.
        /// </summary>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool getSub(Bitmap pcBmp, int nCenX, int nCenY, int nWidth, int nHeight, float fAngle, ref Bitmap pcSub)
        {
            // With an integer center, an even width puts the center on a pixel, which the top-left
            // overload reaches only with an odd width.
            return getSubCore(pcBmp, nCenX, nCenY, nWidth, nHeight, fAngle, ref pcSub);
        }

        /// <summary>
        /// 将子图写回图片, 子图左上角位于(nX, nY), 超出图片的部分舍去.
        /// </summary>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool setSub(ref Bitmap pcBmp, Bitmap pcSub, int nX, int nY)
        {
            // setSubDll gets one channel count for both buffers, so both must share one supported
            // pixel format; e.g. an 8-bit sub into a 24-bit image is rejected.
            if (pcBmp == null || pcSub == null || pcBmp.PixelFormat != pcSub.PixelFormat || bytesPerPixel(pcBmp) == 0)
            {
                this.LastError = "图片和子图必须是相同格式的8位灰度或24/32位彩图.";
                return false;
            }

            BitmapData pbBmp = lockAll(pcBmp);
            BitmapData pbSub = lockAll(pcSub);
            // Each bitmap passes its own width and stride, so the two may differ in size.
            setSubDll(pbBmp.Scan0, pbBmp.Width, pbBmp.Stride, pbBmp.Height, bytesPerPixel(pcBmp),
                      pbSub.Scan0, pbSub.Width, pbSub.Stride, pbSub.Height, nX, nY);
            pcSub.UnlockBits(pbSub);
            pcBmp.UnlockBits(pbBmp);
            return true;
        }

        /// <summary>
        /// 将一个24位彩色图片转换为8位灰度图片.
        /// </summary>
        /// <returns>返回灰度图, 失败时返回null.</returns>
        public Bitmap DIB2Gray(Bitmap pcBmp)
        {
            // Only 24-bit color is accepted; 32-bit images are rejected with LastError even though
            // bytesPerPixel supports them.
            if (pcBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                LastError = "图片非24位彩图.";
                return null;
            }

            // newGray gives the result a linear gray palette, so index i displays as gray level i.
            Bitmap gray = newGray(pcBmp.Width, pcBmp.Height);
            BitmapData bmpDIB = lockAll(pcBmp);
            BitmapData bmpGray = lockAll(gray);
            DIB2GrayDll(bmpDIB.Scan0, bmpGray.Scan0, pcBmp.Width, bmpGray.Stride, pcBmp.Height);
            gray.UnlockBits(bmpGray);
            pcBmp.UnlockBits(bmpDIB);
            return gray;
        }

        /// <summary>
        /// 求灰度图中物体(Otsu阈值以上的像素, bBlackObject时为以下的像素)的最小外接旋转矩形.
        /// </summary>
        /// <returns>找到物体时返回true.</returns>
        public bool getMinOutBox(Bitmap pcGray, bool bBlackObject, out ROI roi)
        {
            roi = new ROI();
            if (!isGray8(pcGray))
            {
                return false;
            }

            // The native side fills five floats: center x, center y, width, height and angle,
            // copied below in that order.
            float[] afBox = new float[5];
            BitmapData pbGray = lockAll(pcGray);
            bool bFound = getMinOutBoxDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height, bBlackObject, afBox);
            pcGray.UnlockBits(pbGray);
            // When nothing is found, roi keeps the all-zero value set at the start.
            if (!bFound)
            {
                this.LastError = "图片中没有物体.";
                return false;
            }

            roi.CenX = afBox[0];
            roi.CenY = afBox[1];
            roi.Width = afBox[2];
            roi.Height = afBox[3];
            roi.Angle = afBox[4];
            return true;
        }

        /// <summary>
        /// 统计灰度图ROI内的灰度直方图.
        /// </summary>
        /// <param name="anHistogram">256个灰度级各自的像素数.</param>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool getHistogram(Bitmap pcGray, out int[] anHistogram, Point[] apcOKROI = null, Point[][] apcNGROI = null)
        {
            // Allocated before the format check, so a failed call still hands back 256 zero
            // counts.
            anHistogram = new int[256];
            if (!isGray8(pcGray))
            {
                return false;
            }

            int[] anroi;
            bool bFirstDim, bClip;
            // With no ROI arguments, buildOKNGInfo yields an NG-only or empty list with bClip
            // false, so the whole image is counted except any NG quadrilaterals.
            buildOKNGInfo(out anroi, out bFirstDim, out bClip, apcOKROI, apcNGROI);
            BitmapData pbGray = lockAll(pcGray);
            getHistogramDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height, anroi, anroi.Length / 2, bFirstDim, bClip, anHistogram);
            pcGray.UnlockBits(pbGray);
            return true;
        }

        /// <summary>
        /// 将OK/NG四边形打包为x/y整数对.
        /// 一个OK四边形时: OK四边形在前, 之后是所有NG四边形(bFirstDim为true).
        /// 多个OK四边形(apcOKROI为4的倍数个点)时: 每个OK四边形后跟其NG四边形apcNGROI[i], 缺少时用无面积的占位(bFirstDim为false).
        /// 没有OK四边形时bClip为false, 整张图片为ROI, 所有四边形都是NG.
        /// </summary>
        private static void buildOKNGInfo(out int[] anroi, out bool bFirstDim, out bool bClip, Point[] apcOKROI, Point[][] apcNGROI)
        {
            List<int> roi = new List<int>();
            // Appends exactly four points as eight ints and reads only quad[0] to quad[3]; extra
            // points are ignored.
            Action<Point[]> addQuad = quad =>
            {
                for (int i = 0; i < 4; i++)
                {
                    roi.Add(quad[i].X);
                    roi.Add(quad[i].Y);
                }
            };
            // A null NG list is treated as empty.
            Point[][] ngs = apcNGROI ?? new Point[0][];
            // Integer division drops leftover points; e.g. 9 points give two OK quadrilaterals and
            // the ninth is ignored, while 3 points give none and leave the image unclipped.
            int nOKCnt = apcOKROI != null ? apcOKROI.Length / 4 : 0;
            bClip = nOKCnt > 0;
            bFirstDim = nOKCnt <= 1;
            // Zero or one OK quadrilateral: one flat list, the OK first when present, then every
            // NG with at least four points, while shorter or null entries are skipped; e.g. one OK
            // and two NG give 24 ints, or 12 points.
            if (bFirstDim)
            {
                if (bClip)
                {
                    addQuad(apcOKROI);
                }

                foreach (Point[] ng in ngs)
                {
                    if (ng != null && ng.Length >= 4)
                    {
                        addQuad(ng);
                    }
                }
            }
            else
            {
                // Several OK quadrilaterals: the list alternates OK and NG, so it always holds 2 *
                // nOKCnt quadrilaterals and NG i stays paired with OK i by position.
                for (int i = 0; i < nOKCnt; i++)
                {
                    Point[] ok = new Point[4];
                    Array.Copy(apcOKROI, i * 4, ok, 0, 4);
                    addQuad(ok);
                    // Four copies of the OK's first corner make a zero-area NG that fills the pair
                    // slot when apcNGROI[i] is missing or short; e.g. 2 OK with only 1 NG still
                    // give 16 points.
                    addQuad(i < ngs.Length && ngs[i] != null && ngs[i].Length >= 4 ? ngs[i] : new[] { ok[0], ok[0], ok[0], ok[0] });
                }
            }

            anroi = roi.ToArray();
        }

        private bool getSubCore(Bitmap pcBmp, float fCenX, float fCenY, int nWidth, int nHeight, float fAngle, ref Bitmap pcSub)
        {
            // Sizes of zero or below are refused before any Bitmap is built, since the Bitmap
            // constructor throws on them.
            if (pcBmp == null || bytesPerPixel(pcBmp) == 0 || nWidth <= 0 || nHeight <= 0)
            {
                this.LastError = "必须是8位灰度或24/32位彩图, 子图尺寸必须大于0.";
                return false;
            }

            // The caller's bitmap is reused only when its size and format already match, so
            // repeated calls of one size avoid reallocating; otherwise the ref is replaced, and
            // the old bitmap is not disposed here.
            if (pcSub == null || pcSub.Width != nWidth || pcSub.Height != nHeight || pcSub.PixelFormat != pcBmp.PixelFormat)
            {
                pcSub = new Bitmap(nWidth, nHeight, pcBmp.PixelFormat);
                if (pcBmp.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    // A new indexed bitmap has its own default palette, so the source's palette is
                    // copied to make gray levels display the same.
                    pcSub.Palette = pcBmp.Palette;
                }
            }

            BitmapData pbBmp = lockAll(pcBmp);
            BitmapData pbSub = lockAll(pcSub);
            // Center and angle are floats so that the top-left overload's half-pixel centers reach
            // the native side unchanged.
            getSubDll(pbBmp.Scan0, pbBmp.Width, pbBmp.Stride, pbBmp.Height, bytesPerPixel(pcBmp),
                      pbSub.Scan0, pbSub.Width, pbSub.Stride, pbSub.Height, fCenX, fCenY, fAngle);
            pcSub.UnlockBits(pbSub);
            pcBmp.UnlockBits(pbBmp);
            return true;
        }

        /// <summary>
        /// 是否8位灰度图片; 不是时设置LastError.
        /// </summary>
        private bool isGray8(Bitmap pcGray)
        {
            // Only the pixel format is checked, not the palette, so any 8-bit indexed image
            // passes.
            if (pcGray != null && pcGray.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                return true;
            }

            this.LastError = "必须是8位灰度图片.";
            return false;
        }

        /// <summary>
        /// 每像素字节数; 不支持的格式返回0.
        /// </summary>
        private static int bytesPerPixel(Bitmap pcBmp)
        {
            // The result serves both as a format check, where 0 means rejected, and as the
            // nChannels value handed to getSubDll and setSubDll; 32-bit with or without alpha both
            // give 4.
            switch (pcBmp.PixelFormat)
            {
                case PixelFormat.Format8bppIndexed: return 1;
                case PixelFormat.Format24bppRgb: return 3;
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppArgb: return 4;
                default: return 0;
            }
        }

        private static BitmapData lockAll(Bitmap pcBmp)
        {
            // Locks the whole image read-write in its own format, so native code sees the stored
            // bytes and may write them back; every caller pairs this with UnlockBits.
            return pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height), ImageLockMode.ReadWrite, pcBmp.PixelFormat);
        }

        private static Bitmap newGray(int nWidth, int nHeight)
        {
            // All 256 entries are set to equal R, G and B, so index i shows as gray level i.
            Bitmap gray = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed);
            ColorPalette palette = gray.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }

            // The Palette getter returns a copy, so the edits only take effect once it is assigned
            // back.
            gray.Palette = palette;
            return gray;
        }

        //----------------------------------------------------
        // EVSArithm.dll接口
        //----------------------------------------------------
        [DllImport("EVSArithm.dll", EntryPoint = "detectBorderBurr", CallingConvention = CallingConvention.Cdecl)]
        private static extern int detectBorderBurrDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            float[] afPathVerts, int nPathVertCnt,
            int nFlawMinThickness, int nFlawMinSize, int nFlawMaxWidth, int nFlawMinHeight, int nFlawMaxHeight,
            int nContrast, int nMinAdhesionStrength, int nFindBrightOrDark, int nFindInnerOrOuter,
            int[] anFlawInfo, int nFlawInfoLen, IntPtr pMask,
            [MarshalAs(UnmanagedType.I1)] bool bBorderCurve, float[] afBorderCurve);

        /// <summary>
        /// Native bool parameters here are marshaled as one byte (I1) to match a C++ bool, not the
        /// default four-byte Windows BOOL.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "findMark", CallingConvention = CallingConvention.Cdecl)]
        private static extern float findMarkDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            IntPtr pTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl, int nAccDeg, int nInaccuracyDeg,
            [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl,
            [MarshalAs(UnmanagedType.I1)] bool bInverseSensative, ref int nOffX, ref int nOffY);

        [DllImport("EVSArithm.dll", EntryPoint = "findMarkWidthSmallAngle", CallingConvention = CallingConvention.Cdecl)]
        private static extern float findMarkWidthSmallAngleDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            IntPtr pTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl, int nAccDeg, int nInaccuracyDeg,
            [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl,
            [MarshalAs(UnmanagedType.I1)] bool bInverseSensative, ref int nOffX, ref int nOffY, ref float fAngle);

        /// <summary>
        /// Unlike findMark, which returns a float and reports the offset through ref ints, this
        /// takes an unmanaged pMI buffer with its length and returns an int.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "findMarkExt", CallingConvention = CallingConvention.Cdecl)]
        private static extern int findMarkExtDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            IntPtr pTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl, int nAccDeg, int nInaccuracyDeg, float fMinMatch,
            [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl,
            [MarshalAs(UnmanagedType.I1)] bool bInverseSensative, IntPtr pMI, int nMILen);

        [DllImport("EVSArithm.dll", EntryPoint = "applyMask2Bmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern void applyMask2BmpDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            IntPtr pMask, int nWidthMask, int nStrideMask, int nHeightMask);

        /// <summary>
        /// Takes the point list, point count and flags in the same form buildOKNGInfo produces for
        /// getAreas and getHistogram.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "applyROI2Bmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern void applyROI2BmpDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            int[] anROI, int nROIPointCnt, [MarshalAs(UnmanagedType.I1)] bool bFirstDim, [MarshalAs(UnmanagedType.I1)] bool bClip);

        /// <summary>
        /// This import and several after it take no stride, so the native side receives only width
        /// and height for these buffers.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "Gray2DIB", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Gray2DIBDll(IntPtr pGray, IntPtr pDIB, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "DIB2Gray", CallingConvention = CallingConvention.Cdecl)]
        private static extern void DIB2GrayDll(IntPtr pDIB, IntPtr pGray, int nWidth, int nStrideGray, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "DIBGetRChannel", CallingConvention = CallingConvention.Cdecl)]
        private static extern void DIBGetRChannelDll(IntPtr pDIB, IntPtr pGray, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "DIBGetGChannel", CallingConvention = CallingConvention.Cdecl)]
        private static extern void DIBGetGChannelDll(IntPtr pDIB, IntPtr pGray, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "DIBGetBChannel", CallingConvention = CallingConvention.Cdecl)]
        private static extern void DIBGetBChannelDll(IntPtr pDIB, IntPtr pGray, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "Gray2GrayAligned", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Gray2GrayAlignedDll(IntPtr pGray, IntPtr pGrayAligned, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "GrayAligned2Gray", CallingConvention = CallingConvention.Cdecl)]
        private static extern void GrayAligned2GrayDll(IntPtr pGrayAligned, IntPtr pGray, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "moveGray", CallingConvention = CallingConvention.Cdecl)]
        private static extern void moveGrayDll(IntPtr pGray, int nWidth, int nStride, int nHeight, int nOffX, int nOffY);

        [DllImport("EVSArithm.dll", EntryPoint = "expand", CallingConvention = CallingConvention.Cdecl)]
        private static extern void expandDll(IntPtr pGray, int nWidth, int nHeight, int nTimes);

        [DllImport("EVSArithm.dll", EntryPoint = "erode", CallingConvention = CallingConvention.Cdecl)]
        private static extern void erodeDll(IntPtr pGray, int nWidth, int nHeight, int nTimes);

        [DllImport("EVSArithm.dll", EntryPoint = "AutoThreshold", CallingConvention = CallingConvention.Cdecl)]
        private static extern void AutoThresholdDll(IntPtr pGray, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "inverseGray", CallingConvention = CallingConvention.Cdecl)]
        private static extern void inverseGrayDll(IntPtr pGray, int nWidth, int nHeight);

        [DllImport("EVSArithm.dll", EntryPoint = "Gamma", CallingConvention = CallingConvention.Cdecl)]
        private static extern void GammaDll(IntPtr pGray, int nWidth, int nHeight, float fGamma);

        [DllImport("EVSArithm.dll", EntryPoint = "fitHistogram", CallingConvention = CallingConvention.Cdecl)]
        private static extern void fitHistogramDll(IntPtr pGray, int nWidth, int nHeight, float fBlackCut, float fWhiteCut);

        [DllImport("EVSArithm.dll", EntryPoint = "getHistogram", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getHistogramDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            int[] anROI, int nROIPointCnt, [MarshalAs(UnmanagedType.I1)] bool bFirstDim, [MarshalAs(UnmanagedType.I1)] bool bClip,
            int[] anHistogram);

        /// <summary>
        /// The int return is what getAreas uses as the area count.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "getAreas", CallingConvention = CallingConvention.Cdecl)]
        private static extern int getAreasDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            int nThreshold, [MarshalAs(UnmanagedType.I1)] bool bFindWhite, int nMinSize, int nMaxSize, int nMergeDist,
            [MarshalAs(UnmanagedType.I1)] bool bExcludeBorder,
            int[] anROI, int nROIPointCnt, [MarshalAs(UnmanagedType.I1)] bool bFirstDim, [MarshalAs(UnmanagedType.I1)] bool bClip,
            IntPtr pMask, int nMaskExpand, int[] anAreaInfo, int nAreaInfoLen);

        /// <summary>
        /// The return value is also a one-byte bool, so getMinOutBox reads true or false from a
        /// single byte.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "getMinOutBox", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool getMinOutBoxDll(IntPtr pGray, int nWidth, int nStride, int nHeight,
            [MarshalAs(UnmanagedType.I1)] bool bBlackObject, float[] afBox);

        /// <summary>
        /// nChannels comes from bytesPerPixel, and the float center allows half-pixel positions.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "getSub", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getSubDll(IntPtr pSrc, int nWidth, int nStride, int nHeight, int nChannels,
            IntPtr pSub, int nSubWidth, int nSubStride, int nSubHeight, float fCenX, float fCenY, float fAngle);

        /// <summary>
        /// Takes an integer top-left position, matching setSub's placement.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "setSub", CallingConvention = CallingConvention.Cdecl)]
        private static extern void setSubDll(IntPtr pDst, int nWidth, int nStride, int nHeight, int nChannels,
            IntPtr pSub, int nSubWidth, int nSubStride, int nSubHeight, int nX, int nY);
    }
}
