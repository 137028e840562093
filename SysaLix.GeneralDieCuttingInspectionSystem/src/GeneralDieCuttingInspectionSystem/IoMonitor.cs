/*
 * Holds one row of an IO monitor list: a port number, whether it is an output, its on/off value,
 * name and description.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// IO 监控列表的一行：一个输入口或输出口及其当前状态
    /// </summary>
    public class IoMonitor
    {
        public int Port { get; set; }

        public bool IsOutput { get; set; }

        public bool Value { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
