/*
 * Drives a single serial light controller that takes fixed-width text commands and sends no
 * awaited reply. DoInit forces the port settings to 19200 baud, 8 data bits, no parity and one
 * stop bit, then opens the port through COMCommication. OpenLight and CloseLight both build one
 * command string, and SendData writes it without waiting for an answer. Brightness cannot be read
 * back.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;

namespace SysaLix.Plugins.LightController.ChuangShiLightController
{
    public class ChuangShiComLightController: AbstractLightController
    {
        protected COMCommication ComLightControl;
        #region IDevice 成员

        public override IPeripheralModel Model => new PeripheralModel("ChuangShi 创视", "串口连接");

        #endregion

        #region AbstractLightController 成员

        public override bool DoInit()
        {
            ((PeripheralComSetting)Setting).BaudRate = 19200;
            ((PeripheralComSetting)Setting).Parity = Parity.None;
            ((PeripheralComSetting)Setting).DataBits = 8;
            ((PeripheralComSetting)Setting).StopBits = StopBits.One;
            ComLightControl = new COMCommication();
            return ComLightControl.OpenComPort(((PeripheralComSetting) Setting).COMPort, ((PeripheralComSetting) Setting).BaudRate, ((PeripheralComSetting) Setting).Parity, ((PeripheralComSetting) Setting).DataBits, ((PeripheralComSetting) Setting).StopBits);
        }

        public override bool DoUninit()
        {
            Thread.Sleep(100);
            // The null check lets DoUninit succeed even if DoInit never ran.
            ComLightControl?.CloseComPort();
            return true;
        }

        public override int GetBrightness(int channel)
        {
            return -1;
        }

        public override bool OpenLight(int channel)
        {
            return OpenLight(channel, 128);
        }

        public override bool OpenLight(int channel, int val)
        {
            if (!Initialized)
            {
                return false;
            }

            // Channel 0 maps to 'A'; for example channel 1 at value 128 gives "SB0128TC#", and
            // value 0 gives "SA0000FC#", the F marking off.
            char chnl = Convert.ToChar(65 + channel);
            string cmd ="S"+ chnl.ToString() + val.ToString("0000");
            cmd +=(val==0?'F':'T').ToString();
            cmd += "C#";
            return SendData(cmd);
        }

        public override bool CloseLight(int channel)
        {
            return OpenLight(channel, 0);
        }
        #endregion
        private bool SendData(string data)
        {
            if (ComLightControl == null)
            {
                return false;
            }

            // Reports success as soon as the bytes are written; no reply is awaited.
            byte[] t = Encoding.Default.GetBytes(data);

            ComLightControl.Send(t);
            return true;
        }
    }
}
