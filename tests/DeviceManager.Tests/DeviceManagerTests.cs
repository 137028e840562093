/*
 * Drives whole inspection runs through DeviceManager and MainDetectMgr against a simulated motion
 * card and checks what the machine does: trigger and image counts, frames cut into pieces and
 * judged, and where NG pieces are peeled or inked. OnlineRun is the shared path: it opens the
 * card, sets the disposal type, loads a project, subscribes disposal events into a Run record,
 * starts detection and the device, waits for four disposals, stops, and hands the Run to a check
 * before unsubscribing and closing the card. The other tests open the card themselves and exercise
 * frame cutting, supervision inputs, outputs and axis moves. DeviceManager is a shared singleton,
 * so each test stops the belt and closes the card in finally for the next.
 */
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.PluginCore.Plugin;
using SysaLix.Tests;
using SysaLix.ZMotion;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace SysaLix.EVSLib.Tests
{
    /// <summary>
    /// The machine side of a run, through DeviceManager as the main window calls it, on the
    /// motion card stand-in (at 127.0.0.1, a setting) and image-folder cameras.
    /// </summary>
    public class DeviceManagerTests
    {
        /// <summary>
        /// Input numbers come from OnlineMachine, so the tests drive the same inputs the simulated
        /// machine is set up with.
        /// </summary>
        private const int EmergencyStop = OnlineMachine.EmergencyStop;
        private const int InMaterial = OnlineMachine.InMaterial;

        private static DeviceManager Device => DeviceManager.Instance;

        /// <summary>
        /// Polls every 20 ms until the condition holds or timeoutMs passes, then asserts it one
        /// last time, so a timeout fails the test instead of hanging it.
        /// </summary>
        internal static void Until(Func<bool> condition, int timeoutMs = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < end) Thread.Sleep(20);
            Assert.True(condition());
        }

        internal static IntPtr Machine(string project) => OnlineMachine.Create(project);

        private static float Dpos(IntPtr card, AxisType axis)
        {
            float pos = 0;
            // The card writes the axis's position into pos, which starts at 0.
            ZMCAux.ZAux_Direct_GetDpos(card, (int)axis, ref pos);
            return pos;
        }

        internal static DieCuttingProjectSetting RunProject(TempDataFolder data) => OnlineMachine.RunProject();

        private static Bitmap Frame() => OnlineMachine.Frame();

        /// <summary>
        /// What an online run gave: the NG image indexes that reached the disposal point, where
        /// each disposal ended (X, Y), whether each finished, and the card's peel count and peel
        /// tape (U) before the run.
        /// </summary>
        private sealed class Run
        {
            /// <summary>
            /// Opened by OnlineRun before anything else and closed by it only after check has
            /// returned.
            /// </summary>
            public IntPtr Card;
            /// <summary>
            /// Filled from event handlers that may run on threads other than the test's, hence
            /// concurrent queues; they are read after the run is stopped.
            /// </summary>
            public readonly ConcurrentQueue<int> Arrived = new ConcurrentQueue<int>();
            public readonly ConcurrentQueue<PointF> DisposedAt = new ConcurrentQueue<PointF>();
            public readonly ConcurrentQueue<bool> Finished = new ConcurrentQueue<bool>();
            /// <summary>
            /// Peel count and U position taken after Init and before Start, the baselines that the
            /// checks subtract from.
            /// </summary>
            public int Inkjet;
            public float Tape;
        }

        /// <summary>
        /// An online run as the main window starts it: an image-folder camera playing Frame() on
        /// each belt trigger, the width tool on the cut pieces, NG pieces disposed the given way,
        /// until four are disposed; then stopped. check sees the run before the card closes.
        /// </summary>
        private static void OnlineRun(NgDisposalType disposal, Action<Run> check)
        {
            using (var data = new TempDataFolder())
            {
                // The card is opened first because settings, project loading and everything below
                // run against it.
                var run = new Run { Card = Machine("Run") };
                SettingManager.DeviceSetting.NgDisposalType = disposal;
                // The ink head's sensor (up and down share a port here) reports it in place.
                ZMCAux.TestSetInput(run.Card, SettingManager.DeviceSetting.InPort4ZMarkDownSensor, 1);
                var setting = RunProject(data);

                var subscribes = new List<EventSubscribeResponse>();
                // All subscriptions go into one list so the finally block can remove them
                // together; left subscribed, this run's handlers would also fill the queues of a
                // later test.
                EventNotificationCenter.Subcribe<NgImageArrivedToDisposalArea>(e => run.Arrived.Enqueue(e.NgImageIndex), ref subscribes);
                EventNotificationCenter.Subcribe<NgDisposingEvent>(e =>
                {
                    // Only EndDisposal records a position, read from the card at that moment, so
                    // DisposedAt holds where the head stood as each disposal ended.
                    if (e.Type == NgDiposalEventType.EndDisposal) run.DisposedAt.Enqueue(new PointF(Dpos(run.Card, AxisType.X), Dpos(run.Card, AxisType.Y)));
                }, ref subscribes);
                EventNotificationCenter.Subcribe<NgDisposalFinished>(e => run.Finished.Enqueue(e.Success), ref subscribes);
                try
                {
                    MainDetectMgr.ClearDetectionFinished(true);
                    Device.SetConveyBeltSpeed(10, setting.ConveyBeltHighSpeed);
                    Device.MarkTimes = -1;
                    Device.MarkType = DetectionType4Mark.NormalMark;
                    Device.LoadConfig();
                    Assert.True(Device.InitRectifyAndCalibration());
                    Assert.True(Device.Init(false));
                    // Read after Init, so the baselines reflect the card as the run begins.
                    run.Inkjet = Device.GetInkjetTimes();
                    run.Tape = Dpos(run.Card, AxisType.U);
                    Assert.True(MainDetectMgr.Start());
                    Assert.True(Device.Start().Success);

                    // Waits up to the 30 s default for four ended disposals; the run is stopped
                    // before check so the values it reads no longer change.
                    Until(() => run.DisposedAt.Count >= 4);
                    Device.Stop();
                    MainDetectMgr.Stop();
                    check(run);
                }
                finally
                {
                    EventNotificationCenter.UnSubscribe(subscribes.ToArray());
                    // Stopping again here covers a failed assert or a timeout above, so the device
                    // and detection never stay running into the next test.
                    Device.Stop();
                    MainDetectMgr.Stop(false);
                    ZMCAux.ZAux_Close(run.Card);
                }
            }
        }

        /// <summary>
        /// The first two disposals ended at the NG pieces' centres (x 50 and 250, y about 95 and
        /// 100 pixels) from the ruler's corner, less the column's offsets, sweep mm on in X.
        /// </summary>
        private static void DisposedAtThePieces(Run run, float sweep)
        {
            // Only the first two disposals are checked, in the order they ended.
            var at = run.DisposedAt.Take(2).ToArray();
            // With sweep 0 the first piece ends at X 10 + 5 − 1 = 14 mm; when marking, sweep 9
            // gives 23 mm.
            Assert.Equal(10 + 5 - 1 + sweep, at[0].X, 0);
            // The first piece's centre is not a whole number of pixels, so its Y is allowed
            // between 31.4 and 31.5 mm.
            Assert.InRange(at[0].Y, 20 + 9.4 + 2, 20 + 9.5 + 2);
            Assert.Equal(10 + 25 - 1 + sweep, at[1].X, 0);
            // The second piece ends at X 34 mm plus sweep and Y exactly 32 mm.
            Assert.Equal(20 + 10 + 2, at[1].Y, 0);
        }

        [Fact]
        public void OnlineRunCutsEachBeltTriggeredFrameIntoItsPiecesAndJudgesThem()
        {
            OnlineRun(NgDisposalType.AutoRemove, run =>
            {
                // Each frame moves the belt 40, checked to three decimal places.
                Assert.Equal(40, Device.MoveDistancePerFrame, 3);
                // At least four disposals need at least four triggered and four received frames.
                Assert.True(Device.GetTriggerImageIndex() >= 4);
                Assert.True(Device.ImageReceivedNumber[0] >= 4);
                // Four pieces a frame; the narrow one fails the tool. The long one's area is off,
                // which disposes it but is no tool's NG.
                Assert.Equal(0, MainDetectMgr.YieldStatistics.Total % 4);
                // Total being a multiple of four holds only if every frame was cut into all four
                // pieces, and one NG in four means only the narrow piece fails; for example, 24
                // pieces give 6 NG.
                Assert.Equal(MainDetectMgr.YieldStatistics.Total / 4, MainDetectMgr.YieldStatistics.NgCount);
            });
        }

        [Fact]
        public void AFramesAreasCarryItsTriggerTime()
        {
            using (var data = new TempDataFolder())
            {
                // The card is closed at once; this test calls the frame cutting directly and needs
                // no running machine.
                ZMCAux.ZAux_Close(Machine("Run"));
                var setting = RunProject(data).WorkpieceSetting;
                // A fixed trigger time in ticks, passed into GetWorkpieceImages; every area must
                // carry this exact value back.
                var time = new DateTime(2026, 1, 2, 3, 4, 5).Ticks;
                var pieces = new List<Bitmap>();
                using (var frame = Frame())
                {
                    // pieces receives a bitmap for each cut area; the caller owns them and
                    // disposes them after the frame.
                    var areas = Device.GetWorkpieceImages(0, pieces, 1, time, frame, setting.Tolerance, setting.IsReverse, 0, 0, setting.WorkpieceAreaSize,
                        setting.Ratio4MinAreaSize, setting.Ratio4MinAreaSizeAtBoarder, null, 5, 5, true, AnalyseArea.Environment.INVALID_ANGLE, 0, 0, out _, out _);
                    Assert.Equal(4, areas.Length);
                    Assert.All(areas, a => Assert.Equal(time, a.captureTriggerTime));
                }
                pieces.ForEach(x => x.Dispose());
            }
        }

        /// <summary>
        /// Without a reference image a frame is still cut, each box at its own size.
        /// </summary>
        [Fact]
        public void AFrameIsCutWithoutAReferenceImage()
        {
            using (var data = new TempDataFolder())
            {
                ZMCAux.ZAux_Close(Machine("Run"));
                var setting = RunProject(data).WorkpieceSetting;
                var pieces = new List<Bitmap>();
                using (var frame = Frame())
                {
                    // Unlike the previous test, the trigger time is 0 and 0, 0, false stand where
                    // 5, 5, true did; four areas must still come out, each with a positive size.
                    var areas = Device.GetWorkpieceImages(0, pieces, 1, 0, frame, setting.Tolerance, setting.IsReverse, 0, 0, setting.WorkpieceAreaSize,
                        setting.Ratio4MinAreaSize, setting.Ratio4MinAreaSizeAtBoarder, null, 0, 0, false, AnalyseArea.Environment.INVALID_ANGLE, 0, 0, out _, out _);
                    Assert.Equal(4, areas.Length);
                    Assert.All(areas, a => Assert.True(a.width > 0 && a.height > 0));
                }
                pieces.ForEach(x => x.Dispose());
            }
        }

        [Fact]
        public void NgPiecesReachTheDisposalPointTwoFramesOn()
        {
            OnlineRun(NgDisposalType.AutoRemove, run =>
            {
                Assert.Equal(2, Device.NgImageOffsetNum);
                // The first two NG images to reach the disposal point must have indexes 3 and 4,
                // in that order.
                Assert.Equal(new[] { 3, 4 }, run.Arrived.Take(2).ToArray());
            });
        }

        [Fact]
        public void AutoRemovePeelsEachNgPieceAtItsPlaceAndFeedsThePeelTape()
        {
            OnlineRun(NgDisposalType.AutoRemove, run =>
            {
                DisposedAtThePieces(run, 0);
                // Only the first disposal's result is checked.
                Assert.True(run.Finished.First());
                // The head waits at its avoidance position.
                Assert.Equal(5, Dpos(run.Card, AxisType.X), 1);
                Assert.Equal(6, Dpos(run.Card, AxisType.Y), 1);
                // Each peel counts on the card and feeds the peel tape (U) a piece length on.
                Assert.True(Device.GetInkjetTimes() > run.Inkjet);
                // The tape should advance 9 per peel: with U at 100 before and 3 peels since, U
                // settles at 127; Until gives the last feed move time to finish.
                Until(() => Math.Abs(run.Tape + 9 * (Device.GetInkjetTimes() - run.Inkjet) - Dpos(run.Card, AxisType.U)) < 0.1);
            });
        }

        [Fact]
        public void MarkInksEachNgPieceAtItsPlace()
        {
            OnlineRun(NgDisposalType.Mark, run =>
            {
                // The ink mark is swept from the piece to three mark widths past it.
                DisposedAtThePieces(run, 3 * 3);
                // Marking neither counts peels nor moves the peel tape, so both stay at their
                // pre-run baselines.
                Assert.Equal(run.Inkjet, Device.GetInkjetTimes());
                Assert.Equal(run.Tape, Dpos(run.Card, AxisType.U));
            });
        }

        [Fact]
        public void RuntimeInfoShowsTheRunsCounters()
        {
            OnlineRun(NgDisposalType.AutoRemove, run =>
            {
                using (var info = new FrmRuntimeInfo())
                {
                    info.Show();
                    // Pumping messages lets the form load and fill its fields before they are
                    // read.
                    System.Windows.Forms.Application.DoEvents();
                    // Finds each named control anywhere in the form's tree; Single fails if the
                    // name is missing or repeated.
                    string Text(string name) => info.Controls.Find(name, true).Single().Text;
                    // The run is already stopped, so the counters compared here no longer change.
                    Assert.Equal(MainDetectMgr.YieldStatistics.Total.ToString(), Text("txtWorkpieceDetectedCount"));
                    Assert.Equal(Device.GetTriggerImageIndex().ToString(), Text("txtTriggerTimes"));
                    Assert.Equal(Device.ImageReceivedNumber[0].ToString(), Text("txtBackLightImageCount"));
                    Assert.Equal(Device.GetInkjetTimes().ToString(), Text("txtWorkpieceNgMarkCount"));
                }
            });
        }

        [Fact]
        public void EmergencyStopRefusesMovesAndPauseHoldsTheBeltUntilTheGreenButton()
        {
            using (var data = new TempDataFolder())
            {
                var card = Machine("Supervision");
                var inputs = new ConcurrentQueue<InputStateChanged>();
                var outputs = new ConcurrentQueue<OutputStateChanged>();
                var subscribes = new List<EventSubscribeResponse>();
                // Input and output changes are queued with their old and new states, so an edge
                // can be looked for after the fact.
                EventNotificationCenter.Subcribe<InputStateChanged>(e => inputs.Enqueue(e), ref subscribes);
                EventNotificationCenter.Subcribe<OutputStateChanged>(e => outputs.Enqueue(e), ref subscribes);
                int green = SettingManager.DeviceSetting.OutPort4GreenLightButton;
                try
                {
                    Assert.True(Device.Init(false));
                    Device.SetConveyBeltSpeed(50, 100);
                    Device.SetOutput(green, true);
                    Device.TurnOnConveyBelt(true, true);
                    // Waits until the belt has moved past 1, so the pause is tried on a running
                    // belt.
                    Until(() => Device.GetCurrentPosition() > 1);

                    // A pause stops the belt and puts the green button out; lit again, the belt runs on.
                    Device.PauseDetection();
                    Assert.Equal(DeviceManager.DeviceState.Paused, Device.GetDeviceState());
                    // Requires both that the card port reads 0 and that an output event shows
                    // green going from on to off.
                    Until(() => ZMCAux.TestGetOutput(card, green) == 0 && outputs.Any(e => e.OldValue[green] && !e.NewValue[green]));
                    float held = Device.GetCurrentPosition();
                    Thread.Sleep(200);
                    // An exact match 200 ms later means the belt did not creep while paused.
                    Assert.Equal(held, Device.GetCurrentPosition());
                    // Lighting the green output again resumes; the wait needs both the Running
                    // state and more than 1 of further travel.
                    Device.SetOutput(green, true);
                    Until(() => Device.GetDeviceState() == DeviceManager.DeviceState.Running && Device.GetCurrentPosition() > held + 1);

                    // The emergency stop is a falling edge on its input; X/Y moves are refused.
                    ZMCAux.TestSetInput(card, EmergencyStop, 0);
                    // Waits for the input event showing the falling edge, so the device has seen
                    // the stop before the checks.
                    Until(() => inputs.Any(e => e.OldValue[EmergencyStop] && !e.NewValue[EmergencyStop]));
                    Assert.False(Device.IsReady(false));
                    Device.CancelAllAxis();
                    held = Device.GetCurrentPosition();
                    // After CancelAllAxis a requested X move must leave X at 0 and the belt where
                    // it was.
                    Device.MoveAbs(AxisType.X, 30);
                    Thread.Sleep(200);
                    Assert.Equal(0, Dpos(card, AxisType.X));
                    Assert.Equal(held, Device.GetCurrentPosition());

                    ZMCAux.TestSetInput(card, EmergencyStop, 1);
                    // With the input back at 1 the same move reaches 30, checked straight after
                    // the call.
                    Device.MoveAbs(AxisType.X, 30);
                    Assert.Equal(30, Dpos(card, AxisType.X), 1);
                    // Material readiness follows the InMaterial input: at 0 it reports false.
                    ZMCAux.TestSetInput(card, InMaterial, 0);
                    Assert.False(Device.IsMaterialReady());
                }
                finally
                {
                    EventNotificationCenter.UnSubscribe(subscribes.ToArray());
                    // The belt is stopped and X sent back to 0 so the shared device and card are
                    // left idle.
                    Device.TurnOnConveyBelt(false, true);
                    Device.MoveAbs(AxisType.X, 0);
                    ZMCAux.ZAux_Close(card);
                }
            }
        }

        [Fact]
        public void ConveyorRollsMembraneAndAxisMoves()
        {
            using (var data = new TempDataFolder())
            {
                var card = Machine("Moves");
                var device = SettingManager.DeviceSetting;
                try
                {
                    Assert.True(Device.Init(false));
                    Device.TurnOnForwardMaterial(true);
                    // Levels are read rather than assumed: forward feeding must set the clockwise
                    // and counterclockwise outputs to opposite levels.
                    int forwardFeed = ZMCAux.TestGetOutput(card, device.OutPort4FeedingMaterialClockwise);
                    Assert.NotEqual(forwardFeed, ZMCAux.TestGetOutput(card, device.OutPort4FeedingMaterialCounterClockwise));
                    Device.TurnOnBackwardMaterial(true);
                    // Backward feeding flips the clockwise feed output, and the clockwise receive
                    // output matches it.
                    Assert.Equal(1 - forwardFeed, ZMCAux.TestGetOutput(card, device.OutPort4FeedingMaterialClockwise));
                    Assert.Equal(1 - forwardFeed, ZMCAux.TestGetOutput(card, device.OutPort4ReceivingMaterialClockwise));
                    Device.TurnOnBackwardMaterial(false);
                    // The sum is 0 only if both feed direction outputs are off.
                    Assert.Equal(0, ZMCAux.TestGetOutput(card, device.OutPort4FeedingMaterialClockwise) + ZMCAux.TestGetOutput(card, device.OutPort4FeedingMaterialCounterClockwise));
                    Device.TurnOnMembrane(true);
                    Assert.Equal(1, ZMCAux.TestGetOutput(card, device.OutPort4Membrane));

                    Device.MoveAbs(AxisType.Y, 17);
                    Assert.Equal(17, Dpos(card, AxisType.Y), 1);
                    // X runs continuously in the negative direction until it passes −1.
                    Device.MoveV(AxisType.X, -1);
                    Until(() => Dpos(card, AxisType.X) < -1);
                    Device.MoveCancel((int)AxisType.X);
                    float stopped = Dpos(card, AxisType.X);
                    Thread.Sleep(100);
                    // An unchanged position 100 ms after MoveCancel shows the axis has actually
                    // stopped.
                    Assert.Equal(stopped, Dpos(card, AxisType.X));
                    float belt = Device.GetCurrentPosition() + 20;
                    Device.MoveAbs(AxisType.Move, belt);
                    // The Move axis is sent 20 on from the current position, and
                    // GetCurrentPosition must report that target.
                    Assert.Equal(belt, Device.GetCurrentPosition(), 1);
                }
                finally
                {
                    Device.TurnOnMembrane(false);
                    Device.TurnOnForwardMaterial(false);
                    ZMCAux.ZAux_Close(card);
                }
            }
        }
    }
}
