using DevExpress.XtraEditors;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.ZMotion;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
                    Assert.Equal(new[] { "运动控制卡连接成功：127.0.0.1" }, AnswerMessageBoxes(() => Click(form, "btnTestMotionCard")));
                    Assert.Empty(AnswerMessageBoxes(() => Click(form, "btnOk")));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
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

        /// <summary>
        /// The IO monitor page: an input the card reports turns its row on; a click on an output
        /// row switches that output of the card.
        /// </summary>
        [Fact]
        public void IoMonitorShowsTheCardsInputsAndSwitchesAnOutput()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var setting = SettingManager.DeviceSetting;
                setting.MotionCardIp = "127.0.0.1";
                Assert.True(DeviceManager.Instance.ConnectMotionCard());
                ZMCAux.ZAux_OpenEth(setting.MotionCardIp, out IntPtr card);
                try
                {
                    using (var form = new FrmDeviceSetting())
                    {
                        form.Show();
                        var grids = form.Controls.Find("dataGridView1", true).Cast<DataGridView>().OrderBy(x => ((IList<IoMonitor>)x.DataSource)[0].IsOutput).ToList();
                        var inputs = (IList<IoMonitor>)grids[0].DataSource;
                        var outputs = (IList<IoMonitor>)grids[1].DataSource;
                        var emergencyStop = inputs.Single(x => x.Name == nameof(DeviceSetting.InputPort4EmergencyStop));
                        // The card of this IP lives on across tests: the input is released first,
                        // so that pressing it is a change the monitor reports.
                        ZMCAux.TestSetInput(card, emergencyStop.Port, 0);
                        System.Threading.Thread.Sleep(500);
                        ZMCAux.TestSetInput(card, emergencyStop.Port, 1);
                        Until(() => { Application.DoEvents(); return emergencyStop.Value; });

                        var row = outputs.IndexOf(outputs.First());
                        grids[1].Rows[row].Cells[0].Selected = true;
                        typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grids[1], new object[] { new DataGridViewCellEventArgs(0, row) });
                        uint op = 0;
                        ZMCAux.ZAux_Direct_GetOp(card, outputs[row].Port, ref op);
                        Assert.Equal(1u, op);
                    }
                }
                finally
                {
                    ZMCAux.ZAux_Close(card);
                    DeviceManager.Instance.Uninit();
                }
            }
        }

        private static void Until(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < until);
                System.Threading.Thread.Sleep(20);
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
                    Assert.Equal(new[] { "请输入IP地址" }, AnswerMessageBoxes(() => Click(form, "btnOk")));
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                }
                AppSetting.Load();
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
                File.Copy(Path.Combine(TestPaths.Root, "Data", "Config", "NLog.config"), config);
                var month = Path.Combine(FileDirectory.LogFolder, DateTime.Now.ToString("yyyy-MM"));
                Directory.CreateDirectory(month);
                File.WriteAllText(Path.Combine(month, DateTime.Now.ToString("yyyy-MM") + "-00.log"), "[INFO ] 旧日志\n");
                var today = DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                File.WriteAllText(Path.Combine(month, today), "[INFO ] 程序启动\n[WARN ] 良率低于下限\n");

                using (var form = new FrmLogger())
                {
                    form.Show();
                    Assert.Equal(today, Find<ListBoxControl>(form, "lstLoggerFiles").SelectedItem);
                    Assert.Contains("良率低于下限", Find<MemoEdit>(form, "memoEdit").Text);
                    Assert.Equal("Info", Find<ComboBoxEdit>(form, "cmbLogLevel").Text);

                    Find<ComboBoxEdit>(form, "cmbLogLevel").SelectedIndex = 0;
                    Assert.Equal(new[] { "日志级别修改成功，但是需要重新启动系统才能生效" }, AnswerMessageBoxes(() => Click(form, "btnSetLogLevel")));
                }
                Assert.Contains("minlevel=\"Debug\" writeTo=\"fileLogger\"", File.ReadAllText(config));
            }
        }
    }
}
