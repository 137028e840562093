/*
 * Forwards messages carrying the LIST_VIEW flag to subscribers of a static event. Show runs on any
 * thread and posts each accepted message to the synchronization context captured at construction,
 * where the event is raised with a null sender. A provider created on a thread without a context
 * gets null and drops every message.
 */
using SysaLix.EVSLib.Message;
using System;
using System.Threading;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Notification;
namespace SysaLix.EasyVisionSystem.MessageProvider
{
    public class ListViewProvider : IMessageProvider
    {
        public MessageMode Mode { get; } = MessageMode.LIST_VIEW;

        /// <summary>
        /// Static, so subscribers receive messages from every provider instance.
        /// </summary>
        public static event EventHandler<MessageEventArgs> MessageHandler;

        private readonly SynchronizationContext _uiSynchronizationContext;

        public ListViewProvider()
        {
            _uiSynchronizationContext = SynchronizationContext.Current;
        }

        public void Show(MessageEventArgs message)
        {
            if (string.IsNullOrEmpty(message?.Title) || !message.Mode.HasFlag(Mode) || _uiSynchronizationContext == null)
            {
                return;
            }

            // Post queues the message asynchronously, so Show returns before any handler runs.
            _uiSynchronizationContext.Post(ShowInternal, message);
        }

        private void ShowInternal(object data)
        {
            if (data is MessageEventArgs messageData)
            {
                OnMessageHandler(messageData);
            }
        }

        private static void OnMessageHandler(MessageEventArgs e)
        {
            MessageHandler?.Invoke(null, e);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
