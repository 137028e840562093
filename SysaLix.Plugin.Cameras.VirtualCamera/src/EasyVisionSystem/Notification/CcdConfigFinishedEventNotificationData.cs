/*
 * Notification payload whose only data is a sender, typed as object.
 */
using SysaLix.EVSCore.Notification;

namespace SysaLix.EasyVisionSystem.Notification
{
    class CcdConfigFinishedEventNotificationData : INotificationData
    {
        public object Sender { get; set; }
    }
}
