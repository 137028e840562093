using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSLib.Utils
{
    /// <summary>
    /// 串口设置，带发送数据的结束符
    /// </summary>
    public class ComSetting : PeripheralComSetting
    {
        /// <summary>
        /// 结束符，如 "\r\n"
        /// </summary>
        public string EndChars { get; set; } = string.Empty;
    }
}
