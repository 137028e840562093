/*
 * Notification payload holding one integer change mode, which defaults to zero.
 */
using SysaLix.EVSCore.Notification;

namespace SysaLix.EasyVisionSystem.Notification
{
    class CcdSettingChangedEventNotificationData : INotificationData
    {
        public int ChangeMode { get; set; }
    }
}
