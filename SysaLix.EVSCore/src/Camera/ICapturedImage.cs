using SysaLix.EVSCore.AlgorithmTools;
using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 进入检测队列的采集图像
    /// </summary>
    public interface ICapturedImage : IImage
    {
        /// <summary>
        /// 图像所属的 CCD 序号（切换拍照的上相机的图像按拍照状态改写）
        /// </summary>
        new int CCDIndex { get; set; }

        /// <summary>
        /// 图像；标定还原后替换为还原的图像
        /// </summary>
        new Bitmap BitmapImage { get; set; }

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
