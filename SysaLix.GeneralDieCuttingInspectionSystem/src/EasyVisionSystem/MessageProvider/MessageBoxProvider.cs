/*
 * Shows messages carrying the MESSAGE_BOX flag as a modal message box. Show filters out empty
 * titles and other modes, then posts the message to the synchronization context captured in the
 * constructor. ShowInternal runs on that context and displays the box only while some open form is
 * undisposed and has a handle. The message type picks the icon.
 */
using DevExpress.XtraEditors;
using SysaLix.EVSLib.Message;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.MessageProvider
{
    public class MessageBoxProvider : IMessageProvider
    {
        public MessageMode Mode { get; } = MessageMode.MESSAGE_BOX;

        private readonly SynchronizationContext _uiSynchronizationContext;

        public MessageBoxProvider()
        {
            _uiSynchronizationContext = SynchronizationContext.Current;
        }

        public void Show(MessageEventArgs message)
        {
            if (string.IsNullOrEmpty(message?.Title) || !message.Mode.HasFlag(Mode) || _uiSynchronizationContext == null)
            {
                return;
            }

            _uiSynchronizationContext.Post(ShowInternal, message);
        }

        private void ShowInternal(object data)
        {
            if (data is MessageEventArgs messageData)
            {
                // This form is only a guard; if no usable form exists, as can happen before the
                // first form is shown or after all close, the message is dropped.
                Form mainForm = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !x.IsDisposed && x.IsHandleCreated);
                if (mainForm == null)
                {
                    return;
                }
                XtraMessageBox.Show(messageData.Title, "提示",
                    buttons: MessageBoxButtons.OK,
                    icon: GetMessageBoxIcon(messageData.Type));
            }
        }

        private MessageBoxIcon GetMessageBoxIcon(MessageType type)
        {
            // INFO maps to Asterisk, ERROR to Hand and WARNING to Exclamation; any other type,
            // such as DEBUG, falls back to Asterisk.
            return type switch
            {
                MessageType.INFO => MessageBoxIcon.Asterisk,
                MessageType.ERROR => MessageBoxIcon.Hand,
                MessageType.WARNING => MessageBoxIcon.Exclamation,
                _ => MessageBoxIcon.Asterisk,
            };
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
