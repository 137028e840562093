using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机型号
    /// </summary>
    public interface ICameraModel : IPeripheralModel
    {
    }
}
