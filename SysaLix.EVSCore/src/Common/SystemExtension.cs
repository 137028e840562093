using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SysaLix.EVSCore.Common
{
    /// <summary>
    /// 系统类型扩展
    /// </summary>
    public static class SystemExtension
    {
        /// <summary>
        /// 是否 8 位灰度或 24 位彩色位图，null 为 false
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

        /// <summary>
        /// Whether the image can be drawn (not null, not disposed).
        /// </summary>
        public static bool IsValidImage(this Image image)
        {
            return image.ToValidImage(null) != null;
        }

        /// <summary>
        /// 文本转为浮点数，不能转换时为 defaultValue
        /// </summary>
        public static float ParseFloat(this string value, float defaultValue = 0)
        {
            return float.TryParse(value, out float result) ? result : defaultValue;
        }

        /// <summary>
        /// 3D 高度图的 2D 显示图（24 位拷贝）
        /// </summary>
        public static Bitmap GetZ2DImage(this Bitmap bitmap)
        {
            return new Bitmap(bitmap);
        }
    }
}
