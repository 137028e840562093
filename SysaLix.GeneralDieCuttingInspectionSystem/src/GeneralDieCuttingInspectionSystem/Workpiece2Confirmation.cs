/*
 * Bundles one NG workpiece awaiting manual confirmation: result bitmaps and detection results per
 * CCD index, two sequence numbers and a centre point. Dispose frees the bitmaps it holds.
 */
using SysaLix.EVSLib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// 等待人工确认的 NG 工件：各 CCD 画上检测结果的图像与检测结果
    /// </summary>
    public class Workpiece2Confirmation : IDisposable
    {
        public long Sequence { get; set; }

        /// <summary>
        /// 工件到达剔废位置时的图像序号
        /// </summary>
        public long TriggerSequence { get; set; }

        /// <summary>
        /// 按 CCD 序号的结果图像
        /// </summary>
        public Dictionary<int, Bitmap> Images { get; set; }

        public ConcurrentDictionary<int, ImageProcessFlowDetection> DetectResult { get; set; }

        public PointF CenterRulerMm { get; set; }

        /// <summary>
        /// Skips null entries and empties the dictionary afterwards, so a second call has nothing
        /// left to dispose; DetectResult is left untouched.
        /// </summary>
        public void Dispose()
        {
            if (Images == null)
            {
                return;
            }
            foreach (var image in Images.Values)
            {
                image?.Dispose();
            }
            Images.Clear();
        }
    }
}
