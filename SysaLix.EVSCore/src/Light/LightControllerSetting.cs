using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 光源控制器设置：型号、串口和通道数；由 IO 控制的光源用 IOModel 指定 IO 卡
    /// </summary>
    public class LightControllerSetting : PeripheralComSetting
    {
        /// <summary>
        /// 控制器型号 Id，空为没有光源控制器
        /// </summary>
        public string Id { get; set; } = string.Empty;

        public PeripheralModel Model { get; set; } = new PeripheralModel();

        public int Channels { get; set; }

        /// <summary>
        /// 通过 IO 卡控制时所用的 IO 卡型号
        /// </summary>
        public PeripheralModel IOModel { get; set; } = new PeripheralModel();

        public bool ControlByIO { get; set; }
    }
}
