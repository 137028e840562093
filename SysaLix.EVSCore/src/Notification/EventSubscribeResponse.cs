/*
 * Holds one subscription: the notification type it matches, the untyped handler and how Publish
 * dispatches it. Only the notification center creates these, and UnSubscribe matches the token by
 * its reference identity.
 */
using System;
using System.Threading;

namespace SysaLix.EVSCore.Notification
{
    /// <summary>
    /// 订阅凭据，用于取消订阅
    /// </summary>
    public class EventSubscribeResponse
    {
        internal EventSubscribeResponse(Type notificationType, Action<INotificationData> handler, bool asyncMode, SynchronizationContext context)
        {
            NotificationType = notificationType;
            Handler = handler;
            AsyncMode = asyncMode;
            Context = context;
        }

        /// <summary>
        /// 订阅的通知类型
        /// </summary>
        public Type NotificationType { get; }

        internal Action<INotificationData> Handler { get; }

        internal bool AsyncMode { get; }

        internal SynchronizationContext Context { get; }
    }
}
