/*
 * Camera calibration forms are tested over a temp data folder holding a machine with one image
 * flow per CCD and a project, with file-playing cameras put on flows 0 and 5. The forms are opened
 * and their buttons clicked, with the message boxes answered and collected for checks. Each
 * camera's folder holds a sharp image of a holed part and a 9 x 9 averaged copy, so two fetches
 * give one of each. Dispose uninitialises every camera and deletes the temp folder after each
 * test.
 */
using SysaLix.EasyVisionSystem;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Plugin.Cameras.VirtualCamera;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The camera calibration forms, driven through their own buttons, over
    /// cameras playing a sharp image of a part and then its blurred copy.
    /// </summary>
    public class CalibrationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "calibration-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every camera made is kept here, so Dispose can uninit it even when an assertion fails
        /// partway through.
        /// </summary>
        private readonly List<ICamera> _cameras = new List<ICamera>();

        public CalibrationTests()
        {
            PluginStartup.EnsureStarted();
        }

        public void Dispose()
        {
            // Cameras are uninitialised before their image folders are deleted.
            _cameras.ForEach(x => x.Uninit());
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// A light part with rows of dark holes on a dark back.
        /// </summary>
        private static int Sharp(int x, int y) => x > 30 && x < 130 && y > 25 && y < 95 && (x / 6 % 3 != 0 || y / 6 % 3 != 0) ? 220 : 30;

        /// <summary>
        /// The folder with the sharp image first, then its copy blurred over 9 x 9 pixels.
        /// </summary>
        private string Folder(string name)
        {
            // One subfolder per name under the test's folder; its full path is returned for file
            // cameras.
            var dir = Directory.CreateDirectory(Path.Combine(_dir, name)).FullName;
            using (var sharp = Images.Gray(160, 120, Sharp))
            {
                sharp.Save(Path.Combine(dir, "1.bmp"), ImageFormat.Bmp);
            }
            // Each blurred pixel is the mean of the 81 sharp pixels within ±4, with coordinates
            // clamped to the 160 x 120 image so edge pixels repeat. The cast truncates, so 40
            // pixels at 220 and 41 at 30 give 10030 / 81 = 123.8, which becomes 123.
            Func<int, int, int> blurred = (x, y) =>
                (int)Enumerable.Range(-4, 9).SelectMany(dy => Enumerable.Range(-4, 9).Select(dx => Sharp(Math.Max(0, Math.Min(159, x + dx)), Math.Max(0, Math.Min(119, y + dy))))).Average();
            using (var blur = Images.Gray(160, 120, blurred))
            {
                blur.Save(Path.Combine(dir, "2.bmp"), ImageFormat.Bmp);
            }
            return dir;
        }

        /// <summary>
        /// The machine with HikVision cameras (stand-in SDK, playing image folders) on CCD 0 and 5,
        /// set to the software trigger and started, as the camera set-up leaves them.
        /// </summary>
        private void SetUpCameras()
        {
            // The two folders are made under the directory this variable names, with the same
            // names as the camera ids passed to GetPeripheral below.
            Environment.SetEnvironmentVariable("SYSALIX_HIKVISION_DIR", _dir);
            Folder("CCD0CAM");
            Folder("CCD5CAM");
            // The machine and a loaded project must exist before flows are taken from the current
            // project.
            TempDataFolder.SetUpMachine();
            TempDataFolder.AddProject("P1");
            var model = new CameraModel("HikVision", "Generic");
            var factory = PluginManager.Instance.GetFactory<ICameraControllerFactory>();
            // Fails early if no controller is loaded for this model.
            Assert.NotNull(factory.GetController(model.Id));
            foreach (var ccd in new[] { 0, 5 })
            {
                var flow = ProjectManager.CurrentProject.GetImageProcessFlow(ccd);
                var camera = (ICamera)factory.GetPeripheral(model, $"CCD{ccd}CAM");
                _cameras.Add(camera);
                // The camera takes the flow's first camera config before it connects.
                camera.Config = flow.CameraConfigs[0];
                Assert.True(camera.Connect().Success);
                Assert.True(camera.SetTriggerMode(true));
                Assert.True(camera.SetTriggerSource("Software"));
                Assert.True(camera.Start().Success);
                // The flow holds the camera for the forms to use; the list holds it for Dispose.
                flow.Camera = camera;
            }
        }

        /// <summary>
        /// The constructor runs inside AnswerMessageBoxes, so exactly one box with that text is
        /// expected and answered. The form is assigned inside the lambda and shown only after
        /// construction returns.
        /// </summary>
        private static T Open<T>(Func<T> create) where T : Form
        {
            T form = null;
            // No light controller is set up: the form says so and opens.
            Assert.Equal(new[] { "光影控制器连接失败" }, AnswerMessageBoxes(() => form = create()));
            form.Show();
            return form;
        }

        private static List<string> ClickAndWait(Form form, string button)
        {
            var messages = AnswerMessageBoxes(() => Click(form, button));
            // The captions and images are handed to the form's thread.
            Application.DoEvents();
            return messages;
        }

        /// <summary>
        /// The focus value follows the first " - " in the caption; a caption "A - 12.5" gives 12.5.
        /// </summary>
        private static float Clarity(CameraViewer viewer) => float.Parse(viewer.Caption.Substring(viewer.Caption.IndexOf(" - ") + 3));

        [Fact]
        public void FetchedImagesShowTheirFocusValueSharpAboveBlurred()
        {
            using (new TempDataFolder())
            {
                SetUpCameras();
                using (var form = Open(() => new FrmCalibration()))
                {
                    var viewers = new[] { "cameraViewerBackLight", "cameraViewerBottomImage" }.Select(x => Find<CameraViewer>(form, x)).ToArray();
                    // The first fetch gets the sharp 1.bmp from each camera, the second the
                    // blurred 2.bmp, and neither may raise a message.
                    Assert.Empty(ClickAndWait(form, "btnFetchImage"));
                    var sharp = viewers.Select(Clarity).ToArray();
                    Assert.Empty(ClickAndWait(form, "btnFetchImage"));
                    var blurred = viewers.Select(Clarity).ToArray();

                    // The first word of each caption is the viewer's label; then the focus value
                    // of each viewer must fall from the sharp image to the blurred one.
                    Assert.Equal(new[] { "背光检测", "底面检测" }, viewers.Select(x => x.Caption.Split(' ')[0]));
                    Assert.All(Enumerable.Range(0, 2), i => Assert.True(sharp[i] > blurred[i], $"{sharp[i]} > {blurred[i]}"));
                }
            }
        }

        [Fact]
        public void CalibrateWithoutABoardSaysSoAndSavesNoCalibrationString()
        {
            using (new TempDataFolder())
            {
                SetUpCameras();
                using (var form = Open(() => new FrmCalibration()))
                {
                    ClickAndWait(form, "btnFetchImage");
                    // Calibration runs only after a fetch; failure is reported for the first flow.
                    Assert.Equal(new[] { "CCD0-背光检测 标定错误：QR-dot board detection is not available in this stand-in; no calibration found" },
                        ClickAndWait(form, "btnCalibrate"));
                }
                // Read back from the saved device setting, which must hold no calibration string.
                Assert.Empty(SettingManager.LoadDeviceSetting().CalibrationStrings);
            }
        }

        [Fact]
        public void VirtualCameraCalibrationRunsEverySubImageThroughTheStitchCalibration()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("P1");
                var model = new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic);
                foreach (var ccd in new[] { 0, 5 })
                {
                    // Each flow gets a virtual camera made of two file cameras, each with its own
                    // folder. Ids are 10 + ccd + j, giving 10 and 11 for CCD 0 and 15 and 16 for
                    // CCD 5, and there is one exposure ratio per sub-camera.
                    var camera = new VirtualCamera();
                    camera.InitCameras(new VirtualCameraInfo
                    {
                        SN = "Virtual" + ccd,
                        Cameras = Enumerable.Range(0, 2).Select(j => new ImageProcessFlowConfig
                        {
                            Index = j,
                            Name = "Sub" + j,
                            Camera = new LocalFileCamera(model, $"TrivalId-{10 + ccd + j:D3}", Folder($"V{ccd}-{j}")),
                        }).ToList(),
                        ExposureRatio = new[] { 1f, 1f },
                    });
                    _cameras.Add(camera);
                    ProjectManager.CurrentProject.GetImageProcessFlow(ccd).Camera = camera;
                }
                using (var form = Open(() => new FrmVirtualCalibration()))
                {
                    ClickAndWait(form, "btnFetchImage");
                    // 调整 needs a calibration first.
                    Assert.Equal(new[] { "请先标定" }, ClickAndWait(form, "btnAdjust"));
                    // The failure lists one flag per sub-image, four for two cameras of two
                    // sub-cameras each.
                    Assert.Equal(new[] { "标定失败,[false,false,false,false]" }, ClickAndWait(form, "btnCalibrate"));

                    // The stand-in finds no board: each second sub-camera 80 mm to the right, at
                    // 0.5 mm a pixel. 调整 shows the stitch in the first viewer, and again from
                    // the sub-camera images when repeated.
                    var strings = new[] { "0.5;0;0", "0.5;80;0" };
                    // The private field is set by reflection: one array per virtual camera, each
                    // with one string per sub-camera, so the adjust step has calibration strings
                    // without a found board.
                    typeof(FrmVirtualCalibration).GetField("_calibrationString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .SetValue(form, new[] { strings, strings });
                    var viewer = Find<CameraViewer>(form, "0");
                    Assert.Equal(new[] { "调整完成" }, ClickAndWait(form, "btnAdjust"));
                    var first = viewer.Image.Size;
                    Assert.Equal(new[] { "调整完成" }, ClickAndWait(form, "btnAdjust"));
                    // A repeated adjust gives the same image size, so the repeat does not build on
                    // the earlier stitched view.
                    Assert.Equal(first, viewer.Image.Size);
                }
            }
        }
    }
}
