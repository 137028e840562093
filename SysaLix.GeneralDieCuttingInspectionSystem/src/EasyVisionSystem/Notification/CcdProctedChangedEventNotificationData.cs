/*
 * Two notification payloads: one holds an integer change mode, the other the object that sent the
 * notification.
 */
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib.Common;

namespace SysaLix.EasyVisionSystem.Notification
{
    internal class CcdSettingChangedEventNotificationData : INotificationData
    {
        public int ChangeMode
        {
            get; set;
        }
    }

    internal class CcdConfigFinishedEventNotificationData : INotificationData
    {
        public object Sender
        {
            get; set;
        }
    }
}
