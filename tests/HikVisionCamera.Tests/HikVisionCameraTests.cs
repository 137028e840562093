/*
 * Frames drawn here as PNG files, in one subfolder per camera serial under a temp folder, are what
 * the cameras play, and the folder is named through SYSALIX_HIKVISION_DIR before any camera is
 * made. Each test gets the controller and camera from the factory the plug-in manager holds,
 * connects, sets parameters, starts, soft-triggers and fetches frames, then compares their pixels
 * with the same drawing functions. xUnit builds a new instance per test, so each test draws its
 * own folder, and Dispose clears the variable and deletes that folder.
 */
using SysaLix.EVSCore.Camera;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;
using SysaLix.Tests;

namespace SysaLix.Plugin.Cameras.HikVisionCamera.Tests
{
    /// <summary>
    /// HikVision cameras made by their controller, reached through the plug-in loader's
    /// camera factory, over the SDK stand-in playing image folders drawn here
    /// (SYSALIX_HIKVISION_DIR).
    /// </summary>
    public class HikVisionCameraTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps the folders of separate tests apart.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "hikvision-" + Guid.NewGuid().ToString("N"));
        private readonly ICameraControllerFactory _factory;
        private readonly CameraModel _model = new CameraModel("HikVision", "Generic");

        public HikVisionCameraTests()
        {
            // Plug-ins must be loaded before the factory can be looked up.
            PluginStartup.EnsureStarted();
            _factory = PluginManager.Instance.GetFactory<ICameraControllerFactory>();
            // Set before the drawing and before any camera is made; Camera() asserts that the
            // listed cameras are exactly the two subfolders drawn below.
            Environment.SetEnvironmentVariable("SYSALIX_HIKVISION_DIR", _dir);
            // GRAY0001 plays 1.png then 2.png, in that order; for example, pixel (3, 2) of the
            // first is (21 + 6) % 256 = 27.
            Draw("GRAY0001", "1.png", 40, 30, (x, y) => Gray((x * 7 + y * 3) % 256));
            Draw("GRAY0001", "2.png", 40, 30, (x, y) => Gray(255 - (x * 5 + y) % 256));
            // A 32 x 24 frame made of four 16 x 12 colour blocks.
            Draw("COLOR0002", "1.png", 32, 24, (x, y) => Block(x, y));
        }

        private static Color Gray(int v) => Color.FromArgb(v, v, v);

        private static Color Block(int x, int y)
        {
            Color[] blocks = { Color.FromArgb(200, 40, 60), Color.FromArgb(30, 180, 90), Color.FromArgb(70, 90, 220), Color.FromArgb(250, 250, 10) };
            // Block index is row * 2 + column: (20, 15) gives 1 * 2 + 1 = 3, the yellow block.
            return blocks[(y / 12) * 2 + x / 16];
        }

        private void Draw(string camera, string file, int width, int height, Func<int, int, Color> color)
        {
            // CreateDirectory does nothing if the folder exists, so a second file can go into the
            // same camera folder.
            Directory.CreateDirectory(Path.Combine(_dir, camera));
            using (var bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        bmp.SetPixel(x, y, color(x, y));
                bmp.Save(Path.Combine(_dir, camera, file), ImageFormat.Png);
            }
        }

        /// <summary>
        /// Checks that the controller sees both drawn cameras, then makes the camera by serial and
        /// gives it a new CameraConfig, which the tests later read and change.
        /// </summary>
        private HikVisionCamera Camera(string serial)
        {
            var controller = _factory.GetController(_model.Id) as ICameraController;
            Assert.NotNull(controller);
            Assert.Equal(new[] { "COLOR0002", "GRAY0001" }, controller.GetConnectedCameras().Select(x => x.Id).OrderBy(x => x).ToArray());
            var camera = _factory.GetPeripheral(_model, serial) as HikVisionCamera;
            Assert.NotNull(camera);
            camera.Config = new CameraConfig();
            return camera;
        }

        private static Bitmap Fetch(HikVisionCamera camera)
        {
            // A frame is only produced by a trigger; FetchImage then waits with a timeout of 3000,
            // and the caller disposes the bitmap.
            Assert.True(camera.SoftTrigger());
            var result = camera.FetchImage(3000);
            Assert.True(result.Success, result.Message);
            return result.Data;
        }

        [Fact]
        public void GrayFramesMatchTheSourceImages()
        {
            var camera = Camera("GRAY0001");
            Assert.True(camera.Connect().Success);
            try
            {
                Assert.Equal(40u, camera.Width);
                Assert.True(camera.SetExposure(5000));
                Assert.Equal(5000, camera.GetExposure());
                Assert.True(camera.SetExposure(1));
                Assert.Equal(15, camera.GetExposure()); // clamped to the camera's minimum
                Assert.True(camera.SetGain(3.5f));
                Assert.Equal(3.5f, camera.GetGain());
                // Software trigger mode also switches a free-running camera to triggering.
                Assert.True(camera.SetTriggerMode(false));
                Assert.True(camera.SetSoftTriggerMode());
                Assert.True(camera.IsTriggerMode());
                Assert.True(camera.SetTriggerMode(true));
                Assert.True(camera.IsTriggerMode());
                Assert.True(camera.SetTriggerSource("Software"));
                Assert.Equal("Software", camera.GetTriggerSource());
                Assert.True(camera.SetTriggerDelay(100));
                Assert.Equal(100, camera.GetTriggerDelay());
                Assert.Contains("BayerRG8", camera.GetSupportedPixelFormats());
                Assert.True(camera.SetPixelFormat("Mono8"));
                Assert.Equal("Mono8", camera.GetPixelFormat());
                // Setting the pixel format also writes it into the camera's config.
                Assert.Equal("Mono8", camera.Config.CameraParamInfo.PixelFormat);

                Assert.True(camera.Start().Success);
                for (int frame = 0; frame < 2; frame++)
                {
                    using (var bmp = Fetch(camera))
                    {
                        // Mono8 frames come back as 8-bit indexed bitmaps whose R channel is the
                        // gray value.
                        Assert.Equal(PixelFormat.Format8bppIndexed, bmp.PixelFormat);
                        Assert.Equal(new Size(40, 30), bmp.Size);
                        for (int y = 0; y < 30; y++)
                            for (int x = 0; x < 40; x++)
                                Assert.Equal(frame == 0 ? (x * 7 + y * 3) % 256 : 255 - (x * 5 + y) % 256, bmp.GetPixel(x, y).R);
                    }
                }

                // A region of the sensor: the frame is that part of the next scene (the first).
                int offsetX = 8, offsetY = 4, width = 16, height = 10;
                // The region is set while the camera runs, and the camera must still be started
                // afterwards.
                Assert.True(camera.SetROI(ref offsetX, ref offsetY, ref width, ref height));
                Assert.True(camera.Started);
                using (var bmp = Fetch(camera))
                {
                    Assert.Equal(new Size(16, 10), bmp.Size);
                    // Pixel (3, 2) of the region is sensor pixel (11, 6) of the first image: (77 +
                    // 18) % 256 = 95.
                    Assert.Equal(((8 + 3) * 7 + (4 + 2) * 3) % 256, bmp.GetPixel(3, 2).R);
                }
                // A started camera is stopped, then disconnected.
                Assert.True(camera.Uninit().Success);
                Assert.False(camera.Started);
            }
            finally
            {
                // Runs even after a failed assertion so the camera is released; on the normal path
                // it repeats the Uninit above.
                camera.Uninit();
            }
            // Checked after the finally block, so it covers the disconnect done by Uninit.
            Assert.False(camera.Connected);
        }

        [Fact]
        public void BayerFramesMatchTheSourceColours()
        {
            var camera = Camera("COLOR0002");
            Assert.True(camera.Connect().Success);
            try
            {
                Assert.True(camera.SetTriggerMode(true));
                Assert.True(camera.SetTriggerSource("Software"));
                // The Bayer frame is demosaiced into a 24-bit colour bitmap.
                Assert.True(camera.SetPixelFormat("BayerRG8"));
                Assert.True(camera.Start().Success);
                using (var bmp = Fetch(camera))
                {
                    Assert.Equal(PixelFormat.Format24bppRgb, bmp.PixelFormat);
                    for (int y = 0; y < 24; y++)
                        for (int x = 0; x < 32; x++)
                        {
                            // Inside each block, away from the edges the demosaicing blends.
                            if (x % 16 < 3 || x % 16 > 12 || y % 12 < 3 || y % 12 > 8)
                                continue;
                            Assert.Equal(Block(x, y).ToArgb(), bmp.GetPixel(x, y).ToArgb());
                        }
                }

                // Bayer-to-gray is for 8-bit Bayer frames only: BGR8 frames stay in colour.
                Assert.True(camera.Stop().Success);
                // Changed while stopped, before the format change and the restart that use it.
                camera.Config.Bayer2GrayConfig.ApplyBayer2Gray = true;
                Assert.True(camera.SetPixelFormat("BGR8_Packed"));
                Assert.True(camera.Start().Success);
                using (var bmp = Fetch(camera))
                {
                    Assert.Equal(PixelFormat.Format24bppRgb, bmp.PixelFormat);
                    // (20, 15) is 4 pixels into x and 3 into y of the yellow block, inside the
                    // region checked above.
                    Assert.Equal(Block(20, 15).ToArgb(), bmp.GetPixel(20, 15).ToArgb());
                }
            }
            finally
            {
                camera.Uninit();
            }
        }

        [Fact]
        public void UnknownSerialDoesNotConnect()
        {
            // A serial with no folder still yields a camera object; only connecting to it fails.
            var missing = _factory.GetPeripheral(_model, "NOSUCHCAM") as HikVisionCamera;
            Assert.NotNull(missing);
            Assert.False(missing.Connect().Success);
            // Start is refused on a camera that never connected.
            Assert.False(missing.Start().Success);
            Assert.False(missing.Connected);
        }

        [Fact]
        public void CameraRoundTripsByClassId()
        {
            string json = _factory.GetPeripheral(_model, "GRAY0001").Serialize();
            // The serialized JSON carries the class id, which Deserialize uses to choose
            // HikVisionCamera as the concrete type.
            Assert.Contains("0eb96cc5-f46c-41c7-9feb-1576ee4ea2f9", json);
            var camera = json.Deserialize<ICamera>();
            Assert.IsType<HikVisionCamera>(camera);
            Assert.Equal("GRAY0001", camera.Id);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYSALIX_HIKVISION_DIR", null);
            // Recursive, to remove the camera subfolders and their images.
            Directory.Delete(_dir, true);
        }
    }
}
