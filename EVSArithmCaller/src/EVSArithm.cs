/*
 * Gives GDI+ bitmaps access to native vision routines: border burr detection, template matching,
 * masking, ROI clearing, colour/gray conversion and in-place gray filters. Most public methods
 * follow one pattern: check the pixel format, lock the bits, hand the native routine Scan0 with
 * width, stride and height, copy any flat native output arrays into managed structs, then unlock.
 * Validation failures set LastError and return false or null. Routines that take no stride get a
 * tightly packed copy when the width is not a multiple of 4; GrayAligned2GrayDll packs the rows
 * and Gray2GrayAlignedDll pads them again.
 */
namespace EVSArithmCaller
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using SysaLix.Geometry;

    /// <summary>
    /// EVSArithm用于访问以C++编写的视觉算法库.
    /// </summary>
    public partial class EVSArithm
    {
        //----------------------------------------------------
        // 边缘毛刺检测接口
        //----------------------------------------------------
        /// <summary>
        /// 直线或近似直线的边缘的毛刺检测算法.
        /// </summary>
        /// <param name="pcGray">输入的灰度图片.</param>
        /// <param name="acPathVerts">
        /// 输入的插值点序列,将待检测边缘插值为首尾相连的折线.
        /// 毛刺缺陷的区域将和这条折线的斜率相同.</param>
        /// <param name="nFlawMinThickness">
        /// 折线内侧边缘和折线外侧边缘之间的距离必须超过nFlawMinSize,否则不认为有缺陷.
        /// </param>
        /// <param name="nFlawMinSize">
        /// 输出缺陷的最小面积.
        /// </param>
        /// <param name="nFlawMaxWidth">
        /// 和方向平行的缺陷大小小于该值才认为是潜在的缺陷.
        /// </param>
        /// <param name="nFlawMinHeight">
        /// 和方向垂直的缺陷大小大于该值才认为是潜在缺陷.
        /// </param>
        /// <param name="nFlawMaxHeight">
        /// 和方向垂直的缺陷大小大于该值才认为是潜在的缺陷.
        /// </param>
        /// <param name="nContrast">
        /// 图片中的缺陷需要和图片中其他地方足够不同,对比强度大于nContrast的缺陷才被认为是潜在缺陷.
        /// </param>
        /// <param name="nMinAdhesionStrength">
        /// 潜在缺陷周边最小亮度超过参数bFindDarkBurr的阀值的像素的数量大于或等于nMinAdhesionStrength,才认为是潜在缺陷.
        /// </param>
        /// <param name="bFindBrightFlaw">指定是否查找图片中偏亮的毛刺.如果需要查找偏亮的毛刺,需要将该值设置为true.</param>
        /// <param name="bFindDarkFlaw">指定是否查找图片中偏暗的毛刺.如果需要查找偏暗的毛刺,需要将该值设置为true.</param>
        /// <param name="bFindInnerFlaw">指定是否查找折线内部的毛刺如果需要查找折线内部侧的毛刺,将该值设置为true.</param>
        /// <param name="bFindOuterFlaw">指定是否查找折线外部的毛刺如果需要查找折线外部侧的毛刺,将该值设置为true.</param>
        /// <param name="acFlawInfo">检测返回的缺陷信息.</param>
        /// <param name="Mask">指定了需要额外剔除的像素的遮罩.(可选).</param>
        /// <param name="BorderCurve">返回的细化的边缘曲线数据.</param>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool detectFlatBorderBurrs(
            Bitmap pcGray, PointF[] acPathVerts,
            int nFlawMinThickness, int nFlawMinSize, int nFlawMaxWidth, int nFlawMinHeight, int nFlawMaxHeight,
            int nContrast, int nMinAdhesionStrength,
            bool bFindBrightFlaw, bool bFindDarkFlaw, bool bFindInnerFlaw, bool bFindOuterFlaw,
            out FlawInfo[] acFlawInfo, out PointF[] BorderCurve,
            Bitmap Mask = null)
        {
            // An out parameter must be assigned before any return, so both outputs start as empty
            // arrays; a caller that gets false from an early return still receives non-null,
            // zero-length arrays.
            BorderCurve = new PointF[0];
            acFlawInfo = new FlawInfo[0];
            bool bReturn = true;
            int nFlawCnt = 0;
            float[] afPathVerts;
            // The native routine writes six ints per flaw, in the order decoded at the end of this
            // method: x, y, width, height, angle, size. 1000 ints hold 166 full records (1000 / 6
            // = 166, remainder 4), and the array length is passed next to the buffer.
            int[] anFlawInfo = new int[1000];
            BitmapData pbGray, pbMask;
            IntPtr pMask = IntPtr.Zero;
            int nFindBrightOrDark;
            int nFindInnerOrOuter;
            // Room for ten curve points per input vertex, with two floats per point. For example,
            // 4 vertices give 4 * 10 * 2 = 80 floats, which become 40 PointF values after the
            // native call.
            float[] apBorderCurve = new float[acPathVerts.Length * 10 * 2];

            // Only 8-bit indexed images are accepted; the outputs stay empty and the reason is
            // left in LastError.
            if (pcGray.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                this.LastError = "必须是8位灰度图片.";
                return false;
            }

            // The native call gets the mask only as a bare pointer and reuses the gray image's
            // width, stride and height for it, so a mask of a different size or format would be
            // read with the wrong row layout. This is why both checks must pass before any bits
            // are locked.
            if (Mask != null)
            {
                if (Mask.Width != pcGray.Width || Mask.Height != pcGray.Height)
                {
                    this.LastError = "遮罩尺寸必须和输入灰度图相同.";
                    return false;
                }

                if (Mask.PixelFormat != PixelFormat.Format8bppIndexed)
                {
                    this.LastError = "遮罩必须是8位灰度图片.";
                    return false;
                }
            }

            // 将acPathVerts复制到一个float浮点数组中，第N个元素的水平作坐标
            // 存储在array[N*2]中，垂直坐标存储在array[N*2+1]中.
            afPathVerts = new float[acPathVerts.Length * 2];
            // For example, vertices (1,2) and (3,4) become the flat array {1, 2, 3, 4}; the vertex
            // count is passed separately.
            for (int nPtIndex = 0; nPtIndex < acPathVerts.Length; nPtIndex++)
            {
                afPathVerts[nPtIndex * 2 + 0] = acPathVerts[nPtIndex].X;
                afPathVerts[nPtIndex * 2 + 1] = acPathVerts[nPtIndex].Y;
            }

            // Scan0 stays valid only until UnlockBits at the end of the method. Stride is passed
            // because GDI+ pads each 8-bit row to a multiple of 4 bytes, so stride can exceed
            // width.
            pbGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                     ImageLockMode.ReadWrite,
                                     pcGray.PixelFormat);

            nFlawCnt = 0;

            // pbMask is given a value here so the compiler sees it as assigned on every path. When
            // there is no mask, pMask stays IntPtr.Zero, and that zero pointer is what the native
            // call receives.
            pbMask = null;
            // 锁定Mask的内存
            if (Mask != null)
            {
                // The mask is locked with an explicit 8-bit indexed format, which matches the
                // format check made above.
                pbMask = Mask.LockBits(new Rectangle(0, 0, Mask.Width, Mask.Height),
                                        ImageLockMode.ReadWrite,
                                        PixelFormat.Format8bppIndexed);
                pMask = pbMask.Scan0;
            }

            // 将查找亮缺陷和查找暗缺陷参数从bool变量变为enum参数变量
            //   左列为bool变量的值
            //   右侧列为enum参数的值，-1为查找暗缺陷参数，0为两者都查找，1为查找亮缺陷参数
            //     查找暗  查找亮 nFindBrightOrDark
            //  0  false   false      0
            //  1  true    false     -1
            //  2  false   true       1
            //  3  true    true       0
            nFindBrightOrDark = 0;
            if (bFindBrightFlaw && !bFindDarkFlaw)
                nFindBrightOrDark = 1;
            else if (!bFindBrightFlaw && bFindDarkFlaw)
                nFindBrightOrDark = -1;

            // 将查找偏向内部的缺陷和查找偏向外的缺陷两个布尔参数变为enum参数变量
            //   右侧列为enum参数变量的值，-1为查找偏向内部的缺陷
            //   0为两者都查找，1为查找偏向外部的缺陷
            //   外部为折线面向的一侧，内部为折线背向的一侧
            //     查找偏向内部的  查找偏向外部的 (nFindInnerOrOuter)
            //  0       false         false         0
            //  1       true          false        -1
            //  2       false         true          1
            //  3       true          true          0
            nFindInnerOrOuter = 0;
            if (bFindInnerFlaw && !bFindOuterFlaw)
                nFindInnerOrOuter = -1;
            else if (!bFindInnerFlaw && bFindOuterFlaw)
                nFindInnerOrOuter = 1;

            // The return value is the flaw count used to size acFlawInfo. This call passes true
            // together with a buffer sized for the curve; detectBorderBurrs passes false and an
            // empty array in the same slots.
            nFlawCnt = detectBorderBurrDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                                           afPathVerts, acPathVerts.Length,
                                           nFlawMinThickness, nFlawMinSize, nFlawMaxWidth, nFlawMinHeight, nFlawMaxHeight,
                                           nContrast, nMinAdhesionStrength,
                                           nFindBrightOrDark, nFindInnerOrOuter,
                                           anFlawInfo, anFlawInfo.Length,
                                           pMask, true, apBorderCurve);
            // Every slot is read pairwise from the float buffer. For example, 3 vertices give 30
            // points: point i takes X from index 2i and Y from index 2i+1, so point 5 reads
            // indices 10 and 11.
            BorderCurve = new PointF[acPathVerts.Length * 10];
            for (int i = 0; i < BorderCurve.Length; i++)
            {
                BorderCurve[i].X = apBorderCurve[i * 2];
                BorderCurve[i].Y = apBorderCurve[i * 2 + 1];
            }

            // 解锁Mask的内存
            if (Mask != null)
            {
                // Bits are unlocked in the reverse order of locking: the mask first, then the gray
                // image.
                Mask.UnlockBits(pbMask);
            }

            pcGray.UnlockBits(pbGray);

            // Record i starts at index i * 6. For example, the second flaw (i = 1) reads x from
            // index 6 and size from index 11.
            acFlawInfo = new FlawInfo[nFlawCnt];
            for (int i = 0; i < acFlawInfo.Length; i++)
            {
                acFlawInfo[i].x = anFlawInfo[i * 6 + 0];
                acFlawInfo[i].y = anFlawInfo[i * 6 + 1];
                acFlawInfo[i].width = anFlawInfo[i * 6 + 2];
                acFlawInfo[i].height = anFlawInfo[i * 6 + 3];
                acFlawInfo[i].angle = anFlawInfo[i * 6 + 4];
                acFlawInfo[i].size = anFlawInfo[i * 6 + 5];
            }

            // bReturn is never changed after it is set, so reaching this point always yields true;
            // failure is reported only through the early validation returns.
            return bReturn;
        }

        /// <summary>
        /// 直线或近似直线的边缘的毛刺检测算法.
        /// </summary>
        /// <param name="pcGray">输入的灰度图片.</param>
        /// <param name="acPathVerts">
        /// 输入的插值点序列,将待检测边缘插值为首尾相连的折线.
        /// 毛刺缺陷的区域将和这条折线的斜率相同.</param>
        /// <param name="nFlawMinThickness">
        /// 折线内侧边缘和折线外侧边缘之间的距离必须超过nFlawMinSize,否则不认为有缺陷.
        /// </param>
        /// <param name="nFlawMinSize">
        /// 输出缺陷的最小面积.
        /// </param>
        /// <param name="nFlawMaxWidth">
        /// 和方向平行的缺陷大小小于该值才认为是潜在的缺陷.
        /// </param>
        /// <param name="nFlawMinHeight">
        /// 和方向垂直的缺陷大小大于该值才认为是潜在缺陷.
        /// </param>
        /// <param name="nFlawMaxHeight">
        /// 和方向垂直的缺陷大小大于该值才认为是潜在的缺陷.
        /// </param>
        /// <param name="nContrast">
        /// 图片中的缺陷需要和图片中其他地方足够不同,对比强度大于nContrast的缺陷才被认为是潜在缺陷.
        /// </param>
        /// <param name="nMinAdhesionStrength">
        /// 潜在缺陷周边最小亮度超过参数bFindDarkBurr的阀值的像素的数量大于或等于nMinAdhesionStrength,才认为是潜在缺陷.
        /// </param>
        /// <param name="bFindBrightFlaw">指定是否查找图片中偏亮的毛刺.如果需要查找偏亮的毛刺,需要将该值设置为true.</param>
        /// <param name="bFindDarkFlaw">指定是否查找图片中偏暗的毛刺.如果需要查找偏暗的毛刺,需要将该值设置为true.</param>
        /// <param name="bFindInnerFlaw">指定是否查找折线内部的毛刺如果需要查找折线内部侧的毛刺,将该值设置为true.</param>
        /// <param name="bFindOuterFlaw">指定是否查找折线外部的毛刺如果需要查找折线外部侧的毛刺,将该值设置为true.</param>
        /// <param name="acFlawInfo">检测返回的缺陷信息.</param>
        /// <param name="Mask">指定了需要额外剔除的像素的遮罩.(可选).</param>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool detectBorderBurrs(
            Bitmap pcGray, PointF[] acPathVerts,
            int nFlawMinThickness, int nFlawMinSize, int nFlawMaxWidth, int nFlawMinHeight, int nFlawMaxHeight,
            int nContrast, int nMinAdhesionStrength,
            bool bFindBrightFlaw, bool bFindDarkFlaw, bool bFindInnerFlaw, bool bFindOuterFlaw,
            out FlawInfo[] acFlawInfo, Bitmap Mask = null)
        {
            // The out array is set to empty first, so every early return hands back a zero-length
            // result.
            acFlawInfo = new FlawInfo[0];
            bool bReturn = true;
            int nFlawCnt = 0;
            float[] afPathVerts;
            // Flaw records are again six ints each, so this buffer has the same 166-record room as
            // in detectFlatBorderBurrs.
            int[] anFlawInfo = new int[1000];
            BitmapData pbGray, pbMask;
            IntPtr pMask = IntPtr.Zero;
            int nFindBrightOrDark;
            int nFindInnerOrOuter;
            // An empty curve buffer goes with the false flag passed to the native call, so this
            // variant returns only flaw records and no refined border.
            float[] apBorderCurve = new float[0];

            // The gray image must be 8-bit indexed; otherwise LastError is set and no bits are
            // locked.
            if (pcGray.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                this.LastError = "必须是8位灰度图片.";
                return false;
            }

            // The mask must match the gray image in size and format because the native routine
            // reads it with the gray image's stride and height.
            if (Mask != null)
            {
                if (Mask.Width != pcGray.Width || Mask.Height != pcGray.Height)
                {
                    this.LastError = "遮罩尺寸必须和输入灰度图相同.";
                    return false;
                }

                if (Mask.PixelFormat != PixelFormat.Format8bppIndexed)
                {
                    this.LastError = "遮罩必须是8位灰度图片.";
                    return false;
                }
            }
            // 将acPathVerts复制到一个float浮点数组中，第N个元素的水平作坐标
            // 存储在array[N*2]中，垂直坐标存储在array[N*2+1]中.
            afPathVerts = new float[acPathVerts.Length * 2];
            // The vertices are interleaved as X then Y per point, the same flat layout
            // detectFlatBorderBurrs uses.
            for (int nPtIndex = 0; nPtIndex < acPathVerts.Length; nPtIndex++)
            {
                afPathVerts[nPtIndex * 2 + 0] = acPathVerts[nPtIndex].X;
                afPathVerts[nPtIndex * 2 + 1] = acPathVerts[nPtIndex].Y;
            }

            // The gray bits are locked with the image's own format, which the check above has
            // already fixed to 8-bit indexed.
            pbGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                     ImageLockMode.ReadWrite,
                                     pcGray.PixelFormat);

            nFlawCnt = 0;

            // With no mask, pMask remains IntPtr.Zero and pbMask stays null; the unlock step below
            // is skipped on the same condition.
            pbMask = null;
            // 锁定Mask的内存
            if (Mask != null)
            {
                pbMask = Mask.LockBits(new Rectangle(0, 0, Mask.Width, Mask.Height),
                    ImageLockMode.ReadWrite,
                    PixelFormat.Format8bppIndexed);
                pMask = pbMask.Scan0;
            }

            // 将查找亮缺陷和查找暗缺陷参数从bool变量变为enum参数变量
            //   左列为bool变量的值
            //   右侧列为enum参数的值，-1为查找暗缺陷参数，0为两者都查找，1为查找亮缺陷参数
            //     查找暗  查找亮 nFindBrightOrDark
            //  0  false   false      0
            //  1  true    false     -1
            //  2  false   true       1
            //  3  true    true       0
            nFindBrightOrDark = 0;
            if (bFindBrightFlaw && !bFindDarkFlaw)
                nFindBrightOrDark = 1;
            else if (!bFindBrightFlaw && bFindDarkFlaw)
                nFindBrightOrDark = -1;

            // 将查找偏向内部的缺陷和查找偏向外的缺陷两个布尔参数变为enum参数变量
            //   右侧列为enum参数变量的值，-1为查找偏向内部的缺陷
            //   0为两者都查找，1为查找偏向外部的缺陷
            //   外部为折线面向的一侧，内部为折线背向的一侧
            //     查找偏向内部的  查找偏向外部的 (nFindInnerOrOuter)
            //  0       false         false         0
            //  1       true          false        -1
            //  2       false         true          1
            //  3       true          true          0
            nFindInnerOrOuter = 0;
            if (bFindInnerFlaw && !bFindOuterFlaw)
                nFindInnerOrOuter = -1;
            else if (!bFindInnerFlaw && bFindOuterFlaw)
                nFindInnerOrOuter = 1;

            // Same argument order as in detectFlatBorderBurrs; only the false flag and the empty
            // curve array differ.
            nFlawCnt = detectBorderBurrDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                                           afPathVerts, acPathVerts.Length,
                                           nFlawMinThickness, nFlawMinSize, nFlawMaxWidth, nFlawMinHeight, nFlawMaxHeight,
                                           nContrast, nMinAdhesionStrength,
                                           nFindBrightOrDark, nFindInnerOrOuter,
                                           anFlawInfo, anFlawInfo.Length,
                                           pMask, false, apBorderCurve);

            // 解锁Mask的内存
            if (Mask != null)
            {
                // The mask is unlocked before the gray image, the reverse of the locking order.
                Mask.UnlockBits(pbMask);
            }

            pcGray.UnlockBits(pbGray);

            // The flaw count returned by the native call sizes the result, and six ints are
            // unpacked per record, starting at index i * 6.
            acFlawInfo = new FlawInfo[nFlawCnt];
            for (int i = 0; i < acFlawInfo.Length; i++)
            {
                acFlawInfo[i].x = anFlawInfo[i * 6 + 0];
                acFlawInfo[i].y = anFlawInfo[i * 6 + 1];
                acFlawInfo[i].width = anFlawInfo[i * 6 + 2];
                acFlawInfo[i].height = anFlawInfo[i * 6 + 3];
                acFlawInfo[i].angle = anFlawInfo[i * 6 + 4];
                acFlawInfo[i].size = anFlawInfo[i * 6 + 5];
            }

            // Always true here, because only the format and mask checks can produce false.
            return bReturn;
        }




        //----------------------------------------------------
        // 模板查找接口
        //----------------------------------------------------
        /// <summary>
        /// 模板查找算法.
        /// </summary>
        /// <param name="pcGray">需在其上查找图片的灰度图片.</param>
        /// <param name="pcTmpl">用于查找的模板灰度图片.</param>
        /// <param name="nAccDeg">
        /// 参与查找的模板及数据的压缩精度,query的宽高至少压缩到长或宽其中一个尺寸小于等于template对应尺寸的3倍.
        /// 经过压缩过的图片称为匹配特征图.
        /// 1表示原始精度;2表示原始精度/2;3表示原始精度/4;4表示原始精度/8...
        /// 压缩过的本身面积小于或等于5*5=25的像素的模板及图片将不再继续压缩,将使用当前的尺寸进行匹配.
        /// 图片长宽任意一个小于(1 &lt;&lt; 精度)的话查询的效果会不理想.
        /// 查找结果保存在Offx,OffY变量中.</param>
        /// <param name="nInaccuracyDeg">
        /// 模板查找的初始搜索步长为2^(ACCURACYDEG-1)*4,初始搜索步长的误差.
        /// 初始搜索所得到的最佳匹配结果作为多次迭代修正时的初值,在初始结果的周边进行小范围搜索.每次小范围搜索将比前次搜索有成倍的精度提升.
        /// 当前的搜索精度为2的指数·ACCURACYDEG,加上INACCURACYDEG的精度误差,此处INACCURACYDEG只应该小于井定义值,
        /// 最小精度2的5次方.
        /// </param>
        /// <param name="bUseMaskSrc">
        /// 指定查找时是否使用前景对象的灰度值计算差分的查找算法.如果查找用图片中的物体是一个铁盒,底版是布料,查找算法判断
        /// 物体区域颜色立差分值大,降低与铁盒和布料的边缘的差分的权值,这样可以控制计算偏差分的点的出现的顺序,这样可以
        /// 大幅度提高图片的匹配度.</param>
        /// <param name="bUseMaskTmpl">
        /// 指定查找时是否使用模板对象的灰度值计算差分的查找算法.如果模板中的物体是一个铁盒,底版是布料,查找算法判断
        /// 物体区域颜色立差分值大,降低与铁盒和布料的边缘的差分的权值,这样可以控制计算偏差分的点的出现的顺序,这样可以
        /// 大幅度提高图片的匹配级.</param>
        /// <param name="bInverseSensative">
        /// 指定查找算法是否查找明暗相反的图形.一般情况下要求查找和模板图形的明暗状态相同的结果,因此该参数为false.如果该
        /// 参数为true有可能查到明暗和模板图形正好相反的结果.</param>
        /// <returns>返回查找结果,失败时返回null.</returns>
        public MatchInfo findMark(
            Bitmap pcGray, Bitmap pcTmpl, int nAccDeg, int nInaccuracyDeg,
            bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative)
        {
            // 如果nAccDeg小于2则将搜索精度强制设到2.
            if (nAccDeg < 2)
                nAccDeg = 2;
            // 如果模板图过小或者查询图过小无法设置出nAccDeg这么大
            while (nAccDeg > 0 &&
                    (pcTmpl.Width >> nAccDeg) * (pcTmpl.Height >> nAccDeg) < 25)
                nAccDeg--;

            // By this point nAccDeg has been raised to at least 2 and then lowered until the
            // template shrunk by 2^nAccDeg still covers 25 pixels, stopping at 0. For example, a
            // 40x40 template with 4 drops to 3, since (40>>4)^2 = 4 < 25 but (40>>3)^2 = 25. An
            // 8x8 template falls all the way to 0.
            MatchInfo MatchInfo = null;

            // Both images must be non-null, have a positive size and be 8-bit indexed; otherwise
            // MatchInfo stays null, which is this method's failure value.
            if (pcGray != null && pcGray.Width > 0 && pcGray.Height > 0 && pcGray.PixelFormat == PixelFormat.Format8bppIndexed &&
                pcTmpl != null && pcTmpl.Width > 0 && pcTmpl.Height > 0 && pcTmpl.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // Defaults are set before the native call. findMark never writes Angle again, so a
                // translation-only match always reports 0.
                MatchInfo = new MatchInfo();
                MatchInfo.Reliability = 0;
                MatchInfo.Angle = 0.0f;

                BitmapData pbGray, pbTmpl;
                int nOffX = 0, nOffY = 0;

                // Both bitmaps stay locked across the native call, because it reads through the
                // two Scan0 pointers.
                pbGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                         ImageLockMode.ReadWrite,
                                         pcGray.PixelFormat);

                pbTmpl = pcTmpl.LockBits(new Rectangle(0, 0, pcTmpl.Width, pcTmpl.Height),
                                         ImageLockMode.ReadWrite,
                                         pcTmpl.PixelFormat);

                // The native score becomes Reliability, and the match offset is written through
                // ref into the two local ints before being copied onto the result.
                MatchInfo.Reliability = findMarkDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                                                   pbTmpl.Scan0, pbTmpl.Width, pbTmpl.Stride, pbTmpl.Height,
                                                   nAccDeg, nInaccuracyDeg,
                                                   bUseMaskSrc, bUseMaskTmpl, bInverseSensative,
                                                   ref nOffX, ref nOffY);
                MatchInfo.OffX = nOffX;
                MatchInfo.OffY = nOffY;

                // Unlocking comes after the offsets have been copied; it releases both bitmaps in
                // the same order they were locked.
                pcGray.UnlockBits(pbGray);
                pcTmpl.UnlockBits(pbTmpl);
            }
            else
            {
                this.LastError = "图片只支持8位灰度图像.";
            }
            // The result is null when validation failed; otherwise it holds the offset and score
            // even if the score is low, so callers must judge Reliability themselves.
            return MatchInfo;
        }

        /// <summary>
        /// 带小范围旋转的模板查找算法.
        /// </summary>
        /// <param name="pcGray">需在其上查找图片的灰度图片.</param>
        /// <param name="pcTmpl">用于查找的模板灰度图片.</param>
        /// <param name="nAccDeg">
        /// 参与查找的模板及数据的压缩精度,query的宽高至少压缩到长或宽其中一个尺寸小于等于template对应尺寸的3倍.
        /// 经过压缩过的图片称为匹配特征图.
        /// 1表示原始精度;2表示原始精度/2;3表示原始精度/4;4表示原始精度/8...
        /// 压缩过的本身面积小于或等于5*5=25的像素的模板及图片将不再继续压缩,将使用当前的尺寸进行匹配.
        /// 图片长宽任意一个小于(1 &lt;&lt; 精度)的话查询的效果会不理想.
        /// 查找结果保存在Offx,OffY变量中.</param>
        /// <param name="nInaccuracyDeg">
        /// 模板查找的初始搜索步长为2^(ACCURACYDEG-1)*4,初始搜索步长的误差.
        /// 初始搜索所得到的最佳匹配结果作为多次迭代修正时的初值,在初始结果的周边进行小范围搜索.每次小范围搜索将比前次搜索有成倍的精度提升.
        /// 当前的搜索精度为2的指数·ACCURACYDEG,加上INACCURACYDEG的精度误差,此处INACCURACYDEG只应该小于井定义值,
        /// 最小精度2的5次方.
        /// </param>
        /// <param name="bUseMaskSrc">
        /// 指定查找时是否使用前景对象的灰度值计算差分的查找算法.如果查找用图片中的物体是一个铁盒,底版是布料,查找算法判断
        /// 物体区域颜色立差分值大,降低与铁盒和布料的边缘的差分的权值,这样可以控制计算偏差分的点的出现的顺序,这样可以
        /// 大幅度提高图片的匹配度.</param>
        /// <param name="bUseMaskTmpl">
        /// 指定查找时是否使用模板对象的灰度值计算差分的查找算法.如果模板中的物体是一个铁盒,底版是布料,查找算法判断
        /// 物体区域颜色立差分值大,降低与铁盒和布料的边缘的差分的权值,这样可以控制计算偏差分的点的出现的顺序,这样可以
        /// 大幅度提高图片的匹配级.</param>
        /// <param name="bInverseSensative">
        /// 指定查找算法是否查找明暗相反的图形.一般情况下要求查找和模板图形的明暗状态相同的结果,因此该参数为false.如果该
        /// 参数为true有可能查到明暗和模板图形正好相反的结果.</param>
        /// <returns>返回查找结果,失败时返回null.</returns>
        public MatchInfo findMarkWithSmallAngle(
            Bitmap pcGray, Bitmap pcTmpl, int nAccDeg, int nInaccuracyDeg,
            bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative)
        {
            // 如果模板图过小或者查询图过小无法设置出nAccDeg这么大
            while (nAccDeg > 0 &&
                (pcTmpl.Width >> nAccDeg) * (pcTmpl.Height >> nAccDeg) < 25)
                nAccDeg--;
            // Unlike findMark, nAccDeg is not raised to 2 first. It is only lowered by the
            // template-size loop above, so the value the caller passed in, down to 0, reaches the
            // native routine.
            MatchInfo MatchInfo = null;

            if (pcGray != null && pcGray.Width > 0 && pcGray.Height > 0 && pcGray.PixelFormat == PixelFormat.Format8bppIndexed &&
                pcTmpl != null && pcTmpl.Width > 0 && pcTmpl.Height > 0 && pcTmpl.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                MatchInfo = new MatchInfo();
                MatchInfo.Reliability = 0;
                MatchInfo.Angle = 0.0f;

                BitmapData pbGray, pbTmpl;
                int nOffX = 0, nOffY = 0;
                // This receives the small rotation found by the native routine, alongside the two
                // integer offsets.
                float fAngle = 0.0f;

                pbGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                         ImageLockMode.ReadWrite,
                                         pcGray.PixelFormat);

                pbTmpl = pcTmpl.LockBits(new Rectangle(0, 0, pcTmpl.Width, pcTmpl.Height),
                                         ImageLockMode.ReadWrite,
                                         pcTmpl.PixelFormat);

                // The native routine returns the score and writes the offset and the angle through
                // the three ref locals.
                MatchInfo.Reliability = findMarkWidthSmallAngleDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                                                                pbTmpl.Scan0, pbTmpl.Width, pbTmpl.Stride, pbTmpl.Height,
                                                                nAccDeg, nInaccuracyDeg,
                                                                bUseMaskSrc, bUseMaskTmpl, bInverseSensative,
                                                                ref nOffX, ref nOffY, ref fAngle);
                MatchInfo.OffX = nOffX;
                MatchInfo.OffY= nOffY;
                // Angle is the only field this method sets differently from findMark; it comes
                // straight from the native fAngle.
                MatchInfo.Angle = fAngle;

                // Both bitmaps are unlocked once all three outputs have been copied out.
                pcGray.UnlockBits(pbGray);
                pcTmpl.UnlockBits(pbTmpl);
            }
            else
            {
                this.LastError = "图片只支持8位灰度图像.";
            }
            return MatchInfo;
        }

        /// <summary>
        /// 多模板匹配的模板查找算法.
        /// </summary>
        /// <param name="pcGray">需在其上查找图片的灰度图片.</param>
        /// <param name="pcTmpl">用于查找的模板灰度图片.</param>
        /// <param name="nAccDeg">
        /// 参与查找的模板及数据的压缩精度,query的宽高至少压缩到长或宽其中一个尺寸小于等于template对应尺寸的3倍.
        /// 经过压缩过的图片称为匹配特征图.
        /// 1表示原始精度;2表示原始精度/2;3表示原始精度/4;4表示原始精度/8...
        /// 压缩过的本身面积小于或等于5*5=25的像素的模板及图片将不再继续压缩,将使用当前的尺寸进行匹配.
        /// 图片长宽任意一个小于(1 &lt;&lt; 精度)的话查询的效果会不理想.
        /// 查找结果保存在Offx,OffY变量中.</param>
        /// <param name="nInaccuracyDeg">
        /// 模板查找的初始搜索步长为2^(ACCURACYDEG-1)*4,初始搜索步长的误差.
        /// 初始搜索所得到的最佳匹配结果作为多次迭代修正时的初值,在初始结果的周边进行小范围搜索.每次小范围搜索将比前次搜索有成倍的精度提升.
        /// 当前的搜索精度为2的指数·ACCURACYDEG,加上INACCURACYDEG的精度误差,此处INACCURACYDEG只应该小于井定义值,
        /// 最小精度2的5次方.
        /// </param>
        /// <param name="fMinMatch">最小可信度.查找结果可信度分数高于该值的一律作为查找结果返回.</param>
        /// <param name="bUseMaskSrc">
        /// 指定查找时是否使用前景对象的灰度值计算差分的查找算法.如果查找用图片中的物体是一个铁盒,底版是布料,查找算法判断
        /// 物体区域颜色立差分值大,降低与铁盒和布料的边缘的差分的权值,这样可以控制计算偏差分的点的出现的顺序,这样可以
        /// 大幅度提高图片的匹配度.</param>
        /// <param name="bUseMaskTmpl">
        /// 指定查找时是否使用模板对象的灰度值计算差分的查找算法.如果模板中的物体是一个铁盒,底版是布料,查找算法判断
        /// 物体区域颜色立差分值大,降低与铁盒和布料的边缘的差分的权值,这样可以控制计算偏差分的点的出现的顺序,这样可以
        /// 大幅度提高图片的匹配级.</param>
        /// <param name="bInverseSensative">
        /// 指定查找算法是否查找明暗相反的图形.一般情况下要求查找和模板图形的明暗状态相同的结果,因此该参数为false.如果该
        /// 参数为true有可能查到明暗和模板图形正好相反的结果.</param>
        /// <param name="apcMIs">查找的结果.
        /// 结果返回的ANGLE都是0而且RELIABILITY从大到小依次排列.</param>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool findMarkExt(
            Bitmap pcGray, Bitmap pcTmpl, int nAccDeg, int nInaccuracyDeg, float fMinMatch,
            bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative, out MatchInfo[] apcMIs)
        {
            // nAccDeg is clamped into the range 2..5. For example, 1 becomes 2 and 7 becomes 5. No
            // template-size loop runs here, unlike in findMark.
            if (nAccDeg < 2)
            {
                nAccDeg = 2;
            }

            if (nAccDeg > 5)
            {
                nAccDeg = 5;
            }

            // A failed call leaves this empty array, so callers always get a non-null array.
            apcMIs = new MatchInfo[0];

            if (pcGray != null && pcGray.Width > 0 && pcGray.Height > 0 && pcGray.PixelFormat == PixelFormat.Format8bppIndexed &&
                pcTmpl != null && pcTmpl.Width > 0 && pcTmpl.Height > 0 && pcTmpl.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                BitmapData pbGray, pbTmpl;
                // The native routine writes three floats per match: OffX, OffY, Reliability. 1024
                // floats hold 341 full triples (1024 / 3 = 341, remainder 1).
                float[] afMI = new float[1024];
                int nMICnt = 0;

                pbGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                         ImageLockMode.ReadWrite,
                                         pcGray.PixelFormat);

                pbTmpl = pcTmpl.LockBits(new Rectangle(0, 0, pcTmpl.Width, pcTmpl.Height),
                                         ImageLockMode.ReadWrite,
                                         pcTmpl.PixelFormat);

                // The fixed statement pins afMI so the garbage collector cannot move it while the
                // native routine writes through the raw pointer. The pin ends when the block
                // closes, which is why decoding reads afMI as a normal array afterwards.
                unsafe
                {
                    fixed (float* pMIPtr = &afMI[0])
                    {
                        // The return value is the number of matches written; the buffer capacity
                        // of 1024 floats is passed as the last argument.
                        nMICnt = findMarkExtDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                                                pbTmpl.Scan0, pbTmpl.Width, pbTmpl.Stride, pbTmpl.Height,
                                                nAccDeg, nInaccuracyDeg,
                                                fMinMatch,
                                                bUseMaskSrc, bUseMaskTmpl, bInverseSensative,
                                                (IntPtr)pMIPtr, 1024);
                    }
                }

                // The result array is sized by the native count. Match i starts at index i * 3, so
                // i = 2 reads indices 6, 7 and 8.
                apcMIs = new MatchInfo[nMICnt];

                for (int i = 0; i < apcMIs.Length; i++)
                {
                    apcMIs[i] = new MatchInfo();
                    apcMIs[i].OffX = afMI[i * 3 + 0];
                    apcMIs[i].OffY = afMI[i * 3 + 1];
                    // Angle is forced to 0 for every match, since the native buffer carries no
                    // angle field.
                    apcMIs[i].Angle = 0.0f;
                    apcMIs[i].Reliability = afMI[i * 3 + 2];
                }

                // Unlocking here is independent of the decoding above, because afMI is a managed
                // copy of the results.
                pcGray.UnlockBits(pbGray);
                pcTmpl.UnlockBits(pbTmpl);

                // True means the native call ran, even if it found no matches; an empty array is a
                // valid result.
                return true;
            }
            else
            {
                // Either image failing its check leaves apcMIs empty and returns false.
                this.LastError = "图片只支持8位灰度图像.";
                return false;
            }
        }



        /// <summary>
        /// 将图片上Mask中为0的像素全部置为0.
        /// </summary>
        /// <param name="pcGray">输入的图像.</param>
        /// <param name="pcMask">输入的Mask.</param>
        /// <returns>返回true为正确返回.</returns>
        public bool applyMask2Bmp(Bitmap pcGray, Bitmap pcMask)
        {
            // The result stays false unless both images pass validation and the native call runs.
            bool bReturn = false;

            // Unlike the burr detectors, the two sizes are not compared here; the native routine
            // gets each image's own width, stride and height.
            if (pcGray != null && pcGray.Width > 0 && pcGray.Height > 0 && pcGray.PixelFormat == PixelFormat.Format8bppIndexed &&
                pcMask != null && pcMask.Width > 0 && pcMask.Height > 0 && pcMask.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                BitmapData pbGray, pbMask;

                pbGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                         ImageLockMode.ReadWrite,
                                         pcGray.PixelFormat);

                pbMask = pcMask.LockBits(new Rectangle(0, 0, pcMask.Width, pcMask.Height),
                                         ImageLockMode.ReadWrite,
                                         pcMask.PixelFormat);

                // The gray image is modified in place through its Scan0; the mask is passed as the
                // second image.
                applyMask2BmpDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                                 pbMask.Scan0, pbMask.Width, pbMask.Stride, pbMask.Height);

                // Both bitmaps are unlocked after the native call, gray first and then the mask.
                pcGray.UnlockBits(pbGray);
                pcMask.UnlockBits(pbMask);

                bReturn = true;
            }
            else
            {
                this.LastError = "图片只支持8位灰度图像.";
            }
            return bReturn;
        }

        /// <summary>
        /// 将图片上一个ROI区域之外的所有点全部置为0.
        /// ROI区域有两种,一种是单个四边形组成的ROI区域,其中还可能包含多个四边形组成的NGROI区域,其中被挖去的区域视为禁区.
        /// 另外一种是多个四边形组成的ROI区域,每个四边形ROI区域可以包含一个NGROI区域.
        /// </summary>
        /// <param name="pcGray">输入的灰度图片.</param>
        /// <param name="apcOKROI">ROI四边形区域的左上、右上、右下、左下四个坐标,如果是空指针,将不使用ROI区域功能.</param>
        /// <param name="apcNGROI">挖去的NGROI四边形区域的左上、右上、右下、左下四点坐标.</param>
        /// <returns>返回true表示正常返回,返回false表示失败.</returns>
        public bool applyROI2Bmp(Bitmap pcGray, Point[] apcOKROI = null, Point[][] apcNGROI = null)
        {
            // Only the format is checked; the ROI arguments may be null, and they are passed
            // straight to buildOKNGInfo.
            if (pcGray.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                this.LastError = "必须是8位灰度图片.";
                return false;
            }
            int[] anroi;
            bool bFirstDim, bClip;
            // buildOKNGInfo turns the OK and NG quadrilaterals into one int array plus the flags
            // bFirstDim and bClip. Its length halved is passed as the count, so it holds value
            // pairs; for example, 8 ints give a count of 4.
            buildOKNGInfo(out anroi, out bFirstDim, out bClip, apcOKROI, apcNGROI);

            BitmapData pbGray;

            // The gray bits are locked as 8-bit indexed and changed in place through Scan0 by the
            // native routine.
            pbGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                     ImageLockMode.ReadWrite,
                                     PixelFormat.Format8bppIndexed);

            applyROI2BmpDll(pbGray.Scan0, pbGray.Width, pbGray.Stride, pbGray.Height,
                            anroi, anroi.Length / 2, bFirstDim, bClip);
            pcGray.UnlockBits(pbGray);

            // Returns true whenever the format check passed; the native call's outcome is not
            // examined.
            return true;
        }




        //----------------------------------------------------
        // 图片处理接口
        //----------------------------------------------------
        /// <summary>
        /// 将一个8位灰度图片转换为24位彩色图片.
        /// </summary>
        /// <param name="pcGray">输入的灰度图片.</param>
        /// <returns>返回转换后的彩色图像.</returns>
        public Bitmap Gray2DIB(Bitmap pcGray)
        {
            // Only 8-bit indexed input is converted; anything else returns null with LastError
            // set.
            if (pcGray.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位彩图.";
                return null;
            }

            // A new 24-bit bitmap of the same size is created and returned; the caller receives it
            // as a separate object from the input.
            Bitmap DIB = new Bitmap(pcGray.Width, pcGray.Height, PixelFormat.Format24bppRgb);
            BitmapData bmpGray = pcGray.LockBits(new Rectangle(0, 0, pcGray.Width, pcGray.Height),
                                               ImageLockMode.ReadWrite,
                                               pcGray.PixelFormat);
            BitmapData bmpDIB = DIB.LockBits(new Rectangle(0, 0, DIB.Width, DIB.Height),
                                               ImageLockMode.ReadWrite,
                                               DIB.PixelFormat);
            IntPtr pGray = bmpGray.Scan0;
            IntPtr pDIB = bmpDIB.Scan0;

            // ((w + 3) >> 2) << 2 rounds w up to a multiple of 4. GDI+ pads 8-bit rows to 4 bytes,
            // so the rows are only packed when the two differ. For example, w = 10 gives 12, which
            // differs from 10, so the packing path is taken; w = 12 gives 12, so the direct path
            // is taken.
            if (((pcGray.Width + 3) >> 2) << 2 != pcGray.Width)
            {
                // The temporary buffer holds exactly w * h bytes with no row padding. For example,
                // a 10x5 image needs 50 bytes, against 60 in the bitmap whose stride is 12.
                IntPtr pr = Marshal.AllocHGlobal(pcGray.Width * pcGray.Height);

                // The gray rows are packed into pr first, and Gray2DIBDll then reads from the
                // packed copy; only the source side is repacked, and pDIB is written directly.
                GrayAligned2GrayDll(pGray, pr, pcGray.Width, pcGray.Height);
                Gray2DIBDll(pr, pDIB, pcGray.Width, pcGray.Height);

                // The unmanaged buffer must be freed explicitly, because it is not tracked by the
                // garbage collector.
                Marshal.FreeHGlobal(pr);
            }
            else
            {
                Gray2DIBDll(pGray, pDIB, pcGray.Width, pcGray.Height);
            }

            // Unlocking the new bitmap first and then the input leaves both usable once the method
            // returns.
            DIB.UnlockBits(bmpDIB);
            pcGray.UnlockBits(bmpGray);

            return DIB;
        }

        /// <summary>
        /// 返回一个24位彩色图片中的红色通道.
        /// 该函数将红色通道提取为一个灰度图片.
        /// </summary>
        /// <param name="pcBmp">输入的彩色图片.</param>
        /// <returns>返回灰度图.</returns>
        public Bitmap DIBGetRChannel(Bitmap pcBmp)
        {
            // Only 24-bit RGB input is accepted; otherwise the method returns null and sets
            // LastError.
            if (pcBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                LastError = "图片非24位彩图.";
                return null;
            }

            // The new 8-bit bitmap receives the channel values and is returned to the caller.
            Bitmap rChn = new Bitmap(pcBmp.Width, pcBmp.Height, PixelFormat.Format8bppIndexed);
            BitmapData bmpDIB = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                               ImageLockMode.ReadWrite,
                                               pcBmp.PixelFormat);
            BitmapData bmpRC = rChn.LockBits(new Rectangle(0, 0, rChn.Width, rChn.Height),
                                               ImageLockMode.ReadWrite,
                                               rChn.PixelFormat);
            IntPtr pDIB = bmpDIB.Scan0;
            IntPtr pRC = bmpRC.Scan0;

            // The packing runs the other way here: the native routine writes packed bytes into pr,
            // and Gray2GrayAlignedDll spreads them into the padded rows of the output. For
            // example, w = 10 gives 10 bytes per packed row and a destination stride of 12. The
            // 24-bit source is passed directly on both paths.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                DIBGetRChannelDll(pDIB, pr, pcBmp.Width, pcBmp.Height);
                Gray2GrayAlignedDll(pr, pRC, pcBmp.Width, pcBmp.Height);

                // The temporary buffer is freed once its contents have been copied into the output
                // bitmap.
                Marshal.FreeHGlobal(pr);
            }
            else
            {
                DIBGetRChannelDll(pDIB, pRC, pcBmp.Width, pcBmp.Height);
            }

            rChn.UnlockBits(bmpRC);
            pcBmp.UnlockBits(bmpDIB);

            return rChn;
        }

        /// <summary>
        /// 返回一个24位彩色图片中的绿色通道.
        /// 该函数将绿色通道提取为一个灰度图片.
        /// </summary>
        /// <param name="pcBmp">输入的彩色图片.</param>
        /// <returns>返回灰度图.</returns>
        public Bitmap DIBGetGChannel(Bitmap pcBmp)
        {
            // Only 24-bit RGB input is accepted, as for the red channel.
            if (pcBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                LastError = "图片非24位彩图.";
                return null;
            }

            Bitmap gChn = new Bitmap(pcBmp.Width, pcBmp.Height, PixelFormat.Format8bppIndexed);
            BitmapData bmpDIB = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                               ImageLockMode.ReadWrite,
                                               pcBmp.PixelFormat);
            BitmapData bmpGC = gChn.LockBits(new Rectangle(0, 0, gChn.Width, gChn.Height),
                                               ImageLockMode.ReadWrite,
                                               gChn.PixelFormat);
            IntPtr pDIB = bmpDIB.Scan0;
            IntPtr pGC = bmpGC.Scan0;

            // The same alignment test as DIBGetRChannel: packed output goes into pr and is then
            // padded into gChn's rows when the width is not a multiple of 4.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                DIBGetGChannelDll(pDIB, pr, pcBmp.Width, pcBmp.Height);
                Gray2GrayAlignedDll(pr, pGC, pcBmp.Width, pcBmp.Height);

                // Freed after the padded copy into the output bitmap is complete.
                Marshal.FreeHGlobal(pr);
            }
            else
            {
                DIBGetGChannelDll(pDIB, pGC, pcBmp.Width, pcBmp.Height);
            }

            gChn.UnlockBits(bmpGC);
            pcBmp.UnlockBits(bmpDIB);

            return gChn;
        }

        /// <summary>
        /// 返回一个24位彩色图片中的蓝色通道.
        /// 该函数将蓝色通道提取为一个灰度图片.
        /// </summary>
        /// <param name="pcBmp">输入的彩色图片.</param>
        /// <returns>返回灰度图.</returns>
        public Bitmap DIBGetBChannel(Bitmap pcBmp)
        {
            // Only 24-bit RGB input is accepted, as for the other channels.
            if (pcBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                LastError = "图片非24位彩图.";
                return null;
            }

            Bitmap bChn = new Bitmap(pcBmp.Width, pcBmp.Height, PixelFormat.Format8bppIndexed);
            BitmapData bmpDIB = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                               ImageLockMode.ReadWrite,
                                               pcBmp.PixelFormat);
            // The output is locked with an explicit 8-bit indexed format, which is the format it
            // was created with.
            BitmapData bmpBC = bChn.LockBits(new Rectangle(0, 0, bChn.Width, bChn.Height),
                                               ImageLockMode.ReadWrite,
                                               PixelFormat.Format8bppIndexed);
            IntPtr pDIB = bmpDIB.Scan0;
            IntPtr pBC = bmpBC.Scan0;

            // The alignment test and the repacking match the red and green extractors.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                DIBGetBChannelDll(pDIB, pr, pcBmp.Width, pcBmp.Height);
                Gray2GrayAlignedDll(pr, pBC, pcBmp.Width, pcBmp.Height);

                Marshal.FreeHGlobal(pr);
            }
            else
            {
                DIBGetBChannelDll(pDIB, pBC, pcBmp.Width, pcBmp.Height);
            }

            bChn.UnlockBits(bmpBC);
            pcBmp.UnlockBits(bmpDIB);

            return bChn;
        }

        /// <summary>
        /// 移动一张灰度图片.
        /// </summary>
        /// <param name="pcBmp">需要移动的灰度图.</param>
        /// <param name="nOffX">向右移动的像素数目. 负数代表向左.</param>
        /// <param name="nOffY">向下移动的像素数目. 负数代表向上.</param>
        /// <returns>返回true表示处理正常.</returns>
        public bool moveGray(Bitmap pcBmp, int nOffX, int nOffY)
        {
            // Only 8-bit indexed images can be shifted.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位灰度图片.";
                return false;
            }
            BitmapData pbBmp;

            pbBmp = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                   ImageLockMode.ReadWrite,
                                   pcBmp.PixelFormat);
            // The stride is passed here, so the native routine handles row padding itself and no
            // packed copy is needed, unlike expand or erode. Positive offsets move right and down,
            // as the parameter docs state.
            moveGrayDll(pbBmp.Scan0, pbBmp.Width, pbBmp.Stride, pbBmp.Height, nOffX, nOffY);
            pcBmp.UnlockBits(pbBmp);

            return true;
        }

        /// <summary>
        /// 将一张灰度图中的图像扩张一个像素.
        /// </summary>
        /// <param name="pcBmp">需要扩张的灰度图.</param>
        /// <param name="nTimes">需要扩张的像素数目.</param>
        /// <returns>返回true表示处理正常.</returns>
        public bool expand(Bitmap pcBmp, int nTimes)
        {
            // Only 8-bit indexed images are accepted.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位灰度图片.";
                return false;
            }

            BitmapData pbBmp;

            pbBmp = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                             ImageLockMode.ReadWrite,
                                             pcBmp.PixelFormat);
            IntPtr pBmp = pbBmp.Scan0;

            // When the width is not a multiple of 4, the rows are packed into pr, the native
            // routine works on pr in place nTimes, and the result is padded back into the bitmap.
            // Both copies are needed because expandDll gets no stride.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                GrayAligned2GrayDll(pBmp, pr, pcBmp.Width, pcBmp.Height);
                expandDll(pr, pcBmp.Width, pcBmp.Height, nTimes);
                Gray2GrayAlignedDll(pr, pBmp, pcBmp.Width, pcBmp.Height);

                Marshal.FreeHGlobal(pr);
            }
            else
            {
                // For widths that are a multiple of 4, the stride equals the width, so the
                // bitmap's own buffer is already packed and is changed directly.
                expandDll(pBmp, pcBmp.Width, pcBmp.Height, nTimes);
            }

            pcBmp.UnlockBits(pbBmp);

            return true;
        }

        /// <summary>
        /// 将一张灰度图中的图像缩小一个像素.
        /// </summary>
        /// <param name="pcBmp">需要缩小的灰度图.</param>
        /// <param name="nTimes">需要缩小的像素数目.</param>
        /// <returns>返回true表示处理正常.</returns>
        public bool erode(Bitmap pcBmp, int nTimes)
        {
            // Only 8-bit indexed images are accepted.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位灰度图片.";
                return false;
            }
            BitmapData pbBmp;

            pbBmp = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                   ImageLockMode.ReadWrite,
                                   pcBmp.PixelFormat);
            IntPtr pBmp = pbBmp.Scan0;

            // The same copy-out, process and copy-back sequence as expand; skipping the copy back
            // would leave the bitmap unchanged on the packed path.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                GrayAligned2GrayDll(pBmp, pr, pcBmp.Width, pcBmp.Height);
                erodeDll(pr, pcBmp.Width, pcBmp.Height, nTimes);
                Gray2GrayAlignedDll(pr, pBmp, pcBmp.Width, pcBmp.Height);

                Marshal.FreeHGlobal(pr);
            }
            else
            {
                erodeDll(pBmp, pcBmp.Width, pcBmp.Height, nTimes);
            }

            pcBmp.UnlockBits(pbBmp);

            return true;
        }

        /// <summary>
        /// 将一张灰度图自动二值化.
        /// </summary>
        /// <param name="pcBmp">需要二值化的灰度图.</param>
        /// <returns>返回true处理正常.</returns>
        public bool AutoThreshold(Bitmap pcBmp)
        {
            // Only 8-bit indexed images are accepted; the threshold is applied in place.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位灰度图片.";
                return false;
            }
            BitmapData pbGray;

            pbGray = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                     ImageLockMode.ReadWrite,
                                     pcBmp.PixelFormat);
            IntPtr pGray = pbGray.Scan0;

            // When padding is present, the native routine runs on a packed copy, and the binarized
            // result is padded back into the bitmap.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                GrayAligned2GrayDll(pGray, pr, pcBmp.Width, pcBmp.Height);
                AutoThresholdDll(pr, pcBmp.Width, pcBmp.Height);
                Gray2GrayAlignedDll(pr, pGray, pcBmp.Width, pcBmp.Height);

                Marshal.FreeHGlobal(pr);
            }
            else
            {
                AutoThresholdDll(pGray, pcBmp.Width, pcBmp.Height);
            }

            pcBmp.UnlockBits(pbGray);

            return true;
        }

        /// <summary>
        /// 将一个灰度图中的灰度值反向 (255-灰度值)
        /// </summary>
        /// <param name="pcBmp">需要处理的灰度图.</param>
        /// <returns>返回true处理正常.</returns>
        private bool inverseGray(Bitmap pcBmp)
        {
            // Only 8-bit indexed images are accepted; the summary describes the result as 255
            // minus each gray value, done in place.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位灰度图片.";
                return false;
            }
            BitmapData pbGray;

            pbGray = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                     ImageLockMode.ReadWrite,
                                     pcBmp.PixelFormat);
            IntPtr pGray = pbGray.Scan0;

            // The same packing sequence as the other in-place gray routines, chosen by the same
            // width test.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                GrayAligned2GrayDll(pGray, pr, pcBmp.Width, pcBmp.Height);
                inverseGrayDll(pr, pcBmp.Width, pcBmp.Height);
                Gray2GrayAlignedDll(pr, pGray, pcBmp.Width, pcBmp.Height);

                Marshal.FreeHGlobal(pr);
            }
            else
            {
                inverseGrayDll(pGray, pcBmp.Width, pcBmp.Height);
            }

            pcBmp.UnlockBits(pbGray);

            return true;
        }

        /// <summary>
        /// 调整一个灰度图片的gamma值.
        /// </summary>
        /// <param name="pcBmp">需要处理的灰度图.</param>
        /// <param name="fGamma">gamma值.</param>
        /// <returns>返回true处理正常.</returns>
        private bool Gamma(Bitmap pcBmp, float fGamma)
        {
            // Only 8-bit indexed images are accepted; fGamma is passed unchanged to the native
            // routine.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位灰度图片.";
                return false;
            }
            BitmapData pbGray;

            pbGray = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                     ImageLockMode.ReadWrite,
                                     pcBmp.PixelFormat);
            IntPtr pGray = pbGray.Scan0;

            // When padding is present, the gamma adjustment runs on a packed copy that is then
            // written back row by row.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                GrayAligned2GrayDll(pGray, pr, pcBmp.Width, pcBmp.Height);
                GammaDll(pr, pcBmp.Width, pcBmp.Height, fGamma);
                Gray2GrayAlignedDll(pr, pGray, pcBmp.Width, pcBmp.Height);

                Marshal.FreeHGlobal(pr);
            }
            else
            {
                GammaDll(pGray, pcBmp.Width, pcBmp.Height, fGamma);
            }

            pcBmp.UnlockBits(pbGray);

            return true;
        }

        /// <summary>
        /// 按黑白两端的裁剪比例拉伸一个灰度图片的直方图.
        /// </summary>
        /// <param name="pcBmp">需要处理的灰度图.</param>
        /// <param name="fBlackCut">暗端裁剪比例.</param>
        /// <param name="fWhiteCut">亮端裁剪比例.</param>
        /// <returns>返回true处理正常.</returns>
        private bool fitHistogram(Bitmap pcBmp, float fBlackCut, float fWhiteCut)
        {
            // Only 8-bit indexed images are accepted; both cut ratios are passed unchanged to the
            // native routine.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "图片非8位灰度图片.";
                return false;
            }
            BitmapData pbGray;

            pbGray = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                     ImageLockMode.ReadWrite,
                                     pcBmp.PixelFormat);
            IntPtr pGray = pbGray.Scan0;

            // When padding is present, the histogram stretch works on a packed copy, and the
            // result is padded back into the bitmap before it is unlocked.
            if (((pcBmp.Width + 3) >> 2) << 2 != pcBmp.Width)
            {
                IntPtr pr = Marshal.AllocHGlobal(pcBmp.Width * pcBmp.Height);

                GrayAligned2GrayDll(pGray, pr, pcBmp.Width, pcBmp.Height);
                fitHistogramDll(pr, pcBmp.Width, pcBmp.Height, fBlackCut, fWhiteCut);
                Gray2GrayAlignedDll(pr, pGray, pcBmp.Width, pcBmp.Height);

                Marshal.FreeHGlobal(pr);
            }
            else
            {
                fitHistogramDll(pGray, pcBmp.Width, pcBmp.Height, fBlackCut, fWhiteCut);
            }

            pcBmp.UnlockBits(pbGray);

            return true;
        }
    }
}
