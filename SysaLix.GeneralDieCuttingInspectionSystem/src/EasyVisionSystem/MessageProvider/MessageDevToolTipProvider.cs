/*
 * Shows messages carrying the DEV_TOOLTIP flag as a rounded hint with a 48×48 icon chosen by
 * message type. All instances share one static icon collection and one lazily created
 * ToolTipController. Show fills in a default screen position and posts the message to a
 * synchronization context taken in the constructor. ShowInternal then runs on that context,
 * selects the icon and shows the hint. The Lazy factory reads _notifyToolTipIcons, which the
 * static constructor sets before any instance exists, so the controller always gets the icons.
 */
using DevExpress.Utils;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.Message;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.MessageProvider
{
    public class MessageDevToolTipProvider : IMessageProvider
    {
        public MessageMode Mode { get; } = MessageMode.DEV_TOOLTIP;

        private static ToolTipController _toolTipContainer => _lazyToolTipContainer.Value;

        private static readonly Lazy<ToolTipController> _lazyToolTipContainer = new Lazy<ToolTipController>(() =>
        {
            var res = new ToolTipController
            {
                AllowHtmlText = true,
                AppearanceTitle =
                {
                    Font = new Font("Tahoma", 10, FontStyle.Bold),
                    Options =
                    {
                        UseFont = true
                    }
                },
                AutoPopDelay = 3000,
                IconSize = ToolTipIconSize.Large,
                ImageIndex = 0,
                ImageList = _notifyToolTipIcons,
                Rounded = true
            };
            return res;
        });

        private static ImageCollection _notifyToolTipIcons;

        /// <summary>
        /// A point 20 pixels up and left of the primary screen's bottom-right corner, computed once
        /// when the type is first used.
        /// </summary>
        private static Point _screenRightBottom = new Point(Screen.PrimaryScreen.Bounds.Width - 20,
            Screen.PrimaryScreen.Bounds.Height - 20);
        private readonly SynchronizationContext _uiSynchronizationContext;

        static MessageDevToolTipProvider()
        {
            _notifyToolTipIcons = new ImageCollection
            {
                ImageSize = new Size(48, 48)
            };
            // Images are keyed by MessageType name in the order INFO, DEBUG, WARNING, ERROR,
            // giving indexes 0 to 3.
            _notifyToolTipIcons.Images.Add(GeneralDieCuttingInspectionSystem.Properties.Resources.notify_sucess, MessageType.INFO.ToString());
            _notifyToolTipIcons.Images.Add(GeneralDieCuttingInspectionSystem.Properties.Resources.notify_info, MessageType.DEBUG.ToString());
            _notifyToolTipIcons.Images.Add(GeneralDieCuttingInspectionSystem.Properties.Resources.notify_warn, MessageType.WARNING.ToString());
            _notifyToolTipIcons.Images.Add(GeneralDieCuttingInspectionSystem.Properties.Resources.notify_error, MessageType.ERROR.ToString());
        }

        public MessageDevToolTipProvider()
        {
            _uiSynchronizationContext = TPLUtils.GetThreadSynchronizationContext();
        }

        public void Show(MessageEventArgs message)
        {
            if (string.IsNullOrEmpty(message?.Title) || !message.Mode.HasFlag(Mode) || _uiSynchronizationContext == null)
            {
                return;
            }

            // Only an unset Location of (0,0) is replaced; this changes the caller's message
            // object.
            if (message.Location == default)
            {
                message.Location = _screenRightBottom;
            }
            _uiSynchronizationContext.Post(ShowInternal, message);
        }

        private void ShowInternal(object data)
        {
            if (data is MessageEventArgs messageData)
            {
                if (_toolTipContainer == null)
                {
                    return;
                }
                // Looks up the index by the type's name; a type without an image gives -1.
                _toolTipContainer.ImageIndex = _notifyToolTipIcons.Images.Keys.IndexOf(messageData.Type.ToString());
                _toolTipContainer.ShowHint(messageData.Title, messageData.Location);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Both objects are static, so disposing any one provider disposes them for every
            // instance; reading _toolTipContainer here also creates the controller if it has not
            // been created yet.
            _toolTipContainer?.Dispose();
            _notifyToolTipIcons?.Dispose();
        }
    }
}
