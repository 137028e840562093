/*
 * Holds one operator prompt as notification data: the message, a tip, whether it shows, and a
 * workpiece point that may need confirming by hand.
 */
using SysaLix.EVSCore.Notification;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    /// <summary>
    /// 剔废过程中需要操作员处理的提示；Visiable 为 false 时关闭提示
    /// </summary>
    public class WarningInfo : INotificationData
    {
        public string Message { get; set; }

        public string Tip { get; set; }

        /// <summary>
        /// Starts true, so a new warning shows unless its sender clears the flag.
        /// </summary>
        public bool Visiable { get; set; } = true;

        /// <summary>
        /// 是否需要人工确认 Point
        /// </summary>
        public bool NeedManuallyConfirmed { get; set; }

        public WorkpiecePoint Point { get; set; }
    }
}
