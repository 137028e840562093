using SysaLix.EVSCore.AlgorithmTools;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 进入检测队列的采集图像
    /// </summary>
    public interface ICapturedImage : IImage
    {
        /// <summary>
        /// 采集时的触发序号
        /// </summary>
        int FeedIo { get; set; }

        /// <summary>
        /// 是否为切割得到的子图
        /// </summary>
        bool IsSubImage { get; set; }

        /// <summary>
        /// 检测前的预处理
        /// </summary>
        PreprocessorChain Preprocessors { get; set; }

        /// <summary>
        /// 图像的检测结果
        /// </summary>
        IImageResult Result { get; }

        /// <summary>
        /// 对 BitmapImage 执行 Preprocessors
        /// </summary>
        void RunPreprocess();
    }
}
