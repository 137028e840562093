/*
 * Takes one image on demand, outside the triggered detection flow. It connects the camera if
 * needed, optionally sets the configuration's pixel format, exposure and gain, soft-triggers, then
 * fetches with the configured timeout. The bitmap is wrapped in a CapturedImage with a
 * process-wide sequence number and the configuration's preprocessors, and is preprocessed when
 * asked. Every failure, exceptions included, comes back as an unsuccessful result and is not
 * thrown.
 */
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using System;

namespace SysaLix.EVSLib.Cameras
{
    /// <summary>
    /// 相机取图
    /// </summary>
    public static partial class CameraCaptureImageMgr
    {
        /// <summary>
        /// 单次取图的图像序号
        /// </summary>
        private static long _singleImageSequence;

        /// <summary>
        /// 软触发相机取一幅图（相机未连接时先初始化），超时取相机配置的取图超时
        /// </summary>
        public static OperationResult<ICapturedImage> FetchSingleImage(FetchSingleImageParam param, ICamera camera, ICameraConfig cameraConfig)
        {
            if (camera == null)
            {
                return new OperationResult<ICapturedImage>(false, $"CCD{param.CcdIndex} 没有相机");
            }
            try
            {
                if (!camera.Connected)
                {
                    var init = camera.Init();
                    if (!init.Success)
                    {
                        return new OperationResult<ICapturedImage>(false, $"相机{camera.Id}初始化失败: {init.Message}");
                    }
                }
                if (param.ApplyCameraConfig && cameraConfig != null)
                {
                    camera.Config = cameraConfig;
                    camera.SetPixelFormat(cameraConfig.CameraParamInfo.PixelFormat);
                    camera.SetExposure(cameraConfig.CameraParamInfo.ExposureInUs);
                    camera.SetGain(cameraConfig.CameraParamInfo.Gain);
                }
                if (!camera.SoftTrigger())
                {
                    return new OperationResult<ICapturedImage>(false, $"相机{camera.Id}软触发失败");
                }
                // Falls back to 1000 ms when there is no configuration or trigger info. Zero or a
                // negative value is raised to 1 before the unsigned cast, so it cannot wrap to a
                // huge timeout.
                int timeout = cameraConfig?.TriggerInfo?.FetchTimeoutInMs ?? 1000;
                var fetched = camera.FetchImage((uint)Math.Max(timeout, 1));
                if (!fetched.Success || fetched.Data == null)
                {
                    return new OperationResult<ICapturedImage>(false, fetched.Message ?? $"相机{camera.Id}取图失败");
                }
                var image = new CapturedImage(camera.Id, param.CcdIndex, param.CameraConfigIndex, fetched.Data, System.Threading.Interlocked.Increment(ref _singleImageSequence))
                {
                    Preprocessors = cameraConfig?.Preprocessors,
                };
                if (param.RunPreprocess)
                {
                    image.RunPreprocess();
                }
                return new OperationResult<ICapturedImage>(true) { Data = image };
            }
            catch (Exception ex)
            {
                return new OperationResult<ICapturedImage>(false, $"相机{camera.Id}取图出错: {ex.Message}");
            }
        }
    }
}
