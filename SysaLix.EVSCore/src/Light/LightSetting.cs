namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 相机取图时一个光源通道的设置
    /// </summary>
    public class LightSetting
    {
        /// <summary>
        /// 通道，从 0 开始
        /// </summary>
        public int Channel { get; set; }

        /// <summary>
        /// 亮度 0–255
        /// </summary>
        public int Brightness { get; set; }

        /// <summary>
        /// 延时（毫秒）
        /// </summary>
        public int Delay { get; set; }

        /// <summary>
        /// 持续时间（毫秒）
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// 取图后保持常亮
        /// </summary>
        public bool KeepOnLighting { get; set; }
    }
}
