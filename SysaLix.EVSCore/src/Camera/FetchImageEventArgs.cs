using System;
using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机取图前后的事件参数：取图前用于触发光源，取图后可以给出处理后的图像
    /// </summary>
    public class FetchImageEventArgs : EventArgs
    {
        public int CCDIndex { get; set; }

        public int ConfigIndex { get; set; }

        /// <summary>
        /// 取到的图像
        /// </summary>
        public Bitmap Image { get; set; }

        /// <summary>
        /// 处理后（如标定还原后）的图像，为 null 时使用 Image
        /// </summary>
        public Bitmap ProcessedImage { get; set; }
    }
}
