/*
 * Edge on which a monitored port fires.
 */
namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// 端口监听模式
    /// </summary>
    public enum IOMonitorMode
    {
        None,
        RisingEdge,
        FallingEdge,
    }
}
