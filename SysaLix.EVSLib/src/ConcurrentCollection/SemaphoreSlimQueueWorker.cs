/*
 * Pairs a concurrent queue with a semaphore whose count follows the number of queued items, so
 * Take can block until Add releases it.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace SysaLix.EVSLib.ConcurrentCollection
{
    /// <summary>
    /// 生产者/消费者队列：Add 放入，Take 按先后取出，队列空时等待到超时
    /// </summary>
    public class SemaphoreSlimQueueWorker<T>
    {
        private readonly ConcurrentQueue<T> _queue = new ConcurrentQueue<T>();

        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(0);

        public SemaphoreSlimQueueWorker()
        {
        }

        public SemaphoreSlimQueueWorker(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 队列名称（日志用）
        /// </summary>
        public string Name { get; set; }

        public int Count => _queue.Count;

        public void Add(T item)
        {
            _queue.Enqueue(item);
            // Enqueue comes before Release, so a woken taker always finds an item.
            _semaphore.Release();
        }

        /// <summary>
        /// 取出最早放入的一项；timeoutInMs 内没有时为 false
        /// </summary>
        public bool Take(out T item, int timeoutInMs)
        {
            // As with SemaphoreSlim, a timeout of -1 waits without limit and 0 only checks.
            if (_semaphore.Wait(timeoutInMs) && _queue.TryDequeue(out item))
            {
                return true;
            }
            item = default;
            return false;
        }

        /// <summary>
        /// 丢弃队列中的全部项
        /// </summary>
        public void Clear()
        {
            // Each removed item uses up one semaphore count, which keeps the count equal to the
            // queue length; the loop stops when the count reaches zero.
            while (_semaphore.Wait(0) && _queue.TryDequeue(out _))
            {
            }
        }
    }
}
