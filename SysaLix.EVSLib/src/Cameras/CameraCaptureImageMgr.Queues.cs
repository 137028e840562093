/*
 * Routes captured images into per-CCD blocking queues that the detection flows consume. Enqueue
 * takes ownership of the image: it either lands in the queue or is disposed. Each successful add
 * records the queue length as a peak in the runtime statistics.
 */
using SysaLix.EVSCore.Camera;
using System;
using System.Collections.Concurrent;

namespace SysaLix.EVSLib.Cameras
{
    public static partial class CameraCaptureImageMgr
    {
        /// <summary>
        /// 待检测的图像，按 CCD 序号；检测开始时为每个检测流程建立，停止时清空
        /// </summary>
        public static ConcurrentDictionary<int, BlockingCollection<ICapturedImage>> CapturedImageQueues { get; } = new ConcurrentDictionary<int, BlockingCollection<ICapturedImage>>();

        /// <summary>
        /// 引擎从相机取到的图像先交给它（程序切图后再 Enqueue 子图）；为 null 时直接进入检测队列
        /// </summary>
        public static Action<ICapturedImage> BeforeEnqueuingImage { get; set; }

        /// <summary>
        /// 图像进入其 CCD 的检测队列；该 CCD 不在检测时释放图像并返回 false
        /// </summary>
        public static bool Enqueue(ICapturedImage image)
        {
            if (image == null)
            {
                return false;
            }
            if (!CapturedImageQueues.TryGetValue(image.CCDIndex, out var queue) || queue.IsAddingCompleted)
            {
                image.Dispose();
                return false;
            }
            try
            {
                // The queue can be completed between the check above and this Add; the catch
                // handles that case and still disposes the image.
                queue.Add(image);
            }
            catch (InvalidOperationException)
            {
                image.Dispose();
                return false;
            }
            DetectionRuntimeUtility.Instance.RecordImages2Process(image.CCDIndex, queue.Count);
            return true;
        }
    }
}
