using System;
using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机采集的图像（2D 位图或 3D 图像）
    /// </summary>
    public interface IImage : IDisposable, ICloneable
    {
        string CameraId { get; }

        int CCDIndex { get; }

        int CameraConfigIndex { get; }

        long Sequence { get; }

        Bitmap BitmapImage { get; }

        DateTime CapturedTime { get; }

        Image3D Image3D { get; }

        /// <summary>
        /// 显示用的位图：3D 图像时为 Image3D.Image
        /// </summary>
        Bitmap DisplayImage { get; }
    }
}
