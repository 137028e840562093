/*
 * Notification payload carrying a single DetectionMode value from the settings namespace.
 */
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib.Settings;

namespace SysaLix.EasyVisionSystem.Notification
{
    class DetectionModeChangedEventNotificationData:INotificationData
    {
        public DetectionMode Mode { get; set; }
    }
}
