/*
 * Drives the project, global and IO settings forms the way a user would. Each test builds a
 * temporary data folder holding a machine and a project, then shows a form and fills its editors,
 * which it finds by control name. It then presses OK while answering and collecting any message
 * boxes. After the form closes, the test reads back what was stored, through ProjectManager,
 * AppSetting or the project's setting file, and compares it with what was typed. The constructor
 * runs first in every test: it starts the plug-ins and sets up the multilanguage manager that the
 * forms are translated through.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.Multilanguage;
using SysaLix.Multilanguage.DevExpress;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The project and IO settings forms, driven through their own buttons.
    /// </summary>
    public class SettingFormTests
    {
        public SettingFormTests()
        {
            PluginStartup.EnsureStarted();
            // As the program starts: its languages from Lang/, its forms translated by 015.
            MultilanguageManager.EntryAssemblyName = typeof(FrmGlobalSetting).Assembly.GetName().Name;
            // zh-CN is the starting language, which is why the expected message texts are Chinese;
            // the language files are looked up in a Lang folder beside the test binaries.
            MultilanguageManager.Init("zh-CN", Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Lang"));
            // The provider is registered against the assembly that holds the forms, so forms made
            // after this point go through it; the global-settings test depends on that when it
            // checks the English OK caption.
            MultilanguageManager.RegisterLanguageFormProvider(typeof(FrmGlobalSetting).Assembly, new DevExpressLanguageFormProvider());
        }

        /// <summary>
        /// Clicks OK with every message box answered and returns their texts in the order shown.
        /// The form's DialogResult tells whether OK was accepted: anything but OK means validation
        /// stopped the save and the form is still usable.
        /// </summary>
        private static DialogResult ClickOk(Form form, out string[] messages)
        {
            messages = AnswerMessageBoxes(() => Click(form, "btnOK")).ToArray();
            return form.DialogResult;
        }

        [Fact]
        public void NewProjectIsSavedWithItsDescriptionAndNeedsANameAndIsEditedAgain()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("P1");
                using (var form = new FrmProject(FormActionType.New))
                {
                    form.Show();
                    // An empty name is refused with exactly one message box, and the form stays
                    // open, so the second OK below is pressed on the same form.
                    Assert.NotEqual(DialogResult.OK, ClickOk(form, out var messages));
                    Assert.Equal(new[] { "请输入物料名称" }, messages);

                    Find<TextEdit>(form, "txtName").Text = "P2";
                    Find<MemoEdit>(form, "mmeDesc").Text = "新料";
                    Assert.Equal(DialogResult.OK, ClickOk(form, out messages));
                    Assert.Empty(messages);
                }
                // New does not switch the project.
                Assert.Equal("P1", ProjectManager.CurrentProject.Name);
                // Load switches CurrentProject, so the description and the flow count checked next
                // belong to P2.
                Assert.True(ProjectManager.Load("P2"));
                Assert.Equal("新料", ProjectManager.CurrentProject.Description);
                // A project made by the New form comes with six image-process flows.
                Assert.Equal(6, ProjectManager.CurrentProject.ImageProcessFlows.Length);

                // Edit mode opens on the current project, which is P2 only because of the Load
                // above; without it the form would show P1 and the description check would fail.
                using (var form = new FrmProject(FormActionType.Edit))
                {
                    form.Show();
                    Assert.Equal("新料", Find<MemoEdit>(form, "mmeDesc").Text);
                    Find<MemoEdit>(form, "mmeDesc").Text = "改过";
                    Assert.Equal(DialogResult.OK, ClickOk(form, out _));
                }
                Assert.True(ProjectManager.Load("P2"));
                Assert.Equal("改过", ProjectManager.CurrentProject.Description);
            }
        }

        [Fact]
        public void SaveAsCopiesTheReferenceImagesAndSwitchesToTheCopy()
        {
            using (var data = new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P1");
                // A reference image in the source project gives SaveAs a file to copy; its content
                // is plain text because only its existence is checked.
                Directory.CreateDirectory(Path.Combine(project.BaseDir, "ReferenceImage", "0"));
                File.WriteAllText(Path.Combine(project.BaseDir, "ReferenceImage", "0", "ref.bmp"), "image");
                using (var form = new FrmProject(FormActionType.SaveAs))
                {
                    form.Show();
                    Find<TextEdit>(form, "txtName").Text = "P1";
                    // Reusing the name of an existing project is refused with one message, and
                    // nothing is saved.
                    Assert.NotEqual(DialogResult.OK, ClickOk(form, out var messages));
                    Assert.Equal(new[] { "同样名称的物料已经存在，请修改名称" }, messages);
                    Find<TextEdit>(form, "txtName").Text = "P3";
                    Assert.Equal(DialogResult.OK, ClickOk(form, out messages));
                }
                // Unlike New, SaveAs makes the copy the current project, and the source project
                // keeps its own image.
                Assert.Equal("P3", ProjectManager.CurrentProject.Name);
                Assert.True(File.Exists(Path.Combine(FileDirectory.ProjectFolder, "P3", "ReferenceImage", "0", "ref.bmp")));
                Assert.True(File.Exists(Path.Combine(FileDirectory.ProjectFolder, "P1", "ReferenceImage", "0", "ref.bmp")));
            }
        }

        [Fact]
        public void GlobalSettingsAreSavedIntoTheAppSettingAndTheLanguageSwitchesTheOpenForm()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("P1");
                using (var form = new FrmGlobalSetting())
                {
                    form.Show();
                    Find<SpinEdit>(form, "spnRetryTimes").Value = 7;
                    var languages = Find<ComboBoxEdit>(form, "cmbLanguages");
                    // The language is picked by searching the combo's items for one whose text
                    // contains English, so the order of the items does not matter.
                    languages.SelectedIndex = languages.Properties.Items.Cast<object>().ToList().FindIndex(x => x.ToString().Contains("English"));
                    // The OK caption is already English before OK is pressed, so changing the
                    // selection translates the open form at once.
                    Assert.Equal("OK", Find<SimpleButton>(form, "btnOK").Text);
                    Assert.Equal(DialogResult.OK, ClickOk(form, out var messages));
                    Assert.Empty(messages);
                }
                // Reloading from disk shows that the retry count was written, not just held in
                // memory.
                AppSetting.Load();
                Assert.Equal(7, AppSetting.Instance.RetryTimes4CameraCapturingImage);
            }
        }

        /// <summary>
        /// A code typed into the variable grid gets its "$" before it is compared with the
        /// others, also beside a new variable that has no code yet.
        /// </summary>
        [Fact]
        public void AVariableCodeGetsItsPrefixAndMayNotRepeatAnother()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("P1");
                using (var form = new FrmGlobalSetting())
                {
                    form.Show();
                    // Two new variables are added so that the last row and the one before it both
                    // start without a code.
                    Click(form, "btnAddVariable");
                    Click(form, "btnAddVariable");
                    var grid = Find<DevExpress.XtraGrid.GridControl>(form, "gridGlobalVariable");
                    var code = grid.Columns.Cast<DataGridViewColumn>().First(x => x.DataPropertyName == "Code");
                    var last = grid.Rows.Count - 1;
                    // Type moves to the Code cell of a row, edits it through the grid's editor and
                    // commits the edit. It returns the messages raised while the edit is checked.
                    List<string> Type(int row, string text) => AnswerMessageBoxes(() =>
                    {
                        grid.CurrentCell = grid[code.Index, row];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = text;
                        grid.EndEdit();
                    });
                    AlgorithmVariable Variable(int row) => (AlgorithmVariable)grid.Rows[row].DataBoundItem;

                    // Width typed into the last row is accepted and stored with the $ prefix.
                    Assert.Empty(Type(last, "Width"));
                    Assert.Equal("$Width", Variable(last).Code);
                    // The same text in the other new row also becomes $Width and so collides: the
                    // duplicate is refused, and that row keeps a different code.
                    Assert.Equal(new[] { "检测变量Code重复" }, Type(last - 1, "Width"));
                    Assert.NotEqual("$Width", Variable(last - 1).Code);
                }
            }
        }

        [Fact]
        public void IoSettingConnectsTheCardAndSavesItsPortsWithTheProject()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("P1");
                using (var form = new FrmIOControlSetting())
                {
                    form.Show();
                    var model = Find<ComboBoxEdit>(form, "cmbIOBrand");
                    // The simulated card is picked by its item text; IndexOf gives -1 if the item
                    // is missing, which the assert after it catches.
                    model.SelectedIndex = model.Properties.Items.IndexOf("Simulated - IOCard");
                    Assert.True(model.SelectedIndex >= 0);
                    // Two output ports and one input port are added; the checks below count the
                    // output ports as Mode 1 and the input ports as Mode 0.
                    Click(form, "btnAddOutputPort");
                    Click(form, "btnAddOutputPort");
                    Click(form, "btnAddInputPort");
                    Assert.Equal(DialogResult.OK, ClickOk(form, out var messages));
                    Assert.Empty(messages);
                }
                // The setting is read back from the project's InputOutput setting, and the chosen
                // model must also be in the global AppSetting.
                var saved = ProjectManager.CurrentProject.LoadSetting<IOControlSetting>(ProjectSettingType.InputOutput, false);
                Assert.Equal("Simulated - IOCard", saved.Model.Id);
                Assert.Equal("Simulated - IOCard", AppSetting.Instance.IOControlSetting.Model.Id);
                Assert.Equal(2, saved.Ports.Count(x => x.Mode == 1));
                Assert.Equal(1, saved.Ports.Count(x => x.Mode == 0));
                Assert.True(File.Exists(Path.Combine(ProjectManager.CurrentProject.BaseDir, ProjectConfig.SettingDir, "IOControlSetting.json")));
            }
        }
    }
}
