/*
 * Wraps the native template-matching and image-comparison routines exported by Match.dll behind
 * methods that take and return the library's Picture, INT, FLOAT, BOOL, PointLF and FLOATs
 * wrappers. Each public method follows the same path: it fills its out values with empty defaults,
 * rejects missing or non-8bpp-indexed inputs and mismatched masks with negative codes, locks the
 * pictures, and passes their data pointers with width, stride and height to a DllInterface entry.
 * It then copies the native results back into the wrapper types. The AutoUnlock flags decide
 * whether each picture is unlocked before returning, and a picture left locked is the caller's to
 * unlock. Match holds no fields, so nothing is shared between calls on the managed side.
 */
using System;
using System.Runtime.InteropServices;
using SysaLix.AlgorithmLib.DataType;
using System.Drawing.Imaging;

namespace SysaLix.AlgorithmLib.Library
{
    /// <summary>
    /// Has only instance methods and no fields: every result leaves through out or ref parameters,
    /// and every status through the returned ReturnMessage. Its negative codes are -1 for an
    /// exception, -2 for a missing picture, -3 for a picture not in Format8bppIndexed, -4 for a
    /// mask not in that format, -5 for a mask whose size differs from its own picture, and -6 for a
    /// template whose size differs from the source.
    /// </summary>
    public class Match
    {
        /// <summary>
        /// Raw P/Invoke declarations for Match.dll, all using the Cdecl calling convention. Each
        /// image is described by a pointer plus width, stride and height, with stride passed
        /// separately from width so padded rows can be described. Every bool is marshaled as
        /// UnmanagedType.I1, a single byte, instead of the default four-byte Win32 BOOL. Int32[]
        /// and Single[] arguments are blittable arrays, which the marshaler pins and passes by
        /// address, so values written natively show up in the managed arrays after the call. ref
        /// arguments likewise pass the address of a local.
        /// </summary>
        public class DllInterface
        {
            // 寻找图上的模板位置，SrcGray8为待寻找的源图像，TemplateGray8 为模板图像，
            // UseMaskSrc和UseMaskTmpl表示是否使用Mask，InverseSensative表示是否反色敏感， CenterPosition为查找到的模板大致中心位置
            // Reliability 为查找到的匹配度，AutoUnlockGray8和AutoUnlockTemplateGray8表示是否在本算法块中自动解锁源图像和模板图像的锁。
            // Match.refineMarkPosition
            // [修改] 2023-8-29 提供精准查找的时候，源图像增加Mask 
            [DllImport("Match.dll", EntryPoint = "refineMarkPosition", CallingConvention = CallingConvention.Cdecl)]
            public static extern void refineMarkPositionDll(IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight, IntPtr puchTmpl, Int32 nWidthTmpl, Int32 nStrideTmpl, Int32 nHeightTmpl,
                                                            Int32 nSampleSkip, [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative,
                                                            ref Single pfCenPosX, ref Single pfCenPosY, ref Single pfReliability);

            // 查找多个抓手
            // 查找到的返回多个，包含每个抓手的角度值
            [DllImport("Match.dll", EntryPoint = "findMultiMark", CallingConvention = CallingConvention.Cdecl)]
            public static extern Int32 findMultiMarkDll( IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight, IntPtr puchTmpl, Int32 nWidthTmpl, Int32 nStrideTmpl, Int32 nHeightTmpl,
                                                          Int32 nAccDeg, Int32 nSampleAccDeg, Single fMatchThresh, 
                                                          [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative, 
                                                          Int32[] pnX, 
                                                          Int32[] pnY, 
                                                          Single[] pfReliability, 
                                                          Int32 nMaxNum );

            // [新增] findMultiMarkWithSmallAngle，用模板匹配的方法，找1--N个抓手的位置．不支持抓手角度扰动较大的情况
            // 输入模板和角度范围, 调用之前，必须调用Compr库的setMultiThread接口设置多线程开线程数．如果不设置默认为1
            // nAccDeg --> 用基础旋转变量的Rotation接口计算出的角度
            // fMatchThresh -> 0.0到1.0, 越大越严格，越小越宽松，默认-1.0
            // pfRtBuff 长度为nBuffLen, 每4个数分别表示: X, Y, Angle和MatchRate
            [DllImport("Match.dll", EntryPoint = "findMultiMarkWithSmallAngle", CallingConvention = CallingConvention.Cdecl)]
            public static extern Int32 findMultiMarkWithSmallAngleDll( IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight, 
                IntPtr puchTmpl, Int32 nWidthTmpl, Int32 nStrideTmpl, Int32 nHeightTmpl, Int32 nAccDeg, Int32 nSampleAccDeg, 
                Single fMatchThresh, [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative, 
                Single[] pfRtBuff, Int32 nBuffLen );

            // [新增] findMarkWithSmallAngle，用模板匹配的方法，找抓手的位置．不支持抓手角度扰动较大的情况
            // 输入模板和角度范围, 调用之前，必须调用Compr库的setMultiThread接口设置多线程开线程数．如果不设置默认为1
            // nAccDeg --> 用基础旋转变量的Rotation接口计算出的角度
            // pfRtBuff 4 --> X, Y, Angle, MatchRate共4个数
            [DllImport("Match.dll", EntryPoint = "findMarkWithSmallAngle", CallingConvention = CallingConvention.Cdecl)]
            public static extern void findMarkWithSmallAngleDll( IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight,
                IntPtr puchTmpl, Int32 nWidthTmpl, Int32 nStrideTmpl, Int32 nHeightTmpl, Int32 nAccDeg, Int32 nSampleAccDeg,
                [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative, 
                Single[] pfRtBuff);

            // 寻找图上的模板位置，采用满角度旋转匹配，较快．
            // [新增] 返回pfReliability可信度
            // Match.findMark
            [DllImport("Match.dll", EntryPoint = "findMark", CallingConvention = CallingConvention.Cdecl)]
            public static extern void findMarkDll( IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight, IntPtr puchTmpl, Int32 nWidthTmpl, Int32 nStrideTmpl, Int32 nHeightTmpl,
                                                   Int32 nAccDeg, Int32 nSampleAccDeg, [MarshalAs(UnmanagedType.I1)] bool bUseMaskSrc, [MarshalAs(UnmanagedType.I1)] bool bUseMaskTmpl, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative, 
                                                   ref Int32 pnX, ref Int32 pnY, ref Single pfReliability);

            // comparePictureWidthPHA --> comparePicturePHA
            // Match.comparePicturePHA
            [DllImport("Match.dll", EntryPoint = "comparePicturePHA", CallingConvention = CallingConvention.Cdecl)]
            public static extern Single comparePicturePHADll(IntPtr puchGray1, Int32 nWidth1, Int32 nStride1, Int32 nHeight1, Int32 nStartX1, Int32 nStartY1, Int32 nEndX1, Int32 nEndY1,
                                                             IntPtr puchGray2, Int32 nWidth2, Int32 nStride2, Int32 nHeight2, Int32 nStartX2, Int32 nStartY2, Int32 nEndX2, Int32 nEndY2,
                                                             Single fAngle, IntPtr puchMask1, IntPtr puchMask2);

            // Match.getPicturePHA
            [DllImport("Match.dll", EntryPoint = "getPicturePHA", CallingConvention = CallingConvention.Cdecl)]
            public static extern void getPicturePHADll(IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight, 
                Int32[] pnVec, IntPtr puchMask);

            // Match.comparePHA
            [DllImport("Match.dll", EntryPoint = "comparePHA", CallingConvention = CallingConvention.Cdecl)]
            public static extern Single comparePHADll(Int32[] pnVec1, 
                Int32[] pnVec2);

            // Match.getRelativeCoefficient
            [DllImport("Match.dll", EntryPoint = "getRelativeCoefficient", CallingConvention = CallingConvention.Cdecl)]
            public static extern Single getRelativeCoefficientDll(IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight,
                IntPtr puchGrayTemplate, Int32 nWidthTmpl, Int32 nStrideTmpl, Int32 nHeightTmpl,
                Single fCenterX, Single fCenterY, Int32 nSampleSkip, 
                IntPtr puchTemplateMask, Single fBaseAngle, [MarshalAs(UnmanagedType.I1)] bool bIgnoreOutBorder, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative );

            //   Match.getRelativeCoefficient2
            [DllImport("Match.dll", EntryPoint = "getRelativeCoefficient2", CallingConvention = CallingConvention.Cdecl)]
            public static extern Single getRelativeCoefficient2Dll(IntPtr puchGray1, Int32 nWidth1, Int32 nStride1, Int32 nHeight1, 
                Int32 nROIx1, Int32 nROIy1, 
                IntPtr puchGray2, Int32 nWidth2, Int32 nStride2, Int32 nHeight2,
                Single fROIx2, Single fROIy2, Int32 nROIWidth, Int32 nROIHeight,
                Int32 nSampleSkip, IntPtr puchMask1, IntPtr puchMask2, [MarshalAs(UnmanagedType.I1)] bool bIgnoreOutBorder, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative);

            //  Match.getRelativeCoefficient1
            [DllImport("Match.dll", EntryPoint = "getRelativeCoefficient1", CallingConvention = CallingConvention.Cdecl)]
            public static extern Single getRelativeCoefficient1Dll(IntPtr puchGray1, Int32 nWidth1, Int32 nStride1, Int32 nHeight1,
                Int32 nROIx1, Int32 nROIy1,
                IntPtr puchGray2, Int32 nWidth2, Int32 nStride2, Int32 nHeight2,
                Int32 nROIx2, Int32 nROIy2, Int32 nROIWidth, Int32 nROIHeight,
                Int32 nSampleSkip, IntPtr puchMask1, IntPtr puchMask2, [MarshalAs(UnmanagedType.I1)] bool bIgnoreOutBorder, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative);

            // Match.getRotationGray
            [DllImport("Match.dll", EntryPoint = "getRotationGray", CallingConvention = CallingConvention.Cdecl)]
            public static extern Single getRotationGrayDll(IntPtr puchGray, Int32 nWidth, Int32 nStride, Int32 nHeight,
                IntPtr puchGrayTemplate, Int32 nWidthTmpl, Int32 nStrideTmpl, Int32 nHeightTmpl,
                Single fMaxRotation, Single fAngleUnit, Single fAngleError, Int32 nAccelerateDeg,
                Single fCenterX, Single fCenterY, Int32 nUseSkipDeg, Int32 nSampleSkip,
                IntPtr puchMaskTmpl, Single fBaseAngle, [MarshalAs(UnmanagedType.I1)] bool bFastSearch, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative,
                ref Single pfRtX, ref Single pfRtY, ref Single pfRot);

            // Match.comparePictureDetail
            [DllImport("Match.dll", EntryPoint = "comparePictureDetail", CallingConvention = CallingConvention.Cdecl)]
            public static extern Int32 comparePictureDetailDll(IntPtr puchSrcGray, IntPtr puchTmplGray, IntPtr puchMask, Int32 nWidth, Int32 nStride, Int32 nHeight,
                Single fMinMatch, Int32 nSensitivity, Int32 nRadius, Int32 nTryRadius, [MarshalAs(UnmanagedType.I1)] bool bBlockOrRound,
                Int32[] pnX, 
                Int32[] pnY,
                Single[] pfReliability, Int32 nMaxNum);

            // Match.comparePictureDetail1
            [DllImport("Match.dll", EntryPoint = "comparePictureDetail1", CallingConvention = CallingConvention.Cdecl)]
            public static extern Int32 comparePictureDetail1Dll(IntPtr puchSrcGray, IntPtr puchTmplGray, IntPtr puchMask, Int32 nWidth, Int32 nStride, Int32 nHeight,
                Single fMinMatch, Int32 nRadius, Int32 nTryRadiusHer, Int32 nTryRadiusVer, [MarshalAs(UnmanagedType.I1)] bool bInverseSensative,
                Int32[] pnX, 
                Int32[] pnY,
                Single[] pfReliability, Int32 nMaxNum);

            // Match.comparePictureDetailIgnoreIsolatePix
            [DllImport("Match.dll", EntryPoint = "comparePictureDetailIgnoreIsolatePix", CallingConvention = CallingConvention.Cdecl)]
            public static extern Int32 comparePictureDetailIgnoreIsolatePixDll(IntPtr puchSrcGray, IntPtr puchTmplGray, IntPtr puchMask, Int32 nWidth, Int32 nStride, Int32 nHeight,
                Single fMinMatch, Int32 nSensitivity, Int32 nRadius, Int32 nTryRadius, [MarshalAs(UnmanagedType.I1)] bool bBlockOrRound,
                Int32[] pnX,
                Int32[] pnY,
                Single[] pfReliability, Int32 nMaxNum);
        }

        /// <summary>
        /// Refines a known approximate template location: CenterPosition is read as the starting
        /// guess and then overwritten with the native result, and the match score goes to
        /// Reliability. Both pictures must be non-null, non-empty and Format8bppIndexed; a failed
        /// check returns -2 or -3 before anything is locked. SampleSkip and the three flags pass
        /// straight through to refineMarkPositionDll. If an exception occurs before the copy-back,
        /// CenterPosition keeps its input value and the method returns -1.
        /// </summary>
        public ReturnMessage refineMarkPosition(Picture Gray8, Picture TemplateGray8, INT SampleSkip,
                                                BOOL UseMaskSrc, BOOL UseMaskTmpl, BOOL InverseSensative, 
                                                ref PointLF CenterPosition, out FLOAT Reliability,
                                                BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8)

        {
            // Reliability is an out parameter, so it must be assigned before any return; every
            // early return below hands back this empty FLOAT.
            Reliability = new FLOAT();
            // A null reference and an empty Picture are both rejected with -2; the null test comes
            // first so IsNull is never called on null.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            // Only Format8bppIndexed passes, since the native routine receives a bare pointer with
            // no format argument and one byte per pixel follows from 8 bpp.
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);
            // The template goes through the same two checks; its messages call it the dst bmp.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);
            // Locking, the native call and the unlocks all sit inside the try. An exception from
            // any of them, such as a DllNotFoundException when Match.dll cannot be loaded, becomes
            // code -1 instead of propagating.
            try
            {      
                // Both pictures are locked before their data fields are read, so every pointer
                // handed to the native call below is taken after locking.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // The current center is the seed for refinement; it is converted to Single to fit
                // the native float parameters passed by reference.
                Single fCenterX = (Single)CenterPosition.x;
                Single fCenterY = (Single)CenterPosition.y;
                // The score starts at 0.0 and is passed by reference, so after the call it holds
                // whatever the native routine left there.
                Single fReliability = 0.0f;

                // The native routine updates fCenterX, fCenterY and fReliability in place through
                // their addresses. It returns void, so this step reports no error code of its own.
                Match.DllInterface.refineMarkPositionDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, TemplateGray8.data, TemplateGray8.width, TemplateGray8.stride, TemplateGray8.height, SampleSkip.v, 
                                                         UseMaskSrc.v, UseMaskTmpl.v, InverseSensative.v,  ref fCenterX, ref fCenterY, ref fReliability);
                
                // CenterPosition was passed by ref, so copying back replaces the caller's seed
                // with the refined point.
                CenterPosition.x = fCenterX;
                CenterPosition.y = fCenterY;
                // The out value is filled only now; until this line it is the empty FLOAT created
                // at the top.
                Reliability.v = fReliability;
                // Each picture is unlocked only when its own flag is true. With false it stays
                // locked, which lets a caller run several calls on the same picture without
                // relocking, but the caller must unlock it later.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockTemplateGray8.v)TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // Only the exception message is kept; the outputs hold whatever they contained
                // when the exception occurred.
                return new ReturnMessage(e.Message, -1);

            }
            // Reaching this line means the whole sequence ran without an exception; the
            // parameterless ReturnMessage is the status for that case.
            return new ReturnMessage();
        }

        // 查找多个抓手
        // [↓] 2024-6-19 alpha
        public ReturnMessage findMultiMark(Picture Gray8, Picture TemplateGray8, INT AccDeg, INT SampleAccDeg, FLOAT MinMatch, 
                                           BOOL UseMaskSrc, BOOL UseMaskTmpl, BOOL InverseSensative, 
                                           out PointLF[] CenterPosition, out FLOATs Reliability, BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8)
        {
            // Empty results are set first, so every early return gives a zero-length array and an
            // empty FLOATs rather than null.
            CenterPosition = new PointLF[0];
            Reliability = new FLOATs();
            // Checks match refineMarkPosition: -2 for a missing source, -3 for a wrong pixel
            // format.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);

            // The template is checked the same way, after the source, so a bad source is reported
            // first when both are bad.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);

            try
            {
                // Both images are locked before their data pointers are read for the native call.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // Each result buffer holds 1024 entries, and the same 1024 is passed as nMaxNum so
                // the native side is told their capacity.
                Int32[] pnX = new Int32[1024];
                Int32[] pnY = new Int32[1024];
                Single[] pfReliability = new Single[1024];
                // nResult receives the native return value, the number of marks written, and only
                // that many leading entries of the three buffers are read below.
                Int32 nResult = 0;
                // MinMatch is passed as fMatchThresh, and AccDeg and SampleAccDeg are passed
                // unchanged as the angle step arguments.
                nResult =  DllInterface.findMultiMarkDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, TemplateGray8.data, TemplateGray8.width,
                                                    TemplateGray8.stride, TemplateGray8.height, 
                                                    AccDeg.v, SampleAccDeg.v, MinMatch.v, 
                                                    UseMaskSrc.v, UseMaskTmpl.v, InverseSensative.v, 
                                                    pnX, pnY, pfReliability, 1024);

                // Output arrays are sized exactly to nResult, so a count of 0 yields empty arrays
                // and the loop does nothing. A count of 3, for example, copies indexes 0, 1 and 2
                // and ignores the rest of the 1024-entry buffers.
                CenterPosition = new PointLF[nResult];
                Reliability.v = new Single[nResult];
                for (int i = 0; i < nResult; i++) {
                    // Native positions are whole-pixel Int32 values stored into the PointLF
                    // coordinates, so these centers carry no fractional part.
                    CenterPosition[i].x = pnX[i];
                    CenterPosition[i].y = pnY[i];
                    // The same index i links a position to its score, so Reliability.v[i] belongs
                    // to CenterPosition[i].
                    Reliability.v[i] = pfReliability[i];
                }
                // Unlocking depends on each flag independently, as in the other methods.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception text becomes the message with code -1.
                return new ReturnMessage(e.Message, -1);

            }
            // This is the normal return after the results have been copied.
            return new ReturnMessage();
        }

        // 寻找图上的模板位置，SrcGray8为待寻找的源图像，TemplateGray8 为模板图像，AccDeg和SampleAccDeg为加速和跳跃度数，
        // UseMaskSrc和UseMaskTmpl表示是否使用Mask，InverseSensative表示是否反色敏感， CenterPosition为查找到的模板大致中心位置
        // Reliability 为查找到的匹配度，AutoUnlockGray8和AutoUnlockTemplateGray8表示是否在本算法块中自动解锁源图像和模板图像的锁。
        // 快速匹配满角度旋转
        public ReturnMessage findMark(Picture Gray8, Picture TemplateGray8, INT AccDeg, INT SampleAccDeg, BOOL UseMaskSrc, BOOL UseMaskTmpl, BOOL InverseSensative, out PointLF CenterPosition, out FLOAT Reliability, BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8)
        {
            // Both outputs get defaults first; an early return gives a default PointLF and an
            // empty FLOAT.
            CenterPosition = new PointLF();
            Reliability = new FLOAT();
            // Source validation: -2 for missing, -3 for a format other than 8-bit indexed.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);

            // Template validation uses the same codes and runs only after the source has passed.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);
            try
            {
                // Locking precedes reading the data pointers used below.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // These locals are passed by reference, and the native routine writes the found
                // integer position and the score into them.
                Int32 pnX = 0;
                Int32 pnY = 0;
                Single pfReliability = 0.0f;
                // Unlike findMultiMark, this call takes no threshold and no buffer capacity and
                // returns a single location.
                DllInterface.findMarkDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, TemplateGray8.data, TemplateGray8.width,
                                                         TemplateGray8.stride, TemplateGray8.height, AccDeg.v, SampleAccDeg.v, UseMaskSrc.v, UseMaskTmpl.v, InverseSensative.v, 
                                                        ref pnX, ref pnY, ref pfReliability);
                // The integer coordinates are stored into CenterPosition, so results from this
                // method are always whole pixel positions.
                CenterPosition.x = pnX;
                CenterPosition.y = pnY;
                // The score is copied last; it is the only floating-point value this native
                // routine returns.
                Reliability.v = pfReliability;
                // Pictures whose flag is false stay locked for the caller.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // An exception returns -1 with the outputs left at whatever they held at that
                // moment.
                return new ReturnMessage(e.Message, -1);

            }
            // This is the normal completion status.
            return new ReturnMessage();
        }

        // 查找多个小角度模板图像
        // [↓] 2024-6-19 alpha
        public ReturnMessage findMultiMarkWithSmallAngle(Picture Gray8, Picture TemplateGray8, INT AccDeg, INT SampleAccDeg, FLOAT MinMatch, 
                                                         BOOL UseMaskSrc, BOOL UseMaskTmpl, BOOL InverseSensative, 
                                           out PointLF[] CenterPosition, out FLOATs Angle, out FLOATs Reliability, BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8)
        {
            // Three outputs are initialized empty: positions, angles and reliabilities. They are
            // resized once the native count is known.
            CenterPosition = new PointLF[0];
            Angle = new FLOATs();
            Reliability = new FLOATs();
            // Source checks return -2 or -3 before anything is locked.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);

            // Template checks follow with the same codes.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);

            try
            {
                // Both images are locked before their data pointers are passed.
                Gray8.lockBits();
                TemplateGray8.lockBits();

                // A single flat buffer holds 2560 records of four Singles each, 10240 values in
                // all. The same length is passed as nBuffLen, which is counted in Singles, not in
                // records.
                Single[] pfRtBuff = new Single[4 * 2560];
                // nResult is the number of records, not the number of Singles used; the loop below
                // reads four values per record.
                Int32 nResult = 0;
                nResult = DllInterface.findMultiMarkWithSmallAngleDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, TemplateGray8.data, TemplateGray8.width,
                                                    TemplateGray8.stride, TemplateGray8.height,
                                                    AccDeg.v, SampleAccDeg.v, MinMatch.v,
                                                    UseMaskSrc.v, UseMaskTmpl.v, InverseSensative.v, 
                                                    pfRtBuff, 4 * 2560);

                // All three outputs are sized to nResult and share the index i, so
                // CenterPosition[i], Angle.v[i] and Reliability.v[i] describe the same mark.
                CenterPosition = new PointLF[nResult];
                Angle.v = new Single[nResult];
                Reliability.v = new Single[nResult];
                for (int i = 0; i < nResult; i++)
                {
                    // Record i starts at i * 4. For i = 2, indexes 8 and 9 give the position, 10
                    // gives the angle and 11 gives the score.
                    CenterPosition[i].x = pfRtBuff[i * 4 + 0];
                    CenterPosition[i].y = pfRtBuff[i * 4 + 1];
                    // The angle is copied exactly as the native routine reports it, with no unit
                    // conversion here.
                    Angle.v[i] = pfRtBuff[i * 4 + 2];
                    Reliability.v[i] = pfRtBuff[i * 4 + 3];
                }
                // Unlocking runs only after the buffer has been fully read, because the values
                // come from a managed array and no longer depend on the locked pixels.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);

            }
            // This is the normal completion status.
            return new ReturnMessage();
        }

        // 查找一个小角度模板图像
        // 输入模板和角度范围
        public ReturnMessage findMarkWithSmallAngle(Picture Gray8, Picture TemplateGray8, INT AccDeg, INT SampleAccDeg, BOOL UseMaskSrc, BOOL UseMaskTmpl, BOOL InverseSensative,
                                           out PointLF CenterPosition, out FLOAT Angle, out FLOAT Reliability, BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8)
        {
            // Outputs are set to defaults first, so any rejected input returns a default position,
            // angle and reliability.
            CenterPosition = new PointLF();
            Angle = new FLOAT();
            Reliability = new FLOAT();
            // Source checks use codes -2 and -3.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);

            // Template checks use the same codes.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);
            try
            {
                // Both images are locked before their pointers are read.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // The native routine fills a fixed four-Single record with the same X, Y, angle
                // and score layout as one record of the multi version. No count is returned, so
                // all four values are always read.
                Single[] fRt = new Single[4];
                // This call takes no threshold parameter, unlike findMultiMarkWithSmallAngle.
                DllInterface.findMarkWithSmallAngleDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height, TemplateGray8.data, TemplateGray8.width,
                                                         TemplateGray8.stride, TemplateGray8.height, AccDeg.v, SampleAccDeg.v, UseMaskSrc.v, UseMaskTmpl.v, InverseSensative.v,
                                                         fRt);
                // The position comes from Singles, so unlike findMark it can carry a fractional
                // part.
                CenterPosition.x = fRt[0];
                CenterPosition.y = fRt[1];
                // Index 2 holds the angle and index 3 the match rate.
                Angle.v= fRt[2];
                Reliability.v = fRt[3];
                // Unlocking follows the two flags independently.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // An exception returns -1 with the text of the exception.
                return new ReturnMessage(e.Message, -1);

            }
            // This is the normal completion status.
            return new ReturnMessage();
        }

        // 用PHA算法比较两张灰度图
        public ReturnMessage comparePictureWidthPHA(Picture SrcGray8, Picture SrcMask8, Rect SrcROI, Picture DstGray8, Picture DstMask8, Rect DstROI, FLOAT Angle,
                                                    out FLOAT Similarity, BOOL AutoUnlockSrcGray8, BOOL AutoUnlockSrcMask8, BOOL AutoUnlockDstGray8, BOOL AutoUnlockDstMask8)
        {
            // Similarity is the only output and stays the empty FLOAT on any early return.
            Similarity = new FLOAT();
            // Both gray images are required and must be 8-bit indexed; masks are checked
            // afterwards.
            if (SrcGray8 == null || SrcGray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            if (SrcGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);

            // The destination image uses the same two checks as the source.
            if (DstGray8 == null || DstGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (DstGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);

            // Masks are optional: a null or empty mask skips these checks and is later passed as
            // IntPtr.Zero. A mask that is present must be 8 bit (-4) and have the same width and
            // height as its own picture (-5), not the other picture.
            if (SrcMask8 != null && !SrcMask8.IsNull())
            {
                if (SrcMask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src mask is not 8 bit.", -4);
                if (SrcMask8.width != SrcGray8.width || SrcMask8.height != SrcGray8.height) return new ReturnMessage("Size of src bmp and src mask is not equal.", -5);
            }
            // The destination mask is compared with DstGray8 in the same way.
            if (DstMask8 != null && !DstMask8.IsNull())
            {
                if (DstMask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst mask is not 8 bit.", -4);
                if (DstMask8.width != DstGray8.width || DstMask8.height != DstGray8.height) return new ReturnMessage("Size of dst bmp and dst mask is not equal.", -5);
            }

            // From here on, failures become code -1.
            try
            {
                // Only the two gray images are locked here. Each mask is locked inside the branch
                // that passes its pointer, so an absent mask is never locked.
                SrcGray8.lockBits();
                DstGray8.lockBits();
                // Four mask cases are dispatched. This outer test is true when at least one mask
                // is missing; the else branch handles the case where both are present.
                if ((SrcMask8 == null || SrcMask8.IsNull()) || (DstMask8 == null || DstMask8.IsNull()))
                {
                    // Case: only the source mask exists, so it is locked and passed with
                    // IntPtr.Zero in the destination mask slot.
                    if (SrcMask8 != null && !SrcMask8.IsNull())
                    {
                        SrcMask8.lockBits();
                        // Each ROI becomes start and end corners by adding width and height to x
                        // and y and truncating each value to int. For example, ROI x 10.7 with
                        // width 20.5 gives start 10 and end (int)31.2 = 31. The native float
                        // result is stored directly as the similarity.
                        Similarity.v = DllInterface.comparePicturePHADll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                         (int)SrcROI.x, (int)SrcROI.y, (int)(SrcROI.x + SrcROI.width), (int)(SrcROI.y + SrcROI.height),
                                                                         DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                         (int)DstROI.x, (int)DstROI.y, (int)(DstROI.x + DstROI.width), (int)(DstROI.y + DstROI.height),
                                                                         Angle.v, SrcMask8.data, IntPtr.Zero);
                    }
                    else if (DstMask8 != null && !DstMask8.IsNull())
                    {
                        // Case: only the destination mask exists; the source mask slot gets
                        // IntPtr.Zero.
                        DstMask8.lockBits();
                        Similarity.v = DllInterface.comparePicturePHADll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                         (int)SrcROI.x, (int)SrcROI.y, (int)(SrcROI.x + SrcROI.width), (int)(SrcROI.y + SrcROI.height),
                                                                         DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                         (int)DstROI.x, (int)DstROI.y, (int)(DstROI.x + DstROI.width), (int)(DstROI.y + DstROI.height),
                                                                         Angle.v, IntPtr.Zero, DstMask8.data);
                    }
                    else
                    {
                        // Case: neither mask exists, so both mask pointers are IntPtr.Zero; Angle
                        // is still passed through unchanged.
                        Similarity.v =  DllInterface.comparePicturePHADll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                          (int)SrcROI.x, (int)SrcROI.y, (int)(SrcROI.x + SrcROI.width), (int)(SrcROI.y + SrcROI.height),
                                                                          DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                          (int)DstROI.x, (int)DstROI.y, (int)(DstROI.x + DstROI.width), (int)(DstROI.y + DstROI.height),
                                                                          Angle.v, IntPtr.Zero, IntPtr.Zero);
                    }
                }
                else
                {
                    // Case: both masks are present, so both are locked and both pointers are
                    // passed.
                    SrcMask8.lockBits();
                    DstMask8.lockBits();
                    Similarity.v = DllInterface.comparePicturePHADll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                     (int)SrcROI.x, (int)SrcROI.y, (int)(SrcROI.x + SrcROI.width), (int)(SrcROI.y + SrcROI.height),
                                                                     DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                     (int)DstROI.x, (int)DstROI.y, (int)(DstROI.x + DstROI.width), (int)(DstROI.y + DstROI.height),
                                                                     Angle.v, SrcMask8.data, DstMask8.data);
                }

                // Unlocks follow the four flags independently, and a mask unlock is skipped when
                // the mask reference is null.
                if (AutoUnlockSrcGray8.v) SrcGray8.unlockBits();
                if (AutoUnlockDstGray8.v) DstGray8.unlockBits();
                if (AutoUnlockSrcMask8.v && SrcMask8 != null) SrcMask8.unlockBits();
                if (AutoUnlockDstMask8.v && DstMask8 != null) DstMask8.unlockBits();

            }
            catch (Exception e)
            {
                // An exception returns -1, and Similarity keeps the value it held at that point.
                return new ReturnMessage(e.Message, -1);

            }
            // This is the normal completion status.
            return new ReturnMessage();
        }

        // 获取PHA特征
        // Result为64个int数据构成一帧
        public ReturnMessage getPicturePHA(Picture Gray8, Picture Mask8, out INTs PHA, BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            // PHA starts as an empty INTs, so an early return gives no vector.
            PHA = new INTs();
            // The image must be present and 8-bit indexed, with codes -2 and -3.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input bmp is not 8 bit.", -3);

            // The optional mask must also be 8 bit and the same width and height as Gray8.
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input mask is not 8 bit.", -4);
                if (Mask8.width != Gray8.width || Mask8.height != Gray8.height) return new ReturnMessage("Size of bmp and mask is not equal.", -5);
            }

            // Locking and the native call are inside the try so that failures return -1.
            try
            {
                // Only the image is locked here; the mask is locked in its own branch.
                Gray8.lockBits();
                // The 64-int vector is allocated before the call and passed with no length
                // argument; the native routine writes the feature into this array.
                PHA.v = new int[64];
                // Without a mask, IntPtr.Zero fills the mask slot.
                if (Mask8 == null || Mask8.IsNull())
                {
                    DllInterface.getPicturePHADll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height,
                                                       PHA.v, IntPtr.Zero);
                }
                else
                {
                    // With a mask, the mask is locked before its data pointer is read.
                    Mask8.lockBits();
                    DllInterface.getPicturePHADll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height,
                                                       PHA.v, Mask8.data);
                }
                // Each picture is unlocked only if its flag is set, and the mask only if its
                // reference is not null.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);
            }

            // This is the normal return with PHA holding the filled vector.
            return new ReturnMessage();
        }

        // 比较两张图的PHA值
        public ReturnMessage comparePHA(INTs PHA1, INTs PHA2, out FLOAT Result)
        {
            // Unlike the other methods, this one has no checks and no try/catch. The arrays inside
            // PHA1 and PHA2 are handed over as they are, and a null PHA1 or PHA2 throws a
            // NullReferenceException to the caller instead of returning -1.
            Result = new FLOAT();
            // The native signature carries no lengths, so nothing here confirms that both arrays
            // have the 64-entry shape produced by getPicturePHA.
            Result.v = DllInterface.comparePHADll(PHA1.v, PHA2.v);
            // The parameterless ReturnMessage is returned whenever the call completes.
            return new ReturnMessage();

        }

        // 静态最佳匹配度算法
        public ReturnMessage getSimilarity(Picture Gray8, Picture TemplateGray8, Picture TemplateMask8, PointLF TemplateCenterPosition, 
                                           INT SampleSkip, FLOAT BaseAngle, BOOL IgnoreOutBorder, BOOL InverseSensative, out FLOAT Similarity,
                                           BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8, BOOL AutoUnlockTemplateMask8)
        {
            // Scores the template placed at TemplateCenterPosition in the source, with BaseAngle
            // passed as the native fBaseAngle. The native return value is the score.
            Similarity = new FLOAT();
            // The source must be present and 8-bit indexed.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);

            // The template must be present and 8-bit indexed.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);

            // The mask belongs to the template, so its size is checked against TemplateGray8, not
            // Gray8.
            if (TemplateMask8 != null && !TemplateMask8.IsNull())
            {
                if (TemplateMask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input template mask is not 8 bit.", -4);
                if (TemplateMask8.width != TemplateGray8.width || TemplateMask8.height != TemplateGray8.height) return new ReturnMessage("Size of template bmp and template mask is not equal.", -5);
            }
            // Failures from here on become code -1.
            try
            {
                // Source and template are locked before their data pointers are used.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // Without a template mask, IntPtr.Zero fills the mask slot; in both branches the
                // center is converted to Single for the native call.
                if (TemplateMask8 == null || TemplateMask8.IsNull())
                {
                    Similarity.v = DllInterface.getRelativeCoefficientDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height,
                                                                       TemplateGray8.data, TemplateGray8.width, TemplateGray8.stride, TemplateGray8.height, (Single)TemplateCenterPosition.x, (Single)TemplateCenterPosition.y, SampleSkip.v, 
                                                                       IntPtr.Zero, BaseAngle.v, IgnoreOutBorder.v, InverseSensative.v);
                }
                else
                {
                    // The mask is locked only in the branch that passes its pointer.
                    TemplateMask8.lockBits();
                    Similarity.v = DllInterface.getRelativeCoefficientDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height,
                                                                       TemplateGray8.data, TemplateGray8.width, TemplateGray8.stride, TemplateGray8.height, (Single)TemplateCenterPosition.x, (Single)TemplateCenterPosition.y, SampleSkip.v,
                                                                       TemplateMask8.data, BaseAngle.v, IgnoreOutBorder.v, InverseSensative.v);
                }
                // Unlocking follows each flag independently; the mask is skipped when its
                // reference is null.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
                if (AutoUnlockTemplateMask8.v && TemplateMask8 != null) TemplateMask8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);
            }
            // This is the normal completion status, with Similarity set.
            return new ReturnMessage();
        }

        // 静态帧匹配
        public ReturnMessage getSimilarityOfROI(Picture SrcGray8, Picture SrcMask8, PointLF SrcROIPosition, Picture DstGray8, Picture DstMask8, PointLF DstROIPosition, INT ROIWidth, INT ROIHeight, 
                                                INT SampleSkip, BOOL IgnoreOutBorder, BOOL InverseSensative, out FLOAT Similarity,
                                                BOOL AutoUnlockSrcGray8, BOOL AutoUnlockSrcMask8, BOOL AutoUnlockDstGray8, BOOL AutoUnlockDstMask8)
        {
            // Similarity is the only output and stays empty on early returns.
            Similarity = new FLOAT();
            // The source image is checked with codes -2 and -3.
            if (SrcGray8 == null || SrcGray8.IsNull()) return new ReturnMessage("No 8 bit src bmp inputed.", -2);
            if (SrcGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src bmp is not 8 bit.", -3);

            // The destination image is checked with the same codes.
            if (DstGray8 == null || DstGray8.IsNull()) return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
            if (DstGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst bmp is not 8 bit.", -3);

            // Each optional mask is checked against its own image's format and size, using codes
            // -4 and -5.
            if (SrcMask8 != null && !SrcMask8.IsNull())
            {
                if (SrcMask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input src mask is not 8 bit.", -4);
                if (SrcMask8.width != SrcGray8.width || SrcMask8.height != SrcGray8.height) return new ReturnMessage("Size of src bmp and src mask is not equal.", -5);
            }
            // The destination mask is compared with DstGray8.
            if (DstMask8 != null && !DstMask8.IsNull())
            {
                if (DstMask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input dst mask is not 8 bit.", -4);
                if (DstMask8.width != DstGray8.width || DstMask8.height != DstGray8.height) return new ReturnMessage("Size of dst bmp and dst mask is not equal.", -5);
            }

            // Failures from here on become code -1.
            try
            {
                // Only the gray images are locked here; masks are locked in the branches that use
                // them.
                SrcGray8.lockBits();
                DstGray8.lockBits();
                // bIntROI selects between the integer-origin and fractional-origin native entries.
                // It becomes true only when all four ROI coordinates lie within 0.001 of a whole
                // number.
                bool bIntROI = false;
                // Each test compares v with (int)(v + 0.001). v = 12.0005 gives 12 and a
                // difference of 0.0005, which passes; v = 11.9995 gives (int)12.0005 = 12 and
                // 0.0005, which also passes; v = 12.5 gives 12 and 0.5, which fails. Adding 0.001
                // before truncating keeps values just below an integer from falling to the lower
                // one.
                if ((Math.Abs(SrcROIPosition.x - (int)(SrcROIPosition.x + 0.001)) < 0.001) && (Math.Abs(SrcROIPosition.y - (int)(SrcROIPosition.y + 0.001)) < 0.001) &&
                    (Math.Abs(DstROIPosition.x - (int)(DstROIPosition.x + 0.001)) < 0.001) && (Math.Abs(DstROIPosition.y - (int)(DstROIPosition.y + 0.001)) < 0.001))
                {
                    bIntROI = true;
                }
                // Mask dispatch mirrors comparePictureWidthPHA: at least one mask is missing in
                // this branch, and both are present in the else branch.
                if ((SrcMask8 == null || SrcMask8.IsNull()) || (DstMask8 == null || DstMask8.IsNull()))
                {
                    // Case: only the source mask is present; it is locked and the destination mask
                    // slot gets IntPtr.Zero.
                    if (SrcMask8 != null && !SrcMask8.IsNull())
                    {
                        SrcMask8.lockBits();
                        // A true bIntROI selects the integer-origin native entry.
                        if (bIntROI)
                        {
                            // On the integer path all four origins are passed as (int)(v + 0.001),
                            // so a coordinate of 11.9995 goes in as 12.
                            Similarity.v = DllInterface.getRelativeCoefficient1Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height, 
                                                                             (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                             DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height, 
                                                                             (int)(DstROIPosition.x + 0.001), (int)(DstROIPosition.y + 0.001),
                                                                             ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                             SrcMask8.data, IntPtr.Zero, IgnoreOutBorder.v, InverseSensative.v);
                        }
                        else
                        {
                            // On the fractional path the source origin is truncated to an int and
                            // its fractional part is subtracted from the destination origin, which
                            // keeps the offset between the two ROIs. For source x 10.3 and
                            // destination x 20.7, fDelXSrc is about 0.3, the source goes in as 10
                            // and the destination as 20.4, and 20.4 − 10 equals 20.7 − 10.3.
                            double fDelXSrc = SrcROIPosition.x - (int)(SrcROIPosition.x + 0.001);
                            double fDelYSrc = SrcROIPosition.y - (int)(SrcROIPosition.y + 0.001);
                            // Only the destination origin is fractional in this call; ROI width,
                            // height and sample skip are shared by both images.
                            Similarity.v= DllInterface.getRelativeCoefficient2Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                             (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                             DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                             (Single)(DstROIPosition.x - fDelXSrc), (Single)(DstROIPosition.y - fDelYSrc),
                                                                             ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                             SrcMask8.data, IntPtr.Zero, IgnoreOutBorder.v, InverseSensative.v);
                        }
                    }
                    else if(DstMask8 != null && !DstMask8.IsNull())
                    {
                        // Case: only the destination mask is present, so the source mask slot gets
                        // IntPtr.Zero.
                        DstMask8.lockBits();
                        if (bIntROI)
                        {
                            // Integer origins are passed, rounded the same way as in the branch
                            // above.
                            Similarity.v = DllInterface.getRelativeCoefficient1Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                             (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                             DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                             (int)(DstROIPosition.x + 0.001), (int)(DstROIPosition.y + 0.001),
                                                                             ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                             IntPtr.Zero, DstMask8.data, IgnoreOutBorder.v, InverseSensative.v);
                        }
                        else
                        {
                            // The source's fractional part is moved onto the destination origin,
                            // as in the source-mask branch.
                            double fDelXSrc = SrcROIPosition.x - (int)(SrcROIPosition.x + 0.001);
                            double fDelYSrc = SrcROIPosition.y - (int)(SrcROIPosition.y + 0.001);
                            Similarity.v = DllInterface.getRelativeCoefficient2Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                             (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                             DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                             (Single)(DstROIPosition.x - fDelXSrc), (Single)(DstROIPosition.y - fDelYSrc),
                                                                             ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                             IntPtr.Zero, DstMask8.data, IgnoreOutBorder.v, InverseSensative.v);
                        }
                    }
                    else
                    {
                        // Case: no masks are present, so both mask pointers are IntPtr.Zero in
                        // either native call.
                        if (bIntROI)
                        {
                            // Integer path with both mask slots empty.
                            Similarity.v = DllInterface.getRelativeCoefficient1Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height, 
                                                                            (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                            DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height, 
                                                                            (int)(DstROIPosition.x + 0.001), (int)(DstROIPosition.y + 0.001),
                                                                            ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                            IntPtr.Zero, IntPtr.Zero, IgnoreOutBorder.v, InverseSensative.v);
                        }
                        else
                        {
                            // Fractional path with the same offset-preserving shift as the other
                            // branches.
                            double fDelXSrc = SrcROIPosition.x - (int)(SrcROIPosition.x + 0.001);
                            double fDelYSrc = SrcROIPosition.y - (int)(SrcROIPosition.y + 0.001);
                            Similarity.v = DllInterface.getRelativeCoefficient2Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                             (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                             DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                             (Single)(DstROIPosition.x - fDelXSrc), (Single)(DstROIPosition.y - fDelYSrc),
                                                                             ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                             IntPtr.Zero, IntPtr.Zero, IgnoreOutBorder.v, InverseSensative.v);
                        }
                        
                    }
                }
                else
                {
                    // Case: both masks are present, so both are locked before their pointers are
                    // read.
                    SrcMask8.lockBits();
                    DstMask8.lockBits();
                    // The same integer-versus-fractional choice applies here.
                    if (bIntROI)
                    {
                        // Integer origins are passed, with both mask pointers.
                        Similarity.v = DllInterface.getRelativeCoefficient1Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                            (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                            DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                            (int)(DstROIPosition.x + 0.001), (int)(DstROIPosition.y + 0.001),
                                                                            ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                            SrcMask8.data, DstMask8.data, IgnoreOutBorder.v, InverseSensative.v);
                    }
                    else
                    {
                        // The fractional shift is computed exactly as above, with both masks
                        // passed.
                        double fDelXSrc = SrcROIPosition.x - (int)(SrcROIPosition.x + 0.001);
                        double fDelYSrc = SrcROIPosition.y - (int)(SrcROIPosition.y + 0.001);
                        Similarity.v = DllInterface.getRelativeCoefficient2Dll(SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height,
                                                                        (int)(SrcROIPosition.x + 0.001), (int)(SrcROIPosition.y + 0.001),
                                                                        DstGray8.data, DstGray8.width, DstGray8.stride, DstGray8.height,
                                                                        (Single)(DstROIPosition.x - fDelXSrc), (Single)(DstROIPosition.y - fDelYSrc),
                                                                        ROIWidth.v, ROIHeight.v, SampleSkip.v,
                                                                        SrcMask8.data, DstMask8.data, IgnoreOutBorder.v, InverseSensative.v);
                    }
                }
                // Unlocks follow the four flags; a mask unlock is skipped only when its reference
                // is null.
                if (AutoUnlockSrcGray8.v) SrcGray8.unlockBits();
                if (AutoUnlockDstGray8.v) DstGray8.unlockBits();
                if (AutoUnlockSrcMask8.v && SrcMask8 != null) SrcMask8.unlockBits();
                if (AutoUnlockDstMask8.v && DstMask8 != null) DstMask8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);
            }
            // This is the normal completion status.
            return new ReturnMessage();
        }

        // 盲区旋转搜索　满角度旋转 满角度旋转旋转中心扰动  满角度旋转旋转中心扰动跳跃度数支持
        public ReturnMessage getRotationGray(Picture Gray8, Picture TemplateGray8, Picture TemplateMask8, FLOAT MaxRotation, FLOAT AngleUnit, FLOAT AngleError, INT AccelerateDeg,
                                           PointLF Center, INT UseSkipDeg, INT SampleSkip, FLOAT BaseAngle, BOOL FastSearch, BOOL InverseSensative, out PointLF Position, out FLOAT Angle, out FLOAT Reliability,
                                           BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8, BOOL AutoUnlockTemplateMask8)
        {
            // There are three outputs. Reliability comes from the native return value, while
            // position and angle come back through reference parameters.
            Position = new PointLF();
            Reliability = new FLOAT();
            Angle = new FLOAT();
            // Source checks use codes -2 and -3.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input bmp is not 8 bit.", -3);

            // Template checks use the same codes, with template-specific messages.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit template inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input template is not 8 bit.", -3);

            // The mask belongs to the template, so its size is compared with TemplateGray8.
            if (TemplateMask8 != null && !TemplateMask8.IsNull())
            {
                if (TemplateMask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input mask is not 8 bit.", -4);
                if (TemplateMask8.width != TemplateGray8.width || TemplateMask8.height != TemplateGray8.height) return new ReturnMessage("Size of template and template mask is not equal.", -5);
            }
            // Failures from here on become code -1.
            try
            {
                // The source and template are locked; the mask is locked only in its branch.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // rtX and rtY start at -1 and rtRot at 0. They are passed by reference, and
                // whatever the call leaves in them is copied into Position and Angle.
                Single rtX = -1.0f;
                Single rtY = -1.0f;
                Single rtRot = 0;
                // Without a template mask, IntPtr.Zero fills the mask slot.
                if (TemplateMask8 == null || TemplateMask8.IsNull())
                {
                    // MaxRotation, AngleUnit, AngleError, AccelerateDeg, UseSkipDeg, SampleSkip,
                    // BaseAngle and both flags pass through unchanged; Center is converted to
                    // Single for fCenterX and fCenterY.
                    Reliability.v = DllInterface.getRotationGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height,
                                                                     TemplateGray8.data, TemplateGray8.width, TemplateGray8.stride, TemplateGray8.height,
                                                                     MaxRotation.v, AngleUnit.v, AngleError.v, AccelerateDeg.v,
                                                                     (Single)Center.x, (Single)Center.y,
                                                                     UseSkipDeg.v, SampleSkip.v, IntPtr.Zero, BaseAngle.v, 
                                                                     FastSearch.v, InverseSensative.v,
                                                                     ref rtX, ref rtY, ref rtRot);
                }
                else
                {
                    // The mask is locked before its data pointer is passed in the same argument
                    // position.
                    TemplateMask8.lockBits();
                    Reliability.v = DllInterface.getRotationGrayDll(Gray8.data, Gray8.width, Gray8.stride, Gray8.height,
                                                                     TemplateGray8.data, TemplateGray8.width, TemplateGray8.stride, TemplateGray8.height,
                                                                     MaxRotation.v, AngleUnit.v, AngleError.v, AccelerateDeg.v,
                                                                     (Single)Center.x, (Single)Center.y,
                                                                     UseSkipDeg.v, SampleSkip.v, TemplateMask8.data, BaseAngle.v, 
                                                                     FastSearch.v, InverseSensative.v,
                                                                     ref rtX, ref rtY, ref rtRot);
                }
                // The results are copied from the reference locals after whichever branch ran.
                Position.x = rtX;
                Position.y = rtY;
                Angle.v = rtRot;
                // Unlocking runs in the order source, template mask, template; each step still
                // depends only on its own flag.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockTemplateMask8.v && TemplateMask8 != null) TemplateMask8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);
            }
            // This is the normal completion status.
            return new ReturnMessage();
        }

        // 用于匹配细节图，如晶粒匹配等
        public ReturnMessage comparePictureDetail(Picture Gray8, Picture TemplateGray8, Picture Mask8, FLOAT MinMatch, INT Sensitivity, INT Radius, INT TryRadius, 
                                                  BOOL BlockOrRound, out PointLF[] Position, out FLOATs Reliability,
                                                 BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8, BOOL AutoUnlockMask8)
        {
            // Compares a source with a template of the same size and returns the positions found
            // with their reliabilities. Outputs stay empty until the native count is known.
            Position = new PointLF[0];
            Reliability = new FLOATs();

            // The source must be present and 8-bit indexed.
            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input bmp is not 8 bit.", -3);

            // The template must be present and 8-bit indexed.
            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit template inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input template is not 8 bit.", -3);

            // Here the mask belongs to the source image, so its size is checked against Gray8.
            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input mask is not 8 bit.", -4);
                if (Mask8.width != Gray8.width || Mask8.height != Gray8.height) return new ReturnMessage("Size of bmp and mask is not equal.", -5);
            }

            // The template must have exactly the source's width and height (otherwise -6), because
            // the native call takes a single width, stride and height for the source, the template
            // and the mask.
            if (TemplateGray8.width != Gray8.width || TemplateGray8.height != Gray8.height) return new ReturnMessage("Size of bmp and template is not equal.", -6);

            // Failures from here on become code -1.
            try
            {
                // Source and template are locked before their pointers are read.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // ret1 receives the number of filled entries; the three buffers hold at most 1024,
                // and that limit is passed as nMaxNum.
                Int32 ret1 = 0;
                Int32[] pnX = new int[1024];
                Int32[] pnY = new int[1024];
                Single[] pfReliability = new Single[1024];
                // A missing mask is passed as IntPtr.Zero. Gray8's width, stride and height
                // describe all three buffers.
                if (Mask8 == null || Mask8.IsNull())
                {
                    ret1 = DllInterface.comparePictureDetailDll(Gray8.data, TemplateGray8.data, IntPtr.Zero, Gray8.width, Gray8.stride, Gray8.height, MinMatch.v,
                                                                Sensitivity.v, Radius.v, TryRadius.v, BlockOrRound.v, 
                                                                pnX, pnY, pfReliability, 1024);
                }
                else
                {
                    // The mask is locked only when it is actually passed.
                    Mask8.lockBits();

                    ret1 = DllInterface.comparePictureDetailDll(Gray8.data, TemplateGray8.data, Mask8.data, Gray8.width, Gray8.stride, Gray8.height, MinMatch.v,
                                                                Sensitivity.v, Radius.v, TryRadius.v, BlockOrRound.v, 
                                                                pnX, pnY, pfReliability, 1024);
                }
                // The outputs are resized to ret1; for ret1 = 0 they stay empty and the loop does
                // nothing.
                Position = new PointLF[ret1];
                Reliability = new FLOATs();
                Reliability.v = new Single[ret1];
                for (int i = 0; i < ret1; i++)
                {
                    // Integer positions are copied, one per found entry, paired with the score at
                    // the same index.
                    Position[i].x = pnX[i];
                    Position[i].y = pnY[i];
                    Reliability.v[i] = pfReliability[i];
                }
                // Unlocking follows the three flags; a mask unlock is skipped when the reference
                // is null.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);
            }

            // This is the normal completion status.
            return new ReturnMessage();
        }

        /// <summary>
        /// Same checks, buffers and copy-back as comparePictureDetail, but the native search takes
        /// separate horizontal and vertical try radii and an InverseSensative flag in place of
        /// Sensitivity and BlockOrRound. The template must match the source's width and height
        /// (-6), and any mask must match the source (-5), since Gray8's width, stride and height
        /// are passed for all three buffers. Results are read back up to the count the native
        /// return value reports, with a capacity of 1024.
        /// </summary>
        public ReturnMessage comparePictureDetail1(Picture Gray8, Picture TemplateGray8, Picture Mask8, FLOAT MinMatch, INT Radius, INT TryRadiusHer, INT TryRadiusVer,BOOL InverseSensative, out PointLF[] Position, out FLOATs Reliability, BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8, BOOL AutoUnlockMask8)
        {
            // Outputs are empty until the native count is known.
            Position = new PointLF[0];
            Reliability = new FLOATs();

            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input bmp is not 8 bit.", -3);

            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit template inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input template is not 8 bit.", -3);

            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input mask is not 8 bit.", -4);
                if (Mask8.width != Gray8.width || Mask8.height != Gray8.height) return new ReturnMessage("Size of bmp and mask is not equal.", -5);
            }

            // A template of a different size is rejected with -6 before any locking.
            if (TemplateGray8.width != Gray8.width || TemplateGray8.height != Gray8.height) return new ReturnMessage("Size of bmp and template is not equal.", -6);

            try
            {
                // Locking precedes reading any data pointer.
                Gray8.lockBits();
                TemplateGray8.lockBits();
                int ret1 = 0;
                // Each buffer has 1024 entries, and that capacity is passed as nMaxNum.
                Int32[] pnX = new int[1024];
                Int32[] pnY = new int[1024];
                Single[] pfReliability = new Single[1024];
                if (Mask8 == null || Mask8.IsNull())
                {
                    // Arguments follow the native order: MinMatch, Radius, horizontal radius,
                    // vertical radius, then the inverse flag.
                    ret1 = DllInterface.comparePictureDetail1Dll(Gray8.data, TemplateGray8.data, IntPtr.Zero, Gray8.width, Gray8.stride, Gray8.height, MinMatch.v,Radius.v, TryRadiusHer.v,TryRadiusVer.v,InverseSensative.v ,
                                                                pnX, pnY, pfReliability, 1024);

                }
                else
                {
                    // The mask is locked only in this branch.
                    Mask8.lockBits();

                    ret1 = DllInterface.comparePictureDetail1Dll(Gray8.data, TemplateGray8.data, Mask8.data, Gray8.width, Gray8.stride, Gray8.height, MinMatch.v, Radius.v, TryRadiusHer.v, TryRadiusVer.v, InverseSensative.v,
                                                                pnX, pnY, pfReliability, 1024);
                }
                // The outputs are sized to the returned count and filled index by index.
                Position = new PointLF[ret1];
                Reliability = new FLOATs();
                Reliability.v = new Single[ret1];
                for (int i = 0; i < ret1; i++)
                {
                    Position[i].x = pnX[i];
                    Position[i].y = pnY[i];
                    Reliability.v[i] = pfReliability[i];
                }
                // Unlocks follow the flags independently.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);
            }

            // This is the normal completion status.
            return new ReturnMessage();
        }

        // 和函数名反着来,支持超大孔洞的纠正,就是非常非常非常的慢
        public ReturnMessage comparePictureDetailIgnoreIsolatePix(Picture Gray8, Picture TemplateGray8, Picture Mask8, FLOAT MinMatch, INT Sensitivity, INT Radius, INT TryRadius,
                                                  BOOL BlockOrRound, out PointLF[] Position, out FLOATs Reliability,
                                                 BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8, BOOL AutoUnlockMask8)
        {
            // Signature, checks, buffers and result handling are the same as comparePictureDetail;
            // only the native entry point differs.
            Position = new PointLF[0];
            Reliability = new FLOATs();

            if (Gray8 == null || Gray8.IsNull()) return new ReturnMessage("No 8 bit bmp inputed.", -2);
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input bmp is not 8 bit.", -3);

            if (TemplateGray8 == null || TemplateGray8.IsNull()) return new ReturnMessage("No 8 bit template inputed.", -2);
            if (TemplateGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input template is not 8 bit.", -3);

            if (Mask8 != null && !Mask8.IsNull())
            {
                if (Mask8.getPixelFormat() != PixelFormat.Format8bppIndexed) return new ReturnMessage("Input mask is not 8 bit.", -4);
                // The mask is checked against the source image, not the template.
                if (Mask8.width != Gray8.width || Mask8.height != Gray8.height) return new ReturnMessage("Size of bmp and mask is not equal.", -5);
            }

            // The template must match the source's width and height, since one set of dimensions
            // is passed for all buffers.
            if (TemplateGray8.width != Gray8.width || TemplateGray8.height != Gray8.height) return new ReturnMessage("Size of bmp and template is not equal.", -6);

            try
            {
                Gray8.lockBits();
                TemplateGray8.lockBits();
                // The native count goes into ret1, with up to 1024 entries per buffer.
                Int32 ret1 = 0;
                Int32[] pnX = new int[1024];
                Int32[] pnY = new int[1024];
                Single[] pfReliability = new Single[1024];
                if (Mask8 == null || Mask8.IsNull())
                {
                    // With no mask, IntPtr.Zero is passed; the other arguments match
                    // comparePictureDetail one for one.
                    ret1 = DllInterface.comparePictureDetailIgnoreIsolatePixDll(Gray8.data, TemplateGray8.data, IntPtr.Zero, Gray8.width, Gray8.stride, Gray8.height, MinMatch.v,
                                                                Sensitivity.v, Radius.v, TryRadius.v, BlockOrRound.v,
                                                                pnX, pnY, pfReliability, 1024);
                }
                else
                {
                    // The mask is locked before its pointer is read.
                    Mask8.lockBits();

                    ret1 = DllInterface.comparePictureDetailIgnoreIsolatePixDll(Gray8.data, TemplateGray8.data, Mask8.data, Gray8.width, Gray8.stride, Gray8.height, MinMatch.v,
                                                                Sensitivity.v, Radius.v, TryRadius.v, BlockOrRound.v,
                                                                pnX, pnY, pfReliability, 1024);
                }
                // Only the first ret1 entries of each buffer are copied into the outputs.
                Position = new PointLF[ret1];
                Reliability = new FLOATs();
                Reliability.v = new Single[ret1];
                for (int i = 0; i < ret1; i++)
                {
                    Position[i].x = pnX[i];
                    Position[i].y = pnY[i];
                    Reliability.v[i] = pfReliability[i];
                }
                // Each picture is unlocked according to its own flag.
                if (AutoUnlockGray8.v) Gray8.unlockBits();
                if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
                if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
            }
            catch (Exception e)
            {
                // The exception message is returned with code -1.
                return new ReturnMessage(e.Message, -1);
            }

            // This is the normal completion status.
            return new ReturnMessage();
        }
    }
}
