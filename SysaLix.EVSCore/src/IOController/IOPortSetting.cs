namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// IO 端口设置
    /// </summary>
    public class IOPortSetting
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 端口号
        /// </summary>
        public ushort Port { get; set; }

        /// <summary>
        /// 电平：0 低，1 高，2 全部（仅输入）
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 触发时长（毫秒）
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// 触发事件类型
        /// </summary>
        public IOPortEventType EventType { get; set; }

        /// <summary>
        /// 监听模式
        /// </summary>
        public IOMonitorMode MonitorMode { get; set; }

        /// <summary>
        /// 扩展卡节点号
        /// </summary>
        public int ExtendCardNo { get; set; }

        /// <summary>
        /// 0 输入，1 输出
        /// </summary>
        public int Mode { get; set; }
    }
}
