using SysaLix.EVSLib;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.ZMotion;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSCore.Peripheral;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.PluginCore.Plugin;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using Xunit;
using Newtonsoft.Json.Linq;
using static SysaLix.Tests.Forms;
using static SysaLix.Tests.MainWindowTests;

namespace SysaLix.Tests
{
    /// <summary>
    /// Detection started from the main window's own items, on the started program.
    /// </summary>
    public class DetectionTests
    {
        public DetectionTests()
        {
            PluginStartup.EnsureStarted();
        }

        [Fact]
        public void StartIsRefusedWithItsMessageWithoutACuttingReference()
        {
            using (new TempDataFolder())
            {
                var card = OnlineMachine.Create("P1");
                // The flows' cameras start on their folders, empty here.
                foreach (var flow in AppSetting.Instance.ImageProcessFlows) Directory.CreateDirectory(((LocalFileCamera)flow.Camera).BaseDir);
                var main = Start("admin", "admin");
                try
                {
                    var messages = AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick());
                    Assert.Contains("请先设置背光图像", messages);
                    Assert.False(MainDetectMgr.IsStarted);
                }
                finally
                {
                    Close(main);
                    ZMCAux.ZAux_Close(card);
                }
            }
        }

        /// <summary>
        /// The machine of the runs (OnlineMachine) whose camera plays a frame with two defective
        /// pieces (the first too long, the third too narrow) and then a frame without, with a
        /// ChuangShi strobe controller on its line, and the settings setUp makes; the program
        /// started on it and given to test.
        /// </summary>
        private static void RunMachine(Action<FrmMain, IntPtr> test, Action setUp = null)
        {
            using (new TempDataFolder())
            using (var light = new PtyStandIn(Path.Combine("ChuangShiLight", "chuangshi_light.py"), "sp4t"))
            {
                var card = OnlineMachine.Create("Run");
                AppSetting.Instance.LightControlSetting.Id = new PeripheralModel("ChuangShi 创视", "SP-24W124-4T频闪控制器").Id;
                AppSetting.Instance.LightControlSetting.COMPort = light.Port;
                AppSetting.Save();
                OnlineMachine.RunProject(OnlineMachine.Frame(), OnlineMachine.Frame(false));
                setUp?.Invoke();
                SettingManager.SaveDeviceSetting();
                SettingManager.SaveProjectSetting();
                SupervisionTests.Started(card, test);
            }
        }

        private static float Var(IntPtr card, string name)
        {
            float value = 0;
            ZMCAux.ZAux_Direct_GetUserVar(card, name, ref value);
            return value;
        }

        /// <summary>
        /// Starts a run with the item given, lets two NG frames reach the disposal point, stops it.
        /// </summary>
        private static List<string> Run(FrmMain main, IntPtr card, string item)
        {
            var messages = AnswerMessageBoxes(() => Item(main, item).PerformClick(), DialogResult.Yes);
            Assert.True(MainDetectMgr.IsStarted, string.Join("; ", messages));
            float head = Var(card, "HeadPos");
            SupervisionTests.Until(() => Var(card, "HeadPos") >= head + 2, 30000);
            messages.AddRange(AnswerMessageBoxes(() => Item(main, "biStopDetection").PerformClick(), DialogResult.Yes));
            return messages;
        }

        [Fact]
        public void ANormalRunMarksTheDefectivePiecesNgAndTheCardHoldsTheirFrames()
        {
            RunMachine((main, card) =>
            {
                int peeled = DeviceManager.Instance.GetInkjetTimes();
                var verdicts = Verdicts(() => Run(main, card, "biStartDetection"));
                // Odd frames are the defective one: its third piece fails the tool, and with the
                // first (its area off) it is NG at x 50 and 250.
                Assert.All(verdicts, x => Assert.Equal(x.Key.Frame % 2 == 1 && x.Key.Piece == 2, x.Value));
                var marks = MarkUtility.Instance.MarkDisplay.ToArray();
                Assert.NotEmpty(marks);
                Assert.All(marks, m => Assert.Equal(m.Key % 2 == 1 ? new[] { 50, 250 } : new int[0], m.Value.Where(p => p.IsNg).Select(p => p.CenterX).OrderBy(x => x)));
                var buffer = new float[(int)Var(card, "TailPos")];
                ZMCAux.ZAux_Direct_GetUserArray(card, "NgImageIndexBuff", 0, buffer.Length, buffer);
                // The card's NG buffer: the NG frames, those not yet disposed from HeadPos on.
                Assert.All(buffer, i => Assert.Equal(1, i % 2));
                Assert.Equal(marks.Select(m => m.Key).Where(k => k % 2 == 1).OrderBy(k => k), buffer.Skip((int)Var(card, "HeadPos")).Select(i => (long)i));
                // Two NG pieces peeled in each NG frame at the disposal point.
                Assert.True(DeviceManager.Instance.GetInkjetTimes() >= peeled + 4);
            });
        }

        /// <summary>
        /// Only the measuring tools of a flow must share one reference image: a mathematical
        /// operation first in the flow, with another one, does not hold the start.
        /// </summary>
        [Fact]
        public void AMathematicalOperationFirstInTheFlowDoesNotHoldTheStart()
        {
            RunMachine((main, card) =>
            {
                var messages = AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick(), DialogResult.Yes);
                Assert.True(MainDetectMgr.IsStarted, string.Join("; ", messages));
                AnswerMessageBoxes(() => Item(main, "biStopDetection").PerformClick(), DialogResult.Yes);
            }, () =>
            {
                var project = ProjectManager.CurrentProject;
                var flow = project.GetImageProcessFlow(0);
                var width = flow.AlgorithmTools.Values.Single();
                var math = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("MathematicalOperationTool");
                math.Id = flow.GetNextAlgorithmToolId();
                math.DetectionReferenceImageCode = "other";
                ((IMathematicalOperationTool)math).Script = "1";
                flow.RemoveAlgorithmTool(width.Id);
                flow.AddOrUpdateAlgorithmTool(math);
                flow.AddOrUpdateAlgorithmTool(width);
                Assert.True(ProjectManager.Update(project));
            });
        }

        /// <summary>
        /// Started offline and switched online by a double click on 离线模式 (Yes), a run stopped
        /// leaves the machine online: the next start is offered.
        /// </summary>
        [Fact]
        public void ARunStoppedAfterSwitchingOnlineLeavesTheMachineOnline()
        {
            RunMachine((main, card) =>
            {
                var offline = Find<DevExpress.XtraBars.Ribbon.RibbonStatusBar>(main, "ribbonStatusBar").Controls.OfType<StatusStrip>().Single()
                    .Items.Cast<ToolStripItem>().Single(x => ((BarItemLink)x.Tag).Item.Name == "barOfflineMode");
                AnswerMessageBoxes(() => typeof(ToolStripItem).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(offline, new object[] { EventArgs.Empty }), DialogResult.Yes);
                AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick(), DialogResult.Yes);
                SupervisionTests.Until(() => MainDetectMgr.YieldStatistics.Total > 0, 30000);
                AnswerMessageBoxes(() => Item(main, "biStopDetection").PerformClick(), DialogResult.Yes);
                Assert.False(SettingManager.DeviceSetting.IsOffline);
                Assert.True(Item(main, "biStartDetection").Enabled);
            }, () => SettingManager.DeviceSetting.IsOffline = true);
        }

        [Fact]
        public void ARunWithoutMarksDisposesNothing()
        {
            RunMachine((main, card) =>
            {
                int peeled = DeviceManager.Instance.GetInkjetTimes();
                Run(main, card, "pmbiDetectionWithoutMark");
                Assert.True(MainDetectMgr.YieldStatistics.NgCount > 0);
                Assert.Equal(peeled, DeviceManager.Instance.GetInkjetTimes());
            });
        }

        /// <summary>
        /// The verdict of each piece judged while the action runs, by the piece's frame (trigger
        /// sequence) and its place in the frame.
        /// </summary>
        private static ConcurrentDictionary<(int Frame, int Piece), bool> Verdicts(Action action)
        {
            var verdicts = new ConcurrentDictionary<(int, int), bool>();
            var subscribes = new List<EventSubscribeResponse>();
            EventNotificationCenter.Subcribe<ObjectDetectionEventNotificationData>(e =>
            {
                var tags = MainDetectMgr.GetProjectDetection(e.Sequence)?.DetectionResult.Values.First().Images[0].BitmapImage?.Tag?.ToString().Split(DeviceManager.Instance.ImageTagSeparator);
                if (e.EventType == ObjectDetectionEventNotificationType.ImageProcess && tags != null) verdicts[(int.Parse(tags[0]), int.Parse(tags[1]))] = e.IsNg;
            }, ref subscribes);
            try
            {
                action();
            }
            finally
            {
                EventNotificationCenter.UnSubscribe(subscribes.ToArray());
            }
            return verdicts;
        }

        [Fact]
        public void ALocalImageReplayJudgesTheFramesOfAFolderOfflineThenRestoresTheCameras()
        {
            RunMachine((main, card) =>
            {
                var camera = ProjectManager.CurrentProject.GetImageProcessFlow(0).Camera;
                var replay = Path.Combine(FileDirectory.DataFolder, "Replay");
                TempDataFolder.CopyDirectory(((LocalFileCamera)camera).BaseDir, Path.Combine(replay, "CCD0"));
                var verdicts = Verdicts(() =>
                {
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            var form = Application.OpenForms.OfType<FrmDetectLocalImage>().FirstOrDefault(x => x.Visible);
                            if (form == null) return;
                            timer.Stop();
                            form.DetectPath = replay;
                            form.Interval = 100;
                            Find<SimpleButton>(form, "btnOK").PerformClick();
                        };
                        timer.Start();
                        Item(main, "btnDetectLocalImage").PerformClick();
                    }
                    SupervisionTests.Until(() => MainDetectMgr.IsStarted);
                    SupervisionTests.Until(() => !MainDetectMgr.IsStarted, 30000);
                });
                // The defective frame, then the other: only the narrow third piece fails the tool.
                Assert.Equal(new[] { (0, 2) }, verdicts.Where(x => x.Value).Select(x => x.Key).ToArray());
                Assert.Equal(8, verdicts.Count);
                SupervisionTests.Until(() => !SettingManager.DeviceSetting.IsOffline);
                Assert.Same(camera, ProjectManager.CurrentProject.GetImageProcessFlow(0).Camera);
            });
        }

        [Fact]
        public void AnEmergencyStopDuringARunStopsItAndHaltsTheBelt()
        {
            RunMachine((main, card) =>
            {
                AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick(), DialogResult.Yes);
                Assert.True(MainDetectMgr.IsStarted);
                SupervisionTests.Until(() => MainDetectMgr.YieldStatistics.Total > 0, 30000);
                var messages = AnswerMessageBoxes(() =>
                {
                    ZMCAux.TestSetInput(card, OnlineMachine.EmergencyStop, 0);
                    SupervisionTests.Until(() => !MainDetectMgr.IsStarted);
                }, DialogResult.Yes);
                Assert.Equal("紧急停止异常", Item(main, "bsiDeviceError").Caption);
                float belt = 0, held = 0;
                ZMCAux.ZAux_Direct_GetDpos(card, (int)AxisType.Move, ref belt);
                System.Threading.Thread.Sleep(200);
                ZMCAux.ZAux_Direct_GetDpos(card, (int)AxisType.Move, ref held);
                Assert.Equal(belt, held);
                // The NG pieces between the camera and the disposal point are left to the user.
                Assert.Contains(messages, x => x.StartsWith("检测停止，相机镜头到白板中间还有"));
            });
        }

        [Fact]
        public void AnAutoPauseEveryNPiecesHoldsTheRunWithItsReasonUntilTheGreenButton()
        {
            RunMachine((main, card) =>
            {
                AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick(), DialogResult.Yes);
                Assert.True(MainDetectMgr.IsStarted);
                FrmDetectionAutoPauseInfo pause = null;
                SupervisionTests.Until(() => (pause = Application.OpenForms.OfType<FrmDetectionAutoPauseInfo>().FirstOrDefault(x => x.Visible)) != null, 30000);
                Assert.Equal("物料检测数量达到预设值后自动暂停：8", Find<LabelControl>(pause, "lblMessage").Text);
                Assert.Equal(DeviceManager.DeviceState.Paused, DeviceManager.Instance.GetDeviceState());
                DeviceManager.Instance.SetOutput(SettingManager.DeviceSetting.OutPort4GreenLightButton, true);
                SupervisionTests.Until(() => !pause.Visible && DeviceManager.Instance.GetDeviceState() == DeviceManager.DeviceState.Running);
                AnswerMessageBoxes(() => Item(main, "biStopDetection").PerformClick(), DialogResult.Yes);
            }, () => SettingManager.ProjectSetting.Number4PausingDetection = 8);
        }

        /// <summary>
        /// The yield below the limit set in the device settings pauses the run with its message; the
        /// window checks it at the earliest 60 s after the green button, which the start lights (so ~70 s).
        /// </summary>
        [Fact]
        public void AYieldBelowTheLimitPausesTheRunWithItsMessage()
        {
            RunMachine((main, card) =>
            {
                AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick(), DialogResult.Yes);
                Assert.True(MainDetectMgr.IsStarted);
                FrmDetectionAutoPauseInfo pause = null;
                SupervisionTests.Until(() => (pause = Application.OpenForms.OfType<FrmDetectionAutoPauseInfo>().FirstOrDefault(x => x.Visible)) != null, 90000);
                var message = Find<LabelControl>(pause, "lblMessage").Text;
                Assert.StartsWith("当前良率 ", message);
                Assert.EndsWith(string.Format(" < 最低良率 {0:P1}", 0.98f), message);
                Assert.Equal(DeviceManager.DeviceState.Paused, DeviceManager.Instance.GetDeviceState());
                AnswerMessageBoxes(() => Item(main, "biStopDetection").PerformClick(), DialogResult.Yes);
            }, () =>
            {
                using (var form = new FrmDeviceSetting())
                {
                    form.Show();
                    Find<CheckEdit>(form, "ckbEnableMonitoringYieldRate").Checked = true;
                    Find<SpinEdit>(form, "seYieldRateLowerLimit").Value = 0.98m;
                    Click(form, "btnOk");
                }
            });
        }

        /// <summary>
        /// With upload on, a run started and stopped from the window reaches the data-center
        /// stand-in (stubs/DataCenter, on a free loopback port) with its lot and files, and is marked
        /// synced.
        /// </summary>
        [Fact]
        public void AFinishedRunReachesTheDataCenterWithItsFilesAndIsMarkedSynced()
        {
            Process server = null;
            string received = null;
            try
            {
                RunMachine((main, card) =>
                {
                    try
                    {
                        ((BarEditItem)Item(main, "beiBarCode")).EditValue = "48926725";
                        Run(main, card, "biStartDetection");
                        var center = DataCenter.Instance;
                        SupervisionTests.Until(() => center.GetUnsyncInspectionRecord() == null && center.GetUnsyncFileRecords(10).Count == 0 && Directory.Exists(Path.Combine(received, "files")), 60000);
                        var record = Directory.GetFiles(Path.Combine(received, "records")).Select(f => JObject.Parse(File.ReadAllText(f))).Single();
                        Assert.Equal("Run", (string)record["Project"]);
                        Assert.Equal("48926725", (string)record["LotNo"]);
                        Assert.True((bool)record["StopNormally"]);
                        Assert.Equal(MainDetectMgr.YieldStatistics.Total, (int)record["TotalCount"]);
                        // The run's NG images.
                        Assert.NotEmpty(Directory.GetFiles(Path.Combine(received, "files"), "*-Raw.jpg", SearchOption.AllDirectories));
                    }
                    finally
                    {
                        // As Program does after the window's message loop.
                        DataCenter.Instance.Stop();
                    }
                }, () =>
                {
                    received = Path.Combine(FileDirectory.DataFolder, "DataCenterServer");
                    server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(TestPaths.Root, "stubs", "DataCenter", "data_center.py")}\" \"{received}\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
                    var upload = SettingManager.DeviceSetting.DataCenterUploadSetting;
                    upload.EnableUpload = true;
                    upload.Server = "http://" + server.StandardOutput.ReadLine().Split(' ')[2] + "/";
                    upload.RecordSyncIntervalInSecond = 1;
                });
            }
            finally
            {
                if (server != null && !server.HasExited) server.Kill();
            }
        }

        /// <summary>
        /// A machine whose lot code is verified and scanned (the barcode setting names a
        /// scanner): the start waits for a scan, typed into the window as the scanner does.
        /// </summary>
        [Fact]
        public void AStartWaitsForTheScannedLotCodeAndRunsWithIt()
        {
            RunMachine((main, card) =>
            {
                var scan = Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(1000);
                    Process.Start(new ProcessStartInfo("xdotool", $"search --name \" - Run$\" windowfocus --sync type --delay 20 LOT42") { UseShellExecute = false }).WaitForExit();
                    Process.Start(new ProcessStartInfo("xdotool", "key Return") { UseShellExecute = false }).WaitForExit();
                });
                // In the program's message loop, as the wait pumps the window's keys only there.
                List<string> messages = null;
                RunLoop(() => messages = AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick(), DialogResult.Yes));
                scan.Wait();
                Assert.True(MainDetectMgr.IsStarted, string.Join("; ", messages));
                Assert.Equal("LOT42", ((BarEditItem)Item(main, "beiBarCode")).EditValue);
                AnswerMessageBoxes(() => Item(main, "biStopDetection").PerformClick(), DialogResult.Yes);
            }, () =>
            {
                var barCode = AppSetting.Instance.BarCodeSetting;
                barCode.NeedToVerifyLotBarCode = true;
                barCode.Enable2KeyInBarCode = false;
                barCode.Timeout4DetectionInMs = 20000;
                barCode.Scanner.Product = "Scanner";
                AppSetting.Save();
            });
        }

        /// <summary>
        /// A run's start stops the scan events: another project's name scanned during the run opens
        /// nothing and leaves the lot box as it was.
        /// </summary>
        [Fact]
        public void AScanDuringARunOpensNoProject()
        {
            RunMachine((main, card) =>
            {
                AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick(), DialogResult.Yes);
                Assert.True(MainDetectMgr.IsStarted);
                AnswerMessageBoxes(() =>
                {
                    BarCodeManager.Instance.Receive("Other");
                    SupervisionTests.Until(() => MainDetectMgr.YieldStatistics.Total > 0, 30000);
                });
                Assert.Equal("Run", ProjectManager.CurrentProject.Name);
                Assert.True(MainDetectMgr.IsStarted);
                Assert.Equal(string.Empty, ((BarEditItem)Item(main, "beiBarCode")).EditValue);
                AnswerMessageBoxes(() => Item(main, "biStopDetection").PerformClick(), DialogResult.Yes);
            }, () =>
            {
                TempDataFolder.AddProject("Other");
                ProjectManager.Load("Run", true);
            });
        }

        /// <summary>
        /// Runs the action in a message loop of its own (Application.MessageLoop), as the program runs.
        /// </summary>
        private static void RunLoop(Action action)
        {
            using (var loop = new ApplicationContext())
            using (var timer = new Timer { Interval = 10 })
            {
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    action();
                    loop.ExitThread();
                };
                timer.Start();
                Application.Run(loop);
            }
        }
    }
}
