using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.ZoomLens
{
    /// <summary>
    /// 变焦镜头控制器，按串口创建镜头
    /// </summary>
    public interface IZoomLensController : IPeripheralController<IZoomLens>
    {
    }
}
