/*
 * Round-trips settings through their files: the shortcuts pass through AppSetting.Save and Load
 * into ShortCutManager, and the die-cutting project setting passes through SettingManager, which
 * stores it inside the framework ProjectSetting of the current project. Each test runs in a
 * TempDataFolder scope, and the project tests add or load a project before calling SettingManager,
 * which works on ProjectManager.CurrentProject.
 */
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Utils;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace SysaLix.EVSLib.Tests
{
    /// <summary>
    /// App and project settings round-trip through their files, through the main program's
    /// SettingManager as the program calls it.
    /// </summary>
    public class SettingTests
    {
        [Fact]
        public void ShortCutsSavedInTheAppSettingAreTheKeysAtTheNextStart()
        {
            using (new TempDataFolder())
            {
                AppSetting.Instance.ShortCutSettings = new[] { new ShortCutSetting { Action = ShortCutManager.ACTION_COPY, Target = ShortCutManager.ALGORITHM_TOOL, Key = 0x20043 } };
                AppSetting.Save();

                // A new start reads the file.
                ShortCutManager.Instance.Init(AppSetting.Load().ShortCutSettings);
                Assert.Equal(0x20043, ShortCutManager.Instance.GetKey(ShortCutManager.ACTION_COPY, ShortCutManager.ALGORITHM_TOOL));
                // An action with no saved shortcut gives key 0.
                Assert.Equal(0, ShortCutManager.Instance.GetKey(ShortCutManager.ACTION_PASTE, ShortCutManager.ALGORITHM_TOOL));
            }
        }

        [Fact]
        public void TheProgramsProjectSettingRoundTripsThroughSettingManager()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P");

                // The project's setting has no die-cutting part yet: defaults.
                Assert.True(SettingManager.LoadProjectSetting());
                // 150 is the default the die-cutting setting starts with when the project has none
                // stored.
                Assert.Equal(150, SettingManager.ProjectSetting.ConveyBeltHighSpeed);
                SettingManager.ProjectSetting.BeltHeightMm = 1.5f;
                SettingManager.ProjectSetting.WorkpieceSetting.Rows = 3;
                SettingManager.ProjectSetting.MarkSetting.WidthMm = 4;
                SettingManager.ProjectSetting.MaskInfo.MaskPoints.Add(new MaskPoint { Point = new PointF(1, 2), Type = 1 });
                // The changes reach disk only through SaveProjectSetting; the Load and
                // LoadProjectSetting below read them back from the files.
                Assert.True(SettingManager.SaveProjectSetting());

                // The project setting of the framework keeps its own values next to it.
                var setting = project.LoadSetting<ProjectSetting>(ProjectSettingType.Default);
                // The die-cutting values sit in the Setting property of the framework
                // ProjectSetting.
                Assert.IsType<DieCuttingProjectSetting>(setting.Setting);

                Assert.True(ProjectManager.Load("P"));
                Assert.True(SettingManager.LoadProjectSetting());
                Assert.Equal(1.5f, SettingManager.ProjectSetting.BeltHeightMm);
                Assert.Equal(3, SettingManager.ProjectSetting.WorkpieceSetting.Rows);
                Assert.Equal(4, SettingManager.ProjectSetting.MarkSetting.WidthMm);
                Assert.Equal(new PointF(1, 2), SettingManager.ProjectSetting.MaskInfo.MaskPoints.Single().Point);
            }
        }

        [Fact]
        public void AProjectWithoutItsSettingGetsABlankOneSaved()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P");
                // Deleting ProjectSetting.json before the Load leaves the project with no stored
                // ProjectSetting.
                File.Delete(Path.Combine(project.BaseDir, "Setting", "ProjectSetting.json"));
                ProjectManager.Load("P");

                // With the file gone, reading under the AppSetting type gives null.
                Assert.Null(ProjectManager.CurrentProject.LoadSetting<ProjectSetting>(ProjectSettingType.AppSetting));
                // SettingManager creates and saves one, and says so.
                Assert.False(SettingManager.LoadProjectSetting());
                Assert.NotNull(SettingManager.ProjectSetting);
                Assert.True(File.Exists(Path.Combine(project.BaseDir, "Setting", "ProjectSetting.json")));
                // Once created, the new setting saves like any other.
                Assert.True(SettingManager.SaveProjectSetting());
            }
        }
    }
}
