/*
 * Logs each message at the level that matches its type, then passes it to each registered provider
 * whose Mode shares a flag bit with the requested mode. The provider list is locked for changes
 * and copied before display, so a provider may register another while showing. A provider that
 * throws is logged and skipped, and the rest still get the message.
 */
using SysaLix.Log;
using System;
using System.Collections.Generic;

namespace SysaLix.EVSLib.Message
{
    /// <summary>
    /// 消息中心：记日志，并交给已注册的消息提供者按方式显示
    /// </summary>
    public class MessageCenter
    {
        /// <summary>
        /// The private constructor makes this the only instance.
        /// </summary>
        public static MessageCenter Instance { get; } = new MessageCenter();

        private readonly List<IMessageProvider> _providers = new List<IMessageProvider>();

        private MessageCenter()
        {
        }

        /// <summary>
        /// 注册消息提供者（启动时）；同一方式的提供者可有多个
        /// </summary>
        public void Register(IMessageProvider provider)
        {
            // Null is ignored, and an already registered provider is not added twice.
            if (provider == null)
            {
                return;
            }
            lock (_providers)
            {
                if (!_providers.Contains(provider))
                {
                    _providers.Add(provider);
                }
            }
        }

        /// <summary>
        /// 成功提示，类型为 INFO
        /// </summary>
        public void Success(string message, MessageMode mode = MessageMode.DEV_TOOLTIP)
        {
            Show(message, mode, MessageType.INFO);
        }

        public void Warn(string message, MessageMode mode = MessageMode.DEV_TOOLTIP)
        {
            Show(message, mode, MessageType.WARNING);
        }

        public void Error(string message, MessageMode mode = MessageMode.DEV_TOOLTIP)
        {
            Show(message, mode, MessageType.ERROR);
        }

        private void Show(string message, MessageMode mode, MessageType type)
        {
            switch (type)
            {
                case MessageType.ERROR:
                    LoggerHelper.Error(message);
                    break;
                case MessageType.WARNING:
                    LoggerHelper.Warn(message);
                    break;
                default:
                    LoggerHelper.Info(message);
                    break;
            }

            IMessageProvider[] providers;
            lock (_providers)
            {
                // A snapshot lets providers be called without holding the lock.
                providers = _providers.ToArray();
            }
            foreach (var provider in providers)
            {
                // For example, a provider whose Mode has only the MessageBox bit gets a MessageBox
                // message but not a RuntimeState one.
                if ((provider.Mode & mode) == 0)
                {
                    continue;
                }
                try
                {
                    // Each provider gets its own copy, since a provider may fill in Location.
                    provider.Show(new MessageEventArgs { Title = message, Mode = mode, Type = type });
                }
                catch (Exception ex)
                {
                    LoggerHelper.Error($"MessageCenter: {provider.GetType().Name} failed: {ex.Message}", ex);
                }
            }
        }
    }
}
