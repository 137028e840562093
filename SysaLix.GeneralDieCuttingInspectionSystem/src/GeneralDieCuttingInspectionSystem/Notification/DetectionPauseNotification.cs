using SysaLix.EVSCore.Notification;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    /// <summary>
    /// 检测数量达到预设值后自动暂停的通知
    /// </summary>
    public class DetectionPauseNotification : INotificationData
    {
        /// <summary>
        /// 暂停所依据的检测数量（ProjectSetting.Number4PausingDetection）
        /// </summary>
        public int Number { get; set; }
    }
}
