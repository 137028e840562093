/*
 * Notification data for a runtime error: its kind, sequence, distance, remark, and a dictionary of
 * timings that starts empty rather than null.
 */
using SysaLix.EVSCore.Notification;
using System.Collections.Generic;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    public class RuntimeError : INotificationData
    {
        public RuntimeErrorType Type { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public long Sequence { get; set; }
        /// <summary>
        /// 起始坐标到当前坐标的距离
        /// </summary>
        public float Distance { get; set; }

        /// <summary>
        /// Free-form text that stays null unless it is set.
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 计时器，用来分析问题的
        /// </summary>
        public Dictionary<int, long> Time4GetWorkpiece { get; set; } = new Dictionary<int, long>();
    }
}
