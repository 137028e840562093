/*
 * Drives the device-settings form and the log viewer through their editors and buttons, inside a
 * temporary data folder. Saved values are checked by reading the settings back from disk and by
 * opening the form again. The log test checks which file the viewer selects and what it writes
 * into the NLog configuration.
 */
using DevExpress.XtraEditors;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The device settings and the log viewer, driven through their own buttons.
    /// </summary>
    public class DeviceSettingTests
    {
        [Fact]
        public void DeviceSettingsChangedAndTheCardTestedAreSavedAndShownAgain()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                using (var form = new FrmDeviceSetting())
                {
                    form.Show();
                    Find<TextEdit>(form, "txtMotionCardIp").Text = "127.0.0.1";
                    Find<SpinEdit>(form, "spXYSpeed").Value = 150;
                    // The card test must show exactly one success message naming 127.0.0.1. OK
                    // then shows no message and closes the form with OK.
                    Assert.Equal(new[] { "运动控制卡连接成功：127.0.0.1" }, AnswerMessageBoxes(() => Click(form, "btnTestMotionCard")));
                    Assert.Empty(AnswerMessageBoxes(() => Click(form, "btnOk")));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                // AppSetting.Load runs first, and then the device setting is read back from disk.
                AppSetting.Load();
                var saved = SettingManager.LoadDeviceSetting();
                Assert.Equal("127.0.0.1", saved.MotionCardIp);
                Assert.Equal(150, saved.XYAxisSpeed);

                using (var form = new FrmDeviceSetting())
                {
                    form.Show();
                    Assert.Equal("127.0.0.1", Find<TextEdit>(form, "txtMotionCardIp").Text);
                    Assert.Equal(150, Find<SpinEdit>(form, "spXYSpeed").Value);
                }
            }
        }

        [Fact]
        public void AnEmptyMotionCardIpIsRefused()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                using (var form = new FrmDeviceSetting())
                {
                    form.Show();
                    Find<TextEdit>(form, "txtMotionCardIp").Text = "";
                    // An empty IP gets exactly one message, and the form does not close with OK.
                    Assert.Equal(new[] { "请输入IP地址" }, AnswerMessageBoxes(() => Click(form, "btnOk")));
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                }
                AppSetting.Load();
                // The saved IP still equals a new DeviceSetting's default.
                Assert.Equal(new DeviceSetting().MotionCardIp, SettingManager.LoadDeviceSetting().MotionCardIp);
            }
        }

        [Fact]
        public void LogViewerShowsTodaysLogAndWritesTheLevelIntoTheNLogConfig()
        {
            using (new TempDataFolder())
            {
                Directory.CreateDirectory(FileDirectory.GlobalConfigFolder);
                var config = Path.Combine(FileDirectory.GlobalConfigFolder, "NLog.config");
                // The viewer edits the NLog.config in the global config folder, so a copy of the
                // project's file is placed there.
                File.Copy(Path.Combine(TestPaths.Root, "Data", "Config", "NLog.config"), config);
                var month = Path.Combine(FileDirectory.LogFolder, DateTime.Now.ToString("yyyy-MM"));
                Directory.CreateDirectory(month);
                // An older file of the same month, named yyyy-MM-00.log, sits beside today's
                // yyyy-MM-dd.log. The viewer must select today's file, whose text holds the WARN
                // line.
                File.WriteAllText(Path.Combine(month, DateTime.Now.ToString("yyyy-MM") + "-00.log"), "[INFO ] 旧日志\n");
                var today = DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                File.WriteAllText(Path.Combine(month, today), "[INFO ] 程序启动\n[WARN ] 良率低于下限\n");

                using (var form = new FrmLogger())
                {
                    form.Show();
                    Assert.Equal(today, Find<ListBoxControl>(form, "lstLoggerFiles").SelectedItem);
                    Assert.Contains("良率低于下限", Find<MemoEdit>(form, "memoEdit").Text);
                    // The copied config's level shows as Info. Selecting index 0 sets Debug, and
                    // the form replies with one message.
                    Assert.Equal("Info", Find<ComboBoxEdit>(form, "cmbLogLevel").Text);

                    Find<ComboBoxEdit>(form, "cmbLogLevel").SelectedIndex = 0;
                    Assert.Equal(new[] { "日志级别修改成功，但是需要重新启动系统才能生效" }, AnswerMessageBoxes(() => Click(form, "btnSetLogLevel")));
                }
                // The fileLogger rule in the copied config now has minlevel Debug.
                Assert.Contains("minlevel=\"Debug\" writeTo=\"fileLogger\"", File.ReadAllText(config));
            }
        }
    }
}
