using System.Drawing;
using System.Drawing.Imaging;

namespace SysaLix.EVSCore.Common
{
    /// <summary>
    /// 位图的扩展方法
    /// </summary>
    public static class SystemExtension
    {
        /// <summary>
        /// 是否 8 位灰度或 24 位彩色图像
        /// </summary>
        public static bool Is8Or24Bitmap(this Bitmap bitmap)
        {
            return bitmap != null && (bitmap.PixelFormat == PixelFormat.Format8bppIndexed || bitmap.PixelFormat == PixelFormat.Format24bppRgb);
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
