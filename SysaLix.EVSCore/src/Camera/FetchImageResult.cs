/*
 * Holds the images from one fetch together with a sequence number and an arbitrary tag; disposing
 * it disposes each image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SysaLix.EVSCore.Camera
{
    public class FetchImageResult : IDisposable
    {
        public List<ICapturedImage> Images { get; set; } = new List<ICapturedImage>();

        public bool HasError
        {
            get
            {
                // True when there are no images, or when any image has neither a bitmap nor a 3D
                // image bitmap; an image that has only an Image3D with a set Image counts as
                // valid.
                return Images.Count == 0 || Images.Any(x => x.BitmapImage == null && x.Image3D?.Image == null);
            }
        }
        public object Tag { get; set; }

        public long Sequence { get; set; }
        public void Dispose()
        {
            if (Images == null)
                return;

            // Every image is disposed, including 3D-only images.
            foreach (var image in Images)
            {
                // Null entries are skipped; the list is not cleared, so a second Dispose calls
                // Dispose on the same images again.
                if (image != null)
                    image.Dispose();
            }
        }
    }

    public class FetchImageResultEventArgs : EventArgs
    {
        public int CcdIndex { get; set; }
    }
}
