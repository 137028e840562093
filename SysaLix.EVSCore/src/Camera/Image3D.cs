using Newtonsoft.Json;
using SysaLix.EVSCore.Common;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 3D 图像：高度图 Z3DImage 及同一视场的 2D 图 Raw2DImage
    /// </summary>
    public class Image3D : ICloneable, IDisposable
    {
        /// <summary>
        /// 2D 图像，可为空
        /// </summary>
        public Bitmap Raw2DImage { get; set; }

        /// <summary>
        /// 高度图
        /// </summary>
        public Bitmap Z3DImage { get; set; }

        /// <summary>
        /// 显示用的图像：有 2D 图时为 2D 图，否则为高度图
        /// </summary>
        [JsonIgnore]
        public Bitmap Image => Raw2DImage ?? Z3DImage;

        /// <summary>
        /// 高度数据的宽，无高度图时为 0
        /// </summary>
        public int DataWidth => Z3DImage?.Width ?? 0;

        public int DataHeight => Z3DImage?.Height ?? 0;

        /// <summary>
        /// Deep copy: disposing the copy leaves this one intact.
        /// </summary>
        public object Clone()
        {
            return new Image3D
            {
                Raw2DImage = Raw2DImage == null ? null : ImageUtility.CloneBitmap(Raw2DImage),
                Z3DImage = Z3DImage == null ? null : ImageUtility.CloneBitmap(Z3DImage),
            };
        }

        public void Dispose()
        {
            Raw2DImage?.Dispose();
            Raw2DImage = null;
            Z3DImage?.Dispose();
            Z3DImage = null;
        }
    }
}
