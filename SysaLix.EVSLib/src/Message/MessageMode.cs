using System;

namespace SysaLix.EVSLib.Message
{
    /// <summary>
    /// 消息的显示方式，可组合；每个消息提供者只显示含其方式的消息
    /// </summary>
    [Flags]
    public enum MessageMode
    {
        None = 0,

        /// <summary>
        /// 弹出对话框
        /// </summary>
        MESSAGE_BOX = 1,

        /// <summary>
        /// 右下角提示
        /// </summary>
        DEV_TOOLTIP = 2,

        /// <summary>
        /// 运行信息列表
        /// </summary>
        LIST_VIEW = 4,

        /// <summary>
        /// 记入数据库
        /// </summary>
        DB_PROVIDER = 8,

        MessageBox = MESSAGE_BOX,

        /// <summary>
        /// 运行状态（信息列表）
        /// </summary>
        RuntimeState = LIST_VIEW,

        /// <summary>
        /// 对话框并记入运行信息列表
        /// </summary>
        Both = MESSAGE_BOX | LIST_VIEW,
    }
}
