/*
 * Per-channel control of strobe lights: pulse width, trigger source, delay, ratio and internal
 * period.
 */
namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 频闪光源控制器，读取失败返回 -1
    /// </summary>
    public interface IStroboscopicLightController : ILightController
    {
        /// <summary>
        /// 脉宽
        /// </summary>
        int GetPlusWidth(int channel);

        bool SetPlusWidth(int channel, int width);

        /// <summary>
        /// 是否外部触发
        /// </summary>
        bool IsExternalTrigger(int channel);

        bool SetExternalTrigger(int channel, bool externalTigger);

        int GetTriggerDelay(int channel);

        bool SetTriggerDelay(int channel, int delay);

        int GetTriggerRatio(int channel);

        bool SetTriggerRatio(int channel, int ratio);

        /// <summary>
        /// 内部触发周期
        /// </summary>
        int GetInternalTriggerPeriod(int channel);

        bool SetInternalTriggerPeriod(int channel, int period);
    }
}
