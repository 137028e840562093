/*
 * A single shared instance collects timing samples in unbounded concurrent queues: one per CCD
 * index, plus -1 for a whole workpiece, and a separate queue for in-process times. It also keeps a
 * per-CCD peak of pending images. Readers get the minimum, maximum and percentiles by copying and
 * sorting the samples on every call. Clear resets everything.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 检测运行统计：每个流程一幅图像的检测用时、工件（-1）的检测用时、工件从首幅图像到完成的时间、待检图像数量的最大值
    /// </summary>
    public class DetectionRuntimeUtility
    {
        public static DetectionRuntimeUtility Instance { get; } = new DetectionRuntimeUtility();

        private readonly ConcurrentDictionary<int, ConcurrentQueue<int>> _times = new ConcurrentDictionary<int, ConcurrentQueue<int>>();

        private readonly ConcurrentQueue<int> _inProcessTimes = new ConcurrentQueue<int>();

        private readonly ConcurrentDictionary<int, int> _maxImages2Process = new ConcurrentDictionary<int, int>();

        private DetectionRuntimeUtility()
        {
        }

        public void Clear()
        {
            _times.Clear();
            while (_inProcessTimes.TryDequeue(out _))
            {
            }
            _maxImages2Process.Clear();
        }

        /// <summary>
        /// 记录用时，ccdIndex 为 -1 时是工件的用时
        /// </summary>
        public void Record(int ccdIndex, int timeInMs)
        {
            _times.GetOrAdd(ccdIndex, x => new ConcurrentQueue<int>()).Enqueue(timeInMs);
        }

        public void RecordDetectionInProcess(int timeInMs)
        {
            _inProcessTimes.Enqueue(timeInMs);
        }

        public void RecordImages2Process(int ccdIndex, int count)
        {
            // Keeps the larger of the stored and new counts, so the value is the peak since the
            // last Clear.
            _maxImages2Process.AddOrUpdate(ccdIndex, count, (k, v) => Math.Max(v, count));
        }

        public int MaxImage2Process(int ccdIndex) => _maxImages2Process.TryGetValue(ccdIndex, out var count) ? count : 0;

        public int MinTime(int ccdIndex) => Percentile(Get(ccdIndex), 0);

        public int MaxTime(int ccdIndex) => Percentile(Get(ccdIndex), 1);

        public int P99Time(int ccdIndex) => Percentile(Get(ccdIndex), 0.99);

        public int P999Time(int ccdIndex) => Percentile(Get(ccdIndex), 0.999);

        public int DetectionInProcessMin() => Percentile(_inProcessTimes, 0);

        public int DetectionInProcessMax() => Percentile(_inProcessTimes, 1);

        public int DetectionInProcessP99() => Percentile(_inProcessTimes, 0.99);

        public int DetectionInProcessP999() => Percentile(_inProcessTimes, 0.999);

        /// <summary>
        /// A CCD with no records gives null, which Percentile reports as 0.
        /// </summary>
        private ConcurrentQueue<int> Get(int ccdIndex) => _times.TryGetValue(ccdIndex, out var queue) ? queue : null;

        /// <summary>
        /// 第 p 分位的用时（0 为最小，1 为最大）；没有记录时为 0
        /// </summary>
        private static int Percentile(ConcurrentQueue<int> queue, double p)
        {
            // ToArray takes a snapshot, so recording can continue while a percentile is computed.
            var sorted = queue?.ToArray().OrderBy(x => x).ToArray();
            if (sorted == null || sorted.Length == 0)
            {
                return 0;
            }
            // Nearest rank: the index is ceil(p × n) − 1, clamped to the array. Example with 1000
            // samples: p 0.99 gives index 989, p 0.999 gives 998, p 1 gives 999, and p 0 gives -1,
            // which is clamped to 0.
            int index = (int)Math.Ceiling(p * sorted.Length) - 1;
            return sorted[Math.Min(Math.Max(index, 0), sorted.Length - 1)];
        }
    }
}
