using SysaLix.PluginCore.Plugin;

namespace SysaLix.EVSCore.ZoomLens
{
    /// <summary>
    /// 变焦镜头控制器工厂
    /// </summary>
    public interface IZoomLensControllerFactory : IInitiable
    {
        /// <summary>
        /// 按型号 Id 获取控制器，未找到为 null
        /// </summary>
        IZoomLensController GetController(string id);

        string[] SupportedBrandModels { get; }
    }
}
