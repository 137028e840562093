/*
 * Payloads sent through the notification mechanism to update the tool display. The three tool
 * payloads carry the tools of one flow's run, tagged with the CCD index and workpiece sequence, so
 * a receiver can match the results to the right flow and piece. The clear payload carries nothing.
 * The discard payload names the flow and sequence of a piece that was given up.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Notification;

namespace SysaLix.EVSLib.Notification
{
    /// <summary>
    /// 算法工具的运行结果（一个图像处理流程的一个工件）：刷新工具磁贴外观
    /// </summary>
    public class AlgorithmToolAppearanceRefreshNotificationData : INotificationData
    {
        public IAlgorithmTool[] AlgorithmTools { get; set; }

        /// <summary>
        /// Index of the image process flow (CCD) whose tools are carried, with Sequence identifying
        /// the workpiece.
        /// </summary>
        public int CcdIndex { get; set; }

        public long Sequence { get; set; }
    }

    /// <summary>
    /// 显示算法工具的检测 ROI
    /// </summary>
    public class AlgorithmToolDetectRoiNotificationData : INotificationData
    {
        public IAlgorithmTool[] AlgorithmTools { get; set; }

        public int CcdIndex { get; set; }

        public long Sequence { get; set; }
    }

    /// <summary>
    /// 显示算法工具的检测结果
    /// </summary>
    public class AlgorithmToolResultRefreshNotificationData : INotificationData
    {
        public IAlgorithmTool[] AlgorithmTools { get; set; }

        public int CcdIndex { get; set; }

        public long Sequence { get; set; }
    }

    /// <summary>
    /// 清除显示的检测结果（开始检测、切换项目时）
    /// </summary>
    public class AlgorithmToolResultClearNotificationData : INotificationData
    {
    }

    /// <summary>
    /// 一个工件未等到全部流程的结果而被放弃：每个已收到图像的流程一条
    /// </summary>
    public class ProjectDetectionDiscardEventNotificationData : INotificationData
    {
        public int CCDIndex { get; set; }

        public long Sequence { get; set; }
    }
}
