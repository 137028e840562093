using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Multilanguage.DevExpress.Tests
{
    /// <summary>
    /// An English language file of the main program's assembly in a temp folder, loaded once per
    /// process as the program does, and the DevExpress provider registered for that assembly as
    /// the program's start does.
    /// </summary>
    public class DevExpressLanguageFixture
    {
        public DevExpressLanguageFixture()
        {
            var assembly = typeof(FrmRuntimeInfo).Assembly;
            var dir = Path.Combine(Path.GetTempPath(), "dxlang-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, assembly.GetName().Name + ".en-US.English.properties"), new[]
            {
                "FrmRuntimeInfo.FrmRuntimeInfo=Data analysis",
                "FrmRuntimeInfo.gridColumn1=Tool",
                "FrmRuntimeInfo.0=Back light",
                "FrmRuntimeInfo.btnSaveImageThreads=Save",
                "FrmDeviceSetting.layoutControlItem5=Image width (pixels)",
            });
            MultilanguageManager.Init("en-US", dir);
            MultilanguageManager.RegisterLanguageFormProvider(assembly, new DevExpressLanguageFormProvider());
        }
    }

    /// <summary>
    /// The main program's DevExpress forms translated and given a font by 015's provider.
    /// </summary>
    [Collection("WinForms")]
    public class DevExpressLanguageFormProviderTests : IClassFixture<DevExpressLanguageFixture>
    {
        private static LanguageManager Manager => MultilanguageManager.GetInstance(typeof(FrmRuntimeInfo).Assembly);

        [Fact]
        public void TranslatesTheRuntimeInfoFormsTitleGridColumnsRadioItemsAndButtons()
        {
            using (var form = new FrmRuntimeInfo())
            {
                Assert.True(Manager.LoadForm(form));

                Assert.Equal("Data analysis", form.Text);
                // The grid column's caption and the header it shows; a column without a key keeps
                // its caption.
                var grid = Find<GridControl>(form, "gcAlgorithmToolTime");
                Assert.Equal("Tool", ((GridView)grid.MainView).Columns[0].Caption);
                Assert.Equal("Tool", grid.Columns[0].HeaderText);
                Assert.Equal("最小耗时(ms)", ((GridView)grid.MainView).Columns[1].Caption);
                // The radio item (by its Tag) and its button.
                var radio = Find<RadioGroup>(form, "rdgrpCaptureImage");
                Assert.Equal("Back light", radio.Properties.Items[0].Description);
                Assert.Equal(new[] { "Back light", "同轴" }, radio.Controls.Cast<Control>().Take(2).Select(x => x.Text).ToArray());
                Assert.Equal("Save", Find<SimpleButton>(form, "btnSaveImageThreads").Text);
            }
        }

        [Fact]
        public void TranslatesTheLayoutItemsOfTheDeviceSettingForm()
        {
            using (var form = new FrmDeviceSetting())
            {
                Assert.True(Manager.LoadForm(form));

                // The layout item's caption, shown beside its control.
                var layout = (LayoutControl)Find<SpinEdit>(form, "seCameraImageWidth").Parent;
                Assert.Equal("Image width (pixels)", layout.Items.Cast<BaseLayoutItem>().Single(x => x.Name == "layoutControlItem5").Text);
                Assert.Contains(layout.Controls.OfType<Label>(), x => x.Text == "Image width (pixels)");
            }
        }

        [Fact]
        public void ChangesTheFontOfButtonsAndGridsOnly()
        {
            using (var form = new FrmRuntimeInfo())
            using (var font = new Font(FontFamily.GenericSansSerif, 12f))
            {
                DevExpressLanguageFormProvider.ChangeFont(form, font);

                Assert.Same(font, Find<SimpleButton>(form, "btnSaveImageThreads").Font);
                // Grid headers bold, cells as given.
                var grid = Find<GridControl>(form, "gcAlgorithmToolTime");
                var column = ((GridView)grid.MainView).Columns[0];
                Assert.True(column.AppearanceHeader.Font.Bold);
                Assert.Equal(12f, column.AppearanceHeader.Font.Size);
                Assert.True(grid.Columns[0].HeaderCell.Style.Font.Bold);
                Assert.Same(font, grid.Columns[1].DefaultCellStyle.Font);
                // The text editor is left as it was.
                Assert.NotSame(font, Find<TextEdit>(form, "txtTriggerTimes").Font);
            }
        }
    }
}
