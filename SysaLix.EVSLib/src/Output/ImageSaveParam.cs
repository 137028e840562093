/*
 * Describes one image handed to the save queue: the target file, the format (JPEG by default), the
 * bitmap, and whether the queue disposes the bitmap once it is done.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace SysaLix.EVSLib.Output
{
    /// <summary>
    /// 保存的图像类型：原图或画上结果的结果图
    /// </summary>
    public enum ImageSaveDataType
    {
        Raw,
        Result,
    }

    /// <summary>
    /// 一幅待保存的图像
    /// </summary>
    public class ImageSaveParam
    {
        public string FileName { get; set; }

        public ImageFormat SaveFormat { get; set; } = ImageFormat.Jpeg;

        public Bitmap Image { get; set; }

        /// <summary>
        /// 保存后释放图像
        /// </summary>
        public bool AutoDispose { get; set; }
    }
}
