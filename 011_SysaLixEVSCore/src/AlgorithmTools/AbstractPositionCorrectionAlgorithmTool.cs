using SysaLix.EVSCore.Preprocessor;
using Newtonsoft.Json;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// Base for tools whose result is used to correct the position of other tools' regions.
    /// </summary>
    public abstract class AbstractPositionCorrectionAlgorithmTool : AbstractAlgorithmCanvasTool
    {
        public override void DisposeImage()
        {
            // The reference image bitmap is disposed only when its tag marks it as a clone. Any
            // other bitmap is left for its owner to release.
            if (DetectionReferenceImage?.BitmapImage != null)
            {
                if (DetectionReferenceImage.BitmapImage.Tag?.ToString() == "ReferenceImageClone")
                {
                    DetectionReferenceImage.BitmapImage?.Dispose();
                }
            }
            base.DisposeImage();
        }

        /// <summary>
        /// 位置和角度对应的用于判定 检测工具运行状态的判定上限和判定下限
        /// </summary>
        public PositionCorrectionInfo PositionCorrectionInfo { get; set; } = new PositionCorrectionInfo();
    }
}
