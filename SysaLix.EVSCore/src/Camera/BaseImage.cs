/*
 * Captured-image record that carries either a 2D Bitmap or an Image3D along with camera id, CCD
 * index, config index and sequence number. The constructor used decides which image is set, and
 * CapturedTime is stamped with local time at construction. DisplayImage shows the 3D image's
 * bitmap whenever an Image3D exists. Clone copies the image data into a new record, and Dispose
 * releases both images.
 */
using SysaLix.PluginCore.Json;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    [JsonSerializeFlag("0401a6ad-433a-461e-b4de-dec67848eb8d")]
    public class BaseImage : IImage
    {
        public BaseImage(string cameraId, int ccdIndex, int cameraConfigIndex, long sequence, Bitmap image)
        {
            CameraId = cameraId;
            CCDIndex = ccdIndex;
            CameraConfigIndex = cameraConfigIndex;
            Sequence = sequence;
            BitmapImage = image;
            CapturedTime = System.DateTime.Now;
        }

        public BaseImage(string cameraId, int ccdIndex, int cameraConfigIndex,long sequence, Image3D image3D)
        {
            CameraId = cameraId;
            CCDIndex = ccdIndex;
            CameraConfigIndex = cameraConfigIndex;
            Sequence = sequence;
            Image3D = image3D;
            CapturedTime = System.DateTime.Now;
        }

        public string CameraId { get; set; }

        public int CCDIndex { get; set; }

        public int CameraConfigIndex { get; set; }

        public long Sequence { get; set; }

        public Bitmap BitmapImage { get; set; }

        public DateTime CapturedTime { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it stays 0 unless assigned.
        /// </summary>
        public long Timestamp { get; set; }

        public string ErrorMessage { get; set; }

        public Image3D Image3D { get; set; }

        public bool Is3DImage => Image3D != null;

        public Bitmap DisplayImage => Is3DImage ? Image3D.Image : BitmapImage;

        /// <summary>
        /// BitmapImage is nulled after disposal, but Image3D keeps its reference, so Is3DImage
        /// stays true afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            BitmapImage?.Dispose();
            BitmapImage = null;
            Image3D?.Dispose();
        }

        /// <summary>
        /// The copy gets a new CapturedTime from its constructor, and Timestamp and ErrorMessage
        /// are not carried over.
        /// </summary>
        public object Clone()
        {
            if (Image3D == null)
            {
                return new BaseImage(CameraId, CCDIndex, CameraConfigIndex, Sequence, Common.ImageUtility.CloneBitmap(BitmapImage));
            }
            else
            {
                return new BaseImage(CameraId, CCDIndex, CameraConfigIndex, Sequence, (Image3D)Image3D.Clone());
            }
        }
    }
}
