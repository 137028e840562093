/*
 * Wraps a native 8-bit grayscale image library so it can be called on managed Picture objects.
 * Public methods first check their images: present, Format8bppIndexed, and for masks or second
 * images, the same size. They then lock the bitmaps so that Picture.data points at raw pixel rows,
 * and pass that pointer with width, stride and height to one DllInterface entry point. Results are
 * copied back into the DataType wrappers and reported as a ReturnMessage. Validation failures
 * return negative codes before any image is locked. Inside the try blocks, an exception becomes
 * code -1 with its text. The AutoUnlock flags decide whether each image is unlocked afterwards, so
 * the lock state is shared between the caller and these methods.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using SysaLix.AlgorithmLib.DataType;

#pragma warning disable CS3001

namespace SysaLix.AlgorithmLib.Library
{
    /// <summary>
    /// Has no fields of its own, so every call works only on its Picture arguments and on the
    /// DataType wrappers, whose .v member carries the plain value to and from the native layer. An
    /// image left locked by one call, because its AutoUnlock flag was false, can be handed straight
    /// to the next call. The caller must unlock it once the chain of calls is done.
    /// </summary>
    public class Gray8Process
    {
        #region 依赖函数

        /// <summary>
        /// Binds the C runtime memcpy exported by ntdll.dll with the cdecl convention. The byte
        /// count is a 32-bit unsigned value, so one call copies at most 4 GiB.
        /// </summary>
        [DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memcpy(IntPtr dest, IntPtr src, UInt32 _Size);

        /// <summary>
        /// Binds memset the same way. mergeGrays and subtract use it to zero a newly created
        /// destination over stride times height bytes, so the padding at the end of each row is
        /// cleared together with the pixels.
        /// </summary>
        [DllImport("ntdll.dll", EntryPoint = "memset", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memset(IntPtr _Dst, int _Val, UInt32 _Size);

        #endregion

        #region 算法功能

        /// <summary>
        /// 矩形亮区
        /// 输入内容：
        ///     1. 八位灰度图
        ///     2. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage RectangularityBrightArea(Picture gray8, BOOL AutoUnlockGray8)
        {
            // A null reference and a Picture that holds no bitmap are both reported as -2. The
            // format check comes second, so it is only reached for a Picture that has a bitmap.
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            // Only Format8bppIndexed is accepted (-3). The native routines address one byte per
            // pixel and get no pixel-format argument.
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // The native call reads gray8.data only after lockBits. The routine receives that
                // pointer with width, stride and height, changes the pixels in place and returns
                // nothing, so the method's only result is the ReturnMessage.
                gray8.lockBits();
                DllInterface.RectangularityBrightAreaDll(gray8.data, gray8.width, gray8.stride, gray8.height);

                // With AutoUnlockGray8 false, the bitmap stays locked after return, so the same
                // image can be passed on to another call without re-locking. Unlocking is then the
                // caller's job.
                if (AutoUnlockGray8.v)
                { 
                  gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                // An exception from locking or from the native call becomes code -1 carrying the
                // exception text. The unlock above is skipped in that case, because control leaves
                // the try before reaching it.
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 得到图像的直方图
        /// 输入内容：
        ///     1（输入） 8 bit bmp
        /// 输出内容：
        ///     2（输出） 直方图数据
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage getHistogram(Picture gray8, out INTs Hisgogram, BOOL AutoUnlockGray8)
        {
            // The out value is set before validation, so even a -2 or -3 return leaves Hisgogram
            // holding an empty array rather than null.
            Hisgogram = new INTs();
            Hisgogram.v = new int[0];

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // The native routine writes 256 counts, one per gray level, into this managed
                // buffer. Primitive arrays are pinned for the duration of a P/Invoke call, so the
                // native writes land directly in dataTemp.
                int[] dataTemp = new int[256];

                gray8.lockBits();
                DllInterface.getHistogramDll(gray8.data, gray8.width, gray8.stride, gray8.height, dataTemp);

                // Hisgogram.v is replaced with a fresh 256-entry array only after the native call
                // returns. If the call throws, the caller still sees the empty array set at the
                // top.
                Hisgogram.v = new int[256];
                for (int i = 0; i < 256; i++)
                {
                    Hisgogram.v[i] = dataTemp[i];
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }


        /// <summary>
        /// 获取图片直方图头尾亮度
        /// 输入内容：
        ///     1（输入）8位灰度图
        ///     2（输入）8位灰度掩模图（可选）
        ///     3（输入）切除的黑色区域比率
        ///     4（输入）切除的白色区域比率
        ///     5. 自动解锁8位灰度图标志（可选）
        ///     6. 自动解锁掩模8位灰度图标志（可选）
        /// 输出内容：
        ///     1（输出）获取到的开始亮度数值
        ///     2（输出）获取到的结束亮度数值
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage getHistogramEnds(Picture gray8, Picture gray8Mask,
                                              FLOAT BlackCut, FLOAT WhiteCut,
                                              out INT StartBrightness, out INT EndBrightness,
                                              BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            // Both outputs start at 0 and keep that value on any early or failed return, so a 0
            // result is only meaningful together with a success message.
            StartBrightness = (INT)0;
            EndBrightness = (INT)0;

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The mask is optional: null or a Picture without a bitmap means no mask. A present
            // mask is checked for the 8-bit format (-4) and for the image's width and height (-5).
            // The native routine receives no mask dimensions of its own and walks the mask with
            // the image's width, stride and height.
            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                // The native routine writes the two ends through ref parameters into these locals.
                // They reach the INT outputs only after the call has returned without throwing.
                int tempStartBrightness = 0;
                int tempEndBrightness = 0;

                gray8.lockBits();

                // IntPtr.Zero tells the native routine that no mask applies. Otherwise the mask is
                // locked first, so gray8Mask.data is a valid pointer when it is passed.
                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    DllInterface.getHistogramEndsDll(gray8.data, gray8.width, gray8.stride, gray8.height, BlackCut.v, WhiteCut.v,
                                                 ref tempStartBrightness, ref tempEndBrightness, IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.getHistogramEndsDll(gray8.data, gray8.width, gray8.stride, gray8.height, BlackCut.v, WhiteCut.v,
                                                 ref tempStartBrightness, ref tempEndBrightness, gray8Mask.data);
                }

                StartBrightness = (INT)tempStartBrightness;
                EndBrightness = (INT)tempEndBrightness;

                // The image and mask unlock flags are independent, so either one can be left
                // locked for the next call while the other is released.
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 伽玛矫正
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度掩模图（可选）
        ///     3. 开始亮度数值
        ///     4. 结束亮度数值
        ///     5. 伽玛系数
        ///     6. 自动解锁8位灰度图标志（可选）
        ///     7. 自动解锁掩模8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage gammaEx(Picture gray8, Picture gray8Mask,
                                     INT StartBrightness, INT EndBrightness,
                                     FLOAT Gamma,
                                     BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // Same optional-mask rule as getHistogramEnds: a present mask must be 8-bit (-4) and
            // match the image's width and height (-5), because the native routine reads it with
            // the image's layout.
            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // The start and end brightness pair has the same INT form as getHistogramEnds'
                    // outputs, so those results can be passed straight in. The gamma factor
                    // travels as a float, and the pixels are rewritten in place.
                    DllInterface.gammaExDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                         StartBrightness.v, EndBrightness.v, Gamma.v,
                                         IntPtr.Zero);
                }
                else
                {
                    // The mask is locked only on this branch. Without a mask, gray8Mask may be
                    // null and must not be touched.
                    gray8Mask.lockBits();
                    DllInterface.gammaExDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                         StartBrightness.v, EndBrightness.v, Gamma.v,
                                         gray8Mask.data);
                }

                // The unlocks mirror the other masked routines: the image by its own flag, and the
                // mask by its flag when the reference is not null.
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 寻找细节最复杂处
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 区域宽度
        ///     3. 区域高度
        ///     4. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 检测区域左上角点
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage findMaxDetailArea(Picture gray8,
                                               INT AreaWidth, INT AreaHeight,
                                               out PointLF Position,
                                               BOOL AutoUnlockGray8)
        {
            // Position is a default PointLF on every early or failed return. The corner fields are
            // assigned only after the native call succeeds.
            Position = new PointLF();

            if ((null == gray8) || gray8.IsNull())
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

                // These locals receive, through ref parameters, the top-left corner of the
                // AreaWidth by AreaHeight window that the native routine selects. AreaWidth and
                // AreaHeight are not checked against the image size here.
                int tmepStartX = 0;
                int tmepStartY = 0;
                DllInterface.findMaxDetailAreaDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                AreaWidth.v, AreaHeight.v,
                                                ref tmepStartX, ref tmepStartY);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }

                // The integer corner is stored into the PointLF fields after the unlock step. This
                // has no effect on the values, since they are plain ints already copied out of the
                // native call.
                Position.x = tmepStartX;
                Position.y = tmepStartY;
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 寻找平滑区域
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 输出的8位二值化图（与源图像大小相同，八位）
        ///     3. 平滑度
        ///     4. 种子点数组
        ///     5. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 8位二值化图。
        /// 说明：
        ///     根据源图像与寻找到的平滑区域获得二值化图像。
        /// </summary>
        public ReturnMessage findSmoothArea(Picture gray8, out Picture ResultMono8,
                                            INT SmoothDeg, PointLF[] Seeds,
                                            BOOL AutoUnlockGray8)
        {
            // ResultMono8 is always a new Picture. On an early return it holds no bitmap, so
            // callers should test the ReturnMessage before using it.
            ResultMono8 = new Picture();

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // The result bitmap has the source's width and height and the 8-bit indexed
                // format. Only gray8.stride is passed, so the native routine reads the source and
                // writes the result with that one stride.
                ResultMono8.setBitmap(new Bitmap(gray8.width, gray8.height, PixelFormat.Format8bppIndexed));
                gray8.lockBits();
                ResultMono8.lockBits();

                // Seeds are flattened into x,y pairs, each coordinate truncated toward zero: (3.7,
                // 5.2) and (10, 1) become {3, 5, 10, 1}, with a seed count of 2. A null Seeds
                // array throws here inside the try and returns -1.
                int[] seeds = new int[Seeds.Length * 2];

                for (int i = 0; i < Seeds.Length; i++)
                {
                    seeds[i * 2] = (int)Seeds[i].x;
                    seeds[i * 2 + 1] = (int)Seeds[i].y;
                }

                // The result pointer comes first, then the source. The seed count passed is
                // Seeds.Length, not the length of the flattened array, which is twice that.
                DllInterface.findSmoothAreaDll(ResultMono8.data, gray8.data,
                                             gray8.width, gray8.stride, gray8.height,
                                             SmoothDeg.v, seeds, Seeds.Length);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                // The result image is unlocked in every successful run. Only the source's unlock
                // depends on a flag.
                ResultMono8.unlockBits();
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 寻找一样亮的区域
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 输出的8位二值化图（与源图像大小相同，八位）
        ///     3. 亮度误差范围
        ///     4. 种子点数组
        ///     5. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 8位二值化图。
        /// 说明：
        ///     根据源图像与寻找到的一样亮区域获得二值化图像。
        /// </summary>
        public ReturnMessage findSameBrightArea(Picture gray8, out Picture ResultMono8,
                                                INT BrightnessErr, PointLF[] Seeds,
                                                BOOL AutoUnlockGray8)
        {
            ResultMono8 = new Picture();

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // The result is built as in findSmoothArea: same size as the source, 8-bit
                // indexed, and written by the native routine through ResultMono8.data using
                // gray8's stride.
                ResultMono8.setBitmap(new Bitmap(gray8.width, gray8.height, PixelFormat.Format8bppIndexed));
                gray8.lockBits();
                ResultMono8.lockBits();

                // Seeds are flattened exactly as in findSmoothArea, x then y for each seed,
                // truncated. BrightnessErr is passed unchanged as the native brightness tolerance.
                int[] seeds = new int[Seeds.Length * 2];

                for (int i = 0; i < Seeds.Length; i++)
                {
                    seeds[i * 2] = (int)Seeds[i].x;
                    seeds[i * 2 + 1] = (int)Seeds[i].y;
                }

                DllInterface.findSameBrightAreaDll(ResultMono8.data, gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 BrightnessErr.v, seeds, Seeds.Length);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                // As in findSmoothArea, the freshly created result is always unlocked before
                // return, whatever the source's flag says.
                ResultMono8.unlockBits();
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 矫正亮度
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 阈值
        ///     3. 是否增亮白色区域
        ///     4. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage correctBrightness(Picture gray8, INT Threash, BOOL White, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // Threash goes across as an int and White as a one-byte bool. Neither is
                // range-checked here, and the image is corrected in place.
                gray8.lockBits();
                DllInterface.correctBrightnessDll(gray8.data, gray8.width, gray8.stride, gray8.height, Threash.v, White.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }
        /// <summary>
        /// 平滑区亮度矫正
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 替换方式
        ///     3. 亮度值误差范围
        ///     4. 精度参数
        ///     5. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage SmoothAreaBrightnessCorrect(Picture gray8, INT ReplaceType,
                                                         INT Err, INT Acc, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // ReplaceType, Err and Acc are passed unchanged as plain ints. No range is checked
                // on the managed side, so their accepted values are only those the native routine
                // handles.
                gray8.lockBits();
                DllInterface.SmoothAreaBrightnessCorrectDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                     ReplaceType.v, Err.v, Acc.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 替换底部灰度
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 底部灰度的比例
        ///     3. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage bottomGray(Picture gray8, FLOAT BlackCut, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // BlackCut is handed over as a float ratio without range checks. bottomGray and
                // topGray differ only in the native entry point and in which cut they pass.
                gray8.lockBits();
                DllInterface.bottomGrayDll(gray8.data, gray8.width, gray8.stride, gray8.height, BlackCut.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 替换顶部灰度
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 顶部灰度的比例
        ///     3. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage topGray(Picture gray8, FLOAT WhiteCut, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // WhiteCut is passed unchanged as the top-end ratio. The pixels are replaced in
                // place through the locked data pointer.
                gray8.lockBits();
                DllInterface.topGrayDll(gray8.data, gray8.width, gray8.stride, gray8.height, WhiteCut.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 获得掩模图（8位灰度图）
        /// 输入内容：
        ///     1. 8位灰度源图
        ///     2. 输出的掩膜图
        ///     3. 背景亮度数组（与误差数组数量相同）
        ///     4. 与亮度对应的误差范围
        ///     5. 掩模图中区域块的最小面积
        ///     6. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 生成的掩膜图
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage makeMask(Picture gray8, out Picture mask8, INTs BackBrightnesses, INTs Errs,
                                      INT MinAreaSize, BOOL AutoUnlockGray8)
        {
            // mask8 is a fresh Picture even when validation fails, so callers get a non-null
            // object that simply holds no bitmap.
            mask8 = new Picture();
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }


            // The two arrays are parallel: entry i of Errs is the tolerance for background
            // brightness i. Null arrays give -4, different lengths -5 and empty arrays -6. For
            // example, lengths 3 and 2 stop at -5 before the emptiness test is reached.
            if ((null == BackBrightnesses.v) || (null == Errs.v))
            {
                return new ReturnMessage("No Brightness is assigned.", -4);
            }
            if (BackBrightnesses.v.Length != Errs.v.Length)
            {
                return new ReturnMessage("Length of Brightnesses and Errs is not same.", -5);
            }
            if (BackBrightnesses.v.Length == 0)
            {
                return new ReturnMessage("No Brightnesses and Errs inputed.", -6);
            }

            try
            {
                // The mask bitmap is created at the source size and written by the native routine
                // through mask8.data with gray8's stride.
                mask8.setBitmap(new Bitmap(gray8.width, gray8.height, PixelFormat.Format8bppIndexed));
                gray8.lockBits();
                mask8.lockBits();

                // The count passed is BackBrightnesses.v.Length, which the checks above made equal
                // to Errs.v.Length, so the native routine reads the same number of entries from
                // both arrays. MinAreaSize is passed unchanged.
                DllInterface.makeMaskDll(gray8.data, mask8.data, gray8.width, gray8.stride, gray8.height,
                                         BackBrightnesses.v, Errs.v, BackBrightnesses.v.Length,
                                         MinAreaSize.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                // mask8 is unlocked before return in every successful run. Only the source's
                // unlock follows AutoUnlockGray8.
                mask8.unlockBits();
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }


        /// <summary>
        /// 进行暗角矫正
        /// 输入内容：
        ///     1. 目标8位灰度图
        ///     2. 水平方向矫正标志
        ///     3. 垂直方向矫正标志
        ///     4. 暗角矫正信息
        ///     5. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage DarkenCorrectProcess(Picture gray8, BOOL Her, BOOL Ver, FLOATs CorrectInfo,
                                                  BOOL AutoUnlockGray8)
        {
            // CorrectInfo is validated before the image. It needs at least 13 values, the length
            // DarkenCorrectGetInfo allocates, and element 2 must be at least 1. Either failure
            // gives -4, so an empty array from a failed DarkenCorrectGetInfo is rejected here.
            if ((CorrectInfo.v.Length < 13) || (CorrectInfo.v[2] < 1))
            {
                return new ReturnMessage("CorrectInfo is not valid.", -4);
            }
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No dest 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input dest bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();
                // Her and Ver select the horizontal and vertical correction. The whole CorrectInfo
                // array goes to the native routine as a pinned float pointer, and the image is
                // corrected in place.
                DllInterface.doDarkenCorrectDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                             Her.v, Ver.v, CorrectInfo.v);


                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// Computes the correction data that DarkenCorrectProcess consumes. It allocates a 13-float
        /// array, lets the native routine fill it from the image, Her, Ver and IgnoreCornerDis, and
        /// hands it back through CorrectInfo. On an early return CorrectInfo.v is an empty array,
        /// which DarkenCorrectProcess rejects with -4.
        /// </summary>
        public ReturnMessage DarkenCorrectGetInfo(Picture gray8, BOOL Her, BOOL Ver,
                                                  INT IgnoreCornerDis, out FLOATs CorrectInfo, BOOL AutoUnlockGray8)
        {
            CorrectInfo = new FLOATs();
            CorrectInfo.v = new float[0];

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No dest 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input dest bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();
                // The array is allocated before the native call, which writes into it. If that
                // call throws, CorrectInfo already holds 13 entries while the method returns -1.
                CorrectInfo.v =new float[13];
                DllInterface.getDarkenCorrectInfoDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                   Her.v, Ver.v, IgnoreCornerDis.v, CorrectInfo.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 获取像素值
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 获取的位置点
        /// 输出内容：
        ///     1. 该点的亮度值
        /// </summary>
        public ReturnMessage getPixVal(Picture gray8, PointLF Position, out INT PixVal)
        {
            // PixVal starts as a default INT and is set only when the position is inside the
            // image.
            PixVal = new INT();
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No dest 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input dest bmp is not 8 bit.", -3);
            }

            // Coordinates are truncated toward zero before the bounds test. So x = -0.5 becomes 0
            // and passes, and x = width - 0.5 becomes width - 1. Out-of-range positions give -1,
            // the same code that other methods use for exceptions.
            int x = (int)Position.x;
            int y = (int)Position.y;
            if ((x < 0) || (x >= gray8.width) ||
                (y < 0) || (y >= gray8.height))
            {
                return new ReturnMessage("The position is out of bmp.", -1);
            }

            // Reads through the Bitmap rather than through lockBits and data, and outside any try
            // block, so an exception from GetPixel reaches the caller directly. For an indexed
            // bitmap GetPixel returns the palette color, so R equals the stored index only when
            // entry i of the palette is (i, i, i).
            Color pixtemp = gray8.getBitmap().GetPixel(x, y);
            PixVal.v = pixtemp.R;

            return new ReturnMessage();
        }

        /// <summary>
        /// 亮度结合（源和目标是单通道8位灰度图）
        /// 输入内容：
        ///     1. 目标8位灰度图
        ///     2. 源8位灰度图
        ///     3. 源图像叠加到目标图像上的权重
        ///     4. 自动解锁DstGray8图标志（可选）
        ///     5. 自动解锁SrcGray8图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     将源图像按权重叠加到目标图像上。
        /// </summary>
        public ReturnMessage merge(Picture DstGray8, Picture SrcGray8, FLOAT SrcWeight,
                                   BOOL AutoUnlockDstgray8, BOOL AutoUnlockSrcgray8)
        {
            // Sources are checked before the destination and both failures share codes -2 and -3,
            // so only the message text tells which image failed. Sizes must match (-4) because one
            // width, stride and height describes both buffers.
            if ((null == SrcGray8) || SrcGray8.IsNull())
            {
                return new ReturnMessage("No source 8 bit bmp inputed.", -2);
            }
            if ((null == DstGray8) || DstGray8.IsNull())
            {
                return new ReturnMessage("No dest 8 bit bmp inputed.", -2);
            }
            if (SrcGray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input source bmp is not 8 bit.", -3);
            }
            if (DstGray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input dest bmp is not 8 bit.", -3);
            }

            if ((DstGray8.width != SrcGray8.width) ||
                (DstGray8.height != SrcGray8.height))
            {
                return new ReturnMessage("Input source and dest size must be same.", -4);
            }

            try
            {
                // Both images are locked before the call. The native routine blends SrcGray8 into
                // DstGray8 in place with weight SrcWeight, using the source's width, stride and
                // height for both buffers.
                DstGray8.lockBits();
                SrcGray8.lockBits();
                DllInterface.mergeDll(DstGray8.data, SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height, SrcWeight.v);

                // The two unlock flags are independent, so the destination can stay locked for
                // further merges while the source is released, or the other way round.
                if (AutoUnlockDstgray8.v)
                {
                    DstGray8.unlockBits();
                }
                if (AutoUnlockSrcgray8.v)
                {
                    SrcGray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 拓展亮度结合算法（源和目标是单通道8位灰度图）
        /// 输入内容；
        ///     1. 目标8位灰度图
        ///     2. 源8位灰度图
        ///     3. 两灰度图的合成方式
        ///     4. 自动解锁DstGray8图标志（可选）
        ///     5. 自动解锁SrcGray8图标志（可选）
        /// 输出内容；
        ///     1. 无。
        /// 说明：
        ///     按合成方式将源图像合并到目标图像上。
        /// </summary>
        public ReturnMessage mergeExt(Picture DstGray8, Picture SrcGray8, INT MergeType,
                                      BOOL AutoUnlockDstgray8, BOOL AutoUnlockSrcgray8)
        {
            // Validation is the same as in merge, including the shared codes for source and
            // destination.
            if ((null == SrcGray8) || SrcGray8.IsNull())
            {
                return new ReturnMessage("No source 8 bit bmp inputed.", -2);
            }
            if ((null == DstGray8) || DstGray8.IsNull())
            {
                return new ReturnMessage("No dest 8 bit bmp inputed.", -2);
            }
            if (SrcGray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input source bmp is not 8 bit.", -3);
            }
            if (DstGray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input dest bmp is not 8 bit.", -3);
            }

            if ((DstGray8.width != SrcGray8.width) ||
                (DstGray8.height != SrcGray8.height))
            {
                return new ReturnMessage("Input source and dest size must be same.", -4);
            }

            try
            {
                DstGray8.lockBits();
                SrcGray8.lockBits();

                // Only the last argument changes compared with merge: the integer MergeType
                // replaces the float weight and is passed unchanged. mergeGrays refers to this
                // method for its meaning.
                DllInterface.mergeExtDll(DstGray8.data, SrcGray8.data, SrcGray8.width, SrcGray8.stride, SrcGray8.height, MergeType.v);

                if (AutoUnlockDstgray8.v)
                {
                    DstGray8.unlockBits();
                }
                if (AutoUnlockSrcgray8.v)
                {
                    SrcGray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 任意数量的多张的源8位灰度图亮度相结合算法
        /// 输入内容：
        ///     1. 目标8位灰度图（如果为NULL，则重新初始化一个和源图像大小相同的新图像）
        ///     2. 源8位灰度图
        ///     3. 合并方式
        ///     4. 自动解锁DstGray8图标志（可选）
        ///     5. 自动解锁SrcGray8图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     合并方式见mergeExt函数。
        /// </summary>
        public ReturnMessage mergeGrays(ref Picture DstGray8, Picture[] SrcGray8s,
                                        INT MergeType,
                                        BOOL AutoUnlockDstgray8, BOOL AutoUnlockSrcgray8)
        {
            // An empty source array returns -2 before anything else is looked at.
            if (SrcGray8s.Length == 0)
            {
                return new ReturnMessage("No source 8 bit bmp inputed.", -2);
            }
            // Every source must be 8-bit (-3) and the same size as the first (-4). For i = 0 the
            // first element is compared with itself, which always passes.
            for (int i = 0; i < SrcGray8s.Length; i++)
            {
                if (SrcGray8s[i].getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input source bmps is not 8 bit.", -3);
                }

                if ((SrcGray8s[0].width != SrcGray8s[i].width) ||
                    (SrcGray8s[0].height != SrcGray8s[i].height))
                {
                    return new ReturnMessage("Input source bmps size must be same.", -4);
                }
            }

            // DstGray8 is passed by ref, so a null destination is replaced with a new Picture that
            // the caller receives.
            if (null == DstGray8)
            {
                DstGray8 = new Picture();
            }

            // An existing destination is kept only if it is 8-bit and exactly the size of the
            // sources. Otherwise its bitmap is destroyed and rebuilt below. For example, 640x480
            // sources with a 320x240 destination lead to a new 640x480 bitmap.
            if (!DstGray8.IsNull() && ((DstGray8.getPixelFormat() != PixelFormat.Format8bppIndexed) ||
                                       (DstGray8.width != SrcGray8s[0].width) ||
                                       (DstGray8.height != SrcGray8s[0].height)))
            {
                DstGray8.destroyBmp();
            }

            if (DstGray8.IsNull())
            {
                // A new destination gets a 256-entry palette in which entry j is the gray (j, j,
                // j), so each stored byte shows as that gray level.
                DstGray8.setBitmap(new Bitmap(SrcGray8s[0].width, SrcGray8s[0].height, PixelFormat.Format8bppIndexed));

                // Bitmap.Palette returns a copy, so the edited palette has to be assigned back to
                // the bitmap before it takes effect.
                ColorPalette grayPal = DstGray8.getBitmap().Palette;
                for (int j = 0; j < grayPal.Entries.Length; j++)
                {
                    grayPal.Entries[j] = Color.FromArgb(j, j, j);
                }
                DstGray8.getBitmap().Palette = grayPal;

                DstGray8.lockBits();
                // Clears stride times height bytes, padding included. For a 101-pixel-wide image
                // the stride is 104, so 104 * height bytes are zeroed.
                memset(DstGray8.data, 0, (uint)(DstGray8.stride * DstGray8.height));
            }

            try
            {
                // The destination and every source are locked before the pointer array is built.
                // Each IntPtr taken from data is meaningful only while its image stays locked
                // through the native call.
                DstGray8.lockBits();
                IntPtr[] chSrcGray8s = new IntPtr[SrcGray8s.Length];
                for (int i = 0; i < SrcGray8s.Length; i++)
                {
                    SrcGray8s[i].lockBits();
                    chSrcGray8s[i] = SrcGray8s[i].data;
                }
                // The routine receives the source pointer array and its length, and it uses the
                // destination's width, stride and height for every buffer. The size checks above
                // made all of their dimensions equal.
                DllInterface.mergeGraysDll(DstGray8.data, chSrcGray8s, chSrcGray8s.Length,
                                        DstGray8.width, DstGray8.stride, DstGray8.height,
                                        MergeType.v);


                if (AutoUnlockDstgray8.v)
                {
                    DstGray8.unlockBits();
                }
                // AutoUnlockSrcgray8 applies to all sources at once. With it false, every source
                // is left locked.
                if (AutoUnlockSrcgray8.v)
                {
                    for (int i = 0; i < SrcGray8s.Length; i++)
                    {
                        SrcGray8s[i].unlockBits();
                    }
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 克隆
        /// 输入内容：
        ///     1. 8位灰度图
        /// 输出内容：
        ///     1. 克隆成的图像。
        /// 说明：
        ///     将源8位灰度图克隆，克隆成的图像存于gray8New中。
        /// </summary>
        public ReturnMessage clone(Picture gray8, out Picture gray8New)
        {
            // gray8New is a fresh Picture on every path. It gets a bitmap only when the source
            // passes both checks and Clone succeeds.
            gray8New = new Picture();
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // Bitmap.Clone returns object, hence the cast. The source is neither locked nor
                // unlocked here, so its lock state is left as the caller had it.
                gray8New.setBitmap( (Bitmap)(gray8.getBitmap().Clone()) );
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 获得各区域质心
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位掩模图（可选）
        ///     3. 区域数组
        ///     4. 自动解锁8位灰度图标志（可选）
        ///     5. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 质心坐标。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage getBarycenters(Picture gray8, Picture gray8Mask,
                                            out PointLF[] Berycenters, 
                                            Rect[] Rects,
                                            BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            // Berycenters is an empty array unless the native call succeeds and the results are
            // copied.
            Berycenters = new PointLF[0];

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The optional mask follows the same rules as elsewhere: 8-bit (-4) and the image's
            // size (-5) when present.
            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                // Each Rect becomes four ints, x, y, width, height, each truncated toward zero.
                // For example, Rects (2,3,10,20) and (0,0,5,5) give intBox {2,3,10,20, 0,0,5,5}
                // with a rect count of 2. A null Rects throws here inside the try and returns -1.
                int[] intBox = new int[Rects.Length * 4];
                for (int i = 0; i < Rects.Length; i++)
                {
                    intBox[i * 4] = (int)Rects[i].x;
                    intBox[i * 4 + 1] = (int)Rects[i].y;
                    intBox[i * 4 + 2] = (int)Rects[i].width;
                    intBox[i * 4 + 3] = (int)Rects[i].height;
                }
                // The native routine writes one x,y pair per rect, so rect i's centroid lands at
                // indexes 2i and 2i+1.
                float[] floatCenters = new float[Rects.Length * 2];
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    DllInterface.countBarycentersDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 floatCenters, intBox, Rects.Length, IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.countBarycentersDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 floatCenters, intBox, Rects.Length, gray8Mask.data);
                }

                // A new array of Rects.Length points is filled after the call: element i takes
                // floatCenters[2i] as x and floatCenters[2i+1] as y.
                Berycenters = new PointLF[Rects.Length];
                for (int i = 0; i < Rects.Length; i++)
                {
                    Berycenters[i].x = floatCenters[i * 2];
                    Berycenters[i].y = floatCenters[i * 2 + 1];
                }

                // The unlocks follow the usual pattern and run only after the results have been
                // copied out of the native buffers.
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 获取各区域亮度
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位掩模图（可选）
        ///     3. 区域数组
        ///     4. 是否求平均亮度
        ///     5. 阈值
        ///     6. 自动解锁8位灰度图标志（可选）
        ///     7. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 各区域亮度
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage getBrightnesses(Picture gray8, Picture gray8Mask,
                                            out FLOATs Brightness,
                                            Rect[] Rects,
                                            BOOL Average, INT Thresh,
                                            BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            // Brightness is a new FLOATs on every path. Its array is filled only after a
            // successful native call.
            Brightness = new FLOATs();

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                // Rects are packed four ints each, as in getBarycenters. Here the native routine
                // writes one float per rect instead of a pair.
                int[] intBox = new int[Rects.Length * 4];
                for (int i = 0; i < Rects.Length; i++)
                {
                    intBox[i * 4] = (int)Rects[i].x;
                    intBox[i * 4 + 1] = (int)Rects[i].y;
                    intBox[i * 4 + 2] = (int)Rects[i].width;
                    intBox[i * 4 + 3] = (int)Rects[i].height;
                }
                float[] floatBrightness = new float[Rects.Length];
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // Average goes across as a one-byte bool and Thresh as an int, both unchanged.
                    // IntPtr.Zero stands for no mask.
                    DllInterface.countBrightnessesDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 floatBrightness, intBox, Rects.Length, 
                                                 Average.v,
                                                 Thresh.v, 
                                                 IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.countBrightnessesDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 floatBrightness, intBox, Rects.Length, 
                                                 Average.v, 
                                                 Thresh.v,
                                                 gray8Mask.data);
                }

                // The results are copied element by element into a fresh array of Rects.Length
                // floats, so the caller never holds the native buffer itself.
                Brightness.v = new float[Rects.Length];
                for (int i = 0; i < Rects.Length; i++)
                {
                    Brightness.v[i] = floatBrightness[i];
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 灰度偏差投影
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 输出的投影数组
        ///     3. 为TRUE时按宽度方向输出，否则按高度方向输出
        ///     4. 分段长度
        ///     5. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 投影结果数值的数组
        /// </summary>
        public ReturnMessage projectGrayDeviation(Picture gray8, out FLOATs Result,
                                                   BOOL Her, INT SegLen,
                                                   BOOL AutoUnlockGray8)
        {
            // Result holds an empty array on any early return, so callers can read its length
            // without a null check.
            Result = new FLOATs();
            Result.v = new float[0];

            if ((null == gray8) || gray8.IsNull())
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

                // The output length follows the direction: Her true gives one value per column
                // (gray8.width entries), and false gives one per row (gray8.height). A 640x480
                // image gives 640 or 480 floats.
                if (Her.v)
                {
                    Result.v = new float[gray8.width];
                }
                else
                {
                    Result.v = new float[gray8.height];
                }

                // Result.v is allocated before the call and filled by the native routine through
                // the pinned array. SegLen is passed unchanged as the segment length.
                DllInterface.projectGrayDeviationDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                   Result.v, Her.v, SegLen.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 投影
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 输出的投影数组
        ///     3. 为TRUE时按宽度方向输出，否则按高度方向输出
        ///     4. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 投影中的数值
        /// </summary>
        public ReturnMessage project(Picture gray8, out FLOATs Result,
                                     BOOL Her, BOOL AutoUnlockGray8)
        {
            Result = new FLOATs();
            Result.v = new float[0];

            if ((null == gray8) || gray8.IsNull())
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

                // The output array is sized by direction exactly as in projectGrayDeviation.
                if (Her.v)
                {
                    Result.v = new float[gray8.width];
                }
                else
                {
                    Result.v = new float[gray8.height];
                }

                // The native routine fills one float per column or row. It takes no segment
                // length, which is the only argument difference from projectGrayDeviation.
                DllInterface.projectDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                     Result.v, Her.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }


        /// <summary>
        /// 取样亮度（获取各采样点周围小矩形的亮度）
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 采样点
        ///     3. 采样方式
        ///     4. 采样框半宽
        ///     5. 采样框半高
        ///     6. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 亮度值数组
        /// </summary>
        public ReturnMessage sampleBrightness(Picture gray8, PointLF[] SamplePosition,
                                              out FLOATs Brightness,
                                              INT SampleType, INT HalfBoxWidth, INT HalBoxHeight,
                                              BOOL AutoUnlockGray8)
        {
            Brightness = new FLOATs();
            Brightness.v = new float[0];

            if ((null == gray8) || gray8.IsNull())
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

                // Sample positions are split into parallel x and y int arrays, truncated toward
                // zero: (12.9, 4.1) becomes posX 12 and posY 4. A null SamplePosition throws
                // inside the try and returns -1.
                int[] posX = new int[SamplePosition.Length];
                int[] posY = new int[SamplePosition.Length];
                for (int i = 0; i < SamplePosition.Length; i++)
                {
                    posX[i] = (int)(SamplePosition[i].x);
                    posY[i] = (int)(SamplePosition[i].y);
                }

                // One brightness per position is written into this array by the native routine.
                // Its length, the number of positions, is also passed as the count.
                Brightness.v = new float[SamplePosition.Length];

                // SampleType, HalfBoxWidth and HalBoxHeight pass through unchanged. The boxes are
                // not checked against the image borders on the managed side.
                DllInterface.sampleBrightnessDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                              posX, posY, Brightness.v, SamplePosition.Length,
                                              SampleType.v, HalfBoxWidth.v, HalBoxHeight.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 计算均值
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位掩模图（可选）
        ///     3. 自动解锁8位灰度图标志（可选）
        ///     4. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 均值结果
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage getAverageBrightness(Picture gray8, Picture gray8Mask, out INT Brightness,
                                                  BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            // Brightness is 0 on any early or failed return. Callers can tell that apart from a
            // real average of 0 only through the ReturnMessage.
            Brightness = new INT();
            Brightness.v = 0;

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // The native routine returns the result directly as an int. IntPtr.Zero means
                    // no mask.
                    Brightness.v = DllInterface.getAverageBrightnessDll(gray8.data, gray8.width, gray8.stride, gray8.height, IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    Brightness.v = DllInterface.getAverageBrightnessDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 计算差
        /// 输入内容：
        ///     1. 目标8位灰度图（为空或大小不符时重新创建）
        ///     2. 8位灰度图源1
        ///     3. 8位灰度图源2
        ///     4. 8位灰度图掩模图（可选）
        ///     5. 是否进行绝对值处理
        ///     6. 自动解锁Dst8位灰度图标志（可选）
        ///     7. 自动解锁Src1 8位灰度图标志（可选）
        ///     8. 自动解锁Src2 8位灰度图标志（可选）
        ///     9. 自动解锁掩模8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 差值图。
        /// </summary>
        public ReturnMessage subtract(ref Picture gray8Dst, Picture gray8Src1, Picture gray8Src2,
                                       Picture gray8Mask, BOOL Abs,
                                       BOOL AutoUnlockGray8Dst, BOOL AutoUnlockGray8Src1, BOOL AutoUnlockGray8Src2, BOOL AutoUnlockMask8)
        {
            // Each source must be present and 8-bit. The mask is compared only with Src1, and
            // Src2's size must match Src1's. The native call uses the destination's
            // width, stride and height for all the buffers.
            if ((null == gray8Src1) || gray8Src1.IsNull())
            {
                return new ReturnMessage("No 8 bit source1 bmp inputed.", -2);
            }
            if (gray8Src1.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input source1 bmp is not 8 bit.", -3);
            }

            if ((null == gray8Src2) || gray8Src2.IsNull())
            {
                return new ReturnMessage("No 8 bit source2 bmp inputed.", -2);
            }
            if (gray8Src2.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input source2 bmp is not 8 bit.", -3);
            }
            // Src2 must match Src1's width and height (-5), so that both sources can be read with
            // one layout.
            if ((gray8Src2.width != gray8Src1.width) ||
                (gray8Src2.height != gray8Src1.height))
            {
                return new ReturnMessage("Size of source1 and source2 bmp is not equal.", -5);
            }

            // A present mask is compared only with Src1, which the previous check already tied to
            // Src2.
            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8Src1.width) ||
                    (gray8Mask.height != gray8Src1.height))
                {
                    return new ReturnMessage("Size of source bmp and mask is not equal.", -5);
                }
            }

            try
            {
                // An existing destination is kept only when it has Src1's size and the 8-bit
                // format. Otherwise its bitmap is destroyed and recreated, so the caller's Picture
                // object may end up holding a new bitmap.
                if (null == gray8Dst)
                {
                    gray8Dst = new Picture();
                }
                if (!gray8Dst.IsNull())
                {
                    if ((gray8Dst.width != gray8Src1.width) ||
                        (gray8Dst.height != gray8Src1.height) ||
                        (gray8Dst.getPixelFormat() != PixelFormat.Format8bppIndexed))
                    {
                        gray8Dst.destroyBmp();
                    }
                }

                if (gray8Dst.IsNull())
                {
                    // A recreated destination gets the gray palette, entry j being (j, j, j), and
                    // its pixels are zeroed as in mergeGrays.
                    gray8Dst.setBitmap(new Bitmap(gray8Src1.width, gray8Src1.height, PixelFormat.Format8bppIndexed));

                    ColorPalette grayPal = gray8Dst.getBitmap().Palette;
                    for (int j = 0; j < grayPal.Entries.Length; j++)
                    {
                        grayPal.Entries[j] = Color.FromArgb(j, j, j);
                    }
                    gray8Dst.getBitmap().Palette = grayPal;

                    gray8Dst.lockBits();
                    memset(gray8Dst.data, 0, (uint)(gray8Dst.stride * gray8Dst.height));
                }

                // All three images are locked before any pointer is passed. The mask is locked
                // too, when present, just before its call.
                gray8Src1.lockBits();
                gray8Src2.lockBits();
                gray8Dst.lockBits();
                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // Abs goes across as a one-byte bool. IntPtr.Zero means the subtraction runs
                    // without a mask.
                    DllInterface.subtractDll(gray8Dst.data, gray8Src1.data, gray8Src2.data,
                                           gray8Dst.width, gray8Dst.stride, gray8Dst.height,
                                           Abs.v, IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.subtractDll(gray8Dst.data, gray8Src1.data, gray8Src2.data,
                                           gray8Dst.width, gray8Dst.stride, gray8Dst.height,
                                           Abs.v, gray8Mask.data);
                }

                // Each of the four images has its own unlock flag, checked in the order
                // destination, Src1, Src2, mask.
                if (AutoUnlockGray8Dst.v)
                {
                    gray8Dst.unlockBits();
                }

                if (AutoUnlockGray8Src1.v)
                {
                    gray8Src1.unlockBits();
                }
                if (AutoUnlockGray8Src2.v)
                {
                    gray8Src2.unlockBits();
                }

                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 调节反差度
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图（可选）
        ///     3. 增益（ratio）
        ///     4. 自动解锁8位灰度图标志（可选）
        ///     5. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage adjustContrast(Picture gray8, Picture gray8Mask, FLOAT Ratio,
                                            BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                // The image is locked first. With a mask, the mask is locked too and its pointer
                // replaces IntPtr.Zero.
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // Ratio passes unchanged as a float gain. No bound is checked here, and the
                    // pixels are changed in place.
                    DllInterface.adjustContrastDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                Ratio.v,
                                                IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.adjustContrastDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                Ratio.v,
                                                gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 扩展调节反差度
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图（可选）
        ///     3. 增益
        ///     4. 反差亮度开始
        ///     5. 反差亮度结束
        ///     6. 自动解锁8位灰度图标志（可选）
        ///     7. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage adjustContrastExt(Picture gray8, Picture gray8Mask, FLOAT Ratio, INT StartBrightness, INT EndBrightness,
                                            BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // Adds a start and end brightness to adjustContrast's arguments, passed
                    // unchanged as ints. No ordering between them is checked here, so start above
                    // end reaches the native routine as given.
                    DllInterface.adjustContrastExtDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                   Ratio.v,
                                                   StartBrightness.v, EndBrightness.v,
                                                   IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.adjustContrastExtDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                   Ratio.v,
                                                   StartBrightness.v, EndBrightness.v,
                                                   gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }
    

        /// <summary>
        /// 获取质心
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位掩模图（可选）
        ///     3. 自动解锁8位灰度图标志（可选）
        ///     4. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 质心坐标。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage getBarycenter(Picture gray8, Picture gray8Mask, out PointLF Barycenter,
                                           BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            // Barycenter stays a default PointLF on every early or failed return.
            Barycenter = new PointLF();

            #region 检查

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            #endregion

            try
            {
                gray8.lockBits();

                // The centroid comes back through ref floats and is stored as Barycenter's x and y
                // only after the native call returns.
                float tempX = 0;
                float tempY = 0;
                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    DllInterface.countBarycenterDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 ref tempX, ref tempY, IntPtr.Zero);

                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.countBarycenterDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                 ref tempX, ref tempY, gray8Mask.data);
                }

                Barycenter.x = tempX;
                Barycenter.y = tempY;

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 增强图象
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 半径数值
        ///     3. 增益（ratio）
        ///     4. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage enlargeGray(Picture gray8, INT Radius, FLOAT Ratio, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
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
                // Radius and Ratio pass through unchanged. enlargeGray1 makes the same kind of
                // call without the radius.
                DllInterface.enlargeGrayDll(gray8.data, gray8.width, gray8.stride, gray8.height, Radius.v, Ratio.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 增强图象(第1种)(无区域半径参数)
        /// </summary>
        /// <param name="gray8"></param>
        /// <returns></returns>
        public ReturnMessage enlargeGray1(Picture gray8, FLOAT Ratio, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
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

                // Only Ratio reaches the native routine besides the image layout, and the image is
                // enhanced in place.
                DllInterface.enlargeGray1Dll(gray8.data, gray8.width, gray8.stride, gray8.height, Ratio.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }


        /// <summary>
        /// Returns a threshold computed by the native getOSTU routine from the image, with the mask
        /// pointer when a mask is given. Thresh stays 0 on early or failed returns. Validation and
        /// locking follow the same optional-mask pattern as getAverageBrightness.
        /// </summary>
        public ReturnMessage getOSTU(Picture gray8, Picture gray8Mask, out INT Thresh,
                                      BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            Thresh = new INT();
            Thresh.v = 0;

            #region 检查

            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            #endregion

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // The threshold is the native routine's int return value, stored straight into
                    // Thresh.v.
                    Thresh.v = DllInterface.getOSTUDll(gray8.data, gray8.width, gray8.stride, gray8.height, IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    Thresh.v = DllInterface.getOSTUDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                    gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 获得清晰度
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 缩小的分辨率
        ///     3. 去噪点区域半径
        ///     4. 去噪点误差范围
        ///     5. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 清晰度数值
        /// </summary>
        public ReturnMessage getClarity(Picture gray8, INT ZoomOutDeg,
                                        INT CleanRadius, INT CleanErr,
                                        out FLOAT Clarity,
                                        BOOL AutoUnlockGray8)
        {
            // Clarity stays 0 on failure. A successful call overwrites it with the native float
            // result.
            Clarity = new FLOAT();
            Clarity.v = 0;

            if ((null == gray8) || gray8.IsNull())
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

                // ZoomOutDeg, CleanRadius and CleanErr pass unchanged. The image is only read
                // here, but it is still locked so the native routine gets a data pointer.
                Clarity.v = DllInterface.getClarityDll(gray8.data, gray8.width, gray8.stride, gray8.height, ZoomOutDeg.v, 
                                                       CleanRadius.v, CleanErr.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 伽玛矫正
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度掩模图（可选）
        ///     3. 伽玛系数
        ///     4. 自动解锁8位灰度图标志（可选）
        ///     5. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage gamma(Picture gray8, Picture gray8Mask,
                                   FLOAT Gamma,
                                   BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // Same masked-call pattern as gammaEx, but the gamma factor is the only tuning
                    // value: no start and end brightness are passed.
                    DllInterface.gammaDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                       Gamma.v,
                                       IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.gammaDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                       Gamma.v,
                                       gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// Same checks, locking and unlocking as gamma. Only the native entry point differs, and it
        /// receives the same gamma factor and optional mask.
        /// </summary>
        public ReturnMessage bigamma(Picture gray8, Picture gray8Mask,
                                     FLOAT Gamma,
                                     BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    DllInterface.bigammaDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                         Gamma.v,
                                         IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.bigammaDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                         Gamma.v,
                                         gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 亮度调整
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图（可选）
        ///     3. 亮度偏移量
        ///     4. 自动解锁8位灰度图标志（可选）
        ///     5. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage adjustBrightness(Picture gray8, Picture gray8Mask,
                                              INT BrightAdjust,
                                              BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // BrightAdjust is the offset, passed as an int. No limit on it is enforced
                    // here.
                    DllInterface.adjustBrightnessDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                               BrightAdjust.v,
                                               IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.adjustBrightnessDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                               BrightAdjust.v,
                                               gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将8位灰度图二值化
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图（可选）
        ///     3. 开始亮度阈值（下界）
        ///     4. 结束亮度阈值（上界）
        ///     5. 是否反色
        ///     6. 自动解锁8位灰度图标志（可选）
        ///     7. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage Gray2Mono(Picture gray8, Picture gray8Mask,
                                       INT StartThreshold, INT EndThreshold,
                                       BOOL Inverse,
                                       BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // The threshold pair and Inverse pass unchanged. The result overwrites the
                    // image in place rather than going to a separate output.
                    DllInterface.Gray2MonoDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                        StartThreshold.v, EndThreshold.v,
                                        Inverse.v,
                                        IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.Gray2MonoDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                        StartThreshold.v, EndThreshold.v,
                                        Inverse.v,
                                        gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }


        /// <summary>
        /// 将8位灰度图按比例二值化
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图（可选）
        ///     3. 黑色比例
        ///     4. 是否反色
        ///     5. 自动解锁8位灰度图标志（可选）
        ///     6. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage Gray2MonoRatio(Picture gray8, Picture gray8Mask,
                                            FLOAT BlackRatio,
                                            BOOL Inverse,
                                            BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // BlackRatio replaces Gray2Mono's explicit thresholds, and the image is
                    // rewritten in place as there.
                    DllInterface.Gray2MonoRatioDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                BlackRatio.v,
                                                Inverse.v,
                                                IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.Gray2MonoRatioDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                BlackRatio.v,
                                                Inverse.v,
                                                gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将灰度图按最大细节二值化
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图（可选）
        ///     3. 是否反色
        ///     4. 自动解锁8位灰度图标志（可选）
        ///     5. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage Gray2MonoMaxDetail(Picture gray8, Picture gray8Mask,
                                                BOOL Inverse,
                                                BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // Takes no threshold at all: only Inverse and the optional mask reach the
                    // native routine.
                    DllInterface.Gray2MonoMaxDetailDll(gray8.data, gray8.width, gray8.stride, gray8.height, Inverse.v, IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.Gray2MonoMaxDetailDll(gray8.data, gray8.width, gray8.stride, gray8.height, Inverse.v, gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 直方图拉伸
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图（可选）
        ///     3. 黑色切除比率
        ///     4. 白色切除比率
        ///     5. 自动解锁8位灰度图标志（可选）
        ///     6. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage fitHistogram(Picture gray8, Picture gray8Mask, FLOAT BlackCut, FLOAT WhiteCut,
                                          BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    // BlackCut and WhiteCut are the same kind of ratios that getHistogramEnds
                    // takes. Here the native routine stretches the pixels in place instead of
                    // returning the ends.
                    DllInterface.fitHistogramDll(gray8.data, gray8.width, gray8.stride, gray8.height, BlackCut.v, WhiteCut.v, IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();
                    DllInterface.fitHistogramDll(gray8.data, gray8.width, gray8.stride, gray8.height, BlackCut.v, WhiteCut.v, gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// In fitHistogramFromArea the mask is required, not optional. An absent mask returns -2
        /// and a wrong format returns -3, which reuses the codes used for the main image. As in
        /// the other masked routines, the mask's size must match the image here.
        /// </summary>
        public ReturnMessage fitHistogramFromArea(Picture gray8, Picture gray8Mask, FLOAT BlackCut, FLOAT WhiteCut,
                                                 BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The mask is mandatory here. The format error reuses -3 and the size error is -4,
            // unlike the optional-mask methods, which use -4 and -5.
            if ((null == gray8Mask) || gray8Mask.IsNull())
            {
                return new ReturnMessage("No 8 bit mask inputed.", -2);
            }
            if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input mask is not 8 bit.", -3);
            }
            if ((gray8.width != gray8Mask.width) ||
               (gray8.height != gray8Mask.height))
            {
                return new ReturnMessage("Gray and mask bmp must be same size.", -4);
            }

            try
            {
                gray8.lockBits();
                // Both images are locked together because the mask is always used.
                gray8Mask.lockBits();

                // The mask pointer is the second argument, ahead of the dimensions, unlike
                // fitHistogram's trailing mask pointer.
                DllInterface.fitHistogramFromAreaDll(gray8.data, gray8Mask.data, gray8.width, gray8.stride, gray8.height, BlackCut.v, WhiteCut.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将8位灰度图像以3的倍数缩放
        /// 输入内容：
        ///     1. 输入的8位灰度图
        ///     2. 目标图像的宽
        ///     3. 目标图像的高
        ///     4. 输出的8位灰度图（为空或大小不符时重新创建）
        ///     5. 自动解锁SrcGray8图标志（可选）
        ///     6. 自动解锁dstGray8图标志（可选）
        /// 输出内容：
        ///     1. 缩放后的8位灰度图。
        /// </summary>
        public ReturnMessage scaleWithThreeMutiple(Picture srcGray8, INT nDstWidth, INT nDstHeight, 
                                                   ref Picture dstGray8, BOOL AutoUnlockSrcBmp, BOOL AutoUnlockDstBmp)
        {
            if ((null == srcGray8) || srcGray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (srcGray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The target size comes from the caller and must be at least 1 by 1, otherwise -5.
            if ((nDstWidth.v < 1) ||
                (nDstHeight.v < 1))
            {
                return new ReturnMessage("Dest size must large than 0.", -5);
            }

            try
            {
                // dstGray8 is by ref, so a null destination is replaced with a new Picture.
                if (null == dstGray8)
                {
                    dstGray8 = new Picture();
                }
                // An existing destination is reused only at exactly nDstWidth by nDstHeight and
                // 8-bit. For example, asking for 200x100 with a 200x150 destination destroys and
                // rebuilds it.
                if (!dstGray8.IsNull())
                {
                    if ((dstGray8.width != nDstWidth.v) ||
                        (dstGray8.height != nDstHeight.v) ||
                        (dstGray8.getPixelFormat() != PixelFormat.Format8bppIndexed))
                    {
                        dstGray8.destroyBmp();
                    }
                }
                if (dstGray8.IsNull())
                {
                    // The new destination gets the gray palette in which entry i is (i, i, i).
                    dstGray8.setBitmap(new Bitmap(nDstWidth.v, nDstHeight.v, PixelFormat.Format8bppIndexed));

                    ColorPalette newPalette = dstGray8.getBitmap().Palette;
                    for (int i = 0; i < newPalette.Entries.Length; i++)
                    {
                        newPalette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    dstGray8.getBitmap().Palette = newPalette;
                }

                srcGray8.lockBits();
                dstGray8.lockBits();

                // The destination's arguments come first, then the source's. Each buffer is
                // described by its own width, stride and height, since the two sizes differ.
                DllInterface.scaleWithThreeMutipleDll(dstGray8.data, 
                                         dstGray8.width, dstGray8.stride, dstGray8.height,
                                         srcGray8.data, 
                                         srcGray8.width, srcGray8.stride, srcGray8.height);

                if (AutoUnlockSrcBmp.v)
                {
                    srcGray8.unlockBits();
                }
                if (AutoUnlockDstBmp.v)
                {
                    dstGray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将8位灰度图照一定比例线性缩放
        /// 输入内容：
        ///     1. 8位灰度源图
        ///     2. X方向缩放比例（新图宽为原先倍数）
        ///     3. Y方向缩放比例（新图高为原先倍数）
        ///     4. 输出的8位灰度图
        ///     5. 自动解锁SrcGray8图标志（可选）
        ///     6. 自动解锁dstGray8图标志（可选）
        /// 输出内容：
        ///     1. 缩放后的8位灰度图。
        /// 说明：
        ///     该方法通过输入的倍数将8位灰度图放大或缩小。
        /// </summary>
        public ReturnMessage scaleTwoLinear2(Picture srcGray8, FLOAT ScaleX, FLOAT ScaleY,
                                             out Picture dstGray8, 
                                             BOOL AutoUnlockSrcBmp, BOOL AutoUnlockDstBmp)
        {
            // dstGray8 is always a new Picture. Unlike scaleWithThreeMutiple, no existing output
            // is reused.
            dstGray8 = new Picture();

            if ((null == srcGray8) || srcGray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (srcGray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // Scales below 0.001 are rejected with -4, which also excludes zero and negative
            // values.
            if ((ScaleX.v < 0.001) ||
                (ScaleY.v < 0.001))
            {
                return new ReturnMessage("Scale value can not small than 0.", -4);
            }

            try
            {
                // The new size is each source dimension times its scale, truncated toward zero:
                // 640x480 at 0.5 and 1.5 gives 320x720, and a width of 101 at 0.5 gives 50. A
                // product below 1 yields a zero dimension, which the Bitmap constructor rejects,
                // and that is reported as -1.
                dstGray8.setBitmap(new Bitmap((int)(srcGray8.width * ScaleX.v), 
                                             (int)(srcGray8.height * ScaleY.v), 
                                              PixelFormat.Format8bppIndexed));

                srcGray8.lockBits();
                dstGray8.lockBits();

                // The scale factors themselves are not passed. The native routine gets only the
                // two sizes and buffers.
                DllInterface.scaleTwoLinear2Dll(dstGray8.data, dstGray8.width, dstGray8.stride, dstGray8.height,
                                              srcGray8.data, srcGray8.width, srcGray8.stride, srcGray8.height);

                if (AutoUnlockSrcBmp.v)
                {
                    srcGray8.unlockBits();
                }
                if (AutoUnlockDstBmp.v)
                {
                    dstGray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 图像变换（旋转、平移、缩放）
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 旋转中心点
        ///     3. 旋转角度
        ///     4. X方向平移距离
        ///     5. Y方向平移距离
        ///     6. X方向的缩放量
        ///     7. Y方向的缩放量
        ///     8. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage transform(Picture gray8, PointLF RotCenter, FLOAT Angle,
                                       INT OffsetX, INT OffsetY,
                                       FLOAT ScaleX, FLOAT ScaleY,
                                       BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // Negative scales give -4. Zero is accepted here, unlike scaleTwoLinear2's lower bound
            // of 0.001.
            if ((ScaleX.v < 0) ||
                (ScaleY.v < 0))
            {
                return new ReturnMessage("Scale value can not small than 0.", -4);
            }

            try
            {
                gray8.lockBits();

                // The rotation center is truncated to ints, while the angle and the scales stay
                // float. The image is transformed in place and keeps its size.
                DllInterface.transformDll(gray8.data, gray8.width, gray8.stride, gray8.height, 
                                        (int)RotCenter.x, (int)RotCenter.y, Angle.v, 
                                        OffsetX.v, OffsetY.v, 
                                        ScaleX.v, ScaleY.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 图像旋转
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 旋转中心
        ///     3. 旋转角度
        ///     4. 是否快速
        ///     5. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无
        /// </summary>
        public ReturnMessage rotate(Picture gray8, PointLF RotCenter, FLOAT Angle, BOOL Fast, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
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

                // Unlike transform, the center is passed as float, so a fractional center such as
                // 319.5 is kept. Fast goes across as a one-byte bool.
                DllInterface.rotateDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                        (float)RotCenter.x, (float)RotCenter.y, Angle.v, Fast.v);

                // After rotating, the palette is reset to the gray ramp, entry i being (i, i, i),
                // and the edited copy is assigned back.
                ColorPalette newPalette = gray8.getBitmap().Palette;
                for (int i = 0; i < newPalette.Entries.Length; i++)
                {
                    newPalette.Entries[i] = Color.FromArgb(i, i, i);
                }
                gray8.getBitmap().Palette = newPalette;

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }


        /// <summary>
        /// 将八位灰度图像旋转90度并赋值给新图形
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 旋转方向
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     该方法通过布尔变量确认旋转方向，旋转完毕后替代原8位灰度图像。
        /// </summary>
        public ReturnMessage rotate90(ref Picture gray8, BOOL RotPositive)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // The new bitmap swaps the dimensions: a 640x480 image becomes 480x640.
                Bitmap newBmp = new Bitmap(gray8.height, gray8.width, PixelFormat.Format8bppIndexed);

                gray8.lockBits();

                // The new bitmap is locked directly through GDI+, not through a Picture. Its
                // stride can differ from the source's, so both strides are passed. For example,
                // 101x50 has stride 104, while the rotated 50x101 has stride 52.
                BitmapData newData = newBmp.LockBits(new Rectangle(0, 0, newBmp.Width, newBmp.Height),
                                                     ImageLockMode.ReadWrite, newBmp.PixelFormat);

                // Only the source's width and height are passed. The native routine writes the
                // transposed layout into the destination using the destination stride.
                DllInterface.rotate90Dll(gray8.data, newData.Scan0,
                                      gray8.width, gray8.stride, newData.Stride, gray8.height,
                                      RotPositive.v);


                // Both locks are always released because setBitmap next replaces gray8's bitmap
                // with the rotated one. This method has no auto-unlock flag.
                newBmp.UnlockBits(newData);
                gray8.unlockBits();

                // gray8 remains the same Picture object, now holding newBmp, and setGrayTable is
                // called on it afterwards.
                gray8.setBitmap(newBmp);
                gray8.setGrayTable();
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将8位灰度图像旋转并移动
        /// 输入内容：
        ///     1. 8位灰度源图
        ///     2. 旋转中心
        ///     3. 旋转角度
        ///     4. 横向移动距离
        ///     5. 纵向移动距离
        ///     6. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无
        /// </summary>
        public ReturnMessage rotateAndMove(ref Picture gray8, PointLF RotCenter, FLOAT Angle,
                                           FLOAT OffsetX, FLOAT OffsetY, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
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

                // The offsets are floats here, whereas transform takes int offsets. The center is
                // a float, as in rotate.
                DllInterface.rotateAndMoveDll(gray8.data, gray8.width, gray8.stride, gray8.height, (float)RotCenter.x, (float)RotCenter.y, Angle.v,
                                            OffsetX.v, OffsetY.v);

                // The gray palette is reset after the call, as in rotate.
                ColorPalette newPalette = gray8.getBitmap().Palette;
                for (int i = 0; i < newPalette.Entries.Length; i++)
                {
                    newPalette.Entries[i] = Color.FromArgb(i, i, i);
                }
                gray8.getBitmap().Palette = newPalette;

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }


        /// <summary>
        /// 移动
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. X方向移动的相对距离
        ///     3. Y方向移动的相对距离
        ///     4. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage move(Picture gray8, FLOAT OffsetX, FLOAT OffsetY, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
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
                // Shifts the image in place by float offsets. The bitmap is not replaced, so its
                // size is unchanged.
                DllInterface.moveDll(gray8.data, gray8.width, gray8.stride, gray8.height, OffsetX.v, OffsetY.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将8位灰度图像线性缩放
        /// 输入内容：
        ///     1. 8位灰度源图
        ///     2. X方向缩放比例
        ///     3. Y方向缩放比例
        ///     4. 自动解锁Gray8图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage scaleTwoLinear(Picture gray8, FLOAT ScaleX, FLOAT ScaleY, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // Negative scales give -4 and zero is allowed.
            if ((ScaleX.v < 0) ||
                (ScaleY.v < 0))
            {
                return new ReturnMessage("Scale value can not small than 0.", -4);
            }

            try
            {
                gray8.lockBits();
                // Unlike scaleTwoLinear2, the result stays in gray8. Its bitmap is not replaced,
                // so its size is unchanged.
                DllInterface.scaleTwoLinearDll(gray8.data, gray8.width, gray8.stride, gray8.height, ScaleX.v, ScaleY.v);
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 8位灰度图像反色
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位掩模图（可选）
        ///     3. 自动解锁8位灰度图标志（可选）
        ///     4. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage inverse(Picture gray8, Picture gray8Mask,
                                     BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null != gray8Mask) && !gray8Mask.IsNull())
            {
                if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
                {
                    return new ReturnMessage("Input mask is not 8 bit.", -4);
                }

                if ((gray8Mask.width != gray8.width) ||
                    (gray8Mask.height != gray8.height))
                {
                    return new ReturnMessage("Size of bmp and mask is not equal.", -5);
                }
            }

            try
            {
                gray8.lockBits();

                // With no mask, IntPtr.Zero is passed. A present mask has already passed the
                // format and size checks above.
                if ((null == gray8Mask) || gray8Mask.IsNull())
                {
                    DllInterface.inverseDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                          IntPtr.Zero);
                }
                else
                {
                    gray8Mask.lockBits();

                    DllInterface.inverseDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                          gray8Mask.data);
                }

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 应用掩模图（必须大小相同）
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 8位灰度图掩模图
        ///     3. 自动解锁8位灰度图标志（可选）
        ///     4. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage applyMask(Picture gray8, Picture gray8Mask,
                                        BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The mask is required here, so a missing mask gives -2 and a wrong format -3, the
            // same codes as for the image. A size mismatch is -4.
            if ((null == gray8Mask) || gray8Mask.IsNull())
            {
                return new ReturnMessage("No 8 bit mask inputed.", -2);
            }
            if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input mask is not 8 bit.", -3);
            }
            if ((gray8.width != gray8Mask.width) ||
               (gray8.height != gray8Mask.height))
            {
                return new ReturnMessage("Gray and mask bmp must be same size.", -4);
            }

            try
            {
                gray8.lockBits();
                gray8Mask.lockBits();

                // The mask is the second argument, and the image's width, stride and height
                // describe both buffers.
                DllInterface.applyMaskDll(gray8.data, gray8Mask.data,
                                          gray8.width, gray8.stride, gray8.height);
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 修正亮度（通过掩模图）
        /// 输入内容：
        ///     1. 目标8位灰度图
        ///     2. 8位灰度掩模图
        ///     3. 自动解锁8位灰度图标志（可选）
        ///     4. 自动解锁8位掩模图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// 说明：
        ///     无。
        /// </summary>
        public ReturnMessage correctBrightnessWithMask(Picture gray8, Picture gray8Mask,
                                                       BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The mask is required here. As in applyMask, its size must match the
            // image.
            if ((null == gray8Mask) || gray8Mask.IsNull())
            {
                return new ReturnMessage("No 8 bit mask inputed.", -2);
            }
            if (gray8Mask.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input mask is not 8 bit.", -3);
            }
            if ((gray8.width != gray8Mask.width) ||
               (gray8.height != gray8Mask.height))
            {
                return new ReturnMessage("Gray and mask bmp must be same size.", -4);
            }

            try
            {
                // Both images are locked together, since the mask is always used here.
                gray8.lockBits();
                gray8Mask.lockBits();

                // The mask pointer goes last and, after the checks above, is never IntPtr.Zero.
                DllInterface.correctBrightness1Dll(gray8.data, gray8.width, gray8.stride, gray8.height, gray8Mask.data);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockMask8.v && (null != gray8Mask))
                {
                    gray8Mask.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 通过白板修正8位灰度图像亮度
        /// 输入内容：
        ///     1. 目标8位灰度图像
        ///     2. 白板灰度图像
        ///     3. 平均亮度
        ///     4. 自动解锁8位灰度图标志（可选）
        ///     5. 自动解锁白板8位灰度标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage correctBrightnessWithWhiteBoard(Picture gray8, Picture gray8WhiteBoard,
                                                             INT AverageBrightness,
                                                             BOOL AutoUnlockGray8, BOOL AutoUnlockWhiteBoard8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The white-board image is required and must be 8-bit. Its size must match, because
            // the native routine reads it using gray8's width, stride and height.
            if ((null == gray8WhiteBoard) || gray8WhiteBoard.IsNull())
            {
                return new ReturnMessage("No 8 bit whiteboard inputed.", -2);
            }
            if (gray8WhiteBoard.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input whiteboard is not 8 bit.", -3);
            }
            if ((gray8.width != gray8WhiteBoard.width) ||
               (gray8.height != gray8WhiteBoard.height))
            {
                return new ReturnMessage("Gray and whiteboard bmp must be same size.", -4);
            }

            try
            {
                // The image and the white board are locked together. Their unlocks follow their
                // own flags.
                gray8.lockBits();
                gray8WhiteBoard.lockBits();

                // AverageBrightness passes unchanged as an int. Both buffers share gray8's width,
                // stride and height.
                DllInterface.correctBrightness2Dll(gray8.data, gray8WhiteBoard.data,
                                                 gray8.width, gray8.stride, gray8.height,
                                                 AverageBrightness.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockWhiteBoard8.v)
                {
                    gray8WhiteBoard.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 修正8位灰度图的暗角
        /// 输入内容：
        ///     1. 目标8位灰度图
        ///     2. 四角渐暗比例
        ///     3. 是否线性矫正
        ///     4. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage correctBlackCorner(Picture gray8, FLOAT DarkenRatio, BOOL Linear, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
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

                // DarkenRatio and Linear go to the native correctBrightness3 entry point. Unlike
                // DarkenCorrectProcess, this call needs no precomputed info array.
                DllInterface.correctBrightness3Dll(gray8.data, gray8.width, gray8.stride, gray8.height, DarkenRatio.v, Linear.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 取子图（矩形截取，允许旋转）
        /// 输入内容：
        ///     1. 源8位灰度图
        ///     2. 输出的8位灰度子图（为空或大小不符时重新创建）
        ///     3. 取子图的区域（以区域中心为旋转中心）
        ///     4. 旋转角度
        ///     5. 自动解锁8位灰度图标志（可选）
        ///     6. 自动解锁8位灰度子图标志（可选）
        /// 输出内容：
        ///     1. 8位灰度子图。
        /// </summary>
        public ReturnMessage getSubGray1(Picture gray8, ref Picture gray8sub,
                                         Rect ROI, FLOAT Angle,
                                         BOOL AutoUnlockGray8, BOOL AutoUnlockGray8Sub)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // A ROI width or height below 1 gives -3, the same code as a wrong format.
            if ((ROI.width < 1) || (ROI.height < 1))
            {
                return new ReturnMessage("Sub size can not small than 1.", -3);
            }

            try
            {
                // gray8sub is by ref, so a null output is replaced with a new Picture that the
                // caller receives.
                if (null == gray8sub)
                {
                    gray8sub = new Picture();
                }
                // The sub image is reused only when it is 8-bit and exactly ROI.width by
                // ROI.height. Otherwise it is destroyed and rebuilt.
                if (!gray8sub.IsNull())
                {
                    if ((gray8sub.width != ROI.width) ||
                        (gray8sub.height != ROI.height) ||
                        (gray8sub.getPixelFormat() != PixelFormat.Format8bppIndexed))
                    {
                        gray8sub.destroyBmp();
                    }
                }
                if (gray8sub.IsNull())
                {
                    // A rebuilt sub image gets the gray palette, entry i being (i, i, i).
                    gray8sub.setBitmap(new Bitmap((int)ROI.width, (int)ROI.height, PixelFormat.Format8bppIndexed));

                    ColorPalette newPalette = gray8sub.getBitmap().Palette;
                    for (int i = 0; i < newPalette.Entries.Length; i++)
                    {
                        newPalette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8sub.getBitmap().Palette = newPalette;
                }

                gray8.lockBits();
                gray8sub.lockBits();

                // The native routine gets the ROI center, not its corner: x + width / 2,
                // truncated. A ROI at x 10 with width 21 gives center x 20, and with width 20 also
                // 20.
                DllInterface.getSubGray1Dll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                          gray8sub.data, gray8sub.width, gray8sub.stride, gray8sub.height,
                                          (int)(ROI.x + ROI.width / 2), (int)(ROI.y + ROI.height / 2), Angle.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockGray8Sub.v)
                {
                    gray8sub.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 取子图（最近邻插值，允许旋转）
        /// 输入内容：
        ///     1. 源8位灰度图
        ///     2. 输出的8位灰度子图（为空或大小不符时重新创建）
        ///     3. 取子图的区域（以区域中心为旋转中心）
        ///     4. 旋转角度
        ///     5. 自动解锁8位灰度图标志（可选）
        ///     6. 自动解锁8位灰度子图标志（可选）
        /// 输出内容：
        ///     1. 8位灰度子图。
        /// </summary>
        public ReturnMessage getSubGrayNearest(Picture gray8, ref Picture gray8sub,
                                               Rect ROI, FLOAT Angle,
                                               BOOL AutoUnlockGray8, BOOL AutoUnlockGray8Sub)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The ROI size rule and its -3 code are the same as in getSubGray1.
            if ((ROI.width < 1) || (ROI.height < 1))
            {
                return new ReturnMessage("Sub size can not small than 1.", -3);
            }

            try
            {
                if (null == gray8sub)
                {
                    gray8sub = new Picture();
                }
                if (!gray8sub.IsNull())
                {
                    if ((gray8sub.width != ROI.width) ||
                        (gray8sub.height != ROI.height) ||
                        (gray8sub.getPixelFormat() != PixelFormat.Format8bppIndexed))
                    {
                        gray8sub.destroyBmp();
                    }
                }
                if (gray8sub.IsNull())
                {
                    gray8sub.setBitmap(new Bitmap((int)ROI.width, (int)ROI.height, PixelFormat.Format8bppIndexed));

                    ColorPalette newPalette = gray8sub.getBitmap().Palette;
                    for (int i = 0; i < newPalette.Entries.Length; i++)
                    {
                        newPalette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8sub.getBitmap().Palette = newPalette;
                }

                gray8.lockBits();
                gray8sub.lockBits();

                // The center is computed as in getSubGray1. Only the native entry point differs.
                DllInterface.getSubGrayNearestDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                gray8sub.data, gray8sub.width, gray8sub.stride, gray8sub.height,
                                                (int)(ROI.x + ROI.width / 2), (int)(ROI.y + ROI.height / 2), Angle.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockGray8Sub.v)
                {
                    gray8sub.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 取子图（矩形截取，不旋转）
        /// 输入内容：
        ///     1. 源8位灰度图
        ///     2. 输出的8位灰度子图（为空或大小不符时重新创建）
        ///     3. 取子图的区域（左上角为开始）
        ///     4. 自动解锁8位灰度图标志（可选）
        ///     5. 自动解锁8位灰度子图标志（可选）
        /// 输出内容：
        ///     1. 8位灰度子图。
        /// </summary>
        public ReturnMessage getSubGray2(Picture gray8, ref Picture gray8sub,
                                          Rect ROI,
                                          BOOL AutoUnlockGray8, BOOL AutoUnlockGray8Sub)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((ROI.width < 1) || (ROI.height < 1))
            {
                return new ReturnMessage("Sub size can not small than 1.", -3);
            }

            try
            {
                if (null == gray8sub)
                {
                    gray8sub = new Picture();
                }
                if (!gray8sub.IsNull())
                {
                    if ((gray8sub.width != ROI.width) ||
                        (gray8sub.height != ROI.height) ||
                        (gray8sub.getPixelFormat() != PixelFormat.Format8bppIndexed))
                    {
                        gray8sub.destroyBmp();
                    }
                }
                if (gray8sub.IsNull())
                {
                    gray8sub.setBitmap(new Bitmap((int)ROI.width, (int)ROI.height, PixelFormat.Format8bppIndexed));

                    ColorPalette newPalette = gray8sub.getBitmap().Palette;
                    for (int i = 0; i < newPalette.Entries.Length; i++)
                    {
                        newPalette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    gray8sub.getBitmap().Palette = newPalette;
                }

                gray8.lockBits();
                gray8sub.lockBits();

                // No rotation here: the native routine gets the ROI's top-left corner, truncated
                // to ints, and the sub image's own size.
                DllInterface.getSubGray2Dll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                          gray8sub.data, gray8sub.width, gray8sub.stride, gray8sub.height,
                                          (int)ROI.x, (int)ROI.y);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockGray8Sub.v)
                {
                    gray8sub.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 覆盖子图（允许旋转）
        /// 输入内容：
        ///     1. 八位灰度图
        ///     2. 八位灰度子图
        ///     3. 子图的中点像素坐标
        ///     4. 旋转角度
        ///     5. 自动解锁8位灰度图AutoUnlockGray8（可选）
        ///     6. 自动解锁8位灰度子图AutoUnlockGray8Sub（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage setSubGray1(Picture gray8, Picture gray8sub,
                                         PointLF Center, FLOAT Angle,
                                         BOOL AutoUnlockGray8, BOOL AutoUnlockGray8Sub)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // The sub image must exist (-2) and be 8-bit (-3). Its size is not compared with
            // gray8's, and both sizes go to the native routine.
            if ((null == gray8sub) || gray8sub.IsNull())
            {
                return new ReturnMessage("No 8 bit sub bmp inputed.", -2);
            }
            if (gray8sub.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input sub bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();
                gray8sub.lockBits();

                // Center is the position of the sub image's middle within gray8, truncated to
                // ints. Angle stays float.
                DllInterface.setSubGray1Dll(gray8.data, gray8.width, gray8.stride, gray8.height, 
                                          gray8sub.data, gray8sub.width, gray8sub.stride, gray8sub.height, 
                                          (int)Center.x, (int)Center.y, Angle.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockGray8Sub.v)
                {
                    gray8sub.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 覆盖子图（最近邻插值，允许旋转）
        /// 输入内容：
        ///     1. 八位灰度图
        ///     2. 八位灰度子图
        ///     3. 子图的中点像素坐标
        ///     4. 旋转角度
        ///     5. 自动解锁8位灰度图AutoUnlockGray8（可选）
        ///     6. 自动解锁8位灰度子图AutoUnlockGray8Sub（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage setSubGrayNearest(Picture gray8, Picture gray8sub,
                                               PointLF Center, FLOAT Angle, 
                                               BOOL AutoUnlockGray8, BOOL AutoUnlockGray8Sub)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null == gray8sub) || gray8sub.IsNull())
            {
                return new ReturnMessage("No 8 bit sub bmp inputed.", -2);
            }
            if (gray8sub.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input sub bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();
                gray8sub.lockBits();

                // The arguments are the same as in setSubGray1. Only the native entry point
                // differs.
                DllInterface.setSubGrayNearestDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                gray8sub.data, gray8sub.width, gray8sub.stride, gray8sub.height,
                                                (int)Center.x, (int)Center.y, Angle.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockGray8Sub.v)
                {
                    gray8sub.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 覆盖子图（不旋转）
        /// 输入内容：
        ///     1. 八位灰度图
        ///     2. 八位灰度子图
        ///     3. 子图的左上角像素坐标
        ///     4. 自动解锁8位灰度图AutoUnlockGray8（可选）
        ///     5. 自动解锁8位灰度子图AutoUnlockGray8Sub（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage setSubGray2(Picture gray8, Picture gray8sub,
                                         PointLF Position, BOOL AutoUnlockGray8, BOOL AutoUnlockGray8Sub)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null == gray8sub) || gray8sub.IsNull())
            {
                return new ReturnMessage("No 8 bit sub bmp inputed.", -2);
            }
            if (gray8sub.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input sub bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();
                gray8sub.lockBits();

                // Position is the top-left corner within gray8, truncated to ints. No angle is
                // passed.
                DllInterface.setSubGray2Dll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                          gray8sub.data, gray8sub.width, gray8sub.stride, gray8sub.height,
                                          (int)Position.x, (int)Position.y);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockGray8Sub.v)
                {
                    gray8sub.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 覆盖子图（边缘渐变融合）
        /// 输入内容：
        ///     1. 八位灰度图
        ///     2. 八位灰度子图
        ///     3. 子图的左上角像素坐标
        ///     4. 渐变宽度
        ///     5. 是否初始化目标图
        ///     6. 自动解锁8位灰度图AutoUnlockGray8（可选）
        ///     7. 自动解锁8位灰度子图AutoUnlockGray8Sub（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage setSubGrayWidthFusion(Picture gray8, Picture gray8sub,
                                                   PointLF Position, INT FadeWidth, BOOL InitDst,
                                                   BOOL AutoUnlockGray8, BOOL AutoUnlockGray8Sub)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            if ((null == gray8sub) || gray8sub.IsNull())
            {
                return new ReturnMessage("No 8 bit sub bmp inputed.", -2);
            }
            if (gray8sub.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input sub bmp is not 8 bit.", -3);
            }

            try
            {
                gray8.lockBits();
                gray8sub.lockBits();

                // FadeWidth and InitDst follow the corner, which is truncated as in setSubGray2.
                // InitDst goes across as a one-byte bool.
                DllInterface.setSubGrayWidthFusionDll(gray8.data, gray8.width, gray8.stride, gray8.height,
                                                   gray8sub.data, gray8sub.width, gray8sub.stride, gray8sub.height,
                                                   (int)Position.x, (int)Position.y,
                                                   FadeWidth.v, InitDst.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
                if (AutoUnlockGray8Sub.v)
                {
                    gray8sub.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将8位灰度图转换为24位图
        /// 输入内容：
        ///     1. Gray8图源
        ///     2. 输出的24位图（为空或大小不符时重新创建）
        ///     3. 自动解锁Gray8图像标志（可选）
        ///     4. 自动解锁24位图标志（可选）
        /// 输出内容：
        ///     1. 24位图
        /// </summary>
        public ReturnMessage Gray8ToDIB(Picture Gray8, ref Picture Bmp24,
                                         BOOL AutoUnlockGray8, BOOL AutoUnlockBmp24)
        {
            if ((null == Gray8) || Gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // Bmp24 is by ref, so a null output is replaced with a new Picture.
                if (null == Bmp24)
                {
                    Bmp24 = new Picture();
                }

                // An existing output is kept only when it is Format24bppRgb and the same size as
                // Gray8. No palette is needed for it.
                if (!Bmp24.IsNull())
                {
                    if ((Bmp24.width != Gray8.width) ||
                        (Bmp24.height != Gray8.height) ||
                        (Bmp24.getPixelFormat() != PixelFormat.Format24bppRgb))
                    {
                        Bmp24.destroyBmp();
                    }
                }
                if (Bmp24.IsNull())
                {
                    Bmp24.setBitmap(new Bitmap(Gray8.width, Gray8.height, PixelFormat.Format24bppRgb));
                }

                Gray8.lockBits();
                Bmp24.lockBits();

                // Two strides are passed because 8-bit and 24-bit rows pad differently. For width
                // 101 the 8-bit stride is 104, and the 24-bit stride is 304, which is 303 rounded
                // up to a multiple of 4.
                DllInterface.Gray8ToDIBDll(Gray8.data, Bmp24.data, Gray8.width, Gray8.stride, Bmp24.stride, Gray8.height);

                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }

                if (AutoUnlockBmp24.v)
                {
                    Bmp24.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 将8位bayer图转换为8位灰度图
        /// 输入内容：
        ///     1. bayer类型
        ///     2. 输入的8位bayer图
        ///     3. 输出的8位灰度图（为空或大小不符时重新创建）
        ///     4. 是否使用R
        ///     5. 是否使用G
        ///     6. 是否使用B
        ///     7. 相加或平均
        ///     8. 自动解锁8位的bayer图（可选）
        ///     9. 自动解锁8位灰度图（可选）
        /// 输出内容：
        ///     1. 8位灰度图。
        /// </summary>
        public ReturnMessage Bayer2Gray(INT BayerType, Picture Bayer8, ref Picture Gray8, BOOL UseR, BOOL UseG, BOOL UseB, BOOL AddOrAvg,
                    BOOL AutoUnlockBayer8, BOOL AutoUnlockGray8)
        {
            if ((null == Bayer8) || Bayer8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (Bayer8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            try
            {
                // Gray8 follows the replace-or-reuse rule. It is sized to Bayer8 and gets the gray
                // palette when created.
                if (null == Gray8)
                {
                    Gray8 = new Picture();
                }

                if (!Gray8.IsNull())
                {
                    if ((Gray8.width != Bayer8.width) ||
                        (Gray8.height != Bayer8.height) ||
                        (Gray8.getPixelFormat() != PixelFormat.Format8bppIndexed))
                    {
                        Gray8.destroyBmp();
                    }
                }
                if (Gray8.IsNull())
                {
                    Gray8.setBitmap(new Bitmap(Bayer8.width, Bayer8.height, PixelFormat.Format8bppIndexed));

                    ColorPalette grayPal = Gray8.getBitmap().Palette;
                    for (int j = 0; j < grayPal.Entries.Length; j++)
                    {
                        grayPal.Entries[j] = Color.FromArgb(j, j, j);
                    }
                    Gray8.getBitmap().Palette = grayPal;
                }

                Bayer8.lockBits();
                Gray8.lockBits();

                // The argument order differs from the other calls: the type first, then each
                // buffer with its own stride, then the shared width and height, then the four
                // one-byte bools.
                DllInterface.Bayer2GrayDll(BayerType.v, Bayer8.data, Bayer8.stride,
                                        Gray8.data, Gray8.stride,
                                        Bayer8.width, Bayer8.height,
                                        UseR.v, UseG.v, UseB.v, AddOrAvg.v);

                if (AutoUnlockBayer8.v)
                {
                    Bayer8.unlockBits();
                }

                if (AutoUnlockGray8.v)
                {
                    Gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 镜像翻转
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 是否为水平翻转
        ///     3. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage flip(Picture gray8, BOOL FlipHer, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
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

                // FlipHer picks the flip direction, and the image is flipped in place.
                DllInterface.flipDll(gray8.data, gray8.width, gray8.stride, gray8.height, FlipHer.v);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }

        /// <summary>
        /// 四边形变形
        /// 输入内容：
        ///     1. 8位灰度图
        ///     2. 目标区域（4个顶点）
        ///     3. 自动解锁8位灰度图标志（可选）
        /// 输出内容：
        ///     1. 无。
        /// </summary>
        public ReturnMessage distort(Picture gray8, Poly Area, BOOL AutoUnlockGray8)
        {
            if ((null == gray8) || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }
            if (gray8.getPixelFormat() != PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // Area must have exactly four vertices, otherwise -4.
            if (Area.verts.Length != 4)
            {
                return new ReturnMessage("Vert num of 'Area' must be 4.", -4);
            }

            try
            {
                gray8.lockBits();

                // The vertices are flattened into x,y pairs in their given order and truncated.
                // For example, (0,0), (99.6,0), (99.6,49.2) and (0,49.2) give
                // {0,0,99,0,99,49,0,49}.
                int[] pntDst = new int[] { (int)Area.verts[0].x, (int)Area.verts[0].y,
                                       (int)Area.verts[1].x, (int)Area.verts[1].y,
                                       (int)Area.verts[2].x, (int)Area.verts[2].y,
                                       (int)Area.verts[3].x, (int)Area.verts[3].y};
                DllInterface.distortDll(gray8.data, gray8.width, gray8.stride, gray8.height, pntDst);

                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();   
                }
            }
            catch (Exception e)
            {
                return new ReturnMessage(e.Message, -1);
            }

            return new ReturnMessage();
        }
        #endregion

        /// <summary>
        /// Declares the native entry points of Gray8Process.dll, each bound by name with the cdecl
        /// convention. Images travel as raw IntPtr pixel pointers with width, stride and height.
        /// Results come back through primitive arrays, which are pinned during the call, through
        /// ref parameters, or as return values.
        /// </summary>
        public class DllInterface
        {
            /// <summary>
            /// A bool marked MarshalAs I1 travels as a single byte. A bool without that attribute
            /// uses the default four-byte BOOL marshalling.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "Gray2Mono", CallingConvention = CallingConvention.Cdecl)]
            public extern static void Gray2MonoDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                         int nStartThreshold, int nEndThreshold,
                                         [MarshalAs(UnmanagedType.I1)] bool bInverse, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "Gray2MonoRatio", CallingConvention = CallingConvention.Cdecl)]
            public extern static void Gray2MonoRatioDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                            float fBlackRatio,
                                            bool bInverse, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "Gray2MonoMaxDetail", CallingConvention = CallingConvention.Cdecl)]
            public extern static void Gray2MonoMaxDetailDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                bool bInverse, IntPtr puchMask);
            /// <summary>
            /// The mask pointer is the last argument, and IntPtr.Zero means no mask.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "fitHistogram", CallingConvention = CallingConvention.Cdecl)]
            public extern static void fitHistogramDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                            float fBlackCut, float fWhiteCut, IntPtr puchMask);
            /// <summary>
            /// The mask pointer comes second here, ahead of the dimensions.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "fitHistogramFromArea", CallingConvention = CallingConvention.Cdecl)]
            public extern static void fitHistogramFromAreaDll(IntPtr puchGray, IntPtr puchMask, int nWidth, int nStride, int nHeight,
                                            float fBlackCut, float fWhiteCut);
            /// <summary>
            /// The destination comes first, then the source, each with its own width, stride and
            /// height.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "scaleWithThreeMutiple", CallingConvention = CallingConvention.Cdecl)]
            public extern static void scaleWithThreeMutipleDll(IntPtr pchDestGray, int nWidthDst, int nStrideDst, int nHeightDst,
                                                IntPtr pchSrcGray, int nWidthSrc, int nStrideSrc, int nHeightSrc);
            [DllImport("Gray8Process.dll", EntryPoint = "scaleTwoLinear2", CallingConvention = CallingConvention.Cdecl)]
            public extern static void scaleTwoLinear2Dll(IntPtr pchDestGray, int nWidthDst, int nStrideDst, int nHeightDst,
                                                IntPtr pchSrcGray, int nWidthSrc, int nStrideSrc, int nHeightSrc);
            /// <summary>
            /// The rotation base and the offsets are ints, while the angle and the scales are
            /// floats.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "transform", CallingConvention = CallingConvention.Cdecl)]
            public extern static void transformDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                    int nRotBaseX, int nRotBaseY, float fAngle,
                                    int nOffX, int nOffY,
                                    float fScaleW, float fScaleH);
            [DllImport("Gray8Process.dll", EntryPoint = "rotate", CallingConvention = CallingConvention.Cdecl)]
            public extern static void rotateDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                    float fCenterX, float fCenterY,
                                    float fAngle, [MarshalAs(UnmanagedType.I1)] bool bFast);

            /// <summary>
            /// Two buffers with separate strides but one width and height, those of the source.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "rotate90", CallingConvention = CallingConvention.Cdecl)]
            public extern static void rotate90Dll(IntPtr puchGraySrc, IntPtr puchDst,
                                                  int nWidth, int nStrideSrc, int nStrideDst, int nHeight,
                                                  [MarshalAs(UnmanagedType.I1)] bool bPositive);

            [DllImport("Gray8Process.dll", EntryPoint = "rotateAndMove", CallingConvention = CallingConvention.Cdecl)]
            public extern static void rotateAndMoveDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                    float fCenterX, float fCenterY,
                                    float fAngle,
                                    float fMoveX, float fMoveY);
            [DllImport("Gray8Process.dll", EntryPoint = "move", CallingConvention = CallingConvention.Cdecl)]
            public extern static void moveDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fOffX, float fOffY);
            [DllImport("Gray8Process.dll", EntryPoint = "scaleTwoLinear", CallingConvention = CallingConvention.Cdecl)]
            public extern static void scaleTwoLinearDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fScaleW, float fScaleH);
            [DllImport("Gray8Process.dll", EntryPoint = "inverse", CallingConvention = CallingConvention.Cdecl)]
            public extern static void inverseDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "applyMask", CallingConvention = CallingConvention.Cdecl)]
            public extern static void applyMaskDll(IntPtr puchGray, IntPtr puchMono, int nWidth, int nStride, int nHeight);
            /// <summary>
            /// The mask pointer is last, and the managed caller always supplies one.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "correctBrightness1", CallingConvention = CallingConvention.Cdecl)]
            public extern static void correctBrightness1Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                             IntPtr pchMask);
            /// <summary>
            /// The white-board buffer shares the image's width, stride and height.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "correctBrightness2", CallingConvention = CallingConvention.Cdecl)]
            public extern static void correctBrightness2Dll(IntPtr puchGray, IntPtr puchWhiteBoard, int nWidth, int nStride, int nHeight,
                                              int nAverageY);
            [DllImport("Gray8Process.dll", EntryPoint = "correctBrightness3", CallingConvention = CallingConvention.Cdecl)]
            public extern static void correctBrightness3Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                        float fDarkenRatio, [MarshalAs(UnmanagedType.I1)] bool bLinear);
            /// <summary>
            /// The sub-image arguments follow the main image's, with a center point and an angle.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getSubGray1", CallingConvention = CallingConvention.Cdecl)]
            public extern static void getSubGray1Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                           IntPtr puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                           int nCenterX, int nCenterY, float fAngle);
            [DllImport("Gray8Process.dll", EntryPoint = "getSubGrayNearest", CallingConvention = CallingConvention.Cdecl)]
            public extern static void getSubGrayNearestDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                IntPtr puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                                int nCenterX, int nCenterY, float fAngle);
            /// <summary>
            /// Takes a top-left corner instead of a center and angle.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getSubGray2", CallingConvention = CallingConvention.Cdecl)]
            public extern static void getSubGray2Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                           IntPtr puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                           int nStartX, int nStartY);
            [DllImport("Gray8Process.dll", EntryPoint = "setSubGray1", CallingConvention = CallingConvention.Cdecl)]
            public extern static void setSubGray1Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                           IntPtr puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                           int nCenterX, int nCenterY, float fAngle);
            [DllImport("Gray8Process.dll", EntryPoint = "setSubGrayNearest", CallingConvention = CallingConvention.Cdecl)]
            public extern static void setSubGrayNearestDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                IntPtr puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                                int nCenterX, int nCenterY, float fAngle);
            [DllImport("Gray8Process.dll", EntryPoint = "setSubGray2", CallingConvention = CallingConvention.Cdecl)]
            public extern static void setSubGray2Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                           IntPtr puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                           int nStartX, int nStartY);
            [DllImport("Gray8Process.dll", EntryPoint = "setSubGrayWidthFusion", CallingConvention = CallingConvention.Cdecl)]
            public extern static void setSubGrayWidthFusionDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                     IntPtr puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                                     int nStartX, int nStartY,
                                                     int nFadeWidth, [MarshalAs(UnmanagedType.I1)] bool bInitDst);
            /// <summary>
            /// nStride8 describes the source rows and nStride24 the destination rows. The height is
            /// shared.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "Gray8ToDIB", CallingConvention = CallingConvention.Cdecl)]
            public extern static void Gray8ToDIBDll(IntPtr puchGray, IntPtr puchDIB, int nWidth, int nStride8, int nStride24, int nHeight);
            /// <summary>
            /// nBytesPerLine is the Bayer image's stride and nBytesPerLineGray the output's.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "Bayer2Gray", CallingConvention = CallingConvention.Cdecl)]
            public extern static void Bayer2GrayDll(int nType, IntPtr puchRAW, int nBytesPerLine,
                           IntPtr puchGray, int nBytesPerLineGray,
                           int nWidth, int nHeight,
                           [MarshalAs(UnmanagedType.I1)] bool bUseR, [MarshalAs(UnmanagedType.I1)] bool bUseG,
                           [MarshalAs(UnmanagedType.I1)] bool bUseB, [MarshalAs(UnmanagedType.I1)] bool bAddOrAvg);
            [DllImport("Gray8Process.dll", EntryPoint = "flip", CallingConvention = CallingConvention.Cdecl)]
            public extern static void flipDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, [MarshalAs(UnmanagedType.I1)] bool bFlipHer);
            /// <summary>
            /// pnRect receives the eight ints built by distort, as a pinned array.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "distort", CallingConvention = CallingConvention.Cdecl)]
            public extern static void distortDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int[] pnRect);
            /// <summary>
            /// Returns the threshold as an int.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getOSTU", CallingConvention = CallingConvention.Cdecl)]
            public extern static int getOSTUDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, IntPtr puchMask);
            /// <summary>
            /// Returns the clarity as a float.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getClarity", CallingConvention = CallingConvention.Cdecl)]
            public extern static float getClarityDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                        int nZoomOutDeg, int nCleanRadius, int nCleanErr);
            [DllImport("Gray8Process.dll", EntryPoint = "gamma", CallingConvention = CallingConvention.Cdecl)]
            public extern static void gammaDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fGamma, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "bigamma", CallingConvention = CallingConvention.Cdecl)]
            public extern static void bigammaDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fGamma, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "adjustBrightness", CallingConvention = CallingConvention.Cdecl)]
            public extern static void adjustBrightnessDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nOffset, IntPtr puchMask);
            /// <summary>
            /// Returns the average as an int.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getAverageBrightness", CallingConvention = CallingConvention.Cdecl)]
            public extern static int getAverageBrightnessDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                 IntPtr puchMask);
            /// <summary>
            /// The destination pointer comes first, followed by both sources.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "subtract", CallingConvention = CallingConvention.Cdecl)]
            public extern static void subtractDll(IntPtr puchDst, IntPtr puchSrc1, IntPtr puchSrc2,
                                     int nWidth, int nStride, int nHeight, [MarshalAs(UnmanagedType.I1)] bool bABS, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "adjustContrast", CallingConvention = CallingConvention.Cdecl)]
            public extern static void adjustContrastDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fRatio, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "adjustContrastExt", CallingConvention = CallingConvention.Cdecl)]
            public extern static void adjustContrastExtDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                           float fRatio,
                                           int nStart, int nEnd,
                                           IntPtr puchMask);
            /// <summary>
            /// fX and fY are passed by reference, so the routine writes the centroid into the
            /// caller's floats.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "countBarycenter", CallingConvention = CallingConvention.Cdecl)]
            public extern static void countBarycenterDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                    ref float fX, ref float fY, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "enlargeGray", CallingConvention = CallingConvention.Cdecl)]
            public extern static void enlargeGrayDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                        int nRadius, float fRatio);
            [DllImport("Gray8Process.dll", EntryPoint = "enlargeGray1", CallingConvention = CallingConvention.Cdecl)]
            public extern static void enlargeGray1Dll(IntPtr puchGray, int nWidth, int nStride, int nHeight, float fRatio);

            /// <summary>
            /// pfResult must already hold one float per column or per row, matching bHer.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "projectGrayDeviation", CallingConvention = CallingConvention.Cdecl)]
            public extern static void projectGrayDeviationDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
                                                       float[] pfResult, [MarshalAs(UnmanagedType.I1)] bool bHer, int nSegLen);
            [DllImport("Gray8Process.dll", EntryPoint = "project", CallingConvention = CallingConvention.Cdecl)]
            public extern static void projectDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight,
                              float[] pfResult, [MarshalAs(UnmanagedType.I1)] bool bHer);
            /// <summary>
            /// pnX, pnY and pfBrightness are parallel arrays of nPosNum entries.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "sampleBrightness", CallingConvention = CallingConvention.Cdecl)]
            public extern static void sampleBrightnessDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                          int[] pnX, int[] pnY, float[] pfBrightness, int nPosNum,
                                          int nType, int nHalfBoxWidth, int nHalBoxHeight);
            /// <summary>
            /// pnRect holds 4 * nRectNum ints, and pfBrightness holds nRectNum floats.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "countBrightnesses", CallingConvention = CallingConvention.Cdecl)]
            public extern static void countBrightnessesDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                    float[] pfBrightness, int[] pnRect, int nRectNum,
                                    [MarshalAs(UnmanagedType.I1)] bool bAverage,
                                    int nThresh,
                                    IntPtr puchMask);
            /// <summary>
            /// pfXY must hold 2 * nRectNum floats.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "countBarycenters", CallingConvention = CallingConvention.Cdecl)]
            public extern static void countBarycentersDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                        float[] pfXY, int[] pnRect, int nRectNum, IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "merge", CallingConvention = CallingConvention.Cdecl)]
            public extern static void mergeDll(IntPtr puchGrayDst, IntPtr puchGraySrc,
                                   int nWidth, int nStride, int nHeight, float fSrcWeight);
            [DllImport("Gray8Process.dll", EntryPoint = "mergeExt", CallingConvention = CallingConvention.Cdecl)]
            public extern static void mergeExtDll(IntPtr puchGrayDst, IntPtr puchGraySrc,
                                             int nWidth, int nStride, int nHeight, int nType);
            /// <summary>
            /// puchGraysSrc is marshalled as an array of nGrayNum pointers, all read with one
            /// width, stride and height.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "mergeGrays", CallingConvention = CallingConvention.Cdecl)]
            public extern static void mergeGraysDll(IntPtr puchGrayDst, IntPtr[] puchGraysSrc, int nGrayNum,
                                         int nWidth, int nStride, int nHeight, int nType);
            /// <summary>
            /// pfInfo must have the 13 entries that DarkenCorrectGetInfo allocates.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getDarkenCorrectInfo", CallingConvention = CallingConvention.Cdecl)]
            public extern static void getDarkenCorrectInfoDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                             [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer,
                                             int nIgnoreCornerDis, float[] pfInfo);
            [DllImport("Gray8Process.dll", EntryPoint = "doDarkenCorrect", CallingConvention = CallingConvention.Cdecl)]
            public extern static void doDarkenCorrectDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                         [MarshalAs(UnmanagedType.I1)] bool bHer, [MarshalAs(UnmanagedType.I1)] bool bVer, float[] pfInfo);
            /// <summary>
            /// pnBackBrightnesses and pnErrors are parallel arrays of nBrightnessNum entries.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "makeMask", CallingConvention = CallingConvention.Cdecl)]
            public extern static void makeMaskDll(IntPtr puchGray8, IntPtr puchMask8, int nWidth, int nStride, int nHeight,
                                      int[] pnBackBrightnesses, int[] pnErrors, int nBrightnessNum, int nMinAreaSize);
            [DllImport("Gray8Process.dll", EntryPoint = "bottomGray", CallingConvention = CallingConvention.Cdecl)]
            public extern static void bottomGrayDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight, float fBlackCut);
            [DllImport("Gray8Process.dll", EntryPoint = "topGray", CallingConvention = CallingConvention.Cdecl)]
            public extern static void topGrayDll(IntPtr puchGray8, int nWidth, int nStride, int nHeight, float fWhiteCut);
    
            [DllImport("Gray8Process.dll", EntryPoint = "SmoothAreaBrightnessCorrect", CallingConvention = CallingConvention.Cdecl)]
            public extern static void SmoothAreaBrightnessCorrectDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nReplaceType, int nErr, int nAcc);
            [DllImport("Gray8Process.dll", EntryPoint = "correctBrightness", CallingConvention = CallingConvention.Cdecl)]
            public extern static void correctBrightnessDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int nThresh, [MarshalAs(UnmanagedType.I1)] bool bWhite);
            /// <summary>
            /// puchMono, the output, comes before the source pointer. pnSeeds holds 2 * nSeedNum
            /// ints.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "findSmoothArea", CallingConvention = CallingConvention.Cdecl)]
            public extern static void findSmoothAreaDll(IntPtr puchMono, IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                        int nSmoothDeg, int[] pnSeeds, int nSeedNum);
            [DllImport("Gray8Process.dll", EntryPoint = "findSameBrightArea", CallingConvention = CallingConvention.Cdecl)]
            public extern static void findSameBrightAreaDll(IntPtr puchMono, IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                        int nErr, int[] pnSeeds, int nSeedNum);
            /// <summary>
            /// The window's top-left corner comes back through the two ref ints.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "findMaxDetailArea", CallingConvention = CallingConvention.Cdecl)]
            public extern static void findMaxDetailAreaDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                                int nAreaWidth, int nAreaHeight,
                                                ref int pnStartX, ref int pnStartY);
            /// <summary>
            /// The start and end brightness come back through ref ints. puchMask may be
            /// IntPtr.Zero.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getHistogramEnds", CallingConvention = CallingConvention.Cdecl)]
            public extern static void getHistogramEndsDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                            float fBlackCut, float fWhiteCut,
                                            ref int pnStartBrightness, ref int pnEndBrightness,
                                            IntPtr puchMask);
            [DllImport("Gray8Process.dll", EntryPoint = "gammaEx", CallingConvention = CallingConvention.Cdecl)]
            public extern static void gammaExDll(IntPtr puchGray, int nWidth, int nStride, int nHeight,
                                        int nStartBrightness, int nEndBrightness, float fGamma, IntPtr puchMask);
            /// <summary>
            /// pnHistogram256 must have room for 256 ints.
            /// </summary>
            [DllImport("Gray8Process.dll", EntryPoint = "getHistogram", CallingConvention = CallingConvention.Cdecl)]
            public extern static void getHistogramDll(IntPtr puchGray, int nWidth, int nStride, int nHeight, int[] pnHistogram256);
            [DllImport("Gray8Process.dll", EntryPoint = "RectangularityBrightArea", CallingConvention = CallingConvention.Cdecl)]
            public extern static void RectangularityBrightAreaDll(IntPtr puchGray, int nWidth, int nStride, int nHeight);
        }
    }
}
