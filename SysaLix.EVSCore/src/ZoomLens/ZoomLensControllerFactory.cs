using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.ZoomLens
{
    /// <summary>
    /// 变焦镜头控制器工厂
    /// </summary>
    public class ZoomLensControllerFactory : PeripheralControllerFactory<IZoomLensController, IZoomLens>, IZoomLensControllerFactory
    {
    }
}
