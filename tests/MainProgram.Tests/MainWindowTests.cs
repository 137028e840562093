/*
 * Starts the real program on a temporary data folder and drives its main window through the log-in
 * form, the ribbon items and the tile controls. AddProject puts two-line distance tools into the
 * chosen image flows before the program starts. Start answers the log-in form from a polling timer
 * while Program.Start runs, then shows the window and catches exceptions thrown in window
 * handlers. Every test calls Close in a finally block, which confirms the exit, removes the
 * exception hook and rethrows the first exception that was caught. Item and Tiles look up the
 * ribbon items and the tile captions by control name.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SysaLix.Authority.AppService;
using SysaLix.Authority.Entity;
using SysaLix.Authority.Forms;
using SysaLix.Authority.Tool;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.PluginCore.Plugin;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The program's own start (Program.Start: settings, project, database, log-in) and its main
    /// window, driven through the log-in form's button and the ribbon's items.
    /// </summary>
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            // This runs in every test's constructor, so the plugin factories that AddProject asks
            // for are ready before any project is built.
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// A project of the machine, with 008's two-line distance as a tool of each flow given,
        /// made as the main window's add button makes them; it becomes the project to start with.
        /// </summary>
        internal static void AddProject(string name, params int[] toolFlows)
        {
            // Each value in toolFlows picks both the flow and the tool's CcdIndex:
            // AddProject("P1", 0, 2) gives one tool in flow 0 and one in flow 2, which the first
            // test reads as tiles T101 and T301.
            var project = TempDataFolder.AddProject(name);
            foreach (int index in toolFlows)
            {
                var flow = project.GetImageProcessFlow(index);
                // Each pass gets its own tool from the factory, so no tool instance is shared
                // between flows.
                var tool = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("Distance4Line2LineSpecial");
                ((AbstractAlgorithmTool)tool).CcdIndex = index;
                // The Id and DisplaySequence come from the flow, so each new tool takes the next
                // free id and the next position in that flow.
                tool.Id = flow.GetNextAlgorithmToolId();
                tool.Name = "宽度";
                tool.DisplaySequence = flow.GetNextAlgorithmToolSequence();
                flow.AddOrUpdateAlgorithmTool(tool);
            }
        }

        /// <summary>
        /// Program.Start with its log-in answered as a user does, then the main window shown.
        /// </summary>
        internal static FrmMain Start(string username, string password)
        {
            FrmMain main;
            // The timer's ticks are handled while Program.Start runs, which is how the log-in form
            // gets answered without a user.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Until a visible log-in form exists, the tick returns early and the timer
                    // keeps polling every 100 ms.
                    var login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(x => x.Visible);
                    if (login == null)
                    {
                        return;
                    }
                    // The timer stops before the fields are filled, so a later tick cannot answer
                    // the same form a second time.
                    timer.Stop();
                    Find<TextEdit>(login, "txtUsername").Text = username;
                    Find<TextEdit>(login, "txtPassword").Text = password;
                    Find<SimpleButton>(login, "btnOk").PerformClick();
                };
                timer.Start();
                // The using block disposes the timer only after Program.Start has returned.
                main = Program.Start();
            }
            // The test fails here when Program.Start returns no window.
            Assert.NotNull(main);
            // As Program routes them: an exception in a window handler is kept, not left to Mono's
            // default, which exits and so asks 确定要退出系统吗？ behind whatever dialog is open.
            Application.ThreadException += KeepWindowException;
            main.Show();
            // DoEvents lets the newly shown window handle its pending messages before the test
            // reads its controls.
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// The first exception in a window handler since the window was started; Close fails the
        /// test with it, and SupervisionTests.Until as soon as it is kept.
        /// </summary>
        internal static Exception WindowException { get; private set; }

        /// <summary>
        /// The ?? keeps only the first exception, and any later ones are dropped.
        /// </summary>
        private static void KeepWindowException(object sender, System.Threading.ThreadExceptionEventArgs e) => WindowException = WindowException ?? e.Exception;

        internal static void Close(FrmMain main)
        {
            // The window's close asks for confirmation, and it is answered Yes so Close returns.
            AnswerMessageBoxes(main.Close, DialogResult.Yes);
            main.Dispose();
            // The handler is removed before any rethrow, so the next Start adds exactly one
            // handler.
            Application.ThreadException -= KeepWindowException;
            var error = WindowException;
            // The field is cleared so the next test starts with no stored exception.
            WindowException = null;
            if (error != null)
            {
                throw new Exception("exception in a window handler", error);
            }
        }

        /// <summary>
        /// Single throws when no ribbon item has the name, or when more than one does.
        /// </summary>
        internal static BarItem Item(FrmMain main, string name) => Find<RibbonControl>(main, "ribbon").Items.Single(x => x.Name == name);

        /// <summary>
        /// Returns the captions of every tile item, group by group, in display order.
        /// </summary>
        private static string[] Tiles(FrmMain main, string tileControl) => Find<TileControl>(main, tileControl).Groups.SelectMany(x => x.Items).Select(x => x.Text).ToArray();

        [Fact]
        public void TheWindowShowsATabPerImageFlowWithItsTools()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                AddProject("P1", 0, 2);
                var main = Start("admin", "admin");
                try
                {
                    var tabs = Find<XtraTabControl>(main, "xtraTabControl").TabPages.Select(x => x.Text).ToArray();
                    // There is one tab per CCDName value, in enum order, followed by 全部.
                    Assert.Equal(Enum.GetNames(typeof(CCDName)).Concat(new[] { "全部" }), tabs);
                    Assert.Equal(new[] { "T101 宽度" }, Tiles(main, "tileControl0"));
                    // AddProject gave flow 1 no tool, so its tile control is empty.
                    Assert.Empty(Tiles(main, "tileControl1"));
                    Assert.Equal(new[] { "T301 宽度" }, Tiles(main, "tileControl2"));
                    Assert.Equal(BarItemVisibility.Always, Item(main, "ambiDeviceSetting").Visibility);
                }
                finally
                {
                    Close(main);
                }
            }
        }

        [Fact]
        public void ADeletedToolLeavesTheFileOutputSwitchedOff()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                AddProject("P1", 0);
                // File output is switched off before the start, and the last assertion checks it
                // is still off after the tool is deleted.
                ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.FileOutput, new FileOutputSetting { ExecuteOutput = false });
                var main = Start("admin", "admin");
                try
                {
                    // Only one confirmation appears, naming tool T101, and it is answered Yes.
                    Assert.Equal(new[] { "确定要删除算法工具T101？" }, AnswerMessageBoxes(() => Item(main, "bbAlgorithmToolDelete").PerformClick(), DialogResult.Yes));
                    Assert.Empty(Tiles(main, "tileControl0"));
                    Assert.False(ProjectManager.CurrentProject.LoadSetting<FileOutputSetting>(ProjectSettingType.FileOutput, false).ExecuteOutput);
                }
                finally
                {
                    Close(main);
                }
            }
        }

        [Fact]
        public void OpenProjectSwitchesTheWindowToTheProjectChosen()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                // P1 is added last, so it is the project the program starts with; P2 is added
                // first and has no tools.
                AddProject("P2");
                AddProject("P1", 0);
                var main = Start("admin", "admin");
                try
                {
                    Assert.Single(Tiles(main, "tileControl0"));
                    Item(main, "biOpenProject").PerformClick();
                    // The project menu is not a child control of the window, so it is found among
                    // the window's components instead.
                    var projects = ((IComponentForm)main).GetContainer().Components.OfType<PopupMenu>().Single(x => x.Name == "pmProjects");
                    Assert.Equal(new[] { "P1", "P2" }, projects.ItemLinks.Select(x => x.Item.Caption));

                    projects.ItemLinks.Single(x => x.Item.Caption == "P2").Item.PerformClick();
                    Assert.Equal("P2", ProjectManager.CurrentProject.Name);
                    Assert.Equal("P2", AppSetting.Instance.ProjectName);
                    Assert.EndsWith(" - P2", main.Text);
                    // The tiles now show P2's flow 0, which has no tool.
                    Assert.Empty(Tiles(main, "tileControl0"));
                }
                finally
                {
                    Close(main);
                }
            }
        }

        [Fact]
        public void AUserWithoutTheDevicePermissionDoesNotSeeTheDeviceItems()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                AddProject("P1", 0);
                // The database is initialised before the role and the user are written to it.
                DBHelper.Init();
                new RoleRepository().Insert(new Role { Code = "operator", Name = "操作员", PermissionCodes = "Project.Setting.Edit" });
                // A Code of 0 from Save is taken as a successful save.
                Assert.Equal(0, new UserAppService().Save(new User { Username = "op", Name = "操作员一", Password = "p", RoleCode = "operator" }).Code);
                var main = Start("op", "p");
                try
                {
                    // The operator role grants only Project.Setting.Edit, so each of these items
                    // is hidden.
                    foreach (var name in new[] { "ambiGlobalSetting", "ambiDeviceSetting", "ambiCameraSetup", "ambiCameraCalibration", "btnTry", "ambiProjectSetting", "ambiUserManagement" })
                    {
                        Assert.Equal(BarItemVisibility.Never, Item(main, name).Visibility);
                    }
                    Assert.Equal(BarItemVisibility.Always, Item(main, "biOpenProject").Visibility);
                    Assert.Equal(BarItemVisibility.Always, Item(main, "biCuttingImageSetup").Visibility);
                    // The tool tiles are for project editors only.
                    Assert.False(Find<PanelControl>(main, "pcTopView").Visible);
                }
                finally
                {
                    Close(main);
                }
            }
        }
    }
}
