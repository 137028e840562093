using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 光源控制器基类
    /// </summary>
    public abstract class AbstractLightController : AbstractPeripheralController, ILightController
    {
        protected AbstractLightController()
        {
            // Drivers cast Setting to PeripheralComSetting in DoInit, so there is always one.
            SettingObject = new LightControllerSetting();
        }

        public int Channels { get; protected set; }

        public abstract int GetBrightness(int channel);

        public abstract bool OpenLight(int channel);

        public abstract bool OpenLight(int channel, int val);

        public abstract bool CloseLight(int channel);
    }
}
