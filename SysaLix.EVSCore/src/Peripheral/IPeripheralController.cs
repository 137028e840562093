namespace SysaLix.EVSCore.Peripheral
{
    /// <summary>
    /// 外设控制器，由插件提供，每个品牌型号一个
    /// </summary>
    public interface IPeripheralController
    {
        IPeripheralModel Model { get; }

        /// <summary>
        /// 控制器设置，如串口设置；Config 设置后在 Init 时生效
        /// </summary>
        object Setting { get; set; }

        bool Initialized { get; }

        bool Init();

        void Uninit();

        void Config(object setting);

        /// <summary>
        /// (Re)connects with the current Setting.
        /// </summary>
        bool Connect();

        /// <summary>
        /// Controllers whose driver is missing are left out by the factory.
        /// </summary>
        bool DriverInstalled();
    }

    /// <summary>
    /// 创建并管理外设的控制器，如相机控制器
    /// </summary>
    public interface IPeripheralController<T> : IPeripheralController
    {
        T GetPeripheral(string id);
    }
}
