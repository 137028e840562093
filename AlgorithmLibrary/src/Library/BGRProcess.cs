/*
 * Runs 24-bit BGR and 8-bit grey images held in Picture objects through a native pixel library,
 * with the entry points grouped in the nested DllInterface class. Most public methods follow one
 * path: reject missing or wrongly formatted inputs, reuse an output Picture whose size and format
 * already fit or destroy and rebuild it, lock every image whose data pointer is needed, call a
 * single native export, then unlock each image only when its AutoUnlock flag is true. The clone
 * method instead copies with Bitmap.Clone or a raw memcpy and unlocks both images itself. Every
 * method reports through a ReturnMessage: one with no arguments on success, or one holding a text
 * and an RM code on bad input or a caught exception. Outputs passed by ref may be swapped for a
 * new Picture when null, so callers must read the variable back after the call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using SysaLix.AlgorithmLib.DataType;

namespace SysaLix.AlgorithmLib.Library
{
    /// <summary>
    /// Description of BGRProcess.
    /// </summary>
    public class BGRProcess
    {
        /// <summary>
        /// Entry points of the native pixel library. Every import uses the Cdecl convention, and a
        /// declaration must match its native export exactly, or the stack or the arguments are read
        /// wrongly.
        /// </summary>
        public class DllInterface
        {
            /// <summary>
            /// The bool is marshalled as one byte (I1), not the default four-byte Win32 BOOL, so
            /// the native side reads a single byte.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "DIB2Gray", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void DIB2GrayDll(IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight, [MarshalAs(UnmanagedType.I1)] bool bGrayAligned);

            /// <summary>
            /// Width comes before the two strides and height after them, so this order differs from
            /// the other imports; nGrayType is forwarded unchanged from BGR2GrayExt.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "DIB2GrayExt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void DIB2GrayExtDll(IntPtr puchDIB, IntPtr puchGray, int nWidth, int nStrideDIB, int nStrideGray, int nHeight, int nGrayType);

            /// <summary>
            /// Only the grey stride is a parameter; the 24-bit rows are described by width alone.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "DIB2GrayMaxDetail", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void DIB2GrayMaxDetailDll(IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight, int nStrideGray);

            /// <summary>
            /// The width, height and stride given here are those of the grey buffer; the wrapper
            /// passes nChannel through with no range check.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "getChannel", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void getChannelDll(IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight, int nGrayStride, int nChannel);

            /// <summary>
            /// The parameter list matches getChannel exactly; setChannel hands it the 24-bit buffer
            /// first and the 8-bit buffer second, the same order as getChannel.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "setChannel", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void setChannelDll(IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight, int nGrayStride, int nChannel);

            /// <summary>
            /// The source pointer and its size come first, then the destination pointer and its
            /// size, so source and destination dimensions are independent of each other.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "scaleWithThreeMutiple", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void scaleWithThreeMutipleDll(IntPtr pchSrcDIB, int nSrcWidth, int nSrcHeight, IntPtr pchDestDIB, int nDstWidth, int nDstHeight);

            /// <summary>
            /// Its argument layout is identical to scaleWithThreeMutiple, so the two scaling
            /// wrappers differ only in which export they call.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "scaleTwoLinear", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void scaleTwoLinearDll(IntPtr pchSrcDIB, int nSrcWidth, int nSrcHeight, IntPtr pchDestDIB, int nDstWidth, int nDstHeight);

            /// <summary>
            /// Both bools are marshalled as single bytes; changing the marshalling moves every
            /// later argument.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "adjustBrightness", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void adjustBrightnessDll(IntPtr puchDIB, int nWidth, int nHeight, float fCutEdge, [MarshalAs(UnmanagedType.I1)] bool bDark, [MarshalAs(UnmanagedType.I1)] bool bBright);

            /// <summary>
            /// Like the other bool parameters here, bFlipHer is marshalled as a single byte.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "flip", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void flipDll(IntPtr puchDIB, int nWidth, int nHeight, [MarshalAs(UnmanagedType.I1)] bool bFlipHer);

            /// <summary>
            /// The full image and its size come first, then the sub buffer and its size, then the
            /// start point; no stride is passed for either buffer.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "getSubDIB", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void getSubDIBDll(IntPtr puchDIB, int nWidth, int nHeight, IntPtr puchSubDIB, int nSubWidth, int nSubHeight, int nStartX, int nStartY);

            /// <summary>
            /// Same layout as getSubDIB except that a centre point and a float angle replace the
            /// start point.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "getSubDIB1", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void getSubDIB1Dll(IntPtr puchDIB, int nWidth, int nHeight, IntPtr puchSubDIB, int nSubWidth, int nSubHeight, int nCenterX, int nCenterY, float fAngle);

            /// <summary>
            /// Shares getSubDIB's exact parameter list, so the two can be told apart only by the
            /// export name.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "setSubDIB", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void setSubDIBDll(IntPtr puchDIB, int nWidth, int nHeight, IntPtr puchSubDIB, int nSubWidth, int nSubHeight, int nStartX, int nStartY);

            /// <summary>
            /// The rotation base and offsets are ints while the angle and both scale factors are
            /// floats; the transform wrapper truncates its centre to fit.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "transform", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void transformDll(IntPtr puchDIB, int nWidth, int nHeight, int nRotBaseX, int nRotBaseY, float fAngle, int nOffX, int nOffY, float fScaleW, float fScaleH);

            /// <summary>
            /// The three gamma values and then the three white-balance factors each come in R, G, B
            /// order, even though the pixel bytes are stored B, G, R.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "adjustBGR", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void adjustBGRDll(IntPtr puchDIB, int nWidth, int nHeight, float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB);

            /// <summary>
            /// nType leads; each buffer is followed by its own bytes-per-line, and one width and
            /// height then describe both buffers.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "Bayer2DIB", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void Bayer2DIBDll(int nType, IntPtr puchRAW, int nBytesPerLine, IntPtr puchDIB, int nBytesPerLineDIB, int nWidth, int nHeight, float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB);

            /// <summary>
            /// The channel pointers are in B, G, R order, matching the BGR byte order of the 24-bit
            /// data.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "fromChannel", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void fromChannelDll(IntPtr puchDIB, IntPtr puchChannelB, IntPtr puchChannelG, IntPtr puchChannelR, int nWidth, int nHeight, int nStrideDIB, int nStrideGray);

            /// <summary>
            /// Only width and height are passed, with no stride.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "exchangeRBChannel", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void exchangeRBChannelDll(IntPtr puchDIB, int nWidth, int nHeight);

            /// <summary>
            /// The centre is given as floats and the background colour as three ints in R, G, B
            /// order.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "rotate", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void rotateDll(IntPtr puchDIB, int nWidth, int nHeight, float fAngle, float fCenterX, float fCenterY, int nBackR, int nBackG, int nBackB);

            /// <summary>
            /// Its signature is identical to rotate's, which lets the rotate wrapper switch exports
            /// on one flag with the same argument list.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "rotateFast", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void rotateFastDll(IntPtr puchDIB, int nWidth, int nHeight, float fAngle, float fCenterX, float fCenterY, int nBackR, int nBackG, int nBackB);

            /// <summary>
            /// The target colour is passed as three separate ints in R, G, B order ahead of the two
            /// buffers.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "ColorDistance", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void ColorDistanceDll(int nColorSpaceType, int nR, int nG, int nB, IntPtr puchDIB, IntPtr puchDis, int nWidth, int nHeight, int nStrideGray);

            /// <summary>
            /// Any of the three channel pointers may arrive as IntPtr.Zero when the wrapper was
            /// given no Picture for that channel.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "BGR2OtherColorSpace", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void BGR2OtherColorSpaceDll(int nColorSpaceType, IntPtr puchDIB, IntPtr puchChannel1, IntPtr puchChannel2, IntPtr puchChannel3, int nWidth, int nHeight, int nStrideGray);

            /// <summary>
            /// pnRect holds eight ints: x0, y0, x1, y1, x2, y2, x3, y3 of the four corners.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "distort", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void distortDll(IntPtr puchGray, int nWidth, int nHeight, int[] pnRect);

            /// <summary>
            /// The destination comes first and receives the result; the weight is forwarded
            /// unchanged from merge.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "merge", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void mergeDll(IntPtr puchDIBDst, IntPtr puchDIBSrc, int nWidth, int nHeight, float fSrcWeight);

            /// <summary>
            /// The stride sits between width and height, so reordering these arguments would swap
            /// stride and height on the native side.
            /// </summary>
            [DllImport("BGRProcess.dll", EntryPoint = "RectangularityBrightArea", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void RectangularityBrightAreaDll(IntPtr puchGray, int nWidth, int nStride, int nHeight);
        }

        /// <summary>
        /// Plain memory copy used by clone; it takes a byte count and knows nothing of bitmap rows,
        /// so the caller must pass the full stride times height.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        protected static extern IntPtr memcpy(IntPtr dest, IntPtr src, uint _Size);

        /// <summary>
        /// 将24位位图与量较矩行明亮区域进行融合(只处理量较矩内明亮区域)
        /// </summary>
        /// <param name="Bmp24">24位校正图像</param>
        public ReturnMessage RectangularityBrightArea(Picture Bmp24, BOOL AutoUnlockBmp24)
        {
            // The || short-circuits, so IsNull is only called on a non-null reference.
            if (Bmp24 == null || Bmp24.IsNull())
            {
                return new ReturnMessage("No source 24 bit bmp inputed.", RM.NoSourceImage);
            }
            // Only Format24bppRgb passes; a 32-bit or indexed image is refused with
            // NotAbleToProcess before any lock is taken.
            if (Bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input source bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            // Any managed exception becomes an RM.Unknown result instead of propagating. Native
            // faults inside the DLL are not managed exceptions in this sense.
            try
            {
                // 对源图像数据加锁
                Bmp24.lockBits();
                // Arguments go in the order width, stride, height, which differs from the other
                // imports.
                DllInterface.RectangularityBrightAreaDll(Bmp24.data, Bmp24.width, Bmp24.stride, Bmp24.height);
                // When the auto-unlock flag is false, the bits stay locked so the caller can chain
                // further native calls; the caller must unlock them later.
                if (AutoUnlockBmp24.v)
                {
                    // The unlock comes after the native call returns, so the data pointer stays
                    // valid for the whole native run.
                    Bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // Only the exception's message survives into the ReturnMessage; its type and stack
                // trace are dropped.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            // No new image is produced here; the result lives in Bmp24's own pixels.
            return new ReturnMessage();
        }

        /// <summary>
        /// 两个图像融合。求平均值。
        /// </summary>
        /// <param name="DstBmp24">目标图像,目标图像将被修改为融合后图像</param>
        /// <param name="SrcBmp24">源图像</param>
        public ReturnMessage merge(Picture DstBmp24, Picture SrcBmp24, FLOAT SrcWeight, BOOL AutoUnlockDstBmp24, BOOL AutoUnlockSrcBmp24)
        {
            // The source is tested before the destination, so when both are missing the message
            // names the source.
            if (SrcBmp24 == null || SrcBmp24.IsNull())
            {
                return new ReturnMessage("No source 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (DstBmp24 == null || DstBmp24.IsNull())
            {
                return new ReturnMessage("No dest 24 bit bmp inputed.", RM.NoSourceImage);
            }
            // The two format checks are kept separate so that the message says which image has the
            // wrong format.
            if (SrcBmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input source bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            if (DstBmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input dest bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // Only one width and height reach the native merge, so both images must have the same
            // size or it would read past the smaller one.
            if (DstBmp24.width != SrcBmp24.width || DstBmp24.height != SrcBmp24.height)
            {
                // A size mismatch gets DataNotInRange, which keeps it distinct from the
                // NoSourceImage and NotAbleToProcess cases above.
                return new ReturnMessage("Input source and dest size must be same.", RM.DataNotInRange);
            }

            try
            {
                // 对目标图像数据加锁
                DstBmp24.lockBits();
                // Both images must stay locked until the native merge returns, because data points
                // into the locked buffers.
                SrcBmp24.lockBits();
                // DstBmp24 is overwritten with the blend; SrcWeight is passed as given, with no
                // range check here.
                DllInterface.mergeDll(DstBmp24.data, SrcBmp24.data, SrcBmp24.width, SrcBmp24.height, SrcWeight.v);
                // Each image has its own flag, so the blended destination can stay locked for a
                // following native step while the source is released.
                if (AutoUnlockDstBmp24.v)
                {
                    DstBmp24.unlockBits();
                }
                if (AutoUnlockSrcBmp24.v)
                {
                    SrcBmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // Any exception from either lock or from the unlocks lands here.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 复制bitmap
        /// </summary>
        /// <param name="bmp24">源图像</param>
        /// <param name="bmp24New">复制图像</param>
        public ReturnMessage clone(Picture bmp24, Picture bmp24New)
        {
            // Only the source must hold a bitmap; the target is checked more loosely below.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            // The source must be 24-bit, and the target's size and format are later compared
            // against it.
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // A non-null but empty target is allowed and is filled through the Clone path; only a
            // null reference is refused.
            if (bmp24New == null)
            {
                return new ReturnMessage("No dest 24 bit bmp inputed.", RM.NoSourceImage);
            }
            try
            {
                // A target of the wrong size or format is freed so that it can be rebuilt as a
                // full copy below.
                if (bmp24New != null && !bmp24New.IsNull())
                {
                    // Width, height and format must all match, because the memcpy path copies
                    // stride times height bytes and needs the two buffers to be the same length.
                    if (bmp24New.width != bmp24.width || bmp24New.height != bmp24.height || bmp24New.getPixelFormat() != bmp24.getPixelFormat())
                    {
                        // After destroyBmp the target reports IsNull, which sends it down the
                        // Clone branch below.
                        bmp24New.destroyBmp();
                    }
                }
                if (bmp24New == null)
                {
                    bmp24New = new Picture();
                }
                // A freed or empty target gets a managed clone of the whole bitmap; a matching one
                // is filled in place, which keeps its object and buffer.
                if (bmp24New.IsNull())
                {
                    // Bitmap.Clone makes a separate copy of the pixels and format, so later edits
                    // to either image leave the other unchanged.
                    bmp24New.setBitmap((Bitmap)bmp24.getBitmap().Clone());
                }
                else
                {
                    // clone takes no AutoUnlock flags; it locks both images only for the copy and
                    // unlocks them right after.
                    bmp24.lockBits();
                    bmp24New.lockBits();
                    // Copies whole padded rows, stride times height: a 10x5 image with a stride of
                    // 32 copies 160 bytes. The sizes and formats were matched above, so both
                    // buffers have the same length.
                    memcpy(bmp24New.data, bmp24.data, (uint)(bmp24.stride * bmp24.height));
                    // Both unlocks run only when memcpy returns normally; the Clone branch takes
                    // no locks at all.
                    bmp24.unlockBits();
                    bmp24New.unlockBits();
                }
            }
            catch (Exception ex)
            {
                // An exception from the clone, the locks or the copy turns into an RM.Unknown
                // result.
                return new ReturnMessage(ex.Message, RM.Unknown);
            }

            // On success the target holds the same pixels as the source, either as a fresh clone
            // or as a copy into its existing buffer.
            return new ReturnMessage();
        }


        /// <summary>
        /// 图像变形,多边形区域必须为四边形,且第一个顶点取最左边顶点,顶点按顺时针方向取
        /// </summary>
        public ReturnMessage distort(Picture bmp24, Poly Area, BOOL AutoUnlockBmp24)
        {
            // Only the image is tested for null; Area must be non-null because its verts array is
            // read directly below.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            // The format check runs before the vertex count, so a wrong-format image is reported
            // first even when Area is also invalid.
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // The native code expects exactly four corners, starting with the leftmost and going
            // clockwise.
            if (Area.verts.Length != 4)
            {
                // With three or five vertices the call stops here, before the image is locked.
                return new ReturnMessage("Vert num of 'Area' must be 4.", RM.DataNotInRange);
            }

            try
            {
                // The image is locked before the corner array is built, and the pointer is then
                // used for the in-place distortion.
                bmp24.lockBits();

                // Corner coordinates are truncated toward zero by the int casts, so 3.9 becomes 3
                // and -0.5 becomes 0.
                int[] nRect = new int[]
                {
                    (int)(Area.verts[0].x), (int)(Area.verts[0].y),
                    (int)(Area.verts[1].x), (int)(Area.verts[1].y),
                    (int)(Area.verts[2].x), (int)(Area.verts[2].y),
                    (int)(Area.verts[3].x), (int)(Area.verts[3].y)
                };
                // The managed int array is marshalled as a pointer to its eight values for the
                // length of the call, and no stride travels with the image data.
                DllInterface.distortDll(bmp24.data, bmp24.width, bmp24.height, nRect);
                // The distortion writes back into the same buffer, so bmp24 now holds the warped
                // image.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // If lockBits or the native call throws, the flag is never checked and the message
                // is returned instead.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            return new ReturnMessage();

        }

        /// <summary>
        /// 将原始24位图转换到其它彩色空间
        /// </summary>
        /// <param name="bmp24">原始24位图</param>
        public ReturnMessage BGR2OtherColorSpace(Picture bmp24, ref Picture gray8Channel1, ref Picture gray8Channel2, ref Picture gray8Channel3, INT ColorSpaceType, BOOL AutoUnlockBmp24, BOOL AutoUnlockGray8Channel1, BOOL AutoUnlockGray8Channel2, BOOL AutoUnlockGray8Channel3)
        {
            // The source checks run before any channel output is touched, so a bad source leaves
            // the channel Pictures as they were.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            // Grey row stride handed to the native code. It starts at the unpadded width for the
            // case where no channel is requested; each requested channel below overwrites it with
            // its real stride.
            int nStrideGray = bmp24.width;
            // Each pointer stays IntPtr.Zero unless its channel Picture is non-null, which is how
            // the native call learns which channels to fill.
            IntPtr puchChannel1 = IntPtr.Zero;
            IntPtr puchChannel2 = IntPtr.Zero;
            IntPtr puchChannel3 = IntPtr.Zero;

            try
            {
                // A null channel leaves its pointer as IntPtr.Zero, so the native call gets no
                // buffer for that channel.
                if (gray8Channel1 != null)
                {
                    // Unlike gray8 in ColorDistance, a null channel here is left null and is not
                    // replaced by a new Picture.
                    if (!gray8Channel1.IsNull())
                    {
                        // An existing output is reused only when its size and 8bpp format match
                        // the source; otherwise it is freed and rebuilt below.
                        if (gray8Channel1.width != bmp24.width || gray8Channel1.height != bmp24.height || gray8Channel1.getPixelFormat() != PixelFormat.Format8bppIndexed)
                        {
                            // A 24-bit or wrongly sized output is destroyed here so that the next
                            // check rebuilds it with the source's dimensions.
                            gray8Channel1.destroyBmp();
                        }
                    }
                    // This branch runs both for a freshly destroyed Picture and for one that
                    // arrived empty.
                    if (gray8Channel1.IsNull())
                    {
                        // The new bitmap takes bmp24's width and height, so its stride equals that
                        // of every other channel built the same way.
                        gray8Channel1.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                        // A new 8bpp indexed bitmap does not come with a grey palette. Setting
                        // entry i to (i,i,i) makes each stored byte show as that grey level.
                        // Palette returns a copy, so the edited copy must be assigned back to take
                        // effect.
                        ColorPalette cp = gray8Channel1.getBitmap().Palette;
                        for (int i = 0; i < cp.Entries.Length; i++)
                        {
                            cp.Entries[i] = Color.FromArgb(i, i, i);
                        }
                        gray8Channel1.getBitmap().Palette = cp;
                    }
                    // Each channel is locked as soon as it is ready, so all three pointers exist
                    // before the source is locked and the native call runs.
                    gray8Channel1.lockBits();
                    puchChannel1 = gray8Channel1.data;//* 修改灰度图的首地址!!!!!!!!!
                    // All channel bitmaps share the source width and format, so their strides are
                    // equal and whichever channel is set last gives the right value.
                    nStrideGray = gray8Channel1.stride;
                }

                // Channels 2 and 3 repeat channel 1's steps exactly; a change to one block has to
                // be made in all three.
                if (gray8Channel2 != null)
                {
                    if (!gray8Channel2.IsNull())
                    {
                        if (gray8Channel2.width != bmp24.width || gray8Channel2.height != bmp24.height || gray8Channel2.getPixelFormat() != PixelFormat.Format8bppIndexed)
                        {
                            gray8Channel2.destroyBmp();
                        }
                    }
                    if (gray8Channel2.IsNull())
                    {
                        gray8Channel2.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                        ColorPalette cp = gray8Channel2.getBitmap().Palette;
                        for (int i = 0; i < cp.Entries.Length; i++)
                        {
                            cp.Entries[i] = Color.FromArgb(i, i, i);
                        }
                        gray8Channel2.getBitmap().Palette = cp;
                    }
                    gray8Channel2.lockBits();
                    puchChannel2 = gray8Channel2.data;//* 修改灰度图的首地址!!!!!!!!!
                    // Overwriting nStrideGray here is harmless because channel 2 has the same
                    // width and format as channel 1.
                    nStrideGray = gray8Channel2.stride;
                }

                if (gray8Channel3 != null)
                {
                    if (!gray8Channel3.IsNull())
                    {
                        if (gray8Channel3.width != bmp24.width || gray8Channel3.height != bmp24.height || gray8Channel3.getPixelFormat() != PixelFormat.Format8bppIndexed)
                        {
                            gray8Channel3.destroyBmp();
                        }
                    }
                    if (gray8Channel3.IsNull())
                    {
                        gray8Channel3.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                        ColorPalette cp = gray8Channel3.getBitmap().Palette;
                        for (int i = 0; i < cp.Entries.Length; i++)
                        {
                            cp.Entries[i] = Color.FromArgb(i, i, i);
                        }
                        gray8Channel3.getBitmap().Palette = cp;
                    }
                    gray8Channel3.lockBits();
                    // When only channel 3 is requested, this assignment alone supplies the stride.
                    puchChannel3 = gray8Channel3.data;//* 修改灰度图的首地址!!!!!!!!!
                    nStrideGray = gray8Channel3.stride;
                }

                // The source is locked last, after every requested output is ready.
                bmp24.lockBits();
                // Every channel uses the single nStrideGray, which holds only because every
                // channel was sized to bmp24 above.
                DllInterface.BGR2OtherColorSpaceDll(ColorSpaceType.v, bmp24.data, puchChannel1, puchChannel2, puchChannel3, bmp24.width, bmp24.height, nStrideGray);
                // Each of the four images has its own flag, so any mix can stay locked for chained
                // calls.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
                // The null test stops an unlock on a channel that was never requested, which would
                // throw on the null reference.
                if (AutoUnlockGray8Channel1.v && gray8Channel1 != null)
                {
                    gray8Channel1.unlockBits();
                }
                if (AutoUnlockGray8Channel2.v && gray8Channel2 != null)
                {
                    gray8Channel2.unlockBits();
                }
                if (AutoUnlockGray8Channel3.v && gray8Channel3 != null)
                {
                    gray8Channel3.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // Channels already locked before an exception stay locked when this result is
                // returned.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }


            // Outputs that were rebuilt reach the caller through the ref parameters.
            return new ReturnMessage();
        }

        /// <summary>
        /// 将原始24位图转换到指定颜色灰度空间
        /// </summary>
        /// <param name="bmp24">原始24位图</param>
        /// <param name="gray8">距离灰度图,新图像重定义灰度空间为各颜色到目标颜色的距离</param>
        /// <param name="ColorSpaceType">计算距离的颜色空间:LAB,其它</param>
        public ReturnMessage ColorDistance(Picture bmp24, ref Picture gray8, INT DestR, INT DestG, INT DestB, INT ColorSpaceType, BOOL AutoUnlockBmp24, BOOL AutoUnlockGray8)
        {
            // Writes one byte per pixel into gray8, holding that pixel's distance to the target
            // colour in the chosen colour space.
            if (bmp24 == null || bmp24.IsNull())
            {
                // A missing source returns before gray8 is examined, so a null gray8 stays null in
                // that case.
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            // The format check comes before any output is created, so a rejected call leaves gray8
            // untouched.
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // A null gray8 is replaced by a new Picture, and the caller receives it through
                // ref.
                if (gray8 == null)
                {
                    gray8 = new Picture();
                }
                if (!gray8.IsNull())
                {
                    // Any mismatch in width, height or 8bpp format discards the existing bitmap; a
                    // 320x240 grey image reused for a 640x480 source is rebuilt.
                    if (gray8.width != bmp24.width || gray8.height != bmp24.height || gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                    {
                        gray8.destroyBmp();
                    }
                }
                if (gray8.IsNull())
                {
                    // The new grey image has the source's dimensions, which the native call relies
                    // on because it takes its size from bmp24.
                    gray8.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                    // Palette entry i is set to grey level i, so index 0 shows black, 128 mid grey
                    // and 255 white; i stays within Color.FromArgb's 0 to 255 range for a
                    // 256-entry palette.
                    ColorPalette cp = gray8.getBitmap().Palette;
                    for (int i = 0; i < cp.Entries.Length; i++)
                    {
                        cp.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8.getBitmap().Palette = cp;
                }
                // Both images are locked before the call, which reads from one pointer and writes
                // through the other.
                bmp24.lockBits();
                gray8.lockBits();
                // The grey stride is passed, but not the 24-bit stride.
                DllInterface.ColorDistanceDll(ColorSpaceType.v, DestR.v, DestG.v, DestB.v, bmp24.data, gray8.data, bmp24.width, bmp24.height, gray8.stride);
                // The source and the distance image are unlocked independently, following their
                // own flags.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // A failure in bitmap construction, locking or the native call is reported here as
                // RM.Unknown.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            // On success gray8 holds one distance value per pixel of bmp24.
            return new ReturnMessage();
        }

        /// <summary>
        /// 图像关于指定中心点旋转
        /// </summary>
        public ReturnMessage rotate(Picture bmp24, PointLF RotateCenter, FLOAT Angle, BOOL Fast, BOOL AutoUnlockBmp)
        {
            // Rotation happens in place, so only one image is checked and no output is prepared.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            // Only 24-bit data is rotated; an 8-bit image is refused here.
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // The lock is taken once and serves whichever of the two exports Fast selects.
                bmp24.lockBits();
                // 各个像素都旋转
                if (Fast.v)
                {
                    // The last three arguments are the background colour for uncovered pixels:
                    // 0,0,0, which is black. Both paths rotate in place.
                    DllInterface.rotateFastDll(bmp24.data, bmp24.width, bmp24.height, Angle.v, (float)RotateCenter.x, (float)RotateCenter.y, 0, 0, 0);
                }
                else
                {
                    // The non-fast export receives exactly the same arguments, with the centre
                    // narrowed to float in the same way.
                    DllInterface.rotateDll(bmp24.data, bmp24.width, bmp24.height, Angle.v, (float)RotateCenter.x, (float)RotateCenter.y, 0, 0, 0);
                }
                // When the flag is false the rotated pixels remain in the locked buffer for
                // further native calls.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // An exception thrown after lockBits returns this result without reaching the
                // unlock above.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 调整图象亮度：Gamma
        /// </summary>
        public ReturnMessage adjustBGR(Picture bmp24, FLOAT GammaR, FLOAT GammaG, FLOAT GammaB, FLOAT WhiteBalanceR, FLOAT WhiteBalanceG, FLOAT WhiteBalanceB, BOOL AutoUnlockBmp)
        {
            // Gamma and white balance both change pixels in place, so only the one image is
            // validated.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            // The adjustment needs 24-bit data; indexed images are refused.
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // The lock must be held while the native code rewrites the pixels through data.
                bmp24.lockBits();
                // Gamma and white-balance factors are passed per channel, unchecked, and applied
                // in place.
                DllInterface.adjustBGRDll(bmp24.data, bmp24.width, bmp24.height, GammaR.v, GammaG.v, GammaB.v, WhiteBalanceR.v, WhiteBalanceG.v, WhiteBalanceB.v);
                // The caller can keep the image locked to chain another native step on the
                // adjusted pixels.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // Only the exception's message is kept in the returned result.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 将BAYER格式转化为RGB格式
        /// </summary>
        public ReturnMessage Bayer2DIB(INT BayerType, Picture Bayer8, ref Picture Bmp24,
                                FLOAT GammaR, FLOAT GammaG, FLOAT GammaB, FLOAT WhiteBalanceR, FLOAT WhiteBalanceG, FLOAT WhiteBalanceB, BOOL AutoUnlockBayer8, BOOL AutoUnlockBmp24)
        {
            // Here the 8-bit image is the input and the 24-bit image the output, the reverse of
            // the grey-conversion methods.
            if (Bayer8 == null || Bayer8.IsNull())
            {
                return new ReturnMessage("No Bayer8 inputed.", RM.NoSourceImage);
            }
            // Only the raw bytes and their stride reach the native code, so Bayer8's palette plays
            // no part in the conversion.
            if (Bayer8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Bayer8 is not 8 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // A null output is replaced with a new Picture that reaches the caller through
                // ref.
                if (Bmp24 == null)
                {
                    Bmp24 = new Picture();
                }
                // An output that already matches the Bayer image's size and is 24-bit is reused
                // with its existing buffer.
                if (!Bmp24.IsNull())
                {
                    // The output is sized to the Bayer image, with one 24-bit pixel for each raw
                    // sample.
                    if (Bmp24.width != Bayer8.width || Bmp24.height != Bayer8.height
                        || Bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
                    {
                        // A destroyed output reports IsNull and is rebuilt in the next step.
                        Bmp24.destroyBmp();
                    }
                }
                if (Bmp24.IsNull())
                {
                    // No palette is set because the output is 24-bit rather than indexed.
                    Bmp24.setBitmap(new Bitmap(Bayer8.width, Bayer8.height, PixelFormat.Format24bppRgb));
                }

                // The raw input is locked before the output, and both pointers must be live during
                // the native call.
                Bayer8.lockBits();
                Bmp24.lockBits();
                // Both strides are passed, so padded rows in the 8-bit source and the 24-bit
                // output are handled.
                DllInterface.Bayer2DIBDll(BayerType.v, Bayer8.data, Bayer8.stride, Bmp24.data, Bmp24.stride, Bayer8.width, Bayer8.height, GammaR.v, GammaG.v, GammaB.v, WhiteBalanceR.v, WhiteBalanceG.v, WhiteBalanceB.v);
                // Each image's flag is honoured separately after the conversion.
                if (AutoUnlockBayer8.v)
                {
                    Bayer8.unlockBits();
                }
                if (AutoUnlockBmp24.v)
                {
                    Bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // A failure while building the output bitmap is also caught here.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            // On success Bmp24 holds the colour image and has the same width and height as Bayer8.
            return new ReturnMessage();
        }


        /// <summary>
        /// 从三个通道的8位灰度图获取24位彩图
        /// </summary>
        public ReturnMessage fromChannel(Picture GrayR, Picture GrayG, Picture GrayB, ref Picture Bmp24, BOOL AutoUnlockGrayR, BOOL AutoUnlockGrayG, BOOL AutoUnlockGrayB, BOOL AutoUnlockBmp24)
        {
            // A single missing channel fails the whole call, because all three are needed to build
            // each colour pixel.
            if (GrayR == null || GrayR.IsNull() || GrayG == null || GrayG.IsNull() || GrayB == null || GrayB.IsNull())
            {
                return new ReturnMessage("No Channel Grays inputed.", RM.NoSourceImage);
            }
            // All three channels must be 8bppIndexed; their palettes are never read.
            if (GrayR.getPixelFormat() != PixelFormat.Format8bppIndexed || GrayG.getPixelFormat() != PixelFormat.Format8bppIndexed
                || GrayB.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Channel Grays is not 8 bit.", RM.NotAbleToProcess);
            }
            // All three channels must share one size, because only GrayR's size and stride are
            // passed for all of them.
            if (GrayR.width != GrayG.width || GrayR.height != GrayG.height
                || GrayR.width != GrayB.width || GrayR.height != GrayB.height)
            {
                // For example, a 640x480 red channel with a 640x479 blue channel is refused here
                // with DataNotInRange.
                return new ReturnMessage("Size of input channel bmp must be equal.", RM.DataNotInRange);
            }

            try
            {
                // A null output becomes a new Picture, handed back through ref.
                if (Bmp24 == null)
                {
                    Bmp24 = new Picture();
                }
                // An output is reused only when it already has GrayR's size and is 24-bit.
                if (!Bmp24.IsNull())
                {
                    if (Bmp24.width != GrayR.width || Bmp24.height != GrayR.height
                       || Bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
                    {
                        Bmp24.destroyBmp();
                    }
                }
                if (Bmp24.IsNull())
                {
                    // The output takes GrayR's dimensions, which the checks above have shown equal
                    // those of G and B.
                    Bmp24.setBitmap(new Bitmap(GrayR.width, GrayR.height, PixelFormat.Format24bppRgb));
                }

                // All three channel images are locked before the output.
                GrayR.lockBits();
                GrayG.lockBits();
                GrayB.lockBits();
                // The method takes its channels in R, G, B order, but the native export wants B,
                // G, R, so the next call passes them reversed.
                Bmp24.lockBits();
                // GrayR.stride serves for all three channels; this is valid because the sizes and
                // formats were checked to match.
                DllInterface.fromChannelDll(Bmp24.data, GrayB.data, GrayG.data, GrayR.data, GrayR.width, GrayR.height, Bmp24.stride, GrayR.stride);
                // The three channel flags and the output flag are each handled independently.
                if (AutoUnlockGrayR.v)
                {
                    GrayR.unlockBits();
                }
                if (AutoUnlockGrayG.v)
                {
                    GrayG.unlockBits();
                }
                if (AutoUnlockGrayB.v)
                {
                    GrayB.unlockBits();
                }
                if (AutoUnlockBmp24.v)
                {
                    Bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // Any of the four locks or the native call can raise the exception reported here.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            // On success Bmp24 holds the combined colour image.
            return new ReturnMessage();
        }

        /// <summary>
        /// 交换R和B通道
        /// </summary>
        /// <param name="bmp24">图像</param>
        public ReturnMessage exchangeRBChannel(Picture bmp24, BOOL AutoUnlockBmp)
        {
            // Only the one image is needed because the swap happens within each pixel.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // The swap is done in place in the locked buffer.
                bmp24.lockBits();
                // Swaps the first and third byte of each pixel in place, converting between BGR
                // and RGB order.
                DllInterface.exchangeRBChannelDll(bmp24.data, bmp24.width, bmp24.height);
                // Swapping is its own inverse: a pixel with bytes 10, 20, 30 becomes 30, 20, 10,
                // and a second call restores 10, 20, 30.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // The message of any exception is returned with RM.Unknown.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 变换图像：先旋转，再放缩，最后平移
        /// </summary>
        public ReturnMessage transform(Picture bmp24, PointLF RotateCenter, FLOAT Angle, INT OffsetX, INT OffsetY, FLOAT ScaleX, FLOAT ScaleY, BOOL AutoUnlockBmp)
        {
            // The transform rewrites bmp24 in place, so no output Picture is involved.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            try
            {
                // Locked for the in-place transform, which rotates, scales and translates within
                // the same buffer.
                bmp24.lockBits();
                // The rotation centre is truncated to int here, unlike in rotate, which passes it
                // as a float.
                DllInterface.transformDll(bmp24.data, bmp24.width, bmp24.height, (int)RotateCenter.x, (int)RotateCenter.y, Angle.v, OffsetX.v, OffsetY.v, ScaleX.v, ScaleY.v);
                // Because the centre is truncated, a centre of 12.7, 8.2 reaches the native code
                // as 12, 8.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // The caught exception's message is passed back in the result.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 设置子图像到指定位置
        /// </summary>
        /// <param name="bmp24">原始图像</param>
        /// <param name="bmp24Sub">子图像</param>
        /// <param name="Position">子图像在原始图像中的坐标</param>
        public ReturnMessage setSubBGR(Picture bmp24, Picture bmp24Sub, PointLF Position, BOOL AutoUnlockBmp, BOOL AutoUnlockBmpSub)
        {
            // The destination image is validated first, then the sub-image.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // The sub-image must be present and 24-bit, but its size is not compared with bmp24's;
            // both sizes and the start point go to the native call as they are.
            if (bmp24Sub == null || bmp24Sub.IsNull())
            {
                return new ReturnMessage("No 24 bit sub bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24Sub.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input sub bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            try
            {
                // Both images are locked because the call reads the sub-image and writes the
                // destination.
                bmp24.lockBits();
                bmp24Sub.lockBits();
                // The position is truncated to int. The sub-image is written into bmp24 in place.
                DllInterface.setSubDIBDll(bmp24.data, bmp24.width, bmp24.height, bmp24Sub.data, bmp24Sub.width, bmp24Sub.height, (int)Position.x, (int)Position.y);
                // Either image can stay locked independently for later native steps.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockBmpSub.v)
                {
                    bmp24Sub.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // Exceptions from either lock or the native call arrive here.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 获取旋转图像中的子图像
        /// </summary>
        /// <param name="bmp24">原始图像</param>
        /// <param name="bmp24Sub">子图像</param>
        /// <param name="Center">子图像中心在原始图像中的坐标</param>
        /// <param name="Angle">子图像与原始图像之间的旋转角度</param>
        public ReturnMessage getSubBGR1(Picture bmp24, ref Picture bmp24Sub, INT nDstWidth, INT nDstHeight, PointLF Center, FLOAT Angle, BOOL AutoUnlockBmp, BOOL AutoUnlockBmpSub)
        {
            // The source checks run before the requested size is examined.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // Checked before the size is used, because new Bitmap throws on a zero or negative
            // size.
            if (nDstWidth.v < 1 || nDstHeight.v < 1)
            {
                // A zero or negative requested size gets DataInvalid, which differs from the codes
                // used for a missing or wrong-format image.
                return new ReturnMessage("Sub size must large than 0.", RM.DataInvalid);
            }
            try
            {
                // A null sub Picture is replaced, and the new one is visible to the caller through
                // ref.
                if (bmp24Sub == null)
                {
                    bmp24Sub = new Picture();
                }
                if (!bmp24Sub.IsNull())
                {
                    // The sub-image is kept only at exactly the requested size; a 64x48 picture
                    // asked for as 64x64 is rebuilt.
                    if (bmp24Sub.width != nDstWidth.v || bmp24Sub.height != nDstHeight.v
                        || bmp24Sub.getPixelFormat() != PixelFormat.Format24bppRgb)
                    {
                        bmp24Sub.destroyBmp();
                    }
                }
                if (bmp24Sub.IsNull())
                {
                    // The sub-image's size comes from the request, not from the source, so it can
                    // be larger or smaller than the source.
                    bmp24Sub.setBitmap(new Bitmap(nDstWidth.v, nDstHeight.v, PixelFormat.Format24bppRgb));
                }

                // The source is locked first, then the sub-image that receives the rotated region.
                bmp24.lockBits();
                bmp24Sub.lockBits();
                // Centre coordinates are truncated to int; the angle is passed as given.
                DllInterface.getSubDIB1Dll(bmp24.data, bmp24.width, bmp24.height, bmp24Sub.data, bmp24Sub.width, bmp24Sub.height, (int)Center.x, (int)Center.y, Angle.v);
                // The flags let the caller keep either image locked for further native work.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockBmpSub.v)
                {
                    bmp24Sub.unlockBits();
                }
            }
            catch (Exception exc)
            {
                // Failures in creating or locking the sub-image are reported here as well.
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 获取一个图像中子图像：子图像横向边线平行于图像横向边线
        /// </summary>
        /// <param name="bmp24">原始图像</param>
        /// <param name="bmp24Sub">子图像</param>
        /// <param name="Position">子图像在原始图像中的坐标</param>
        public ReturnMessage getSubBGR(Picture bmp24, ref Picture bmp24Sub, INT nDstWidth, INT nDstHeight, PointLF Position, BOOL AutoUnlockBmp, BOOL AutoUnlockBmpSub)
        {
            // Same checks and output handling as getSubBGR1, but with an axis-aligned region
            // starting at Position.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // Sizes of 0 or below are refused before any Bitmap is created.
            if (nDstWidth.v < 1 || nDstHeight.v < 1)
            {
                return new ReturnMessage("Sub size must large than 0.", RM.DataInvalid);
            }

            try
            {
                // A null sub Picture becomes a new one that is returned through ref.
                if (bmp24Sub == null)
                {
                    bmp24Sub = new Picture();
                }
                if (!bmp24Sub.IsNull())
                {
                    // Any difference in width, height or format causes the existing sub bitmap to
                    // be discarded.
                    if (bmp24Sub.width != nDstWidth.v || bmp24Sub.height != nDstHeight.v
                        || bmp24Sub.getPixelFormat() != PixelFormat.Format24bppRgb)
                    {
                        bmp24Sub.destroyBmp();
                    }
                }
                if (bmp24Sub.IsNull())
                {
                    // The new sub-image has the requested size and is left for the native call to
                    // fill.
                    bmp24Sub.setBitmap(new Bitmap(nDstWidth.v, nDstHeight.v, PixelFormat.Format24bppRgb));
                }

                // Both images are locked before the native copy reads the region from bmp24.
                bmp24.lockBits();
                bmp24Sub.lockBits();
                // The top-left position is truncated to int.
                DllInterface.getSubDIBDll(bmp24.data, bmp24.width, bmp24.height, bmp24Sub.data, bmp24Sub.width, bmp24Sub.height, (int)Position.x, (int)Position.y);
                // Each image is unlocked only if its own flag asks for it.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockBmpSub.v)
                {
                    bmp24Sub.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 图像翻转，左右或者上下
        /// </summary>
        /// <param name="bmp24">原图</param>
        /// <param name="FlipHer">左右翻转</param>
        public ReturnMessage flip(Picture bmp24, BOOL FlipHer, BOOL AutoUnlockBmp)
        {
            // Flipping is in place, so only bmp24 is validated.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // Held locked for the in-place flip done by the native code.
                bmp24.lockBits();
                // True flips left to right; false flips top to bottom.
                DllInterface.flipDll(bmp24.data, bmp24.width, bmp24.height, FlipHer.v);
                // A caller leaving the flag false can flip both ways in two calls while holding a
                // single lock.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 调整24位图像明暗
        /// </summary>
        /// <param name="bmp24">原始图像</param>
        /// <param name="CutEdge">
        /// 切除两边点数阀值，(0,0.5),1/2的点已经成为0或者255
        /// </param>
        /// <param name="Dark">调暗</param>
        /// <param name="Bright">调亮</param>
        public ReturnMessage adjustBrightness(Picture bmp24, FLOAT CutEdge, BOOL Dark, BOOL Bright, BOOL AutoUnlockBmp)
        {
            // Only the image itself is checked; CutEdge, Dark and Bright are passed through as
            // they are.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // The lock lets the native code rewrite the pixels directly in the bitmap.
                bmp24.lockBits();
                // CutEdge is expected in (0, 0.5) and is not checked here. Dark and Bright choose
                // which direction of adjustment is applied.
                DllInterface.adjustBrightnessDll(bmp24.data, bmp24.width, bmp24.height, CutEdge.v, Dark.v, Bright.v);
                // The adjusted pixels are visible through the Bitmap once it is unlocked.
                if (AutoUnlockBmp.v)
                {
                    bmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 双线插值图像放缩
        /// </summary>
        /// <param name="srcBmp24">原图</param>
        /// <param name="dstBmp24">目标图</param>
        public ReturnMessage scaleTwoLinear(Picture srcBmp24, INT nDstWidth, INT nDstHeight, ref Picture dstBmp24, BOOL AutoUnlockSrcBmp, BOOL AutoUnlockDstBmp)
        {
            // Source validation comes first, then the requested output size.
            if (srcBmp24 == null || srcBmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (srcBmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // Checked before any output is built, because new Bitmap throws on a zero size.
            if (nDstWidth.v < 1 || nDstHeight.v < 1)
            {
                return new ReturnMessage("Dest size must large than 0.", RM.DataInvalid);
            }

            try
            {
                // A null output becomes a new Picture, returned through ref.
                if (dstBmp24 == null)
                {
                    dstBmp24 = new Picture();
                }
                if (!dstBmp24.IsNull())
                {
                    // An existing output is kept only when it already has the requested size and
                    // 24-bit format.
                    if (dstBmp24.width != nDstWidth.v || dstBmp24.height != nDstHeight.v
                        || dstBmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
                    {
                        // For example, a 320x240 output asked for as 400x300 is destroyed here and
                        // rebuilt.
                        dstBmp24.destroyBmp();
                    }
                }
                if (dstBmp24.IsNull())
                {
                    // A 640x480 source scaled to 320x240 receives a new 320x240 output unless a
                    // matching one was passed in.
                    dstBmp24.setBitmap(new Bitmap(nDstWidth.v, nDstHeight.v, PixelFormat.Format24bppRgb));
                }

                // The source is locked first, then the destination, and both stay locked until the
                // native call returns.
                srcBmp24.lockBits();
                dstBmp24.lockBits();
                // Source and output sizes may differ; the output was sized to nDstWidth by
                // nDstHeight above.
                DllInterface.scaleTwoLinearDll(srcBmp24.data, srcBmp24.width, srcBmp24.height, dstBmp24.data, dstBmp24.width, dstBmp24.height);
                // Source and destination each follow their own unlock flag.
                if (AutoUnlockSrcBmp.v)
                {
                    srcBmp24.unlockBits();
                }
                if (AutoUnlockDstBmp.v)
                {
                    dstBmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            return new ReturnMessage();

        }

        /// <summary>
        /// 图像分块放缩
        /// </summary>
        /// <param name="srcBmp24">原图</param>
        /// <param name="dstBmp24">目标图</param>
        public ReturnMessage scaleWithThreeMutiple(Picture srcBmp24, INT nDstWidth, INT nDstHeight, ref Picture dstBmp24, BOOL AutoUnlockSrcBmp, BOOL AutoUnlockDstBmp)
        {
            // Validation and output preparation here match scaleTwoLinear step for step.
            if (srcBmp24 == null || srcBmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (srcBmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            if (nDstWidth.v < 1 || nDstHeight.v < 1)
            {
                return new ReturnMessage("Dest size must large than 0.", RM.DataInvalid);
            }

            try
            {
                // A null destination is replaced and handed back through ref.
                if (dstBmp24 == null)
                {
                    dstBmp24 = new Picture();
                }
                if (!dstBmp24.IsNull())
                {
                    if (dstBmp24.width != nDstWidth.v || dstBmp24.height != nDstHeight.v
                        || dstBmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
                    {
                        dstBmp24.destroyBmp();
                    }
                }
                if (dstBmp24.IsNull())
                {
                    // The new output's size comes from the request alone, not from the source.
                    dstBmp24.setBitmap(new Bitmap(nDstWidth.v, nDstHeight.v, PixelFormat.Format24bppRgb));
                }

                // Both buffers are locked because the native routine reads one and writes the
                // other.
                srcBmp24.lockBits();
                dstBmp24.lockBits();
                // Same contract as scaleTwoLinear, but uses the native block-scaling routine
                // instead of bilinear interpolation.
                DllInterface.scaleWithThreeMutipleDll(srcBmp24.data, srcBmp24.width, srcBmp24.height, dstBmp24.data, dstBmp24.width, dstBmp24.height);
                // The flags are honoured after the native call, one image at a time.
                if (AutoUnlockSrcBmp.v)
                {
                    srcBmp24.unlockBits();
                }
                if (AutoUnlockDstBmp.v)
                {
                    dstBmp24.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 获取24位的各通道8位灰度图
        /// </summary>
        /// <param name="bmp24"> 原始图像,内部点数据存储顺序为:BGRBGRBGR</param>
        /// <param name="gray8">通道灰度图</param>
        /// <param name="Channel">
        /// 通道选择,
        /// 0=B通道;
        /// 1=G通道;
        /// 2=R通道;
        /// 3=MAX值
        /// </param>
        public ReturnMessage getChannel(Picture bmp24, ref Picture gray8, INT Channel, BOOL AutoUnlockBmp24, BOOL AutoUnlockGray8)
        {
            // The 24-bit source is the only input checked; gray8 is prepared below.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // A null gray8 is replaced by a new Picture and returned through ref.
                if (gray8 == null)
                {
                    gray8 = new Picture();
                }
                if (!gray8.IsNull())
                {
                    // The output is kept only when it already matches the source's size and is
                    // 8bppIndexed.
                    if (gray8.width != bmp24.width || gray8.height != bmp24.height || gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                    {
                        gray8.destroyBmp();
                    }
                }
                if (gray8.IsNull())
                {
                    // A rebuilt output has the source's dimensions, which is why gray8's size can
                    // stand in for bmp24's in the native call.
                    gray8.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                    ColorPalette cp = gray8.getBitmap().Palette;
                    for (int i = 0; i < cp.Entries.Length; i++)
                    {
                        cp.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8.getBitmap().Palette = cp;
                }

                // The source is locked before the output, and both must stay locked during the
                // call.
                bmp24.lockBits();
                gray8.lockBits();
                // gray8's size is passed, which equals bmp24's after the reshape above. Channel 0,
                // 1 and 2 pick B, G and R, and 3 picks the per-pixel maximum.
                DllInterface.getChannelDll(bmp24.data, gray8.data, gray8.width, gray8.height, gray8.stride, Channel.v);
                // Each image is unlocked only when its own flag is true.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 修改24位图像中的任意一个通道
        /// </summary>
        /// <param name="bmp24">原始24位图</param>
        /// <param name="gray8">修改用的8位单通道图</param>
        /// <param name="Channel">
        /// 通道选择,
        /// 0=B通道;
        /// 1=G通道;
        /// 2=R通道
        /// </param>
        public ReturnMessage setChannel(Picture bmp24, Picture gray8, INT Channel, BOOL AutoUnlockBmp24, BOOL AutoUnlockGray8)
        {
            // Both images are inputs here; neither is created or rebuilt.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }
            // gray8 is not passed by ref, so a null or empty channel image is refused rather than
            // created.
            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit channel bmp inputed.", RM.NoSourceImage);
            }
            // The channel image must be 8bppIndexed, the same format that getChannel produces.
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input channel bmp is not 8 bit.", RM.NotAbleToProcess);
            }
            // Only gray8's size reaches the native code, so the two images must match. Channel 0,
            // 1 and 2 replace B, G and R.
            if (gray8.width != bmp24.width || gray8.height != bmp24.height)
            {
                return new ReturnMessage("Size of input channel bmp and dest 24 bit bmp must be equal.", RM.DataNotInRange);
            }

            try
            {
                // bmp24 is written through its locked pointer, while gray8 is locked so that its
                // bytes can be read.
                bmp24.lockBits();
                gray8.lockBits();
                // Channel is forwarded without a range check.
                DllInterface.setChannelDll(bmp24.data, gray8.data, gray8.width, gray8.height, gray8.stride, Channel.v);
                // Leaving bmp24 locked lets several setChannel calls, one per channel, share a
                // single lock.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 将彩色图像转化为灰度图
        /// </summary>
        /// <param name="bmp24">彩色bmp</param>
        /// <param name="gray8">彩色图像灰度化后的灰度bmp</param>
        public ReturnMessage BGR2Gray(Picture bmp24, ref Picture gray8, BOOL AutoUnlockBmp24, BOOL AutoUnlockGray8)
        {
            // The checks here are the same as in the other grey conversions: the source must exist
            // and be 24-bit.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // A null gray8 becomes a new Picture, passed back through ref.
                if (gray8 == null)
                {
                    gray8 = new Picture();
                }
                if (!gray8.IsNull())
                {
                    if (gray8.width != bmp24.width || gray8.height != bmp24.height || gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                    {
                        gray8.destroyBmp();
                    }
                }
                if (gray8.IsNull())
                {
                    gray8.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                    ColorPalette cp = gray8.getBitmap().Palette;
                    for (int i = 0; i < cp.Entries.Length; i++)
                    {
                        cp.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8.getBitmap().Palette = cp;
                }

                // The source is locked first, then the grey output, before the conversion.
                bmp24.lockBits();
                gray8.lockBits();
                // The true flag tells the native side that gray8 rows are padded. GDI+ rows are
                // padded to a multiple of 4 bytes, so a 10-pixel-wide grey image has a stride of
                // 12, not 10.
                DllInterface.DIB2GrayDll(bmp24.data, gray8.data, bmp24.width, bmp24.height, true);
                // No 24-bit stride is passed to this export; bmp24's rows are described by width
                // alone.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 将彩色图像转化为灰度图:扩展模式
        /// </summary>
        /// <param name="bmp24">彩色bmp</param>
        /// <param name="gray8">彩色图像灰度化后的灰度bmp</param>
        /// <param name="GrayType">灰度化的类型</param>
        public ReturnMessage BGR2GrayExt(Picture bmp24, ref Picture gray8, INT GrayType, BOOL AutoUnlockBmp24, BOOL AutoUnlockGray8)
        {
            // The source is validated exactly as in BGR2Gray.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // The output handling matches BGR2Gray: reuse when matching, otherwise rebuild
                // with a grey palette.
                if (gray8 == null)
                {
                    gray8 = new Picture();
                }
                if (!gray8.IsNull())
                {
                    if (gray8.width != bmp24.width || gray8.height != bmp24.height || gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                    {
                        gray8.destroyBmp();
                    }
                }
                if (gray8.IsNull())
                {
                    gray8.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                    ColorPalette cp = gray8.getBitmap().Palette;
                    for (int i = 0; i < cp.Entries.Length; i++)
                    {
                        cp.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8.getBitmap().Palette = cp;
                }

                // Both images are locked because this export takes the stride of each.
                bmp24.lockBits();
                gray8.lockBits();
                // Both strides are passed, so padded rows work in both images. A 24-bit row of
                // width 10 takes 30 bytes and has a stride of 32.
                DllInterface.DIB2GrayExtDll(bmp24.data, gray8.data, bmp24.width, bmp24.stride, gray8.stride, bmp24.height, GrayType.v);
                // GrayType is forwarded unchecked, and only the two unlock flags remain to be
                // handled after the call.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// 将彩色图像转化为灰度图:扩展模式
        /// </summary>
        /// <param name="bmp24">彩色bmp</param>
        /// <param name="gray8">彩色图像灰度化后的灰度bmp</param>
        public ReturnMessage BGR2GrayMaxDetail(Picture bmp24, ref Picture gray8, BOOL AutoUnlockBmp24, BOOL AutoUnlockGray8)
        {
            // Same input rules as BGR2Gray and BGR2GrayExt.
            if (bmp24 == null || bmp24.IsNull())
            {
                return new ReturnMessage("No 24 bit bmp inputed.", RM.NoSourceImage);
            }
            if (bmp24.getPixelFormat() != PixelFormat.Format24bppRgb)
            {
                return new ReturnMessage("Input bmp is not 24 bit.", RM.NotAbleToProcess);
            }

            try
            {
                // A null output is replaced and returned through ref.
                if (gray8 == null)
                {
                    gray8 = new Picture();
                }
                if (!gray8.IsNull())
                {
                    if (gray8.width != bmp24.width || gray8.height != bmp24.height || gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                    {
                        gray8.destroyBmp();
                    }
                }
                if (gray8.IsNull())
                {
                    gray8.setBitmap(new Bitmap(bmp24.width, bmp24.height, PixelFormat.Format8bppIndexed));
                    ColorPalette cp = gray8.getBitmap().Palette;
                    for (int i = 0; i < cp.Entries.Length; i++)
                    {
                        cp.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8.getBitmap().Palette = cp;
                }
                // The source is locked before the grey output.
                bmp24.lockBits();
                gray8.lockBits();
                // Only the grey stride is passed, not the 24-bit one.
                DllInterface.DIB2GrayMaxDetailDll(bmp24.data, gray8.data, bmp24.width, bmp24.height, gray8.stride);
                // The four grey conversions share this unlock pattern, each image following its
                // own flag.
                if (AutoUnlockBmp24.v)
                {
                    bmp24.unlockBits();
                }
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception exc)
            {
                return new ReturnMessage(exc.Message, RM.Unknown);
            }
            // On success gray8 has the source's width and height and holds one byte per pixel.
            return new ReturnMessage();
        }
    }
}
