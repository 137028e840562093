/*
 * Base for 3D tools that hold a DatumPlane and a CalculationType defaulting to 1. Image disposal
 * also releases Image3D.
 */
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Preprocessor;
using Newtonsoft.Json;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public abstract class AbstractDatumPlaneAlgorithmTool : Abstract3DAlgorithmTool
    {
        /// <summary>
        /// 计算方式  0:根据像素当量 1:x y 方向通过半高宽计算
        /// </summary>
        public int CalculationType { get; set; } = 1;

        public DatumPlane DatumPlane { get; set; }
        public override void DisposeImage()
        {
            // Releases Image3D, if it is set, before the base class disposes its own images.
            Image3D?.Dispose();
            base.DisposeImage();
        }
    }
}
