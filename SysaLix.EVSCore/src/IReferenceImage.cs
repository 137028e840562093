using System;
using System.Drawing;

namespace SysaLix.EVSCore
{
    /// <summary>
    /// Cloneable and disposable because it owns bitmaps.
    /// </summary>
    public interface IReferenceImage : IDisposable, ICloneable
    {
        string Code { get; }

        /// <summary>
        /// 从基准图拷贝至此时所用的基准图之相关基准图
        /// </summary>
        string RelevantCode { get; }

        /// <summary>
        /// 从哪个CCD上获取
        /// </summary>
        int CameraIndex { get; set; }

        /// <summary>
        /// CCD配置编号。
        /// 眼在手动态基准图需保存同一相机的不同配置下获取多个图像，此属性用于识别各个图像
        /// </summary>
        int CameraConfigIndex { get; set; }

        /// <summary>
        /// 基准图序号
        /// </summary>
        int ImageIndex { get; set; }

        /// <summary>
        /// 3D reference images are flagged here, separate from BitmapImage.
        /// </summary>
        bool Is3DImage { get; set; }

        /// <summary>
        /// 无ROI的原始基准图
        /// </summary>
        Bitmap BitmapImage { get; set; }

        /// <summary>
        /// 带ROI显示的基准图像
        /// </summary>
        Bitmap DisplayImage { get; }

        /// <summary>
        /// Stored as a plain string alongside the image data.
        /// </summary>
        string Ext { get; set; }
    }
}
