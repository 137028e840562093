/*
 * Notification data that pairs a long trigger sequence with a Bitmap.
 */
using SysaLix.EVSCore.Notification;
using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    /// <summary>
    /// 单张图片分析完毕的通知
    /// </summary>
    public class CuttingImageFinished : INotificationData
    {
        public long TriggerSequence { get; set; }
        /// <summary>
        /// The Bitmap is held by reference and is neither copied nor disposed here.
        /// </summary>
        public Bitmap Image { get; set; }
    }
}
