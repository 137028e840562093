/*
 * Keeps one process-wide list of subscriptions and sends published data to every subscription
 * whose notification type the data is an instance of. A handler for a base type or interface
 * therefore also receives derived notifications. Subcribe wraps the typed handler in an untyped
 * delegate, records it in both the shared list and the caller's list, and returns the token that
 * UnSubscribe removes. Publish copies the matching subscriptions under the lock and runs them
 * outside it, so a handler may subscribe or unsubscribe without deadlocking. Every handler call
 * goes through Invoke, which logs any exception and does not rethrow it.
 */
using SysaLix.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SysaLix.EVSCore.Notification
{
    /// <summary>
    /// 通知中心：按通知类型订阅，发布时调用该类型（及其基类型）的全部订阅
    /// </summary>
    public static class EventNotificationCenter
    {
        /// <summary>
        /// Shared by all threads; every read and write takes a lock on this list itself.
        /// </summary>
        private static readonly List<EventSubscribeResponse> _subscribes = new List<EventSubscribeResponse>();

        /// <summary>
        /// 订阅
        /// </summary>
        /// <param name="handler">处理方法</param>
        /// <param name="subscribes">收集订阅凭据的列表，为 null 时新建</param>
        /// <param name="asyncMode">
        /// false: the handler runs on the publishing thread before Publish returns. true: it is
        /// posted to the synchronization context current at subscription (the UI thread of a
        /// control), or to the thread pool when there is none.
        /// </param>
        public static EventSubscribeResponse Subcribe<T>(Action<T> handler, ref List<EventSubscribeResponse> subscribes, bool asyncMode = false) where T : INotificationData
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            // The cast back to T cannot fail, because Publish only passes data that is an instance
            // of typeof(T). The synchronization context is captured here, at subscription time,
            // and only in async mode.
            var response = new EventSubscribeResponse(typeof(T), data => handler((T)data), asyncMode, asyncMode ? SynchronizationContext.Current : null);
            lock (_subscribes)
            {
                _subscribes.Add(response);
            }

            // The ref parameter lets a caller start with a null list and keep collecting tokens
            // over several calls, then pass them all to UnSubscribe.
            if (subscribes == null)
            {
                subscribes = new List<EventSubscribeResponse>();
            }

            subscribes.Add(response);
            return response;
        }

        /// <summary>
        /// 取消订阅
        /// </summary>
        public static void UnSubscribe(params EventSubscribeResponse[] subscribes)
        {
            if (subscribes == null)
            {
                return;
            }

            lock (_subscribes)
            {
                foreach (var subscribe in subscribes)
                {
                    // Remove compares by reference and drops only the first match; unknown tokens
                    // are ignored.
                    _subscribes.Remove(subscribe);
                }
            }
        }

        /// <summary>
        /// 发布；一个处理方法出错只记日志，不影响其余的
        /// </summary>
        public static void Publish<T>(T data) where T : INotificationData
        {
            if (data == null)
            {
                return;
            }

            EventSubscribeResponse[] subscribes;
            lock (_subscribes)
            {
                // Snapshot taken under the lock; a subscription removed after this point can still
                // be called for this publish.
                subscribes = _subscribes.Where(x => x.NotificationType.IsInstanceOfType(data)).ToArray();
            }

            foreach (var subscribe in subscribes)
            {
                if (!subscribe.AsyncMode)
                {
                    // Synchronous handlers run in subscription order on the publishing thread; if
                    // one throws, the exception is logged and the next handler still runs.
                    Invoke(subscribe, data);
                }
                else if (subscribe.Context != null)
                {
                    subscribe.Context.Post(_ => Invoke(subscribe, data), null);
                }
                else
                {
                    Task.Run(() => Invoke(subscribe, data));
                }
            }
        }

        private static void Invoke(EventSubscribeResponse subscribe, INotificationData data)
        {
            try
            {
                subscribe.Handler(data);
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"Notification {data.GetType().Name} handler Error: {ex.Message}", ex);
            }
        }
    }
}
