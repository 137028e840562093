/*
 * Controls a two-channel strobe controller over a serial port with text commands ending in '#'.
 * Brightness 0–255 is mapped onto a pulse width of 0–1000; turning a light on sets the width and
 * switches the channel off external trigger, and turning it off switches it back to external
 * trigger. Set commands count as successful when any non-blank reply arrives within 100 ms, and
 * queries wait up to 1000 ms and parse the reply after its first character. Channel 0 and channel
 * 1 use separate command letters, and any channel other than 0 selects the second letter.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;

namespace SysaLix.Plugins.LightController.ChuangShiLightController
{
    public class ChuangShiComLightControllerSP2T: AbstractStroboscopicLightController
    {
        protected COMCommication ComLightControl;
        public ChuangShiComLightControllerSP2T()
        {
            Channels = 2;
        }

        #region IDevice 成员

        public override IPeripheralModel Model => new PeripheralModel("ChuangShi 创视", "SP-24W90-2T频闪控制器");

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
            ComLightControl?.CloseComPort();
            return true;
        }

        public override int GetBrightness(int channel)
        {
            // A failed read returns -1, which scales to -0.255 and rounds to 0, so a missing reply
            // reads as brightness 0; width 502 gives 128.
            return (int)Math.Round((GetPlusWidth(channel) * 255.0f / 1000), 0);
        }

        public override bool OpenLight(int channel)
        {
            return OpenLight(channel, 128);
        }

        public override bool OpenLight(int channel, int val)
        {
            // Example: 128 becomes round(501.96) = 502; 255 becomes 1000.
            val = (int)Math.Round(val*1000.0f/255, 0);
            return SetPlusWidth(channel, val)&& SetExternalTrigger(channel, false);
        }

        public override bool CloseLight(int channel)
        {
            // Off is reached only by handing the channel to external trigger; the pulse width is
            // left as it was.
            return SetExternalTrigger(channel, true);
        }
        #endregion
        private bool Send(string data)
        {
            if (ComLightControl == null || data == null)
            {
                return false;
            }

            byte[] t = Encoding.Default.GetBytes(data);

            // A blank or timed-out reply makes the set command report failure.
            return !string.IsNullOrWhiteSpace(ComLightControl.SendAndWait(t, 100));
        }

        private string SendAndWait(string data)
        {
            if (ComLightControl == null || data == null)
            {
                return string.Empty;
            }

            byte[] t = Encoding.Default.GetBytes(data);

            return ComLightControl.SendAndWait(t, 1000);
        }

        public override int GetPlusWidth(int channel)
        {
            if (!Initialized)
            {
                return -1;
            }

            char chnl = Convert.ToChar(65 + channel);
            string cmd = $"S{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            if (!string.IsNullOrWhiteSpace(resStr))
            {
                // Drops the reply's first character; a remainder that is not an integer makes
                // Convert.ToInt32 throw.
                return Convert.ToInt32(resStr.Substring(1));
            }

            return -1;
        }

        public override bool SetPlusWidth(int channel, int width)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = Convert.ToChar(65 + channel);
            // Clamped to 0–1023; for example width 1500 on channel 0 sends "SA1023#".
            width = width < 0 ? 0 : width > 1023 ? 1023 : width;
            string cmd = $"S{chnl.ToString()}{width.ToString("0000")}#";
            return Send(cmd);
        }

        public override bool SetExternalTrigger(int channel, bool externalTigger)
        {
            if (!Initialized)
            {
                return false;
            }

            // Sends 1 to use the internal trigger and 0 for external; channel 0, internal gives
            // "Sm1#".
            char chnl = channel == 0 ? 'm' : 'n';
            string cmd = $"S{chnl.ToString()}{(externalTigger ? "0" : "1")}#";
            return Send(cmd);
        }

        public override int GetTriggerDelay(int channel)
        {
            if (!Initialized)
            {
                return -1;
            }

            char chnl = (channel == 0 ? 'G' : 'Y');
            string cmd = $"ST{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            if (!string.IsNullOrWhiteSpace(resStr))
            {
                return Convert.ToInt32(resStr.Substring(1));
            }

            return -1;
        }

        public override bool SetTriggerDelay(int channel, int delay)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = (channel == 0 ? 'G' : 'Y');
            delay = delay < 0 ? 0 : delay > 2046 ? 2046 : delay;
            // Value comes before the channel letter; a delay of 50 on channel 1 sends "ST0050Y#"
            // after clamping to 0–2046.
            string cmd = $"ST{delay.ToString("0000")}{chnl.ToString()}#";
            return Send(cmd);
        }

        public override int GetTriggerRatio(int channel)
        {
            if (!Initialized)
            {
                return -1;
            }

            char chnl = (channel == 0 ? 'M' : 'N');
            string cmd = $"SN{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            if (!string.IsNullOrWhiteSpace(resStr))
            {
                return Convert.ToInt32(resStr.Substring(1));
            }

            return -1;
        }

        public override bool SetTriggerRatio(int channel, int ratio)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = (channel == 0 ? 'M' : 'N');
            // Clamped to 0–99, so ratio 150 on channel 0 sends "SN0099M#".
            ratio = ratio < 0 ? 0 : ratio > 99 ? 99 : ratio;
            string cmd = $"SN{ratio.ToString("0000")}{chnl.ToString()}#";
            return Send(cmd);
        }

        public override bool SetInternalTriggerPeriod(int channel, int period)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = (channel==0?'G':'Y');
            // Clamped to 15–999 and sent with a lowercase 't'; period 5 on channel 0 becomes
            // "St0015G#".
            period = period < 15 ? 15 : period > 999 ? 999 : period;
            string cmd = $"St{period.ToString("0000")}{chnl.ToString()}#";
            return Send(cmd);
        }
    }
}
