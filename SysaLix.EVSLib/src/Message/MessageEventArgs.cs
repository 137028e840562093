/*
 * Carries one message's text, type, display modes and screen location to the message providers
 * that show it.
 */
using System;
using System.Drawing;

namespace SysaLix.EVSLib.Message
{
    /// <summary>
    /// 一条消息
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// 消息文字
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// A MessageMode flags value, so several display modes can be combined, as in Both.
        /// </summary>
        public MessageMode Mode { get; set; }

        public MessageType Type { get; set; }

        /// <summary>
        /// 显示位置（屏幕坐标），默认由提供者决定
        /// </summary>
        public Point Location { get; set; }
    }
}
