/*
 * Runs a whole detection on two flows whose cameras replay drawn bar images from folders, then
 * checks what the engine produced: per-piece verdicts, tool and flow statistics, start and
 * per-piece events, the CSV, the saved NG images and the lines sent to a PLC. SetUpProject builds
 * the project on disk. Detect starts MainDetectMgr, triggers four pieces, waits until they are
 * counted and the image queue is empty, then hands a Run to the check. Handlers on the static
 * MainDetectMgr, ImageSaveQueue and EventNotificationCenter are attached for each run and always
 * detached in finally.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using SysaLix.Tests;

namespace SysaLix.EVSLib.Tests
{
    /// <summary>
    /// Keeps the title of each message it is shown; Show locks the list so that calls from more
    /// than one thread cannot corrupt it.
    /// </summary>
    internal class MessageRecorder : IMessageProvider
    {
        public readonly List<string> Messages = new List<string>();
        public MessageMode Mode => MessageMode.MessageBox | MessageMode.RuntimeState;
        public void Show(MessageEventArgs message) { lock (Messages) Messages.Add(message.Title); }
        public void Dispose() { }
    }

    public class EngineTests
    {
        /// <summary>
        /// Draws a 60 by 20 black image with a full-height white bar from x = 10 to 10 + width, so
        /// the left edge is always at 10 and the right edge moves with width: width 35 puts it at
        /// 45.
        /// </summary>
        private static Bitmap Bar(int width)
        {
            var bmp = new Bitmap(60, 20, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.White, 10, 0, width, 20);
            }
            return bmp;
        }

        /// <summary>
        /// Sets the line-grasp ROI of the given canvas tool: level, 16 pixels high around row 10 of
        /// the 20-pixel image, with x and width chosen by the caller.
        /// </summary>
        private static void Line(IAlgorithmTool tool, int index, float x, float width)
        {
            var roi = ((ICanvasToolRequired)tool).CanvasTools[index].RoiData;
            roi.Location = new PointF(x, 10);
            roi.Angle = 0;
            roi.Width = width;
            roi.Height = 16;
        }

        /// <summary>
        /// 008's two-line distance: one grasp on the bar's left edge (x = 10), one on its right
        /// edge (x = 25 to 45), the perpendicular distance judged against the limits.
        /// </summary>
        private static IAlgorithmTool Tool(ImageProcessFlowConfig flow, double low, double high)
        {
            PluginStartup.EnsureStarted();
            // The tool comes from the algorithm factory by its registered name, so the plug-ins
            // must be started first.
            var tool = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("Distance4Line2LineSpecial");
            Assert.NotNull(tool);
            // Ids and display order come from the flow; the checks rely on the first tool of flow
            // 0 being 101, and on flow 1's tools being 201 and 202.
            tool.Id = flow.GetNextAlgorithmToolId();
            tool.Name = "宽度";
            tool.DisplaySequence = flow.GetNextAlgorithmToolSequence();
            tool.InputProperties["DistanceType"].Value = 1;
            // Read as centres, these ROIs span x = 2 to 18 around the left edge, and 20 to 58
            // around every right edge the widths produce, from 25 (width 15) to 45 (width 35).
            Line(tool, 0, 10, 16);
            Line(tool, 1, 39, 38);
            tool.OutputProperties["Distance"].LowerLimit = low;
            tool.OutputProperties["Distance"].HighLimit = high;
            return tool;
        }

        /// <summary>
        /// Polls every 50 ms until the condition holds or the time runs out, then asserts it once
        /// more, so a timeout fails with the latest state instead of passing silently.
        /// </summary>
        private static void Until(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < end) Thread.Sleep(50);
            Assert.True(condition());
        }

        /// <summary>
        /// The bar widths of the four pieces as flows 0 and 1 see them; limits 20..30 make pieces 2
        /// and 4 NG.
        /// </summary>
        private static readonly int[][] Widths = { new[] { 25, 35, 22, 25 }, new[] { 25, 25, 25, 15 } };

        /// <summary>
        /// Flows 0 and 1 on image folders of the drawn bars, each with the width tool (T101, T201)
        /// on two detection threads; T202 runs only when T201 is NG, and then is NG too (limits it
        /// cannot meet). NG images are saved as PNG and both widths written to the CSV.
        /// </summary>
        private static ProjectConfig SetUpProject(string dir)
        {
            // Cameras are cleared on every flow first, so only flows 0 and 1 get one below.
            TempDataFolder.SetUpMachine();
            var project = TempDataFolder.AddProject("Engine");
            foreach (var flow in project.ImageProcessFlows)
            {
                flow.Camera = null;
            }
            for (int ccd = 0; ccd < 2; ccd++)
            {
                var images = Path.Combine(dir, "images", "CCD" + ccd);
                Directory.CreateDirectory(images);
                for (int i = 0; i < 4; i++)
                {
                    // The files 0.bmp to 3.bmp sort in piece order, so piece i of each flow sees
                    // Widths[ccd][i].
                    using (var bmp = Bar(Widths[ccd][i])) bmp.Save(Path.Combine(images, $"{i}.bmp"), ImageFormat.Bmp);
                }
                var flow = project.GetImageProcessFlow(ccd);
                // The Ids TrivalId-001 and TrivalId-002 follow the folder controller's subfolder
                // numbering, and each camera waits for a software trigger.
                flow.Camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), "TrivalId-00" + (ccd + 1), images);
                flow.Camera.SetTriggerSource("Software");
                // With two detection threads per flow, pieces may finish out of order, which is
                // why the checks sort events, CSV lines and PLC lines.
                flow.DetectThreadCount = 2;
                flow.AddOrUpdateAlgorithmTool(Tool(flow, 20, 30));
            }
            var flow1 = project.GetImageProcessFlow(1);
            // Limits of 100..200 lie above every drawn width, so this tool is NG whenever it runs.
            var onlyIfNg = Tool(flow1, 100, 200);
            onlyIfNg.ExecutionCondition = new AlgorithmToolExecutionCondition { Type = ExecutionType.All };
            // Its one condition asks for tool 201 to be not OK, so it runs only for piece 4, where
            // flow 1 measures 15.
            onlyIfNg.ExecutionCondition.Conditions.Add(new AlgorithmToolDependentItem { AlgorithmToolId = "201", ExecuteIfOk = false });
            flow1.AddOrUpdateAlgorithmTool(onlyIfNg);

            var setting = project.LoadSetting<ProjectSetting>();
            setting.SaveNGImage = true;
            setting.SaveOKImage = false;
            setting.SaveNgImageFormat = "PNG";
            project.SaveSetting(ProjectSettingType.GenernalSetting, setting);
            // Two CSV columns, titled CCD0 and CCD1, take the Distance value of tools 101 and 201
            // in Sequence order.
            project.SaveSetting(ProjectSettingType.FileOutput, new FileOutputSetting
            {
                ExecuteOutput = true,
                SettingItems =
                {
                    new FileOutputSettingItem { Title = "CCD0", PropertyName = "T101.Distance.Value", Sequence = 1 },
                    new FileOutputSettingItem { Title = "CCD1", PropertyName = "T201.Distance.Value", Sequence = 2 },
                }
            });
            return project;
        }

        /// <summary>
        /// What a run gave: the detection events, the saved image files, the start notices and the
        /// lines the PLC got.
        /// </summary>
        private sealed class Run
        {
            public ProjectConfig Project;
            public readonly ConcurrentQueue<ObjectDetectionEventNotificationData> Events = new ConcurrentQueue<ObjectDetectionEventNotificationData>();
            public readonly ConcurrentQueue<string> Saved = new ConcurrentQueue<string>();
            public readonly ConcurrentQueue<string> PlcLines = new ConcurrentQueue<string>();
            public int Started;
        }

        /// <summary>
        /// The project above, its results also sent to a PLC listening here, detected by the engine
        /// as local-image replay does: started, the four pieces triggered, stopped once all are
        /// counted and the images saved. check sees the run before its data folder goes.
        /// </summary>
        private static void Detect(Action<Run> check)
        {
            using (var data = new TempDataFolder())
            {
                var run = new Run { Project = SetUpProject(data.Dir) };
                // Port 0 lets the system pick a free loopback port, and the project's PLC setting
                // is pointed at it; Mode All sends a line for every piece.
                var plc = new TcpListener(IPAddress.Loopback, 0);
                plc.Start();
                run.Project.SaveSetting(ProjectSettingType.PLC, new PLCSetting { Port = (ushort)((IPEndPoint)plc.LocalEndpoint).Port });
                run.Project.SaveSetting(ProjectSettingType.PLCOutputSetting, new PLCOutputSetting { SettingItems = { new PLCOutputSettingItem { Mode = OutputTriggerMode.All } } });
                // Accepts the engine's one connection and collects its lines until the stream
                // closes; it is a background thread, so a run that never connects does not keep
                // the process alive.
                var plcThread = new Thread(() =>
                {
                    using (var client = plc.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null) run.PlcLines.Enqueue(line);
                    }
                }) { IsBackground = true };
                plcThread.Start();

                var subscribes = new List<EventSubscribeResponse>();
                // These publishers are static, so each handler is removed in finally; otherwise a
                // later test would keep feeding this run's queues.
                EventNotificationCenter.Subcribe<ObjectDetectionEventNotificationData>(e => run.Events.Enqueue(e), ref subscribes);
                EventHandler<string> onSaved = (s, file) => run.Saved.Enqueue(file);
                ImageSaveQueue.OnImageSaved += onSaved;
                EventHandler afterStart = (s, e) => run.Started++;
                MainDetectMgr.AfterDetectionStartHandler += afterStart;
                try
                {
                    MainDetectMgr.ClearDetectionFinished(true);
                    Assert.True(MainDetectMgr.Start());
                    for (int i = 0; i < 4; i++)
                    {
                        // Four calls make the four pieces whose sequences 1 to 4 the checks look
                        // up.
                        MainDetectMgr.AutoRunDetect(false, 0);
                    }
                    // Stopping only after all four pieces are counted, and checking only once the
                    // save queue is empty, means the files and counts are final when check runs.
                    Until(() => MainDetectMgr.YieldStatistics.Total == 4);
                    Assert.True(MainDetectMgr.Stop());
                    Until(() => ImageSaveQueue.Count == 0);
                    check(run);
                }
                finally
                {
                    if (MainDetectMgr.IsStarted) MainDetectMgr.Stop(false);
                    MainDetectMgr.AfterDetectionStartHandler -= afterStart;
                    ImageSaveQueue.OnImageSaved -= onSaved;
                    EventNotificationCenter.UnSubscribe(subscribes.ToArray());
                    plc.Stop();
                }
            }
        }

        [Fact]
        public void EachPieceIsJudgedByTheToolsOfBothFlows()
        {
            Detect(run =>
            {
                // Piece 2 is NG in flow 0 (width 35) and piece 4 in flow 1 (width 15); pieces 1
                // and 3 stay within 20..30 in both flows.
                var expectedNg = new[] { false, true, false, true };
                for (int seq = 1; seq <= 4; seq++)
                {
                    var piece = MainDetectMgr.GetProjectDetection(seq);
                    Assert.Equal(expectedNg[seq - 1], piece.IsNG);
                    Assert.Equal(new[] { 0, 1 }, piece.DetectionResult.Keys.OrderBy(x => x).ToArray());
                    // The measured distance must match the drawn width within half a pixel.
                    var width = Convert.ToDouble(piece.GetImageProcessFlowDetection(0).AlgorithmTools.Single().OutputProperties["Distance"].Value);
                    Assert.InRange(width, Widths[0][seq - 1] - 0.5, Widths[0][seq - 1] + 0.5);
                }
                Assert.Equal(4, MainDetectMgr.GetLastProjectDetection().Sequence);
            });
        }

        [Fact]
        public void AToolRunsOnlyWhenItsConditionHolds()
        {
            Detect(run =>
            {
                for (int seq = 1; seq <= 4; seq++)
                {
                    var tool202 = MainDetectMgr.GetProjectDetection(seq).GetImageProcessFlowDetection(1).AlgorithmTools.Single(x => x.Id == "202");
                    // Tool 202 finishes only where 201 was NG, which is piece 4; for the other
                    // pieces it never runs.
                    Assert.Equal(seq == 4, tool202.IsFinished);
                }
            });
        }

        [Fact]
        public void YieldAndTimesAreCountedPerToolAndFlowAndKeptWithTheProject()
        {
            Detect(run =>
            {
                Assert.Equal(4, MainDetectMgr.YieldStatistics.Total);
                Assert.Equal(2, MainDetectMgr.YieldStatistics.NgCount);
                Assert.Equal(0, MainDetectMgr.DiscardedNumber);
                // Tool 101 failed only on piece 2 and tool 201 only on piece 4; tool 202 adds no
                // NG piece, so the project count stays 2, which is also kept in the project's
                // saved setting.
                Assert.Equal(1, AlgorithmToolRuntimeUtility.Instance.GetNgCount("101"));
                Assert.Equal(1, AlgorithmToolRuntimeUtility.Instance.GetNgCount("201"));
                Assert.Equal(4, run.Project.GetImageProcessFlow(0).GetAlgorithmTool("101").YieldStatistics.Total);
                Assert.True(DetectionRuntimeUtility.Instance.MaxTime(-1) >= DetectionRuntimeUtility.Instance.MinTime(-1));
                Assert.True(DetectionRuntimeUtility.Instance.MaxImage2Process(0) >= 1);
                Assert.Equal(2, run.Project.LoadSetting<ProjectSetting>().StatisticsInfo.NgCount);
            });
        }

        [Fact]
        public void TheStartAndEachPieceAreAnnounced()
        {
            Detect(run =>
            {
                Assert.Equal(1, run.Started);
                // Detection threads may end pieces in any order, so the sequences are sorted
                // before they are compared.
                Assert.Equal(new long[] { 1, 2, 3, 4 }, run.Events.Where(x => x.EventType == ObjectDetectionEventNotificationType.ImageProcess).Select(x => x.Sequence).OrderBy(x => x).ToArray());
                Assert.Contains(run.Events, x => x.EventType == ObjectDetectionEventNotificationType.Stop);
            });
        }

        [Fact]
        public void TheOutputColumnsAreWrittenToTheCsv()
        {
            Detect(run =>
            {
                var csv = File.ReadAllLines(MainDetectMgr.GetFilePathByExpression(FileDirectory.SavedDetectResultFolder, MainDetectMgr.DataFilePathExpression));
                Assert.Equal("CCD0,CCD1", csv[0]);
                // The header comes first; the rows hold three decimals and are sorted because they
                // are written as pieces finish.
                Assert.Equal(new[] { "25.000,25.000", "35.000,25.000", "22.000,25.000", "25.000,15.000" }.OrderBy(x => x), csv.Skip(1).OrderBy(x => x));
            });
        }

        [Fact]
        public void TheNgPiecesImagesAreSaved()
        {
            Detect(run =>
            {
                var ngFolder = Path.Combine(MainDetectMgr.GetFilePathByExpression(FileDirectory.SavedImageFolder, MainDetectMgr.ImageFilePathExpression), "NG");
                var names = Directory.GetFiles(ngFolder).Select(Path.GetFileName).OrderBy(x => x).ToArray();
                // Both flows' Raw and Result images are saved for each NG piece, even for the flow
                // whose own tool was OK, such as 2-CCD1 at width 25: 2 pieces × 2 flows × 2 kinds
                // gives 8 files and 8 save events.
                Assert.Equal(new[] { "2-CCD0-0-Raw.png", "2-CCD0-0-Result.png", "2-CCD1-0-Raw.png", "2-CCD1-0-Result.png", "4-CCD0-0-Raw.png", "4-CCD0-0-Result.png", "4-CCD1-0-Raw.png", "4-CCD1-0-Result.png" }, names);
                Assert.Equal(8, run.Saved.Count);
                using (var result = new Bitmap(Path.Combine(ngFolder, "2-CCD0-0-Result.png")))
                {
                    Assert.Equal(60, result.Width);
                }
            });
        }

        [Fact]
        public void EachPiecesResultIsSentToThePlc()
        {
            Detect(run =>
            {
                // The PLC thread reads on its own, so the lines are awaited; each line holds the
                // sequence, the mode All and the piece's verdict.
                Until(() => run.PlcLines.Count == 4);
                Assert.Equal(new[] { "1,All,OK", "2,All,NG", "3,All,OK", "4,All,NG" }, run.PlcLines.OrderBy(x => x).ToArray());
            });
        }

        [Fact]
        public void AFlowWithToolsAndNoCameraIsRefusedWithItsMessage()
        {
            using (var data = new TempDataFolder())
            {
                var project = SetUpProject(data.Dir);
                var messages = new MessageRecorder();
                MessageCenter.Instance.Register(messages);
                // Flow 1 keeps its tools but loses its camera, so Start must refuse and name CCD1
                // in its message.
                project.GetImageProcessFlow(1).Camera = null;
                Assert.False(MainDetectMgr.Start());
                Assert.False(MainDetectMgr.IsStarted);
                Assert.Contains(messages.Messages, x => x.Contains("CCD1") && x.Contains("没有相机"));
            }
        }
    }
}
