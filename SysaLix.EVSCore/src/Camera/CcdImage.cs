using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 某个 CCD 某个配置下取得的图像（2D，及 3D 相机的高度图）
    /// </summary>
    public class CcdImage
    {
        public int CcdIndex { get; set; }

        public int CcdConfigIndex { get; set; }

        public Bitmap BmpData { get; set; }

        public Bitmap Bmp3DData { get; set; }
    }
}
