/*
 * Provider for messages that carry the DB_PROVIDER flag. Show drops null messages, messages
 * without that flag and messages whose title is blank or whitespace, and passes the rest to
 * ShowInternal.
 */
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.Message;
using System;

namespace SysaLix.EasyVisionSystem.MessageProvider
{
    public class DbMessageProvider : IMessageProvider
    {
        public MessageMode Mode { get; } = MessageMode.DB_PROVIDER;

        public void Show(MessageEventArgs message)
        {
            if (message == null || !message.Mode.HasFlag(Mode) || string.IsNullOrWhiteSpace(message.Title))
            {
                return;
            }

            ShowInternal(message);
        }

        private void ShowInternal(MessageEventArgs message)
        {
        }

        /// <summary>
        /// Standard dispose pattern: derived classes put their cleanup in Dispose(bool).
        /// </summary>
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
