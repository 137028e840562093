/*
 * Notification data for motion card port changes: each pair holds the previous and current input
 * or output states as bit arrays indexed by port number, so receivers can compare them bit by bit.
 */
using SysaLix.EVSCore.Notification;
using System.Collections;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// 运动控制卡输入口状态改变：按端口号索引的旧值与新值
    /// </summary>
    public class InputStateChanged : INotificationData
    {
        public BitArray OldValue { get; set; }

        public BitArray NewValue { get; set; }
    }

    /// <summary>
    /// 运动控制卡输出口状态改变：按端口号索引的旧值与新值
    /// </summary>
    public class OutputStateChanged : INotificationData
    {
        public BitArray OldValue { get; set; }

        public BitArray NewValue { get; set; }
    }
}
