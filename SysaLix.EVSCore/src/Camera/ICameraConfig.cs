/*
 * Configuration of one camera setup: acquisition parameters, pixel length, light and zoom lens
 * settings, trigger, preprocessors and Bayer-to-gray conversion.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.ZoomLens;
using System;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机配置
    /// </summary>
    public interface ICameraConfig : ICloneable
    {
        string Id { get; set; }

        CameraParams CameraParamInfo { get; set; }

        /// <summary>
        /// 像素当量
        /// </summary>
        float LengthPerPixel { get; set; }

        LightSetting[] LightSettings { get; set; }

        /// <summary>
        /// 配置序号，0 为相机的第一个配置
        /// </summary>
        int Index { get; set; }

        ZoomLensSetting ZoomLensSetting { get; set; }

        Trigger TriggerInfo { get; set; }

        PreprocessorChain Preprocessors { get; set; }

        Bayer2GrayConfig Bayer2GrayConfig { get; set; }

        /// <summary>
        /// 深拷贝，拷贝得到新的 Id
        /// </summary>
        new ICameraConfig Clone();
    }
}
