using SysaLix.PluginCore.Plugin;

namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// IO 卡控制器工厂
    /// </summary>
    public interface IIOControllerFactory : IInitiable
    {
        /// <summary>
        /// 按型号 Id 获取控制器，未找到为 null
        /// </summary>
        IIOController GetController(string id);

        string[] SupportedBrandModels { get; }
    }
}
