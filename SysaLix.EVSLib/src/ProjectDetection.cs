/*
 * Collects the results of one workpiece, identified by its sequence number, as it passes through
 * several image process flows. Each flow adds one ImageProcessFlowDetection to DetectionResult
 * under its CCD index. The workpiece counts as finished once as many flows have reported as
 * expected, and as NG when any flow's tools judged NG. Dispose releases the tool images and
 * captured images of every flow.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 一个工件（同一序号）在全部检测流程上的结果，按 CCD 序号
    /// </summary>
    public class ProjectDetection
    {
        public ProjectDetection(long sequence, int expectedFlowCount)
        {
            Sequence = sequence;
            ExpectedFlowCount = expectedFlowCount;
        }

        public long Sequence { get; }

        /// <summary>
        /// 需要结果的流程数量
        /// </summary>
        public int ExpectedFlowCount { get; }

        /// <summary>
        /// Keyed by CCD index, so a second result for the same CCD never raises the count. It is
        /// concurrent so that flows running on different threads can add their results.
        /// </summary>
        public ConcurrentDictionary<int, ImageProcessFlowDetection> DetectionResult { get; } = new ConcurrentDictionary<int, ImageProcessFlowDetection>();

        /// <summary>
        /// Compares the count of results with the expected number. For example, with 3 expected and
        /// results from CCD 0 and 2, the workpiece is not finished; with 0 expected it is finished
        /// at once.
        /// </summary>
        public bool IsFinished => DetectionResult.Count >= ExpectedFlowCount;

        /// <summary>
        /// False while no flow has reported yet.
        /// </summary>
        public bool IsNG => DetectionResult.Values.Any(x => x.IsNG);

        /// <summary>
        /// 未等到全部流程结果而被放弃
        /// </summary>
        public bool IsDiscarded { get; set; }

        public DateTime StartTime { get; } = DateTime.Now;

        public DateTime FinishTime { get; set; }

        public ImageProcessFlowDetection GetImageProcessFlowDetection(int ccdIndex)
        {
            return DetectionResult.TryGetValue(ccdIndex, out var detection) ? detection : null;
        }

        internal void Dispose()
        {
            foreach (var flow in DetectionResult.Values)
            {
                flow.Dispose();
            }
        }
    }

    /// <summary>
    /// 一个图像处理流程对一个工件的结果：图像与运行过的算法工具（本工件的副本）
    /// </summary>
    public class ImageProcessFlowDetection
    {
        public ImageProcessFlowDetection(int ccdIndex, long sequence)
        {
            CCDIndex = ccdIndex;
            Sequence = sequence;
        }

        public int CCDIndex { get; }

        public long Sequence { get; }

        public List<ICapturedImage> Images { get; } = new List<ICapturedImage>();

        public List<IAlgorithmTool> AlgorithmTools { get; } = new List<IAlgorithmTool>();

        public bool IsNG => AlgorithmTools.Any(x => x.IsNg);

        /// <summary>
        /// 流程用时（毫秒）
        /// </summary>
        public int TimeElapsed { get; set; }

        internal void Dispose()
        {
            foreach (var tool in AlgorithmTools)
            {
                tool.DisposeImage();
            }
            foreach (var image in Images)
            {
                image.Dispose();
            }
        }
    }
}
