/*
 * Wraps native image transforms from Transform.dll for 8-bit indexed pictures and, in one case,
 * 16-bit grayscale ones. The in-place methods (border finding, scrolling, contrast) lock the
 * input, let native code rewrite its pixels, and unlock it only on request. The strip and
 * frequency methods first assign an empty output picture and validate the input. They then
 * allocate a new 8-bit output with a gray palette, lock both pictures, call the native code and
 * always unlock the output. Failures come back as a ReturnMessage with a negative code, with -1
 * for any thrown exception.
 */
using SysaLix.AlgorithmLib.DataType;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SysaLix.AlgorithmLib.Library
{
    public class Transform
    {
        #region dll
        /// <summary>
        /// Native entry points use cdecl. Bool parameters are marshalled as one byte each, and
        /// pixel buffers go in as raw pointers that must stay locked during the call.
        /// </summary>
        public class DllInterface
        {
            [DllImport("Transform.dll", EntryPoint = "Gray2Frequency", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray2FrequencyDll(IntPtr puchGray, IntPtr puchFrequencyGray, float fMultiply, int nSizeDeg);

            [DllImport("Transform.dll", EntryPoint = "GrayToContrast", CallingConvention = CallingConvention.Cdecl)]
            public static extern void GrayToContrastDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nRadius, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, [MarshalAs(UnmanagedType.I1)] bool bBright, [MarshalAs(UnmanagedType.I1)] bool bDark, [MarshalAs(UnmanagedType.I1)] bool bXYAnd, [MarshalAs(UnmanagedType.I1)] bool bBorderCut);

            [DllImport("Transform.dll", EntryPoint = "Gray16ToContrast", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16ToContrastDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nRadius, [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, [MarshalAs(UnmanagedType.I1)] bool bBright, [MarshalAs(UnmanagedType.I1)] bool bDark, [MarshalAs(UnmanagedType.I1)] bool bXYAnd, [MarshalAs(UnmanagedType.I1)] bool bBorderCut);

            /// <summary>
            /// afVerts is a flat array of x, y pairs, and nVertNum counts points, not floats.
            /// </summary>
            [DllImport("Transform.dll", EntryPoint = "extract2StripByPath", CallingConvention = CallingConvention.Cdecl)]
            public static extern void extract2StripByPathDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, IntPtr puchGrayDst, int nDstWidth, int nDstStride, int nDstHeight, float[] afVerts, int nVertNum);

            [DllImport("Transform.dll", EntryPoint = "SectorSpread", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SectorSpreadDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, IntPtr puchGrayDst, int nWidthDst, int nStrideDst, int nHeightDst, float fCenX, float fCenY, float fStartRadius, float fEndRadius, float fStartAngle, float fEndAngle, [MarshalAs(UnmanagedType.I1)] bool bLeftToRight, [MarshalAs(UnmanagedType.I1)] bool bFlip, [MarshalAs(UnmanagedType.I1)] bool bUseCuda);

            [DllImport("Transform.dll", EntryPoint = "scrollWithRotation", CallingConvention = CallingConvention.Cdecl)]
            public static extern void scrollWithRotationDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nScrollPix, [MarshalAs(UnmanagedType.I1)] bool bVer);

            [DllImport("Transform.dll", EntryPoint = "findBorderGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void findBorderGrayDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nOperator);
        }
        #endregion

        #region arithmetic
        /// <summary>
        /// Replaces gray8's pixels in place with the native border result for the chosen operator.
        /// Codes -2 and -3 reject a missing or non-8-bit input.
        /// </summary>
        public ReturnMessage Gray2Border(Picture gray8, INT Operator, BOOL AutoUnlockGray8)
        {
            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // Locking comes before the native call so that gray8's data and stride can be
                // handed over. With AutoUnlockGray8 false, gray8 stays locked for the caller to
                // unlock.
                gray8.lockBits();
                DllInterface.findBorderGrayDll(gray8.data, gray8.width, gray8.stride, gray8.height, Operator.v);
                if (AutoUnlockGray8.v) { gray8.unlockBits(); }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Passes gray8 in place to the native scrolling routine with ScrollPix and the Verticle
        /// flag; no output picture is made.
        /// </summary>
        public ReturnMessage scrollWithRotation(Picture gray8, INT ScrollPix, BOOL Verticle, BOOL AutoUnlockGray8)
        {
            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();
                DllInterface.scrollWithRotationDll(gray8.data, gray8.width, gray8.stride, gray8.height, ScrollPix.v, Verticle.v);
                if (AutoUnlockGray8.v) { gray8.unlockBits(); }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Passes the sector given by Ring's center, Ring's radii and the two angles to the native
        /// routine, which fills a new StripWidth by StripHeight picture from gray8. The output size
        /// is checked before the input, so -1 means either a size below 1 or an exception.
        /// </summary>
        public ReturnMessage SectorSpread(Picture gray8, out Picture StripGray8, INT StripWidth, INT StripHeight, Ring Ring, FLOAT StartAngle, FLOAT EndAngle, BOOL Flip, BOOL AutoUnlockGray8)
        {
            // An out parameter must be set on every path, so callers get an empty Picture back on
            // each early return.
            StripGray8 = new Picture();

            if (StripWidth.v < 1 || StripHeight.v < 1)
            {
                return new ReturnMessage("Output bmp size must large than 0.", -1);
            }

            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                // The output bitmap is new on each call. Its palette is set to a gray ramp, entry
                // num to (num, num, num), before it is attached and locked.
                Bitmap bmp8 = new Bitmap(StripWidth.v, StripHeight.v, PixelFormat.Format8bppIndexed);
                ColorPalette cp = bmp8.Palette;
                for (int num = 0; num < cp.Entries.Length; num++)
                {
                    cp.Entries[num] = Color.FromArgb(num, num, num);
                }
                bmp8.Palette = cp;
                StripGray8.setBitmap(bmp8);
                StripGray8.lockBits();
                gray8.lockBits();

                // Radii are ordered so the native code gets start no larger than end: start 50 and
                // end 20 become 20 and 50.
                float fInStartR = Ring.start_radius, fInEndR = Ring.end_radius;
                if (fInStartR > fInEndR)
                {
                    float temp = fInStartR;
                    fInStartR = fInEndR;
                    fInEndR = temp;
                }
                // Angles are ordered the same way, and their original order becomes bLeftToRight:
                // StartAngle 90, EndAngle 30 passes 30, 90 and false. The final false keeps
                // bUseCuda off.
                DllInterface.SectorSpreadDll(gray8.data, gray8.width, gray8.stride, gray8.height, StripGray8.data, StripGray8.width, StripGray8.stride, StripGray8.height, (float)Ring.center.x, (float)Ring.center.y, fInStartR, fInEndR, (StartAngle.v < EndAngle.v ? (StartAngle.v) : (EndAngle.v)), (StartAngle.v < EndAngle.v ? (EndAngle.v) : (StartAngle.v)), (StartAngle.v < EndAngle.v), Flip.v, false);
                if (AutoUnlockGray8.v) { gray8.unlockBits(); }
                // The output is always unlocked, while the input stays locked unless
                // AutoUnlockGray8 is set.
                StripGray8.unlockBits();
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Passes Path's vertices to the native routine, which fills a new StripWidth by
        /// StripHeight picture from gray8. Codes: -1 for fewer than two vertices or an exception,
        /// -2 no input, -3 not 8-bit, -4 output size below 1.
        /// </summary>
        public ReturnMessage extract2StripByPath(Picture gray8, out Picture StripGray8, INT StripWidth, INT StripHeight, Path Path, BOOL AutoUnlockGray8)
        {
            StripGray8 = new Picture();

            if (Path.verts.Length < 2)
            {
                return new ReturnMessage("Path verts can not less than 2.", -1);
            }
            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (StripWidth.v < 1 || StripHeight.v < 1)
            {
                return new ReturnMessage("Output bmp size must large than 0.", -4);
            }

            try
            {
                // Vertices are flattened in order to x, y floats, so (1, 2), (3, 4) becomes [1, 2,
                // 3, 4] with a vertex count of 2.
                float[] fVerts = new float[Path.verts.Length * 2];
                for (int num1 = 0; num1 < Path.verts.Length; num1++)
                {
                    fVerts[num1 * 2] = (float)(Path.verts[num1].x);
                    fVerts[num1 * 2 + 1] = (float)(Path.verts[num1].y);
                }

                Bitmap bmp8 = new Bitmap(StripWidth.v, StripHeight.v, PixelFormat.Format8bppIndexed);
                ColorPalette cp = bmp8.Palette;
                for (int num1 = 0; num1 < cp.Entries.Length; num1++)
                {
                    cp.Entries[num1] = Color.FromArgb(num1, num1, num1);
                }
                bmp8.Palette = cp;
                StripGray8.setBitmap(bmp8);

                StripGray8.lockBits();
                gray8.lockBits();
                DllInterface.extract2StripByPathDll(gray8.data, gray8.width, gray8.stride, gray8.height, StripGray8.data, StripGray8.width, StripGray8.stride, StripGray8.height, fVerts, Path.verts.Length);
                if (AutoUnlockGray8.v) { gray8.unlockBits(); }
                StripGray8.unlockBits();
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Runs the native Gray2Frequency routine on a square gray8 whose side is 2^SizeDeg, with
        /// Multiply passed through unchanged. The result is written to a new 8-bit picture of the
        /// same size.
        /// </summary>
        public ReturnMessage Gray2Frequency(Picture gray8, out Picture FrequencyGray8, FLOAT Multiply, INT SizeDeg, BOOL AutoUnlockGray8)
        {
            FrequencyGray8 = new Picture();

            // Side length the input must have, since the native routine gets only SizeDeg and no
            // width or stride. SizeDeg 8 gives 1 << 8 = 256, so gray8 must be 256 by 256, or the
            // method returns -4.
            int nExp = 1 << SizeDeg.v;

            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if (gray8.width != nExp || gray8.height != nExp)
            {
                return new ReturnMessage("Input bmp size is not equal 2^SizeDeg", -4);
            }

            try
            {
                // A grayscale palette is set on this output, as on the strip outputs.
                FrequencyGray8.setBitmap(new Bitmap(gray8.width, gray8.height, PixelFormat.Format8bppIndexed));
                FrequencyGray8.setGrayTable();
                FrequencyGray8.lockBits();
                gray8.lockBits();
                DllInterface.Gray2FrequencyDll(gray8.data, FrequencyGray8.data, Multiply.v, SizeDeg.v);
                if (AutoUnlockGray8.v) { gray8.unlockBits(); }
                FrequencyGray8.unlockBits();
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Rewrites gray8 in place with the native contrast result over Radius; the direction,
        /// bright, dark and combining flags are passed straight through.
        /// </summary>
        public ReturnMessage GrayToContrast(Picture gray8, INT Radius, BOOL Her, BOOL Ver, BOOL Bright, BOOL Dark, BOOL BorderCut, BOOL XYAnd, BOOL AutoUnlockGray8)
        {
            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                gray8.lockBits();
                // This wrapper takes BorderCut before XYAnd but hands them over in the native
                // order, XYAnd then BorderCut, so callers must follow the wrapper's order.
                DllInterface.GrayToContrastDll(gray8.data, gray8.width, gray8.stride, gray8.height, Radius.v, Her.v, Ver.v, Bright.v, Dark.v, XYAnd.v, BorderCut.v);
                if (AutoUnlockGray8.v) { gray8.unlockBits(); }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 16-bit grayscale version of GrayToContrast with the same error codes; here XYAnd and
        /// BorderCut are taken in the native order.
        /// </summary>
        public ReturnMessage Gray16ToContrast(Picture gray16, INT Radius, BOOL Her, BOOL Ver, BOOL Bright, BOOL Dark, BOOL XYAnd, BOOL BorderCut, BOOL AutoUnlockGray16)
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
                DllInterface.Gray16ToContrastDll(gray16.data, gray16.width, gray16.stride, gray16.height, Radius.v, Her.v, Ver.v, Bright.v, Dark.v, XYAnd.v, BorderCut.v);
                if (AutoUnlockGray16.v) { gray16.unlockBits(); }
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }
        #endregion
    }
}
