using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 光源控制器，通道从 0 开始
    /// </summary>
    public interface ILightController : IPeripheralController
    {
        /// <summary>
        /// 通道数
        /// </summary>
        int Channels { get; }

        /// <summary>
        /// 亮度 0–255，读取失败为 -1
        /// </summary>
        int GetBrightness(int channel);

        bool OpenLight(int channel);

        bool OpenLight(int channel, int val);

        bool CloseLight(int channel);
    }
}
