/*
 * Wraps two native texture routines that work on 8-bit indexed bitmaps. Each public method
 * validates the picture, locks it and passes its raw pixel pointer to PatternProcess.dll, then
 * unlocks it if asked. Both report through ReturnMessage with the same codes: -2 for a missing
 * picture, -3 for the wrong format and -1 for an exception. getTextureDirection returns the float
 * angle produced by the native call. checkHighRepeatPatterFlaw accepts only square power-of-two
 * images and lets the native side write into the pixel buffer, which is marked [Out].
 */
using SysaLix.AlgorithmLib.DataType;
using System;
using System.Runtime.InteropServices;

namespace SysaLix.AlgorithmLib.Library
{
    public class PatternProcess
    {
        public class DllInterface
        {
            [DllImport("PatternProcess.dll", EntryPoint = "getTextureDirection", CallingConvention = CallingConvention.Cdecl)]
            public static extern float getTextureDirectionDll([In] IntPtr puchGray, [In] int nWidth, [In] int nStride, [In] int nHeight, [In] int nRepeatWidth);

            /// <summary>
            /// This routine receives no width, stride or height, only the exponent nSizeDeg. That
            /// is why the managed wrapper insists on a square 2^N image before calling it.
            /// </summary>
            [DllImport("PatternProcess.dll", EntryPoint = "checkHighRepeatPatterFlaw", CallingConvention = CallingConvention.Cdecl)]
            public static extern void checkHighRepeatPatterFlawDll([Out] IntPtr puchGray, [In] int nSizeDeg, [In] float fThresh);
        }

        public ReturnMessage getTextureDirection(Picture gray8, INT RepeatWidth, out FLOAT Angle, BOOL AutoUnlockGray8)
        {
            // Angle is assigned before validation, so every early return leaves the caller a fresh
            // FLOAT.
            Angle = new FLOAT();

            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (gray8.getPixelFormat() != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();

                // RepeatWidth is passed through unchanged; it is not range-checked on the managed
                // side.
                Angle.v = DllInterface.getTextureDirectionDll(gray8.data, gray8.width, gray8.stride, gray8.height, RepeatWidth.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exp)
            {
                return new ReturnMessage(exp.Message, -1);
            }

            return new ReturnMessage();
        }

        public ReturnMessage checkHighRepeatPatterFlaw(Picture gray8, FLOAT Thresh, BOOL AutoUnlockGray8)
        {
            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (gray8.getPixelFormat() != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // A non-square image returns -4, the same code used by the power-of-two check below,
            // so callers cannot tell the two failures apart by code.
            if (gray8.width != gray8.height)
            {
                return new ReturnMessage("Width and height of input bmp must be equal.", -4);
            }

            bool bIs2PowerN = false;
            int nPowerN = 0;

            // Only exponents 2 through 15 are tried, so accepted sides are 4 to 32768 pixels. For
            // example, width 256 matches at i = 8 and sets nPowerN to 8, while width 3 or 65536
            // fails with -4.
            for (int i = 2; i < 16; i++)
            {
                if ((1 << i) == gray8.width)
                {
                    bIs2PowerN = true;
                    nPowerN = i;
                    break;
                }
            }

            if (!bIs2PowerN)
            {
                return new ReturnMessage("Size of input bmp must be 2^N.", -4);
            }

            try
            {
                gray8.lockBits();

                // The exponent nPowerN is passed in place of the width.
                DllInterface.checkHighRepeatPatterFlawDll(gray8.data, nPowerN, Thresh.v);

                // When AutoUnlockGray8 is false, the bitmap stays locked so the caller can read
                // the pixels the native call wrote.
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exp)
            {
                return new ReturnMessage(exp.Message, -1);
            }

            return new ReturnMessage();
        }
    }
}
