/*
 * Runs image filters in place on 8-bit indexed gray, 16-bit gray and 24-bit RGB pictures, each
 * filter being a native Filter.dll export called on the picture's locked pixel buffer. Every
 * public method first runs CheckInput for its pixel format and an optional same-size 8-bit mask,
 * and returns that error if there is one. Most wrappers then go through Apply, which locks the
 * image and any mask and hands the mask pointer and stride to a lambda holding the native call.
 * BSpline and FrequencyFilter take no mask and lock directly. Exceptions come back as a
 * ReturnMessage with code -1.
 */
using SysaLix.AlgorithmLib.DataType;
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SysaLix.AlgorithmLib.Library
{
    /// <summary>
    /// Has no fields, so its instance methods share no state and any instance gives the same
    /// results.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Every entry uses the Cdecl convention and returns void, so results can only come back
        /// through the buffers passed in. The 8-bit gray entries take an image stride but no mask
        /// stride. The 24-bit entries take width and height with no image stride, and put
        /// nStrideMask before the mask pointer. The 16-bit entries take both strides, with the mask
        /// stride after the mask pointer.
        /// </summary>
        public class DllInterface
        {
            [DllImport("Filter.dll", EntryPoint = "EnhanceWlsFilterGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void EnhanceWlsFilterGrayDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fAlpha, float fLamda, float fEnhanceRatio, int nIterateTimes, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "LRWithGaussianGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void LRWithGaussianGrayDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fEta, int nRadius, int nIterateTimes, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "MidValCol", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MidValColDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "MidValRow", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MidValRowDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "AmoebaGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void AmoebaGrayDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nRadius, float fMaxSumContrast, float fLemda, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "FastBlurGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void FastBlurGrayDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nRadius, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "GaussianSmoothGrayFast", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GaussianSmoothGrayFastDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fSigma, IntPtr puchMask);
            /// <summary>
            /// bHer and bVer are marshaled as one byte each through UnmanagedType.I1, not as the
            /// default four-byte Win32 BOOL, so the export must take a one-byte flag in these
            /// positions.
            /// </summary>
            [DllImport("Filter.dll", EntryPoint = "MaxValueGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MaxValueGrayDll(IntPtr pchGray, int nWidth, int nStride, int nHeight, int nRadius, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "MinValueGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MinValueGrayDll(IntPtr pchGray, int nWidth, int nStride, int nHeight, int nRadius, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "MiddleValueGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MiddleValueGrayDll(IntPtr pchGray, int nWidth, int nStride, int nHeight, int nRadius, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "MiddleValueGrayExt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MiddleValueGrayExtDll(IntPtr pchGray, int nWidth, int nStride, int nHeight, int nRadius, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bBorderCut, IntPtr puchMask);
            /// <summary>
            /// The mask stride is passed separately from the image stride because a 16-bit row uses
            /// two bytes per pixel and an 8-bit mask row uses one, so the two rows have different
            /// pitches.
            /// </summary>
            [DllImport("Filter.dll", EntryPoint = "MiddleValueGray16", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MiddleValueGray16Dll(IntPtr pchGray16, int nWidth, int nStride, int nHeight, int nRadius, IntPtr puchMask, int nStrideMask);
            [DllImport("Filter.dll", EntryPoint = "MiddleValueGray16Ext", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MiddleValueGray16ExtDll(IntPtr pchGray16, int nWidth, int nStride, int nHeight, int nRadius, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bBorderCut, IntPtr puchMask, int nStrideMask);
            [DllImport("Filter.dll", EntryPoint = "GaussianSmoothGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GaussianSmoothGrayDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fSigma, IntPtr puchMask);
            /// <summary>
            /// This entry gets no image stride, only width and height, and takes nStrideMask ahead
            /// of the mask pointer, which is the reverse of the 16-bit entries' order.
            /// </summary>
            [DllImport("Filter.dll", EntryPoint = "MiddleValue", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MiddleValueDll(IntPtr puchDIB, int nWidth, int nHeight, int nRadius, int nStrideMask, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "EnhanceWlsFilter", CallingConvention = CallingConvention.Cdecl)]
            public static extern void EnhanceWlsFilterDll(IntPtr puchDIB, int nWidth, int nHeight, float fAlpha, float fLamda, float fEnhanceRatio, int nIterateTimes, int nStrideMask, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "LRWithGaussian", CallingConvention = CallingConvention.Cdecl)]
            public static extern void LRWithGaussianDll(IntPtr puchDIB, int nWidth, int nHeight, float fEta, int nRadius, int nIterateTimes, int nStrideMask, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "Amoeba", CallingConvention = CallingConvention.Cdecl)]
            public static extern void AmoebaDll(IntPtr puchDIB, int nWidth, int nHeight, int nRadius, float fMaxSumContrast, float fLemda, int nStrideMask, IntPtr pchMask);
            [DllImport("Filter.dll", EntryPoint = "FastBlur", CallingConvention = CallingConvention.Cdecl)]
            public static extern void FastBlurDll(IntPtr puchDIB, int nWidth, int nHeight, int nRadius, int nStrideMask, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "GaussianSmooth", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GaussianSmoothDll(IntPtr puchDIB, int nWidth, int nHeight, float fSigma, int nStrideMask, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "GaussianSmoothFast", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GaussianSmoothFastDll(IntPtr puchDIB, int nWidth, int nHeight, float fSigma, int nStrideMask, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "GuidedFilter", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GuidedFilterDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nRadius, float fErr, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "MaxMinGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void MaxMinGrayDll(IntPtr pchGray, int nWidth, int nStride, int nHeight, int nRadius, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, IntPtr puchMask);
            /// <summary>
            /// Takes no width, height or stride: the side length comes only from nSizeDeg, which
            /// the wrapper checks against the picture before calling.
            /// </summary>
            [DllImport("Filter.dll", EntryPoint = "FrequencyFilter", CallingConvention = CallingConvention.Cdecl)]
            public static extern void FrequencyFilterDll(IntPtr puchGray, int nSizeDeg, float fNoPassRadius, float fPassRadius);
            /// <summary>
            /// Has no mask parameter, which is why its wrapper locks the picture itself instead of
            /// using Apply.
            /// </summary>
            [DllImport("Filter.dll", EntryPoint = "BSpline", CallingConvention = CallingConvention.Cdecl)]
            public static extern void BSplineDll(IntPtr puchGray, int nWidth, int nStride, int nHeight);
            [DllImport("Filter.dll", EntryPoint = "GaussianSmoothExt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GaussianSmoothExtDll(IntPtr puchDIB, int nWidth, int nHeight, float fSigma, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, int nStrideMask, IntPtr puchMask);
            [DllImport("Filter.dll", EntryPoint = "GaussianSmoothGrayExt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GaussianSmoothGrayExtDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fSigma, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, IntPtr puchMask);
        }

        /// <summary>
        /// Returns null when the inputs are usable, otherwise the first failed check: -2 for a
        /// missing or empty image, -3 for the wrong pixel format, -4 for a mask that is not 8bpp
        /// indexed, -5 for a mask of a different size. bits only builds the message text. A null or
        /// empty mask passes, because a mask is optional for every masked wrapper.
        /// </summary>
        private static ReturnMessage CheckInput(Picture image, PixelFormat format, int bits, Picture Mask8)
        {
            if (image == null || image.IsNull()) { return new ReturnMessage("No " + bits + " bit bmp inputed.", -2); }
            if (image.getPixelFormat() != format) { return new ReturnMessage("Input bmp is not " + bits + " bit.", -3); }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed) { return new ReturnMessage("Input mask is not 8 bit.", -4); }
                // Only width and height are compared, not stride, so the mask's own stride is read
                // separately in Apply.
                if (Mask8.width != image.width || Mask8.height != image.height) { return new ReturnMessage("Size of bmp and mask is not equal.", -5); }
            }
            return null;
        }

        /// <summary>
        /// The native call is wrapped in a delegate because the lambdas read the picture's data
        /// field. That field must be read only after lockBits has run here, and a delegate defers
        /// the read until then. Example: MaxMinGray's lambda reads Gray8.data only when the call
        /// line below runs it.
        /// </summary>
        private static ReturnMessage Apply(Picture image, Picture Mask8, BOOL AutoUnlockImage, BOOL AutoUnlockMask8, Action<IntPtr, int> call)
        {
            try
            {
                image.lockBits();
                // A zero pointer and a zero stride stand for no mask, and the native exports
                // receive exactly these values.
                IntPtr mask = IntPtr.Zero;
                int maskStride = 0;
                if (Mask8 != null && !Mask8.IsNull())
                {
                    Mask8.lockBits();
                    mask = Mask8.data;
                    maskStride = Mask8.stride;
                }
                // Passes the mask pointer and stride to the wrapper's lambda. The lambda decides
                // whether the stride goes on and in which position; the 8-bit gray wrappers drop
                // it.
                call(mask, maskStride);
                // Unlocking is left to the caller's flags, so a caller can keep the image locked
                // for a following filter and unlock it later itself. With the flag false, the lock
                // is still held after this method returns.
                if (AutoUnlockImage.v) { image.unlockBits(); }
                if (AutoUnlockMask8.v && Mask8 != null) { Mask8.unlockBits(); }
            }
            catch (Exception ee)
            {
                // Any exception from locking, from the native call or from unlocking becomes code
                // -1 with its message. Unlock steps after the failing step are not reached.
                return new ReturnMessage(ee.Message, -1);
            }
            // The parameterless ReturnMessage is what callers get after a normal run.
            return new ReturnMessage();
        }

        /// <summary>
        /// Checks only for 8-bit indexed input, then locks and calls the export directly, because
        /// the export has no mask parameter. Width, stride and height are passed in that order,
        /// matching the other gray entries.
        /// </summary>
        public ReturnMessage BSpline(Picture Gray8, BOOL AutoUnlockGray8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, null);
            if (check != null) { return check; }
            try
            {
                // The lock comes before reading data, so the pointer passed below is the locked
                // buffer.
                Gray8.lockBits();
                DllInterface.BSplineDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height);
                if (AutoUnlockGray8.v) { Gray8.unlockBits(); }
            }
            catch (Exception ee)
            {
                return new ReturnMessage(ee.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Needs a square 8-bit image whose side is exactly 2 to the power SizeDeg. NoPassRadius
        /// and PassRadius go to the export unchanged.
        /// </summary>
        public ReturnMessage FrequencyFilter(Picture Gray8, INT SizeDeg, FLOAT NoPassRadius, FLOAT PassRadius, BOOL AutoUnlockGray8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, null);
            if (check != null) { return check; }
            // C# uses only the low five bits of an int shift count. SizeDeg 8 accepts only
            // 256x256, SizeDeg 9 only 512x512, and SizeDeg 32 compares against 1. This failure
            // reuses code -4, which CheckInput uses for a bad mask format, so only the message
            // text tells the two apart.
            if (Gray8.width != Gray8.height || Gray8.width != 1 << SizeDeg.v) { return new ReturnMessage("Input bmp's width and height must be 2^SizeDeg.", -4); }
            try
            {
                Gray8.lockBits();
                // Only the pointer and SizeDeg are passed, so the export sees no stride and relies
                // on the square size checked above.
                DllInterface.FrequencyFilterDll(Gray8.data, SizeDeg.v, NoPassRadius.v, PassRadius.v);
                if (AutoUnlockGray8.v) { Gray8.unlockBits(); }
            }
            catch (Exception ee)
            {
                return new ReturnMessage(ee.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// For 8-bit gray input, calls the MaxMinGray export through Apply. The lambda ignores
        /// maskStride because this export has no mask stride parameter. Radius, Her and Ver are
        /// passed as their .v values.
        /// </summary>
        public ReturnMessage MaxMinGray(Picture Gray8, Picture Mask8, INT Radius, BOOL Her, BOOL Ver, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MaxMinGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, Her.v, Ver.v, mask));
        }

        /// <summary>
        /// 8-bit gray wrapper for the GuidedFilter export. Radius and Err pass through unchanged,
        /// and the mask goes as a bare pointer, IntPtr.Zero when it is absent.
        /// </summary>
        public ReturnMessage GuidedFilter(Picture Gray8, Picture Mask8, INT Radius, FLOAT Err, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.GuidedFilterDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, Err.v, mask));
        }

        /// <summary>
        /// 24-bit wrapper: CheckInput demands Format24bppRgb. The export gets width and height but
        /// no image stride, then Sigma, then maskStride ahead of the mask pointer.
        /// </summary>
        public ReturnMessage GaussianSmoothFast(Picture bmp24, Picture Mask8, FLOAT Sigma, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.GaussianSmoothFastDll(bmp24.data, bmp24.width, bmp24.height, Sigma.v, maskStride, mask));
        }

        /// <summary>
        /// Same checks and argument layout as GaussianSmoothFast but bound to the GaussianSmooth
        /// export. A missing mask arrives there as stride 0 and a zero pointer.
        /// </summary>
        public ReturnMessage GaussianSmooth(Picture bmp24, Picture Mask8, FLOAT Sigma, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.GaussianSmoothDll(bmp24.data, bmp24.width, bmp24.height, Sigma.v, maskStride, mask));
        }

        /// <summary>
        /// 24-bit Gaussian wrapper that also forwards Her and Ver as one-byte flags, between Sigma
        /// and the mask stride in the export's order.
        /// </summary>
        public ReturnMessage GaussianSmoothExt(Picture bmp24, Picture Mask8, FLOAT Sigma, BOOL Her, BOOL Ver, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.GaussianSmoothExtDll(bmp24.data, bmp24.width, bmp24.height, Sigma.v, Her.v, Ver.v, maskStride, mask));
        }

        /// <summary>
        /// 8-bit counterpart of GaussianSmoothExt. It adds the gray stride after width, passes
        /// Sigma, Her and Ver, and sends the mask pointer without its stride.
        /// </summary>
        public ReturnMessage GaussianSmoothGrayExt(Picture Gray8, Picture Mask8, FLOAT Sigma, BOOL Her, BOOL Ver, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.GaussianSmoothGrayExtDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Sigma.v, Her.v, Ver.v, mask));
        }

        /// <summary>
        /// 24-bit wrapper for the FastBlur export with an integer Radius. The 8-bit gray version of
        /// the same filter is reached through AverageBlurGray.
        /// </summary>
        public ReturnMessage FastBlur(Picture bmp24, Picture Mask8, INT Radius, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.FastBlurDll(bmp24.data, bmp24.width, bmp24.height, Radius.v, maskStride, mask));
        }

        /// <summary>
        /// 24-bit wrapper that forwards Radius, MaxSumContrast and Lemda in the export's order,
        /// before the mask stride and pointer.
        /// </summary>
        public ReturnMessage Amoeba(Picture bmp24, Picture Mask8, INT Radius, FLOAT MaxSumContrast, FLOAT Lemda, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.AmoebaDll(bmp24.data, bmp24.width, bmp24.height, Radius.v, MaxSumContrast.v, Lemda.v, maskStride, mask));
        }

        /// <summary>
        /// 24-bit wrapper whose parameter order Eta, Radius, IterateTimes matches the export, so
        /// the three values pass straight through.
        /// </summary>
        public ReturnMessage LRWithGaussian(Picture bmp24, Picture Mask8, FLOAT Eta, INT Radius, INT IterateTimes, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.LRWithGaussianDll(bmp24.data, bmp24.width, bmp24.height, Eta.v, Radius.v, IterateTimes.v, maskStride, mask));
        }

        /// <summary>
        /// 24-bit wrapper forwarding Alpha, Lamda, EnhanceRatio and IterateTimes. Because the
        /// export returns void, the result code reflects only validation and exceptions.
        /// </summary>
        public ReturnMessage EnhanceWlsFilter(Picture bmp24, Picture Mask8, FLOAT Alpha, FLOAT Lamda, FLOAT EnhanceRatio, INT IterateTimes, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.EnhanceWlsFilterDll(bmp24.data, bmp24.width, bmp24.height, Alpha.v, Lamda.v, EnhanceRatio.v, IterateTimes.v, maskStride, mask));
        }

        /// <summary>
        /// 24-bit wrapper for the MiddleValue export, with Radius as its only tuning value.
        /// </summary>
        public ReturnMessage MiddleValue(Picture bmp24, Picture Mask8, INT Radius, BOOL AutoUnlockBmp24, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(bmp24, PixelFormat.Format24bppRgb, 24, Mask8);
            if (check != null) { return check; }
            return Apply(bmp24, Mask8, AutoUnlockBmp24, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MiddleValueDll(bmp24.data, bmp24.width, bmp24.height, Radius.v, maskStride, mask));
        }

        /// <summary>
        /// 8-bit gray wrapper for GaussianSmoothGray, with Sigma as its only tuning value.
        /// </summary>
        public ReturnMessage GaussianSmoothGray(Picture Gray8, Picture Mask8, FLOAT Sigma, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.GaussianSmoothGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Sigma.v, mask));
        }

        /// <summary>
        /// 8-bit gray wrapper for MiddleValueGray with Radius only. The variant that takes Her and
        /// BorderCut is MiddleValueGrayFast.
        /// </summary>
        public ReturnMessage MiddleValueGray(Picture Gray8, Picture Mask8, INT Radius, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MiddleValueGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, mask));
        }

        /// <summary>
        /// Binds to the MiddleValueGrayExt export, passing Her and BorderCut as one-byte flags
        /// after Radius. The mask stride is dropped, as in the other 8-bit gray wrappers.
        /// </summary>
        public ReturnMessage MiddleValueGrayFast(Picture Gray8, Picture Mask8, INT Radius, BOOL Her, BOOL BorderCut, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MiddleValueGrayExtDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, Her.v, BorderCut.v, mask));
        }

        /// <summary>
        /// Requires Format16bppGrayScale. Unlike the 8-bit wrappers, it forwards the mask stride,
        /// after the mask pointer, because the 16-bit rows and the 8-bit mask rows differ in pitch.
        /// </summary>
        public ReturnMessage MiddleValueGray16(Picture Gray16, Picture Mask8, INT Radius, BOOL AutoUnlockGray16, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray16, PixelFormat.Format16bppGrayScale, 16, Mask8);
            if (check != null) { return check; }
            return Apply(Gray16, Mask8, AutoUnlockGray16, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MiddleValueGray16Dll(Gray16.data, Gray16.width, Gray16.stride, Gray16.height, Radius.v, mask, maskStride));
        }

        /// <summary>
        /// 16-bit counterpart of MiddleValueGrayFast, bound to MiddleValueGray16Ext. It passes
        /// Radius, Her and BorderCut, then the mask pointer and the mask stride.
        /// </summary>
        public ReturnMessage MiddleValueGray16Fast(Picture Gray16, Picture Mask8, INT Radius, BOOL Her, BOOL BorderCut, BOOL AutoUnlockGray16, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray16, PixelFormat.Format16bppGrayScale, 16, Mask8);
            if (check != null) { return check; }
            return Apply(Gray16, Mask8, AutoUnlockGray16, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MiddleValueGray16ExtDll(Gray16.data, Gray16.width, Gray16.stride, Gray16.height, Radius.v, Her.v, BorderCut.v, mask, maskStride));
        }

        /// <summary>
        /// 8-bit gray wrapper for MinValueGray, with the same Radius, Her, Ver layout as
        /// MaxValueGray and MaxMinGray.
        /// </summary>
        public ReturnMessage MinValueGray(Picture Gray8, Picture Mask8, INT Radius, BOOL Her, BOOL Ver, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MinValueGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, Her.v, Ver.v, mask));
        }

        /// <summary>
        /// 8-bit gray wrapper for MaxValueGray. Her and Ver each go out as a single byte.
        /// </summary>
        public ReturnMessage MaxValueGray(Picture Gray8, Picture Mask8, INT Radius, BOOL Her, BOOL Ver, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MaxValueGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, Her.v, Ver.v, mask));
        }

        /// <summary>
        /// 8-bit gray wrapper for GaussianSmoothGrayFast, taking the same arguments as
        /// GaussianSmoothGray.
        /// </summary>
        public ReturnMessage GaussianSmoothGrayFast(Picture Gray8, Picture Mask8, FLOAT Sigma, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.GaussianSmoothGrayFastDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Sigma.v, mask));
        }

        /// <summary>
        /// Binds to the FastBlurGray export and passes Radius. Its validation and locking are the
        /// same as in the other 8-bit gray wrappers.
        /// </summary>
        public ReturnMessage AverageBlurGray(Picture Gray8, Picture Mask8, INT Radius, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.FastBlurGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, mask));
        }

        /// <summary>
        /// 8-bit counterpart of Amoeba: the gray stride is added after width and the mask stride is
        /// dropped. Radius, MaxSumContrast and Lemda keep the export's order.
        /// </summary>
        public ReturnMessage AmoebaGray(Picture Gray8, Picture Mask8, INT Radius, FLOAT MaxSumContrast, FLOAT Lemda, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.AmoebaGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Radius.v, MaxSumContrast.v, Lemda.v, mask));
        }

        /// <summary>
        /// 8-bit gray wrapper for MidValRow. It takes no tuning values, only the picture geometry
        /// and the mask pointer.
        /// </summary>
        public ReturnMessage MidValRow(Picture Gray8, Picture Mask8, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MidValRowDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, mask));
        }

        /// <summary>
        /// Same shape as MidValRow but bound to the MidValCol export.
        /// </summary>
        public ReturnMessage MidValCol(Picture Gray8, Picture Mask8, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.MidValColDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, mask));
        }

        /// <summary>
        /// 8-bit counterpart of LRWithGaussian, forwarding Eta, Radius and IterateTimes together
        /// with the gray stride.
        /// </summary>
        public ReturnMessage LRWithGaussianGray(Picture Gray8, Picture Mask8, FLOAT Eta, INT Radius, INT IterateTimes, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.LRWithGaussianGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Eta.v, Radius.v, IterateTimes.v, mask));
        }

        /// <summary>
        /// 8-bit counterpart of EnhanceWlsFilter, forwarding Alpha, Lamda, EnhanceRatio and
        /// IterateTimes with the gray stride and the mask pointer alone.
        /// </summary>
        public ReturnMessage EnhanceWlsFilterGray(Picture Gray8, Picture Mask8, FLOAT Alpha, FLOAT Lamda, FLOAT EnhanceRatio, INT IterateTimes, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            ReturnMessage check = CheckInput(Gray8, PixelFormat.Format8bppIndexed, 8, Mask8);
            if (check != null) { return check; }
            return Apply(Gray8, Mask8, AutoUnlockGray8, AutoUnlockMask8, (mask, maskStride) =>
                DllInterface.EnhanceWlsFilterGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Alpha.v, Lamda.v, EnhanceRatio.v, IterateTimes.v, mask));
        }
    }
}
