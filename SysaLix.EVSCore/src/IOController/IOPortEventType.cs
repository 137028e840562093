/*
 * Which port direction raises an event.
 */
namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// 端口触发事件类型
    /// </summary>
    public enum IOPortEventType
    {
        None,
        Input,
        Output,
        InputAndOutput,
    }
}
