using DevExpress.XtraEditors;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.EVSLib.Settings;
using SysaLix.PluginCore.Plugin;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The mask of a flow drawn from seeds on its reference image, and the workpiece threshold
    /// set from the histogram.
    /// </summary>
    public class MaskTests
    {
        public MaskTests()
        {
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// A left click on the canvas at the image point, as the mouse gives it to the panel.
        /// </summary>
        private static void ClickAt(CanvasPanel panel, float x, float y)
        {
            PointF screen = panel.Canvas.ViewPort.ToScreenPoint(new PointF(x, y));
            var e = new MouseEventArgs(MouseButtons.Left, 1, (int)screen.X, (int)screen.Y, 0);
            foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { e });
            }
        }

        [Fact]
        public void MaskFromSeedsOnTheReferenceImageIsSavedWithTheFlow()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P1");
                SettingManager.DeviceSetting.PixelLength = 0.05;
                SettingManager.LoadProjectSetting();
                // The position correction the mask form shows on the CAD page: two grasp lines.
                SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("Distance4Line2LineSpecial");
                var flow = project.ImageProcessFlows[0];
                // A light part (200) with a dark hole on a dark back (20).
                var reference = Images.Gray(160, 120, (x, y) => x >= 30 && x < 130 && y >= 20 && y < 100 && !(x >= 70 && x < 90 && y >= 50 && y < 70) ? 200 : 20);

                using (var form = new FrmMask(flow, reference))
                {
                    form.Show();
                    Application.DoEvents();
                    var canvas = Find<CanvasPanel>(form, "cnvspnlMaskReference");
                    var type = Find<RadioGroup>(form, "rgType");
                    // 空白区域 is chosen when the form opens; 添加, then a click on the back.
                    Assert.Equal(0, type.SelectedIndex);
                    Find<CheckButton>(form, "btnAddArea").Checked = true;
                    ClickAt(canvas, 10, 10);
                    // 膜区域 (adding again by itself), a click on the part.
                    type.SelectedIndex = 1;
                    ClickAt(canvas, 50, 40);
                    Assert.Equal(2, canvas.Canvas.Layers[0].Objects.Count);
                    Click(form, "btnPreview");
                    Click(form, "btnOK");
                }

                Assert.True(ProjectManager.Load("P1"));
                SettingManager.LoadProjectSetting();
                flow = ProjectManager.CurrentProject.ImageProcessFlows[0];
                // The film mask (tab 2) holds the part without its hole; the blank one the rest.
                var film = Images.Pixels(flow.GetMaskImage("1-1-002").BitmapImage);
                Assert.Equal(255, film[40, 50]);
                Assert.Equal(0, film[60, 80]);
                Assert.Equal(0, film[10, 10]);
                var blank = Images.Pixels(flow.GetMaskImage("1-1-001").BitmapImage);
                Assert.Equal(255, blank[60, 80]);
                Assert.Equal(0, blank[40, 50]);
                Assert.True(File.Exists(Path.Combine(project.BaseDir, "MaskImage", "1-1-002.png")));
                Assert.Equal(new[] { 1, 2 }, SettingManager.ProjectSetting.MaskInfo.MaskPoints.Select(x => x.Type));
            }
        }

        [Fact]
        public void ThresholdFormGivesTheToleranceChosenUnderItsHistogramAndPreview()
        {
            // A dark part (100) on the white backlight (230).
            var image = Images.Gray(120, 80, (x, y) => x >= 30 && x < 90 && y >= 20 && y < 60 ? 100 : 230);
            using (var form = new FrmWorkpieceThreshold(image, 150))
            {
                form.Show();
                Application.DoEvents();
                // The histogram: bars at the part's and the back's gray levels only.
                var histogram = Find<PictureBox>(form, "pbHistogram");
                using (var bmp = new Bitmap(histogram.Width, histogram.Height))
                {
                    histogram.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    int Bar(int gray) => Enumerable.Range(0, bmp.Height).Count(y => bmp.GetPixel((int)(gray / 255f * histogram.Width), y).ToArgb() == Color.Black.ToArgb());
                    Assert.True(Bar(100) > bmp.Height / 2);
                    Assert.True(Bar(230) > bmp.Height / 2);
                    Assert.True(Bar(165) < 3);
                }
                // Tolerance 150 reaches below the part's level: nothing is material.
                var canvas = Find<CanvasPanel>(form, "canvasPanel");
                Assert.Equal(255, Images.Pixels(canvas.Canvas.Image)[40, 60]);

                // The slider dragged between the two bars: the part is material (black) in the
                // preview, and the spin edit follows.
                Find<TrackBarControl>(form, "tbThreshold").Value = 60;
                var preview = Images.Pixels(canvas.Canvas.Image);
                Assert.Equal(0, preview[40, 60]);
                Assert.Equal(255, preview[5, 5]);
                Assert.Equal(60, Find<SpinEdit>(form, "seTolerance").Value);

                Click(form, "btnOK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(60, form.Threshold);
                Assert.Equal(0, form.DepolishedDegree);
            }
        }
    }
}
