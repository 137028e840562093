using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 光源控制器工厂；光源控制器本身即是设备
    /// </summary>
    public class LightControllerFactory : PeripheralControllerFactory<ILightController, ILightController>, ILightControllerFactory
    {
    }
}
