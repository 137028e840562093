namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// IO 卡端口分组
    /// </summary>
    public class IOCardGroup
    {
        /// <summary>
        /// 端口类型：0 输入，1 输出
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 端口数量
        /// </summary>
        public int Channels { get; set; }

        /// <summary>
        /// 分组号
        /// </summary>
        public int GroupNumber { get; set; }

        /// <summary>
        /// 扩展卡号
        /// </summary>
        public int ExtendCardNo { get; set; }
    }
}
