/*
 * Wraps a native grayscale image-analysis library for 8-bit indexed bitmaps. Each public wrapper
 * checks the pixel format and reports problems through the shared static LastError or a boolean,
 * int or message box. It then locks the bitmap bits, passes the raw pointer, width, stride and
 * height to a Cdecl entry point, and unlocks afterwards. Results that come back as flat float or
 * int buffers are unpacked into AreaInfo records; detected areas are reordered row by row before
 * they are returned. loadTemplate must run before getByTemplate, because it keeps an unmanaged
 * copy of the template pixels that getByTemplate reads. analyseGrid and its mean-shift helpers run
 * in managed code only and look for outliers in a grid of found areas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace AnalyseArea
{
    /// <summary>
    /// One instance is created by the static field initializer and reached through Instance,
    /// because the constructor is protected; its template buffer and dimensions are state kept
    /// between calls.
    /// </summary>
    public class Environment
    {
        /// <summary>
        /// Set together by loadTemplate from the locked template bitmap and left at zero until
        /// then; getByTemplate treats a zero width or height as "no template loaded".
        /// </summary>
        int m_TemplateWidth, m_TemplateStride, m_TemplateHeight;
        /// <summary>
        /// Native area analysis. It writes the largest and smallest areas found into the
        /// two-element int array, writes six floats per area into the float buffer of the given
        /// length, and returns the area count. The background-correction and template pointers may
        /// be IntPtr.Zero, and each bool is marshalled as one byte.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "analyseAreaWithWhiteBack", CallingConvention = CallingConvention.Cdecl)]
        private static extern int analyseAreaWithWhiteBackDll(IntPtr puchGray8, IntPtr puchGrayBackLightCorrect,
            int nWidth, int nStride, int nHeight,
            int nBrightErr, int nMinArea, int[] MaxMinArea,
            float fMinRatio, int MinAreaAtBorder, int nMarginHer, int nMarginVer,
            IntPtr puchTmpl8, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl, float fSameDirectionAngle,
            int nFillHoleMaxSize, int nErodeTimes,
            [MarshalAs(UnmanagedType.I1)] bool bInverse, float[] pfBuff, int nBuffLen);

        /// <summary>
        /// Returns an object height, with zero or less treated as "not found", and fills the
        /// four-int ROI array as x, y, width, height when it finds one.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getObjectHeightWithWhiteBack", CallingConvention = CallingConvention.Cdecl)]
        private static extern int getObjectHeightWithWhiteBackDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
            int nFillHoleMaxSize, int nMatMaxBright, int nErodeTimes, int nMinArea, int nMaxArea,
            int[] pnROI4i, [MarshalAs(UnmanagedType.I1)] bool bInverse);
        /// <summary>
        /// Returns a pixel count, which getBackAreaSize hands straight back as AreaSize.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getBackAreaSize", CallingConvention = CallingConvention.Cdecl)]
        private static extern int getBackAreaSizeDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight, 
            int nMatMaxBright);

        /// <summary>
        /// Template search; the mask pointer may be IntPtr.Zero. It writes five floats per match
        /// into the buffer and returns the match count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "analyseAreaWithFindMark", CallingConvention = CallingConvention.Cdecl)]
        private static extern int analyseAreaWithFindMarkDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
            IntPtr puchTmpl8, IntPtr puchTmplMask, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
            int nAcc, float fMinCoef, [MarshalAs(UnmanagedType.I1)] bool bRot180, int nMinDis, int nROIx, int nROIy, int nROIWidth, int nROIHeight,
            float[] pfBuff, int nBuffLen);

        /// <summary>
        /// Fills a preallocated destination image from the source around a centre point at a given
        /// angle, using nBackVal where the source has no pixels.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getArea", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getAreaDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight, 
            IntPtr puchAreaGray8, int nAreaWidth, int nAreaStride, int nAreaHeight,
            float fCenx, float fCeny, float fAngle, byte nBackVal);

        /// <summary>
        /// Draws into the buffer passed as puchMask8, using the flat vertex list that buildOKNGInfo
        /// builds; nVertNum counts x,y pairs, separators included.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "makeMask", CallingConvention = CallingConvention.Cdecl)]
        private static extern void makeMaskDll(IntPtr puchMask8, int nWidth, int nStride, int nHeight,
            int[] pnVerts, int nVertNum, [MarshalAs(UnmanagedType.I1)] bool bHaveOKROI, [MarshalAs(UnmanagedType.I1)] bool bHaveNGROI);

        /// <summary>
        /// Copies a sub-image whose top-left corner is at (nStartX, nStartY) in the source into a
        /// destination of the sub-image's own size.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getSub", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getSubDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
           IntPtr puchSubGray8, int nSubWidth, int nSubStride, int nSubHeight,
           int nStartX, int nStartY);

        /// <summary>
        /// Searches for the template near (nCenx, nCeny) within nMargin and returns the found
        /// offset through the two ref ints.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "findTemplate", CallingConvention = CallingConvention.Cdecl)]
        private static extern void findTemplateDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
            IntPtr puchGray8Tmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
            int nCenx, int nCeny, int nMargin, ref int pnOffsetx, ref int pnOffsety);

        /// <summary>
        /// Reads from the source buffer and writes to the destination buffer; both share the width,
        /// stride and height passed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "adjustBrightness", CallingConvention = CallingConvention.Cdecl)]
        private static extern void adjustBrightnessDll(IntPtr puchGraySrc, IntPtr puchGrayDst,
            int nWidth, int nStride, int nHeight, int nMatArea);

        /// <summary>
        /// Seeds are passed as a flat int array of x, y, flag triples, and nSeedNum counts triples,
        /// not ints.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "segment", CallingConvention = CallingConvention.Cdecl)]
        private static extern void segmentDll(IntPtr puchGray8, IntPtr puchFlag8,
            int nWidth, int nStride, int nHeight,
            int[] pnSeedsXYI, int nSeedNum, int nErodeTimes);

        /// <summary>
        /// Same signature and seed layout as segment; only the native entry point differs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "segment2", CallingConvention = CallingConvention.Cdecl)]
        private static extern void segment2Dll(IntPtr puchGray8, IntPtr puchFlag8,
            int nWidth, int nStride, int nHeight,
            int[] pnSeedsXYI, int nSeedNum, int nErodeTimes);

        /// <summary>
        /// Builds a mask from the pixels of the flag image that carry nFlag.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getSegmentPart", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getSegmentPartDll(IntPtr puchFlag8, IntPtr puchMask8,
            int nWidth, int nStride, int nHeight, int nFlag);

        /// <summary>
        /// nPairNum counts flag/value pairs, so the int array holds twice that many entries.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getSegmentParts", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getSegmentPartsDll(IntPtr puchFlag8, IntPtr puchMask8,
            int nWidth, int nStride, int nHeight,
            int[] pnFlagAndValue,
            int nPairNum);

        /// <summary>
        /// Works in place on the mask buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "adjustMask", CallingConvention = CallingConvention.Cdecl)]
        private static extern void adjustMaskDll(IntPtr puchMask8, int nWidth, int nStride, int nHeight,
            int nSmoothBorderWidth, int nErodeTimes);

        /// <summary>
        /// The return value is marshalled as a one-byte bool; nType receives the OutRangeType value
        /// cast to int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "IsOutRange", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool IsOutRange(IntPtr puchGray8, int nWidth, int nStride, int nHeight, int nBackVal,
            int nType);

        /// <summary>
        /// nDir receives the MoveDirection value cast to int; the int result is passed through
        /// unchanged to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getWorkpiecePosition", CallingConvention = CallingConvention.Cdecl)]
        private static extern int getWorkpiecePosition(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
            int nMinArea, int nThresh, int nDir, [MarshalAs(UnmanagedType.I1)] bool bInverse);

        /// <summary>
        /// Works in place on the image buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "processFrostedBack", CallingConvention = CallingConvention.Cdecl)]
        private static extern void processFrostedBackDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
            int nDegree);

        /// <summary>
        /// Bmps is an array of raw scan pointers, one per image. All images are described by the
        /// single width, stride and height, so they must share a size. Results come back through
        /// the three ref parameters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getRepositionInfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getRepositionInfo(IntPtr[] Bmps, int nWidth, int nStride, int nHeight, int nBmpNum,
            float MMPerPix, ref int Margin, ref float MoveHerMM, ref float MoveVerMM);

        /// <summary>
        /// pfUDLR_4F is the four-float array built by the PointF overload of getRepositionInfo; its
        /// index order must match that overload.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "getRepositionInfo1", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getRepositionInfo1(float[] pfUDLR_4F,
           int nWidth, int nHeight, float MMPerPix, ref int Margin, ref float MoveHerMM, ref float MoveVerMM);

        /// <summary>
        /// Works in place, using nThresh.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "testGray2Mono", CallingConvention = CallingConvention.Cdecl)]
        private static extern void testGray2Mono(IntPtr puchGray8, int nWidth, int nStride, int nHeight, int nThresh);

        /// <summary>
        /// Works in place on the buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "doDarkenCorrect", CallingConvention = CallingConvention.Cdecl)]
        private static extern void doDarkenCorrect(IntPtr puchGray, int nWidth, int nStride, int nHeight,
            float fDarkenRatio, float fLeftAdjustRatio, float fRightAdjustRatio);

        /// <summary>
        /// Works in place; a false result is reported to the user by the static filterSpot wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "filterSpot", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool filterSpot(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
            int nSpotRadius);

        #region corImage
        /// <summary>
        /// Takes the image and a background-light image of the same size; both are described by the
        /// image's own width, stride and height.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AnalyseArea.dll", EntryPoint = "correctImage", CallingConvention = CallingConvention.Cdecl)]
        private static extern void correctImage(IntPtr puchGray8, IntPtr puchGrayBackLightCorrect,
        int nWidth, int nStride, int nHeight);
        #endregion

        /// <summary>
        /// //纠正图像亮度，背光修正，最好在分析图像前进行，因为分析图像时已包含了对光源分布的修正操作
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="BackLight"></param>
        /// <returns></returns>
        public bool correctImageBrightness(Bitmap Gray8, Bitmap BackLight)
        {
            // The native call reads both buffers with one stride, so both images are checked for
            // format and size first; any mismatch stops before anything is locked.
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "待纠正图片不是8位灰度";
                return false;
            }
            if (BackLight.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "背光图片不是8位灰度";
                return false;
            }
            // For 8bpp bitmaps GDI+ pads each row to a multiple of four bytes, so equal widths
            // give equal strides and one stride can describe both buffers.
            if (BackLight.Width != Gray8.Width || BackLight.Height != Gray8.Height)
            {
                LastError = "待纠正图片和背光图片尺寸必须相同";
                return false;
            }
            // Both bitmaps are locked read-write, and the correction writes straight into Gray8's
            // pixels.
            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            BitmapData bkLight_bd = BackLight.LockBits(
                    new Rectangle(0, 0, BackLight.Width, BackLight.Height),
                    ImageLockMode.ReadWrite, BackLight.PixelFormat);

            // Only the image's dimensions are passed; the background-light image is assumed to
            // match, which the checks above ensure.
            correctImage(gray8_bd.Scan0, bkLight_bd.Scan0, gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height);

            // Unlocking applies the changed pixels back to Gray8; it is not done on an exception
            // thrown by the native call.
            BackLight.UnlockBits(bkLight_bd);
            Gray8.UnlockBits(gray8_bd);
            return true;
        }
        /// <summary>
        /// /////////////亮点去除
        /// </summary>
        /// <param name="Bmp"></param>
        /// <param name="Radius"></param>
        public static void filterSpot(Bitmap Bmp, int Radius)
        {
            // Unlike the instance wrappers, this static one reports problems with a message box
            // instead of LastError and returns nothing.
            if (Bmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                System.Windows.Forms.MessageBox.Show("Image is not bit8");
                return;
            }
            BitmapData bmpdata = Bmp.LockBits(
                    new Rectangle(0, 0, Bmp.Width, Bmp.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            // Calls the private extern overload of the same name; the bitmap is modified in place.
            bool bResult = filterSpot(bmpdata.Scan0, bmpdata.Width, bmpdata.Stride, bmpdata.Height, Radius);
            Bmp.UnlockBits(bmpdata);
            // The native false result is shown to the user only after the bits are unlocked, so
            // the bitmap is usable again before the dialog opens.
            if (bResult == false)
            {
                System.Windows.Forms.MessageBox.Show("Image is too bright, set exposure lower please.");
            }
        }

        /// <summary>
        /// //////渐变修正
        /// </summary>
        /// <param name="Bmp"></param>
        /// <param name="ConerCorrectRatio">左上角修正系数</param>
        /// <param name="LeftAdjustRatio">左右修正系数</param>
        /// <param name="RightAdjustRatio">上下修正系数</param>
        public static void DarkenCorrect(Bitmap Bmp, float ConerCorrectRatio, float LeftAdjustRatio, float RightAdjustRatio)
        {
            // No pixel-format check is made here; the bitmap is locked in its own format, and the
            // native routine gets that layout's stride.
            BitmapData bmpdata = Bmp.LockBits(
                    new Rectangle(0, 0, Bmp.Width, Bmp.Height),
                    ImageLockMode.ReadWrite, Bmp.PixelFormat);
            // ConerCorrectRatio goes into the native fDarkenRatio slot; the two other ratios keep
            // their positions.
            doDarkenCorrect(bmpdata.Scan0, bmpdata.Width, bmpdata.Stride, bmpdata.Height, ConerCorrectRatio, LeftAdjustRatio, RightAdjustRatio);
            Bmp.UnlockBits(bmpdata);
        }

        /// <summary>
        /// Returns the single instance made when the type is initialised; it is never null.
        /// </summary>
        public static Environment Instance
        {
            get { return s_This; }
        }
        /// <summary>
        /// Unmanaged copy of the template's pixels, allocated with AllocHGlobal in loadTemplate and
        /// freed only when a new template replaces it.
        /// </summary>
        private IntPtr m_Template = IntPtr.Zero;
        /// <summary>
        /// Protected so that outside code goes through Instance; it also clears the shared
        /// LastError.
        /// </summary>
        protected Environment() { LastError = ""; }

        /// <summary>
        /// Static, so it holds the message of the most recent failure from any wrapper on any
        /// instance; successful calls do not clear it.
        /// </summary>
        public static string LastError { get; set; }

        /// <summary>
        /// A found region. center, width, height and angle come from the native float buffers, and
        /// size is the sixth float of white-back analysis but stays 0 for mark finding. analyseGrid
        /// reuses width and size in its local copies.
        /// </summary>
        public struct AreaInfo
        {
            public PointF center;
            public float width, height;
            public float angle;
            public int size;
            // Trigger time of the frame the area comes from (its capture time in ticks); set by the
            // caller that cuts the frame, 0 here.
            public long captureTriggerTime;
        }
        /// <summary>
        /// Angle meaning "no reference direction" for analyseAreaWithWhiteBack's SameDirectionAngle.
        /// </summary>
        public const float INVALID_ANGLE = 999;
        /// <summary>
        /// 调节亮度
        /// </summary>
        /// <param name="GraySrc"></param>
        /// <param name="GrayDst"></param>
        /// <param name="MatArea"></param>
        /// <returns></returns>
        public bool adjustBrightness(Bitmap GraySrc, Bitmap GrayDst,int MatArea)
        {
            // Both bitmaps must be 8-bit and the same size, because the native call gets one
            // width, stride and height for both.
            if (GraySrc.PixelFormat != PixelFormat.Format8bppIndexed
                || GrayDst.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            // Equal sizes in the same 8bpp format give the same stride, so the source's stride
            // also fits the destination.
            if (GraySrc.Width != GrayDst.Width || GraySrc.Height != GrayDst.Height)
            {
                LastError = "图片尺寸必须相同";
                return false;
            }
            BitmapData graysrc_bd = GraySrc.LockBits(
                    new Rectangle(0, 0, GraySrc.Width, GraySrc.Height),
                    ImageLockMode.ReadWrite, GraySrc.PixelFormat);
            BitmapData graydst_bd = GrayDst.LockBits(
                    new Rectangle(0, 0, GrayDst.Width, GrayDst.Height),
                    ImageLockMode.ReadWrite, GrayDst.PixelFormat);
            // GrayDst must be allocated by the caller; the native call writes into its existing
            // pixels.
            adjustBrightnessDll(graysrc_bd.Scan0, graydst_bd.Scan0,
                graysrc_bd.Width, graysrc_bd.Stride, graysrc_bd.Height, MatArea);
            GraySrc.UnlockBits(graysrc_bd);
            GrayDst.UnlockBits(graydst_bd);
            return true;
        }
        /// <summary>
        /// 记住模版的内存
        /// </summary>
        /// <param name="Gray8"></param>
        /// <returns></returns>
        public bool loadTemplate(Bitmap Gray8)
        {
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            // Frees the previous template buffer before the new one is made, so repeated loads do
            // not pile up unmanaged memory.
            if (m_Template != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_Template);
            }
            BitmapData graydst_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            // Stride*Height bytes are copied, so row padding comes with the pixels and the copy
            // can later be read with m_TemplateStride. Example: width 101 gives stride 104, and
            // height 50 copies 5200 bytes.
            m_Template = Marshal.AllocHGlobal(graydst_bd.Stride*graydst_bd.Height);
            memcpy(m_Template, graydst_bd.Scan0, (uint)(graydst_bd.Stride * graydst_bd.Height));
            // The dimensions are stored only after the copy, and together they describe m_Template
            // for findTemplateDll.
            m_TemplateWidth = graydst_bd.Width;
            m_TemplateStride = graydst_bd.Stride;
            m_TemplateHeight = graydst_bd.Height;
            Gray8.UnlockBits(graydst_bd);
            return true;
        }

        /// <summary>
        /// 通过模版图片的灰度信息裁剪待检测图片
        /// </summary>
        /// <param name="Gray8"></param>
        /// <returns></returns>
        public bool getByTemplate(Bitmap Gray8, Point TemplateCenter,int Margin,Size RegisteredPicSize,
            out Bitmap SubGray8)
        {
            // Set before any check, so the out value is null on each failure path.
            SubGray8 = null;
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            // Needs a successful loadTemplate first; the stored width and height are zero until
            // then.
            if (m_TemplateWidth <= 0 || m_TemplateHeight <= 0)
            {
                LastError = "尚未加载模板";
                return false;
            }
            // The registered size is centred inside the current image. Example: a 1300x1000 image
            // with a 1280x960 registered size gives deltax 10 and deltay 20, and the template
            // centre and crop origin are both moved by that much.
            int deltax = (Gray8.Width - RegisteredPicSize.Width) / 2;
            int deltay = (Gray8.Height - RegisteredPicSize.Height) / 2;

            // The crop has the registered size and an identity grayscale palette, so each index i
            // shows as gray level i.
            SubGray8 = new Bitmap(RegisteredPicSize.Width, RegisteredPicSize.Height, PixelFormat.Format8bppIndexed);
            System.Drawing.Imaging.ColorPalette ncp = SubGray8.Palette;
            for (int i = 0; i < ncp.Entries.Length; i++)
            {
                ncp.Entries[i] = Color.FromArgb(i, i, i);
            }
            SubGray8.Palette = ncp;

            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            BitmapData subgray8_bd = SubGray8.LockBits(
                    new Rectangle(0, 0, SubGray8.Width, SubGray8.Height),
                    ImageLockMode.ReadWrite, SubGray8.PixelFormat);
            int ox = 0, oy = 0;
            // The template is searched around its expected centre, moved into this image's
            // coordinates, within Margin; ox and oy start at zero and return the found shift.
            findTemplateDll(gray8_bd.Scan0, gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height,
            m_Template, m_TemplateWidth, m_TemplateStride, m_TemplateHeight,
            TemplateCenter.X + deltax, TemplateCenter.Y + deltay, Margin, ref ox, ref oy);
            // The crop starts at the centred origin plus the found shift and spans the whole new
            // bitmap; the registered size fixes how much is taken.
            getSubDll(gray8_bd.Scan0, gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height,
            subgray8_bd.Scan0, subgray8_bd.Width, subgray8_bd.Stride, subgray8_bd.Height,
            deltax + ox, deltay + oy);
            Gray8.UnlockBits(gray8_bd);
            SubGray8.UnlockBits(subgray8_bd);
            return true;
        }

        /// <summary>
        /// Flattens the OK polygon and the NG polygons into one int array of x,y pairs. Each
        /// polygon is followed by a (65535, 65535) pair, and only polygons with three or more
        /// points count. With no valid OK polygon, verts stays empty and both flags stay false.
        /// </summary>
        private void buildOKNGInfo(out int[] verts, out bool HaveOKROI, out bool HaveNGROI, Point[] apcOKROI = null,
            Point[][] apcNGROI = null)
        {
            //根据ROI信息，组织轮廓信息
            verts = new int[0];
            HaveOKROI = false;
            HaveNGROI = false;
            int ncOK_VertNum = 0;
            int ncNG_VertNum_all = 0;
            int nDenominator = 0;
            // NG polygons are looked at only inside this block, so without an OK polygon of at
            // least three points any NG polygons are ignored.
            if (apcOKROI != null)
            {
                // nDenominator counts the polygons kept, and each kept polygon needs one extra
                // pair for its closing marker.
                if (apcOKROI.Length >= 3)
                {
                    HaveOKROI = true;
                    ncOK_VertNum = apcOKROI.Length;
                    nDenominator++;
                    // Null NG entries and NG polygons with fewer than three points are skipped,
                    // both here and when filling the array below, so the count and the fill stay
                    // in step.
                    if (apcNGROI != null)
                    {
                        for (int i = 0; i < apcNGROI.Length; i++)
                        {
                            if (apcNGROI[i] != null && apcNGROI[i].Length >= 3)
                            {
                                HaveNGROI = true;
                                ncNG_VertNum_all += apcNGROI[i].Length;
                                nDenominator++;
                            }
                        }
                    }
                }
            }
            // Example: an OK polygon with 4 points and one NG polygon with 3 points give (4 + 3 +
            // 2) * 2 = 18 ints, which is 9 pairs, and makeMask passes 9 as the vertex count.
            verts = new int[(ncOK_VertNum + ncNG_VertNum_all + nDenominator) * 2];
            int nIndex = 0;
            //填充轮廓信息到数组
            if (HaveOKROI)
            {
                for (int i = 0; i < apcOKROI.Length; i++)
                {
                    verts[nIndex * 2] = apcOKROI[i].X;
                    verts[nIndex * 2 + 1] = apcOKROI[i].Y;
                    nIndex++;
                }
                // A closing pair is written after the OK polygon's last point, marking where the
                // next polygon begins.
                verts[nIndex * 2] = 65535;
                verts[nIndex * 2 + 1] = 65535;
                nIndex++;
            }
            // NG polygons follow the OK polygon in input order, each closed with its own marker
            // pair.
            if (HaveNGROI)
            {
                for (int i = 0; i < apcNGROI.Length; i++)
                {
                    if (apcNGROI[i] != null && apcNGROI[i].Length >= 3)
                    {
                        for (int j = 0; j < apcNGROI[i].Length; j++)
                        {
                            verts[nIndex * 2] = apcNGROI[i][j].X;
                            verts[nIndex * 2 + 1] = apcNGROI[i][j].Y;
                            nIndex++;
                        }
                        verts[nIndex * 2] = 65535;
                        verts[nIndex * 2 + 1] = 65535;
                        nIndex++;
                    }
                }
            }
        }




        /// <summary>
        /// 创建OK区域遮罩
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="apcOKROI"></param>
        /// <param name="apcNGROI"></param>
        /// <returns></returns>
        public bool makeMask(Bitmap Gray8, Point[] apcOKROI = null, Point[][] apcNGROI = null)
        {
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            // Gray8 serves as the mask buffer: the native call draws into its pixels, so the
            // caller passes the bitmap that is to receive the mask.
            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);

            int[] verts;
            bool bHaveOKROI, bHaveNGROI;
            // verts.Length / 2 is the pair count, closing markers included, or 0 when no OK
            // polygon was given.
            buildOKNGInfo(out verts, out bHaveOKROI, out bHaveNGROI, apcOKROI, apcNGROI);
            // With no OK polygon the call still goes ahead, with an empty array, a zero count and
            // both flags false.
            makeMaskDll(gray8_bd.Scan0, gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height,
                verts, verts.Length / 2, bHaveOKROI,bHaveNGROI);

            Gray8.UnlockBits(gray8_bd);
            return true;
        }

        /// <summary>
        /// Returns the unsigned angle in degrees, from 0 to 180, between two vectors, taken from
        /// the arccosine of their normalised dot product. rearrange uses it to tell whether the two
        /// nearest candidates lie in similar directions.
        /// </summary>
        private float Angle(float x1, float y1, float x2, float y2)
        {
            float dot = x1 * x2 + y1 * y2;    // dot product   
            float len1 = (float)System.Math.Sqrt(x1 * x1 + y1 * y1);    // length of 1st vector   
            float len2 = (float)System.Math.Sqrt(x2 * x2 + y2 * y2);    // length of 2nd vector   

            // handle zero-length vectors - treat angle as zero   
            if (System.Math.Abs(len1) < 0.001 || System.Math.Abs(len2) < 0.001)
            {
                 // A vector shorter than 0.001 has no usable direction, so 0 is returned, and
                 // rearrange then reads the two candidates as lying in the same direction.
                 return 0;
            }

            // normalize dot product to get cosine of angle between vectors   
            // clamp to [-1..1] to handle possible roundoff error   
            float cosAngle = dot / (len1 * len2);
            // Rounding can push the cosine slightly past ±1, where Acos would return NaN; clamping
            // keeps the result between 0 and 180.
            if (cosAngle > 1) cosAngle = 1;
            if (cosAngle < -1) cosAngle = -1;
            // Example: vectors (40,2) and (2,40) give a cosine of about 0.10, which is roughly 84
            // degrees.
            return (float)System.Math.Acos(cosAngle) * 180 / 3.1415925f;
        }
        /// <summary>
        /// Reorders Areas in place into rows. It walks a greedy path of nearest centres from the
        /// origin and starts a new row whenever the next step would go mostly downward or to the
        /// left. Example: centres (10,10), (50,12), (12,50) and (52,48) come out in exactly that
        /// order.
        /// </summary>
        private void rearrange(AreaInfo[] Areas)
        {
            //先按行列重排，然后找到最小的矩阵左上角的点，然后依此搜索最近的点
            if (Areas.Length < 1)
            {
                return;
            }
            // listCenter holds the centres not yet placed and listResult holds them in visiting
            // order; both are boxed PointF.
            System.Collections.ArrayList listCenter = new System.Collections.ArrayList();
            System.Collections.ArrayList listResult = new System.Collections.ArrayList();
            for (int i = 0; i < Areas.Length; i++)
            {
                PointF pfCenter = Areas[i].center;
                listCenter.Add(pfCenter);
            }
            // The origin means "start of a row", and each row begins at the remaining centre
            // nearest the top-left.
            PointF lastPoint = new PointF(0, 0);
            while (listCenter.Count > 0)
            {
                PointF pfCur = lastPoint;
                int minValue1Index = -1;
                int minValue2Index = -1;
                // The nearest and second-nearest remaining centres are tracked by Manhattan
                // distance. On a tie the earlier centre stays nearest and the later one becomes
                // second.
                float fMinValue1 = float.MaxValue;
                float fMinValue2 = float.MaxValue;
                for (int i = 0; i < listCenter.Count; i++)
                {
                    PointF pf = (PointF)listCenter[i];
                    float dx = pf.X - lastPoint.X;
                    float dy = pf.Y - lastPoint.Y;
                    // Example: from (10,10), the centres (50,12) and (12,50) are both 42 away, so
                    // (50,12) becomes nearest only because it comes first.
                    float dist = (float)(System.Math.Abs(dx) + System.Math.Abs(dy));
                    if (dist < fMinValue1)
                    {
                        fMinValue2 = fMinValue1;
                        fMinValue1 = dist;

                        minValue2Index = minValue1Index;
                        minValue1Index = i;
                    }
                    else
                    {
                        if (dist < fMinValue2)
                        {
                            fMinValue2 = dist;
                            minValue2Index = i;
                        }
                    }
                }
                // With a single centre left there is no second candidate, and it is taken as is.
                if (minValue2Index < 0)
                {
                    pfCur = (PointF)listCenter[minValue1Index];
                }
                else
                {
                    PointF pf2 = (PointF)listCenter[minValue1Index];
                    PointF pf3 = (PointF)listCenter[minValue2Index];
                    float a = Angle(pf2.X - lastPoint.X, pf2.Y - lastPoint.Y
                        , pf3.X - lastPoint.X, pf3.Y - lastPoint.Y);
                    // When the two candidates lie in directions more than 45 degrees apart,
                    // distance alone cannot choose, so the one in the current row is preferred.
                    // Example: from (10,10), the vectors to (50,12) and (12,50) are about 84
                    // degrees apart.
                    if (System.Math.Abs(a) > 45)
                    {
                        // pfCur still equals lastPoint here, so this tests whether the walk is in
                        // the middle of a row; from the origin the nearest centre is taken.
                        if (pfCur.X > float.Epsilon || pfCur.Y > float.Epsilon)
                        {
                            // The candidate whose Y is closer to the current point wins. From
                            // (10,10) that is (50,12), 2 away in Y against 40.
                            if (System.Math.Abs(lastPoint.Y - pf2.Y) < System.Math.Abs(lastPoint.Y - pf3.Y))
                            {
                                pfCur = (PointF)listCenter[minValue1Index];
                            }
                            else
                            {
                                pfCur = (PointF)listCenter[minValue2Index];
                            }
                        }
                        else
                        {
                            pfCur = (PointF)listCenter[minValue1Index];
                        }
                    }
                    else
                    {
                        pfCur = (PointF)listCenter[minValue1Index];
                    }
                }



                // A step from the origin is always accepted and starts a row.
                if (System.Math.Abs(lastPoint.X) > 0.001 || System.Math.Abs(lastPoint.Y) > 0.001)
                {
                    // A step that is more vertical than horizontal, or that goes left, ends the
                    // row. lastPoint is reset to the origin and the candidate stays in the list,
                    // to be reached next from the origin. Example: from (50,12) to (52,48) dy is
                    // 36 and dx is 2, so a new row begins.
                    if (System.Math.Abs(pfCur.Y - lastPoint.Y) > System.Math.Abs(pfCur.X - lastPoint.X)
                        || pfCur.X < lastPoint.X)
                    {
                        lastPoint = new PointF(0, 0);
                        continue;
                    }
                }
                // Removal is by value, so the first boxed centre equal to this point leaves the
                // list.
                lastPoint = pfCur;
                // Each pass either removes one centre or resets to the origin, and a pass from the
                // origin always removes one, so the loop ends.
                listCenter.Remove(lastPoint);
                listResult.Add(lastPoint);
            }

            // Puts the records in visiting order by swapping. For position i, the first other
            // entry whose centre lies within one pixel of the i-th visited centre is swapped into
            // place.
            for (int i = 0; i < listResult.Count; i++)
            {
                if (i >= Areas.Length)
                {
                    break;
                }
                PointF pf = (PointF)listResult[i];
                for (int j = 0; j < Areas.Length; j++)
                {
                    // Position i itself is skipped, so an entry that already matches is swapped
                    // only when another entry also lies within one pixel of the same centre.
                    if (j == i)
                    {
                        continue;
                    }
                    // A one-pixel tolerance on each axis is used, not exact equality.
                    if (System.Math.Abs(Areas[j].center.X - pf.X) <= 1 && System.Math.Abs(Areas[j].center.Y - pf.Y) <= 1)
                    {
                        AreaInfo lastav = Areas[i];
                        Areas[i] = Areas[j];
                        Areas[j] = lastav;
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// 分析灰度图片中的白色背景
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="BrightErr"></param>
        /// <param name="MinArea"></param>
        /// <param name="Areas"></param>
        /// <param name="Template"></param>
        /// <returns></returns>
        public bool analyseAreaWithWhiteBack(Bitmap Gray8, int BrightErr, int MinArea,
            out int FindedMax, out int FindedMin, float MinValidRatio, int MinAreaAtBorder, int MarginHer, int MarginVer,
            float SameDirectionAngle, int FillHoleMaxSize, int ErodeTimes, bool Inverse,
            out AreaInfo[] Areas, Bitmap Template, Bitmap BackLightCorrect)
        {
            // The out counters are zeroed first so that they have values on the early-return path
            // as well.
            FindedMax = 0; FindedMin = 0;
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                Areas = new AreaInfo[0];
                LastError = "图片不是8位灰度";
                return false;
            }
            // The template is optional, and its pixel format is not checked here; when present, it
            // is locked for the whole native call.
            BitmapData tmpl_bd = null;

            if (Template != null)
            {
                tmpl_bd = Template.LockBits(
                    new Rectangle(0, 0, Template.Width, Template.Height),
                    ImageLockMode.ReadWrite, Template.PixelFormat);
            }

            // Six floats per area, so at most 170 full records fit in this buffer; its length is
            // passed so the native side knows the limit.
            float[] pfbuff = new float[1024];
            int nResultNum = 0;
            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            // Receives the largest area found in [0] and the smallest in [1].
            int[] pnMaxMin = new int[2];
            // The background-light image is used only when it is 8-bit and exactly the image's
            // size. Otherwise IntPtr.Zero is passed and analysis runs without that correction,
            // with no error set.
            if (BackLightCorrect!=null && 
                BackLightCorrect.PixelFormat==PixelFormat.Format8bppIndexed
                && BackLightCorrect.Width==Gray8.Width 
                && BackLightCorrect.Height==Gray8.Height)
            {
                BitmapData backlightc_bd = BackLightCorrect.LockBits(
                    new Rectangle(0, 0, BackLightCorrect.Width, BackLightCorrect.Height),
                    ImageLockMode.ReadWrite, BackLightCorrect.PixelFormat);
                if (tmpl_bd != null)
                {
                    nResultNum = analyseAreaWithWhiteBackDll(gray8_bd.Scan0, backlightc_bd.Scan0, gray8_bd.Width,
                        gray8_bd.Stride, gray8_bd.Height,
                        BrightErr, MinArea,pnMaxMin, MinValidRatio, MinAreaAtBorder, MarginHer, MarginVer,
                        tmpl_bd.Scan0, tmpl_bd.Width, tmpl_bd.Stride, tmpl_bd.Height, SameDirectionAngle, 
                        FillHoleMaxSize,ErodeTimes,
                        Inverse, pfbuff, pfbuff.Length);
                }
                else
                {
                    nResultNum = analyseAreaWithWhiteBackDll(gray8_bd.Scan0, backlightc_bd.Scan0, gray8_bd.Width,
                    gray8_bd.Stride, gray8_bd.Height,
                    BrightErr, MinArea, pnMaxMin, MinValidRatio, MinAreaAtBorder, MarginHer, MarginVer,
                    IntPtr.Zero, 0, 0, 0, SameDirectionAngle, 
                    FillHoleMaxSize, ErodeTimes,
                    Inverse, pfbuff, pfbuff.Length);
                }
                BackLightCorrect.UnlockBits(backlightc_bd);
            }
            else
            {
                if (tmpl_bd != null)
                {
                    // The four branches differ only in which optional pointers are IntPtr.Zero; a
                    // missing template is passed with zero width, stride and height.
                    nResultNum = analyseAreaWithWhiteBackDll(gray8_bd.Scan0, IntPtr.Zero, gray8_bd.Width,
                    gray8_bd.Stride, gray8_bd.Height,
                    BrightErr, MinArea, pnMaxMin, MinValidRatio, MinAreaAtBorder, MarginHer, MarginVer,
                    tmpl_bd.Scan0, tmpl_bd.Width, tmpl_bd.Stride, tmpl_bd.Height, 
                    SameDirectionAngle, FillHoleMaxSize, ErodeTimes,
                    Inverse, pfbuff, pfbuff.Length);
                }
                else
                {
                    nResultNum = analyseAreaWithWhiteBackDll(gray8_bd.Scan0, IntPtr.Zero, gray8_bd.Width,
                    gray8_bd.Stride, gray8_bd.Height,
                    BrightErr, MinArea, pnMaxMin, MinValidRatio, MinAreaAtBorder, MarginHer, MarginVer,
                    IntPtr.Zero, 0, 0, 0, SameDirectionAngle, 
                    FillHoleMaxSize, ErodeTimes,
                    Inverse, pfbuff, pfbuff.Length);
                }
            }
            // Copied out before unlocking; the array was filled by the native call.
            FindedMax = pnMaxMin[0];
            FindedMin = pnMaxMin[1];
            Gray8.UnlockBits(gray8_bd);
            if (Template != null)
            {
                Template.UnlockBits(tmpl_bd);
            }
            // Each record is read from six consecutive floats: centre x, centre y, width, height,
            // angle and size.
            Areas = new AreaInfo[nResultNum];
            for (int i = 0; i < nResultNum; i++)
            {
                Areas[i].center.X = pfbuff[i * 6];
                Areas[i].center.Y = pfbuff[i * 6 + 1];
                Areas[i].width = pfbuff[i * 6 + 2];
                Areas[i].height = pfbuff[i * 6 + 3];
                Areas[i].angle = pfbuff[i * 6 + 4];
                // One full turn is added or taken away to bring the angle into -180..180. Example:
                // 190 becomes -170, and -200 becomes 160.
                if (Areas[i].angle < -180)
                {
                    Areas[i].angle += 360;
                }
                if (Areas[i].angle > 180)
                {
                    Areas[i].angle -= 360;
                }
                // The size arrives as a float and is truncated to int.
                Areas[i].size = ((int)pfbuff[i * 6 + 5]);
            }
            // Areas are returned in row-by-row order, not in native output order; FindedMax and
            // FindedMin are unaffected.
            rearrange(Areas);
            return true;
        }



        /// <summary>
        /// 测量物体高度，背景为白色
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="BrightErr"></param>
        /// <param name="MinArea"></param>
        /// <param name="FillHoleMaxSize"></param>
        /// <param name="ErodeTimes"></param>
        /// <param name="Inverse"></param>
        /// <param name="ObjectHeight"></param>
        /// <param name="ROI"></param>
        /// <returns></returns>
        public bool getObjectHeightWithWhiteBack(Bitmap Gray8, int BrightErr, int MinArea,int MaxArea,
            int FillHoleMaxSize, int ErodeTimes,
            bool Inverse, out int ObjectHeight, out Rectangle ROI)
        {
            // ROI starts empty and stays empty unless a positive height is found.
            ObjectHeight = 0;ROI = new Rectangle();
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            int[] pROI = new int[4];
            // BrightErr goes into the native nMatMaxBright position, and the arguments follow the
            // native order, not this method's parameter order.
            ObjectHeight = getObjectHeightWithWhiteBackDll(gray8_bd.Scan0, gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height,
            FillHoleMaxSize, BrightErr, ErodeTimes,  MinArea, MaxArea, pROI, Inverse);
            // A height of zero or less leaves ROI empty; the four ints are read as x, y, width and
            // height.
            if (ObjectHeight>0)
            {
                ROI.X = pROI[0]; ROI.Y = pROI[1]; ROI.Width = pROI[2]; ROI.Height = pROI[3];
            }
            Gray8.UnlockBits(gray8_bd);

            // Returns true even when no object was found, so callers must check ObjectHeight to
            // tell the two apart.
            return true;
        }
        /// <summary>
        /// Returns false only for a wrong pixel format; AreaSize is otherwise the native count for
        /// the given brightness limit.
        /// </summary>
        public bool getBackAreaSize(Bitmap Gray8,int MatMaxBright, out int AreaSize)
        {
            AreaSize = 0;
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            BitmapData graydst_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            AreaSize=getBackAreaSizeDll(graydst_bd.Scan0, graydst_bd.Width, graydst_bd.Stride, graydst_bd.Height, MatMaxBright);
            Gray8.UnlockBits(graydst_bd);
            return true;
        }
        /// <summary>
        /// 寻找Flag
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="Template8"></param>
        /// <param name="Mask8"></param>
        /// <param name="Acc"></param>
        /// <param name="MinCoef"></param>
        /// <param name="Rot180"></param>
        /// <param name="MinDis"></param>
        /// <param name="ROI"></param>
        /// <param name="Areas"></param>
        /// <returns></returns>
        public bool analyseAreaWithFindMark(Bitmap Gray8, Bitmap Template8, Bitmap Mask8, int Acc,
            float MinCoef, bool Rot180, int MinDis,
            Rectangle ROI,
            out AreaInfo[] Areas)
        {
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                Areas = new AreaInfo[0];
                LastError = "图片不是8位灰度";
                return false;
            }
            if (Template8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                Areas = new AreaInfo[0];
                LastError = "模板图片不是8位灰度";
                return false;
            }
            // The mask is optional. When given, it must be 8-bit and the template's size, because
            // the native call reads it with the template's stride.
            if (Mask8 != null && Mask8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                Areas = new AreaInfo[0];
                LastError = "遮罩图片不是8位灰度";
                return false;
            }
            // Sizes are compared only when a mask is given; a null mask is passed as IntPtr.Zero
            // below.
            if (Mask8 != null)
            {
                if (Mask8.Width != Template8.Width || Mask8.Height != Template8.Height)
                {
                    Areas = new AreaInfo[0];
                    LastError = "遮罩图片和模板图片尺寸必须相同";
                    return false;
                }
            }
            // Five floats per match, so at most 204 full records fit, and the length is passed
            // along.
            float[] pfbuff = new float[1024];
            int nResultNum = 0;
            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            BitmapData template8_bd = Template8.LockBits(
                    new Rectangle(0, 0, Template8.Width, Template8.Height),
                    ImageLockMode.ReadWrite, Template8.PixelFormat);
            // The mask is locked and unlocked inside this branch only; the image and template stay
            // locked until after both branches.
            if (Mask8 != null)
            {
                BitmapData mask8_bd = Mask8.LockBits(
                    new Rectangle(0, 0, Mask8.Width, Mask8.Height),
                    ImageLockMode.ReadWrite, Mask8.PixelFormat);
                nResultNum = analyseAreaWithFindMarkDll(gray8_bd.Scan0, gray8_bd.Width,
                    gray8_bd.Stride, gray8_bd.Height,
                    template8_bd.Scan0, mask8_bd.Scan0,
                    template8_bd.Width, template8_bd.Stride, template8_bd.Height, 
                    Acc, MinCoef, Rot180, MinDis, ROI.X, ROI.Y, ROI.Width, ROI.Height,
                    pfbuff, pfbuff.Length);
                Mask8.UnlockBits(mask8_bd);
            }
            else
            {
                nResultNum = analyseAreaWithFindMarkDll(gray8_bd.Scan0, gray8_bd.Width,
                    gray8_bd.Stride, gray8_bd.Height,
                    template8_bd.Scan0, IntPtr.Zero,
                    template8_bd.Width, template8_bd.Stride, template8_bd.Height, 
                    Acc, MinCoef, Rot180, MinDis, ROI.X, ROI.Y, ROI.Width, ROI.Height,
                    pfbuff, pfbuff.Length);
            }
            Gray8.UnlockBits(gray8_bd);
            Template8.UnlockBits(template8_bd);
            // Each match is read from five floats: centre x, centre y, width, height and angle. No
            // size value comes back, so size stays 0 and no angle wrapping is done.
            Areas = new AreaInfo[nResultNum];
            for (int i = 0; i < nResultNum; i++)
            {
                // Stride 5 here, against 6 in analyseAreaWithWhiteBack; the two buffer layouts
                // differ.
                Areas[i].center.X = pfbuff[i * 5];
                Areas[i].center.Y = pfbuff[i * 5 + 1];
                Areas[i].width = pfbuff[i * 5 + 2];
                Areas[i].height = pfbuff[i * 5 + 3];
                Areas[i].angle = pfbuff[i * 5 + 4];
            }
            // Matches are put in row order by the same method as white-back areas.
            rearrange(Areas);
            return true;
        }

        /// <summary>
        /// 获取指定的
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="Area"></param>
        /// <param name="AreaGray8"></param>
        /// <returns></returns>
        public bool getArea(Bitmap Gray8, AreaInfo Area, out Bitmap AreaGray8, PointF AreaOffset, byte BackVal
            = 0, int MarginHer = 0, int MarginVer = 0)
        {
            // Null on the format-error path; otherwise a new bitmap that the caller owns.
            AreaGray8 = null;
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            // The output size is the area size plus a margin on each side, truncated to int.
            // Example: width 100.7 with MarginHer 5 gives 110 columns.
            int neww = (int)(Area.width + MarginHer * 2);
            int newh = (int)(Area.height + MarginVer * 2);
            AreaGray8 = new Bitmap(neww, newh, PixelFormat.Format8bppIndexed);
            // An identity grayscale palette, so pixel value i shows as gray level i.
            System.Drawing.Imaging.ColorPalette ncp = AreaGray8.Palette;
            for (int i = 0; i < ncp.Entries.Length; i++)
            {
                ncp.Entries[i] = Color.FromArgb(i, i, i);
            }
            AreaGray8.Palette = ncp;
            BitmapData graydst_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            BitmapData areadst_bd = AreaGray8.LockBits(
                    new Rectangle(0, 0, AreaGray8.Width, AreaGray8.Height),
                    ImageLockMode.ReadWrite, AreaGray8.PixelFormat);
            // The area's centre is moved by AreaOffset before sampling, so a position found in one
            // image can be cut from another whose origin differs by that offset.
            getAreaDll(graydst_bd.Scan0, graydst_bd.Width, graydst_bd.Stride, graydst_bd.Height,
                        areadst_bd.Scan0, areadst_bd.Width, areadst_bd.Stride, areadst_bd.Height,
                        Area.center.X+AreaOffset.X, Area.center.Y+AreaOffset.Y, Area.angle, BackVal);
            Gray8.UnlockBits(graydst_bd);
            AreaGray8.UnlockBits(areadst_bd);
            return true;
        }
        /// <summary>
        /// 获取指定的
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="Width"></param>
        /// <param name="Stride"></param>
        /// <param name="Height"></param>
        /// <param name="Area"></param>
        /// <param name="AreaGray8"></param>
        /// <param name="AreaOffset"></param>
        /// <param name="BackVal"></param>
        /// <param name="MarginHer"></param>
        /// <param name="MarginVer"></param>
        /// <returns></returns>
        public bool getArea(IntPtr Gray8, int Width, int Stride, int Height,
            AreaInfo Area, out Bitmap AreaGray8, PointF AreaOffset, byte BackVal
            = 0, int MarginHer = 0, int MarginVer = 0)
        {
            // Same cut as the Bitmap overload, but the source is a raw buffer that the caller
            // describes and keeps valid during the call; no format check is possible.
            AreaGray8 = null;
            // Example: height 40.2 with MarginVer 3 gives 46 rows.
            int neww = (int)(Area.width + MarginHer * 2);
            int newh = (int)(Area.height + MarginVer * 2);
            AreaGray8 = new Bitmap(neww, newh, PixelFormat.Format8bppIndexed);
            System.Drawing.Imaging.ColorPalette ncp = AreaGray8.Palette;
            for (int i = 0; i < ncp.Entries.Length; i++)
            {
                ncp.Entries[i] = Color.FromArgb(i, i, i);
            }
            AreaGray8.Palette = ncp;
            BitmapData areadst_bd = AreaGray8.LockBits(
                    new Rectangle(0, 0, AreaGray8.Width, AreaGray8.Height),
                    ImageLockMode.ReadWrite, AreaGray8.PixelFormat);
            // Only the new bitmap is locked here; Gray8 is used as given.
            getAreaDll(Gray8, Width, Stride, Height,
                        areadst_bd.Scan0, areadst_bd.Width, areadst_bd.Stride, areadst_bd.Height,
                        Area.center.X + AreaOffset.X, Area.center.Y + AreaOffset.Y, Area.angle, BackVal);
            AreaGray8.UnlockBits(areadst_bd);
            return true;
        }
        /// <summary>
        /// The value is cast to int for the native nType parameter: 0, 1, 2, 3 in declaration
        /// order.
        /// </summary>
        public enum OutRangeType
        {
            ORT_UP = 0,//超过上限
            ORT_DOWN,//低于下限
            ORG_LEFT,
            ORG_RIGHT,
        }

        /// <summary>
        /// No format check and no LastError; the native boolean result is passed straight through.
        /// </summary>
        public bool IsOutRange(Bitmap Gray8, int BackVal,OutRangeType Type)
        {
            BitmapData gray8_bd = Gray8.LockBits(
                   new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                   ImageLockMode.ReadWrite, Gray8.PixelFormat);
            // Calls the private extern overload of the same name with the enum as an int.
            bool ret= IsOutRange(gray8_bd.Scan0, gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height, BackVal, (int)Type);
            Gray8.UnlockBits(gray8_bd);
            return ret;
        }

        /// <summary>
        /// Works in place on Gray8, with no format check, through the extern overload of the same
        /// name.
        /// </summary>
        public void testGray2Mono(Bitmap Gray8,int Thresh)
        {
            BitmapData gray8_bd = Gray8.LockBits(
                   new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                   ImageLockMode.ReadWrite, Gray8.PixelFormat);
            testGray2Mono(gray8_bd.Scan0, gray8_bd.Width, gray8_bd.Stride,
                gray8_bd.Height, Thresh);
            Gray8.UnlockBits(gray8_bd);
        }

        /// <summary>
        /// Raw block copy used by loadTemplate to copy the locked template pixels into unmanaged
        /// memory.
        /// </summary>
        [DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memcpy(IntPtr dest, IntPtr src, uint _Size);
        /// <summary>
        /// A seed point for segment and segment2. The byte flag is widened to int when the seeds
        /// are flattened.
        /// </summary>
        public struct Seed
        {
            public int x, y;
            public byte flag;
        }
        /// <summary>
        /// 分割图片
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="Flag8"></param>
        /// <param name="Seeds"></param>
        /// <returns></returns>
        public bool segment(Bitmap Gray8, out Bitmap Flag8, Seed[] Seeds,
            int ErodeTimes)
        {
            Flag8 = null;
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            // The flag image is new, the source's size, with an identity grayscale palette; the
            // native call fills it.
            Flag8 = new Bitmap(Gray8.Width, Gray8.Height, PixelFormat.Format8bppIndexed);
            System.Drawing.Imaging.ColorPalette ncp = Flag8.Palette;
            for (int i = 0; i < ncp.Entries.Length; i++)
            {
                ncp.Entries[i] = Color.FromArgb(i, i, i);
            }
            Flag8.Palette = ncp;
            // Seeds become x, y, flag triples. Example: (5,7,1) and (20,3,2) become [5,7,1,20,3,2]
            // with a seed count of 2.
            int[] pSeedsXYI = new int[Seeds.Length * 3];
            for (int i = 0; i < Seeds.Length; i++)
            {
                pSeedsXYI[i * 3] = Seeds[i].x;
                pSeedsXYI[i * 3 + 1] = Seeds[i].y;
                pSeedsXYI[i * 3 + 2] = Seeds[i].flag;

            }
            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            BitmapData flag8_bd = Flag8.LockBits(
                    new Rectangle(0, 0, Flag8.Width, Flag8.Height),
                    ImageLockMode.ReadWrite, Flag8.PixelFormat);
            // Seeds.Length is passed as the count, not the array length of triples.
            segmentDll(gray8_bd.Scan0, flag8_bd.Scan0,
                gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height,
                pSeedsXYI, Seeds.Length,ErodeTimes);
            Gray8.UnlockBits(gray8_bd);
            Flag8.UnlockBits(flag8_bd);
            return true;
        }
        /// <summary>
        /// Same preparation as segment, down to the seed layout and the new flag image; only the
        /// native routine called differs.
        /// </summary>
        public bool segment2(Bitmap Gray8, out Bitmap Flag8, Seed[] Seeds,
            int ErodeTimes)
        {
            Flag8 = null;
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            Flag8 = new Bitmap(Gray8.Width, Gray8.Height, PixelFormat.Format8bppIndexed);
            System.Drawing.Imaging.ColorPalette ncp = Flag8.Palette;
            for (int i = 0; i < ncp.Entries.Length; i++)
            {
                ncp.Entries[i] = Color.FromArgb(i, i, i);
            }
            Flag8.Palette = ncp;
            int[] pSeedsXYI = new int[Seeds.Length * 3];
            for (int i = 0; i < Seeds.Length; i++)
            {
                pSeedsXYI[i * 3] = Seeds[i].x;
                pSeedsXYI[i * 3 + 1] = Seeds[i].y;
                pSeedsXYI[i * 3 + 2] = Seeds[i].flag;

            }
            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            BitmapData flag8_bd = Flag8.LockBits(
                    new Rectangle(0, 0, Flag8.Width, Flag8.Height),
                    ImageLockMode.ReadWrite, Flag8.PixelFormat);
            // Calls the second native segmentation with the same arguments as segment.
            segment2Dll(gray8_bd.Scan0, flag8_bd.Scan0,
                gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height,
                pSeedsXYI, Seeds.Length, ErodeTimes);
            Gray8.UnlockBits(gray8_bd);
            Flag8.UnlockBits(flag8_bd);
            return true;
        }

        /// <summary>
        /// 获取一部分
        /// </summary>
        /// <param name="Flag8"></param>
        /// <param name="Mask8"></param>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public bool getSegmentPart(Bitmap Flag8, out Bitmap Mask8,int Flag)
        {
            Mask8 = null;
            if (Flag8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            // Mask8 is new, Flag8's size, with an identity palette, and the native call writes the
            // selected part into it.
            Mask8 = new Bitmap(Flag8.Width, Flag8.Height, PixelFormat.Format8bppIndexed);
            System.Drawing.Imaging.ColorPalette ncp = Mask8.Palette;
            for (int i = 0; i < ncp.Entries.Length; i++)
            {
                ncp.Entries[i] = Color.FromArgb(i, i, i);
            }
            Mask8.Palette = ncp;
            BitmapData flag8_bd = Flag8.LockBits(
                    new Rectangle(0, 0, Flag8.Width, Flag8.Height),
                    ImageLockMode.ReadWrite, Flag8.PixelFormat);
            BitmapData mask8_bd = Mask8.LockBits(
                    new Rectangle(0, 0, Mask8.Width, Mask8.Height),
                    ImageLockMode.ReadWrite, Mask8.PixelFormat);
            // Both images are described by the flag image's width, stride and height; they match
            // because Mask8 was made to that size and format.
            getSegmentPartDll(flag8_bd.Scan0, mask8_bd.Scan0,
                flag8_bd.Width, flag8_bd.Stride, flag8_bd.Height,
                Flag);
            Flag8.UnlockBits(flag8_bd);
            Mask8.UnlockBits(mask8_bd);
            return true;
        }

        /// <summary>
        /// A pair for getSegmentParts. Both bytes are widened to int when flattened.
        /// </summary>
        public struct FlagValue
        {
            public byte Flag;
            public byte Value;
        }
        /// <summary>
        /// 获取一部分
        /// </summary>
        /// <param name="Flag8"></param>
        /// <param name="Mask8"></param>
        /// <param name="FlagAndValue"></param>
        /// <returns></returns>
        public bool getSegmentParts(Bitmap Flag8, out Bitmap Mask8, FlagValue[] FlagAndValue)
        {
            Mask8 = null;
            if (Flag8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }
            Mask8 = new Bitmap(Flag8.Width, Flag8.Height, PixelFormat.Format8bppIndexed);
            System.Drawing.Imaging.ColorPalette ncp = Mask8.Palette;
            for (int i = 0; i < ncp.Entries.Length; i++)
            {
                ncp.Entries[i] = Color.FromArgb(i, i, i);
            }
            Mask8.Palette = ncp;
            // Two ints per pair. Example: pairs (1,255) and (3,128) become [1,255,3,128] with a
            // pair count of 2.
            int[] pFlagAndValue = new int[FlagAndValue.Length * 2];
            //FlagAndValue - flag0, val0, flag1, val1, ...
            for (int i = 0; i < FlagAndValue.Length; i++)
            {
                pFlagAndValue[i * 2] = FlagAndValue[i].Flag;
                pFlagAndValue[i * 2 + 1] = FlagAndValue[i].Value;
            }

            BitmapData flag8_bd = Flag8.LockBits(
                    new Rectangle(0, 0, Flag8.Width, Flag8.Height),
                    ImageLockMode.ReadWrite, Flag8.PixelFormat);
            BitmapData mask8_bd = Mask8.LockBits(
                    new Rectangle(0, 0, Mask8.Width, Mask8.Height),
                    ImageLockMode.ReadWrite, Mask8.PixelFormat);
            // FlagAndValue.Length is the pair count the native side expects, not the int array's
            // length.
            getSegmentPartsDll(flag8_bd.Scan0, mask8_bd.Scan0,
                flag8_bd.Width, flag8_bd.Stride, flag8_bd.Height,
                pFlagAndValue,FlagAndValue.Length);
            Flag8.UnlockBits(flag8_bd);
            Mask8.UnlockBits(mask8_bd);
            return true;
        }

        /// <summary>
        /// Works in place on the mask; it returns false only for a wrong pixel format.
        /// </summary>
        public bool adjustMask(Bitmap Mask8, int SmoothBorderWidth, int ErodeTimes)
        {
            if (Mask8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return false;
            }

            BitmapData mask8_bd = Mask8.LockBits(
                    new Rectangle(0, 0, Mask8.Width, Mask8.Height),
                    ImageLockMode.ReadWrite, Mask8.PixelFormat);
            adjustMaskDll(mask8_bd.Scan0, mask8_bd.Width, mask8_bd.Stride, mask8_bd.Height,
                SmoothBorderWidth, ErodeTimes);
            Mask8.UnlockBits(mask8_bd);
            return true;
        }
        /// <summary>
        /// Cast to int for the native nDir parameter, using the explicit values 0 to 3.
        /// </summary>
        public enum MoveDirection
        {
            Left2Right = 0,
            Right2Left = 1,
            Top2Bottom = 2,
            Bottom2Top = 3,
        }
        /// <summary>
        /// 必须先调用makeMask,方可调用此方法
        /// </summary>
        /// <param name="Gray8"></param>
        /// <param name="MinArea"></param>
        /// <param name="Thresh"></param>
        /// <param name="Dir"></param>
        /// <param name="Inverse"></param>
        /// <returns></returns>
        public int getWorkpiecePosition(Bitmap Gray8, int MinArea,
            int Thresh, MoveDirection Dir, bool Inverse)
        {
            // -1 stands for the format error here, with LastError set. Any other value comes from
            // the native routine unchanged.
            if (Gray8.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片不是8位灰度";
                return -1;
            }

            BitmapData gray8_bd = Gray8.LockBits(
                    new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                    ImageLockMode.ReadWrite, Gray8.PixelFormat);
            // Calls the private extern overload of the same name.
            int ret = getWorkpiecePosition(gray8_bd.Scan0, gray8_bd.Width,
                gray8_bd.Stride, gray8_bd.Height, MinArea, Thresh, (int)Dir, Inverse);
            Gray8.UnlockBits(gray8_bd);
            return ret;
        }
        /// <summary>
        /// 长时间耗时，分析毛玻璃背景
        /// </summary>
        /// <param name="Gray8"></param>
        public void processFrostedBack(Bitmap Gray8, int Degree)
        {
            // A Degree below 1 returns at once without touching the image.
            if (Degree < 1)
            {
                return;
            }
            // A non-8-bit image is skipped silently, with no LastError and no return value to show
            // it.
            if (Gray8.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                BitmapData gray8_bd = Gray8.LockBits(
                        new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                        ImageLockMode.ReadWrite, Gray8.PixelFormat);
                processFrostedBackDll(gray8_bd.Scan0, gray8_bd.Width, gray8_bd.Stride, gray8_bd.Height,
                    Degree);
                Gray8.UnlockBits(gray8_bd);
            }
        }
        /// <summary>
        /// 暂时只支持4个图片一组，每个图片提供整个工件1/4的信息
        /// </summary>
        /// <param name="Bmps"></param>
        /// <param name="MMPerPix"></param>
        /// <param name="Margin"></param>
        /// <param name="MoveHerMM"></param>
        /// <param name="MoveVerMM"></param>
        /// <returns></returns>
        public bool getRepositionInfo(Bitmap[] Bmps,float MMPerPix, out int Margin
            ,out float MoveHerMM,out float MoveVerMM)
        {
            // All outputs are zeroed first, so the empty-input return and the error returns leave
            // zeros.
            MoveHerMM = 0; MoveVerMM = 0; Margin = 0;
            // An empty array counts as success with nothing moved.
            if (Bmps.Length == 0)
            {
                return true;
            }
            for (int i = 0; i < Bmps.Length; i++)
            {
                if (Bmps[i].PixelFormat != PixelFormat.Format8bppIndexed)
                {
                    LastError = "图片非8位灰度图片";
                    return false;
                }
            }
            // Every image is compared with the first, because the native call gets only the first
            // image's width, stride and height.
            for (int i = 1; i < Bmps.Length; i++)
            {
                if (Bmps[i].Width != Bmps[0].Width || Bmps[i].Height != Bmps[0].Height)
                {
                    LastError = "两图像尺寸必须相同.";
                    return false;
                }
            }
            // All images are locked at once so that their scan pointers stay valid together for
            // the one native call.
            BitmapData[] bmpds = new BitmapData[Bmps.Length];
            IntPtr[] ptrs = new IntPtr[Bmps.Length];
            for (int i = 0; i < Bmps.Length; i++)
            {
                bmpds[i] = Bmps[i].LockBits(
                    new Rectangle(0, 0, Bmps[i].Width, Bmps[i].Height),
                    ImageLockMode.ReadWrite, Bmps[i].PixelFormat);
                ptrs[i] = bmpds[i].Scan0;
            }
            // ptrs.Length is the image count; the results come back through the ref outputs.
            getRepositionInfo(ptrs, bmpds[0].Width, bmpds[0].Stride, bmpds[0].Height,
                ptrs.Length,MMPerPix, ref Margin, ref MoveHerMM, ref MoveVerMM);
            // Each lock is released with its own BitmapData.
            for (int i = 0; i < Bmps.Length; i++)
            {
                Bmps[i].UnlockBits(bmpds[i]);
            }
            return true;
        }
        /// <summary>
        /// Builds the four-float edge array from four quadrilaterals and passes it to the native
        /// routine. Each array must hold at least four points, and only the first four are read.
        /// </summary>
        public void getRepositionInfo(PointF[] bmp1_verts4p,
            PointF[] bmp2_verts4p,
            PointF[] bmp3_verts4p,
            PointF[] bmp4_verts4p,
            int Width,int Height,
            float MMPerPix, out int Margin
            , out float MoveHerMM, out float MoveVerMM)
        {
            MoveHerMM = 0; MoveVerMM = 0; Margin = 0;
            // Each quadrilateral's centroid sorts its corners into the side above or below its
            // centre in Y, and left or right of it in X.
            float meanx1 = 0, meany1 = 0;
            float meanx2 = 0, meany2 = 0;
            float meanx3 = 0, meany3 = 0;
            float meanx4 = 0, meany4 = 0;
            for (int i = 0; i < 4; i++)
            {
                meanx1 += bmp1_verts4p[i].X; meany1 += bmp1_verts4p[i].Y;
                meanx2 += bmp2_verts4p[i].X; meany2 += bmp2_verts4p[i].Y;
                meanx3 += bmp3_verts4p[i].X; meany3 += bmp3_verts4p[i].Y;
                meanx4 += bmp4_verts4p[i].X; meany4 += bmp4_verts4p[i].Y;
            }
            // The centroid is the plain mean of the four corners.
            meanx1 /= 4; meany1 /= 4;
            meanx2 /= 4; meany2 /= 4;
            meanx3 /= 4; meany3 /= 4;
            meanx4 /= 4; meany4 /= 4;
            // [0] keeps the smallest Y among corners below a centroid, [1] the largest Y among
            // corners at or above one, [2] the largest X among corners at or left of one, and [3]
            // the smallest X among corners right of one. The int limits are start values that any
            // corner replaces.
            float[] pfUDLR_4F = new float[4] { int.MaxValue, int.MinValue, int.MinValue, int.MaxValue };
            for (int i = 0; i < 4; i++)
            {
                // All four quadrilaterals feed the same four slots, so the result is the innermost
                // edge on each side. Example: (0,0)-(100,80) and (10,5)-(90,70) give [0]=70,
                // [1]=5, [2]=10 and [3]=90.
                if (bmp1_verts4p[i].X > meanx1)
                {
                    if (bmp1_verts4p[i].X < pfUDLR_4F[3])
                    {
                        pfUDLR_4F[3] = bmp1_verts4p[i].X;
                    }
                }
                else
                {
                    if (bmp1_verts4p[i].X > pfUDLR_4F[2])
                    {
                        pfUDLR_4F[2] = bmp1_verts4p[i].X;
                    }
                }
                // A corner exactly at the centroid's Y goes to [1], and one exactly at its X goes
                // to [2], since only strict greater-than picks the other side.
                if (bmp1_verts4p[i].Y > meany1)
                {
                    if (bmp1_verts4p[i].Y < pfUDLR_4F[0])
                    {
                        pfUDLR_4F[0] = bmp1_verts4p[i].Y;
                    }
                }
                else
                {
                    if (bmp1_verts4p[i].Y > pfUDLR_4F[1])
                    {
                        pfUDLR_4F[1] = bmp1_verts4p[i].Y;
                    }
                }
                // The same update for the second quadrilateral, against its own centroid.
                if (bmp2_verts4p[i].X > meanx2)
                {
                    if (bmp2_verts4p[i].X < pfUDLR_4F[3])
                    {
                        pfUDLR_4F[3] = bmp2_verts4p[i].X;
                    }
                }
                else
                {
                    if (bmp2_verts4p[i].X > pfUDLR_4F[2])
                    {
                        pfUDLR_4F[2] = bmp2_verts4p[i].X;
                    }
                }
                if (bmp2_verts4p[i].Y > meany2)
                {
                    if (bmp2_verts4p[i].Y < pfUDLR_4F[0])
                    {
                        pfUDLR_4F[0] = bmp2_verts4p[i].Y;
                    }
                }
                else
                {
                    if (bmp2_verts4p[i].Y > pfUDLR_4F[1])
                    {
                        pfUDLR_4F[1] = bmp2_verts4p[i].Y;
                    }
                }
                if (bmp3_verts4p[i].X > meanx3)
                {
                    if (bmp3_verts4p[i].X < pfUDLR_4F[3])
                    {
                        pfUDLR_4F[3] = bmp3_verts4p[i].X;
                    }
                }
                else
                {
                    if (bmp3_verts4p[i].X > pfUDLR_4F[2])
                    {
                        pfUDLR_4F[2] = bmp3_verts4p[i].X;
                    }
                }
                if (bmp3_verts4p[i].Y > meany3)
                {
                    if (bmp3_verts4p[i].Y < pfUDLR_4F[0])
                    {
                        pfUDLR_4F[0] = bmp3_verts4p[i].Y;
                    }
                }
                else
                {
                    if (bmp3_verts4p[i].Y > pfUDLR_4F[1])
                    {
                        pfUDLR_4F[1] = bmp3_verts4p[i].Y;
                    }
                }
                if (bmp4_verts4p[i].X > meanx4)
                {
                    if (bmp4_verts4p[i].X < pfUDLR_4F[3])
                    {
                        pfUDLR_4F[3] = bmp4_verts4p[i].X;
                    }
                }
                else
                {
                    if (bmp4_verts4p[i].X > pfUDLR_4F[2])
                    {
                        pfUDLR_4F[2] = bmp4_verts4p[i].X;
                    }
                }
                if (bmp4_verts4p[i].Y > meany4)
                {
                    if (bmp4_verts4p[i].Y < pfUDLR_4F[0])
                    {
                        pfUDLR_4F[0] = bmp4_verts4p[i].Y;
                    }
                }
                else
                {
                    if (bmp4_verts4p[i].Y > pfUDLR_4F[1])
                    {
                        pfUDLR_4F[1] = bmp4_verts4p[i].Y;
                    }
                }
            }
            // The array is passed in index order 0 to 3, matching getRepositionInfo1's parameter.
            getRepositionInfo1(pfUDLR_4F, Width, Height, MMPerPix, ref Margin, ref MoveHerMM, ref MoveVerMM);
        }
        /// <summary>
        /// One mean-shift step in one dimension. Cen moves by the average offset of the valid
        /// coordinates lying strictly within fRadius of it. Example: Cen 100, coordinates 98, 103
        /// and 130, radius 6: offsets -2 and 3 average to about 0.5, so Cen becomes about 100.5.
        /// </summary>
        private void meanShiftStep(float[] Coords1f, bool[] Coords1f_valid, ref float Cen,float fRadius)
        {
            float cum = 0;
            int nValidNum = 0;
            for (int i = 0; i < Coords1f.Length; i++)
            {
                if (Coords1f_valid[i])
                {
                    float d = Coords1f[i] - Cen;
                    // The window is open, so a coordinate exactly fRadius away does not count.
                    if (d < fRadius && d > -fRadius)
                    {
                        cum += d;
                        nValidNum++;
                    }
                }
            }
            // The 0.001 keeps an empty window from dividing by zero, and the shift is then 0.
            cum /= (nValidNum + 0.001f);
            Cen = Cen + cum;
        }
        /// <summary>
        /// Finds a cluster centre among the valid coordinates, starting from the first valid one.
        /// It returns false only when none are valid, which is how analyseGrid's grouping loops
        /// end.
        /// </summary>
        private bool meanShift(float[] Coords1f, bool[] Coords1f_valid, out float Cen,float fRadius)
        {
            int nValidNum = getValidNum(Coords1f_valid);
            Cen = 0;
            // Nothing left to group; Cen stays 0.
            if (nValidNum < 1)
            {
                return false;
            }
            // The search starts from the first coordinate not yet grouped.
            int nFirst = Array.IndexOf(Coords1f_valid, true);
            // Starting from a real coordinate means the first window holds at least that point.
            Cen = Coords1f[nFirst];
            // A single valid coordinate is its own centre, with no iteration needed.
            if (nValidNum < 2)
            {
                return true;
            }
            float old1 = Coords1f[nFirst];
            // Iteration stops once a step moves the centre by less than one unit, since the square
            // of the change is compared with 1.
            float EPS = 1.0f;

            float new1;
            float diff = 0;
            // Each step restarts from the previous result, so the centre climbs toward the densest
            // nearby group of coordinates.
            do
            {
                new1 = old1;
                meanShiftStep(Coords1f, Coords1f_valid, ref new1,fRadius);
                diff = new1 - old1;   // difference from last mean
                old1 = new1;            // re-use old as we go
            }
            while (diff * diff >= EPS);   // while enough change...   
            // assign results   
            Cen = old1;
            return true;
        }
        /// <summary>
        /// Counts the true flags; meanShift uses the count to tell "none left" from "exactly one
        /// left".
        /// </summary>
        private int getValidNum(bool[] Coords1f_valid)
        {
            int nValidNum = 0;
            for (int i = 0; i < Coords1f_valid.Length; i++)
            {
                if (Coords1f_valid[i])
                {
                    nValidNum++;
                }
            }
            return nValidNum;
        }
        /// <summary>
        /// 分析结果是否符合排列规律
        /// </summary>
        /// <param name="Areas"></param>
        /// <returns></returns>
        public int[] analyseGrid(AreaInfo[] Areas,int MaxOffsetHer, int MaxOffsetVer,bool CheckRow, bool CheckColumn)
        {
            // Collects the indices into Areas of areas whose spacing to the nearest neighbour in
            // their row or column differs from the median spacing by more than the allowed offset.
            // Each index appears at most once.
            List<int> of = new List<int>();
            float[] X_value = new float[Areas.Length];
            float[] Y_value = new float[Areas.Length];
            // X_valid marks areas not yet put in a row, and Y_valid marks areas not yet put in a
            // column; the names do not follow the axis they are used for.
            bool[] X_valid = new bool[Areas.Length];
            bool[] Y_valid = new bool[Areas.Length];
            for (int i = 0; i < Areas.Length; i++)
            {
                Y_valid[i] = true;
                X_valid[i] = true;
                X_value[i] = Areas[i].center.X;
                Y_value[i] = Areas[i].center.Y;
            }
            // Rows are found by clustering Y values one at a time. Each cluster takes the
            // still-ungrouped areas within MaxOffsetVer of its centre, until meanShift finds none
            // left.
            if (CheckRow)
            {
                List<AreaInfo[]> remainRowAreas = new List<AreaInfo[]>();
                List<float> XDistsList = new List<float>();
                while (true)
                {
                    float CenY = 0;
                    // The search radius is one more than the join tolerance used below.
                    if (!meanShift(Y_value, X_valid, out CenY,MaxOffsetVer + 1))
                    {
                        break;
                    }
                    List<AreaInfo> remainAreas = new List<AreaInfo>();
                    for (int i = 0; i < Areas.Length; i++)
                    {
                        if (X_valid[i])

                        {
                            // An area joins the row only when it lies strictly within MaxOffsetVer
                            // of the row centre.
                            float dist = CenY - Y_value[i];
                            if (dist < MaxOffsetVer && dist > -MaxOffsetVer)
                            {
                                AreaInfo av = Areas[i];
                                // These are copies, so reusing size to hold the original index and
                                // width to hold the spacing leaves the caller's Areas unchanged.
                                av.size = i;
                                remainAreas.Add(av);
                                // Once grouped, an area is no longer valid for meanShift or for
                                // later rows, so each area belongs to one row at most.
                                X_valid[i] = false;
                            }
                        }
                    }
                    AreaInfo[] remainAreas2 = remainAreas.ToArray();
                    for (int i = 0; i < remainAreas2.Length; i++)
                    {
                        // Every other item in the same group is compared, so each keeps the
                        // spacing to its nearest neighbour; only an item alone in its group keeps
                        // 99999. That value also goes into the spacing list.
                        float minDist = 99999;
                        for (int j = 0; j < remainAreas2.Length; j++)
                        {
                            float dx = System.Math.Abs(remainAreas2[i].center.X - remainAreas2[j].center.X);
                            if (j != i && dx < minDist)
                            {
                                minDist = dx;
                            }
                        }
                        remainAreas2[i].width = minDist;
                        XDistsList.Add(minDist);
                    }
                    remainRowAreas.Add(remainAreas2);
                }
                // With fewer than three spacings no median is taken and the row check flags
                // nothing.
                if (XDistsList.Count >= 3)
                {
                    XDistsList.Sort();
                    // After sorting, the element at Count/2 is used as the median, the upper
                    // middle one when the count is even. Example: spacings 50, 50, 50 and 60 give
                    // 50.
                    float mindist = XDistsList[XDistsList.Count / 2];
                    for (int i = 0; i < remainRowAreas.Count; i++)
                    {
                        AreaInfo[] av = remainRowAreas[i];
                        for (int j = 0; j < av.Length; j++)
                        {
                            // Example: with a median of 50 and MaxOffsetHer 5, an area whose
                            // nearest neighbour in its row is 60 away is flagged, since 10 is more
                            // than 5. A lone area's 99999 spacing is flagged in the same way.
                            if (System.Math.Abs(av[j].width - mindist) > MaxOffsetHer)
                            {
                                of.Add(av[j].size);
                            }
                        }
                    }
                }
            }
            // Columns are handled the same way with the axes swapped: X values are clustered
            // within MaxOffsetHer, and Y spacings are compared with their median using
            // MaxOffsetVer.
            if (CheckColumn)
            {
                List<AreaInfo[]> remainRowAreas = new List<AreaInfo[]>();
                List<float> XDistsList = new List<float>();
                while (true)
                {
                    float CenX = 0;
                    // remainRowAreas and XDistsList hold columns and Y spacings in this block.
                    if (!meanShift(X_value, Y_valid, out CenX,MaxOffsetHer + 1))
                    {
                        break;
                    }
                    List<AreaInfo> remainAreas = new List<AreaInfo>();
                    for (int i = 0; i < Areas.Length; i++)
                    {
                        if (Y_valid[i])
                        {
                            float dist = CenX - X_value[i];
                            // The join tolerance here is MaxOffsetHer, the horizontal one, since
                            // columns share X.
                            if (dist < MaxOffsetHer && dist > -MaxOffsetHer)
                            {
                                AreaInfo av = Areas[i];
                                av.size = i;
                                remainAreas.Add(av);
                                Y_valid[i] = false;
                            }
                        }
                    }
                    AreaInfo[] remainAreas2 = remainAreas.ToArray();
                    for (int i = 0; i < remainAreas2.Length; i++)
                    {
                        float minDist = 99999;
                        for (int j = 0; j < remainAreas2.Length; j++)
                        {
                            float dy = System.Math.Abs(remainAreas2[i].center.Y - remainAreas2[j].center.Y);
                            if (j != i && dy < minDist)
                            {
                                minDist = dy;
                            }
                        }
                        // Width now holds the Y distance to the nearest other area in the same
                        // column.
                        remainAreas2[i].width = minDist;
                        XDistsList.Add(minDist);
                    }
                    remainRowAreas.Add(remainAreas2);
                }
                if (XDistsList.Count >= 3)
                {
                    XDistsList.Sort();
                    // Taken the same way as in the row check, as the element at Count/2 after
                    // sorting.
                    float mindist = XDistsList[XDistsList.Count / 2];
                    for (int i = 0; i < remainRowAreas.Count; i++)
                    {
                        AreaInfo[] av = remainRowAreas[i];
                        for (int j = 0; j < av.Length; j++)
                        {
                            // The Contains check keeps an index already flagged by the row check
                            // from appearing twice.
                            if (System.Math.Abs(av[j].width - mindist) > MaxOffsetVer 
                                && !of.Contains(av[j].size))
                            {
                                of.Add(av[j].size);
                            }
                        }
                    }
                }
            }
            // The indices come in the order found, row results first, then column results; an
            // empty array means the grid held.
            return of.ToArray();
        }
        /// <summary>
        /// Created when the type is initialised, before any Instance call, so Instance never needs
        /// a lazy check.
        /// </summary>
        private static Environment s_This = new Environment();
        private static object s_pcLockerForIns = new object();
    }
}
