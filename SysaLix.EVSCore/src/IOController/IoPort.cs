namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// 组合端口中的一个实际端口
    /// </summary>
    public class IoPort
    {
        public ushort Port { get; set; }

        /// <summary>
        /// 电平：0 低，1 高
        /// </summary>
        public int Level { get; set; }
    }
}
