/*
 * Runs two native segmentation routines, superpixel and watershed, on an 8-bit indexed grayscale
 * picture. Each method checks the input and the optional mask, and returns a negative code in a
 * ReturnMessage on the first mismatch. It then makes sure the label picture, and the border
 * picture if asked for, match the input's size and format. A picture that matches is reused and
 * one that doesn't is reallocated. Every picture is then locked and its pointer and stride go to
 * the native entry point, and each one is unlocked afterwards only if its auto-unlock flag is set.
 */
using SysaLix.AlgorithmLib.DataType;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SysaLix.AlgorithmLib.Library
{
    public class Segmentation
    {
        #region dll

        /// <summary>
        /// Native entry points in Segmentation.dll use the cdecl convention. Pixel buffers go in as
        /// raw pointers, so each must stay locked for the whole call.
        /// </summary>
        public class DllInterface
        {
            [DllImport("Segmentation.dll", EntryPoint = "doWatershed", CallingConvention = CallingConvention.Cdecl)]
            public static extern void doWatershedDll(IntPtr puchGray, IntPtr puchBorder, IntPtr pnAreaFlag, int nWidth, int nHeight, int nStrideGray, int nStrideFlag, int nNewAreaThreshold, int nStep, int nMinSeedSize, int nStopThreshold, IntPtr puchMask);

            [DllImport("Segmentation.dll", EntryPoint = "SuperPixel", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SuperPixelDll(IntPtr puchGray, IntPtr puchBorderGray, IntPtr pnFlag, int nWidth, int nHeight, int nStrideGray, int nStrideFlag, int nSuperPixelNum, float fGrayPrivilege, int nItrNum, int nPostProcess, IntPtr puchMask);
        }

        #endregion

        #region arithmetic
        /// <summary>
        /// Labels Gray8 into superpixels, writing labels into a 32-bit ARGB picture and, when
        /// OutputBorder is set, a border map into an 8-bit picture. Error codes: -2 no input, -3
        /// input not 8-bit, -4 mask not 8-bit, -5 mask size differs, -1 any exception thrown inside
        /// the try.
        /// </summary>
        public ReturnMessage SuperPixel(Picture Gray8, ref Picture Border8, ref Picture Flag32, Picture Mask8, INT SuperPixelNum, FLOAT GrayPrivilege, INT ItrNum, INT PostProcess, BOOL OutputBorder, BOOL AutoUnlockGray8, BOOL AutoUnlockBorder8, BOOL AutoUnlockFlag32, BOOL AutoUnlockMask8)
        {
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            // A null or empty mask is allowed and means no mask; only a mask that is present must
            // match Gray8's format and size.
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Gray8.width || Mask8.height != Gray8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                if (Flag32 == null)
                {
                    Flag32 = new Picture();
                }
                // An existing label picture is kept only if it already has Gray8's width, height
                // and 32-bit ARGB format. Since Flag32 is passed by ref, passing the same Picture
                // on repeated calls reuses its bitmap.
                if (!Flag32.IsNull())
                {
                    if (Flag32.width != Gray8.width || Flag32.height != Gray8.height || Flag32.getPixelFormat() != PixelFormat.Format32bppArgb)
                    {
                        Flag32.destroyBmp();
                    }
                }
                if (Flag32.IsNull())
                {
                    Bitmap bmp32 = new Bitmap(Gray8.width, Gray8.height, PixelFormat.Format32bppArgb);
                    Flag32.setBitmap(bmp32);
                }

                if (Border8 == null)
                {
                    Border8 = new Picture();
                }
                // The border picture follows the same reuse rule as the label picture, with 8-bit
                // indexed format, but only when OutputBorder is set.
                if (OutputBorder.v)
                {
                    if (!Border8.IsNull())
                    {
                        if (Border8.width != Gray8.width || Border8.height != Gray8.height || Border8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                        {
                            Border8.destroyBmp();
                        }
                    }
                    if (Border8.IsNull())
                    {
                        Bitmap bmp8 = new Bitmap(Gray8.width, Gray8.height, PixelFormat.Format8bppIndexed);
                        ColorPalette cp = bmp8.Palette;
                        // A new 8-bit bitmap gets a gray ramp palette, entry num set to (num, num,
                        // num), so entry 200 shows as RGB(200, 200, 200) and stored values read
                        // directly as gray levels.
                        for (int num = 0; num < cp.Entries.Length; num++)
                        {
                            cp.Entries[num] = Color.FromArgb(num, num, num);
                        }
                        bmp8.Palette = cp;

                        Border8.setBitmap(bmp8);
                    }
                }
                else
                {
                    Border8.destroyBmp();
                }

                // The pictures are locked before the native call, which reads their data pointers
                // and strides; the mask is locked later, and only when one is present.
                Border8.lockBits();
                Gray8.lockBits();
                Flag32.lockBits();

                if (Mask8 == null || Mask8.IsNull())
                {
                    // Only Gray8's stride is passed for the 8-bit buffers, so border and mask rows
                    // must line up with Gray8's; the size and format checks above make sure of
                    // that. IntPtr.Zero is passed when there is no mask.
                    DllInterface.SuperPixelDll(Gray8.data, Border8.data, Flag32.data, Gray8.width, Gray8.height, Gray8.stride, Flag32.stride, SuperPixelNum.v, GrayPrivilege.v, ItrNum.v, PostProcess.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.SuperPixelDll(Gray8.data, Border8.data, Flag32.data, Gray8.width, Gray8.height, Gray8.stride, Flag32.stride, SuperPixelNum.v, GrayPrivilege.v, ItrNum.v, PostProcess.v, Mask8.data);
                }

                // Each picture is unlocked only when its flag is set. A picture left locked is the
                // caller's to unlock, and its buffer can feed a later native call without
                // relocking.
                if (AutoUnlockGray8.v) { Gray8.unlockBits(); }
                if (AutoUnlockBorder8.v) { Border8.unlockBits(); }
                if (AutoUnlockFlag32.v) { Flag32.unlockBits(); }
                if (AutoUnlockMask8.v && Mask8 != null) { Mask8.unlockBits(); }
            }
            catch (Exception ex)
            {
                // Any exception from allocation, locking or the native call becomes code -1 with
                // the exception's message. Pictures locked before the throw are not unlocked here.
                return new ReturnMessage(ex.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Watershed version of SuperPixel with the same checks, error codes, picture reuse and
        /// locking. Labels go into a 16-bit grayscale picture instead of 32-bit ARGB, and the
        /// native call takes a new-area threshold, step, minimum seed size and stop threshold.
        /// </summary>
        public ReturnMessage doWatershed(Picture Gray8, ref Picture Border8, ref Picture Flag16, Picture Mask8,  INT NewAreaThreshold, INT Step, INT MinSeedSize, INT StopThreshold, BOOL OutputBorder, BOOL AutoUnlockGray8, BOOL AutoUnlockBorder8, BOOL AutoUnlockFlag16, BOOL AutoUnlockMask8)
        {
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Gray8.width || Mask8.height != Gray8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                if (Flag16 == null)
                {
                    Flag16 = new Picture();
                }
                if (!Flag16.IsNull())
                {
                    // A label picture is reused only at Gray8's size in 16-bit grayscale format.
                    // Anything else is destroyed and reallocated, including a 32-bit label picture
                    // left over from SuperPixel.
                    if (Flag16.width != Gray8.width || Flag16.height != Gray8.height || Flag16.getPixelFormat() != PixelFormat.Format16bppGrayScale)
                    {
                        Flag16.destroyBmp();
                    }
                }
                if (Flag16.IsNull())
                {
                    Bitmap bmp16 = new Bitmap(Gray8.width, Gray8.height, PixelFormat.Format16bppGrayScale);
                    Flag16.setBitmap(bmp16);
                }

                if (Border8 == null)
                {
                    Border8 = new Picture();
                }
                if (OutputBorder.v)
                {
                    if (!Border8.IsNull())
                    {
                        if (Border8.width != Gray8.width || Border8.height != Gray8.height || Border8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                        {
                            Border8.destroyBmp();
                        }
                    }
                    if (Border8.IsNull())
                    {
                        Bitmap bmp8 = new Bitmap(Gray8.width, Gray8.height, PixelFormat.Format8bppIndexed);
                        ColorPalette cp = bmp8.Palette;
                        for (int num = 0; num < cp.Entries.Length; num++)
                        {
                            cp.Entries[num] = Color.FromArgb(num, num, num);
                        }
                        bmp8.Palette = cp;

                        Border8.setBitmap(bmp8);
                    }
                }
                else
                {
                    Border8.destroyBmp();
                }

                Border8.lockBits();
                Gray8.lockBits();
                Flag16.lockBits();

                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.doWatershedDll(Gray8.data, Border8.data, Flag16.data, Gray8.width, Gray8.height, Gray8.stride, Flag16.stride, NewAreaThreshold.v, Step.v, MinSeedSize.v, StopThreshold.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.doWatershedDll(Gray8.data, Border8.data, Flag16.data, Gray8.width, Gray8.height, Gray8.stride, Flag16.stride, NewAreaThreshold.v, Step.v, MinSeedSize.v, StopThreshold.v, Mask8.data);
                }

                if (AutoUnlockGray8.v) { Gray8.unlockBits(); }
                if (AutoUnlockBorder8.v) { Border8.unlockBits(); }
                if (AutoUnlockFlag16.v) { Flag16.unlockBits(); }
                if (AutoUnlockMask8.v && Mask8 != null) { Mask8.unlockBits(); }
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
