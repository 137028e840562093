using SysaLix.EVSCore.Preprocessor;
using Newtonsoft.Json;
using System;
using System.Drawing;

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

        /// <summary>
        /// The correction found: the reference point moved to found and turned by angle degrees
        /// (+x towards +y) about it; the matrix maps reference-image points to the image's.
        /// </summary>
        protected void SetCorrection(PointF reference, PointF found, double angle)
        {
            float c = (float)Math.Cos(angle * Math.PI / 180), s = (float)Math.Sin(angle * Math.PI / 180);
            PositionCorrectionInfo.ReferencePoint = reference;
            PositionCorrectionInfo.TransformMatrix = new[] { c, s, 0, -s, c, 0, found.X - c * reference.X + s * reference.Y, found.Y - s * reference.X - c * reference.Y, 1 };
        }
    }
}
