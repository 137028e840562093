/*
 * Drives the started main window against an online motion card and checks the machine's reactions.
 * Each test builds a temporary data folder and device setting, starts and logs in the window, then
 * sets card inputs or clicks bar items. It then polls the card's positions and outputs, or the
 * window's captions, until the expected state appears. OnMachine and AsCustomer prepare and save
 * the settings before Started or Start opens the window, so the window reads them on start. Until
 * pumps the message loop while it waits, so UI-thread handlers and timers keep running. AxisMove
 * reaches the axis dialog through a timer that ticks while the click that opened it is still
 * running.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SysaLix.Authority;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.ZMotion;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;
using static SysaLix.Tests.MainWindowTests;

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
            // xUnit creates one instance of the class per test, so this runs before every test in
            // it.
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// Runs the test on the online machine of the runs (OnlineMachine) with the main window
        /// started and logged in as admin; the card is the test's handle onto the machine's card.
        /// </summary>
        private static void OnMachine(Action<FrmMain, IntPtr> test, string customerCode = "")
        {
            // Started runs inside this using, so the temporary folder is disposed only after the
            // window and the card handle are closed.
            using (new TempDataFolder())
            {
                // The handle returned here is passed on to the test and closed by Started once the
                // test ends.
                var card = OnlineMachine.Create("P1");
                // The customer code is saved before the window starts, so the started window
                // already sees it.
                SettingManager.DeviceSetting.CustomerCode = customerCode;
                SettingManager.SaveDeviceSetting();
                Started(card, test);
            }
        }

        /// <summary>
        /// The main window started and logged in as admin on the machine set up, then the test; the
        /// window and the card's handle are closed after it.
        /// </summary>
        internal static void Started(IntPtr card, Action<FrmMain, IntPtr> test)
        {
            // If Start throws, nothing is closed here, because the try begins only after the
            // window exists.
            var main = Start("admin", "admin");
            try
            {
                test(main, card);
            }
            finally
            {
                Close(main);
                // The card handle from OnlineMachine.Create is closed even when the test fails or
                // throws.
                ZMCAux.ZAux_Close(card);
            }
        }

        /// <summary>
        /// The started window (offline) of the customer of that code.
        /// </summary>
        private static void AsCustomer(string code, Action<FrmMain> test)
        {
            using (new TempDataFolder())
            {
                // No online card here: the machine folder is set up, then the customer code and
                // user codes are enabled. P1 is added and everything is saved, all before Start.
                TempDataFolder.SetUpMachine();
                SettingManager.LoadDeviceSetting().CustomerCode = code;
                SettingManager.DeviceSetting.EnableUserCode = true;
                SettingManager.SaveDeviceSetting();
                TempDataFolder.AddProject("P1");
                var main = Start("admin", "admin");
                try
                {
                    test(main);
                }
                finally
                {
                    Close(main);
                }
            }
        }

        /// <summary>
        /// 轴控制 (btnAxis) opens FrmAxisMove; the action is done on it, then it is closed.
        /// </summary>
        private static void AxisMove(FrmMain main, Action<FrmAxisMove> action)
        {
            // The timer checks every 100 ms for a visible FrmAxisMove. If the form never appears,
            // the click returns and the using disposes the timer.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<FrmAxisMove>().FirstOrDefault(x => x.Visible);
                    if (form == null) return;
                    // Stopped before the action so that a slow action, or a message box that pumps
                    // messages, cannot run it again on a later tick.
                    timer.Stop();
                    action(form);
                    // Closing the form ends the dialog, so the PerformClick below returns if it
                    // was waiting on it.
                    form.Close();
                };
                timer.Start();
                // The timer is started before the click, so its ticks can run inside the message
                // loop while the dialog is up.
                Item(main, "btnAxis").PerformClick();
            }
        }

        /// <summary>
        /// Polls condition every 20 ms while pumping messages, for up to timeoutMs (10 s by
        /// default). WindowException is checked on every round, so an exception in the window fails
        /// the test at once instead of timing out. The final Assert evaluates condition again, so
        /// one that turns true right at the deadline still passes.
        /// </summary>
        internal static void Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < end)
            {
                Assert.Null(WindowException);
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// pos starts at 0 and the call's return code is not checked; the axis number is the
        /// AxisType's integer value.
        /// </summary>
        private static float Dpos(IntPtr card, AxisType axis)
        {
            float pos = 0;
            ZMCAux.ZAux_Direct_GetDpos(card, (int)axis, ref pos);
            return pos;
        }

        /// <summary>
        /// Pulses an input high and back low. The 200 ms hold gives the window's input polling time
        /// to read it high before it is released.
        /// </summary>
        private static void Toggle(IntPtr card, int port)
        {
            ZMCAux.TestSetInput(card, port, 1);
            System.Threading.Thread.Sleep(200);
            ZMCAux.TestSetInput(card, port, 0);
        }

        [Fact]
        public void GoMaterialRunsTheBeltUntilSwitchedOff()
        {
            OnMachine((main, card) =>
            {
                // The switch starts the belt; Until waits until the Move axis has passed 1 before
                // the second click switches it off.
                var item = (BarToggleSwitchItem)Item(main, "tsGoMaterial");
                item.PerformClick();
                Until(() => Dpos(card, AxisType.Move) > 1);
                item.PerformClick();
                // Checked is false right after the second click, while the belt itself comes to
                // rest later.
                Assert.False(item.Checked);
                // The belt is stopped off the UI thread: it comes to rest.
                Until(() =>
                {
                    // The belt counts as at rest when two reads 200 ms apart agree; Until repeats
                    // this check until they do.
                    float held = Dpos(card, AxisType.Move);
                    System.Threading.Thread.Sleep(200);
                    return held == Dpos(card, AxisType.Move);
                });
            });
        }

        [Fact]
        public void ForwardAndBackwardTurnTheRollsOneWayAtATime()
        {
            OnMachine((main, card) =>
            {
                var device = SettingManager.DeviceSetting;
                var forward = (BarToggleSwitchItem)Item(main, "tsForward");
                var backward = (BarToggleSwitchItem)Item(main, "tsBackward");
                // Feeding and receiving outputs are summed, so 2 means both rolls are driven that
                // way and 1 would mean only one of them.
                int Clockwise() => ZMCAux.TestGetOutput(card, device.OutPort4FeedingMaterialClockwise) + ZMCAux.TestGetOutput(card, device.OutPort4ReceivingMaterialClockwise);
                int CounterClockwise() => ZMCAux.TestGetOutput(card, device.OutPort4FeedingMaterialCounterClockwise) + ZMCAux.TestGetOutput(card, device.OutPort4ReceivingMaterialCounterClockwise);

                forward.PerformClick();
                // Forward drives the counter-clockwise outputs of both rolls: (0, 2).
                Assert.Equal((0, 2), (Clockwise(), CounterClockwise()));
                // While forward is on, backward is refused with a message box and stays unchecked;
                // AnswerMessageBoxes returns the texts it answered.
                Assert.Equal(new[] { "请先停止进料" }, AnswerMessageBoxes(backward.PerformClick));
                Assert.False(backward.Checked);
                forward.PerformClick();
                // A second click on forward turns every roll output off again.
                Assert.Equal((0, 0), (Clockwise(), CounterClockwise()));

                backward.PerformClick();
                // Backward drives the clockwise outputs instead: (2, 0).
                Assert.Equal((2, 0), (Clockwise(), CounterClockwise()));
                Assert.Equal(new[] { "请先停止退料" }, AnswerMessageBoxes(forward.PerformClick));
                Assert.False(forward.Checked);
                backward.PerformClick();
                Assert.Equal((0, 0), (Clockwise(), CounterClockwise()));
            });
        }

        [Fact]
        public void MembraneSwitchesTheMembraneOutputsAndFollowsThem()
        {
            OnMachine((main, card) =>
            {
                var device = SettingManager.DeviceSetting;
                var membrane = (BarToggleSwitchItem)Item(main, "tsMembrane");
                // One click sets both membrane outputs at once.
                membrane.PerformClick();
                Assert.Equal(1, ZMCAux.TestGetOutput(card, device.OutPort4Membrane));
                Assert.Equal(1, ZMCAux.TestGetOutput(card, device.OutPort4Membrane2));
                // Switched off elsewhere once the IO monitor has seen it on, the switch shows it.
                Until(() => DeviceManager.Instance.OutputArray[device.OutPort4Membrane]);
                // TurnOnMembrane(false) bypasses the switch, so only the window following the
                // outputs can uncheck it.
                DeviceManager.Instance.TurnOnMembrane(false);
                Until(() => !membrane.Checked);
            });
        }

        [Fact]
        public void TestDistanceMovesTheBelt200mm()
        {
            OnMachine((main, card) =>
            {
                // The start is read before the click, so the 200 mm is measured from wherever the
                // belt stands. Until waits for exact float equality.
                float start = Dpos(card, AxisType.Move);
                Item(main, "btnTestDistance").PerformClick();
                Until(() => Dpos(card, AxisType.Move) == start + 200);
            });
        }

        [Fact]
        public void AxisMoveMovesXToTheEnteredPosition()
        {
            OnMachine((main, card) =>
            {
                AxisMove(main, form =>
                {
                    // spinEdit1 with simpleButton10 moves X; the first move, with checkEdit1 left
                    // as it is, goes to 30.
                    Find<SpinEdit>(form, "spinEdit1").Value = 30;
                    Find<SimpleButton>(form, "simpleButton10").PerformClick();
                    // Unticked 绝对: a relative move on from there.
                    Find<CheckEdit>(form, "checkEdit1").Checked = false;
                    Find<SpinEdit>(form, "spinEdit1").Value = 5;
                    Find<SimpleButton>(form, "simpleButton10").PerformClick();
                });
                // 30, then 5 relative, gives 35. The 0.1 tolerance covers the float position, and
                // the wait covers a move still running after the form closes.
                Until(() => Math.Abs(Dpos(card, AxisType.X) - 35) < 0.1);
            });
        }

        [Fact]
        public void AxisMoveGoesToTheAvoidancePlaceAndHome()
        {
            OnMachine((main, card) =>
            {
                AxisMove(main, form =>
                {
                    // simpleButton12 goes to the avoidance place; X and Y are read straight after
                    // the click, so the move has ended when the click returns.
                    Find<SimpleButton>(form, "simpleButton12").PerformClick();
                    Assert.Equal((5f, 6f), (Dpos(card, AxisType.X), Dpos(card, AxisType.Y)));
                    // simpleButton7 homes X, Y and Z to 0, again finished by the time the click
                    // returns.
                    Find<SimpleButton>(form, "simpleButton7").PerformClick();
                    Assert.Equal((0f, 0f, 0f), (Dpos(card, AxisType.X), Dpos(card, AxisType.Y), Dpos(card, AxisType.Z)));
                });
            });
        }

        /// <summary>
        /// 测试剥料: a peel at the XY origin (Z down to its end and up, the peel tape on a piece),
        /// or with ink marking a mark swept there at the speed level.
        /// </summary>
        [Fact]
        public void TestPeelAndTestMarkWorkAtTheXYOrigin()
        {
            OnMachine((main, card) =>
            {
                var device = SettingManager.DeviceSetting;
                // X and Y start away from the origin at (30, 40), so reading (0, 0) afterwards
                // shows the peel went to the origin.
                DeviceManager.Instance.MoveXYAbs(new System.Drawing.PointF(30, 40));
                // U is the peel tape axis, read before the peel so its advance can be measured.
                float tape = Dpos(card, AxisType.U);
                // simpleButton5 starts the test peel, and any message boxes it raises are
                // answered.
                AxisMove(main, form => AnswerMessageBoxes(() => Find<SimpleButton>(form, "simpleButton5").PerformClick()));
                Assert.Equal((0f, 0f, 0f), (Dpos(card, AxisType.X), Dpos(card, AxisType.Y), Dpos(card, AxisType.Z)));
                // The tape advances by the workpiece's LengthHInMm plus 1; for example, 50 mm
                // moves U by 51.
                Until(() => Dpos(card, AxisType.U) == tape + SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm + 1);

                // With NgDisposalType.Mark the same button marks instead. The Z mark-down sensor
                // input is set high first, so Z reads as down.
                device.NgDisposalType = NgDisposalType.Mark;
                ZMCAux.TestSetInput(card, device.InPort4ZMarkDownSensor, 1);
                AxisMove(main, form =>
                {
                    // A mark width of 2 mm is entered before the button is pressed.
                    Find<SpinEdit>(form, "spWidthMm").Value = 2;
                    AnswerMessageBoxes(() => Find<SimpleButton>(form, "simpleButton5").PerformClick());
                });
                Assert.Equal((6f, 0f), (Dpos(card, AxisType.X), Dpos(card, AxisType.Y)));
                float marking = 0;
                // IsMarkState is a user variable read from the card; it and the Z mark-down output
                // must both be 1 after the mark.
                ZMCAux.ZAux_Direct_GetUserVar(card, "IsMarkState", ref marking);
                Assert.Equal(1, marking);
                Assert.Equal(1, ZMCAux.TestGetOutput(card, device.OutPort4ZMarkDown));
            });
        }

        [Fact]
        public void EmergencyStopHaltsTheBeltAndShowsItsErrorUntilReleased()
        {
            OnMachine((main, card) =>
            {
                // bsiDeviceError shows the current device error as its caption.
                var status = Item(main, "bsiDeviceError");
                Item(main, "tsGoMaterial").PerformClick();
                Until(() => Dpos(card, AxisType.Move) > 1);

                // The emergency-stop input is active at 0: setting 0 presses it, and setting 1
                // again releases it.
                ZMCAux.TestSetInput(card, SettingManager.DeviceSetting.InputPort4EmergencyStop, 0);
                Until(() => status.Caption == "紧急停止异常");
                // Two reads 200 ms apart must agree, so the belt has stopped.
                float held = Dpos(card, AxisType.Move);
                System.Threading.Thread.Sleep(200);
                Assert.Equal(held, Dpos(card, AxisType.Move));

                ZMCAux.TestSetInput(card, SettingManager.DeviceSetting.InputPort4EmergencyStop, 1);
                // Releasing the stop clears the caption to empty.
                Until(() => status.Caption == "");
            });
        }

        [Fact]
        public void EachLimitReachedShowsItsErrorInTheStatusBar()
        {
            OnMachine((main, card) =>
            {
                var device = SettingManager.DeviceSetting;
                var status = Item(main, "bsiDeviceError");
                // Each limit is pulsed in turn, and the caption is waited on before the next
                // limit, since it shows the latest one.
                Toggle(card, device.InputPort4XPositiveLimit);
                Until(() => status.Caption == "X轴正限位异常");
                Toggle(card, device.InputPort4XNegativeLimit);
                Until(() => status.Caption == "X轴负限位异常");
                Toggle(card, device.InputPort4YPositiveLimit);
                Until(() => status.Caption == "Y轴正限位异常");
                Toggle(card, device.InputPort4YNegativeLimit);
                Until(() => status.Caption == "Y轴负限位异常");
            });
        }

        /// <summary>
        /// With 人工确认 on, the start button (its input) confirms the oldest piece awaiting
        /// confirmation as NG in the customer's confirmation control.
        /// </summary>
        [Fact]
        public void StartButtonConfirmsThePieceAwaitingConfirmationAsNg()
        {
            OnMachine((main, card) =>
            {
                // btsiNeedManualConfirmation turns on 人工确认 before the piece is queued.
                Item(main, "btsiNeedManualConfirmation").PerformClick();
                var point = new WorkpiecePoint { Sequence = 1 };
                // Keyed by 5 to match TriggerSequence 5 below. The point's Sequence 1 matches the
                // piece's Sequence 1; this is the pairing the confirmation is checked against.
                MarkUtility.Instance.MarkDisplay[5] = new List<WorkpiecePoint> { point };
                DeviceManager.Instance.Workpieces2Confirmation[1] = new Workpiece2Confirmation { Sequence = 1, TriggerSequence = 5, Images = new Dictionary<int, Bitmap>(), DetectResult = new ConcurrentDictionary<int, ImageProcessFlowDetection>() };
                // The confirm-NG input is set high and left high; the piece leaves
                // Workpieces2Confirmation once it has been confirmed.
                ZMCAux.TestSetInput(card, SettingManager.DeviceSetting.InputPort4ConfirmWorkpieceNg, 1);
                Until(() => DeviceManager.Instance.Workpieces2Confirmation.IsEmpty);
                Assert.True(point.IsNg && point.IsManuallyConfirmed);
            }, "CustomerGARNEDOR");
        }

        /// <summary>
        /// A failed disposal keeps the mark dialog up until the continue input or the green button.
        /// </summary>
        [Fact]
        public void ContinueInputAndGreenButtonCloseTheFailedDisposalDialog()
        {
            OnMachine((main, card) =>
            {
                // Finds the visible FrmMarkInfo, or null when none is showing.
                Form MarkInfo() => Application.OpenForms.OfType<FrmMarkInfo>().FirstOrDefault(x => x.Visible);
                // Publishing a failed NgDisposalFinished is what brings the dialog up.
                EventNotificationCenter.Publish(new NgDisposalFinished { Success = false });
                Until(() => MarkInfo() != null);
                ZMCAux.TestSetInput(card, SettingManager.DeviceSetting.InputPort4ContinueAfterDisposalWarning, 1);
                Until(() => MarkInfo() == null);

                EventNotificationCenter.Publish(new NgDisposalFinished { Success = false });
                Until(() => MarkInfo() != null);
                // The green button is driven here through its output, not an input; turning that
                // output on closes the dialog.
                DeviceManager.Instance.SetOutput(SettingManager.DeviceSetting.OutPort4GreenLightButton, true);
                Until(() => MarkInfo() == null);
            });
        }

        [Fact]
        public void ACardThatStopsAnsweringShowsOfflineMode()
        {
            OnMachine((main, card) =>
            {
                Assert.Equal("在线模式", Item(main, "barOfflineMode").Caption);
                // _motionCardHandle is private and read by reflection. Closing it makes the card
                // stop answering the window, while the test's own card handle stays open.
                var handle = typeof(DeviceManager).GetField("_motionCardHandle", BindingFlags.NonPublic | BindingFlags.Instance);
                ZMCAux.ZAux_Close((IntPtr)handle.GetValue(DeviceManager.Instance));
                Until(() => Item(main, "barOfflineMode").Caption == "离线模式");
                // Offline mode also disables the start-detection item.
                Assert.False(Item(main, "biStartDetection").Enabled);
            });
        }

        [Fact]
        public void TheCustomerCodeGivesTheCustomersRuntimeView()
        {
            AsCustomer("CustomerGARNEDOR", main =>
            {
                // The customer code chooses DeviceManager's Customer object and the runtime view
                // placed in pnlMain, of which there is exactly one.
                Assert.IsType<GeneralDieCuttingInspectionSystem.Customization.CustomerGARNEDOR>(DeviceManager.Instance.Customer);
                Assert.Single(Find<Control>(main, "pnlMain").Controls.OfType<GeneralDieCuttingInspectionSystem.UserControls.RuntimeView4GARNEDOR>());
            });
        }

        /// <summary>
        /// A lot barcode (not a project's name) goes through the customer's rule: GARNEDOR's
        /// "area-…-order,…,lot" and "area-order, …, lot" give the lot, factory area and work order;
        /// other text is the lot.
        /// </summary>
        [Fact]
        public void GarnedorReadsTheLotFromItsBarcode()
        {
            AsCustomer("CustomerGARNEDOR", main =>
            {
                var barCode = (BarEditItem)Item(main, "beiBarCode");
                string Text(string label) => Find<Control>(main, label).Text;
                // Text with no commas is taken whole as the lot.
                barCode.EditValue = "L-0815";
                Until(() => Text("lblLotNo") == "批号：L-0815");
                // Comma-separated: the last field is the lot. The first field splits at '-' into
                // area and work order, and the middle part is dropped.
                barCode.EditValue = "20240511-103-GB,QE1183371417,48926725";
                Until(() => Text("lblLotNo") == "批号：48926725");
                Assert.Equal(("区域：20240511", "工单：GB"), (Text("lblFactoryArea"), Text("lblWorkOrder")));
                // Spaces after the commas are trimmed; with a single '-', the area and the order
                // are its two sides.
                barCode.EditValue = "20231214-2A, PO3306996821, 48926725";
                Until(() => Text("lblWorkOrder") == "工单：2A");
                Assert.Equal(("区域：20231214", "批号：48926725"), (Text("lblFactoryArea"), Text("lblLotNo")));
            });
        }

        /// <summary>
        /// With no user-code keyword set (the form saves an empty box as ""), a scan is the
        /// product barcode, not a user code.
        /// </summary>
        [Fact]
        public void AScanWithoutAUserCodeKeywordIsTheBarcode()
        {
            // The scanner is the machine's: the closed windows of earlier tests leave it.
            DeviceManager.Instance.Scanner.ReceiveMethod4String = null;
            // An empty customer code; the window is expected to set the scanner's handler again
            // after it was cleared above.
            AsCustomer("", main =>
            {
                // Set after start, as the form saves an empty box.
                SettingManager.DeviceSetting.UserCodeKeyswords = "";
                // The scanner's handler is called directly, as a scan would call it.
                DeviceManager.Instance.Scanner.ReceiveMethod4String("P-123");
                Assert.Equal("P-123", ((BarEditItem)Item(main, "beiBarCode")).EditValue);
                // The scan must not land in the user code box.
                Assert.NotEqual("P-123", ((BarEditItem)Item(main, "barUserCode")).EditValue);
            });
        }

        [Fact]
        public void GarnedorTakesTheUserCodeAsTheUsersName()
        {
            AsCustomer("CustomerGARNEDOR", main =>
            {
                ((BarEditItem)Item(main, "barUserCode")).EditValue = " U42 ";
                // The spaces around the code are trimmed, both for the session user and for the
                // label.
                Assert.Equal("U42", SessionManager.User.ToString());
                Until(() => Find<Control>(main, "lblUserCode").Text == "作业员：U42");
            });
        }
    }
}
