/*
 * Describes a camera model as a peripheral brand and model number plus a 3D flag, registered under
 * a fixed JSON type flag.
 */
using SysaLix.EVSCore.Peripheral;
using SysaLix.PluginCore.Json;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机型号；Is3DCamera 不参与 Id，同一品牌型号的 2D、3D 型号 Id 相同
    /// </summary>
    [JsonSerializeFlag("78f5ec3b-a99d-491b-bc24-9ccf8593492a")]
    public class CameraModel : PeripheralModel, ICameraModel
    {
        public CameraModel()
        {
        }

        public CameraModel(string brand, string modelNumber) : base(brand, modelNumber)
        {
        }

        public CameraModel(string brand, string modelNumber, bool is3DCamera) : base(brand, modelNumber)
        {
            // Only this overload sets the flag; the other constructors leave it false.
            Is3DCamera = is3DCamera;
        }

        /// <summary>
        /// 是否3D相机
        /// </summary>
        public bool Is3DCamera { get; set; }
    }
}
