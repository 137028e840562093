/*
 * Camera configuration types: CameraConfig groups imaging parameters, trigger settings, lights,
 * zoom lens, preprocessors and Bayer-to-gray options. Each part gets a default at construction, so
 * a new config can be used without further setup. Clone copies through SerializingClone and then
 * assigns a fresh Id, so a copy never shares its source's Id. CameraParams and Trigger hold the
 * values that BaseCamera's LoadCameraParam and StoreCameraParam read and write.
 */
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.ZoomLens;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    public class CameraIpInfo
    {
        public string Ip;
        public string SubnetMask;
        public string Gateway;
    }

    [JsonSerializeFlag("9e1b60e7-5a3b-424e-b3b4-685cae01ed5f")]
    public class CameraConfig : ICameraConfig
    {
        /// <summary>
        /// Each new instance gets a new GUID string.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public CameraParams CameraParamInfo { get; set; } = new CameraParams();

        public float LengthPerPixel { get; set; } = 1;

        public LightSetting[] LightSettings { get; set; } = new LightSetting[] { new LightSetting() };
        public int Index { get; set; }

        public ZoomLensSetting ZoomLensSetting { get; set; } = new ZoomLensSetting();
        public Trigger TriggerInfo { get; set; } = new Trigger();

        public AlgorithmTools.PreprocessorChain Preprocessors { get; set; } = new AlgorithmTools.PreprocessorChain();

        public Bayer2GrayConfig Bayer2GrayConfig { get; set; } = new Bayer2GrayConfig();

        public ICameraConfig Clone()
        {
            var config = (CameraConfig)this.SerializingClone();
            config.Id = Guid.NewGuid().ToString();
            return config;
        }

        /// <summary>
        /// The explicit ICloneable member forwards to Clone, so both routes give a copy with a
        /// fresh Id.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    public class CameraParams
    {
        public float DigitalShift { get; set; }

        public bool FlipH { get; set; }

        public bool FlipV { get; set; }

        public string PixelFormat { get; set; } = "Mono8";

        public int ExposureInUs { get; set; } = 33333;

        public float Gain { get; set; } = 1;

        /// <summary>
        /// Holds three entries, but BaseCamera reads and writes only the first.
        /// </summary>
        public float[] Gamma { get; set; } = new float[] { 1, 1, 1 };

        public string WhiteBalanceType { get; set; } = BaseCamera.PROPERTY_NONE;

        public float[] WhiteBalance { get; set; } = new float[] { 1, 1, 1 };

        public Rectangle ROI = new Rectangle(0, 0, 0, 0);
    }
    
    public class Trigger
    {
        /// <summary>
        /// Both sides of the trigger checks are lowercased, so "software" and "SOFTWARE" both count
        /// as the software source.
        /// </summary>
        private static string SOFTWARE = BaseCamera.PROPERTY_SOFTWARE;
        private static string softwareLowerCase = SOFTWARE.ToLower();

        public bool IsTriggerMode { get; set; } = true;

        public string TriggerSource { get; set; } = SOFTWARE;

        [Newtonsoft.Json.JsonIgnore]
        public bool IsHardTrigger => TriggerSource.ToLower() != softwareLowerCase && IsTriggerMode;

        [Newtonsoft.Json.JsonIgnore]
        public bool IsSoftwareTrigger => TriggerSource.ToLower() == softwareLowerCase && IsTriggerMode;

        public bool IsHighVolt4HardTrigger { get; set; } = true;

        public int TriggerDelayInUs { get; set; }

        public int InputChannel { get; set; } = -1;

        public int OutputChannelAfterFetchingImage { get; set; } = -1;
        public int OutputChannelBeforeFetchingImage { get; set; } = -1;

        /// <summary>
        /// Read by BaseCamera's parameterless fetches and cast to uint there.
        /// </summary>
        public int FetchTimeoutInMs { get; set; } = 1000;
        public int IgnoreSingalCount { get; set; }

        public int OutputChannelAfterCameraReady { get; set; } = -1;
    }
}
