/*
 * Drives native region routines on 8-bit indexed pictures. The public methods pass each picture's
 * raw data pointer, width, stride and height to the matching DllInterface entry. Several of them
 * first flatten managed geometry (polygons, circles, rectangles, rings, a split line, a seed
 * point) into plain int or float arrays, and the query methods turn the flat records the native
 * side fills back into Poly, Rect and INTs results. The only state carried between calls is
 * whether a picture is locked: with an auto-unlock flag set to false the picture stays locked for
 * the next operation, and unlocking it is left to the caller. The point and bound flood fills can
 * create or rebuild the flag picture and return it through a ref parameter, while the seeds fill
 * needs one that already exists. getMinOutBoxs alone uses the private rotation helper, which turns
 * each centre, size and angle record into four corners.
 */
using SysaLix.AlgorithmLib.DataType;
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing;

namespace SysaLix.AlgorithmLib.Library
{
    /// <summary>
    /// Wrappers over AreaProcess.dll for 8-bit flag, mask and grey images. Each method checks its
    /// inputs, locks the bitmaps, calls the native routine and optionally unlocks, then reports
    /// through ReturnMessage instead of throwing. Codes: -2 missing input or size mismatch of two
    /// inputs, -3 not 8-bit, -4 mask not 8-bit, -5 mask size differs, -1 exception.
    /// </summary>
    public class AreaProcess
    {
        /// <summary>
        /// Raw entry points into AreaProcess.dll, all using cdecl. Every image pointer must stay
        /// locked for the whole call, and a null mask pointer means no mask. Bool arguments are
        /// marshalled as one byte to match the native signatures.
        /// </summary>
        public class DllInterface
        {
            /// <summary>
            /// erodeDll and expandDll below share one argument list. The wrappers pass Times and
            /// Neighbour8 through unchanged and never read the int these return, so the public
            /// methods report success whenever the call comes back without an exception.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "erode", CallingConvention = CallingConvention.Cdecl)]
            public static extern int erodeDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nTimes, [MarshalAs(UnmanagedType.I1)] bool bNeighbour8, IntPtr puchMask);

            /// <summary>
            /// Has the same signature as erodeDll. The expand wrapper mirrors erode line for line,
            /// with only this entry differing.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "expand", CallingConvention = CallingConvention.Cdecl)]
            public static extern int expandDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nTimes, [MarshalAs(UnmanagedType.I1)] bool bNeighbour8, IntPtr puchMask);

            /// <summary>
            /// The keep-shape pair replaces the one-byte neighbourhood flag with a float, which the
            /// wrappers take from the Acceleration argument. As with erode and expand, the returned
            /// int is discarded.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "erodeKeepShape", CallingConvention = CallingConvention.Cdecl)]
            public static extern int erodeKeepShapeDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nTimes, float fAcc, IntPtr puchMask);

            /// <summary>
            /// Called by expandKeepShape with the same arguments erodeKeepShape uses for
            /// erodeKeepShapeDll.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "expandKeepShape", CallingConvention = CallingConvention.Cdecl)]
            public static extern int expandKeepShapeDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nTimes, float fAcc, IntPtr puchMask);

            /// <summary>
            /// The start pixel arrives already truncated by flagArea. The destination value is an
            /// int here, not a byte, so flagArea does not wrap it the way replaceValue and clear
            /// wrap theirs.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "flagArea", CallingConvention = CallingConvention.Cdecl)]
            public static extern int flagAreaDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nX, int nY, int nDestFlag, IntPtr puchMask);

            /// <summary>
            /// This and erodeBorderDll return nothing. nDir comes straight from the Direction
            /// argument, so any limits on its values are decided on the native side only.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "expandBorder", CallingConvention = CallingConvention.Cdecl)]
            public static extern void expandBorderDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nDir, int nTimes, IntPtr puchMask);

            /// <summary>
            /// Same signature as expandBorderDll, called by erodeBorder.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "erodeBorder", CallingConvention = CallingConvention.Cdecl)]
            public static extern void erodeBorderDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nDir, int nTimes, IntPtr puchMask);

            /// <summary>
            /// removeBlankAreaDll takes a destination value as an int, while removeAreaDll below
            /// has no value argument at all. The two area limits come unchanged from the wrapper's
            /// INT arguments.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "removeBlankArea", CallingConvention = CallingConvention.Cdecl)]
            public static extern void removeBlankAreaDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nMinAreaSize, int nMaxAreaSize, int nDstVal, IntPtr puchMask);

            /// <summary>
            /// Called by removeArea with the same minimum and maximum area limits as
            /// removeBlankAreaDll, and with no target value.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "removeArea", CallingConvention = CallingConvention.Cdecl)]
            public static extern void removeAreaDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                int nMinAreaSize, int nMaxAreaSize, IntPtr puchMask);

            /// <summary>
            /// Unlike the other entries, the bool comes first, ahead of the image pointers. The
            /// flag pointer (named pchFlag here) receives Flag8's data, and the geometry passed is
            /// Gray8's.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "floodFillByPoint", CallingConvention = CallingConvention.Cdecl)]
            public static extern void floodFillByPointDll([MarshalAs(UnmanagedType.I1)] bool bJudgeNeighbour, IntPtr puchGray, IntPtr pchFlag, int nWidth, int nStride, int nHeight,
                int nX, int nY, int nError);

            /// <summary>
            /// The seeds and bound variants take only the grey and flag pointers, one shared
            /// geometry and the tolerance. There is no seed position and no mask.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "floodFillBySeeds", CallingConvention = CallingConvention.Cdecl)]
            public static extern void floodFillBySeedsDll(IntPtr puchGray, IntPtr pchFlag, int nWidth, int nStride, int nHeight,
                int nError);

            /// <summary>
            /// Called by floodFillByBound after that method has made sure a flag picture of Gray8's
            /// size exists.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "floodFillByBound", CallingConvention = CallingConvention.Cdecl)]
            public static extern void floodFillByBoundDll(IntPtr puchGray, IntPtr pchFlag, int nWidth, int nStride, int nHeight,
                int nError);

            /// <summary>
            /// The drawing entries take managed int arrays. The marshaller passes these as pointers
            /// to their first element. The count argument is the number of shapes, not the number
            /// of ints; drawRing packs four ints per shape.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "drawRing", CallingConvention = CallingConvention.Cdecl)]
            public static extern void drawRingDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                int[] pnRingInfo, int nRingNum, byte nVal);

            /// <summary>
            /// drawRect packs four ints per rectangle into pnRectInfo and passes Rects.Length as
            /// nRectNum.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "drawRect", CallingConvention = CallingConvention.Cdecl)]
            public static extern void drawRectDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                int[] pnRectInfo, int nRectNum, byte nVal);

            /// <summary>
            /// drawCircle packs three ints per circle, so a call with nCircleNum circles reads 3
            /// times that many ints.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "drawCircle", CallingConvention = CallingConvention.Cdecl)]
            public static extern void drawCircleDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                int[] pnCircleInfo, int nCircleNum, byte nVal);

            /// <summary>
            /// drawPoly uses two arrays: pnVerts holds every vertex of every polygon as x,y pairs,
            /// and pnVertNum holds one vertex count per polygon. nPolyNum is the length of
            /// pnVertNum.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "drawPoly", CallingConvention = CallingConvention.Cdecl)]
            public static extern void drawPolyDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                int[] pnVerts, int[] pnVertNum, int nPolyNum, byte nVal);

            /// <summary>
            /// clearDll takes no mask and no return value; every call fills according to the byte
            /// passed.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "clear", CallingConvention = CallingConvention.Cdecl)]
            public static extern void clearDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, byte nVal);

            /// <summary>
            /// replaceValue discards the int returned here, so this result never reaches the
            /// caller.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "replaceValue", CallingConvention = CallingConvention.Cdecl)]
            public static extern int replaceValueDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                byte nSrcValue, byte nDstValue, IntPtr puchMask);

            /// <summary>
            /// The int returned is used by getAreas as the number of five-int records written into
            /// pnAreaBuff. nBuffLen is the buffer length in ints, not in records.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "getAreas", CallingConvention = CallingConvention.Cdecl)]
            public static extern int getAreasDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight, int nMinAreaSize, int nMaxAreaSize,
                int nVal, int nSortType, int[] pnAreaBuff, int nBuffLen, IntPtr puchMask);

            /// <summary>
            /// Fills pfBuff with five floats per box, up to nBufflen floats. The return value is
            /// used as the box count.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "getMinOutBoxs", CallingConvention = CallingConvention.Cdecl)]
            public static extern int getMinOutBoxsDll(IntPtr puchMono, int nWidth, int nStride, int nHeight,
                int nMinAreaSize, float[] pfBuff, int nBufflen, IntPtr puchMask);

            /// <summary>
            /// The split line is passed as four separate floats. nAreaVal and nNewAreaFlag come
            /// from the AreaFlag and NewAreaFlag arguments.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "splitArea", CallingConvention = CallingConvention.Cdecl)]
            public static extern void splitAreaDll(IntPtr puchFlag, int nWidth, int nStride, int nHeight,
                float fPinStartX, float fPinStartY, float fPinEndX, float fPinEndY,
                int nAreaVal, int nNewAreaFlag);

            /// <summary>
            /// Takes only a minimum area size: no mask, no value and no return.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "Mono2Area", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Mono2AreaDll(IntPtr puchMono, int nWidth, int nStride, int nHeight, int nMinAreaSize);

            /// <summary>
            /// Both pictures share one width, stride and height, so the two buffers must have the
            /// same layout. The destination pointer comes first.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "addArea", CallingConvention = CallingConvention.Cdecl)]
            public static extern void addAreaDll(IntPtr puchMonoDst, IntPtr puchMonoSrc, int nWidth, int nStride, int nHeight);

            /// <summary>
            /// Same argument shape as addAreaDll, with the destination pointer first.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "subtractArea", CallingConvention = CallingConvention.Cdecl)]
            public static extern void subtractAreaDll(IntPtr puchMonoDst, IntPtr puchMonoSrc, int nWidth, int nStride, int nHeight);

            /// <summary>
            /// Writes up to nMaxVertsNum x,y pairs into pnVerts and returns how many it wrote.
            /// bNoHole is marshalled as one byte, like the other bools.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "createPolyByMagicStick", CallingConvention = CallingConvention.Cdecl)]
            public static extern int createPolyByMagicStickDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                int nSampleX, int nSampleY, int nGrayError, int nMinHoleArea, [MarshalAs(UnmanagedType.I1)] bool bNoHole, 
                int nVertMinDistance, int[] pnVerts, int nMaxVertsNum);

            /// <summary>
            /// This is the only entry that takes no image. Its managed name has no Dll suffix, and
            /// nMaxVertsNum receives the current vertex count, not a spare capacity.
            /// </summary>
            [DllImport("AreaProcess.dll", EntryPoint = "removePolyVerts", CallingConvention = CallingConvention.Cdecl)]
            public static extern int removePolyVerts(int[] pnVerts, int nMaxVertsNum, float fVertOffsetErr);
        }

        /// <summary>
        /// Merges Mono8Src into Mono8Dst through the native addArea. The checks run in a fixed
        /// order: destination presence, destination format, source presence, source format, size.
        /// The first problem found decides the code, so a 24-bit Mono8Dst with a null Mono8Src
        /// returns -3 for the destination, not -2.
        /// </summary>
        public ReturnMessage addArea(Picture Mono8Dst, Picture Mono8Src, BOOL AutoUnlockMono8Dst, BOOL AutoUnlockMono8Src)
        {
            // All checks run before anything is locked, so an early return never leaves an image
            // locked.
            if (Mono8Dst == null || Mono8Dst.IsNull())
            {
                return new ReturnMessage("No Mono8Dst inputed.", -2);
            }
            if (Mono8Dst.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Mono8Dst is not 8 bit.", -3);
            }
            if (Mono8Src == null || Mono8Src.IsNull())
            {
                return new ReturnMessage("No Mono8Src inputed.", -2);
            }
            if (Mono8Src.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Mono8Src is not 8 bit.", -3);
            }
            // Only the dimensions are compared; the call passes Mono8Src stride for both images,
            // so both must also share a stride.
            if (Mono8Dst.width != Mono8Src.width || Mono8Dst.height != Mono8Src.height)
            {
                return new ReturnMessage("Size of Mono8Dst and Mono8Src must be same.", -2);
            }
            try
            {
                // Both images stay locked for the whole native call because the DLL writes through
                // the raw data pointers. If the call throws, neither image is unlocked.
                Mono8Dst.lockBits();
                Mono8Src.lockBits();
                // Width and height are read from Mono8Src. After the size check they equal
                // Mono8Dst's, so either picture would give the same numbers.
                DllInterface.addAreaDll(Mono8Dst.data, Mono8Src.data, Mono8Src.width, Mono8Src.stride, Mono8Src.height);
                // Unlocking is optional so a caller chaining several operations can keep the bits
                // locked in between.
                if (AutoUnlockMono8Dst.v)
                {
                    Mono8Dst.unlockBits();
                }
                if (AutoUnlockMono8Src.v)
                {
                    Mono8Src.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            // Reached only when the native call and any requested unlocks have all returned
            // without throwing.
            return new ReturnMessage();
        }

        /// <summary>
        /// Counterpart of addArea: the same checks and return codes in the same order, with only
        /// the native entry differing.
        /// </summary>
        public ReturnMessage subtractArea(Picture Mono8Dst, Picture Mono8Src, BOOL AutoUnlockMono8Dst, BOOL AutoUnlockMono8Src)
        {
            if (Mono8Dst == null || Mono8Dst.IsNull())
            {
                return new ReturnMessage("No Mono8Dst inputed.", -2);
            }
            if (Mono8Dst.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Mono8Dst is not 8 bit.", -3);
            }
            if (Mono8Src == null || Mono8Src.IsNull())
            {
                return new ReturnMessage("No Mono8Src inputed.", -2);
            }
            if (Mono8Src.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Mono8Src is not 8 bit.", -3);
            }
            if (Mono8Dst.width != Mono8Src.width || Mono8Dst.height != Mono8Src.height)
            {
                return new ReturnMessage("Size of Mono8Dst and Mono8Src must be same.", -2);
            }
            try
            {
                // Same locking and stride rules as addArea; the destination is modified in place.
                Mono8Dst.lockBits();
                Mono8Src.lockBits();
                // The destination pointer goes into the slot the import names puchMonoDst and the
                // source into puchMonoSrc, the same order addArea uses.
                DllInterface.subtractAreaDll(Mono8Dst.data, Mono8Src.data, Mono8Src.width, Mono8Src.stride, Mono8Src.height);
                if (AutoUnlockMono8Dst.v)
                {
                    Mono8Dst.unlockBits();
                }
                if (AutoUnlockMono8Src.v)
                {
                    Mono8Src.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Starts from a sample point in a grey picture. The native routine traces a polygon around
        /// it using the grey tolerance, the hole settings and the minimum vertex spacing, and the
        /// vertices come back as whole-pixel PointLF values. SamplePos is not checked against the
        /// picture size here.
        /// </summary>
        public ReturnMessage createPolyByMagicStick(Picture Gray8, PointLF SamplePos, 
            INT GrayError, INT MinHoleArea, BOOL NoHole, INT VertInteval, out Poly Poly, BOOL AutoUnlockGray8)
        {
            // Poly is a struct, since its verts field is assigned before the out parameter itself
            // is ever assigned. That is why setting verts alone satisfies the out requirement.
            if (Gray8 == null || Gray8.IsNull())
            {
                // Poly is an out parameter, so every exit path has to assign verts, including the
                // early returns.
                Poly.verts = new PointLF[0];
                return new ReturnMessage("No Gray inputed.", -2);
            }
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                Poly.verts = new PointLF[0];
                return new ReturnMessage("Gray is not 8 bit.", -3);
            }
            try
            {
                // Gray8 is locked before the vertex buffer is allocated, and it stays locked
                // through the native call, which reads it by pointer.
                Gray8.lockBits();
                // Room for 5120 vertices as x,y pairs; the native side is given the pair count,
                // Verts.Length / 2, not the int count.
                int[] Verts = new int[10240];
                // The sample point is truncated toward zero, so 3.9 becomes 3 and -0.5 becomes 0.
                int nVertsNumber = DllInterface.createPolyByMagicStickDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, 
                    (int)SamplePos.x,(int)SamplePos.y, GrayError.v,MinHoleArea.v, NoHole.v, VertInteval.v, Verts, Verts.Length / 2);
                // The returned count is used directly as the vertex count, so a negative return
                // would make this allocation throw and land in the catch.
                Poly.verts = new PointLF[nVertsNumber];
                // Vertex i reads ints 2i and 2i+1. For example, 3 vertices read Verts[0] through
                // Verts[5], and the rest of the 10240-int buffer is ignored.
                for (int i = 0; i < nVertsNumber; i++)
                {
                    // The native coordinates are ints, so every vertex returned here has
                    // whole-number x and y.
                    Poly.verts[i].x = Verts[i*2];
                    Poly.verts[i].y = Verts[i * 2 + 1];
                }
                // The unlock happens only after the copy loop, although that loop reads only the
                // managed Verts array and not the picture.
                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                // Anything assigned to verts inside the try is replaced here, so a -1 result
                // always comes with an empty polygon.
                Poly.verts = new PointLF[0];
                return new ReturnMessage(e.Message, -1);
            }
            // Success return. Poly.verts then holds exactly as many vertices as the native call
            // reported.
            return new ReturnMessage();

        }

        /// <summary>
        /// Unlike the other methods this one has no input check; a Poly whose verts is null throws,
        /// and the catch turns that into code -1 with an empty polygon.
        /// </summary>
        public ReturnMessage removePolyVerts(ref Poly Poly, FLOAT VertOffsetErr)
        {
            try
            {
                // With verts null, this Length read throws into the catch. With an empty array,
                // nVertsNumber is 0 and a zero-length buffer goes to the native side.
                int nVertsNumber = Poly.verts.Length;
                // The buffer holds exactly two ints per input vertex, so the native call can only
                // keep or drop vertices, never add any beyond the input count.
                int[] Verts = new int[nVertsNumber*2];
                for (int i = 0; i < nVertsNumber; i++)
                {
                    // Adding 0.5 before the cast rounds non-negative coordinates to the nearest
                    // pixel, so 2.5 becomes 3; for negative values the cast truncates toward zero,
                    // so -0.7 becomes 0.
                    Verts[i * 2] = (int)(Poly.verts[i].x + 0.5);
                    Verts[i * 2+1] = (int)(Poly.verts[i].y + 0.5);
                }
                // The native call compacts the pairs in place at the front of Verts and returns
                // how many remain; only that many are read back.
                nVertsNumber = DllInterface.removePolyVerts(Verts, nVertsNumber, VertOffsetErr.v);
                // The result is reallocated at the new count. For example, 6 vertices cut to 4
                // read Verts[0] through Verts[7], and the stale pairs after that are ignored.
                Poly.verts = new PointLF[nVertsNumber];
                // Copying back from ints means a polygon that went in with fractional coordinates
                // comes out with the rounded whole values.
                for (int i = 0; i < nVertsNumber; i++)
                {
                    Poly.verts[i].x = Verts[i * 2];
                    Poly.verts[i].y = Verts[i * 2 + 1];
                }
            }
            catch (System.Exception e)
            {
                // On failure the polygon is emptied, not left as it was, because the caller passed
                // it by ref.
                Poly.verts = new PointLF[0];
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Runs the native Mono2Area on the picture in place, passing only the minimum area size.
        /// There is no mask parameter, so no -4 or -5 codes can come from here.
        /// </summary>
        public ReturnMessage Mono2Area(Picture Mono8, INT MinAreaSize, BOOL AutoUnlockMono8)
        {
            if (Mono8 == null || Mono8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Mono8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                Mono8.lockBits();
                // MinAreaSize is passed unchanged; no range is applied on the managed side.
                DllInterface.Mono2AreaDll(Mono8.data, Mono8.width, Mono8.stride, Mono8.height, MinAreaSize.v);
                if (AutoUnlockMono8.v)
                {
                    Mono8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Splits a region in Flag8 along a line. The native call receives the line end points, the
        /// value of the region to split and the value for the new part. The line is not checked
        /// against the picture bounds.
        /// </summary>
        public ReturnMessage splitArea(Picture Flag8, Line SplitLine, INT AreaFlag, INT NewAreaFlag, BOOL AutoUnlockFlag8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                // Flag8 must be locked before the call because the native routine writes into it
                // through the data pointer.
                Flag8.lockBits();
                // Line end points are narrowed from the PointLF fields to float for the native
                // call.
                DllInterface.splitAreaDll(Flag8.data, Flag8.width,
                    Flag8.stride, Flag8.height, (float)SplitLine.start.x,
                    (float)SplitLine.start.y, (float)SplitLine.end.x,
                    (float)SplitLine.end.y, AreaFlag.v, NewAreaFlag.v);
                // After a successful split the picture is unlocked only on request, so a caller
                // chaining further area operations can leave it locked.
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Finds the regions in Flag8, optionally restricted by Mask8, and asks the native side for
        /// each one's minimum bounding box as a centre, size and angle record. Each record is then
        /// turned into a four-corner Poly whose corners run around the box.
        /// </summary>
        public ReturnMessage getMinOutBoxs(Picture Flag8,Picture Mask8, INT MinAreaSize, INT MaxAreaNum, out Poly[] Areas, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            // Areas is set before any check, so every early return still hands back a usable empty
            // array.
            Areas = new Poly[0];
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            // A mask is optional. When one is given it must be 8-bit and exactly Flag8's size,
            // because the native side walks both with Flag8's width, height and stride.
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Clamping example: a MaxAreaNum of 0 or -3 becomes 1, giving a 5-float buffer; a
                // MaxAreaNum of 8 gives 40 floats.
                int nMaxAreaNum = MaxAreaNum.v;
                if (nMaxAreaNum < 1)
                {
                    nMaxAreaNum = 1;
                }
                // Five floats per box; MaxAreaNum below 1 is raised to 1 so the buffer is never
                // empty. The length passed is in floats, not in boxes.
                float[] pBuff = new float[nMaxAreaNum * 5];
                // Flag8 is locked before the branch, but Mask8 is locked only in the branch that
                // actually passes its pointer.
                Flag8.lockBits();
                int nRet = 0;
                // Without a mask, IntPtr.Zero is passed in its place.
                if (Mask8 == null || Mask8.IsNull())
                {
                    // No-mask path: only Flag8's pointer and geometry reach the native side.
                    nRet = DllInterface.getMinOutBoxsDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, MinAreaSize.v, pBuff, nMaxAreaNum * 5, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    // Mask path: the mask pointer is read using Flag8's width, height and stride,
                    // which the earlier size check aligns in width and height only.
                    nRet = DllInterface.getMinOutBoxsDll(Flag8.data, Flag8.width,
                       Flag8.stride, Flag8.height, MinAreaSize.v, pBuff, nMaxAreaNum * 5, Mask8.data);
                    
                }
                // Each box comes back from the native call as five floats: centre x, centre y,
                // width, height and angle in degrees. nRet is trusted as the box count, so it must
                // not exceed nMaxAreaNum or the reads below run past pBuff.
                Areas = new Poly[nRet];
                // pPoints is a scratch pair reused for every corner; each corner overwrites both
                // slots before rotateVector2D reads them.
                float[] pPoints = new float[2];
                for (int i=0;i<nRet;i++)
                {
                    // Each Areas element already exists as a value, so only its four-element verts
                    // array needs allocating before the corners are written.
                    Areas[i].verts= new PointLF[4];
                    float fCenterX = pBuff[i * 5];
                    float fCenterY = pBuff[i * 5+1];
                    float fWidth = pBuff[i * 5+2];
                    float fHeight = pBuff[i * 5+3];
                    // The angle is kept in degrees here; rotateVector2D does the conversion to
                    // radians.
                    float fAngle = pBuff[i * 5+4];
                    // Corners are built unrotated around the centre, then rotated about it, in the
                    // order top-left, top-right, bottom-right, bottom-left, so the four vertices
                    // trace the box edge. Example: centre (10, 10), size 4 by 2, angle 0 gives (8,
                    // 9), (12, 9), (12, 11), (8, 11).
                    pPoints[0] = fCenterX - fWidth / 2;
                    pPoints[1] = fCenterY - fHeight / 2;
                    // pPoints[0] and pPoints[1] are passed by ref, so the rotated corner is
                    // written back into the same two slots and read out on the next two lines.
                    rotateVector2D( ref pPoints[0], ref pPoints[1], fCenterX, fCenterY, fAngle);
                    Areas[i].verts[0].x = pPoints[0];
                    Areas[i].verts[0].y = pPoints[1];
                    // Rotated example: centre (10, 10), size 4 by 2, angle 90. The four corners
                    // come out at about (11, 8), (11, 12), (9, 12) and (9, 8), a 2 by 4 box on the
                    // same centre. The values are approximate because float cos(90°) is not
                    // exactly zero.
                    pPoints[0] = fCenterX + fWidth / 2;
                    pPoints[1] = fCenterY - fHeight / 2;
                    rotateVector2D( ref pPoints[0], ref pPoints[1], fCenterX, fCenterY, fAngle);
                    Areas[i].verts[1].x = pPoints[0];
                    Areas[i].verts[1].y = pPoints[1];
                    pPoints[0] = fCenterX + fWidth / 2;
                    pPoints[1] = fCenterY + fHeight / 2;
                    rotateVector2D( ref pPoints[0], ref pPoints[1], fCenterX, fCenterY, fAngle);
                    Areas[i].verts[2].x = pPoints[0];
                    Areas[i].verts[2].y = pPoints[1];
                    pPoints[0] = fCenterX - fWidth / 2;
                    pPoints[1] = fCenterY + fHeight / 2;
                    rotateVector2D( ref pPoints[0], ref pPoints[1], fCenterX, fCenterY, fAngle);
                    Areas[i].verts[3].x = pPoints[0];
                    Areas[i].verts[3].y = pPoints[1];
                }
                // Flag8 is released only after all boxes have been converted, though the
                // conversion works only on the managed float buffer.
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                // Mask8 is only checked for null here, so an empty mask picture that was never
                // locked still gets unlockBits if AutoUnlockMask8 is set.
                if(AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            // On success, Areas holds one four-corner Poly per box the native call reported, in
            // the order the native side wrote them.
            return new ReturnMessage();
        }

        /// <summary>
        /// Labels the regions in Flag8 whose size lies within the given limits, optionally
        /// restricted by Mask8. DstValue and SortType go to the native side unchanged. The call
        /// returns each region's bounding rectangle in Areas and its pixel count in AreaSize, at
        /// matching indices.
        /// </summary>
        public ReturnMessage getAreas(Picture Flag8, Picture Mask8, INT MinAreaSize, INT MaxAreaSize, INT DstValue, INT SortType, INT MaxAreaNum, out Rect[] Areas, out INTs AreaSize, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            // Both outputs are set up front, including AreaSize's inner array, so a caller can
            // read AreaSize's array even after an early return.
            Areas = new Rect[0];
            AreaSize = new INTs();
            AreaSize.v = new int[0];
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // The same clamp as getMinOutBoxs: a MaxAreaNum below 1 still yields room for one
                // five-int record.
                int nMaxAreaNum = MaxAreaNum.v;
                if (nMaxAreaNum < 1)
                {
                    nMaxAreaNum = 1;
                }
                // Five ints per region: x, y, width, height and pixel count. Example: MaxAreaNum
                // 10 gives a 50-int buffer, and the native side is told 50.
                int[] pBuff = new int[nMaxAreaNum * 5];
                // Locked before the native call because the region search reads Flag8 through its
                // data pointer.
                Flag8.lockBits();
                int nRet = 0;
                // The branch picks between IntPtr.Zero and the mask pointer. All other arguments
                // are identical in both calls.
                if (Mask8 == null || Mask8.IsNull())
                {
                    nRet = DllInterface.getAreasDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, MinAreaSize.v, MaxAreaSize.v, DstValue.v, SortType.v, pBuff, nMaxAreaNum * 5, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    nRet = DllInterface.getAreasDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, MinAreaSize.v, MaxAreaSize.v, DstValue.v, SortType.v, pBuff, nMaxAreaNum * 5, Mask8.data);
                }
                // nRet is used as the region count; the native side is expected to stop at the
                // buffer length passed to it.
                Areas = new Rect[nRet];
                AreaSize.v = new int[nRet];
                // Example: with nRet equal to 2, record 0 reads pBuff[0] through pBuff[4] and
                // record 1 reads pBuff[5] through pBuff[9].
                for (int i = 0; i < nRet; i++)
                {
                    // The first four ints form the bounding rectangle and the fifth is that
                    // region's size, kept in AreaSize at the same index as its rectangle.
                    Areas[i].x = pBuff[i * 5];
                    Areas[i].y = pBuff[i * 5 + 1];
                    Areas[i].width = pBuff[i * 5 + 2];
                    Areas[i].height = pBuff[i * 5 + 3];
                    AreaSize.v[i] = pBuff[i * 5 + 4];
                }
                // Unlocking comes after both output arrays are filled, so a caller that keeps the
                // picture locked still gets complete results.
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            // Success return. Areas.Length and AreaSize's array length both equal the count the
            // native call returned.
            return new ReturnMessage();
        }

        /// <summary>
        /// Replaces one pixel value with another across Flag8, restricted by Mask8 when one is
        /// given. The int returned by the native call is dropped, so the caller learns only whether
        /// the call threw.
        /// </summary>
        public ReturnMessage replaceValue(Picture Flag8, Picture Mask8, INT SrcValue, INT DstValue, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Flag8 is locked before the mask branch, so both paths share the same locked
                // pointer.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    // Both values are cast to byte, so values outside 0..255 wrap.
                    DllInterface.replaceValueDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, (byte)SrcValue.v, (byte)DstValue.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.replaceValueDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, (byte)SrcValue.v, (byte)DstValue.v, Mask8.data);
                }
                // The unlocks are independent, so a caller can release Flag8 while keeping Mask8
                // locked, or the reverse.
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Fills the whole of Flag8 with one value. There is no mask, so no -4 or -5 codes come
        /// from here.
        /// </summary>
        public ReturnMessage clear(Picture Flag8, INT Val, BOOL AutoUnlockFlag8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                // Locked immediately before the fill; the native side writes every row using
                // width, stride and height.
                Flag8.lockBits();
                // Val wraps to a byte before the fill.
                DllInterface.clearDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, (byte)Val.v);
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Burns filled or outlined polygons into Flag8 with the byte form of Val. Every polygon is
        /// sent in one native call rather than one call per polygon.
        /// </summary>
        public ReturnMessage drawPoly(Picture Flag8, Poly[] Polys, INT Val, BOOL AutoUnlockFlag8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                // An empty array draws nothing, and in that case Flag8 is never locked, so it is
                // not unlocked either whatever AutoUnlockFlag8 says. A null array throws into the
                // catch.
                if (Polys.Length != 0)
                {
                    // nSum counts the vertices of all polygons, so a triangle and a square give 7.
                    int nSum = 0;
                    for (int i = 0; i < Polys.Length; i++)
                    {
                        nSum += Polys[i].verts.Length;
                    }
                    // All polygons are flattened into one x,y array, with VertNum holding each
                    // polygon's vertex count so the native side can split them again. Example: a
                    // triangle and a square give 14 ints and VertNum {3, 4}.
                    int[] Verts = new int[nSum * 2];
                    int[] VertNum = new int[Polys.Length];
                    // nIndex runs on across polygons and ends at exactly nSum * 2, filling Verts
                    // with no gaps.
                    int nIndex = 0;
                    for (int i = 0; i < Polys.Length; i++)
                    {
                        VertNum[i] = Polys[i].verts.Length;
                        for (int j = 0; j < Polys[i].verts.Length; j++)
                        {
                            // Coordinates are truncated, not rounded, when drawn.
                            Verts[nIndex++] = (int)Polys[i].verts[j].x;
                            Verts[nIndex++] = (int)Polys[i].verts[j].y;
                        }
                    }
                    // The lock comes only after flattening, so a polygon whose verts is null
                    // throws before Flag8 is touched.
                    Flag8.lockBits();
                    // Polys.Length is passed as the polygon count and matches VertNum's length,
                    // which the native side uses to find where each polygon starts in Verts.
                    DllInterface.drawPolyDll(Flag8.data, Flag8.width,
                            Flag8.stride, Flag8.height, Verts, VertNum, Polys.Length, (byte)Val.v);
                    if (AutoUnlockFlag8.v)
                    {
                        Flag8.unlockBits();
                    }
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Draws each circle into Flag8 with the byte form of Val. Example: centre (5.7, 3.2) with
        /// radius 2.9 is sent as 5, 3, 2.
        /// </summary>
        public ReturnMessage drawCircle(Picture Flag8, Circle[] Circles, INT Val, BOOL AutoUnlockFlag8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                if (Circles.Length != 0)
                {
                    // Three ints per circle: centre x, centre y, radius, each truncated.
                    int[] CircleInfo = new int[Circles.Length * 3];
                    for (int i = 0; i < Circles.Length; i++)
                    {
                        CircleInfo[i * 3] = (int)Circles[i].center.x;
                        CircleInfo[i * 3 + 1] = (int)Circles[i].center.y;
                        CircleInfo[i * 3 + 2] = (int)Circles[i].radius;
                    }
                    // Flag8 is locked only when there is at least one circle to draw.
                    Flag8.lockBits();
                    DllInterface.drawCircleDll(Flag8.data, Flag8.width,
                            Flag8.stride, Flag8.height, CircleInfo, Circles.Length, (byte)Val.v);
                    if (AutoUnlockFlag8.v)
                    {
                        Flag8.unlockBits();
                    }
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Draws each rectangle into Flag8. Every Rect field is cast to int, so x 1.8 and width 3.9
        /// go out as 1 and 3, for example.
        /// </summary>
        public ReturnMessage drawRect(Picture Flag8, Rect[] Rects, INT Val, BOOL AutoUnlockFlag8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                if (Rects.Length != 0)
                {
                    // Four ints per rectangle: x, y, width, height.
                    int[] RectInfo = new int[Rects.Length * 4];
                    for (int i = 0; i < Rects.Length; i++)
                    {
                        RectInfo[i * 4] = (int)Rects[i].x;
                        RectInfo[i * 4 + 1] = (int)Rects[i].y;
                        RectInfo[i * 4 + 2] = (int)Rects[i].width;
                        RectInfo[i * 4 + 3] = (int)Rects[i].height;
                    }
                    // All rectangles go out in one native call with Rects.Length as the count.
                    Flag8.lockBits();
                    DllInterface.drawRectDll(Flag8.data, Flag8.width,
                            Flag8.stride, Flag8.height, RectInfo, Rects.Length, (byte)Val.v);
                    if (AutoUnlockFlag8.v)
                    {
                        Flag8.unlockBits();
                    }
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Draws each ring into Flag8 with the byte form of Val. Example: centre (20.5, 8.1),
        /// start_radius 3.7, end_radius 6.2 is sent as 20, 8, 3, 6.
        /// </summary>
        public ReturnMessage drawRing(Picture Flag8, Ring[] Rings, INT Val, BOOL AutoUnlockFlag8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                if (Rings.Length != 0)
                {
                    // Four ints per ring: centre x, centre y, then the two radii in the order
                    // start_radius, end_radius.
                    int[] RingInfo = new int[Rings.Length * 4];
                    for (int i = 0; i < Rings.Length; i++)
                    {
                        RingInfo[i * 4] = (int)Rings[i].center.x;
                        RingInfo[i * 4 + 1] = (int)Rings[i].center.y;
                        RingInfo[i * 4 + 2] = (int)Rings[i].start_radius;
                        RingInfo[i * 4 + 3] = (int)Rings[i].end_radius;
                    }
                    // As with the other drawing methods, Flag8 is locked only when the array is
                    // non-empty.
                    Flag8.lockBits();
                    DllInterface.drawRingDll(Flag8.data,Flag8.width,
                            Flag8.stride,Flag8.height, RingInfo, Rings.Length, (byte)Val.v);
                    if (AutoUnlockFlag8.v)
                    {
                        Flag8.unlockBits();
                    }
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Fills Flag8 from Gray8 by the native bound rule within the given Error. The flag picture
        /// is prepared first: it is created when null, rebuilt when its size or format does not
        /// match Gray8, and otherwise reused with its contents intact.
        /// </summary>
        public ReturnMessage floodFillByBound(Picture Gray8, ref Picture Flag8, INT Error, BOOL AutoUnlockGray8, BOOL AutoUnlockFlag8)
        {
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                // Flag8 is passed by ref so a missing or unusable flag image can be replaced and
                // handed back. A flag image of the wrong size or format is destroyed and rebuilt,
                // so its old contents are lost.
                if (Flag8==null)
                {
                    // A freshly built Picture then goes through the same IsNull checks as one
                    // passed in, so the rebuild step below decides whether it gets a bitmap.
                    Flag8 = new Picture();
                }
                if (!Flag8.IsNull())
                {
                    if (Flag8.width != Gray8.width || Flag8.height != Gray8.height ||
                        Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                    {
                        // The rebuild step below runs only if IsNull now reports the picture
                        // empty, which is what lets a destroyed bitmap be replaced.
                        Flag8.destroyBmp();
                    }
                }
                if (Flag8.IsNull())
                {
                    // A new 8-bit indexed bitmap needs its palette set, or its 256 entries would
                    // not map index i to grey i. The palette is copied out, edited and assigned
                    // back, because editing the returned palette alone does not change the bitmap.
                    Flag8.setBitmap(new System.Drawing.Bitmap(Gray8.width, Gray8.height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed));
                    ColorPalette palette = Flag8.getBitmap().Palette;
                    for (int i = 0; i < palette.Entries.Length; i++)
                    {
                        palette.Entries[i] = System.Drawing.Color.FromArgb(i, i, i);
                    }
                    Flag8.getBitmap().Palette = palette;
                }
                // Gray8 is locked before Flag8. Both must stay locked through the native call,
                // which reads one buffer and writes the other.
                Gray8.lockBits();
                Flag8.lockBits();
                // Gray8 width, stride and height are used for both buffers, so a reused Flag8 must
                // have the same stride as Gray8; the checks above match size and format only.
                DllInterface.floodFillByBoundDll(Gray8.data, Flag8.data, Gray8.width,
                            Gray8.stride, Gray8.height, Error.v);
                // The two unlocks are independent, so a caller can keep the flag picture locked
                // for further region work while releasing the grey picture.
                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            // On success, the caller's Flag8 reference may point to a newly created picture rather
            // than the one passed in.
            return new ReturnMessage();
        }

        /// <summary>
        /// Takes Flag8 by value because it is never replaced. The existing flag contents act as the
        /// seeds, and the fill writes into the same picture.
        /// </summary>
        public ReturnMessage floodFillBySeeds(Picture Gray8, Picture Flag8, INT Error, BOOL AutoUnlockGray8, BOOL AutoUnlockFlag8)
        {
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            // This variant reads its seeds from an existing flag image, so unlike the other flood
            // fills it does not create Flag8 and rejects a missing one.
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit flag bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input flag bmp is not 8 bit.", -3);
            }
            // A size mismatch uses -2, as a missing input does. Stride is not compared, and
            // Gray8's stride is the one passed.
            if (Flag8.width != Gray8.width || Flag8.height != Gray8.height)
            {
                return new ReturnMessage("Size of bmp and flag bmp is not equal.", -2);
            }
            try
            {
                // Locked in the same order as the other flood fills: Gray8 first, then Flag8.
                Gray8.lockBits();
                Flag8.lockBits();
                DllInterface.floodFillBySeedsDll(Gray8.data, Flag8.data, Gray8.width,
                            Gray8.stride, Gray8.height, Error.v);
                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            // Success return; Flag8 is changed in place through its data pointer.
            return new ReturnMessage();
        }

        /// <summary>
        /// Fills Flag8 from a single seed point in Gray8 within the given Error. JudgeNeighbour
        /// goes to the native side as a one-byte bool. The flag picture is prepared exactly as in
        /// floodFillByBound, so it may come back as a new picture.
        /// </summary>
        public ReturnMessage floodFillByPoint(Picture Gray8, ref Picture Flag8, PointLF Position, BOOL JudgeNeighbour, INT Error, BOOL AutoUnlockGray8, BOOL AutoUnlockFlag8)
        {
            if (Gray8 == null || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            try
            {
                // Same create-or-rebuild handling of Flag8 as in floodFillByBound.
                if (Flag8 == null)
                {
                    Flag8 = new Picture();
                }
                if (!Flag8.IsNull())
                {
                    if (Flag8.width != Gray8.width || Flag8.height != Gray8.height ||
                        Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                    {
                        Flag8.destroyBmp();
                    }
                }
                if (Flag8.IsNull())
                {
                    // The new bitmap matches Gray8's size, so the width, stride and height passed
                    // below also describe it.
                    Flag8.setBitmap(new System.Drawing.Bitmap(Gray8.width, Gray8.height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed));
                    ColorPalette palette = Flag8.getBitmap().Palette;
                    for (int i = 0; i < palette.Entries.Length; i++)
                    {
                        palette.Entries[i] = System.Drawing.Color.FromArgb(i, i, i);
                    }
                    Flag8.getBitmap().Palette = palette;
                }
                // Both pictures are locked only after the flag picture is known to exist and match
                // Gray8.
                Gray8.lockBits();
                Flag8.lockBits();
                // The seed position is truncated to whole pixels.
                DllInterface.floodFillByPointDll(JudgeNeighbour.v, Gray8.data, Flag8.data, Gray8.width,
                            Gray8.stride, Gray8.height, (int)Position.x, (int)Position.y, Error.v);
                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Removes the regions of Flag8 whose size falls between MinAreaSize and MaxAreaSize,
        /// limited by Mask8 when one is given. There is no return value to check.
        /// </summary>
        public ReturnMessage removeArea(Picture Flag8, Picture Mask8, INT MinAreaSize, INT MaxAreaSize, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Locked before the mask branch so both native calls get the same Flag8 pointer.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.removeAreaDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, MinAreaSize.v, MaxAreaSize.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.removeAreaDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, MinAreaSize.v, MaxAreaSize.v, Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                // Only the null test guards this unlock, so the mask is unlocked whenever a
                // non-null Mask8 is passed with AutoUnlockMask8 set.
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// Like removeArea, but passes DestValue to the native side as an int, unchanged. Unlike
        /// replaceValue and clear, this method does not wrap the value to a byte.
        /// </summary>
        public ReturnMessage removeBlankArea(Picture Flag8, Picture Mask8, INT MinAreaSize, INT MaxAreaSize, INT DestValue, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Locked ahead of the branch; the mask, when present, is locked inside it.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.removeBlankAreaDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, MinAreaSize.v, MaxAreaSize.v, DestValue.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.removeBlankAreaDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, MinAreaSize.v, MaxAreaSize.v, DestValue.v, Mask8.data);
                }
                // After the native call, each picture's unlock depends only on its own flag.
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Erodes region borders in Flag8 in the given direction, Times times, with an optional
        /// mask. Direction and Times go through unchanged, and the native routine returns nothing.
        /// </summary>
        public ReturnMessage erodeBorder(Picture Flag8, Picture Mask8, INT Direction, INT Times, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // The native routine edits Flag8 through its pointer, so the lock must be held
                // across the call.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.erodeBorderDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Direction.v, Times.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.erodeBorderDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Direction.v, Times.v, Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Counterpart of erodeBorder: the same checks, locking and argument order, calling the
        /// expand entry.
        /// </summary>
        public ReturnMessage expandBorder(Picture Flag8, Picture Mask8, INT Direction, INT Times, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Flag8 is locked once, ahead of either branch.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.expandBorderDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Direction.v, Times.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.expandBorderDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Direction.v, Times.v, Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Gives the region containing Position the value DestValue, optionally restricted by
        /// Mask8. The int the native call returns is not read.
        /// </summary>
        public ReturnMessage flagArea(Picture Flag8, Picture Mask8, PointLF Position, INT DestValue, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Locked before the branch; the position truncation happens inside each native
                // call's argument list.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    // The start position is truncated to whole pixels.
                    DllInterface.flagAreaDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, (int)Position.x, (int)Position.y, DestValue.v, IntPtr.Zero);
                }
                else
                {
                    // In the mask path, the same truncated position is passed along with the mask
                    // pointer.
                    Mask8.lockBits();
                    DllInterface.flagAreaDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, (int)Position.x, (int)Position.y, DestValue.v, Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Grows the regions of Flag8 while keeping their shape, Times times. Acceleration is
        /// passed as a float; the native result is ignored.
        /// </summary>
        public ReturnMessage expandKeepShape(Picture Flag8, Picture Mask8, INT Times, FLOAT Acceleration, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Both branches pass identical Times and Acceleration values and differ only in
                // the mask pointer.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.expandKeepShapeDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Acceleration.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.expandKeepShapeDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Acceleration.v,  Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Mirror of expandKeepShape using the erode entry, with the same checks and return codes.
        /// </summary>
        public ReturnMessage erodeKeepShape(Picture Flag8, Picture Mask8, INT Times, FLOAT Acceleration, BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null&&!Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Flag8 is locked before any native call, as every mask-taking wrapper here does.
                Flag8.lockBits();
                if(Mask8 == null || Mask8.IsNull())
                {
                    // Acceleration goes to the native side unchanged; no range is enforced here.
                    DllInterface.erodeKeepShapeDll(Flag8.data,Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Acceleration.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.erodeKeepShapeDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Acceleration.v, Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Erodes the regions of Flag8 Times times, optionally within Mask8. Neighbour8 chooses the
        /// neighbourhood, and the native return value is not used.
        /// </summary>
        public ReturnMessage erode(Picture Flag8, Picture Mask8, INT Times, BOOL Neighbour8,
            BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // The lock covers both branches; only the mask argument changes between them.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    // Neighbour8 chooses the neighbourhood passed to the native call; it is
                    // marshalled as a one-byte bool.
                    DllInterface.erodeDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Neighbour8.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.erodeDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Neighbour8.v, Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8!=null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }

        /// <summary>
        /// Counterpart of erode that calls expandDll, with the same validation order and codes.
        /// </summary>
        public ReturnMessage expand(Picture Flag8, Picture Mask8, INT Times, BOOL Neighbour8,
            BOOL AutoUnlockFlag8, BOOL AutoUnlockMask8)
        {
            if (Flag8 == null || Flag8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Flag8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }
                if (Mask8.width != Flag8.width || Mask8.height != Flag8.height)
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }
            try
            {
                // Locked before either branch, as in erode.
                Flag8.lockBits();
                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.expandDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Neighbour8.v, IntPtr.Zero);
                }
                else
                {
                    Mask8.lockBits();
                    DllInterface.expandDll(Flag8.data, Flag8.width,
                        Flag8.stride, Flag8.height, Times.v, Neighbour8.v, Mask8.data);
                }
                if (AutoUnlockFlag8.v)
                {
                    Flag8.unlockBits();
                }
                if (AutoUnlockMask8.v && Mask8 != null)
                {
                    Mask8.unlockBits();
                }
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }
            return new ReturnMessage();
        }
        /// <summary>
        /// Rotates (X, Y) about (Cenx, Ceny) by Angle degrees, counter-clockwise in maths axes,
        /// which is clockwise on screen because image y points down. Angles whose magnitude is not
        /// above double.Epsilon leave the point untouched, so a zero angle costs no trig calls.
        /// Example: (11, 10) about (10, 10) by 90 gives (10, 11).
        /// </summary>
        private void rotateVector2D(ref float X, ref float Y, float Cenx, float Ceny, float Angle)
        {
            // Angle is a float, and every nonzero float is larger than double.Epsilon, so in
            // practice only zero skips the rotation. A NaN angle also skips it, because the
            // comparison is false.
            if (Math.Abs(Angle) > double.Epsilon)
            {
                // Converts degrees to radians; 90 becomes about 1.5708.
                float degree = Angle / 180.0f * (float)Math.PI;
                // The offsets from the centre are kept in temporaries because X is overwritten
                // before Y is computed, and Y still needs the original X offset.
                float tempX1 = X - Cenx;
                float tempY1 = Y - Ceny;
                // Sin and cos are computed in double and narrowed to float, which is why a
                // 90-degree cosine comes out as a tiny nonzero value.
                float sinA = (float)Math.Sin(degree);
                float cosA = (float)Math.Cos(degree);
                // The standard 2D rotation of the offset (tempX1, tempY1). For example, offset (1,
                // 0) at 90 degrees becomes about (0, 1).
                X = cosA * tempX1 - sinA * tempY1;
                Y = sinA * tempX1 + cosA * tempY1;
                // The rotation was done relative to the centre, so the centre is added back to
                // return to image coordinates.
                X = X + Cenx;
                Y = Y + Ceny;
            }
        }


    }
}
