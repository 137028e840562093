/*
 * Wraps one captured bitmap with its CCD and configuration indexes, a sequence number, the
 * configuration's preprocessor chain, and a result object that collects the algorithm tools run on
 * it. RunPreprocess replaces the bitmap with the chain's output at most once. The result computes
 * its NG and finished state from its tools each time they are read.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SysaLix.EVSLib.Cameras
{
    /// <summary>
    /// 相机采集（或从采集图切出、合成）的一幅图像，带其相机配置的预处理与检测结果。
    /// BaseImage 的类 ID 会被继承，所以有自己的类 ID。
    /// </summary>
    [JsonSerializeFlag("3e7a9c51-2b6d-4f08-9e1c-5a4b7d2f8c06")]
    public class CapturedImage : BaseImage, ICapturedImage
    {
        public CapturedImage(string cameraId, int ccdIndex, int cameraConfigIndex, Bitmap image, long sequence)
            : base(cameraId, ccdIndex, cameraConfigIndex, sequence, image)
        {
        }

        /// <summary>
        /// 触发该图像的进料信号序号
        /// </summary>
        public int FeedIo { get; set; }

        /// <summary>
        /// 是否从采集图切出（或合成）的子图
        /// </summary>
        public bool IsSubImage { get; set; }

        /// <summary>
        /// 相机配置的预处理
        /// </summary>
        public PreprocessorChain Preprocessors { get; set; }

        public IImageResult Result { get; } = new CapturedImageResult();

        /// <summary>
        /// 对图像执行一次预处理（已执行过、没有预处理时不再执行）；失败时图像不变
        /// </summary>
        public void RunPreprocess()
        {
            if (Result.IsPreProcessed)
            {
                return;
            }
            // The flag is set before the checks. An image with nothing to run, or whose run fails,
            // is therefore also marked done and never retried.
            Result.IsPreProcessed = true;
            if (BitmapImage == null || Preprocessors?.Processors == null || !Preprocessors.Processors.Any(x => x.IsActive))
            {
                return;
            }
            var result = Preprocessors.Run(BitmapImage, null, null);
            if (!result.Success)
            {
                LoggerHelper.Warn($"CCD{CCDIndex}-{CameraConfigIndex} 图像{Sequence}预处理失败: {result.Message}");
                return;
            }
            BitmapImage = result.Data;
        }
    }

    /// <summary>
    /// 一幅图像的检测结果：运行其上的算法工具，任一 NG 即 NG
    /// </summary>
    public class CapturedImageResult : IImageResult
    {
        public bool IsPreProcessed { get; set; }

        /// <summary>
        /// Null tool entries are ignored; with no tool list the image is not NG.
        /// </summary>
        public bool IsNg => AlgorithmTools?.Any(x => x != null && x.IsNg) ?? false;

        /// <summary>
        /// Unlike IsNg, a null tool list means not finished, while an empty list counts as
        /// finished.
        /// </summary>
        public bool IsFinished => AlgorithmTools != null && AlgorithmTools.All(x => x == null || x.IsFinished);

        public IList<IAlgorithmTool> AlgorithmTools { get; set; }
    }
}
