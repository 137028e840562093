using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib.Project;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    /// <summary>
    /// NG排除程序事件，当事件过程中产生了NG个体的图像时出现。
    /// </summary>
    public class NgDisposingEvent : INotificationData
    {
        /// <summary>
        /// 事件阶段
        /// </summary>
        public NgDiposalEventType Type { get; set; }
        /// <summary>
        /// 当前状态发生时，对应的流水号
        /// </summary>
        public long Sequence { get; set; }
    }
    /// <summary>
    /// 物料到达排出区域后立即图像采集完成
    /// </summary>
    public class NgImageArrivedToDisposalArea : INotificationData
    {
        /// <summary>
        /// 图像序号
        /// </summary>
        public int NgImageIndex { get; set; }
    }
    /// <summary>
    /// NG排除过程已经完全结束
    /// </summary>
    public class NgDisposalFinished : INotificationData
    {
        /// <summary>
        /// Defaults to false, so a finish sent without setting Success reads as a failure.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// 图像接收超时
    /// </summary>
    public class ImageReceivingTimeout : INotificationData
    {
        /// <summary>
        /// 超时时长
        /// </summary>
        public int Timeout { get; set; }
    }
    /// <summary>
    /// 用户编码发生变化
    /// </summary>
    public class UserCodeChanged : INotificationData
    {
        /// <summary>
        /// 用户编码值
        /// </summary>
        public string UserCode { get; set; }
    }
}
