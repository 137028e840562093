using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SysaLix.EVSCore.Common
{
    /// <summary>
    /// 图像扩展方法
    /// </summary>
    public static class SystemExtension
    {
        /// <summary>
        /// 8位灰度或24位彩色图像
        /// </summary>
        public static bool Is8Or24Bitmap(this Bitmap bitmap)
        {
            return bitmap != null && (bitmap.PixelFormat == PixelFormat.Format8bppIndexed || bitmap.PixelFormat == PixelFormat.Format24bppRgb);
        }

        /// <summary>
        /// The image itself when it can be drawn (not null, not disposed), else the default image.
        /// </summary>
        public static Image ToValidImage(this Image image, Image defaultImage)
        {
            try
            {
                return image != null && image.Width > 0 ? image : defaultImage;
            }
            catch (ArgumentException)
            {
                // A disposed image throws on Width.
                return defaultImage;
            }
        }
    }
}
