/*
 * Per-project inspection options, kept as one object graph that SettingManager loads from and
 * saves to the current project. Simple fields hold flags, limits and counts. Workpiece geometry,
 * marking, position correction, masking and layout are nested objects, each created with defaults
 * so a new instance has no null sub-settings. Image thread counts and polarizing ratios are
 * six-entry arrays, the same length as the flag arrays in ImageSavingSetting.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.PluginCore.Json;
using Newtonsoft.Json;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    /// <summary>
    /// SettingManager reads this type back from ProjectSetting.Setting with an as-cast, so a stored
    /// object of any other type is replaced by a fresh default instance.
    /// </summary>
    [JsonSerializeFlag("2aa51874-d3d3-4f3d-93f9-a241a6698955")]
    public class DieCuttingProjectSetting : ISetting
    {
        /// <summary>
        /// Null on a new instance; unlike the nested settings, it has no default.
        /// </summary>
        public string[] BlankImageFilenames { get; set; }
        public bool IsMaterialOutside { get; set; }
        public bool UseBigWorkpiecePolicy { get; set; }
        public int BigWorkpiecePolicyNgImageStopPositionOffset { get; set; }
        public bool UsePolaroid { get; set; }
        public int Number4PausingDetection { get; set; }
        public float PolaroidAngle { get; set; }
        public int Camera4ImageCutting { get; set; }
        public bool ImageCuttingByAI { get; set; }
        /// <summary>
        /// 是否在进行位置矫正之前保存cut图像（选择性）
        /// </summary>
        public bool SaveCutImageBeforePositionCorreciton { get; set; }
        public float YieldRateLowerLimit { get; set; }
        public float BeltHeightMm { get; set; }
        /// <summary>
        /// Only a flag is stored here; the confirmation itself goes through MarkUtility.SetNgCheck
        /// and DeviceManager.Workpieces2Confirmation.
        /// </summary>
        public bool NgDisposalNeedManualConfirmation { get; set; }

        /// <summary>
        /// 料带图像确认信息
        /// </summary>
        public WorkpieceSetting WorkpieceSetting { get; set; } = new WorkpieceSetting();
        public MarkSetting MarkSetting { get; set; } = new MarkSetting();

        public float ConveyBeltHighSpeed { get; set; } = 150;

        /// <summary>
        /// Six entries, each starting at 1.
        /// </summary>
        public int[] ImageThreads { get; set; } = { 1, 1, 1, 1, 1, 1 };

        /// <summary>
        /// 是否保存上图中方框标识的区域
        /// </summary>
        public bool SaveCuttingImage { get; set; } = true;

        /// <summary>
        /// 是否保存ng图像（NgImagesDir文件夹下）
        /// </summary>
        public bool SaveNgDisposalImage { get; set; } = true;

        /// <summary>
        /// 是否保存AQL图像（AQLImagesDir文件夹下）
        /// </summary>
        public bool SaveAqlImage { get; set; } = true;

        public PositionCorrectionInfo PositionCorrectionInfo { get; set; } = new PositionCorrectionInfo();
        public MaskInfo MaskInfo { get; set; } = new MaskInfo();
        public LayoutDetectionSetting LayoutSetting { get; set; } = new LayoutDetectionSetting();
        /// <summary>
        /// Six ratios, each starting at 1.
        /// </summary>
        public float[] PolarizingRatio { get; set; } = { 1, 1, 1, 1, 1, 1 };
    }

    /// <summary>
    /// Image saving flags: one switch for synthesized images, plus two six-entry arrays for
    /// captured and cut images, all starting false.
    /// </summary>
    public class ImageSavingSetting
    {
        public bool SaveSynthesizedImage { get; set; }
        public bool[] SaveCapturedImage { get; set; } = new bool[6];
        public bool[] SaveCutImage { get; set; } = new bool[6];
    }
}
