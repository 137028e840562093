/*
 * Keeps a thread-safe pool of reusable objects in a BlockingCollection, creating new ones with the
 * generator when none is available. Get takes a pooled item or falls back to the generator, Return
 * puts an item back, and Clear or Dispose drains the pool and disposes items that implement
 * IDisposable.
 */
using System;
using System.Collections.Concurrent;
using SysaLix.Log;

namespace SysaLix.EVSCore.Common
{
    public class ObjectPool<T> : IDisposable
    {
        private readonly Func<T> _generator;

        private readonly BlockingCollection<T> _objectCollection;

        public ObjectPool(Func<T> generator)
            : this(generator, new ConcurrentQueue<T>())
        {
        }

        public ObjectPool(Func<T> generator, int boundedCapacity)
            : this(generator, new ConcurrentQueue<T>(), boundedCapacity)
        {
        }

        public ObjectPool(Func<T> generator, IProducerConsumerCollection<T> collection, int boundedCapacity = -1)
        {
            _generator = generator ?? throw new ArgumentNullException("generator");
            // -1 means no bound, mapped to Int32.MaxValue; with boundedCapacity 10, at most 10
            // idle items are held.
            var collectionCapacity = boundedCapacity == -1 ? Int32.MaxValue : boundedCapacity;
            _objectCollection = new BlockingCollection<T>(collection, collectionCapacity);
        }

        public bool Return(T item, int millisecondsTimeout = 0)
        {
            // False when the pool stays full for the whole timeout; the default 0 does not wait.
            return _objectCollection.TryAdd(item, millisecondsTimeout);
        }

        public bool Get(out T item, int millisecondsTimeout = 0)
        {
            // With the default timeout of 0, an empty pool goes straight to the generator.
            if (_objectCollection.TryTake(out item, millisecondsTimeout))
            {
                return true;
            }

            // 对象池中没有对象，则调用函数创建一个对象

            item = _generator();
            LoggerHelper.Debug($"获取对象时对象池为空，自动创建对象{item?.ToString()}，" + (item != null ? "成功" : "失败"));
            // False only when the generator returned null.
            return item != null;
        }

        public void Clear()
        {
            if (_objectCollection == null)
            {
                return;
            }

            // Only idle items are disposed; items handed out by Get are not.
            while (_objectCollection.TryTake(out var result))
            {
                (result as IDisposable)?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Clear();
        }
    }
}
