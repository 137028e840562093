using System;

namespace SysaLix.EVSLib.Message
{
    /// <summary>
    /// 消息提供者：以一种方式显示消息
    /// </summary>
    public interface IMessageProvider : IDisposable
    {
        /// <summary>
        /// 本提供者的显示方式
        /// </summary>
        MessageMode Mode { get; }

        void Show(MessageEventArgs message);
    }
}
