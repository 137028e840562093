/*
 * Drives the cutting reference form, the coaxial reference form and the blank image form through
 * their own buttons. Every camera is a local file camera that plays one frame from a folder.
 * Machine builds the device setting, project P1 and one frame folder per CCD. Grab finds a
 * viewer's grab button by searching its nested controls. Each test closes its form and reloads P1
 * from disk, so the assertions read what was saved and not the form's memory. The sizes checked
 * follow from 60 x 100 pixel pieces, 5 pixel margins and 0.1 mm pixels.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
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
    /// The reference image and blank image forms, driven through their own buttons on
    /// image-folder cameras.
    /// </summary>
    public class ReferenceImageTests
    {
        public ReferenceImageTests()
        {
            // xUnit makes a new test instance per test, so the plugin start runs before every form
            // is built.
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// A frame of two light 60 x 100 pieces on the dark belt.
        /// </summary>
        private static Bitmap Frame() => Images.Gray(400, 200, (x, y) => y >= 50 && y < 150 && (x >= 60 && x < 120 || x >= 200 && x < 260) ? 200 : 30);

        /// <summary>
        /// The machine of 0.1 mm pixels and the project P1, whose flows of the CCDs given play the
        /// images drawn.
        /// </summary>
        private static void Machine(TempDataFolder data, System.Func<Bitmap> image, params int[] ccds)
        {
            TempDataFolder.SetUpMachine();
            // At 0.1 mm per pixel the 60 x 100 pixel pieces measure 6 x 10 mm, the reference
            // lengths read back later.
            SettingManager.DeviceSetting.PixelLength = 0.1;
            SettingManager.SaveDeviceSetting();
            TempDataFolder.AddProject("P1");
            // Loads P1's project setting into SettingManager, which the coaxial test then edits
            // before opening its form.
            SettingManager.LoadProjectSetting();
            foreach (int ccd in ccds)
            {
                var dir = Path.Combine(data.Dir, "frames" + ccd);
                Directory.CreateDirectory(dir);
                // Each folder holds a single frame, 0.bmp, so every grab returns the same image.
                using (var frame = image()) frame.Save(Path.Combine(dir, "0.bmp"), ImageFormat.Bmp);
                // The camera id is built from ccd + 1 in three digits: CCD 0 gets the id ending in
                // 001, CCD 5 the one ending in 006.
                ProjectManager.CurrentProject.GetImageProcessFlow(ccd).Camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), $"TrivalId-{ccd + 1:D3}", dir);
            }
        }

        /// <summary>
        /// Yields each child followed by all of its own descendants, depth first, so controls
        /// nested in panels inside the viewer are reached.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        /// <summary>
        /// Clicks the named camera viewer's grab button.
        /// </summary>
        private static void Grab(Form form, string viewer)
        {
            // Single throws unless exactly one button in the viewer carries the grab text, so a
            // viewer with no such button fails at once.
            Descendants(Find<CameraViewer>(form, viewer)).OfType<SimpleButton>().Single(x => x.Text == "取图").PerformClick();
        }

        [Fact]
        public void CuttingReferenceFindsTheWorkpiecesSavesTheirAreaAndRegistersAPiece()
        {
            using (var data = new TempDataFolder())
            {
                Machine(data, Frame, 0);
                using (var form = new FrmRegisterCuttingReferenceImage())
                {
                    form.Show();
                    // The pieces are lighter than the belt.
                    Find<CheckEdit>(form, "ceIsReverse").Checked = true;
                    Grab(form, "cameraViewer");
                    Assert.Equal("2", Find<TextEdit>(form, "txtCount").Text);
                    Find<SpinEdit>(form, "spWorkpieceImageMargin4H").Value = 5;
                    Find<SpinEdit>(form, "spWorkpieceImageMargin4V").Value = 5;
                    // Apply finds the pieces again with the 5 pixel margins; they still count 2 in
                    // one row.
                    Click(form, "btnApply");
                    Assert.Equal("2", Find<TextEdit>(form, "txtCount").Text);
                    Assert.Equal("1", Find<TextEdit>(form, "txtRows").Text);
                    Find<SpinEdit>(form, "seWorkpieceLengthH").EditValue = 6;
                    // OK asks to confirm the row count, and the answer is Yes; that confirmation
                    // is the only box raised.
                    var messages = AnswerMessageBoxes(() => Click(form, "btnOK"), DialogResult.Yes);
                    Assert.Equal(new[] { "确认行数为 【1】吗？" }, messages);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                Assert.True(ProjectManager.Load("P1"));
                SettingManager.LoadProjectSetting();
                var workpiece = SettingManager.ProjectSetting.WorkpieceSetting;
                // Each piece's 60 x 100 pixels plus a 5 pixel margin on every side gives an area
                // of 70 x 110.
                Assert.Equal(70, workpiece.AreaInfo.width, 0);
                Assert.Equal(110, workpiece.AreaInfo.height, 0);
                // The reference lengths come from the piece in pixels: 60 x 0.1 = 6 mm across, 100
                // x 0.1 = 10 mm down.
                Assert.Equal(6, workpiece.ReferenceLengthHInMm, 1);
                Assert.Equal(10, workpiece.ReferenceLengthVInMm, 1);
                Assert.True(workpiece.IsReverse);
                Assert.Equal(1, workpiece.Rows);
                Assert.Equal(6, workpiece.LengthHInMm);

                // The piece shown becomes the cutting flow's reference image.
                ProjectManager.CurrentProject.GetImageProcessFlow(0).Camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), "TrivalId-001", Path.Combine(data.Dir, "frames0"));
                using (var form = new FrmRegisterCuttingReferenceImage())
                {
                    form.Show();
                    Grab(form, "cameraViewer");
                    // Saves the piece shown as a reference image; the registered list then holds
                    // one entry.
                    Click(form, "btnSaveTo");
                    Assert.Equal(1, Find<ImageListBoxControl>(form, "registerImageListBox").ItemCount);
                    // The form is closed with Cancel, but the reference saved by btnSaveTo is
                    // still found after the reload.
                    Click(form, "btnCancel");
                }
                Assert.True(ProjectManager.Load("P1"));
                var reference = ProjectManager.CurrentProject.GetImageProcessFlow(0).GetReferenceImage("1-1-001").BitmapImage;
                Assert.Equal(new Size(70, 110), reference.Size);
                // Pixels is indexed by row and then column: (55, 35) is inside the piece at 200,
                // while (2, 2) lies in the margin and shows the belt at 30.
                var pixels = Images.Pixels(reference);
                Assert.Equal(200, pixels[55, 35]);
                Assert.Equal(30, pixels[2, 2]);
            }
        }

        [Fact]
        public void CoaxialReferenceImageIsCutAsTheCuttingSetUpSaysAndRegisteredInItsFlow()
        {
            using (var data = new TempDataFolder())
            {
                Machine(data, Frame, 1);
                // The cutting set-up's settings: light pieces, 5 pixel margins.
                SettingManager.ProjectSetting.WorkpieceSetting.IsReverse = true;
                SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4H = 5;
                SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4V = 5;
                SettingManager.SaveProjectSetting();
                using (var form = new FrmRegisterReferenceImage(CCDName.同轴检测))
                {
                    form.Show();
                    // The grab finds both pieces with the settings saved above, as the label
                    // shows.
                    Grab(form, "cameraViewer1");
                    Assert.Equal("找到 2 个物料", Find<Label>(form, "lblWorkpiece1").Text);
                    Click(form, "btnSaveTo");
                    Assert.Empty(AnswerMessageBoxes(() => Click(form, "btnOK")));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    // Nothing in the camera settings was touched, so the form reports no camera
                    // change.
                    Assert.False(form.CameraSettingChanged);
                }
                Assert.True(ProjectManager.Load("P1"));
                // The reference goes to flow 1, the form's flow. Flow 0 stays empty, so nothing
                // was written outside it.
                var reference = ProjectManager.CurrentProject.GetImageProcessFlow(1).GetReferenceImage("2-1-001").BitmapImage;
                Assert.Equal(new Size(70, 110), reference.Size);
                Assert.Equal(200, Images.Pixels(reference)[55, 35]);
                Assert.Empty(ProjectManager.CurrentProject.GetImageProcessFlow(0).ReferenceImages);
            }
        }

        [Fact]
        public void BlankImagesOfTheCamerasGrabbedAreSavedWithTheProjectAndLoaded()
        {
            using (var data = new TempDataFolder())
            {
                // A white board, darker towards the right.
                Machine(data, () => Images.Gray(400, 200, (x, y) => 240 - x / 10), 0, 5);
                using (var form = new FrmBlankImages())
                {
                    form.Show();
                    // Only CCD 0 and CCD 5 are grabbed; the flows in between have no camera.
                    Grab(form, "cameraViewer0");
                    Grab(form, "cameraViewer5");
                    Click(form, "btnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.True(ProjectManager.Load("P1"));
                SettingManager.LoadProjectSetting();
                // One entry per CCD index 0 to 5, null for each CCD that was not grabbed.
                Assert.Equal(new[] { "CCD0.bmp", null, null, null, null, "CCD5.bmp" }, SettingManager.ProjectSetting.BlankImageFilenames);
                Assert.True(File.Exists(Path.Combine(ProjectManager.CurrentProject.BaseDir, "BlankImages", "CCD5.bmp")));
                // After the reload the blank images are held by CCD index; row 10 reads 240 at
                // column 0 and 201 at column 399.
                var blank = DeviceManager.Instance.BlankImages[5];
                Assert.Equal(240, Images.Pixels(blank)[10, 0]);
                Assert.Equal(201, Images.Pixels(blank)[10, 399]);
                Assert.Null(DeviceManager.Instance.BlankImages[1]);
            }
        }
    }
}
