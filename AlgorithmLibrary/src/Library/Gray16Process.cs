/*
 * Wraps a native image library for 16-bit grayscale pictures. Each public method checks its
 * Picture arguments, then locks their pixel bits so that data and stride are valid, and passes
 * those buffers with width, height and options to one DllInterface entry point. It can then unlock
 * the pictures, depending on its AutoUnlock flags. Methods that produce a new image first allocate
 * the Bitmap, giving 8-bit outputs a gray palette, and only then lock it. Validation failures and,
 * inside try blocks, exceptions come back as a ReturnMessage with a text and a negative code. The
 * AutoUnlock flags let a caller keep pictures locked across several calls in a row and unlock them
 * itself.
 */
using System;
using SysaLix.AlgorithmLib.DataType;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime;

namespace SysaLix.AlgorithmLib.Library
{
    /// <summary>
    /// Holds no fields, so every method works only on its arguments. Results are written either
    /// into the pictures passed in (in-place operations) or into newly created out or ref pictures.
    /// </summary>
    public class Gray16Process
    {
        #region "接口"
        /// <summary>
        /// Raw P/Invoke declarations, all using cdecl. Pointer arguments must come from locked
        /// Pictures, and stride arguments are bytes per row as reported by the lock. Bool options
        /// are marshaled as one byte through I1 instead of the default four-byte Win32 BOOL.
        /// </summary>
        public class DllInterface
        {
            /// <summary>
            /// pnROIs carries nROINum groups of four ints (x, y, width, height), and plfVals
            /// receives one double per group. Both are blittable arrays, so they are pinned for the
            /// call and native writes land directly in the managed arrays.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "getApproximateValue", CallingConvention = CallingConvention.Cdecl)]
            public static extern void getApproximateValueDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, int[] pnROIs, double[] plfVals, int nROINum, int Type);
            /// <summary>
            /// Both strides are needed because 8-bit and 16-bit rows are padded to four bytes
            /// independently. A row of 10 pixels takes 20 bytes at 16 bits but 12 bytes at 8 bits.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "Gray16ToGray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16ToGray8Dll(IntPtr puchGray16, IntPtr puchGray8, int nStride16, int nStride8, int nWidth, int nHeight);
            [DllImport("Gray16Process.dll", EntryPoint = "Gray16ToGray8Grid", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16ToGray8GridDll(IntPtr puchGray16, IntPtr puchGray8, int nStride16, int nStride8, int nWidth, int nHeight, int nGridNumHer, int nGridNumVer);
            /// <summary>
            /// Unlike the Gray8 entry points, this one takes width and height before the single
            /// 16-bit stride, and no stride is passed for the 24-bit destination.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "Gray16ToDIB", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16ToDIBDll(IntPtr puchGray16, IntPtr puchDIB, int nWidth, int nHeight, int nStride16);
            [DllImport("Gray16Process.dll", EntryPoint = "Gray16ToGray8Ext", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16ToGray8ExtDll(IntPtr puchGray16, IntPtr puchGray8, int nStride16, int nStride8, int nWidth, int nHeight, int nStartY, int nEndY);
            [DllImport("Gray16Process.dll", EntryPoint = "Gray16ToMono", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16ToMonoDll(IntPtr puchGray16, IntPtr puchMono, int nStride16, int nStride8, int nWidth, int nHeight, int nStartY, int nEndY, [MarshalAs(UnmanagedType.I1)] bool bInverse);
            /// <summary>
            /// pnHistogram needs one counter per possible 16-bit value; the wrapper supplies 65536
            /// ints.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "getHistogram", CallingConvention = CallingConvention.Cdecl)]
            public static extern void getHistogramDll(IntPtr puchGray16, int nWidth, int nStride16, int nHeight, int[] pnHistogram);
            [DllImport("Gray16Process.dll", EntryPoint = "flip", CallingConvention = CallingConvention.Cdecl)]
            public static extern void flipDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, [MarshalAs(UnmanagedType.I1)] bool bFlipHer);
            [DllImport("Gray16Process.dll", EntryPoint = "rotate", CallingConvention = CallingConvention.Cdecl)]
            public static extern void rotateDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, int nRotBaseX, int nRotBaseY, float fAngle, [MarshalAs(UnmanagedType.I1)] bool bFast);
            [DllImport("Gray16Process.dll", EntryPoint = "move", CallingConvention = CallingConvention.Cdecl)]
            public static extern void moveDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, int nOffX, int nOffY);
            /// <summary>
            /// pnPinsXY holds nPinNum x,y pairs, so its length is twice the pin count.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "mergeGraysWidthPins", CallingConvention = CallingConvention.Cdecl)]
            public static extern void mergeGraysWidthPinsDll(IntPtr puchDestGray16, IntPtr puchSrcGray16, int nWidth, int nStride, int nHeight, int[] pnPinsXY, int nPinNum, int nPinRadius, int nType);
            [DllImport("Gray16Process.dll", EntryPoint = "subGraysWidthPins", CallingConvention = CallingConvention.Cdecl)]
            public static extern void subGraysWidthPinsDll(IntPtr puchDestGray16, IntPtr puchSrcGray16, int nWidth, int nStride, int nHeight, int[] pnPinsXY, int nPinNum, int nPinRadius, [MarshalAs(UnmanagedType.I1)] bool bABS);
            [DllImport("Gray16Process.dll", EntryPoint = "subGrays", CallingConvention = CallingConvention.Cdecl)]
            public static extern void subGraysDll(IntPtr puchDestGray16, IntPtr puchSrcGray16, int nWidth, int nStride, int nHeight, [MarshalAs(UnmanagedType.I1)] bool bABS);
            [DllImport("Gray16Process.dll", EntryPoint = "applyMask", CallingConvention = CallingConvention.Cdecl)]
            public static extern void applyMaskDll(IntPtr puchGray16, IntPtr puchMono, int nWidth, int nStrideGray16, int nStrideMono, int nHeight);
            [DllImport("Gray16Process.dll", EntryPoint = "adjustBrightness", CallingConvention = CallingConvention.Cdecl)]
            public static extern void adjustBrightnessDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, int nOffset, IntPtr puchMask, int nStrideMask);
            /// <summary>
            /// The only entry point that returns its result directly, as a float.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "getAverage", CallingConvention = CallingConvention.Cdecl)]
            public static extern float getAverageDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, int nIgnoreValue);
            [DllImport("Gray16Process.dll", EntryPoint = "scaleTwoLinear", CallingConvention = CallingConvention.Cdecl)]
            public static extern void scaleTwoLinearDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, float fScaleW, float fScaleH);
            /// <summary>
            /// Destination arguments come first, then source, and each has its own width, stride
            /// and height, so the two images may differ in size.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "scaleTwoLinear2", CallingConvention = CallingConvention.Cdecl)]
            public static extern void scaleTwoLinear2Dll(IntPtr pchDestGray16, int nWidthDst, int nStrideDst, int nHeightDst, IntPtr pchSrcGray16, int nWidthSrc, int nStrideSrc, int nHeightSrc);
            /// <summary>
            /// The wrapper passes the ROI's top-left corner as nSX, nSY and sizes the sub image to
            /// the ROI.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "getSub", CallingConvention = CallingConvention.Cdecl)]
            public static extern void getSubDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, IntPtr pchSubGray16, int nWidthSub, int nStrideSub, int nHeightSub, int nSX, int nSY);
            /// <summary>
            /// Takes a centre point and an angle instead of a corner; the wrapper derives the
            /// centre from the ROI.
            /// </summary>
            [DllImport("Gray16Process.dll", EntryPoint = "getSub2", CallingConvention = CallingConvention.Cdecl)]
            public static extern void getSub2Dll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, IntPtr pchSubGray16, int nWidthSub, int nStrideSub, int nHeightSub, int nCenX, int nCenY, float fAngle);
            [DllImport("Gray16Process.dll", EntryPoint = "enlargeGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void enlargeGrayDll(IntPtr puchGray16, int nWidth, int nStride, int nHeight, float fRatio);
        }
        [DllImport("ntdll.dll", EntryPoint = "memset", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memset(IntPtr _Dst, int _Val, uint _Size);
        [DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memcpy(IntPtr dest, IntPtr src, uint _Size);
        #endregion


        #region 切割

        /// <summary>
        /// Copies the ROI of gray16 into subGray16. That parameter is ref, so a null argument can
        /// be replaced by a new Picture that the caller then sees. ROI values are truncated to int:
        /// a width of 100.9 becomes 100, while a width of 0.7 becomes 0 and is rejected with -4.
        /// </summary>
        public ReturnMessage getSub(Picture gray16, ref Picture subGray16, Rect ROI,
            BOOL AutoUnlockGray16, BOOL AutoUnlockSubGray16)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            int nTemp = (int)ROI.width;
            int nTemp1 = (int)ROI.height;
            if (nTemp < 1 || nTemp1 < 1)
            {
                return new ReturnMessage("ROI is invalid.", -4);
            }

            // Because the parameter is ref, this new Picture replaces the caller's null variable.
            if (subGray16 == null)
            {
                subGray16 = new Picture();
            }
            // A picture of another size is released so that the next check allocates one matching
            // the ROI. A same-size picture keeps its bitmap and is simply overwritten, so calling
            // again with the same output and ROI size allocates nothing.
            if (subGray16 != null && (!subGray16.IsNull()))
            {
                if (subGray16.width != nTemp || subGray16.height != nTemp1)
                {
                    subGray16.destroyBmp();
                }
            }
            if (subGray16.IsNull())
            {
                // The new bitmap has the ROI size and the same 16-bit grayscale format required of
                // gray16.
                subGray16.setBitmap(new Bitmap(nTemp, nTemp1, PixelFormat.Format16bppGrayScale));
            }
            try
            {
                // Both pictures must be locked before their data and stride are read. The two
                // unlock flags are independent, so a caller may keep either one locked for a
                // following call.
                gray16.lockBits();
                subGray16.lockBits();
                DllInterface.getSubDll(gray16.data, gray16.width, gray16.stride, gray16.height, subGray16.data, subGray16.width, subGray16.stride, subGray16.height, (int)ROI.x, (int)ROI.y);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
                if (AutoUnlockSubGray16.v)
                {
                    subGray16.unlockBits();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from locking or from the native call become code -1 carrying the
                // exception text.
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Same allocation and reuse rules as getSub, but it passes the ROI centre and Angle.v so
        /// the native side cuts a rotated region.
        /// </summary>
        public ReturnMessage getSub2(Picture gray16, ref Picture subGray16, Rect ROI, FLOAT Angle,
            BOOL AutoUnlockGray16, BOOL AutoUnlockSubGray16)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            int nTemp = (int)ROI.width;
            int nTemp1 = (int)ROI.height;
            if (nTemp < 1 || nTemp1 < 1)
            {
                return new ReturnMessage("ROI is invalid.", -4);
            }

            if (subGray16 == null)
            {
                subGray16 = new Picture();
            }
            if (subGray16 != null && (!subGray16.IsNull()))
            {
                if (subGray16.width != nTemp || subGray16.height != nTemp1)
                {
                    subGray16.destroyBmp();
                }
            }
            if (subGray16.IsNull())
            {
                subGray16.setBitmap(new Bitmap(nTemp, nTemp1, PixelFormat.Format16bppGrayScale));
            }
            try
            {
                gray16.lockBits();
                subGray16.lockBits();
                // The centre uses integer division on the truncated size. ROI x=10 with width 101
                // gives 10 + 101/2 = 60, not 60.5; y uses the height the same way.
                DllInterface.getSub2Dll(gray16.data, gray16.width, gray16.stride, gray16.height, subGray16.data, subGray16.width, subGray16.stride, subGray16.height, (int)ROI.x + nTemp / 2, (int)ROI.y + nTemp1 / 2, Angle.v);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
                if (AutoUnlockSubGray16.v)
                {
                    subGray16.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        #endregion

        /// <summary>
        /// Works in place with Ratio.v, which is not range-checked here. No new bitmap is created,
        /// so the picture keeps its width and height.
        /// </summary>
        public ReturnMessage enlargeGray(Picture gray16, FLOAT Ratio, BOOL AutoUnlockGray16)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            try
            {
                gray16.lockBits();
                DllInterface.enlargeGrayDll(gray16.data, gray16.width, gray16.stride, gray16.height, Ratio.v);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Scales in place inside the existing bitmap, so the picture's dimensions do not change.
        /// </summary>
        public ReturnMessage scaleTwoLinear(Picture gray16, FLOAT ScaleX, FLOAT ScaleY, BOOL AutoUnlockGray16)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            // Only negative factors are refused, so a factor of exactly 0 passes this check.
            if (ScaleX.v < 0 || ScaleY.v < 0)
            {
                return new ReturnMessage("Scale value can not small than 0.", -4);
            }
            try
            {
                gray16.lockBits();
                DllInterface.scaleTwoLinearDll(gray16.data, gray16.width, gray16.stride, gray16.height, ScaleX.v, ScaleY.v);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// gray16Dst is assigned first so it is non-null on every return path, and it stays empty
        /// on failure. Its size is the source size times the factors, truncated: a 640x480 source
        /// at 0.5 and 1.25 gives 320x600.
        /// </summary>
        public ReturnMessage scaleTwoLinear2(Picture gray16, FLOAT ScaleX, FLOAT ScaleY, out Picture gray16Dst,
            BOOL AutoUnlockGray16, BOOL AutoUnlockGray16Dst)
        {
            gray16Dst = new Picture();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            // A factor at or above 0.001 can still truncate to zero pixels. Width 100 at 0.005
            // gives 0, the Bitmap constructor throws, and the catch turns that into -1.
            if (ScaleX.v < 0.001 || ScaleY.v < 0.001)
            {
                return new ReturnMessage("Scale value can not small than 0.", -4);
            }
            try
            {
                // Allocation sits inside the try so that size errors come back as a ReturnMessage.
                gray16Dst.setBitmap(new Bitmap((int)(gray16.width * ScaleX.v), (int)(gray16.height * ScaleY.v), PixelFormat.Format16bppGrayScale));
                gray16.lockBits();
                gray16Dst.lockBits();
                // Destination first, then source, matching the native signature.
                DllInterface.scaleTwoLinear2Dll(gray16Dst.data, gray16Dst.width, gray16Dst.stride, gray16Dst.height, gray16.data, gray16.width, gray16.stride, gray16.height);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
                if (AutoUnlockGray16Dst.v)
                {
                    gray16Dst.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Val is created before validation, so callers get a non-null object even on a -2 or -3
        /// return. IgnoreValue.v is handed to the native call unchanged.
        /// </summary>
        public ReturnMessage getAverage(Picture gray16, out FLOAT Val, INT IgnoreValue, BOOL AutoUnlockGray16)
        {
            Val = new FLOAT();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            // No try block surrounds this, so an exception from lockBits or the native call
            // propagates to the caller instead of becoming a ReturnMessage.
            gray16.lockBits();
            Val.v = DllInterface.getAverageDll(gray16.data, gray16.width, gray16.stride, gray16.height, IgnoreValue.v);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Flattens ROIs into four ints per rectangle and gets one double per rectangle back. With
        /// (5,6,10,20) and (0,0,3,3), plfROIs becomes [5,6,10,20,0,0,3,3] and lfVals has length 2.
        /// Type.v passes through unchanged.
        /// </summary>
        public ReturnMessage getApproximateValue(Picture gray16, Rect[] ROIs, out DOUBLEs Vals, INT Type, BOOL AutoUnlockGray16)
        {
            Vals = new DOUBLEs();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            // Placeholder of the right length; after the native call it is replaced by lfVals.
            Vals.v = new double[ROIs.Length];
            double[] lfVals = new double[ROIs.Length];
            // The int casts truncate toward zero, so an x of 5.9 is sent as 5.
            int[] plfROIs = new int[ROIs.Length * 4];
            for (int i = 0; i < ROIs.Length; ++i)
            {
                plfROIs[i * 4] = (int)ROIs[i].x;
                plfROIs[i * 4 + 1] = (int)ROIs[i].y;
                plfROIs[i * 4 + 2] = (int)ROIs[i].width;
                plfROIs[i * 4 + 3] = (int)ROIs[i].height;
            }
            gray16.lockBits();
            DllInterface.getApproximateValueDll(gray16.data, gray16.width, gray16.stride, gray16.height, plfROIs, lfVals, ROIs.Length, Type.v);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            // lfVals was filled in place through the pinned array and is handed over as the
            // result.
            Vals.v = lfVals;
            return new ReturnMessage();
        }

        /// <summary>
        /// Produces a new 8-bit indexed picture of the same size. gray8 is created before
        /// validation so it is non-null even on a -2 or -3 return.
        /// </summary>
        public ReturnMessage Gray16ToGray8(Picture gray16, out Picture gray8, BOOL AutoUnlockGray16, BOOL AutoUnlockGray8)
        {
            gray8 = new Picture();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            gray8.setBitmap(new Bitmap(gray16.width, gray16.height, PixelFormat.Format8bppIndexed));
            // Bitmap.Palette returns a copy, so the entries are filled in that copy and then
            // assigned back; without the assignment the bitmap keeps its default palette. Entry i
            // is gray (i,i,i), so a pixel byte of 200 displays as gray 200.
            ColorPalette palette = gray8.getBitmap().Palette;
            for (int i = 0; i < palette.Entries.Length; ++i)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            gray8.getBitmap().Palette = palette;
            // The destination is locked before the source; both must be locked before their data
            // pointers are used.
            gray8.lockBits();
            gray16.lockBits();
            DllInterface.Gray16ToGray8Dll(gray16.data, gray8.data, gray16.stride, gray8.stride, gray16.width, gray16.height);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            if (AutoUnlockGray8.v)
            {
                gray8.unlockBits();
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Same allocation and palette steps as Gray16ToGray8. GridNumHer.v and GridNumVer.v go to
        /// the native conversion unchanged, with no range check here.
        /// </summary>
        public ReturnMessage Gray16ToGray8Grid(Picture gray16, out Picture gray8, INT GridNumHer, INT GridNumVer, BOOL AutoUnlockGray16, BOOL AutoUnlockGray8)
        {
            gray8 = new Picture();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            gray8.setBitmap(new Bitmap(gray16.width, gray16.height, PixelFormat.Format8bppIndexed));
            // Copy and reassign, for the same reason as in Gray16ToGray8.
            ColorPalette palette = gray8.getBitmap().Palette;
            for (int i = 0; i < palette.Entries.Length; ++i)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            gray8.getBitmap().Palette = palette;
            gray8.lockBits();
            gray16.lockBits();
            DllInterface.Gray16ToGray8GridDll(gray16.data, gray8.data, gray16.stride, gray8.stride, gray16.width, gray16.height, GridNumHer.v, GridNumVer.v);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            if (AutoUnlockGray8.v)
            {
                gray8.unlockBits();
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// StartBrightness.v and EndBrightness.v go into the native parameters nStartY and nEndY;
        /// no ordering between them is enforced here.
        /// </summary>
        public ReturnMessage Gray16ToGray8Ext(Picture gray16, out Picture gray8, INT StartBrightness, INT EndBrightness, BOOL AutoUnlockGray16, BOOL AutoUnlockGray8)
        {
            gray8 = new Picture();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            gray8.setBitmap(new Bitmap(gray16.width, gray16.height, PixelFormat.Format8bppIndexed));
            ColorPalette palette = gray8.getBitmap().Palette;
            for (int i = 0; i < palette.Entries.Length; ++i)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            gray8.getBitmap().Palette = palette;
            gray8.lockBits();
            gray16.lockBits();
            DllInterface.Gray16ToGray8ExtDll(gray16.data, gray8.data, gray16.stride, gray8.stride, gray16.width, gray16.height, StartBrightness.v, EndBrightness.v);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            if (AutoUnlockGray8.v)
            {
                gray8.unlockBits();
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// The output is an 8-bit indexed bitmap with a gray palette, not a 1-bit format. Inverse.v
        /// is marshaled as one byte.
        /// </summary>
        public ReturnMessage Gray16ToMono(Picture gray16, out Picture gray8, INT StartBrightness, INT EndBrightness, BOOL Inverse, BOOL AutoUnlockGray16, BOOL AutoUnlockGray8)
        {
            gray8 = new Picture();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            gray8.setBitmap(new Bitmap(gray16.width, gray16.height, PixelFormat.Format8bppIndexed));
            ColorPalette palette = gray8.getBitmap().Palette;
            for (int i = 0; i < palette.Entries.Length; ++i)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            gray8.getBitmap().Palette = palette;
            gray8.lockBits();
            gray16.lockBits();
            DllInterface.Gray16ToMonoDll(gray16.data, gray8.data, gray16.stride, gray8.stride, gray16.width, gray16.height, StartBrightness.v, EndBrightness.v
                , Inverse.v);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            if (AutoUnlockGray8.v)
            {
                gray8.unlockBits();
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Converts into a new 24-bit RGB picture of the same size. There is no try block, so
        /// exceptions reach the caller.
        /// </summary>
        public ReturnMessage Gray16ToDIB(Picture gray16, out Picture DIB, BOOL AutoUnlockGray16, BOOL AutoUnlockDIB)
        {
            DIB = new Picture();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            DIB.setBitmap(new Bitmap(gray16.width, gray16.height, PixelFormat.Format24bppRgb));
            DIB.lockBits();
            gray16.lockBits();
            // The argument order differs from the Gray8 conversions: width and height come before
            // the 16-bit stride.
            DllInterface.Gray16ToDIBDll(gray16.data, DIB.data, gray16.width, gray16.height, gray16.stride);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            if (AutoUnlockDIB.v)
            {
                DIB.unlockBits();
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Histogram is non-null on every return, but its array is allocated only after validation
        /// passes.
        /// </summary>
        public ReturnMessage getHistogram(Picture gray16, out INTs Histogram, BOOL AutoUnlockGray16)
        {
            Histogram = new INTs();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            // One counter for each 16-bit sample value from 0 to 65535, filled in place by the
            // native call through the pinned array.
            Histogram.v = new int[65536];
            gray16.lockBits();
            DllInterface.getHistogramDll(gray16.data, gray16.width, gray16.stride, gray16.height, Histogram.v);
            if (AutoUnlockGray16.v)
            {
                gray16.unlockBits();
            }
            return new ReturnMessage();

        }

        /// <summary>
        /// Flips in place; FlipHer.v selects the direction and is sent as one byte.
        /// </summary>
        public ReturnMessage flip(Picture gray16, BOOL FlipHer, BOOL AutoUnlockGray16)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            try
            {
                gray16.lockBits();
                DllInterface.flipDll(gray16.data, gray16.width, gray16.stride, gray16.height, FlipHer.v);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Rotates in place around RotCenter, whose coordinates are truncated to int (12.8 becomes
        /// 12). Angle.v and Fast.v pass through unchanged.
        /// </summary>
        public ReturnMessage rotate(Picture gray16, PointLF RotCenter, FLOAT Angle, BOOL Fast, BOOL AutoUnlockGray16)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            try
            {
                gray16.lockBits();
                DllInterface.rotateDll(gray16.data, gray16.width, gray16.stride, gray16.height, (int)RotCenter.x, (int)RotCenter.y, Angle.v, Fast.v);
                ColorPalette palette = gray16.getBitmap().Palette;
                for (int i = 0; i < palette.Entries.Length; ++i)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                gray16.getBitmap().Palette = palette;
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Shifts content in place by the two offsets, which are passed through without range
        /// checks.
        /// </summary>
        public ReturnMessage move(Picture gray16, INT OffsetX, INT OffsetY, BOOL AutoUnlockGray16)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            try
            {
                gray16.lockBits();
                DllInterface.moveDll(gray16.data, gray16.width, gray16.stride, gray16.height, OffsetX.v, OffsetY.v);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Works in place on gray16Dst using gray16Src and a set of pins, with MergeType.v passed
        /// to the native side. At least three pins are required, and both images must be 16-bit and
        /// the same size.
        /// </summary>
        public ReturnMessage mergeGraysWidthPins(Picture gray16Dst, Picture gray16Src, PointLF[] Pins, INT PinRadius, INT MergeType
            , BOOL AutoUnlockGray16Dst, BOOL AutoUnlockGray16Src)
        {
            // Checked first. Fewer than three pins returns -1, the same code the catch uses for
            // exceptions, so callers must read the text to tell the two apart.
            if (Pins.Length < 3)
            {
                return new ReturnMessage("Pin number can not less than 3.", -1);
            }
            if (gray16Dst == null || gray16Dst.IsNull())
            {
                return new ReturnMessage("No 16 bit dest bmp inputed.", -2);
            }
            if (gray16Src == null || gray16Src.IsNull())
            {
                return new ReturnMessage("No 16 bit source bmp inputed.", -2);
            }
            if (gray16Dst.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Dest bmp is not 16 bit.", -3);
            }
            if (gray16Src.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Source bmp is not 16 bit.", -3);
            }
            // Only the destination's width, stride and height are passed natively, so the source
            // must share the same dimensions.
            if (gray16Dst.width != gray16Src.width || gray16Dst.height != gray16Src.height)
            {
                return new ReturnMessage("Dest bmp and source bmp must be same size.", -4);
            }
            try
            {
                // Here the source is locked before the destination, while unlocking below handles
                // the destination first.
                gray16Src.lockBits();
                gray16Dst.lockBits();
                // Pins are flattened into truncated x,y pairs: (1.5,2), (10,0.9) and (4,4) become
                // [1,2,10,0,4,4].
                int[] PinsXY = new int[Pins.Length * 2];
                for (int i = 0; i < Pins.Length; ++i)
                {
                    PinsXY[i * 2] = (int)Pins[i].x;
                    PinsXY[i * 2 + 1] = (int)Pins[i].y;
                }
                DllInterface.mergeGraysWidthPinsDll(gray16Dst.data, gray16Src.data, gray16Dst.width, gray16Dst.stride, gray16Dst.height, PinsXY, Pins.Length, PinRadius.v, MergeType.v);
                if (AutoUnlockGray16Dst.v)
                {
                    gray16Dst.unlockBits();
                }
                if (AutoUnlockGray16Src.v)
                {
                    gray16Src.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Same checks and pin packing as mergeGraysWidthPins. ABS.v is sent as one byte in place
        /// of a merge type.
        /// </summary>
        public ReturnMessage subGraysWidthPins(Picture gray16Dst, Picture gray16Src, PointLF[] Pins, INT PinRadius, BOOL ABS
            , BOOL AutoUnlockGray16Dst, BOOL AutoUnlockGray16Src)
        {
            if (Pins.Length < 3)
            {
                return new ReturnMessage("Pin number can not less than 3.", -1);
            }
            if (gray16Dst == null || gray16Dst.IsNull())
            {
                return new ReturnMessage("No 16 bit dest bmp inputed.", -2);
            }
            if (gray16Src == null || gray16Src.IsNull())
            {
                return new ReturnMessage("No 16 bit source bmp inputed.", -2);
            }
            if (gray16Dst.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Dest bmp is not 16 bit.", -3);
            }
            if (gray16Src.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Source bmp is not 16 bit.", -3);
            }
            if (gray16Dst.width != gray16Src.width || gray16Dst.height != gray16Src.height)
            {
                return new ReturnMessage("Dest bmp and source bmp must be same size.", -4);
            }
            try
            {
                gray16Src.lockBits();
                gray16Dst.lockBits();
                int[] PinsXY = new int[Pins.Length * 2];
                for (int i = 0; i < Pins.Length; ++i)
                {
                    PinsXY[i * 2] = (int)Pins[i].x;
                    PinsXY[i * 2 + 1] = (int)Pins[i].y;
                }
                DllInterface.subGraysWidthPinsDll(gray16Dst.data, gray16Src.data, gray16Dst.width, gray16Dst.stride, gray16Dst.height, PinsXY, Pins.Length, PinRadius.v, ABS.v);
                if (AutoUnlockGray16Dst.v)
                {
                    gray16Dst.unlockBits();
                }
                if (AutoUnlockGray16Src.v)
                {
                    gray16Src.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Same validation as the pin variants but with no pin count. One width, stride and height
        /// describe both buffers, so the sizes must match.
        /// </summary>
        public ReturnMessage subGrays(Picture gray16Dst, Picture gray16Src, BOOL ABS
            , BOOL AutoUnlockGray16Dst, BOOL AutoUnlockGray16Src)
        {
            if (gray16Dst == null || gray16Dst.IsNull())
            {
                return new ReturnMessage("No 16 bit dest bmp inputed.", -2);
            }
            if (gray16Src == null || gray16Src.IsNull())
            {
                return new ReturnMessage("No 16 bit source bmp inputed.", -2);
            }
            if (gray16Dst.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Dest bmp is not 16 bit.", -3);
            }
            if (gray16Src.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Source bmp is not 16 bit.", -3);
            }
            if (gray16Dst.width != gray16Src.width || gray16Dst.height != gray16Src.height)
            {
                return new ReturnMessage("Dest bmp and source bmp must be same size.", -4);
            }
            try
            {
                gray16Src.lockBits();
                gray16Dst.lockBits();
                DllInterface.subGraysDll(gray16Dst.data, gray16Src.data, gray16Dst.width, gray16Dst.stride, gray16Dst.height, ABS.v);
                if (AutoUnlockGray16Dst.v)
                {
                    gray16Dst.unlockBits();
                }
                if (AutoUnlockGray16Src.v)
                {
                    gray16Src.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// The mask must be an 8-bit indexed picture of the same size. Both strides are passed
        /// because the two formats pad rows differently: a width of 3 gives 8 bytes per 16-bit row
        /// but 4 bytes per 8-bit row.
        /// </summary>
        public ReturnMessage applyMask(Picture gray16, Picture gray8Mask, BOOL AutoUnlockGray16, BOOL AutoUnlockMask8)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            if (gray8Mask == null || gray8Mask.IsNull())
            {
                return new ReturnMessage("No 8 bit mask inputed.", -2);
            }
            if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input mask is not 8 bit.", -3);
            }
            if (gray16.width != gray8Mask.width || gray16.height != gray8Mask.height)
            {
                return new ReturnMessage("Gray and mask bmp must be same size.", -4);
            }
            try
            {
                gray16.lockBits();
                gray8Mask.lockBits();
                DllInterface.applyMaskDll(gray16.data, gray8Mask.data, gray16.width, gray16.stride, gray8Mask.stride, gray16.height);
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
                if (AutoUnlockMask8.v && gray8Mask != null)
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Copies through Bitmap.Clone and wraps the result in a new Picture. No bits are locked
        /// for this, and gray16New is non-null on every return.
        /// </summary>
        public ReturnMessage clone(Picture gray16, out Picture gray16New)
        {
            gray16New = new Picture();
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            try
            {
                gray16New.setBitmap((Bitmap)gray16.getBitmap().Clone());
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// The mask is optional: a null or empty mask sends IntPtr.Zero with stride 0. A supplied
        /// mask must be 8-bit indexed and of equal size, and failures here use codes -4 and -5
        /// rather than the -3 and -4 used elsewhere.
        /// </summary>
        public ReturnMessage adjustBrightness(Picture gray16, Picture gray8Mask, INT BrightAdjust, BOOL AutoUnlockGray16, BOOL AutoUnlockMask8)
        {
            if (gray16 == null || gray16.IsNull())
            {
                return new ReturnMessage("No 16 bit bmp inputed.", -2);
            }
            if (gray16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
            {
                return new ReturnMessage("Input bmp is not 16 bit.", -3);
            }
            if (gray8Mask != null && (!gray8Mask.IsNull()))
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (gray8Mask.width != gray16.width || gray8Mask.height != gray16.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                gray16.lockBits();
                // Repeats the emptiness test so that an absent mask is never locked.
                if (gray8Mask == null || gray8Mask.IsNull())
                {
                    DllInterface.adjustBrightnessDll(gray16.data, gray16.width, gray16.stride, gray16.height, BrightAdjust.v, IntPtr.Zero, 0);
                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.adjustBrightnessDll(gray16.data, gray16.width, gray16.stride, gray16.height, BrightAdjust.v, gray8Mask.data, gray8Mask.stride);
                }
                
                if (AutoUnlockGray16.v)
                {
                    gray16.unlockBits();
                }
                // Unlocked only when non-null, so the flag may be set even when no mask was
                // passed.
                if (AutoUnlockMask8.v && gray8Mask != null)
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
    }
}
