/*
 * Checks the folder cameras through ICamera: each SoftTrigger releases one fetch, which returns
 * the next image of BaseDir in name order and wraps round after the last. The drawn fill values
 * show which file came back. Init must come before any fetch, and Uninit followed by Init resets
 * both the place in the folder and any pending trigger.
 */
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using System.IO;
using System.Linq;
using Xunit;

namespace SysaLix.EVSCore.Tests
{
    /// <summary>
    /// Cameras that play the images of a folder, one per trigger, in name order.
    /// </summary>
    public class LocalFileCameraTests
    {
        /// <summary>
        /// Triggers once, fetches with a 2-second limit and disposes the image once its value is
        /// read; a failed fetch fails the test with the camera's message.
        /// </summary>
        private static int FetchGray(ICamera camera)
        {
            Assert.True(camera.SoftTrigger());
            var result = camera.FetchImage(2000);
            Assert.True(result.Success, result.Message);
            using (result.Data)
            {
                return TempImageFolder.GrayOf(result.Data);
            }
        }

        [Fact]
        public void FolderCameraPlaysImagesInNameOrderAgainAfterUninit()
        {
            using (var folder = new TempImageFolder())
            {
                folder.Draw("c.png", 90);
                folder.Draw("a.png", 30);
                folder.Draw("b.png", 60);
                // Not an image: if it were played, the fourth fetch below would not wrap round to
                // a.png.
                File.WriteAllText(Path.Combine(folder.Dir, "notes.txt"), "not an image");

                // The cast is needed only to point the default camera at the temporary folder.
                ICamera camera = new LocalFileCameraController().GetPeripheral(LocalFileCameraController.DefaultLocalFileCameraId);
                ((LocalFileCamera)camera).BaseDir = folder.Dir;

                Assert.True(camera.Init().Success);
                // Width is already known right after Init, before any fetch.
                Assert.Equal(8u, camera.Width);
                // Name order a, b, c gives 30, 60, 90, and the fourth trigger wraps round to
                // a.png.
                Assert.Equal(new[] { 30, 60, 90, 30 }, Enumerable.Range(0, 4).Select(_ => FetchGray(camera)).ToArray());

                // Uninit disconnects; the camera must start again from the first image.
                Assert.True(camera.Uninit().Success);
                Assert.True(camera.Init().Success);
                // The last fetch left the place at b.png, yet after Init the sequence restarts at
                // a.png.
                Assert.Equal(new[] { 30, 60 }, Enumerable.Range(0, 2).Select(_ => FetchGray(camera)).ToArray());
                camera.Uninit();
            }
        }

        [Fact]
        public void Folder3DCameraPlaysDepthImagesWithTheir2DPartners()
        {
            using (var folder = new TempImageFolder())
            {
                // p1.png is only the 2D partner of p1-3D.png and is never a frame of its own, so
                // three fetches give p1, p2, p1.
                folder.Draw("p1-3D.png", 100, 10, 4);
                folder.Draw("p1.png", 40, 10, 4);
                folder.Draw("p2-3D.png", 200, 10, 4);

                // The parameterless constructor is the one JSON uses.
                var camera = new LocalFileCamera3D { BaseDir = folder.Dir, Model = new CameraModel(LocalFileCamera3DController.Brand, "Generic", true) };

                // Both rounds start at p1, which shows that Uninit resets the place.
                for (int round = 0; round < 2; round++)
                {
                    Assert.True(camera.Init().Success);
                    Assert.Equal(10u, camera.Width);
                    Assert.Equal(4u, camera.Height);

                    var frames = Enumerable.Range(0, 3).Select(_ =>
                    {
                        Assert.True(camera.SoftTrigger());
                        var result = camera.FetchImage3D(2000);
                        Assert.True(result.Success, result.Message);
                        return result.Data;
                    }).ToArray();

                    Assert.Equal(100, TempImageFolder.GrayOf(frames[0].Z3DImage));
                    Assert.Equal(40, TempImageFolder.GrayOf(frames[0].Raw2DImage));
                    Assert.Equal(40, TempImageFolder.GrayOf(frames[0].Image));
                    // p2 has no 2D partner: the depth image is shown instead.
                    Assert.Equal(200, TempImageFolder.GrayOf(frames[1].Z3DImage));
                    Assert.Null(frames[1].Raw2DImage);
                    Assert.Equal(200, TempImageFolder.GrayOf(frames[1].Image));
                    Assert.Equal(100, TempImageFolder.GrayOf(frames[2].Z3DImage));
                    foreach (var frame in frames)
                    {
                        frame.Dispose();
                    }

                    Assert.True(camera.Uninit().Success);
                }
            }
        }

        [Fact]
        public void FetchWithoutTriggerTimesOutAndKeepsThePlace()
        {
            using (var folder = new TempImageFolder())
            {
                folder.Draw("a.png", 30);
                folder.Draw("b.png", 60);
                var camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, "Generic"), "x", folder.Dir);

                Assert.False(camera.FetchImage(50).Success);
                Assert.True(camera.Init().Success);
                // The untriggered fetch runs out its 50 ms with no data, and the next triggered
                // fetch still gets a.png, so a timeout does not advance the place.
                var timedOut = camera.FetchImage(50);
                Assert.False(timedOut.Success);
                Assert.Null(timedOut.Data);
                Assert.Equal(30, FetchGray(camera));

                // A trigger left over from before Uninit does not release a fetch after Init.
                Assert.True(camera.SoftTrigger());
                camera.Uninit();
                Assert.True(camera.Init().Success);
                Assert.False(camera.FetchImage(50).Success);
                // Uninit reset the place, so the first fetch after Init is a.png again.
                Assert.Equal(30, FetchGray(camera));
                camera.Uninit();
            }
        }

        [Fact]
        public void SubfolderCamerasAreNumberedInNameOrder()
        {
            // Each subfolder of the image folder is a camera: TrivalId-001 plays the first name,
            // TrivalId-002 the second, whatever order the file system lists them in.
            var names = new[] { "CCD0", "CCD1", "CCD2", "CCD3", "CCD4", "CCD5" };
            foreach (var name in names)
            {
                // The controller lists one camera per subfolder of this shared folder.
                Directory.CreateDirectory(Path.Combine(CameraConstants.LocalFileCameraFolder, name));
            }
            try
            {
                var cameras = new LocalFileCameraController().GetConnectedCameras().Cast<LocalFileCamera>().OrderBy(x => x.Id);
                Assert.Equal(names, cameras.Select(x => Path.GetFileName(x.BaseDir)).ToArray());
            }
            finally
            {
                // Deletes the whole camera folder, so no subfolder is seen by other tests that
                // list connected cameras.
                Directory.Delete(CameraConstants.LocalFileCameraFolder, true);
            }
        }

        [Fact]
        public void MissingFolderFailsInit()
        {
            // A fresh GUID makes sure the folder does not exist.
            var camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, "Generic"), "x", Path.Combine(Path.GetTempPath(), "evscore-missing-" + System.Guid.NewGuid().ToString("N")));

            Assert.False(camera.Init().Success);
            Assert.False(camera.FetchImage(50).Success);
        }
    }
}
