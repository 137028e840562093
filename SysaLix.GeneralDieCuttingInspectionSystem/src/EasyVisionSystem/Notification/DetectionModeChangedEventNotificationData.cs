/*
 * Carries the DetectionMode value passed with the notification.
 */
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib.Settings;

namespace SysaLix.EasyVisionSystem.Notification
{
    internal class DetectionModeChangedEventNotificationData : INotificationData
    {
        public DetectionMode Mode { get; set; }
    }
}
