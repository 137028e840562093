/*
 * Notification data telling receivers whether the motion control card is now connected or
 * disconnected.
 */
using SysaLix.EVSCore.Notification;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    /// <summary>
    /// 运动控制卡连接或断开
    /// </summary>
    public class MotionCardConnectionStateChanged : INotificationData
    {
        public bool Connected { get; set; }
    }
}
