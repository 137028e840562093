/*
 * Wraps a serial port so callers can send raw bytes or strings and either fire-and-forget or block
 * until a reply arrives. OpenComPort builds and opens the port and attaches ComDataReceived. That
 * handler runs on the port's event thread: it reads the buffered bytes, stores their decoded text
 * in _receivedData, passes them to the optional callbacks, then sets _event. SendAndWait resets
 * _event, writes, and waits on it, so the two threads share _receivedData and the event. Static
 * helpers append an ASCII-hex XOR checksum or a CRC-16 to a message, and check a received CRC-16.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace SysaLix.Plugins.LightController
{
    /// <summary>
    /// COM口通信类
    /// </summary>
    public class COMCommication
    {
        public delegate void ReceivedStringCallBack(string str);
        public delegate void ReceivedByteCallBack(byte[] byts);
        private ComSerialPort ComPort = null;
        /// <summary>
        /// Links the receive handler to SendAndWait: the handler sets it after storing a reply, and
        /// each SendAndWait resets it before writing and then waits on it.
        /// </summary>
        private AutoResetEvent _event = new AutoResetEvent(false);

        public ReceivedStringCallBack ReceiveMethod4String;
        public ReceivedByteCallBack ReceiveMethod4Byte;

        #region 属性
        /// <summary>
        /// Name of the encoding used to turn received bytes into the string given to
        /// ReceiveMethod4String and returned by SendAndWait; it is looked up again on every
        /// receive.
        /// </summary>
        public string Encoding { get; set; } = "GB2312";
        /// <summary>
        /// Default wait in milliseconds used by the SendAndWait overloads that take no timeout.
        /// </summary>
        public int Timeout { get; set; } = 100;
        public string LastError { get; private set; }
        #endregion


        /// <summary>
        /// 打开 COM 端口
        /// </summary>
        /// <param name="comStr"></param>
        /// <param name="baudRate"></param>
        /// <param name="pType"></param>
        /// <param name="dataBit"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public bool OpenComPort(string comStr, int baudRate, Parity pType, int dataBit, StopBits sb)
        {
            // A new port object is built on every call; the receive handler is attached only after
            // Open succeeds, so a failed open raises no callbacks and leaves the exception message
            // in LastError.
            ComPort = new ComSerialPort(comStr, baudRate, pType, dataBit, sb);
            try
            {
                ComPort.Open();
                ComPort.DataReceived += new SerialDataReceivedEventHandler(ComDataReceived);
                IsOpen = true;
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                IsOpen = false;
                return false;
            }
        }

        public bool isOpen()
        {
            // True only when OpenComPort succeeded, CloseComPort has not cleared the flag since,
            // and the port itself still reports open.
            if (IsOpen && ComPort.IsOpen)
                return true;
            return false;
        }
        /// <summary>
        /// 接受收到的数据
        /// </summary>
        private string _receivedData;

        private bool IsOpen;

        public void ComDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The 50 ms pause lets the rest of a reply reach the buffer, so one event usually
            // carries a whole response rather than its first bytes.
            Thread.Sleep(50);//延时，等待缓冲区接收数据结束

            // Takes the count once, so exactly the bytes buffered at this moment are read one by
            // one below.
            byte[] receivedDataBytes = new byte[ComPort.BytesToRead];

            for (int i = 0; i < receivedDataBytes.Length; i++)
            {
                receivedDataBytes[i] = Convert.ToByte(ComPort.ReadByte());
            }

            // Stored before the event is set, so a waiting SendAndWait reads this reply and not an
            // older one.
            _receivedData = System.Text.Encoding.GetEncoding(Encoding).GetString(receivedDataBytes);
            ReceiveMethod4Byte?.Invoke(receivedDataBytes);
            ReceiveMethod4String?.Invoke(_receivedData);
            // Bytes that arrived after the count was taken are dropped here, so the next event
            // starts from an empty buffer.
            ComPort.DiscardInBuffer();
            //设置事件信号为已受信
            _event.Set();
        }


        /// <summary>
        /// 关闭 COM 端口
        /// </summary>
        public void CloseComPort()
        {
            // IsOpen is cleared only when the port was actually open; closing an already closed
            // port does nothing.
            if(ComPort.IsOpen)
            {
                ComPort.Close();
                IsOpen = false;
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="byts"></param>
        public void Send(byte[] byts)
        {
            if (byts == null || byts.Length == 0)
            {
                return;
            }
            ComPort.Write(byts, 0, byts.Length);//发送数据
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="str"></param>
        public void Send(string str)
        {
            if (str==null)
            {
                return;
            }
            ComPort.Write(str);//发送数据
        }

        /// <summary>
        /// 发送数据并等待串口返回
        /// </summary>
        /// <param name="byts"></param>
        public string SendAndWait(byte[] byts)
        {
            return SendAndWait(byts, Timeout);
        }
        /// <summary>
        /// 发送数据并等待串口返回
        /// </summary>
        /// <param name="str"></param>
        public string SendAndWait(string str)
        {
            return SendAndWait(str, Timeout);
        }
        public string SendAndWait(byte[] byts, int timeoutInMs)
        {
            String result = string.Empty;
            // An empty array returns an empty string without writing; a reply that does not arrive
            // within timeoutInMs also yields an empty string.
            if (byts == null || byts.Length <= 0)
            {
                return result;
            }
             //复位事件信号为未受信
            _event.Reset();
            //发送数据
            ComPort.Write(byts, 0, byts.Length);
            //如果在超时之前接收到信号，返回接收到的数据
            if (_event.WaitOne(timeoutInMs))
            {
                // Any data received after the reset counts as the reply, even bytes the device
                // sent on its own.
                result = _receivedData;
            }
            return result;
        }

        public string SendAndWait(string str, int timeoutInMs)
        {
            String result = string.Empty;
            // Unlike the byte overload, an empty string is still written; only null is refused.
            if (str == null)
            {
                return result;
            }
            //复位事件信号为未受信
            _event.Reset();
            //发送消息
            ComPort.Write(str);
            //如果在超时之前接收到信号，返回接收到的数据
            if (_event.WaitOne(timeoutInMs))
            {
                result = _receivedData;
            }
            return result;
        }

        //异或校验
        public static byte[] XORString(byte[] msg)
        {
            // Example: msg {0x31, 0x32} gives xor 0x03, text "03", and the result {0x31, 0x32,
            // 0x30, 0x33}, the checksum appended as two ASCII hex digits.
            byte xor = 0x00;
            for (int i = 0; i < msg.Length; i++)//异或校验、  
            {
                xor ^= msg[i];
            }

            var tt = Convert.ToString(xor, 16).ToUpper().PadLeft(2, '0');//转十六进制  

            var t = new byte[msg.Length + 2];
            Array.Copy(msg, t, msg.Length);

            var d = System.Text.Encoding.GetEncoding("GB2312").GetBytes(tt); //转ASCii码，  
            t[t.Length - 2] = d[0];
            t[t.Length - 1] = d[1];
            return t;
        }

        //CRC 校验
        //CRC16
        public static byte[] CRCString(byte[] msg)
        {
            // Reflected CRC-16 with start value 0xFFFF and polynomial 0xA001; for an empty message
            // no bits are processed and 0xFF 0xFF is appended.
            ushort CRC = 0xffff;
            int len = msg.Length;
            int n = 0;
            while (len-- > 0)
            {
                CRC ^= msg[n];
                n++;
                for (int j = 0; j < 8; j++)
                {
                    if ((CRC & 0x0001) > 0)
                    {
                        CRC = (ushort)((CRC >> 1) ^ 0xA001);
                    }
                    else
                    {
                        CRC = (ushort)(CRC >> 1);
                    }
                }
            }
            var t = new byte[msg.Length + 2];
            Array.Copy(msg, t, msg.Length);
            // The high byte is stored first and the low byte last, and CRCOK compares in the same
            // order.
            t[t.Length - 2] = (byte)(CRC >> 8);
            t[t.Length - 1] = (byte)(CRC & 0xff);
            return t;
        }

        /// <summary>
        /// CRC 校验
        /// </summary>
        /// <param name="receivedByte"></param>
        /// <returns></returns>
        public static bool CRCOK(byte[] receivedByte)
        {
            // Messages of two bytes or fewer fail; otherwise the CRC over all but the last two
            // bytes must match those two bytes.
            if (receivedByte.Length > 2)
            {
                byte[] CRC = new byte[] { receivedByte[receivedByte.Length - 2], receivedByte[receivedByte.Length - 1] };
                byte[] data = new byte[receivedByte.Length - 2];
                Array.Copy(receivedByte, data, receivedByte.Length - 2);
                var dt = CRCString(data);
                if (dt[dt.Length - 2] == CRC[0] && dt[dt.Length - 1] == CRC[1])
                {
                    return true;
                }
            }
            return false;
        }
    }
}
