using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using SysaLix.Authority.Forms;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.ZMotion;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The started program's main window online on the motion card stand-in: the machine's
    /// inputs and statistics through the window's own handlers, and its move items.
    /// </summary>
    public class SupervisionTests
    {
        public SupervisionTests()
        {
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// An online machine (card at 127.0.0.1, 1 pulse per mm) with the emergency stop released
        /// and material in; the main window started and logged in as admin. Returns the card.
        /// </summary>
        private static IntPtr Machine(out FrmMain main)
        {
            TempDataFolder.SetUpMachine();
            var device = SettingManager.LoadDeviceSetting();
            device.IsOffline = false;
            device.MotionCardIp = "127.0.0.1";
            device.ImpluseCount4Servo = 1;
            device.ImpluseCount4XYZ = 1;
            SettingManager.SaveDeviceSetting();
            Assert.True(ZMCAux.ZAux_OpenEth(device.MotionCardIp, out IntPtr card) == 0);
            ZMCAux.TestSetInput(card, device.InputPort4EmergencyStop, 1);
            ZMCAux.TestSetInput(card, device.InputPort4InMaterial, 1);
            TempDataFolder.AddProject("P1");
            main = Start();
            return card;
        }

        private static FrmMain Start()
        {
            FrmMain main;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(x => x.Visible);
                    if (login == null) return;
                    timer.Stop();
                    Find<TextEdit>(login, "txtUsername").Text = "admin";
                    Find<TextEdit>(login, "txtPassword").Text = "admin";
                    Find<SimpleButton>(login, "btnOk").PerformClick();
                };
                timer.Start();
                main = Program.Start();
            }
            main.Show();
            Application.DoEvents();
            return main;
        }

        private static void Close(FrmMain main, IntPtr card)
        {
            AnswerMessageBoxes(main.Close, DialogResult.Yes);
            main.Dispose();
            ZMCAux.ZAux_Close(card);
        }

        internal static void Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static float Dpos(IntPtr card, AxisType axis)
        {
            float pos = 0;
            ZMCAux.ZAux_Direct_GetDpos(card, (int)axis, ref pos);
            return pos;
        }

        private static BarItem Item(FrmMain main, string name) => Find<RibbonControl>(main, "ribbon").Items.Single(x => x.Name == name);

        [Fact]
        public void GoMaterialRunsTheBeltUntilSwitchedOff()
        {
            using (new TempDataFolder())
            {
                var card = Machine(out var main);
                try
                {
                    var item = (BarToggleSwitchItem)Item(main, "tsGoMaterial");
                    item.PerformClick();
                    Until(() => Dpos(card, AxisType.Move) > 1);
                    item.PerformClick();
                    Assert.False(item.Checked);
                    // The belt is stopped off the UI thread: it comes to rest.
                    Until(() =>
                    {
                        float held = Dpos(card, AxisType.Move);
                        System.Threading.Thread.Sleep(200);
                        return held == Dpos(card, AxisType.Move);
                    });
                }
                finally
                {
                    Close(main, card);
                }
            }
        }

        [Fact]
        public void AxisMoveMovesXToTheEnteredPosition()
        {
            using (new TempDataFolder())
            {
                var card = Machine(out var main);
                try
                {
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            var form = Application.OpenForms.OfType<FrmAxisMove>().FirstOrDefault(x => x.Visible);
                            if (form == null) return;
                            timer.Stop();
                            Find<SpinEdit>(form, "spinEdit1").Value = 30;
                            Find<SimpleButton>(form, "simpleButton10").PerformClick();
                            // Unticked 绝对: a relative move on from there.
                            Find<CheckEdit>(form, "checkEdit1").Checked = false;
                            Find<SpinEdit>(form, "spinEdit1").Value = 5;
                            Find<SimpleButton>(form, "simpleButton10").PerformClick();
                            form.Close();
                        };
                        timer.Start();
                        Item(main, "btnAxis").PerformClick();
                    }
                    Until(() => Math.Abs(Dpos(card, AxisType.X) - 35) < 0.1);
                }
                finally
                {
                    Close(main, card);
                }
            }
        }

        [Fact]
        public void EmergencyStopHaltsTheBeltAndShowsItsErrorUntilReleased()
        {
            using (new TempDataFolder())
            {
                var card = Machine(out var main);
                try
                {
                    var status = Item(main, "bsiDeviceError");
                    Item(main, "tsGoMaterial").PerformClick();
                    Until(() => Dpos(card, AxisType.Move) > 1);

                    ZMCAux.TestSetInput(card, SettingManager.DeviceSetting.InputPort4EmergencyStop, 0);
                    Until(() => status.Caption == "紧急停止异常");
                    float held = Dpos(card, AxisType.Move);
                    System.Threading.Thread.Sleep(200);
                    Assert.Equal(held, Dpos(card, AxisType.Move));

                    ZMCAux.TestSetInput(card, SettingManager.DeviceSetting.InputPort4EmergencyStop, 1);
                    Until(() => status.Caption == "");
                }
                finally
                {
                    Close(main, card);
                }
            }
        }

        [Fact]
        public void TheCustomerCodeGivesTheCustomersRuntimeView()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                SettingManager.LoadDeviceSetting().CustomerCode = "GARNEDOR";
                SettingManager.SaveDeviceSetting();
                TempDataFolder.AddProject("P1");
                var main = Start();
                try
                {
                    Assert.IsType<GeneralDieCuttingInspectionSystem.Customization.CustomerGARNEDOR>(DeviceManager.Instance.Customer);
                    Assert.Single(Find<Control>(main, "pnlMain").Controls.OfType<GeneralDieCuttingInspectionSystem.UserControls.RuntimeView4GARNEDOR>());
                }
                finally
                {
                    AnswerMessageBoxes(main.Close, DialogResult.Yes);
                    main.Dispose();
                }
            }
        }
    }
}
