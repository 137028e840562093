/*
 * Starts from a temporary copy of the shipped Data folder in start-up order: device settings, then
 * the project the app setting names, then that project's die-cutting setting. It checks that the
 * six CCDName flows each have one image-folder camera and one config. It then writes a small image
 * into flow 2's camera folder and takes a single frame from it. The current directory is moved to
 * the copy for this and restored in finally.
 */
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSLib.Cameras;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Tests;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace SysaLix.EVSLib.Tests
{
    /// <summary>
    /// What the start needs ships in Data/ (a copy of it is used here).
    /// </summary>
    public class ShippedDataTests
    {
        [Fact]
        public void TheShippedDataStartsWithOneProjectOfSixImageFolderFlows()
        {
            using (var data = new TempDataFolder(Path.Combine(TestPaths.Root, "Data")))
            {
                // Start-up: device settings, then the project the app setting names.
                var device = SettingManager.LoadDeviceSetting();
                // The shipped device setting is offline.
                Assert.True(device.IsOffline);
                Assert.True(ProjectManager.Load());
                var project = ProjectManager.CurrentProject;
                Assert.Equal(AppSetting.Instance.ProjectName, project.Name);
                Assert.True(SettingManager.LoadProjectSetting());
                Assert.NotNull(SettingManager.ProjectSetting);

                Assert.Equal(Enum.GetNames(typeof(CCDName)), project.ImageProcessFlows.Select(x => x.Name).ToArray());
                // The flow keys are exactly 0 to 5, one for each CCDName.
                Assert.Equal(Enumerable.Range(0, 6), project.ImageProcessFlowMap.Keys.OrderBy(x => x));
                Assert.All(project.ImageProcessFlows, x => Assert.IsType<LocalFileCamera>(x.Camera));
                Assert.All(project.ImageProcessFlows, x => Assert.Single(x.CameraConfigs));
                Assert.Equal(6, AppSetting.Instance.ImageProcessFlows.Count);

                // Started from its folder, a flow's camera plays the images of its folder there.
                var cwd = Environment.CurrentDirectory;
                try
                {
                    // Set before the camera's BaseDir is used and restored in finally, so later
                    // tests run from the usual directory.
                    Environment.CurrentDirectory = data.Dir;
                    var camera = (LocalFileCamera)project.GetImageProcessFlow(2).Camera;
                    Directory.CreateDirectory(camera.BaseDir);
                    // A 5 x 3 image cleared to gray 40, so the pixel (2, 1) read below is 40.
                    using (var bmp = new Bitmap(5, 3, PixelFormat.Format24bppRgb))
                    {
                        using (var g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.FromArgb(40, 40, 40));
                        }
                        bmp.Save(Path.Combine(camera.BaseDir, "a.png"), ImageFormat.Png);
                    }
                    // As the camera set-up takes one image: soft trigger, with the flow's config.
                    var flow = project.GetImageProcessFlow(2);
                    var frame = CameraCaptureImageMgr.FetchSingleImage(new FetchSingleImageParam(flow.Index, 0, true, true), flow.Camera, flow.CameraConfigs[0]);
                    Assert.True(frame.Success, frame.Message);
                    // The frame is tagged with flow index 2 and the id of that flow's camera,
                    // TrivalId-003.
                    Assert.Equal(2, frame.Data.CCDIndex);
                    Assert.Equal("TrivalId-003", frame.Data.CameraId);
                    Assert.True(frame.Data.Result.IsPreProcessed);
                    Assert.Equal(40, frame.Data.BitmapImage.GetPixel(2, 1).R);
                    // The camera is released before the directory is restored and the data copy is
                    // disposed.
                    camera.Uninit();
                }
                finally
                {
                    Environment.CurrentDirectory = cwd;
                }
            }
        }
    }
}
