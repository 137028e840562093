/*
 * Drives the output settings form and the NG image browser the way the main window opens them,
 * then checks what they leave on disk. Each test runs inside a temporary data folder holding a
 * machine and a project. The settings test saves through the form's OK button and reloads the
 * project, so the values are read as the engine's output writer reads them. The NG image test
 * writes PNG pairs in the engine's NG naming, opens the browser through FormShowManager, and
 * drives its paging, shot switching and large image popup. It then waits for the thumbnails the
 * browser writes in the background.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.UserControls;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The output settings form (CSV columns, OK/NG → IO ports) and the NG image browser, driven
    /// as FrmMain opens them.
    /// </summary>
    public class OutputAndNgImageTests
    {
        public OutputAndNgImageTests()
        {
            // xUnit makes a new instance for each test, so every test calls EnsureStarted; the
            // plugins must be loaded before any form is built.
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// A click or double click on a control that is no button (labels, gallery items).
        /// </summary>
        private static void UserClick(Control control, bool doubleClick = false)
        {
            // OnClick and OnDoubleClick are protected members of Control, so they are invoked by
            // reflection; the handlers the form attached then run as they would for a real click.
            typeof(Control).GetMethod(doubleClick ? "OnDoubleClick" : "OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            // Pumps the message queue so work the handler posts back to the UI thread is done
            // before the test reads the result.
            Application.DoEvents();
        }

        [Fact]
        public void OutputSettingsAreSavedAsTheEngineReadsThem()
        {
            // The machine, the project and the files the form saves all go into this folder, which
            // is removed when it is disposed.
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("P1");
                using (var form = new FrmFileOutputSetting())
                {
                    form.Show();
                    Find<CheckEdit>(form, "chkExecuteOutput").Checked = true;
                    // Adds one column row; as the only row it is the one read back with Sequence
                    // 1.
                    Click(form, "btnAddItem");
                    // The column's data picked in its combo box, its title typed.
                    var row = Find<GridControl>(form, "gridFileOutput").Rows[0];
                    row.Cells["colPropertyName"].Value = "Sequence";
                    row.Cells["colTitle"].Value = "序号";
                    // Adds one IO item with the defaults the test reads back: mode All and a
                    // single port of level 1 on port 1, not for OK.
                    Click(Find<IOOutputSettingControl>(form, "ioNgSetting"), "btnAdd");
                    // OK must save without raising any message box; AnswerMessageBoxes returns the
                    // texts of the boxes it answered.
                    Assert.Empty(AnswerMessageBoxes(() => Click(form, "btnOK")));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                // As the engine's output writer reads them from the project it loads.
                Assert.True(ProjectManager.Load("P1"));
                var file = ProjectManager.CurrentProject.LoadSetting<FileOutputSetting>(ProjectSettingType.FileOutput);
                Assert.True(file.ExecuteOutput);
                var column = Assert.Single(file.SettingItems);
                Assert.Equal(("序号", "Sequence", true, 1), (column.Title, column.PropertyName, column.ExecuteOutput, column.Sequence));
                var io = Assert.Single(ProjectManager.CurrentProject.LoadSetting<IOOutputSetting>(ProjectSettingType.IOOutputSetting).SettingItems);
                Assert.Equal(OutputTriggerMode.All, io.Mode);
                var port = Assert.Single(io.PortItems);
                Assert.Equal((false, 1, 1), (port.Is4Ok, port.Level, port.Port));
            }
        }

        [Fact]
        public void NgImagesTheEngineSavedAreListedPerFlowAndShotTenAPage()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P1");
                // A second camera config on flow 0 gives it shot index 1, which the caption's
                // second label switches to.
                project.GetImageProcessFlow(0).CameraConfigs.Add(new CameraConfig());

                // Laid out as the engine saves NG pieces: <image folder>/NG/<seq>-CCD<flow>-<shot>-Raw|Result.
                // A light part on a dark back, as wide as its sequence number.
                var ng = Path.Combine(MainDetectMgr.GetFilePathByExpression(FileDirectory.SavedImageFolder, MainDetectMgr.ImageFilePathExpression), "NG");
                Directory.CreateDirectory(ng);
                // One hour back plus seq seconds makes a higher sequence the newer file, so newest
                // first gives 12, 11 … 3 on the first page.
                var time = DateTime.Now.AddHours(-1);
                void Save(int seq, int flow, int shot)
                {
                    foreach (var kind in new[] { "Raw", "Result" })
                    {
                        var name = Path.Combine(ng, $"{seq}-CCD{flow}-{shot}-{kind}.png");
                        // A width of 40 + seq lets the large image show which piece it is:
                        // sequence 3 is 43 pixels wide.
                        using (var image = Images.Gray(40 + seq, 30, (x, y) => x >= 5 && x < 35 && y >= 5 && y < 25 ? 220 : 20)) image.Save(name, ImageFormat.Png);
                        File.SetLastWriteTime(name, time.AddSeconds(seq));
                    }
                }
                // Flow 0 shot 0 gets 12 pieces, more than one page of ten; shot 1 gets 3 and flow
                // 2 gets one, while flow 1 gets none.
                for (int seq = 1; seq <= 12; seq++) Save(seq, 0, 0);
                for (int seq = 1; seq <= 3; seq++) Save(seq, 0, 1);
                Save(5, 2, 0);

                var form = FormShowManager.Show<FrmNgImage>();
                try
                {
                    Application.DoEvents();
                    var popup = Find<Control>(form, "popNgImageViewer");
                    var canvas = Find<CanvasPanel>(popup, "canvasPanel");
                    var galleryControl = Find<GalleryControl>(form, "mainGallery");
                    var gallery = galleryControl.Gallery;
                    int[] Sequences(GalleryItemGroup g) => g.Items.Select(x => (int)((ImageData)x.Tag).Sequence).ToArray();

                    // The groups are tagged with their flow index; flow 1 saved nothing and so has
                    // no group.
                    Assert.Equal(new object[] { 0, 2 }, gallery.Groups.Select(x => x.Tag).ToArray());
                    var flow0 = gallery.Groups[0];
                    Assert.Equal(new[] { 12, 11, 10, 9, 8, 7, 6, 5, 4, 3 }, Sequences(flow0));
                    // Only the Result half of each pair is listed, although the Raw file sits
                    // beside it.
                    Assert.All(flow0.Items, x => Assert.EndsWith("-Result.png", ((ImageData)x.Tag).FileName));
                    Assert.Equal(new[] { 5 }, Sequences(gallery.Groups[1]));

                    var caption = (NgImageGroupCaptionControl)flow0.CaptionControl;
                    // The next page of shot 0 holds what the first ten left over: 12 pieces less
                    // 10 leaves sequences 2 and 1.
                    UserClick(Find<Control>(caption, "nextLabel"));
                    Assert.Equal(new[] { 2, 1 }, Sequences(flow0));
                    UserClick(Find<Control>(caption, "ccdLabe2"));
                    Assert.Equal(new[] { 3, 2, 1 }, Sequences(flow0));
                    Assert.All(flow0.Items, x => Assert.Equal(1, ((ImageData)x.Tag).ConfigIndex));

                    // The large image of the first item, then the next (earlier) one of that shot.
                    UserClick(galleryControl.Controls.Cast<Control>().First(x => x.GetType().Name == "ItemView"), true);
                    Assert.Equal(43, canvas.Canvas.Image.Width);
                    UserClick(Find<Control>(popup, "nextLabel"));
                    Assert.Equal(42, canvas.Canvas.Image.Width);
                    UserClick(Find<Control>(popup, "prevLabel"));
                    Assert.Equal(43, canvas.Canvas.Image.Width);
                    UserClick(Find<Control>(popup, "popNgImageClose"));

                    // Thumbnails of every item shown are cached beside the images.
                    var end = DateTime.Now.AddSeconds(10);
                    // The thumbnails are written in the background, so their count is polled for
                    // up to ten seconds. 16 = 10 + 2 for the two pages of shot 0, 3 for shot 1 and
                    // 1 for flow 2.
                    Func<int> thumbs = () => Directory.Exists(Path.Combine(ng, "Thumb")) ? Directory.GetFiles(Path.Combine(ng, "Thumb")).Length : 0;
                    while (thumbs() < 16 && DateTime.Now < end) Thread.Sleep(50);
                    Assert.Equal(16, thumbs());
                }
                finally
                {
                    // Runs even when an assertion failed, so the form FormShowManager opened does
                    // not carry over into the next test.
                    FormShowManager.Dispose();
                }
            }
        }
    }
}
