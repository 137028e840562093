/*
 * Checks the shared camera viewer against a folder camera holding a 40 x 30 gray image and then a
 * 50 x 30 one. Each FetchImage takes the next image and raises the before-fetch event with the
 * viewer's CCD index, the after-fetch event with the raw image, and the set-image event. A
 * ProcessedImage set by the after-fetch handler replaces the raw image on both the viewer and its
 * canvas.
 */
using SysaLix.EasyVisionSystem;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// The camera viewer that the main program's screens share.
    /// </summary>
    public class EasyVisionSystemTests
    {
        [Fact]
        public void CameraViewerFetchesTheFolderCameraImagesInTurnAndShowsWhatTheHostHandsBack()
        {
            var dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var first = Images.Gray(40, 30, (x, y) => 50)) first.Save(Path.Combine(dir, "1.bmp"), ImageFormat.Bmp);
            using (var second = Images.Gray(50, 30, (x, y) => 200)) second.Save(Path.Combine(dir, "2.bmp"), ImageFormat.Bmp);
            var camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), "TrivalId-001", dir);
            var processed = Images.Gray(10, 10, (x, y) => 0);
            // CCDIndex 3 is the value every before-fetch event must carry.
            using (var viewer = new CameraViewer { CCDIndex = 3 })
            {
                viewer.SetCameraInfo(camera, new CameraConfig());
                var before = new List<int>();
                var fetched = new List<int>();
                int shown = 0;
                viewer.BeforeFetchingImageHandler += (s, e) => before.Add(e.CCDIndex);
                viewer.AfterFetchingImageHandler += (s, e) =>
                {
                    fetched.Add(e.Image.Width);
                    // Only the second, 50-wide image is replaced, so the first fetch shows the raw
                    // image and the second shows the processed one.
                    if (e.Image.Width == 50) e.ProcessedImage = processed;
                };
                viewer.SetImageHandler += (s, e) => shown++;

                Assert.True(viewer.FetchImage());
                Assert.Equal(40, viewer.Image.Width);
                Assert.True(viewer.FetchImage());

                Assert.Equal(new[] { 3, 3 }, before);
                Assert.Equal(new[] { 40, 50 }, fetched);
                Assert.Same(processed, viewer.Image);
                Assert.Same(processed, viewer.CanvasPanel.Canvas.Image);
                // SetImageHandler fired once for each fetch, whether the image was raw or
                // processed.
                Assert.Equal(2, shown);
            }
            camera.Uninit();
            Directory.Delete(dir, true);
        }
    }
}
