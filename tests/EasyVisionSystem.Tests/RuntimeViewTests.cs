/*
 * Drives the runtime views and the detection dialogs through the calls the main window makes.
 * Flows get local file cameras that play bar images, and WidthTool adds a two-line distance tool
 * whose pass range decides OK or NG. MainDetectMgr runs the detection on its own threads. Until
 * pumps the message loop while the views update, and the tests call UpdateStatistics themselves
 * where the main window's timer would. The customer view test also runs DeviceManager on an online
 * machine card, which it closes at the end. Every start is paired with a stop in a finally block,
 * so threads and the card do not outlive a failed test.
 */
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Customization;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.UserControls;
using SysaLix.PluginCore.Plugin;
using SysaLix.ZMotion;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The runtime views and the detection dialogs, driven through the calls the main window makes.
    /// </summary>
    public class RuntimeViewTests
    {
        public RuntimeViewTests()
        {
            // xUnit makes a new instance for each test, so the plugins are started before any view
            // or tool is built.
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// As FrmMain.InitComponent: the customer CustomerCode names, the runtime view its
        /// RuntimeViewName names.
        /// </summary>
        private static RuntimeView CreateRuntimeView()
        {
            // Both types are looked up by name in the view's assembly, so CustomerCode must name a
            // class in the Customization namespace.
            var assembly = typeof(RuntimeView).Assembly;
            string code = SettingManager.DeviceSetting.CustomerCode;
            // A blank or whitespace code gives the base Customer; any other code is created by
            // reflection from its full type name.
            DeviceManager.Instance.Customer = string.IsNullOrWhiteSpace(code) ? new Customer() : (Customer)Activator.CreateInstance(assembly.GetType("SysaLix.GeneralDieCuttingInspectionSystem.Customization." + code));
            // The customer then picks the view class through RuntimeViewName, and it is created in
            // the same way.
            return (RuntimeView)Activator.CreateInstance(assembly.GetType("SysaLix.GeneralDieCuttingInspectionSystem.UserControls." + DeviceManager.Instance.Customer.RuntimeViewName));
        }

        /// <summary>
        /// Polls the condition until it holds or the timeout passes, 30 seconds by default.
        /// </summary>
        private static void Until(Func<bool> condition, int timeoutMs = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < end)
            {
                // Pumps the message loop so updates the detection threads post to the view are
                // applied between polls.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // One last pump and check after the loop, so a timeout fails the assertion on the
            // latest state.
            Application.DoEvents();
            Assert.True(condition());
        }

        /// <summary>
        /// 008's two-line distance across a piece: one grasp on its left edge, one on its right.
        /// </summary>
        private static IAlgorithmTool WidthTool(ImageProcessFlowConfig flow, (float x, float width) left, (float x, float width) right, float y, float height, double low, double high)
        {
            // The tool is made by the algorithm factory from the plugins, looked up by its
            // registered name.
            var tool = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("Distance4Line2LineSpecial");
            // Its id and display sequence come from the flow, so they do not clash with the flow's
            // other tools.
            tool.Id = flow.GetNextAlgorithmToolId();
            tool.Name = "宽度";
            tool.DisplaySequence = flow.GetNextAlgorithmToolSequence();
            tool.InputProperties["DistanceType"].Value = 1;
            foreach (var (index, line) in new[] { (0, left), (1, right) })
            {
                // Canvas tools 0 and 1 are the two grasps. Each gets its own x and width but the
                // same y and height, and no angle.
                var roi = ((ICanvasToolRequired)tool).CanvasTools[index].RoiData;
                roi.Location = new PointF(line.x, y);
                roi.Angle = 0;
                roi.Width = line.width;
                roi.Height = height;
            }
            // A Distance outside low to high makes the tool, and so the piece on that flow, NG.
            tool.OutputProperties["Distance"].LowerLimit = low;
            tool.OutputProperties["Distance"].HighLimit = high;
            return tool;
        }

        /// <summary>
        /// A 60 x 20 image, white from column 10 to 10 + width - 1 and black elsewhere; width 25
        /// covers columns 10 to 34.
        /// </summary>
        private static Bitmap Bar(int width) => Images.Gray(60, 20, (x, y) => x >= 10 && x < 10 + width ? 255 : 0);

        [Fact]
        public void BaseViewShowsEachFlowsLatestImageWithOkNgAndTheRunsStatistics()
        {
            using (var data = new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("Run");
                // Bars 10 pixels from the left; flow 0 sees widths 25 35 22 25, flow 1 25 25 25 15;
                // 20..30 passes: pieces 2 and 4 are NG, the last one on flow 1 only.
                var widths = new[] { new[] { 25, 35, 22, 25 }, new[] { 25, 25, 25, 15 } };
                foreach (var flow in project.ImageProcessFlows)
                {
                    // Every flow's camera is cleared, so only the two flows given a camera below
                    // take part in the run.
                    flow.Camera = null;
                }
                for (int ccd = 0; ccd < 2; ccd++)
                {
                    var dir = Path.Combine(data.Dir, "images", "CCD" + ccd);
                    Directory.CreateDirectory(dir);
                    for (int i = 0; i < 4; i++)
                    {
                        // Four frames per camera, 0.bmp to 3.bmp, one for each piece.
                        using (var bmp = Bar(widths[ccd][i])) bmp.Save(Path.Combine(dir, $"{i}.bmp"), ImageFormat.Bmp);
                    }
                    var flow = project.GetImageProcessFlow(ccd);
                    flow.Camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), "TrivalId-00" + (ccd + 1), dir);
                    // The software trigger lets AutoRunDetect start each grab.
                    flow.Camera.SetTriggerSource("Software");
                    flow.DetectThreadCount = 2;
                    // Grasps at x 10 and x 39, 16 rows from y 10, with a pass range of 20 to 30:
                    // the 35 and 15 bars fail, 22 and 25 pass.
                    flow.AddOrUpdateAlgorithmTool(WidthTool(flow, (10, 16), (39, 38), 10, 16, 20, 30));
                }

                using (var form = new Form { Size = new Size(1100, 700) })
                {
                    var view = CreateRuntimeView();
                    // The new machine has no customer code, so the base view is made.
                    Assert.IsType<RuntimeViewBase>(view);
                    view.Dock = DockStyle.Fill;
                    form.Controls.Add(view);
                    form.Show();
                    // BeforeDetectionStart: the flows with tools get their tabs.
                    view.SetTabPageVisible(project.ImageProcessFlows.Where(x => x.AlgorithmTools.Count > 0).Select(x => x.Index).ToArray());
                    view.Clear();
                    // Detection results left over from an earlier run are cleared before Start.
                    MainDetectMgr.ClearDetectionFinished(true);
                    Assert.True(MainDetectMgr.Start());
                    try
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            // Four triggers, so four pieces on each flow.
                            MainDetectMgr.AutoRunDetect(false, 0);
                        }
                        // Waits until both flows have shown piece 4, their last, before the run is
                        // stopped.
                        Until(() => Find<Label>(view, "lblResultCCD0").Text.StartsWith("序号 4") && Find<Label>(view, "lblResultCCD1").Text.StartsWith("序号 4"));
                    }
                    finally
                    {
                        // Stops the detection threads even when the wait timed out.
                        MainDetectMgr.Stop();
                    }
                    // tmrRefreshStatistics_Tick
                    view.UpdateStatistics(MainDetectMgr.YieldStatistics, MainDetectMgr.Images2Detect, true);

                    Assert.Equal(new[] { "背光检测", "同轴检测" }, Find<TabControl>(view, "tabControl").TabPages.Cast<TabPage>().Select(x => x.Text));
                    Assert.Equal("序号 4：OK", Find<Label>(view, "lblResultCCD0").Text);
                    Assert.Equal("序号 4：NG", Find<Label>(view, "lblResultCCD1").Text);
                    // The last piece's bars: 25 pixels wide on flow 0, 15 on flow 1.
                    var image0 = Find<CanvasPanel>(view, "canvasPanelCCD0").Canvas.Image;
                    var image1 = Find<CanvasPanel>(view, "canvasPanelCCD1").Canvas.Image;
                    Assert.Equal(new Size(60, 20), image0.Size);
                    // Column 28 is inside flow 0's 25 wide bar (10 to 34) and so bright, but
                    // outside flow 1's 15 wide bar (10 to 24) and so dark.
                    Assert.True(image0.GetPixel(28, 6).GetBrightness() > 0.9);
                    Assert.True(image1.GetPixel(28, 6).GetBrightness() < 0.1);

                    // Four pieces, two NG (piece 2 on flow 0, piece 4 on flow 1): the yield is 2 /
                    // 4 = 0.5, formatted as P2 in the current culture.
                    Assert.Equal("总数：4", Find<Label>(view, "lblTotal").Text);
                    Assert.Equal("NG：2", Find<Label>(view, "lblNg").Text);
                    Assert.Equal($"良率：{0.5:P2}", Find<Label>(view, "lblYield").Text);
                    var toolNg = Find<ListView>(view, "lvwToolNg").Items.Cast<ListViewItem>().Select(x => string.Join(",", x.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                    // Each row lists flow, tool, NG count and total: each flow's width tool failed
                    // once in four.
                    Assert.Equal(new[] { "背光检测,宽度,1,4", "同轴检测,宽度,1,4" }, toolNg);

                    // AfterDetectionStart of the next run, when the statistics reset with each start.
                    view.ResetStatisticsInfo();
                    Assert.Equal("总数：0", Find<Label>(view, "lblTotal").Text);
                    Assert.Equal("0", Find<ListView>(view, "lvwToolNg").Items[0].SubItems[2].Text);
                    view.Clear();
                    Assert.Null(Find<CanvasPanel>(view, "canvasPanelCCD0").Canvas.Image);
                }
            }
        }


        [Fact]
        public void GarnedorViewListsTheNgPieceAwaitingConfirmationAndItsConfirmationLetsTheDisposalGoOn()
        {
            using (var data = new TempDataFolder())
            {
                // The small machine of DeviceManager's run, online on the card stand-in.
                var card = OnlineMachine.Create("Garnedor");
                // Saved before CreateRuntimeView, so the reflection in it builds this customer's
                // Customer and view.
                SettingManager.DeviceSetting.CustomerCode = "CustomerGARNEDOR";
                SettingManager.SaveDeviceSetting();
                var setting = OnlineMachine.RunProject();
                // With this on, an NG piece is held at the disposal point until someone confirms
                // it.
                setting.NgDisposalNeedManualConfirmation = true;
                SettingManager.SaveProjectSetting();

                // A concurrent queue, so the disposal handler and the test's polling can touch it
                // from different threads.
                var peeled = new ConcurrentQueue<long>();
                var subscribes = new List<EventSubscribeResponse>();
                EventNotificationCenter.Subcribe<NgDisposingEvent>(e =>
                {
                    // Only the end of a disposal counts, and it is recorded by piece sequence.
                    if (e.Type == NgDiposalEventType.EndDisposal) peeled.Enqueue(e.Sequence);
                }, ref subscribes);
                using (var form = new Form { Size = new Size(1200, 800) })
                using (var warning = new FrmWarningInfo())
                {
                    // FrmMain.OnWarningInfoHandler
                    EventNotificationCenter.Subcribe<WarningInfo>(e =>
                    {
                        warning.SetMessage(e);
                        // Shows or hides the warning form as each published WarningInfo says.
                        if (e.Visiable) warning.Show(); else warning.Hide();
                    }, ref subscribes);
                    var shown = new List<bool>();
                    // Records each visibility change, so the order of showing and hiding can be
                    // checked.
                    warning.VisibleChanged += (s, e) => shown.Add(warning.Visible);

                    var view = CreateRuntimeView();
                    Assert.IsType<RuntimeView4GARNEDOR>(view);
                    view.Dock = DockStyle.Fill;
                    form.Controls.Add(view);
                    form.Show();
                    // Turns on the confirmation panel the customer's view holds.
                    view.EnableNgConfirmation(setting.NgDisposalNeedManualConfirmation);
                    // A lot barcode read as beiBarCode_EditValueChanged reads it.
                    EventNotificationCenter.Publish(new LotNoChanged { LotNo = DeviceManager.Instance.Customer.GetLotNoFromInput("20240511-103-GB,QE1183371417,48926725") });
                    var control = view.GetNgConfirmationControl();
                    try
                    {
                        // Order of the start: clear old results, set the belt speed and the
                        // marking, load the config, rectify and calibrate, init the device, then
                        // start detection before the device.
                        MainDetectMgr.ClearDetectionFinished(true);
                        DeviceManager.Instance.SetConveyBeltSpeed(10, setting.ConveyBeltHighSpeed);
                        DeviceManager.Instance.MarkTimes = -1;
                        DeviceManager.Instance.MarkType = DetectionType4Mark.NormalMark;
                        DeviceManager.Instance.LoadConfig();
                        Assert.True(DeviceManager.Instance.InitRectifyAndCalibration());
                        Assert.True(DeviceManager.Instance.Init(false));
                        view.SetTabPageVisible(new[] { 0 });
                        view.Clear();
                        Assert.True(MainDetectMgr.Start());
                        Assert.True(DeviceManager.Instance.Start().Success);

                        // The long piece has come to the disposal point: the warning is up and the
                        // piece is listed (tmrRefreshStatistics_Tick).
                        Until(() => warning.Visible);
                        Assert.Equal("剥料下方NG物料还未人工确认", Find<Control>(warning, "lblMessage").Text);
                        Assert.Equal("请人工复判", Find<Control>(warning, "lblTip").Text);
                        // The piece has not been disposed yet; it is waiting for the confirmation.
                        Assert.Empty(peeled);
                        // The list of pieces is refreshed only by UpdateStatistics, which the main
                        // window's timer would call.
                        view.UpdateStatistics(MainDetectMgr.YieldStatistics, MainDetectMgr.Images2Detect, true);
                        var list = Find<ListBox>(control, "lstWorkpieces");
                        Assert.NotEmpty(list.Items);
                        // The earliest sequence awaiting confirmation is the one the list selects.
                        var first = DeviceManager.Instance.Workpieces2Confirmation.Keys.Min();
                        Assert.Equal($"序号 {first}", list.SelectedItem);
                        Assert.Contains(Find<DataGridView>(control, "grdNgCheck").Rows.Cast<DataGridViewRow>(), x => ((NgCheckData)x.DataBoundItem).Name == "宽度");
                        Assert.NotNull(Find<PictureBox>(control, "picCCD0").Image);

                        // Confirms the piece as NG; its disposal then ends, which adds its
                        // sequence to the queue.
                        Click(control, "btnNg");
                        Until(() => peeled.Contains(first));
                        // The warning was shown once and then hidden once the piece was confirmed.
                        Assert.Equal(new[] { true, false }, shown.Take(2));
                        Assert.False(DeviceManager.Instance.Workpieces2Confirmation.ContainsKey(first));
                        view.UpdateStatistics(MainDetectMgr.YieldStatistics, MainDetectMgr.Images2Detect, true);
                        // It takes another refresh for the confirmed piece to leave the list.
                        Assert.DoesNotContain($"序号 {first}", list.Items.Cast<string>());
                        Assert.Equal("批号：48926725", Find<Label>(view, "lblLotNo").Text);
                        Assert.Equal("区域：20240511", Find<Label>(view, "lblFactoryArea").Text);
                    }
                    finally
                    {
                        // Unsubscribes first so no handler touches a disposed form, then stops the
                        // device and detection, then closes the card.
                        EventNotificationCenter.UnSubscribe(subscribes.ToArray());
                        DeviceManager.Instance.Stop();
                        MainDetectMgr.Stop(false);
                        ZMCAux.ZAux_Close(card);
                    }
                }
            }
        }

        [Fact]
        public void DetectLocalImageGivesTheFlowsFoldersAndRefusesAFlowWithoutImages()
        {
            using (var data = new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("Local");
                foreach (var ccd in new[] { 0, 2 })
                {
                    var flow = project.GetImageProcessFlow(ccd);
                    flow.AddOrUpdateAlgorithmTool(WidthTool(flow, (10, 16), (39, 38), 10, 16, 20, 30));
                }
                // Saved raw images: one folder per camera, the cutting images beside them.
                var raw = Path.Combine(data.Dir, "20250101-RawImages");
                // Image counts per folder: 3 and 2 for the flows with tools, 1 for CCD1 and 9 for
                // the SubImage folder.
                var counts = new Dictionary<string, int> { ["CCD0-背光检测"] = 3, ["CCD0-背光检测-SubImage"] = 9, ["CCD1-同轴检测"] = 1, ["CCD2-面光检测1"] = 2 };
                foreach (var folder in counts)
                {
                    Directory.CreateDirectory(Path.Combine(raw, folder.Key));
                    for (int i = 0; i < folder.Value; i++)
                    {
                        using (var bmp = Bar(20)) bmp.Save(Path.Combine(raw, folder.Key, $"{i}.bmp"), ImageFormat.Bmp);
                    }
                }
                // A text file in CCD2's folder, which must not count as an image.
                File.WriteAllText(Path.Combine(raw, "CCD2-面光检测1", "说明.txt"), "");

                using (var form = new FrmDetectLocalImage())
                {
                    // As btnDetectLocalImage_ItemClick: the last path and interval.
                    form.Interval = 200;
                    form.DetectPath = raw;
                    form.Show();
                    Assert.Empty(AnswerMessageBoxes(() => Click(form, "btnOK")));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal(raw, form.DetectPath);
                    Assert.Equal(200, form.Interval);
                    // Each flow gets the folder named after its CCD. The SubImage folder is not
                    // taken for a flow, and flow 3 has no folder, so it stays null.
                    Assert.Equal(Path.Combine(raw, "CCD0-背光检测"), form.Dirs[0]);
                    Assert.Equal(Path.Combine(raw, "CCD1-同轴检测"), form.Dirs[1]);
                    Assert.Equal(Path.Combine(raw, "CCD2-面光检测1"), form.Dirs[2]);
                    Assert.Null(form.Dirs[3]);
                    // Only flows 0 and 2 were given tools.
                    Assert.Equal(new[] { true, false, true, false, false, false }, form.HasAlgorithms);
                    // The least image count over the flows with tools: CCD0 has 3 and CCD2 has 2
                    // (the text file is not counted), so 2; the SubImage folder's 9 plays no part.
                    Assert.Equal(2, form.MinImageNumber);
                }

                // CCD2's folder is left with only the text file, so a flow with tools has no
                // images.
                foreach (var file in Directory.GetFiles(Path.Combine(raw, "CCD2-面光检测1"), "*.bmp"))
                {
                    File.Delete(file);
                }
                using (var form = new FrmDetectLocalImage())
                {
                    form.DetectPath = raw;
                    form.Show();
                    // OK refuses: one box names the folder and the CCD, and the dialog result is
                    // not OK.
                    var messages = AnswerMessageBoxes(() => Click(form, "btnOK"));
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    Assert.Equal(new[] { $"{Path.Combine(raw, "CCD2-面光检测1")} 中没有 CCD2（面光检测1）的图像" }, messages);
                }
            }
        }
    }
}
