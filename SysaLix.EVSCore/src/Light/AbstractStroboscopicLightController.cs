namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 频闪光源控制器基类
    /// </summary>
    public abstract class AbstractStroboscopicLightController : AbstractLightController, IStroboscopicLightController
    {
        public abstract int GetPlusWidth(int channel);

        public abstract bool SetPlusWidth(int channel, int width);

        /// <summary>
        /// Models that cannot report the mode say false.
        /// </summary>
        public virtual bool IsExternalTrigger(int channel)
        {
            return false;
        }

        public abstract bool SetExternalTrigger(int channel, bool externalTigger);

        public abstract int GetTriggerDelay(int channel);

        public abstract bool SetTriggerDelay(int channel, int delay);

        public abstract int GetTriggerRatio(int channel);

        public abstract bool SetTriggerRatio(int channel, int ratio);

        /// <summary>
        /// Models that cannot report the period say -1.
        /// </summary>
        public virtual int GetInternalTriggerPeriod(int channel)
        {
            return -1;
        }

        public abstract bool SetInternalTriggerPeriod(int channel, int period);
    }
}
