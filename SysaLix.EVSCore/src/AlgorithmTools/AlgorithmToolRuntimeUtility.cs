/*
 * Collects per-tool run statistics on one process-wide Instance. Each Record call appends the
 * tool's elapsed time to a queue keyed by tool Id and counts NG results. The time queries copy
 * every queue into a sorted array on first use after a change, guarded by the _sorted flag. They
 * then answer minimum, maximum and percentile times from those arrays. Clear empties all queues,
 * arrays and counts.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 检测工具运行状态工具类
    /// </summary>
    public class AlgorithmToolRuntimeUtility
    {
        /// <summary>
        /// NG次数统计
        /// </summary>
        public ConcurrentDictionary<string, int> NgCountMap { get; } = new ConcurrentDictionary<string, int>();
        
        public static AlgorithmToolRuntimeUtility Instance { get; } = new AlgorithmToolRuntimeUtility();

        /// <summary>
        /// 单次处理中，算法模块运行时间队列
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentQueue<int>> _ellapsedTimeMap = new ConcurrentDictionary<string, ConcurrentQueue<int>>();

        /// <summary>
        /// 算法模块运行时间数组
        /// </summary>
        private readonly ConcurrentDictionary<string, int[]> _sortedEllapsedTimeMap = new ConcurrentDictionary<string, int[]>();

        /// <summary>
        /// 构造函数
        /// </summary>
        private AlgorithmToolRuntimeUtility() { }

        /// <summary>
        /// 总次数
        /// </summary>
        public int Total
        {
            get
            {
                // Total is the largest sample count among tools, not their sum; for example,
                // queues of 5 and 3 entries give 5.
                if (!_ellapsedTimeMap.Any())
                {
                    return 0;
                }
                return this._ellapsedTimeMap.Values.Select(x => x.Count).Max();
            }
        }

        /// <summary>
        /// 清除所有状态数据
        /// </summary>
        public void Clear()
        {
            foreach (var item in _ellapsedTimeMap.Values)
            {
                int count = 0;
                // Drains each queue, stopping after three failed TryDequeue calls so a
                // concurrently emptied queue cannot keep the loop spinning; the map is cleared
                // afterwards anyway.
                while (!item.IsEmpty && count < 3)
                {
                    if (!item.TryDequeue(out int result))
                    {
                        count++;
                    }
                }
            }
            _ellapsedTimeMap.Clear();
            _sortedEllapsedTimeMap.Clear();
            // Resetting the flag makes the next query rebuild the arrays from whatever has been
            // recorded since.
            _sorted = false;
            NgCountMap.Clear();
        }

        /// <summary>
        /// 记录运行状态
        /// </summary>
        /// <param name="tool"></param>
        public void Record(IAlgorithmTool tool)
        {
            if (tool == null || tool.Id == null)
            {
                return;
            }

            // ContainsKey followed by TryAdd can race between threads. The losing TryAdd simply
            // fails, and both threads then fetch the same queue below.
            if (!_ellapsedTimeMap.ContainsKey(tool.Id))
            {
                _ellapsedTimeMap.TryAdd(tool.Id, new ConcurrentQueue<int>());
            }

            if (_ellapsedTimeMap.TryGetValue(tool.Id, out ConcurrentQueue<int> queue))
            {
                // The lock makes the enqueue and the NG update atomic for one tool.
                lock (queue)
                {
                    queue.Enqueue(tool.TimeElapsed);

                    // 统计
                    if (!NgCountMap.ContainsKey(tool.Id))
                    {
                        NgCountMap[tool.Id] = 0;
                    }

                    if (tool.IsNg)
                    {
                        // The lock on the queue keeps the zero-initialising step above from
                        // overwriting a concurrent increment for the same tool.
                        NgCountMap.AddOrUpdate(tool.Id, 1, (key, value) => value + 1);
                    }
                }
                // 标记未排序
                _sorted = false;
            }
        }

        /// <summary>
        /// 是否排序
        /// </summary>
        private bool _sorted;

        /// <summary>
        /// 排序用时
        /// 累加用时排序
        /// </summary>
        private void SortElapsedTime()
        {
            if (this._sorted)
            {
                return;
            }

            // Rebuilds every tool's array from a snapshot of its queue, not only changed ones, so
            // each re-sort costs time in proportion to all stored samples.
            foreach (var item in this._ellapsedTimeMap)
            {
                this._sortedEllapsedTimeMap[item.Key] = item.Value.ToArray();
                Array.Sort(this._sortedEllapsedTimeMap[item.Key]);
            }

            this._sorted = true;

        }

        /// <summary>
        /// 最小用时 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int MinTime(string id)
        {
            SortElapsedTime();
            // Unknown ids and tools with no samples both give 0, which cannot be told apart from a
            // real reading of 0.
            if (_sortedEllapsedTimeMap.ContainsKey(id))
            {
                if (_sortedEllapsedTimeMap[id].Length == 0)
                {
                    return 0;
                }
                return _sortedEllapsedTimeMap[id].Min();
            }
            return 0;
        }

        /// <summary>
        /// 最大用时  
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int MaxTime(string id)
        {
            SortElapsedTime();
            if (_sortedEllapsedTimeMap.ContainsKey(id))
            {
                if (_sortedEllapsedTimeMap[id].Length == 0)
                {
                    return 0;
                }
                return _sortedEllapsedTimeMap[id].Max();
            }
            return 0;
        }

        /// <summary>
        /// 一定百分比下最大用时 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="percentage"></param>
        /// <returns></returns>
        public int PercentageTime(string id, float percentage)
        {
            SortElapsedTime();
            if (_sortedEllapsedTimeMap.ContainsKey(id))
            {
                // Nearest-rank index: ceil(n × p) − 1. For 50 samples at 0.99 this gives
                // ceil(49.5) − 1 = 49, the largest value; for 10 samples at 0.5 it gives 4, the
                // fifth smallest. The percentage must lie between 0 and 1; above 1 the index runs
                // past the array's end.
                int i = (int)Math.Ceiling((double)(_sortedEllapsedTimeMap[id].Length * percentage)) - 1;
                // A percentage of 0 or an empty array gives −1, which is clamped to 0; the empty
                // case then returns 0 before any indexing.
                if (i < 0)
                {
                    i = 0;
                }

                if (_sortedEllapsedTimeMap[id].Length == 0)
                {
                    return 0;
                }
                return _sortedEllapsedTimeMap[id][i];
            }
            return 0;
        }

        /// <summary>
        /// 99%的次数下最大用时 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int P99Time(string id)
        {
            return PercentageTime(id, 0.99f);
        }

        /// <summary>
        /// 99.9%的次数下最大用时
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int P999Time(string id)
        {
            return PercentageTime(id, 0.999f);
        }

        /// <summary>
        /// 获取NG次数
        /// </summary>
        /// <param name="id"></param>
        public int GetNgCount(string id)
        {
            if (NgCountMap.ContainsKey(id))
            {
                return NgCountMap[id];
            }
            // Returns -1 for a tool never recorded, which sets it apart from a recorded tool with
            // zero NG results.
            return -1;
        }
    }
}
