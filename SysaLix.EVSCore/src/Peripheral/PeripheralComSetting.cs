/*
 * Plain serial-port parameters with common defaults: 9600 baud, 8 data bits, no parity and one
 * stop bit.
 */
using System.IO.Ports;

namespace SysaLix.EVSCore.Peripheral
{
    /// <summary>
    /// 串口通信设置
    /// </summary>
    public class PeripheralComSetting
    {
        /// <summary>
        /// 串口名，如 COM1
        /// </summary>
        public string COMPort { get; set; }

        public int BaudRate { get; set; } = 9600;

        /// <summary>
        /// Parity and StopBits use the System.IO.Ports enums, so their values map directly onto a
        /// SerialPort.
        /// </summary>
        public Parity Parity { get; set; } = Parity.None;

        public int DataBits { get; set; } = 8;

        public StopBits StopBits { get; set; } = StopBits.One;

        /// <summary>
        /// 结束符，如 "\r\n"
        /// </summary>
        public string EndChars { get; set; } = string.Empty;
    }
}
