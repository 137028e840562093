using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.ZoomLens
{
    /// <summary>
    /// 变焦镜头设置：型号、串口和相机取图时的位置
    /// </summary>
    public class ZoomLensSetting : PeripheralComSetting
    {
        /// <summary>
        /// 镜头标识，界面上取串口名
        /// </summary>
        public string Id { get; set; }

        public PeripheralModel Model { get; set; } = new PeripheralModel();

        /// <summary>
        /// 镜头位置
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// 移动超时（毫秒）
        /// </summary>
        public int TimeoutInMs { get; set; }
    }
}
