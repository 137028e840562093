namespace SysaLix.EVSCore.Peripheral
{
    /// <summary>
    /// 外设（相机等由控制器创建的设备）
    /// </summary>
    public abstract class CPeripheral
    {
        /// <summary>
        /// 设备标识，如相机序列号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 设备型号
        /// </summary>
        public IPeripheralModel Model { get; set; }
    }
}
