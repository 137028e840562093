/*
 * Converts YUV, Bayer, 8-bit, 16-bit gray and 24-bit colour image data by calling a native
 * library, and saves and loads headerless raw pixel files. Most operations come in pairs. A
 * pointer overload forwards the caller's buffers and sizes unchanged. A Bitmap overload checks the
 * pixel format, allocates any output, locks bits, passes Scan0 and usually the stride, unlocks,
 * and gives 8-bit outputs a gray ramp palette. The Save methods write packed rows plus a ".info"
 * side file holding "width,height", which the Load methods parse before reading pixels. One shared
 * instance carries LastError, which the ref getChannel overload and the Load methods set on
 * failure.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace PictureFormatTransformCaller
{
    /// <summary>
    /// Apart from LastError, the class keeps no state between calls. Each method reads only its
    /// arguments and returns its result through the return value, an out or ref parameter, or the
    /// buffer it was given.
    /// </summary>
    public class PictureFormatTransform
    {
        //实现Bitmap克隆所用到的函数
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")]
        private static extern void CopyMemory(IntPtr Destination, IntPtr Source, [MarshalAs(UnmanagedType.U4)] int Length);

        /// <summary>
        /// Every entry point uses cdecl, so the caller clears the stack; a mismatch here would
        /// corrupt the stack on each call.
        /// </summary>
        public class DllInterface
        {
            [DllImport("ntdll.dll", SetLastError = false)]
            public static extern IntPtr memcpy(IntPtr dest, IntPtr src, uint _Size);

            /// <summary>
            /// nType receives the int value of a YUV422_Type member. Only nWidth and nHeight
            /// describe the buffers; no row length is passed for either one.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "YUV422Packed_To_DIB", CallingConvention = CallingConvention.Cdecl)]
            public static extern void YUV422Packed_To_DIBDll(int nType, IntPtr puchYUV, IntPtr puchDIB, int nWidth, int nHeight);

            /// <summary>
            /// Every bool parameter in this class is marshalled as I1, one byte, instead of the
            /// P/Invoke default four-byte Win32 BOOL, so true crosses as the single byte 1.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "YUV422Packed_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void YUV422Packed_To_Gray8Dll([MarshalAs(UnmanagedType.I1)]Boolean bGrayAligned, int nType, IntPtr puchYUV, IntPtr puchGray, int nWidth, int nHeight);


            /// <summary>
            /// Same argument shape as the packed YUV422 entry point, but nType carries a
            /// YUV420_Type value, 0 or 1.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "YUV420SP_To_DIB", CallingConvention = CallingConvention.Cdecl)]
            public static extern void YUV420SP_To_DIBDll(int nType, IntPtr puchYUV, IntPtr puchDIB, int nWidth, int nHeight);

            /// <summary>
            /// Takes the aligned flag first, like the other routines with 8-bit output; the Bitmap
            /// overload always passes true for it.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "YUV420SP_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void YUV420SP_To_Gray8Dll([MarshalAs(UnmanagedType.I1)]Boolean bGrayAligned, int nType, IntPtr puchYUV, IntPtr puchGray, int nWidth, int nHeight);
            
            /// <summary>
            /// Converts between a 24-bit buffer and an 8-bit buffer using only width and height,
            /// with bGrayAligned as the only row-layout argument.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "DIB_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void DIB_To_Gray8Dll([MarshalAs(UnmanagedType.I1)]Boolean bGrayAligned, IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight);

            /// <summary>
            /// Mirror of DIB_To_Gray8 with the buffer order reversed: the gray source comes first
            /// and the 24-bit destination second.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray8_To_DIB", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray8_To_DIBDll([MarshalAs(UnmanagedType.I1)]Boolean bGrayAligned, IntPtr puchGray, IntPtr puchDIB, int nWidth, int nHeight);

            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray8_To_Gray8Aligned", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray8_To_Gray8AlignedDll(IntPtr puchGray, IntPtr puchGrayAligned, int nWidth, int nHeight);

            /// <summary>
            /// Takes the same two kinds of pointer as Gray8_To_Gray8Aligned but the other way
            /// round, aligned source first. Swapping the two IntPtr arguments still compiles.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray8Aligned_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray8Aligned_To_Gray8Dll(IntPtr puchGrayAligned, IntPtr puchGray, int nWidth, int nHeight);

            /// <summary>
            /// Works in place on a single 24-bit buffer; there is no output pointer.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "Exg_RB", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Exg_RBDll(IntPtr puchDIB, int nWidth, int nHeight);

            /// <summary>
            /// Unlike the YUV routines, this takes separate bytes-per-line values for the raw input
            /// and the gray output, so padded rows on either side can be described.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "BayerToGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern void BayerToGrayDll(int nType, IntPtr puchRAW, int nBytesPerLine, IntPtr puchGray, int nBytesPerLineGray, int nWidth, int nHeight, float fGamma);

            /// <summary>
            /// Same arguments as BayerToGray up to nHeight, with the gamma replaced by four
            /// one-byte flags.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "BayerToGrayExt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void BayerToGrayExtDll(int nType, IntPtr puchRAW, int nBytesPerLine, IntPtr puchGray, int nBytesPerLineGray, int nWidth, int nHeight,
                                                        [MarshalAs(UnmanagedType.I1)]Boolean bUseR, [MarshalAs(UnmanagedType.I1)]Boolean bUseG, [MarshalAs(UnmanagedType.I1)]Boolean bUseB, [MarshalAs(UnmanagedType.I1)]Boolean bAddOrAvg);

            /// <summary>
            /// The six trailing floats are positional: gamma R, G, B, then white balance R, G, B. A
            /// call that swaps two of them compiles silently.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "BayerToColor24", CallingConvention = CallingConvention.Cdecl)]
            public static extern void BayerToColor24Dll(int nType, [MarshalAs(UnmanagedType.I1)]Boolean bRGB, IntPtr puchRAW, int nBytesPerLine, IntPtr puchDIB, int nBytesPerLineDIB, int nWidth, int nHeight,
                                                        float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB);

            /// <summary>
            /// The flip routines take width, stride and height in that order. FlipBmp fills all
            /// three from one BitmapData, so they always describe the same locked bitmap.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "FlipGray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void FlipGray8Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                [MarshalAs(UnmanagedType.I1)]Boolean bFlipH, [MarshalAs(UnmanagedType.I1)]Boolean bFlipV);

            [DllImport("PictureFormatTransform.dll", EntryPoint = "FlipGray16", CallingConvention = CallingConvention.Cdecl)]
            public static extern void FlipGray16Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                [MarshalAs(UnmanagedType.I1)]Boolean bFlipH, [MarshalAs(UnmanagedType.I1)]Boolean bFlipV);

            [DllImport("PictureFormatTransform.dll", EntryPoint = "FlipDIB", CallingConvention = CallingConvention.Cdecl)]
            public static extern void FlipDIBDll(IntPtr puchDIB, int nWidth, int nStride, int nHeight,
                [MarshalAs(UnmanagedType.I1)]Boolean bFlipH, [MarshalAs(UnmanagedType.I1)]Boolean bFlipV);

            /// <summary>
            /// The Gray*_To_Gray8 routines put both strides before the size: source stride,
            /// destination stride, width, height. getChannel puts width and height first. All four
            /// are ints, so a swapped order compiles without complaint.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray10_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray10_To_Gray8Dll(IntPtr puchGray16, IntPtr puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight);

            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray12_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray12_To_Gray8Dll(IntPtr puchGray16, IntPtr puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight);

            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray16_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16_To_Gray8Dll(IntPtr puchGray16, IntPtr puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight);

            /// <summary>
            /// Strides come before size here too, and fBlackCut and fWhiteCut follow the height.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray16ToGray8Histogram", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray16ToGray8HistogramDll(IntPtr puchGray16, IntPtr puchGray8, int nStride16, int nStride8, int nWidth, int nHeight, float fBlackCut, float fWhiteCut);

            /// <summary>
            /// Works in place on one 16-bit buffer, with the stride before width and height and no
            /// output pointer.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray10_To_Gray16", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray10_To_Gray16Dll(IntPtr puchGray16, int nBytesPerLineGray16, int nWidth, int nHeight);

            [DllImport("PictureFormatTransform.dll", EntryPoint = "Gray12_To_Gray16", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Gray12_To_Gray16Dll(IntPtr puchGray16, int nBytesPerLineGray16, int nWidth, int nHeight);

            /// <summary>
            /// Width and height come before the two strides here, and nBGR is last.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "getChannel", CallingConvention = CallingConvention.Cdecl)]
            public static extern void getChannelDll(IntPtr puchDIB, IntPtr puchChannelGray, int nWidth, int nHeight, int nStrideDIB, int nStrideGray, int nBGR);

            /// <summary>
            /// The three channel pointers, in B, G, R order, share the single nStrideGray, so all
            /// three channel buffers must use the same row length.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "fromChannel", CallingConvention = CallingConvention.Cdecl)]
            public static extern void fromChannelDll(IntPtr puchDIB, IntPtr puchChannelB, IntPtr puchChannelG, IntPtr puchChannelR, int nWidth, int nHeight, int nStrideDIB, int nStrideGray);

            /// <summary>
            /// Works in place on one buffer, with width, stride and height ordered as in the flip
            /// routines and Ratio last.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "hightenGray16", CallingConvention = CallingConvention.Cdecl)]
            public static extern void hightenGray16Dll(IntPtr puchGray16, int nWidth, int nStride, int nHeight,float Ratio);

            /// <summary>
            /// These two are the only entry points that return a value. The int comes back directly
            /// with no error signal, and the wrappers pass it on unchanged.
            /// </summary>
            [DllImport("PictureFormatTransform.dll", EntryPoint = "AverageGray16", CallingConvention = CallingConvention.Cdecl)]
            public static extern int AverageGray16Dll(IntPtr puchGray16, int nWidth, int nStride, int nHeight);

            [DllImport("PictureFormatTransform.dll", EntryPoint = "AverageGray8", CallingConvention = CallingConvention.Cdecl)]
            public static extern int AverageGray8Dll(IntPtr puchGray16, int nWidth, int nStride, int nHeight);
        }

        //Yuv422存储格式
        public enum YUV422_Type
        {
            /// <summary>
            /// Declaration order fixes each member's int (YUYV 0, YVYU 1, VYUY 2, UYVY 3). That int
            /// is what the wrappers send as nType, so reordering or inserting members changes the
            /// value the native side receives.
            /// </summary>
            YUYV,
            YVYU,
            VYUY,
            UYVY,

        }
        //Yuv420存储格式
        public enum YUV420_Type
        {
            /// <summary>
            /// UV is 0 and VU is 1 by declaration order. These ints reach the native nType
            /// argument, so the order is part of the contract with the library.
            /// </summary>
            UV,
            VU,
        }
        //Bayer格式
        public enum BayerType
        {
            /// <summary>
            /// BGGR is 0, RGGB 1, GRBG 2 and GBRG 3 by declaration order. Each Bayer wrapper casts
            /// the member to int for nType, so reordering changes what the native side receives.
            /// </summary>
            BGGR,
            RGGB,
            GRBG,
            GBRG,
        }

        //错误
        public string LastError { get; set; } = "";

        /// <summary>
        /// One shared instance is created eagerly; LastError lives on it, so calls from any callers
        /// overwrite each other's error text.
        /// </summary>
        private static PictureFormatTransform s_pcThis = new PictureFormatTransform();
        /// <summary>
        /// The only constructor is private, so s_pcThis, built by the static field initializer, is
        /// the one instance callers can reach.
        /// </summary>
        private PictureFormatTransform()
        {
        }
        public static PictureFormatTransform Instance
        {
            // Returns the same object on every call. There is no lazy creation, because the
            // instance already exists once the type is initialized.
            get { return s_pcThis; }
        }

        /*****************************************************YUV422**********************************************/

        public void YUV422Packed_To_DIB(YUV422_Type enumType, IntPtr puchYUV, IntPtr puchDIB, int nWidth, int nHeight)
        {
            // Pointer overloads like this one forward the caller's buffers untouched. The caller
            // owns both blocks, must size puchDIB for the 24-bit output, and gets no format or
            // size check here.
            DllInterface.YUV422Packed_To_DIBDll((int)enumType, puchYUV, puchDIB, nWidth, nHeight);
        }

        /// <summary>
        /// Creates the 24-bit output itself, locks all of it, lets the native routine write through
        /// Scan0, then unlocks it and returns it. The caller owns and must dispose the returned
        /// bitmap.
        /// </summary>
        public Bitmap YUV422Packed_To_DIB(YUV422_Type enumType, IntPtr puchYUV, int nWidth, int nHeight)
        {
            Bitmap DIB = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
            BitmapData BmpData = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                                 ImageLockMode.ReadWrite,
                                                 DIB.PixelFormat);
            // No stride goes to the native call, only nWidth and nHeight. GDI+ rounds each 24-bit
            // row up to a multiple of four bytes: nWidth 10 gives 30 pixel bytes in a 32-byte
            // stride, while nWidth 4 gives 12 bytes with no padding.
            DllInterface.YUV422Packed_To_DIBDll((int)enumType, puchYUV, BmpData.Scan0, nWidth, nHeight);
            // UnlockBits ends direct access to the pixel memory. The bitmap is handed back only
            // after this, so the caller never receives a locked bitmap.
            DIB.UnlockBits(BmpData);

            return DIB;
        }

        /// <summary>
        /// The caller chooses the aligned flag here; the Bitmap overload below fixes it to true.
        /// </summary>
        public void YUV422Packed_To_Gray8(bool bGrayAligned, YUV422_Type enumType, IntPtr puchYUV, IntPtr puchGray, int nWidth, int nHeight)
        {
            DllInterface.YUV422Packed_To_Gray8Dll(bGrayAligned, (int)enumType, puchYUV, puchGray, nWidth, nHeight);
        }

        public Bitmap YUV422Packed_To_Gray8(YUV422_Type enumType, IntPtr puchYUV, int nWidth, int nHeight)
        {
            // An 8-bit indexed bitmap holds one byte per pixel, and each byte reads as a gray
            // level once the palette is replaced below.
            Bitmap Gray8 = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed);
            BitmapData BmpData = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                 ImageLockMode.ReadWrite,
                                                 Gray8.PixelFormat);

            // The Bitmap overloads always pass true for the aligned flag, because GDI+ rows are
            // padded to a multiple of four bytes.
            DllInterface.YUV422Packed_To_Gray8Dll(true, (int)enumType, puchYUV, BmpData.Scan0, nWidth, nHeight);

            Gray8.UnlockBits(BmpData);

            // The 8bpp bitmap's default palette is not a gray ramp, so entry i is set to (i,i,i)
            // to make each byte show as its own gray level. This is done after UnlockBits because
            // the palette cannot be set while the bits are locked.
            ColorPalette pal = Gray8.Palette;
            for (int i = 0; i < pal.Entries.Length; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }
            // Palette returns a copy of the bitmap's palette, so the edited entries take effect
            // only once the copy is assigned back here.
            Gray8.Palette = pal;

            return Gray8;
        }

        /*****************************************************YUV420SP**********************************************/

        public void YUV420SP_To_DIB(YUV420_Type enumType, IntPtr puchYUV, IntPtr puchDIB, int nWidth, int nHeight)
        {
            // Forwards to the YUV420 routine with the caller's buffers and sizes unchanged.
            DllInterface.YUV420SP_To_DIBDll((int)enumType, puchYUV, puchDIB, nWidth, nHeight);
        }

        /// <summary>
        /// Same steps as the YUV422 Bitmap overload: allocate a 24-bit bitmap, lock it, convert
        /// into Scan0, unlock it and return it.
        /// </summary>
        public Bitmap YUV420SP_To_DIB(YUV420_Type enumType, IntPtr puchYUV, int nWidth, int nHeight)
        {
            Bitmap DIB = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
            BitmapData BmpData = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                                 ImageLockMode.ReadWrite,
                                                 DIB.PixelFormat);
            // As on the YUV422 path, only width and height cross to the native side; the padded
            // 24-bit stride is not passed.
            DllInterface.YUV420SP_To_DIBDll((int)enumType, puchYUV, BmpData.Scan0, nWidth, nHeight);
            DIB.UnlockBits(BmpData);

            return DIB;
        }

        public void YUV420SP_To_Gray8(bool bGrayAligned, YUV420_Type enumType, IntPtr puchYUV, IntPtr puchGray, int nWidth, int nHeight)
        {
            DllInterface.YUV420SP_To_Gray8Dll(bGrayAligned, (int)enumType, puchYUV, puchGray, nWidth, nHeight);
        }

        /// <summary>
        /// Builds an 8-bit gray bitmap from YUV420 data, using the same lock, convert, unlock and
        /// palette sequence as YUV422Packed_To_Gray8.
        /// </summary>
        public Bitmap YUV420SP_To_Gray8(YUV420_Type enumType, IntPtr puchYUV, int nWidth, int nHeight)
        {
            Bitmap Gray8 = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed);
            BitmapData BmpData = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                 ImageLockMode.ReadWrite,
                                                 Gray8.PixelFormat);

            DllInterface.YUV420SP_To_Gray8Dll(true, (int)enumType, puchYUV, BmpData.Scan0, nWidth, nHeight);

            Gray8.UnlockBits(BmpData);

            ColorPalette pal = Gray8.Palette;
            // An 8-bit palette has 256 entries, so i runs from 0 to 255 and stays inside
            // Color.FromArgb's 0–255 range for each component. This overload sets alpha to 255.
            for (int i = 0; i < pal.Entries.Length; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }
            Gray8.Palette = pal;

            return Gray8;
        }

        /*****************************************************RGB24**********************************************/

        public void DIB_To_Gray8(bool bGrayAligned, IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight)
        {
            // Forwards the caller's aligned flag and both buffers without checks.
            DllInterface.DIB_To_Gray8Dll(bGrayAligned, puchDIB, puchGray, nWidth, nHeight);
        }

        /// <summary>
        /// Returns null when the source is not 24-bit RGB; no LastError is set in that case.
        /// </summary>
        public Bitmap DIB_To_Gray8(Bitmap DIB)
        {
            // Stays null unless the format check passes, so null is what the caller gets for any
            // other source format.
            Bitmap Gray8 = null;

            if (DIB.PixelFormat == PixelFormat.Format24bppRgb)
            {
                Gray8 = new Bitmap(DIB.Width, DIB.Height, PixelFormat.Format8bppIndexed);
                // The source is locked ReadWrite even though it is only read, and it stays locked
                // until the native call returns.
                BitmapData BmpData_In = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                                     ImageLockMode.ReadWrite,
                                                     DIB.PixelFormat);
                BitmapData BmpData_Out = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Gray8.PixelFormat);
                // Width and height come from the source bitmap; stride is never passed, so the
                // native side must work out the padded row length itself from the aligned flag.
                DllInterface.DIB_To_Gray8Dll(true, BmpData_In.Scan0, BmpData_Out.Scan0, DIB.Width, DIB.Height);
                // Both locks are released here; the source bitmap goes back to the caller as the
                // same object.
                DIB.UnlockBits(BmpData_In);
                Gray8.UnlockBits(BmpData_Out);

                ColorPalette pal = Gray8.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                Gray8.Palette = pal;
            }

            return Gray8;
        }

        public void Gray8_To_DIB(bool bGrayAligned, IntPtr puchGray, IntPtr puchDIB, int nWidth, int nHeight)
        {
            // Forwards the gray buffer first and the 24-bit buffer second, with the caller's
            // aligned flag.
            DllInterface.Gray8_To_DIBDll(bGrayAligned, puchGray, puchDIB, nWidth, nHeight);
        }

        /// <summary>
        /// Returns null unless the input is 8-bit indexed. The input's palette is ignored; the byte
        /// values are taken as gray levels.
        /// </summary>
        public Bitmap Gray8_To_DIB(Bitmap Gray8)
        {
            Bitmap DIB = null;

            if (Gray8.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // The 24-bit output has no palette, so unlike the gray outputs nothing is set
                // after unlocking.
                DIB = new Bitmap(Gray8.Width, Gray8.Height, PixelFormat.Format24bppRgb);
                BitmapData BmpData_In = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                       ImageLockMode.ReadWrite,
                                                       Gray8.PixelFormat);
                BitmapData BmpData_Out = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                                      ImageLockMode.ReadWrite,
                                                      DIB.PixelFormat);
                // Width and height come from the source. The output was created with the same
                // values, so both locked regions cover the same pixel grid.
                DllInterface.Gray8_To_DIBDll(true, BmpData_In.Scan0, BmpData_Out.Scan0, Gray8.Width, Gray8.Height);
                Gray8.UnlockBits(BmpData_In);
                DIB.UnlockBits(BmpData_Out);
            }

            return DIB;
        }

        public void Gray8_To_Gray8Aligned(IntPtr puchGray, IntPtr puchGrayAligned, int nWidth, int nHeight)
        {
            DllInterface.Gray8_To_Gray8AlignedDll(puchGray, puchGrayAligned, nWidth, nHeight);
        }

        /// <summary>
        /// The source buffer is taken as unpadded, nWidth bytes per row, and the output gets GDI+
        /// four-byte row alignment.
        /// </summary>
        public Bitmap Gray8_To_Gray8Aligned(IntPtr puchGray8, int nWidth, int nHeight)
        {
            // The output bitmap is made from nWidth and nHeight, so its locked stride is the
            // four-byte-rounded row length the native routine writes into.
            Bitmap Gray8Aligned = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed);
            BitmapData BmpData_Out = Gray8Aligned.LockBits(new Rectangle(0, 0, Gray8Aligned.Width, Gray8Aligned.Height),
                                                    ImageLockMode.ReadWrite,
                                                    Gray8Aligned.PixelFormat);

            // Only the source pointer comes from the caller. For nWidth 101 the source rows are
            // 101 bytes apart and the destination rows 104 bytes apart, the stride GDI+ gives this
            // bitmap.
            DllInterface.Gray8_To_Gray8AlignedDll(puchGray8, BmpData_Out.Scan0, nWidth, nHeight);
            Gray8Aligned.UnlockBits(BmpData_Out);

            ColorPalette pal = Gray8Aligned.Palette;
            for (int i = 0; i < pal.Entries.Length; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }
            Gray8Aligned.Palette = pal;

            return Gray8Aligned;
        }

        public void Gray8Aligned_To_Gray8(IntPtr puchGrayAligned, IntPtr puchGray, int nWidth, int nHeight)
        {
            // There is no output allocation here; the caller supplies both blocks and their sizes.
            DllInterface.Gray8Aligned_To_Gray8Dll(puchGrayAligned, puchGray, nWidth, nHeight);
        }

        public void Exg_RB(IntPtr puchDIB, int nWidth, int nHeight)
        {
            // Changes the caller's buffer in place; there is no separate output.
            DllInterface.Exg_RBDll(puchDIB, nWidth, nHeight);
        }
        /// <summary>
        /// Swaps the R and B bytes in place; bitmaps that are not 24-bit are left alone without any
        /// error.
        /// </summary>
        public void Exg_RB(Bitmap DIB)
        {
            // Only 24-bit bitmaps are touched. The bitmap is locked, changed through Scan0 and
            // unlocked, and the caller keeps the same object.
            if (DIB.PixelFormat == PixelFormat.Format24bppRgb)
            {
                BitmapData BmpData_In = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                                     ImageLockMode.ReadWrite,
                                                     DIB.PixelFormat);
                // Width and height are passed, but not the stride.
                DllInterface.Exg_RBDll(BmpData_In.Scan0, DIB.Width, DIB.Height);
                DIB.UnlockBits(BmpData_In);
            }
        }

        /*****************************************************Bayer**********************************************/

        public void BayerToGray(BayerType enumType, IntPtr puchRAW, int nBytesPerLine, IntPtr puchGray, int nBytesPerLineGray,
                                          int nWidth, int nHeight, float fGamma)
        {
            // Forwards both bytes-per-line values, so the caller can describe padded rows in
            // either buffer.
            DllInterface.BayerToGrayDll((int)enumType, puchRAW, nBytesPerLine, puchGray, nBytesPerLineGray, nWidth, nHeight, fGamma);
        }

        /// <summary>
        /// The raw Bayer mosaic must come in as 8-bit indexed, one byte per sensor pixel; any other
        /// format gives null.
        /// </summary>
        public Bitmap BayerToGray(BayerType enumType, Bitmap RAW8, float fGamma)
        {
            Bitmap Gray8 = null;

            // The format test is the only input check; width, height and strides all come from the
            // locked bitmaps.
            if (RAW8.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // The output has the raw mosaic's width and height: one gray byte per sensor
                // pixel.
                Gray8 = new Bitmap(RAW8.Width, RAW8.Height, PixelFormat.Format8bppIndexed);
                BitmapData BmpData_In = RAW8.LockBits(new Rectangle(0, 0, RAW8.Width, RAW8.Height),
                                                      ImageLockMode.ReadWrite,
                                                      RAW8.PixelFormat);
                BitmapData BmpData_Out = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Gray8.PixelFormat);
                // Real strides from LockBits are passed, so padded rows in either bitmap are
                // handled by the native side.
                DllInterface.BayerToGrayDll((int)enumType, BmpData_In.Scan0, BmpData_In.Stride, BmpData_Out.Scan0, BmpData_Out.Stride, RAW8.Width, RAW8.Height, fGamma);
                // Unlocked in lock order. This method's own code does not change the raw input.
                RAW8.UnlockBits(BmpData_In);
                Gray8.UnlockBits(BmpData_Out);

                ColorPalette pal = Gray8.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                // The gray ramp makes the output's byte values display as their own gray levels,
                // as with the other 8-bit outputs.
                Gray8.Palette = pal;
            }

            return Gray8;
        }

        public void BayerToGrayExt(BayerType enumType, IntPtr puchRAW, int nBytesPerLine, IntPtr puchGray, int nBytesPerLineGray,
                                    int nWidth, int nHeight, bool UseR, bool UseG, bool UseB, bool AddOrAvg)
        {
            // Forwards the four flags as one-byte bools in the order R, G, B, then AddOrAvg.
            DllInterface.BayerToGrayExtDll((int)enumType, puchRAW, nBytesPerLine, puchGray, nBytesPerLineGray, nWidth, nHeight, UseR, UseG, UseB, AddOrAvg);
        }

        /// <summary>
        /// Same allocation, locking and palette steps as BayerToGray. Only the native call differs:
        /// it takes channel flags where BayerToGray takes a gamma.
        /// </summary>
        public Bitmap BayerToGrayExt(BayerType enumType, Bitmap RAW8, bool UseR, bool UseG, bool UseB, bool AddOrAvg)
        {
            Bitmap Gray8 = null;

            if (RAW8.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                Gray8 = new Bitmap(RAW8.Width, RAW8.Height, PixelFormat.Format8bppIndexed);
                BitmapData BmpData_In = RAW8.LockBits(new Rectangle(0, 0, RAW8.Width, RAW8.Height),
                                                      ImageLockMode.ReadWrite,
                                                      RAW8.PixelFormat);
                BitmapData BmpData_Out = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Gray8.PixelFormat);
                DllInterface.BayerToGrayExtDll((int)enumType, BmpData_In.Scan0, BmpData_In.Stride, BmpData_Out.Scan0, BmpData_Out.Stride, RAW8.Width, RAW8.Height, UseR, UseG, UseB, AddOrAvg);
                RAW8.UnlockBits(BmpData_In);
                Gray8.UnlockBits(BmpData_Out);

                ColorPalette pal = Gray8.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                Gray8.Palette = pal;
            }

            return Gray8;
        }

        public void BayerToColor24(BayerType enumType, bool bRGB, IntPtr puchRAW, int nBytesPerLine, IntPtr puchDIB, int nBytesPerLineDIB, int nWidth, int nHeight,
                                        float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB)
        {
            // All fourteen arguments are forwarded in declaration order; the pointer overload does
            // no format or size check.
            DllInterface.BayerToColor24Dll((int)enumType, bRGB, puchRAW, nBytesPerLine, puchDIB, nBytesPerLineDIB, nWidth, nHeight, fGammaR, fGammaG, fGammaB, fWBR, fWBG, fWBB);
        }

        /// <summary>
        /// Returns null unless the input is 8-bit indexed. The bRGB flag is passed straight through
        /// to the native call.
        /// </summary>
        public Bitmap BayerToColor24(BayerType enumType, bool bRGB, Bitmap RAW8, float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB)
        {
            Bitmap Color24 = null;

            if (RAW8.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // The colour output is 24-bit and carries no palette, so nothing is set after
                // unlocking.
                Color24 = new Bitmap(RAW8.Width, RAW8.Height, PixelFormat.Format24bppRgb);
                BitmapData BmpData_In = RAW8.LockBits(new Rectangle(0, 0, RAW8.Width, RAW8.Height),
                                                      ImageLockMode.ReadWrite,
                                                      RAW8.PixelFormat);
                BitmapData BmpData_Out = Color24.LockBits(new Rectangle(0, 0, Color24.Width, Color24.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Color24.PixelFormat);
                // Both real strides are passed. For a RAW8 width of 101, the input stride is 104
                // bytes, and the 24-bit output stride is 304, which is 303 pixel bytes rounded up
                // to a multiple of four.
                DllInterface.BayerToColor24Dll((int)enumType, bRGB, BmpData_In.Scan0, BmpData_In.Stride, BmpData_Out.Scan0, BmpData_Out.Stride,
                                    RAW8.Width, RAW8.Height, fGammaR, fGammaG, fGammaB, fWBR, fWBG, fWBB);
                RAW8.UnlockBits(BmpData_In);
                Color24.UnlockBits(BmpData_Out);
            }

            return Color24;
        }
        /*****************************************************Gray12/10/16**********************************************/

        public void Gray12_To_Gray8(IntPtr puchGray16, IntPtr puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight)
        {
            // Forwards without checks; the caller's strides and size must describe both buffers.
            DllInterface.Gray12_To_Gray8Dll(puchGray16, puchGray8, nBytesPerLineGray16, nBytesPerLineGray8, nWidth, nHeight);
        }

        /// <summary>
        /// The input must be a 16-bit grayscale bitmap; 12-bit samples are read from its 16-bit
        /// words.
        /// </summary>
        public Bitmap Gray12_To_Gray8(Bitmap Gray16)
        {
            Bitmap Gray8 = null;

            // Only Format16bppGrayScale is accepted; any other format returns null.
            if (Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                // The output has the same width and height as the input.
                Gray8 = new Bitmap(Gray16.Width, Gray16.Height, PixelFormat.Format8bppIndexed);
                BitmapData BmpData_In = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                      ImageLockMode.ReadWrite,
                                                      Gray16.PixelFormat);
                BitmapData BmpData_Out = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Gray8.PixelFormat);
                // The size passed is the output's, which equals the input's because the output was
                // created from it.
                DllInterface.Gray12_To_Gray8Dll(BmpData_In.Scan0, BmpData_Out.Scan0, BmpData_In.Stride, BmpData_Out.Stride, Gray8.Width, Gray8.Height);
                Gray16.UnlockBits(BmpData_In);
                Gray8.UnlockBits(BmpData_Out);

                ColorPalette pal = Gray8.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                Gray8.Palette = pal;
            }
            return Gray8;
        }

        public void Gray10_To_Gray8(IntPtr puchGray16, IntPtr puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight)
        {
            DllInterface.Gray10_To_Gray8Dll(puchGray16, puchGray8, nBytesPerLineGray16, nBytesPerLineGray8, nWidth, nHeight);
        }

        /// <summary>
        /// Same steps as Gray12_To_Gray8, calling the 10-bit native routine instead.
        /// </summary>
        public Bitmap Gray10_To_Gray8(Bitmap Gray16)
        {
            Bitmap Gray8 = null;

            if (Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                Gray8 = new Bitmap(Gray16.Width, Gray16.Height, PixelFormat.Format8bppIndexed);
                BitmapData BmpData_In = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                      ImageLockMode.ReadWrite,
                                                      Gray16.PixelFormat);
                BitmapData BmpData_Out = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Gray8.PixelFormat);
                // Strides come from each locked bitmap: for width 641 that is 1284 bytes in and
                // 644 bytes out.
                DllInterface.Gray10_To_Gray8Dll(BmpData_In.Scan0, BmpData_Out.Scan0, BmpData_In.Stride, BmpData_Out.Stride, Gray8.Width, Gray8.Height);
                Gray16.UnlockBits(BmpData_In);
                Gray8.UnlockBits(BmpData_Out);

                ColorPalette pal = Gray8.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                Gray8.Palette = pal;
            }
            return Gray8;
        }

        public void Gray16_To_Gray8(IntPtr puchGray16, IntPtr puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight)
        {
            DllInterface.Gray16_To_Gray8Dll(puchGray16, puchGray8, nBytesPerLineGray16, nBytesPerLineGray8, nWidth, nHeight);
        }

        /// <summary>
        /// Same lock, convert, unlock and palette steps as the 10- and 12-bit versions, using the
        /// 16-bit native routine.
        /// </summary>
        public Bitmap Gray16_To_Gray8(Bitmap Gray16)
        {
            Bitmap Gray8 = null;

            if (Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                Gray8 = new Bitmap(Gray16.Width, Gray16.Height, PixelFormat.Format8bppIndexed);
                BitmapData BmpData_In = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                      ImageLockMode.ReadWrite,
                                                      Gray16.PixelFormat);
                BitmapData BmpData_Out = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Gray8.PixelFormat);
                DllInterface.Gray16_To_Gray8Dll(BmpData_In.Scan0, BmpData_Out.Scan0, BmpData_In.Stride, BmpData_Out.Stride, Gray8.Width, Gray8.Height);
                Gray16.UnlockBits(BmpData_In);
                Gray8.UnlockBits(BmpData_Out);

                ColorPalette pal = Gray8.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                Gray8.Palette = pal;
            }
            return Gray8;
        }

        public void Gray16_To_Gray8Histogram(IntPtr puchGray16, IntPtr puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight, float fBlackCut, float fWhiteCut)
        {
            // The wrapper's name has an underscore that the native entry point's name lacks; the
            // DllImport EntryPoint is what links the two.
            DllInterface.Gray16ToGray8HistogramDll(puchGray16, puchGray8, nBytesPerLineGray16, nBytesPerLineGray8, nWidth, nHeight, fBlackCut, fWhiteCut);
        }

        /// <summary>
        /// fBlackCut and fWhiteCut go straight to the native call with no range check here.
        /// </summary>
        public Bitmap Gray16_To_Gray8Histogram(Bitmap Gray16, float fBlackCut, float fWhiteCut)
        {
            Bitmap Gray8 = null;

            if (Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                Gray8 = new Bitmap(Gray16.Width, Gray16.Height, PixelFormat.Format8bppIndexed);
                BitmapData BmpData_In = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                      ImageLockMode.ReadWrite,
                                                      Gray16.PixelFormat);
                BitmapData BmpData_Out = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                        ImageLockMode.ReadWrite,
                                                        Gray8.PixelFormat);
                // Unlike the other 16-to-8 overloads, the size comes from the input bitmap here.
                // Both bitmaps share that size, so the values passed are the same.
                DllInterface.Gray16ToGray8HistogramDll(BmpData_In.Scan0, BmpData_Out.Scan0, BmpData_In.Stride, BmpData_Out.Stride, Gray16.Width, Gray16.Height, fBlackCut, fWhiteCut);
                Gray16.UnlockBits(BmpData_In);
                Gray8.UnlockBits(BmpData_Out);

                ColorPalette pal = Gray8.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                Gray8.Palette = pal;
            }
            return Gray8;
        }

        public void Gray10_To_Gray16(IntPtr puchGray16, int nBytesPerLineGray16, int nWidth, int nHeight)
        {
            // Converts in place in the caller's buffer; there is no output buffer.
            DllInterface.Gray10_To_Gray16Dll(puchGray16, nBytesPerLineGray16, nWidth, nHeight);
        }

        /// <summary>
        /// Converts the bitmap's 10-bit samples to 16-bit in place; non-16-bit-gray bitmaps are
        /// skipped without any error.
        /// </summary>
        public void Gray10_To_Gray16(Bitmap Gray16)
        {
            // Only 16-bit gray bitmaps are changed, and the caller keeps the same bitmap object.
            if (Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                BitmapData BmpData = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                      ImageLockMode.ReadWrite,
                                                      Gray16.PixelFormat);
                // BmpData.Width and BmpData.Height equal the bitmap's own size, because the whole
                // bitmap is locked.
                DllInterface.Gray10_To_Gray16Dll(BmpData.Scan0, BmpData.Stride, BmpData.Width, BmpData.Height);
                Gray16.UnlockBits(BmpData);
            }
        }

        public void Gray12_To_Gray16(IntPtr puchGray16, int nBytesPerLineGray16, int nWidth, int nHeight)
        {
            DllInterface.Gray12_To_Gray16Dll(puchGray16, nBytesPerLineGray16, nWidth, nHeight);
        }

        /// <summary>
        /// Same in-place steps as Gray10_To_Gray16, calling the 12-bit native routine.
        /// </summary>
        public void Gray12_To_Gray16(Bitmap Gray16)
        {
            if (Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                BitmapData BmpData = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                      ImageLockMode.ReadWrite,
                                                      Gray16.PixelFormat);
                DllInterface.Gray12_To_Gray16Dll(BmpData.Scan0, BmpData.Stride, BmpData.Width, BmpData.Height);
                Gray16.UnlockBits(BmpData);
            }
        }



        public void getChannel(IntPtr puchDIB, IntPtr puchChannelGray, int nWidth, int nHeight, int nStrideDIB, int nStrideGray, int nBGR)
        {
            // nBGR is forwarded without checks, together with the caller's strides.
            DllInterface.getChannelDll(puchDIB, puchChannelGray, nWidth, nHeight, nStrideDIB, nStrideGray, nBGR);
        }

        /// <summary>
        /// Returns null for a non-24-bit source. nBGR is passed straight to the native call without
        /// any check.
        /// </summary>
        public Bitmap getChannel(Bitmap DIB, int nBGR)
        {
            Bitmap ChannelGray = null;

            if (DIB.PixelFormat == PixelFormat.Format24bppRgb)
            {
                // A new 8-bit bitmap of the source's size receives the one extracted channel.
                ChannelGray = new Bitmap(DIB.Width, DIB.Height, PixelFormat.Format8bppIndexed);
                BitmapData BmpData_In = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                                      ImageLockMode.ReadWrite,
                                                      DIB.PixelFormat);
                BitmapData BmpData_Out = ChannelGray.LockBits(new Rectangle(0, 0, ChannelGray.Width, ChannelGray.Height),
                                                        ImageLockMode.ReadWrite,
                                                        ChannelGray.PixelFormat);
                // The argument order is width, height, then strides, matching getChannelDll rather
                // than the Gray16 routines.
                DllInterface.getChannelDll(BmpData_In.Scan0, BmpData_Out.Scan0, DIB.Width, DIB.Height, BmpData_In.Stride, BmpData_Out.Stride, nBGR);
                DIB.UnlockBits(BmpData_In);
                ChannelGray.UnlockBits(BmpData_Out);

                ColorPalette pal = ChannelGray.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                ChannelGray.Palette = pal;
            }
            return ChannelGray;
        }

        public void fromChannel(IntPtr puchDIB, IntPtr puchChannelB, IntPtr puchChannelG, IntPtr puchChannelR, int nWidth, int nHeight, int nStrideDIB, int nStrideGray)
        {
            DllInterface.fromChannelDll(puchDIB, puchChannelB, puchChannelG, puchChannelR, nWidth, nHeight, nStrideDIB, nStrideGray);
        }

        /// <summary>
        /// Combines three 8-bit channel bitmaps into a new 24-bit bitmap, or returns null when they
        /// do not match.
        /// </summary>
        public Bitmap fromChannel(Bitmap ChannelB, Bitmap ChannelG, Bitmap ChannelR)
        {
            Bitmap DIB = null;

            // All three channels must be 8-bit indexed and share one size; otherwise null is
            // returned. Only R's stride is passed as the gray stride, which works because three
            // 8-bit bitmaps of equal width get equal strides.
            if ((ChannelB.PixelFormat == PixelFormat.Format8bppIndexed) && (ChannelG.PixelFormat == PixelFormat.Format8bppIndexed)
                && (ChannelR.PixelFormat == PixelFormat.Format8bppIndexed) && ChannelB.Width == ChannelG.Width && ChannelB.Height == ChannelG.Height
                && ChannelB.Width == ChannelR.Width && ChannelB.Height == ChannelR.Height)
            {
                // The output takes its size from ChannelR; the check above makes that size equal
                // to B's and G's.
                DIB = new Bitmap(ChannelR.Width, ChannelR.Height, PixelFormat.Format24bppRgb);
                BitmapData BmpData_In_R = ChannelR.LockBits(new Rectangle(0, 0, ChannelR.Width, ChannelR.Height),
                                                      ImageLockMode.ReadWrite,
                                                      ChannelR.PixelFormat);
                BitmapData BmpData_In_G = ChannelG.LockBits(new Rectangle(0, 0, ChannelG.Width, ChannelG.Height),
                                                      ImageLockMode.ReadWrite,
                                                      ChannelG.PixelFormat);
                BitmapData BmpData_In_B = ChannelB.LockBits(new Rectangle(0, 0, ChannelB.Width, ChannelB.Height),
                                                      ImageLockMode.ReadWrite,
                                                      ChannelB.PixelFormat);
                BitmapData BmpData_Out = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                                        ImageLockMode.ReadWrite,
                                                        DIB.PixelFormat);
                // The native call takes channels in B, G, R order, the reverse of this method's
                // lock order.
                DllInterface.fromChannelDll(BmpData_Out.Scan0, BmpData_In_B.Scan0, BmpData_In_G.Scan0, BmpData_In_R.Scan0, ChannelR.Width, ChannelR.Height, BmpData_Out.Stride, BmpData_In_R.Stride);
                // The three channels are unlocked in R, G, B order and the output last, all after
                // the native call has returned.
                ChannelR.UnlockBits(BmpData_In_R);
                ChannelG.UnlockBits(BmpData_In_G);
                ChannelB.UnlockBits(BmpData_In_B);
                DIB.UnlockBits(BmpData_Out);
            }
            return DIB;
        }
        public void hightenGray16(IntPtr puchGray16, int nWidth,int nStride, int nHeight, float Ratio)
        {
            // Changes the caller's buffer in place; note that width comes before stride here.
            DllInterface.hightenGray16Dll(puchGray16, nWidth, nStride, nHeight, Ratio);
        }
        /// <summary>
        /// Scales the 16-bit bitmap in place by Ratio; no range check is made on Ratio here.
        /// </summary>
        public void hightenGray16(Bitmap Gray16, float Ratio)
        {
            if( Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                BitmapData BmpData = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                     ImageLockMode.ReadWrite,
                                                     Gray16.PixelFormat);
                // Width, stride and height all come from the same full-bitmap lock.
                DllInterface.hightenGray16Dll(BmpData.Scan0, BmpData.Width, BmpData.Stride, BmpData.Height, Ratio);
                Gray16.UnlockBits(BmpData);
            }
        }

        public int AverageGray16(IntPtr puchGray16,int nWidth, int nStride, int nHeight)
        {
            // Returns the native result directly. Unlike the Bitmap overload, there is no success
            // flag.
            int AverageGray = DllInterface.AverageGray16Dll(puchGray16, nWidth, nStride, nHeight);
            return AverageGray;
        }

        /// <summary>
        /// Returns false, with AverageGray left at 0, when the bitmap is not 16-bit gray; in that
        /// case 0 does not mean a black image.
        /// </summary>
        public bool AverageGray16(Bitmap Gray16, out int AverageGray)
        {
            // Assigned before the format test because an out parameter must be set on every return
            // path; on the false path it stays 0.
            AverageGray = 0;
            if (Gray16.PixelFormat == PixelFormat.Format16bppGrayScale)
            {
                BitmapData BmpData = Gray16.LockBits(new Rectangle(0, 0, Gray16.Width, Gray16.Height),
                                                     ImageLockMode.ReadWrite,
                                                     Gray16.PixelFormat);
                // The native average is taken over the locked region, which is the whole bitmap.
                AverageGray = DllInterface.AverageGray16Dll(BmpData.Scan0, BmpData.Width, BmpData.Stride, BmpData.Height);
                Gray16.UnlockBits(BmpData);
                return true;
            }
            else
            {
                return false;
            }
        }

        public int AverageGray8(IntPtr puchGray8, int nWidth, int nStride, int nHeight)
        {
            // Forwards the caller's width, stride and height unchanged and returns the native int.
            int AverageGray = DllInterface.AverageGray8Dll(puchGray8, nWidth, nStride, nHeight);
            return AverageGray;
        }

        /// <summary>
        /// Returns false with AverageGray 0 for any format other than 8-bit indexed.
        /// </summary>
        public bool AverageGray8(Bitmap Gray8, out int AverageGray)
        {
            AverageGray = 0;
            // Only 8-bit indexed bitmaps are averaged; the palette plays no part, so only the
            // stored byte values count.
            if (Gray8.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                BitmapData BmpData = Gray8.LockBits(new Rectangle(0, 0, Gray8.Width, Gray8.Height),
                                                     ImageLockMode.ReadWrite,
                                                     Gray8.PixelFormat);
                AverageGray = DllInterface.AverageGray8Dll(BmpData.Scan0, BmpData.Width, BmpData.Stride, BmpData.Height);
                Gray8.UnlockBits(BmpData);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts one channel of a 24-bit bitmap into pcGray, reusing pcGray when it already has
        /// the right size. It returns false with LastError set when the source is not 24-bit or has
        /// zero width or height.
        /// </summary>
        public bool getChannel(Bitmap pcDIB, ref Bitmap pcGray, int nBGR)
        {
            // This check runs before pcGray is examined, so on failure the caller's pcGray
            // reference is left exactly as it was.
            if (pcDIB.PixelFormat != PixelFormat.Format24bppRgb || pcDIB.Width == 0 || pcDIB.Height == 0)
            {
                LastError = "Picture is not 24bit.";
                return false;
            }

            // A caller-supplied target is reused only when its size matches; otherwise it is
            // disposed and replaced, and the caller's reference is updated through ref.
            if (pcGray != null)
            {
                // For example, a 640x480 target reused for a 640x480 source keeps its object,
                // while a 320x240 target is disposed and a new 640x480 bitmap replaces it.
                if (pcGray.Width != pcDIB.Width || pcGray.Height != pcDIB.Height)
                {
                    // Dispose releases the old bitmap's GDI+ resources immediately. Any other
                    // reference the caller holds to that object becomes unusable.
                    pcGray.Dispose();
                    pcGray = null;
                }
            }

            if (pcGray == null)
            {
                pcGray = new Bitmap(pcDIB.Width, pcDIB.Height, PixelFormat.Format8bppIndexed);
            }

            //初始化调色板
            ColorPalette pal = pcGray.Palette;

            // The ramp is written on every call, so a reused target ends up with a gray palette
            // whatever palette it carried before.
            for (int i = 0; i < pal.Entries.Length; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }
            pcGray.Palette = pal;

            // Both bitmaps stay locked only for the duration of the native call.
            BitmapData BmpData_In = pcDIB.LockBits(new Rectangle(0, 0, pcDIB.Width, pcDIB.Height),
                                                 ImageLockMode.ReadWrite,
                                                 pcDIB.PixelFormat);

            BitmapData BmpData_Out = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                                     ImageLockMode.ReadWrite,
                                                     pcGray.PixelFormat);

            // The same nBGR value is passed through to the native call unchanged, with no range
            // check here.
            DllInterface.getChannelDll(BmpData_In.Scan0, BmpData_Out.Scan0, BmpData_In.Width, BmpData_In.Height, BmpData_In.Stride, BmpData_Out.Stride, nBGR);

            // The output is unlocked before the input, the reverse of the lock order.
            pcGray.UnlockBits(BmpData_Out);
            pcDIB.UnlockBits(BmpData_In);

            // True means pcGray now holds the channel; the caller owns that bitmap and must
            // dispose it.
            return true;
        }

        /// <summary>
        /// Flips the bitmap in place; pcBmp is passed by ref but the reference is never replaced.
        /// Formats other than 8-bit indexed, 16-bit gray and 24-bit RGB are left untouched without
        /// any error.
        /// </summary>
        public void FlipBmp(ref Bitmap pcBmp, bool bFlipH, bool bFlipV)
        {
            if (pcBmp.PixelFormat == PixelFormat.Format8bppIndexed ||
                pcBmp.PixelFormat == PixelFormat.Format16bppGrayScale ||
                pcBmp.PixelFormat == PixelFormat.Format24bppRgb)
            {
                // One lock serves every format, and the stride it reports already accounts for the
                // format's bytes per pixel.
                BitmapData BmpData = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                                    ImageLockMode.ReadWrite,
                                                    pcBmp.PixelFormat);
                // Each pixel format needs its own native routine, because the bytes per pixel
                // differ: 1, 2 and 3.
                if (pcBmp.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    DllInterface.FlipGray8Dll(BmpData.Scan0, BmpData.Width, BmpData.Stride, BmpData.Height, bFlipH, bFlipV);
                }
                else if (pcBmp.PixelFormat == PixelFormat.Format16bppGrayScale)
                {
                    DllInterface.FlipGray16Dll(BmpData.Scan0, BmpData.Width, BmpData.Stride, BmpData.Height, bFlipH, bFlipV);
                }
                else
                {
                    DllInterface.FlipDIBDll(BmpData.Scan0, BmpData.Width, BmpData.Stride, BmpData.Height, bFlipH, bFlipV);
                }
                pcBmp.UnlockBits(BmpData);
            }
        }

        /// <summary>
        /// No pixel format check is made here; every row is written as Width*2 bytes, whatever the
        /// bitmap's format.
        /// </summary>
        public void SaveRaw16(string strFileName, Bitmap Bmp)
        {
            // Locked ReadOnly. The finally block below unlocks it on every path, including a
            // failed file create or write.
            BitmapData BmpData = Bmp.LockBits(new Rectangle(Point.Empty, Bmp.Size), ImageLockMode.ReadOnly, Bmp.PixelFormat);

            try
            {
                // FileMode.Create replaces any existing file of that name.
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    // The whole locked region, padding included, is copied into managed memory
                    // first; the writes below then pick only the pixel bytes out of it.
                    int nSize = BmpData.Stride * BmpData.Height;
                    byte[] pData = new byte[nSize];

                    // For a 16-bit bitmap 641 wide and 2 high, nSize is 1284*2 = 2568 bytes, of
                    // which 1282*2 = 2564 reach the file.
                    Marshal.Copy(BmpData.Scan0, pData, 0, nSize);

                    // A 16-bit stride that equals Width*2 means there is no row padding, so the
                    // buffer goes out in one write. Otherwise only the first Width*2 bytes of each
                    // row are written, which keeps the file packed with no padding bytes.
                    if (BmpData.Width * 2 == BmpData.Stride)
                    {
                        fs.Write(pData, 0, BmpData.Stride * BmpData.Height);
                    }
                    else
                    {
                        for (int i = 0; i < BmpData.Height; ++i)
                        {
                            // Row i starts at Stride*i in the copied buffer, and only its first
                            // Width*2 bytes are written.
                            fs.Write(pData, BmpData.Stride * i, BmpData.Width * 2);
                        }
                    }
                }

                // The side file holds "width,height" as text in the system default code page;
                // LoadRaw8 and LoadRaw16 need it to rebuild the image, since the raw file carries
                // no header.
                using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Create))
                {
                    // The text has no newline or other separator past the single comma, which the
                    // loaders split on.
                    byte[] Width_N_Height = Encoding.Default.GetBytes(string.Format("{0},{1}", BmpData.Width, BmpData.Height));
                    fs.Write(Width_N_Height, 0, Width_N_Height.Length);
                }

                // Returning here still runs the finally block, so the bitmap is unlocked before
                // the method exits.
                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs after the return or after a thrown exception, so the lock taken above is
                // always released.
                Bmp.UnlockBits(BmpData);
            }
        }

        /// <summary>
        /// The caller describes the buffer with Width, Stride and Height; at least Stride*Height
        /// bytes must be readable at BmpData.
        /// </summary>
        public void SaveRaw16(string strFileName, IntPtr BmpData, int Width, int Stride, int Height)
        {
            try
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    int nSize = Stride * Height;
                    byte[] pData = new byte[nSize];

                    // Copies the full Stride*Height block, padding included, before the rows are
                    // picked out.
                    Marshal.Copy(BmpData, pData, 0, nSize);

                    // Same packing rule as the bitmap overload: the file always holds Width*2
                    // bytes per row with no padding, whatever Stride the caller passes.
                    if (Width * 2 == Stride)
                    {
                        fs.Write(pData, 0, Stride * Height);
                    }
                    else
                    {
                        for (int i = 0; i < Height; ++i)
                        {
                            fs.Write(pData, Stride * i, Width * 2);
                        }
                    }
                }

                using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Create))
                {
                    // Writes the same "width,height" text as the Bitmap overload, so LoadRaw16
                    // reads files from either Save overload.
                    byte[] Width_N_Height = Encoding.Default.GetBytes(string.Format("{0},{1}", Width, Height));
                    fs.Write(Width_N_Height, 0, Width_N_Height.Length);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SaveRaw8(string strFileName, Bitmap Bmp)
        {
            // Locked ReadOnly and unlocked in the finally block below, whatever happens.
            System.Drawing.Imaging.BitmapData BmpData = Bmp.LockBits(new Rectangle(Point.Empty, Bmp.Size), System.Drawing.Imaging.ImageLockMode.ReadOnly, Bmp.PixelFormat);

            try
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    int nSize = BmpData.Stride * BmpData.Height;
                    byte[] pData = new byte[nSize];

                    Marshal.Copy(BmpData.Scan0, pData, 0, nSize);

                    // For 8 bits per pixel the packed row is Width bytes; any padding up to Stride
                    // is left out of the file.
                    if (BmpData.Width == BmpData.Stride)
                    {
                        // Width equal to Stride means no padding; for example, width 100 has
                        // stride 100, so one write covers the whole image.
                        fs.Write(pData, 0, BmpData.Stride * BmpData.Height);
                    }
                    else
                    {
                        for (int i = 0; i < BmpData.Height; ++i)
                        {
                            // For width 101 and stride 104, each row writes 101 bytes and skips 3.
                            fs.Write(pData, BmpData.Stride * i, BmpData.Width);
                        }
                    }
                }

                using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Create))
                {
                    // The side file has the same text layout as SaveRaw16's and records no bit
                    // depth, so only the loader chosen tells 8-bit and 16-bit files apart.
                    byte[] Width_N_Height = Encoding.Default.GetBytes(string.Format("{0},{1}", BmpData.Width, BmpData.Height));
                    fs.Write(Width_N_Height, 0, Width_N_Height.Length);
                }

                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Bmp.UnlockBits(BmpData);
            }
        }

        public void SaveRaw8(string strFileName, IntPtr BmpData, int Width, int Stride, int Height)
        {
            try
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    int nSize = Stride * Height;
                    byte[] pData = new byte[nSize];

                    // Copies the full Stride*Height block from the caller's pointer before the
                    // per-row writes.
                    Marshal.Copy(BmpData, pData, 0, nSize);

                    // The file always holds Width bytes per row; any bytes between Width and
                    // Stride are not written.
                    if (Width == Stride)
                    {
                        fs.Write(pData, 0, Stride * Height);
                    }
                    else
                    {
                        for (int i = 0; i < Height; ++i)
                        {
                            fs.Write(pData, Stride * i, Width);
                        }
                    }
                }

                using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Create))
                {
                    // Writes the same side-file text as the other Save overloads, so LoadRaw8 can
                    // rebuild the image.
                    byte[] Width_N_Height = Encoding.Default.GetBytes(string.Format("{0},{1}", Width, Height));
                    fs.Write(Width_N_Height, 0, Width_N_Height.Length);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds a 16-bit gray bitmap from a raw file and its ".info" side file. Every failure
        /// returns null with LastError set, and an exception never escapes.
        /// </summary>
        public Bitmap LoadRaw16(string strFileName)
        {
            try
            {
                // Zero until the side file is parsed; every path that uses them runs after a
                // successful parse.
                int nWidth = 0;
                int nHeight = 0;
                // The side file is read first, so a missing side file fails before the raw file is
                // looked at.
                if (File.Exists(strFileName + ".info"))
                {
                    using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Open))
                    {
                        // The buffer is sized from the side file's length, so the whole text is
                        // read by one call.
                        byte[] Width_N_Height = new byte[fs.Length];
                        fs.Read(Width_N_Height, 0, Width_N_Height.Length);
                        // The side file must hold exactly "width,height"; a missing comma or
                        // non-numeric text throws, and the catch below turns that into LastError
                        // plus a null result.
                        string[] strWidth_N_Height = Encoding.Default.GetString(Width_N_Height).Split(',');
                        // Example: the text "640,480" splits into "640" and "480", giving width
                        // 640 and height 480; any fields after the second are ignored.
                        nWidth = Int32.Parse(strWidth_N_Height[0]);
                        nHeight = Int32.Parse(strWidth_N_Height[1]);
                    }
                }
                else
                {
                    LastError = string.Format("Raw16 info file:\"{0}\" is not exist.", strFileName + ".info");
                    return null;
                }
                if (File.Exists(strFileName))
                {
                    using (FileStream fs = new FileStream(strFileName, FileMode.Open))
                    {
                        // The check accepts a file longer than Width*2*Height; extra trailing
                        // bytes are read into pData but never copied. A shorter file is rejected
                        // here before any bitmap is made.
                        if (fs.Length >= nWidth * 2 * nHeight)
                        {
                            // The whole file, including any trailing bytes, is read into memory
                            // before the bitmap is created.
                            byte[] pData = new byte[fs.Length];
                            fs.Read(pData, 0, pData.Length);
                            // The new bitmap takes nWidth and nHeight from the side file; its
                            // stride is Width*2 rounded up to a multiple of four.
                            Bitmap bmp = new Bitmap(nWidth, nHeight, PixelFormat.Format16bppGrayScale);
                            BitmapData BmpData = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadWrite, bmp.PixelFormat);

                            IntPtr ptr = BmpData.Scan0;

                            // Taking the whole buffer in one copy is only right when rows carry no
                            // padding; the file holds rows packed at Width*2 bytes, so
                            // Stride*Height bytes from the start of the file line up with the
                            // bitmap rows. Example: width 640 gives 1280 bytes per row in both
                            // file and bitmap.
                            if (BmpData.Stride == BmpData.Width * 2)
                            {
                                Marshal.Copy(pData, 0, ptr, BmpData.Stride * nHeight);
                            }
                            else
                            {
                                // Rows are packed in the file but padded in the bitmap, so each
                                // row is read at y*nWidth*2 from the file and written at y*Stride
                                // in the bitmap. Example: width 641 gives 1282 bytes per file row
                                // while GDI+ pads the stride to 1284.
                                for (int y = 0; y < nHeight; ++y)
                                {
                                    Marshal.Copy(pData, y * nWidth * 2, ptr, nWidth * 2);
                                    // IntPtr addition moves the destination pointer forward by one
                                    // stride, to the start of the next bitmap row.
                                    ptr += BmpData.Stride;
                                }
                            }

                            // Unlocked before returning; the caller owns the returned bitmap and
                            // must dispose it.
                            bmp.UnlockBits(BmpData);
                            return bmp;
                        }
                        else
                        {
                            LastError = "Raw16 file data length is not match the size.";
                            return null;
                        }
                    }
                }
                else
                {
                    LastError = string.Format("Raw16 file:\"{0}\" is not exist.", strFileName);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing, file access or bitmap creation all end up here, and
                // only their message is kept.
                LastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Reads the side file and the raw 16-bit file into new memory given by the BmpData out
        /// parameter, which the caller frees with Marshal.FreeHGlobal. It returns false and sets
        /// LastError on a missing file, a short file, or any exception.
        /// </summary>
        public bool LoadRaw16(string strFileName, out IntPtr BmpData, out int Width, out int Height)
        {
            // All three out parameters are set first, so every return path leaves them defined. A
            // failure after parsing keeps the parsed Width and Height while BmpData stays
            // IntPtr.Zero.
            BmpData = IntPtr.Zero;
            Width = 0;
            Height = 0;

            try
            {
                if (File.Exists(strFileName + ".info"))
                {
                    using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Open))
                    {
                        byte[] Width_N_Height = new byte[fs.Length];
                        fs.Read(Width_N_Height, 0, Width_N_Height.Length);
                        string[] strWidth_N_Height = Encoding.Default.GetString(Width_N_Height).Split(',');
                        Width = Int32.Parse(strWidth_N_Height[0]);
                        Height = Int32.Parse(strWidth_N_Height[1]);
                    }
                }
                else
                {
                    LastError = string.Format("Raw16 info file:\"{0}\" is not exist.", strFileName + ".info");
                    return false;
                }

                if (File.Exists(strFileName))
                {
                    using (FileStream fs = new FileStream(strFileName, FileMode.Open))
                    {
                        // Example: a 640x480 image needs at least 640*2*480 = 614400 bytes.
                        if (fs.Length >= Width * 2 * Height)
                        {
                            byte[] pData = new byte[fs.Length];
                            fs.Read(pData, 0, pData.Length);

                            // The block is packed at Width*2 bytes per row with no padding, so
                            // anyone reading it must use exactly Width*2 as the stride.
                            BmpData = Marshal.AllocHGlobal(Width * 2 * Height);
                            // Only the first Width*2*Height bytes are copied; any trailing file
                            // bytes stay in pData.
                            Marshal.Copy(pData, 0, BmpData, Width * 2 * Height);
                            return true;
                        }
                        else
                        {
                            LastError = "Raw16 file data length is not match the size.";
                            return false;
                        }
                    }
                }
                else
                {
                    LastError = string.Format("Raw16 file:\"{0}\" is not exist.", strFileName);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Rebuilds an 8-bit indexed bitmap from a raw file and its side file; every failure path
        /// returns null with LastError set. The palette of the new bitmap is left as GDI+ creates
        /// it.
        /// </summary>
        public Bitmap LoadRaw8(string strFileName)
        {
            try
            {
                int nWidth = 0;
                int nHeight = 0;
                // As in LoadRaw16, the side file is checked and parsed before the raw file is
                // opened.
                if (File.Exists(strFileName + ".info"))
                {
                    using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Open))
                    {
                        byte[] Width_N_Height = new byte[fs.Length];
                        fs.Read(Width_N_Height, 0, Width_N_Height.Length);
                        string[] strWidth_N_Height = Encoding.Default.GetString(Width_N_Height).Split(',');
                        nWidth = Int32.Parse(strWidth_N_Height[0]);
                        nHeight = Int32.Parse(strWidth_N_Height[1]);
                    }
                }
                else
                {
                    LastError = string.Format("Raw8 info file:\"{0}\" is not exist.", strFileName + ".info");
                    return null;
                }

                if (File.Exists(strFileName))
                {
                    using (FileStream fs = new FileStream(strFileName, FileMode.Open))
                    {
                        // A file with at least Width*Height bytes is accepted; bytes past that are
                        // ignored.
                        if (fs.Length >= nWidth * nHeight)
                        {
                            // The whole file is read into memory, including any bytes beyond
                            // Width*Height.
                            byte[] pData = new byte[fs.Length];
                            fs.Read(pData, 0, pData.Length);
                            // Width and height come from the side file; the bitmap's stride is the
                            // width rounded up to a multiple of four.
                            Bitmap bmp = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed);
                            BitmapData BmpData = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadWrite, bmp.PixelFormat);

                            IntPtr ptr = BmpData.Scan0;

                            // 8-bit rows are always copied one by one, even when the stride equals
                            // the width, so the packed file layout maps onto the padded bitmap
                            // layout. Example: width 101 gives 101 bytes per file row and a stride
                            // of 104.
                            for (int y = 0; y < nHeight; ++y)
                            {
                                // Row y of the file starts at y*nWidth, and only nWidth bytes are
                                // copied into each padded bitmap row.
                                Marshal.Copy(pData, y * nWidth, ptr, nWidth);
                                ptr += BmpData.Stride;
                            }

                            bmp.UnlockBits(BmpData);
                            // Returned still carrying its creation palette; the caller owns the
                            // bitmap and must dispose it.
                            return bmp;
                        }
                        else
                        {
                            LastError = "Raw8 file data length is not match the size.";
                            return null;
                        }
                    }
                }
                else
                {
                    LastError = string.Format("Raw8 file:\"{0}\" is not exist.", strFileName);
                    return null;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Reads the 8-bit raw file and its side file into new memory given by the BmpData out
        /// parameter, which the caller frees with Marshal.FreeHGlobal; failures set LastError and
        /// return false instead of throwing.
        /// </summary>
        public bool LoadRaw8(string strFileName, out IntPtr BmpData, out int Width, out int Height)
        {
            // Set first so every exit leaves the out parameters defined; BmpData stays IntPtr.Zero
            // unless the method returns true.
            BmpData = IntPtr.Zero;
            Width = 0;
            Height = 0;

            try
            {
                if (File.Exists(strFileName + ".info"))
                {
                    using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Open))
                    {
                        byte[] Width_N_Height = new byte[fs.Length];
                        fs.Read(Width_N_Height, 0, Width_N_Height.Length);
                        string[] strWidth_N_Height = Encoding.Default.GetString(Width_N_Height).Split(',');
                        Width = Int32.Parse(strWidth_N_Height[0]);
                        Height = Int32.Parse(strWidth_N_Height[1]);
                    }
                }
                else
                {
                    LastError = string.Format("Raw8 info file:\"{0}\" is not exist.", strFileName + ".info");
                    return false;
                }

                if (File.Exists(strFileName))
                {
                    using (FileStream fs = new FileStream(strFileName, FileMode.Open))
                    {
                        // Example: a 100x50 image needs at least 5000 bytes.
                        if (fs.Length >= Width * Height)
                        {
                            byte[] pData = new byte[fs.Length];
                            fs.Read(pData, 0, pData.Length);

                            // One byte per pixel and no row padding, so the block's stride is
                            // Width.
                            BmpData = Marshal.AllocHGlobal(Width * Height);
                            Marshal.Copy(pData, 0, BmpData, Width * Height);
                            return true;
                        }
                        else
                        {
                            LastError = "Raw8 file data length is not match the size.";
                            return false;
                        }
                    }
                }
                else
                {
                    LastError = string.Format("Raw8 file:\"{0}\" is not exist.", strFileName);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }

        //克隆Bitmap
        public Bitmap CopyImage(Bitmap pcBmp)
        {
            // Clones by raw memory copy into a new bitmap of the same size and pixel format.
            Bitmap pcBmpTo = new Bitmap(pcBmp.Width, pcBmp.Height, pcBmp.PixelFormat);

            // The source is locked for the whole copy and released only after the target has been
            // unlocked.
            BitmapData BmpData = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                                    ImageLockMode.ReadWrite,
                                                    pcBmp.PixelFormat);

            BitmapData BmpDataTo = pcBmpTo.LockBits(new Rectangle(0, 0, pcBmpTo.Width, pcBmpTo.Height),
                                                     ImageLockMode.ReadWrite,
                                                     pcBmpTo.PixelFormat);

            IntPtr pBmpSrc = BmpData.Scan0;

            // A single copy of Stride*Height bytes works because the clone has the same size and
            // pixel format, and so the same stride, as the source.
            CopyMemory(BmpDataTo.Scan0, pBmpSrc, BmpData.Stride * BmpData.Height);


            // The target is unlocked first and the source second, the reverse of the lock order.
            pcBmpTo.UnlockBits(BmpDataTo);

            pcBmp.UnlockBits(BmpData);

            // Only the pixel bytes are copied, so an indexed clone needs its palette set again; it
            // is set to a gray ramp whatever palette the source carried.
            if (pcBmpTo.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // The ramp replaces whatever palette the clone received at creation, matching the
                // other 8-bit outputs.
                ColorPalette pal = pcBmpTo.Palette;
                for (int j = 0; j < pal.Entries.Length; j++)
                {
                    pal.Entries[j] = Color.FromArgb(j, j, j);
                }
                pcBmpTo.Palette = pal;
            }

            // The caller owns the clone, and the source bitmap is left with its own contents.
            return pcBmpTo;
        }

    }

}
