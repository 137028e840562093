using SysaLix.EVSCore.Notification;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 检测事件的类型
    /// </summary>
    public enum ObjectDetectionEventNotificationType
    {
        /// <summary>
        /// 检测开始
        /// </summary>
        Start,

        /// <summary>
        /// 一个工件的全部图像处理流程已完成（结果见 MainDetectMgr.GetProjectDetection(Sequence)）
        /// </summary>
        ImageProcess,

        /// <summary>
        /// 检测停止
        /// </summary>
        Stop,
    }

    /// <summary>
    /// 检测事件：开始、一个工件检测完成、停止
    /// </summary>
    public class ObjectDetectionEventNotificationData : INotificationData
    {
        public ObjectDetectionEventNotificationType EventType { get; set; }

        /// <summary>
        /// 工件序号
        /// </summary>
        public long Sequence { get; set; }

        public bool IsNg { get; set; }
    }
}
