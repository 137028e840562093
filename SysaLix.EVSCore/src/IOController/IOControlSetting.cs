using SysaLix.EVSCore.Peripheral;
using System.Collections.Generic;

namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// IO 卡设置：型号、端口、组合端口和端口分组
    /// </summary>
    public class IOControlSetting
    {
        /// <summary>
        /// IO 卡型号
        /// </summary>
        public PeripheralModel Model { get; set; } = new PeripheralModel();

        /// <summary>
        /// 输出信号时长（毫秒）
        /// </summary>
        public int SignalDurationInMs { get; set; } = 200;

        /// <summary>
        /// 心跳模式
        /// </summary>
        public IoHeartBeatMode HeartBeatMode { get; set; }

        /// <summary>
        /// 输入（Mode 0）和输出（Mode 1）端口
        /// </summary>
        public List<IOPortSetting> Ports { get; set; } = new List<IOPortSetting>();

        /// <summary>
        /// 组合端口
        /// </summary>
        public List<IOPortGroupSetting> GroupPorts { get; set; } = new List<IOPortGroupSetting>();

        /// <summary>
        /// 端口分组
        /// </summary>
        public List<IOCardGroup> IOGroups { get; set; } = new List<IOCardGroup>();
    }
}
