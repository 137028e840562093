using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SysaLix.Tests;
using Xunit;
using Env = AnalyseArea.Environment;

namespace AnalyseArea.Tests
{
    /// <summary>
    /// P1: the test form's button analyses the two images it loads.
    /// </summary>
    public class TestFormTests
    {
        [Fact]
        public void TestButtonRunsTheWhiteBackAnalysisOnItsTwoImages()
        {
            // The button loads G:\项目数据\模切\1.bmp and 2.bmp: on Linux plain file names in the
            // working directory. Its parameters (Inverse) ask for a light 600 x 400 part on a dark
            // back; the second image is the template.
            var dir = Path.Combine(Path.GetTempPath(), "AnalyseAreaTest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var oldDir = System.Environment.CurrentDirectory;
            try
            {
                System.Environment.CurrentDirectory = dir;
                var formType = Type.GetType("AnalyseArea.TestForm, AnalyseAreaTest", true);
                using (var form = (Form)Activator.CreateInstance(formType))
                {
                    form.Show();
                    var button = (Button)formType.GetField("btnTest", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // Without the images the click fails: it does reach the handler.
                    Assert.ThrowsAny<ArgumentException>(() => button.PerformClick());

                    using (var image = Images.Gray(900, 700, (x, y) => x >= 150 && x < 750 && y >= 150 && y < 550 ? 220 : 30))
                    using (var template = Images.Gray(700, 500, (x, y) => x >= 50 && x < 650 && y >= 50 && y < 450 ? 220 : 30))
                    {
                        image.Save(@"G:\项目数据\模切\1.bmp", ImageFormat.Bmp);
                        template.Save(@"G:\项目数据\模切\2.bmp", ImageFormat.Bmp);
                    }
                    Env.LastError = "";
                    button.PerformClick();
                }
                // The analysis took both images (8-bit) without a complaint.
                Assert.Equal("", Env.LastError);
            }
            finally
            {
                System.Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
        }
    }
}
