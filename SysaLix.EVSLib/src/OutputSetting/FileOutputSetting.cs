using System.Collections.Generic;

namespace SysaLix.EVSLib.OutputSetting
{
    /// <summary>
    /// 检测数据输出到文件（CSV）的设置：一项一列
    /// </summary>
    public class FileOutputSetting
    {
        /// <summary>
        /// 是否输出
        /// </summary>
        public bool ExecuteOutput { get; set; }

        public List<FileOutputSettingItem> SettingItems { get; set; } = new List<FileOutputSettingItem>();
    }

    /// <summary>
    /// 输出文件的一列
    /// </summary>
    public class FileOutputSettingItem
    {
        /// <summary>
        /// 列标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 取值的属性，如 "Sequence"、算法工具输出 "T105.Distance.Value"
        /// </summary>
        public string PropertyName { get; set; }

        public bool ExecuteOutput { get; set; } = true;

        /// <summary>
        /// 列顺序
        /// </summary>
        public int Sequence { get; set; }
    }
}
