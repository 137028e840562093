/*
 * Notification data that carries a single settable integer Width.
 */
using SysaLix.EVSCore.Notification;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    public class CanvasRulerRegionChanged : INotificationData
    {
        public int Width { get; set; }
    }
}
