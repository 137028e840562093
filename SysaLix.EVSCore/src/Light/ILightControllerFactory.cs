using SysaLix.PluginCore.Plugin;

namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 光源控制器工厂
    /// </summary>
    public interface ILightControllerFactory : IInitiable
    {
        /// <summary>
        /// 按型号 Id 获取控制器，未找到为 null
        /// </summary>
        ILightController GetController(string id);

        string[] SupportedBrandModels { get; }
    }
}
