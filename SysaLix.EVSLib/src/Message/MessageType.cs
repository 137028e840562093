/*
 * Severity levels a message can carry, from informational up to error.
 */
namespace SysaLix.EVSLib.Message
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MessageType
    {
        INFO,
        DEBUG,
        WARNING,
        ERROR,
    }
}
