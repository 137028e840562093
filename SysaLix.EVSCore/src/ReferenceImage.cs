/*
 * Describes a registered image by camera index, camera-configuration index and image index, and
 * derives its display code from those three numbers. Only the indexes, the 3D flag and the
 * extension go into JSON; serialization ignores the bitmap. Each instance owns its bitmap: Clone
 * copies it and Dispose releases it. MaskImage uses the same numbering and adds a name.
 */
using SysaLix.EVSCore.Common;
using SysaLix.PluginCore.Json;
using Newtonsoft.Json;
using System.Drawing;

namespace SysaLix.EVSCore
{
    /// <summary>
    /// 基准图：某个 CCD 的某个配置下登记的图像。编号由 CCD、配置和图像序号组成（从 1 起），
    /// 如 CCD0 配置0 第1张为 "1-1-001"；3D 基准图加 "-3D"，与同位置的 2D 基准图互为相关基准图。
    /// 图像本身不进 JSON，随图像处理流程保存为文件。
    /// </summary>
    [JsonSerializeFlag("5b0f5c2e-3f4c-4f47-9d0a-0c1c7d3f6a21")]
    public class ReferenceImage : IReferenceImage
    {
        public const string Suffix3D = "-3D";

        public ReferenceImage()
        {
        }

        public ReferenceImage(int cameraIndex, int cameraConfigIndex, int imageIndex, Bitmap bitmap)
            : this(cameraIndex, cameraConfigIndex, imageIndex, false, bitmap)
        {
        }

        public ReferenceImage(int cameraIndex, int cameraConfigIndex, int imageIndex, bool is3DImage, Bitmap bitmap)
        {
            CameraIndex = cameraIndex;
            CameraConfigIndex = cameraConfigIndex;
            ImageIndex = imageIndex;
            Is3DImage = is3DImage;
            BitmapImage = bitmap;
        }

        [JsonIgnore]
        public string Code => GetCode(Is3DImage);

        [JsonIgnore]
        public string RelevantCode => GetCode(!Is3DImage);

        public int CameraIndex { get; set; }

        public int CameraConfigIndex { get; set; }

        public int ImageIndex { get; set; }

        public bool Is3DImage { get; set; }

        [JsonIgnore]
        public Bitmap BitmapImage { get; set; }

        /// <summary>
        /// 无 ROI 可画，显示原图
        /// </summary>
        [JsonIgnore]
        public virtual Bitmap DisplayImage => BitmapImage;

        /// <summary>
        /// 保存图像文件的扩展名
        /// </summary>
        public string Ext { get; set; } = "png";

        private string GetCode(bool is3D)
        {
            // The camera and configuration indexes are zero-based and shown plus one; the image
            // index is shown as-is, zero-padded to three digits. Example: camera 0, configuration
            // 0, image 1 gives 1-1-001, and that 2D image's RelevantCode is 1-1-001-3D.
            return $"{CameraIndex + 1}-{CameraConfigIndex + 1}-{ImageIndex:D3}" + (is3D ? Suffix3D : string.Empty);
        }

        /// <summary>
        /// 深拷贝，图像一并拷贝
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone also copies the bitmap reference, so it is replaced with a copy;
            // otherwise disposing the clone would release the original's image.
            var clone = (ReferenceImage)MemberwiseClone();
            clone.BitmapImage = ImageUtility.CloneBitmap(BitmapImage);
            return clone;
        }

        public void Dispose()
        {
            BitmapImage?.Dispose();
            // Cleared so that a second Dispose call does nothing.
            BitmapImage = null;
        }
    }

    /// <summary>
    /// 遮罩图，编号规则同基准图
    /// </summary>
    [JsonSerializeFlag("c2d3f0a4-8e61-4b1e-a6f7-2d9b5e4c1f80")]
    public class MaskImage : ReferenceImage
    {
        public MaskImage()
        {
        }

        public MaskImage(int cameraIndex, int cameraConfigIndex, int imageIndex, Bitmap bitmap)
            : base(cameraIndex, cameraConfigIndex, imageIndex, bitmap)
        {
        }

        /// <summary>
        /// 遮罩名称
        /// </summary>
        public string Name { get; set; }
    }
}
