using SysaLix.EasyVisionSystem;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Storage;
using SysaLix.EVSLib.Project;
using SysaLix.PluginCore;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.Plugin.Cameras.VirtualCamera.Tests
{
    /// <summary>
    /// The virtual camera plug-in (018), found by the plug-in loader and created by the camera
    /// controller factory from its setup file, as the program does.
    /// </summary>
    public class VirtualCameraTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vcam-" + Guid.NewGuid().ToString("N"));
        private readonly string _setup = Path.Combine(Application.StartupPath, "VirtualCameras");

        private static readonly Lazy<ICameraControllerFactory> _factory = new Lazy<ICameraControllerFactory>(() =>
        {
            Startup.Init(new[] { typeof(ICameraControllerFactory), typeof(ICameraController) });
            return PluginManager.Instance.GetFactory<ICameraControllerFactory>();
        });

        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
            File.Delete(Path.Combine(_setup, "7.json"));
            File.Delete(Path.Combine(_setup, "8.json"));
            File.Delete(Path.Combine(_setup, "8b.json"));
            // Application.StartupPath is the test host's folder: leave it as it was.
            if (Directory.Exists(_setup) && Directory.GetFileSystemEntries(_setup).Length == 0) Directory.Delete(_setup);
        }

        /// <summary>
        /// A folder with one 100 x 60 gray image.
        /// </summary>
        private string Folder(string name, byte gray)
        {
            var dir = Directory.CreateDirectory(Path.Combine(_dir, name)).FullName;
            using (var bmp = new Bitmap(100, 60, PixelFormat.Format24bppRgb))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(gray, gray, gray));
                bmp.Save(Path.Combine(dir, "1.png"), ImageFormat.Png);
            }
            return dir;
        }

        private static byte At(Bitmap bmp, int x, int y)
        {
            var data = bmp.LockBits(new Rectangle(x, y, 1, 1), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            var value = Marshal.ReadByte(data.Scan0);
            bmp.UnlockBits(data);
            return value;
        }

        private static ImageProcessFlowConfig Flow(int index, string dir) => new ImageProcessFlowConfig
        {
            Index = index,
            Name = "Sub" + index,
            Camera = new LocalFileCamera { BaseDir = dir, Id = "VirtualTest-" + index, Model = new CameraModel(LocalFileCameraController.Brand, "Generic") },
        };

        [Fact]
        public void VirtualCameraStitchesTheFramesOfTwoFolderCameras()
        {
            // 0.5 mm a pixel everywhere; the second camera sees from (10 mm, 30 mm) on, that is
            // from pixel (20, 60) of the stitched image (100 x 120: the first image's width, the
            // heights added up).
            var info = new VirtualCameraInfo
            {
                SN = "Virtual7",
                Cameras = new List<ImageProcessFlowConfig> { Flow(0, Folder("a", 60)), Flow(1, Folder("b", 200)) },
                PhyPerPix = 0.5f,
                ExposureRatio = new[] { 1f, 1f },
                CalibrationString = new[] { "0.5;0;0", "0.5;10;30" },
            };
            new JsonStorage(_setup).Save("7", info);

            var controller = _factory.Value.GetController(new CameraModel("Virtual", "Generic").Id);
            Assert.Contains("Virtual7", controller.GetCameraIdList());
            var camera = _factory.Value.GetPeripheral(new CameraModel("Virtual", "Generic"), "Virtual7");
            Assert.IsType<VirtualCamera>(camera);

            Assert.True(camera.Init().Success);
            Assert.True(camera.SetTriggerSource("Software"));
            Assert.True(camera.SoftTrigger());
            var result = camera.FetchImage(2000);
            Assert.True(result.Success, result.Message);
            using (var image = result.Data)
            {
                Assert.Equal(new Size(100, 120), image.Size);
                Assert.Equal(60, At(image, 50, 30));
                Assert.Equal(200, At(image, 20, 60));
                Assert.Equal(200, At(image, 99, 119));
                Assert.Equal(0, At(image, 19, 90));
            }

            // Disconnecting clears Connected, so the camera connects again.
            Assert.True(camera.Uninit().Success);
            Assert.False(camera.Connected);
            Assert.True(camera.Init().Success);
            Assert.True(camera.Connected);
            camera.Uninit();

            // InitCameras takes its setup from its argument (a camera made by JSON has none).
            var fromJson = new VirtualCamera();
            fromJson.InitCameras(info);
            Assert.Equal(info.CalibrationString, fromJson.CalibrationString);
        }

        /// <summary>
        /// Two setup files with one serial number give one camera (the camera list of the camera
        /// setting is still made).
        /// </summary>
        [Fact]
        public void TwoSetupFilesWithOneSerialNumberGiveOneCamera()
        {
            var info = new VirtualCameraInfo { SN = "Virtual8", Cameras = new List<ImageProcessFlowConfig>() };
            new JsonStorage(_setup).Save("8", info);
            new JsonStorage(_setup).Save("8b", info);
            // A new controller: one reads the setup folder once.
            Assert.Single(new VirtualCameraController().GetConnectedCameras(), x => x.Id == "Virtual8");
        }
    }
}
