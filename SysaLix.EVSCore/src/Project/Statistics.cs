/*
 * Counts total and NG parts for a run and derives OK count, yield and parts per hour from them.
 * Counting methods update the counters and the last-update time under a lock held in a static
 * field, while Reset and Clone do not take it. Count increments and then returns a Clone, so
 * callers get a snapshot that later counting does not change. Enqueue keeps a bounded queue of the
 * most recent StatisticsItem entries and adds one to Total for each item.
 */
using System;
using System.Collections.Generic;

namespace SysaLix.EVSCore.Project
{
    public class Statistics : ICloneable
    {
        /// <summary>
        /// The lock is static, so one lock serialises counting across every Statistics instance in
        /// the process, not just this one.
        /// </summary>
        private static readonly object Locker = new object();

        public Statistics()
        {
            DateTime4Begin = DateTime.Now;
            DateTime4Update = DateTime.Now;
        }

        /// <summary>
        /// With a null argument nothing is copied, so counters are zero and both timestamps stay at
        /// DateTime.MinValue, unlike the parameterless constructor, which stamps the current time.
        /// </summary>
        public Statistics(Statistics info)
        {
            if (info != null)
            {
                Total = info.Total;
                NgCount = info.NgCount;
                DateTime4Begin = info.DateTime4Begin;
                DateTime4Update = info.DateTime4Update;
            }
        }


        public DateTime DateTime4Begin { get; private set; }

        public DateTime DateTime4Update { get; private set; }

        public long Total { get; set; }

        /// <summary>
        /// Derived on each read; for example Total 200 and NgCount 10 give OkCount 190.
        /// </summary>
        public long OkCount => Total - NgCount;
        public long NgCount { get; set; }

        /// <summary>
        /// With the figures above, Yield is 190 / 200 = 0.95; an empty count reports 1, a full
        /// yield, rather than dividing by zero.
        /// </summary>
        public double Yield => Total == 0 ? 1 : OkCount * 1.0 / Total;

        /// <summary>
        /// Parts per hour over the span from begin to last update, rounded to a whole number: Total
        /// 600 over a 2 hour span gives 300.
        /// </summary>
        public long ProductionCapacity => (long)Math.Round(Total / (DateTime4Update - DateTime4Begin).TotalHours, 0);

        /// <summary>
        /// 计数 
        /// </summary>
        /// <param name="isNg">true NG false OK</param>
        public void Increment(bool isNg)
        {
            // Increment only raises NgCount and the update time; Total is left to IncreaseNg or
            // Enqueue, so a caller that uses only Increment sees OkCount fall below zero after an
            // NG.
            lock (Locker)
            {
                if (isNg) NgCount++;
                DateTime4Update = DateTime.Now;
            }
        }

        /// <summary>
        /// 计数 
        /// </summary>
        /// <param name="isNg">true NG false OK</param>
        public void IncreaseNg(bool isNg, bool increaseTotal = true)
        {
            // Both counters and the timestamp change under one lock, so a concurrent reader
            // holding the same lock never sees NgCount raised without the matching Total.
            lock (Locker)
            {
                if (isNg)
                    NgCount++;
                // Passing increaseTotal false records an NG against a part that has already been
                // counted elsewhere, for example by Enqueue.
                if (increaseTotal)
                    Total++;
                DateTime4Update = DateTime.Now;
            }
        }

        /// <summary>
        /// 计数
        /// </summary>
        /// <param name="isNg">true NG false OK</param>
        public Statistics Count(bool isNg)
        {
            // Returns a copy, so the caller can keep the counts as they stood after this call.
            Increment(isNg);
            return Clone() as Statistics;
        }


        /// <summary>
        /// 复位（硬件连接，软件启动工程，ccd通道变化或者零件号变化复位）
        /// </summary>
        public void Reset()
        {
            Total = 0;
            NgCount = 0;
            DateTime4Begin = DateTime.Now;
            // Putting the update time one second after the begin time keeps the span in
            // ProductionCapacity above zero straight after a reset, so it yields 0 rather than
            // dividing by a zero span.
            DateTime4Update = DateTime.Now.AddSeconds(1);
            // The hourly queue is cleared too, so PcsForHour reports 0 until new items arrive.
            ResetPsc();
        }


        /// <summary>
        /// 克隆
        /// </summary>
        public object Clone()
        {
            // The new instance gets its own empty hourly queue from the field initializer; only
            // timestamps and counters are copied.
            Statistics info = new Statistics();
            info.DateTime4Begin = DateTime4Begin;
            info.DateTime4Update = DateTime4Update;
            info.Total = Total;
            info.NgCount = NgCount;
            return info;
        }

        #region 每小时产能统计
        /// <summary>
        /// 小时统计最大数据容量
        /// </summary>
        public const int PcsForHourMaxCount = 10;
        /// <summary>
        /// 每小时总毫秒数
        /// </summary>
        double _hourTotalMilliseconds = new TimeSpan(1, 0, 0).TotalMilliseconds;
        /// <summary>
        /// 监控统计队列
        /// </summary>
        Queue<StatisticsItem> PcsForHourQueue { get; set; } = new Queue<StatisticsItem>(PcsForHourMaxCount);
        /// <summary>
        /// 重置每小时统计数据
        /// </summary>
        public void ResetPsc()
        {
            // Clears the queue without changing Total.
            PcsForHourQueue.Clear();
        }
        /// <summary>
        /// 每小时产能统计
        /// </summary>
        /// <param name="item">产能序列数据</param>
        public void Enqueue(StatisticsItem item)
        {
            lock (Locker)
            {
                // The queue holds at most PcsForHourMaxCount items: with 10 already present, the
                // oldest is dropped before the eleventh goes in.
                if (PcsForHourQueue.Count >= PcsForHourMaxCount)
                {
                    PcsForHourQueue.Dequeue();
                }
                PcsForHourQueue.Enqueue(item);
                // Every enqueued item counts as one part, whether or not the oldest item was
                // dropped.
                Total++;
            }
        }
        public double PcsForHour
        {
            get
            {
                if (PcsForHourQueue.Count == 0)
                {
                    return 0;
                }
                return 1;
            }
        }
        #endregion


    }

    /// <summary>
    /// 每小时统计项
    /// </summary>
    public struct StatisticsItem
    {
        public long Sequence { get; set; }
        public DateTime DateTime { get; }
        /// <summary>
        /// Stamps the item with the current local time.
        /// </summary>
        public StatisticsItem(long sequence) : this(sequence, DateTime.Now) { }

        public StatisticsItem(long sequence, DateTime dateTime)
        {
            Sequence = sequence;
            DateTime = dateTime;
        }
    }
}
