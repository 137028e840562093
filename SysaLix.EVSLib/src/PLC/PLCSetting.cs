namespace SysaLix.EVSLib.PLC
{
    /// <summary>
    /// PLC 通讯设置：通讯服务端程序（程序目录 PLCs 下的 exe，产品名 "品牌 - 型号"，备注 "Port:端口"）与超时
    /// </summary>
    public class PLCSetting
    {
        public string Brand { get; set; }

        public string Model { get; set; }

        /// <summary>
        /// 通讯程序相对 PLCs 目录的路径
        /// </summary>
        public string ExeFilePath { get; set; }

        /// <summary>
        /// 通讯程序监听的端口
        /// </summary>
        public ushort Port { get; set; }

        public int TimeOutInMs { get; set; } = 3000;
    }
}
