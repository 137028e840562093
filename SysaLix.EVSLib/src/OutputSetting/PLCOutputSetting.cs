using System.Collections.Generic;

namespace SysaLix.EVSLib.OutputSetting
{
    /// <summary>
    /// 检测结果输出到 PLC 的设置
    /// </summary>
    public class PLCOutputSetting
    {
        public List<PLCOutputSettingItem> SettingItems { get; set; } = new List<PLCOutputSettingItem>();
    }

    public class PLCOutputSettingItem
    {
        /// <summary>
        /// 算法工具编号，Mode 为 All 时不用
        /// </summary>
        public string AlgorithmToolId { get; set; }

        public OutputTriggerMode Mode { get; set; }
    }
}
