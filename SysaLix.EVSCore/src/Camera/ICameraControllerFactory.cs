using SysaLix.EVSCore.Peripheral;
using SysaLix.PluginCore.Plugin;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机控制器工厂
    /// </summary>
    public interface ICameraControllerFactory : IInitiable
    {
        /// <summary>
        /// 按型号 Id 获取控制器，未找到为 null
        /// </summary>
        ICameraController GetController(string id);

        /// <summary>
        /// 型号对应控制器中 Id 的相机，没有该型号的控制器时为 null
        /// </summary>
        ICamera GetPeripheral(IPeripheralModel model, string id);

        string[] SupportedBrands { get; }

        string[] GetSupportedModels(string brand);
    }
}
