/*
 * Controls a four-channel strobe controller over a serial port; every command is 'S', a command
 * letter, an optional four-digit value, the channel letter ('A' for channel 0 up to 'D') and '#'.
 * Brightness 0–255 is mapped onto a pulse width of 0–1000, and lights are switched on by leaving
 * external trigger and off by entering it. Both set commands and queries wait up to 100 ms for a
 * reply; a set succeeds on any non-blank reply. Query replies carry a two-character prefix that is
 * skipped before the number is parsed.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;

namespace SysaLix.Plugins.LightController.ChuangShiLightController
{
    public class ChuangShiComLightControllerSP4T: AbstractStroboscopicLightController
    {
        protected COMCommication ComLightControl;
        public ChuangShiComLightControllerSP4T()
        {
            Channels = 4;
        }

        #region IDevice 成员

        public override IPeripheralModel Model => new PeripheralModel("ChuangShi 创视", "SP-24W124-4T频闪控制器");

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
            // A failed read yields -1, which rounds to brightness 0; a width of 1000 gives 255.
            return (int)Math.Round((GetPlusWidth(channel) * 255.0f / 1000), 0);
        }

        public override bool OpenLight(int channel)
        {
            return OpenLight(channel, 128);
        }

        public override bool OpenLight(int channel, int val)
        {
            // Example: 128 becomes round(501.96) = 502, sent as "SI0502A#" on channel 0.
            val = (int)Math.Round(val * 1000.0f / 255, 0);
            // The trigger mode is switched only when setting the width got a reply, because &&
            // stops at the first failure.
            return SetPlusWidth(channel, val) && SetExternalTrigger(channel, false);
        }

        public override bool CloseLight(int channel)
        {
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

            // The 100 ms window is also the only check that the device accepted the command.
            return !string.IsNullOrWhiteSpace(ComLightControl.SendAndWait(t, 100));
        }

        private string SendAndWait(string data)
        {
            if (ComLightControl == null || data == null)
            {
                return string.Empty;
            }

            byte[] t = Encoding.Default.GetBytes(data);

            // Uses the same 100 ms limit as Send; an empty string means no reply in time.
            return ComLightControl.SendAndWait(t, 100);
        }

        public override int GetPlusWidth(int channel)
        {
            if (!Initialized)
            {
                return -1;
            }

            char chnl = Convert.ToChar(65 + channel);
            string cmd = $"SI{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            if (!string.IsNullOrWhiteSpace(resStr))
            {
                // Skips the two-character prefix; a reply shorter than two characters makes
                // Substring throw, and a non-numeric remainder makes Convert.ToInt32 throw.
                return Convert.ToInt32(resStr.Substring(2));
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
            // Clamped to 0–1000, the same top as the brightness scale, so brightness 255 sends
            // full width.
            width = width < 0 ? 0 : width > 1000 ? 1000 : width;
            string cmd = $"SI{width.ToString("0000")}{chnl.ToString()}#";
            return Send(cmd);
        }

        public override bool IsExternalTrigger(int channel)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = Convert.ToChar(65 + channel);
            string cmd = $"SM{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            // True only when the text after the prefix is exactly "L"; no reply or any other text
            // counts as internal trigger.
            return !string.IsNullOrWhiteSpace(resStr) && resStr.Substring(2) == "L";
        }

        public override bool SetExternalTrigger(int channel, bool externalTigger)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = Convert.ToChar(65 + channel);
            // The mode digit comes before the channel letter: external on channel 2 sends "SM0C#",
            // internal sends "SM1C#".
            string cmd = $"SM{(externalTigger ? '0' : '1')}{chnl.ToString()}#";
            return Send(cmd);
        }

        public override int GetTriggerDelay(int channel)
        {
            if (!Initialized)
            {
                return -1;
            }

            char chnl = Convert.ToChar(65 + channel);
            string cmd = $"ST{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            if (!string.IsNullOrWhiteSpace(resStr))
            {
                return Convert.ToInt32(resStr.Substring(2));
            }

            return -1;
        }

        public override bool SetTriggerDelay(int channel, int delay)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = Convert.ToChar(65 + channel);
            // Clamped to 0–2000; delay 2500 on channel 1 sends "ST2000B#".
            delay = delay < 0 ? 0 : delay > 2000 ? 2000 : delay;
            string cmd = $"ST{delay.ToString("0000")}{chnl.ToString()}#";
            return Send(cmd);
        }

        public override int GetTriggerRatio(int channel)
        {
            if (!Initialized)
            {
                return -1;
            }

            char chnl = Convert.ToChar(65 + channel);
            string cmd = $"SC{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            if (!string.IsNullOrWhiteSpace(resStr))
            {
                return Convert.ToInt32(resStr.Substring(2));
            }

            return -1;
        }

        public override bool SetTriggerRatio(int channel, int ratio)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = Convert.ToChar(65 + channel);
            // Clamped to 0–100; ratio -3 on channel 3 sends "SC0000D#".
            ratio = ratio< 0 ? 0 : ratio > 100 ? 100 : ratio;
            string cmd = $"SC{ratio.ToString("0000")}{chnl.ToString()}#";
            return Send(cmd);
        }

        public override int GetInternalTriggerPeriod(int channel)
        {
            if (!Initialized)
            {
                return -1;
            }

            char chnl = Convert.ToChar(65 + channel);
            string cmd = $"SP{chnl.ToString()}#";

            var resStr = SendAndWait(cmd);
            if (!string.IsNullOrWhiteSpace(resStr))
            {
                // Same prefix handling as the other queries: the number starts at the third
                // character.
                return Convert.ToInt32(resStr.Substring(2));
            }

            return -1;
        }

        public override bool SetInternalTriggerPeriod(int channel, int period)
        {
            if (!Initialized)
            {
                return false;
            }

            char chnl = Convert.ToChar(65 + channel);
            // Clamped to 10–1000; period 5 on channel 0 sends "SP0010A#".
            period = period < 10 ? 10 : period > 1000 ? 1000 : period;
            string cmd = $"SP{period.ToString("0000")}{chnl.ToString()}#";
            return Send(cmd);
        }
    }
}
