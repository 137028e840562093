using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// IO 卡控制器工厂；IO 卡控制器本身即是设备
    /// </summary>
    public class IOControllerFactory : PeripheralControllerFactory<IIOController, IIOController>, IIOControllerFactory
    {
    }
}
