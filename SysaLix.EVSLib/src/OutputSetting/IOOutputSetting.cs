using System.Collections.Generic;

namespace SysaLix.EVSLib.OutputSetting
{
    /// <summary>
    /// 检测结果输出到 IO 端口的设置
    /// </summary>
    public class IOOutputSetting
    {
        public List<IOOutputSettingItem> SettingItems { get; set; } = new List<IOOutputSettingItem>();
    }

    public class IOOutputSettingItem
    {
        /// <summary>
        /// 算法工具编号，Mode 为 All 时不用
        /// </summary>
        public string AlgorithmToolId { get; set; }

        public OutputTriggerMode Mode { get; set; }

        /// <summary>
        /// OK、NG 各等级输出的端口
        /// </summary>
        public List<IOOutputSettingPortItem> PortItems { get; set; } = new List<IOOutputSettingPortItem>();
    }

    /// <summary>
    /// 一个 OK 或 NG 等级输出到的端口
    /// </summary>
    public class IOOutputSettingPortItem
    {
        public bool Is4Ok { get; set; } = true;

        /// <summary>
        /// 等级，从 1 开始
        /// </summary>
        public int Level { get; set; }

        public int Port { get; set; }
    }
}
