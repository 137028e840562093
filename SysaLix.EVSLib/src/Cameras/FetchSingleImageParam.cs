/*
 * Immutable options for one on-demand capture. They give the CCD and camera configuration the
 * image is attributed to, whether that configuration is applied to the camera first, and whether
 * preprocessing runs on the result.
 */
namespace SysaLix.EVSLib.Cameras
{
    /// <summary>
    /// 单次取图的参数
    /// </summary>
    public class FetchSingleImageParam
    {
        public FetchSingleImageParam(int ccdIndex, int cameraConfigIndex, bool applyCameraConfig, bool runPreprocess)
        {
            CcdIndex = ccdIndex;
            CameraConfigIndex = cameraConfigIndex;
            ApplyCameraConfig = applyCameraConfig;
            RunPreprocess = runPreprocess;
        }

        public int CcdIndex { get; }

        public int CameraConfigIndex { get; }

        /// <summary>
        /// 取图前把相机配置（像素格式、曝光、增益）设到相机
        /// </summary>
        public bool ApplyCameraConfig { get; }

        /// <summary>
        /// 取到的图像执行相机配置的预处理
        /// </summary>
        public bool RunPreprocess { get; }
    }
}
