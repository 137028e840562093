using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Utils;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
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
        public void AppSettingAndDeviceSettingRoundTripThroughTheirFile()
        {
            using (var data = new TempDataFolder())
            {
                // Nothing saved yet: defaults, and a blank device setting.
                Assert.Empty(AppSetting.Instance.ImageProcessFlows);
                Assert.False(SettingManager.LoadDeviceSetting().IsOffline);

                TempDataFolder.SetUpMachine();
                AppSetting.Instance.Color4NG = Color.FromArgb(200, 10, 20);
                AppSetting.Instance.MinDiskFreeSpace4RawImageInGB = 42;
                AppSetting.Instance.FTPSetting.Host = "ftp.local";
                AppSetting.Instance.ComSetting.EndChars = "\r";
                AppSetting.Instance.ShortCutSettings = new[] { new ShortCutSetting { Action = ShortCutManager.ACTION_COPY, Target = ShortCutManager.ALGORITHM_TOOL, Key = 0x20043 } };
                SettingManager.DeviceSetting.NgDisposalType = NgDisposalType.Mark;
                SettingManager.DeviceSetting.CalibrationStrings.Add("c0");
                SettingManager.SaveDeviceSetting();
                Assert.True(File.Exists(Path.Combine(data.Dir, "Config", "AppSetting.json")));

                // A new start reads the file.
                var loaded = AppSetting.Load();
                Assert.Equal(Color.FromArgb(200, 10, 20).ToArgb(), loaded.Color4NG.ToArgb());
                Assert.Equal(42, loaded.MinDiskFreeSpace4RawImageInGB);
                Assert.Equal("ftp.local", loaded.FTPSetting.Host);
                Assert.Equal("\r", loaded.ComSetting.EndChars);
                Assert.Equal(6, loaded.ImageProcessFlows.Count);
                Assert.Equal(CCDName.底面检测.ToString(), loaded.ImageProcessFlows[5].Name);
                Assert.IsType<LocalFileCamera>(loaded.ImageProcessFlows[5].Camera);
                Assert.Equal(Path.Combine("LocalFileCameraDir", "CCD5"), ((LocalFileCamera)loaded.ImageProcessFlows[5].Camera).BaseDir);

                var device = SettingManager.LoadDeviceSetting();
                Assert.True(device.IsOffline);
                Assert.Equal(NgDisposalType.Mark, device.NgDisposalType);
                Assert.Equal(new[] { "c0" }, device.CalibrationStrings.ToArray());
                Assert.False(device.CameraCalibrated);

                ShortCutManager.Instance.Init(loaded.ShortCutSettings);
                Assert.Equal(0x20043, ShortCutManager.Instance.GetKey(ShortCutManager.ACTION_COPY, ShortCutManager.ALGORITHM_TOOL));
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
                Assert.Equal(150, SettingManager.ProjectSetting.ConveyBeltHighSpeed);
                SettingManager.ProjectSetting.BeltHeightMm = 1.5f;
                SettingManager.ProjectSetting.WorkpieceSetting.Rows = 3;
                SettingManager.ProjectSetting.MarkSetting.WidthMm = 4;
                SettingManager.ProjectSetting.MaskInfo.MaskPoints.Add(new MaskPoint { Point = new PointF(1, 2), Type = 1 });
                Assert.True(SettingManager.SaveProjectSetting());

                // The project setting of the framework keeps its own values next to it.
                var setting = project.LoadSetting<ProjectSetting>(ProjectSettingType.Default);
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
                File.Delete(Path.Combine(project.BaseDir, "Setting", "ProjectSetting.json"));
                ProjectManager.Load("P");

                Assert.Null(ProjectManager.CurrentProject.LoadSetting<ProjectSetting>(ProjectSettingType.AppSetting));
                // SettingManager creates and saves one, and says so.
                Assert.False(SettingManager.LoadProjectSetting());
                Assert.NotNull(SettingManager.ProjectSetting);
                Assert.True(File.Exists(Path.Combine(project.BaseDir, "Setting", "ProjectSetting.json")));
                Assert.True(SettingManager.SaveProjectSetting());
            }
        }
    }
}
