using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机控制器：一个品牌型号，按 Id 创建相机
    /// </summary>
    public interface ICameraController : IPeripheralController<ICamera>
    {
        /// <summary>
        /// 当前连接的相机
        /// </summary>
        ICamera[] GetConnectedCameras();

        string[] GetCameraIdList();

        ICamera GetCamera(string id);

        /// <summary>
        /// 断开并释放全部相机
        /// </summary>
        void DisposeConnectedCameras();
    }
}
