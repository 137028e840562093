using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Settings;
using SysaLix.Log;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    /// <summary>
    /// The main screen of a run: one tab per image flow showing the flow's latest detection image
    /// with its results drawn and OK/NG, beside the statistics (counts, yield, NG per tool). Fed by
    /// the engine's detection notifications; the statistics by the main window's timer.
    /// </summary>
    public class RuntimeViewBase : RuntimeView
    {
        protected readonly TabControl tabControl;
        protected readonly Panel pnlStatistics;
        protected readonly FlowLayoutPanel flpCounts;
        protected readonly ListView lvwToolNg;
        private readonly Label lblTotal;
        private readonly Label lblOk;
        private readonly Label lblNg;
        private readonly Label lblYield;
        private readonly Label lblImages2Detect;
        private readonly Dictionary<int, CanvasPanel> _canvasPanels = new Dictionary<int, CanvasPanel>();
        private readonly Dictionary<int, Label> _resultLabels = new Dictionary<int, Label>();
        private readonly Dictionary<int, long> _shownSequences = new Dictionary<int, long>();
        private List<EventSubscribeResponse> _eventSubcribes = new List<EventSubscribeResponse>();

        public RuntimeViewBase()
        {
            tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            pnlStatistics = new Panel { Name = "pnlStatistics", Dock = DockStyle.Right, Width = 300 };
            flpCounts = new FlowLayoutPanel { Name = "flpCounts", Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(6) };
            lvwToolNg = new ListView { Name = "lvwToolNg", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            lvwToolNg.Columns.Add("流程", 80);
            lvwToolNg.Columns.Add("算法工具", 100);
            lvwToolNg.Columns.Add("NG数", 50);
            lvwToolNg.Columns.Add("检测数", 60);
            lblTotal = AddCount("lblTotal");
            lblOk = AddCount("lblOk");
            lblNg = AddCount("lblNg");
            lblYield = AddCount("lblYield");
            lblImages2Detect = AddCount("lblImages2Detect");
            pnlStatistics.Controls.Add(lvwToolNg);
            pnlStatistics.Controls.Add(flpCounts);
            Controls.Add(tabControl);
            Controls.Add(pnlStatistics);

            if (ProjectManager.CurrentProject != null)
            {
                AddTabPages(ProjectManager.CurrentProject.ImageProcessFlows.Select(x => x.Index).ToArray());
            }

            EventNotificationCenter.Subcribe<ObjectDetectionEventNotificationData>(OnObjectDetectionEventHandler, ref _eventSubcribes);
        }

        /// <summary>
        /// A label of the statistics column, its text "caption：value".
        /// </summary>
        protected Label AddCount(string name)
        {
            var label = new Label { Name = name, AutoSize = true, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold), Margin = new Padding(3, 4, 3, 4) };
            flpCounts.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// The tabs of the current project's flows that the detection uses, in flow order.
        /// </summary>
        public override void SetTabPageVisible(int[] ccdIndexes)
        {
            AddTabPages(ccdIndexes);
        }

        private void AddTabPages(int[] ccdIndexes)
        {
            Clear();
            // No page selected first: when the focus is on a page, Mono's form moves it on to the
            // emptied tab control, which would read its stale selected page and throw.
            tabControl.SelectedIndex = -1;
            tabControl.TabPages.Clear();
            _canvasPanels.Clear();
            _resultLabels.Clear();
            foreach (var flow in ProjectManager.CurrentProject.ImageProcessFlows.Where(x => ccdIndexes.Contains(x.Index)))
            {
                var page = new TabPage(flow.Name) { Name = "tabPageCCD" + flow.Index, Tag = flow.Index };
                var canvasPanel = new CanvasPanel { Name = "canvasPanelCCD" + flow.Index, Dock = DockStyle.Fill };
                var lblResult = new Label { Name = "lblResultCCD" + flow.Index, Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font.FontFamily, 16F, FontStyle.Bold) };
                page.Controls.Add(canvasPanel);
                page.Controls.Add(lblResult);
                tabControl.TabPages.Add(page);
                _canvasPanels[flow.Index] = canvasPanel;
                _resultLabels[flow.Index] = lblResult;
            }
        }

        /// <summary>
        /// A piece detected on every flow: each flow's image with its results drawn (drawn here on
        /// the engine's thread, shown on the view's).
        /// </summary>
        private void OnObjectDetectionEventHandler(ObjectDetectionEventNotificationData eventData)
        {
            if (eventData.EventType != ObjectDetectionEventNotificationType.ImageProcess || !IsHandleCreated)
            {
                return;
            }
            var detection = MainDetectMgr.GetProjectDetection(eventData.Sequence);
            if (detection == null)
            {
                return;
            }
            var setting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>();
            var images = new Dictionary<int, Bitmap>();
            var ngs = new Dictionary<int, bool>();
            foreach (var flow in detection.DetectionResult.Values)
            {
                var image = flow.Images.FirstOrDefault()?.BitmapImage;
                if (image == null)
                {
                    continue;
                }
                images[flow.CCDIndex] = ImageSaveQueue.RenderDetecionResult(image, flow.AlgorithmTools, setting.PenWidth, setting.FontSize, setting.DisplayResultAlgorithmIds, true, true, true, true);
                ngs[flow.CCDIndex] = flow.IsNG;
            }
            BeginInvoke(new Action(() =>
            {
                foreach (var item in images)
                {
                    ShowDetectionImage(item.Key, eventData.Sequence, item.Value, ngs[item.Key]);
                }
            }));
        }

        private void ShowDetectionImage(int ccdIndex, long sequence, Bitmap image, bool isNg)
        {
            // Pieces finish out of order on several detection threads: an older one is not shown.
            if (!_canvasPanels.TryGetValue(ccdIndex, out var canvasPanel) || (_shownSequences.TryGetValue(ccdIndex, out var shown) && shown > sequence))
            {
                image.Dispose();
                return;
            }
            _shownSequences[ccdIndex] = sequence;
            var old = canvasPanel.Canvas.Image;
            canvasPanel.Canvas.SetBackgroundImage(image);
            // Fitted again only when the image size changes, so a zoom the operator chose stays.
            if (old == null || old.Size != image.Size)
            {
                canvasPanel.Canvas.FitView();
            }
            old?.Dispose();
            _resultLabels[ccdIndex].Text = $"序号 {sequence}：{(isNg ? "NG" : "OK")}";
            _resultLabels[ccdIndex].ForeColor = isNg ? AppSetting.Instance.Color4NG : AppSetting.Instance.Color4OK;
        }

        /// <summary>
        /// Counts, yield and images waiting, and the NG count of each tool of the current project.
        /// </summary>
        public override void UpdateStatistics(Statistics statisticsInfo, int images2Detect = 0, bool log = false)
        {
            lblTotal.Text = $"总数：{statisticsInfo.Total}";
            lblOk.Text = $"OK：{statisticsInfo.OkCount}";
            lblNg.Text = $"NG：{statisticsInfo.NgCount}";
            lblYield.Text = $"良率：{statisticsInfo.Yield:P2}";
            lblImages2Detect.Text = $"待检测图像：{images2Detect}";

            lvwToolNg.BeginUpdate();
            lvwToolNg.Items.Clear();
            foreach (var flow in ProjectManager.CurrentProject.ImageProcessFlows)
            {
                foreach (var tool in flow.AlgorithmTools.Values.Where(x => x != null).OrderBy(x => x.DisplaySequence))
                {
                    lvwToolNg.Items.Add(new ListViewItem(new[] { flow.Name, tool.Name, tool.YieldStatistics.NgCount.ToString(), tool.YieldStatistics.Total.ToString() }));
                }
            }
            lvwToolNg.EndUpdate();

            if (log)
            {
                LoggerHelper.Info($"统计：总数 {statisticsInfo.Total}，NG {statisticsInfo.NgCount}，良率 {statisticsInfo.Yield:P2}，待检测图像 {images2Detect}");
            }
        }

        /// <summary>
        /// The counts of the pieces and of every tool start again from zero.
        /// </summary>
        public override void ResetStatisticsInfo()
        {
            MainDetectMgr.YieldStatistics.Reset();
            foreach (var tool in ProjectManager.CurrentProject.ImageProcessFlows.SelectMany(x => x.AlgorithmTools.Values).Where(x => x != null))
            {
                tool.YieldStatistics.Reset();
            }
            UpdateStatistics(MainDetectMgr.YieldStatistics, MainDetectMgr.Images2Detect);
        }

        /// <summary>
        /// The images and results of the last run are taken off the tabs.
        /// </summary>
        public override void Clear()
        {
            foreach (var item in _canvasPanels)
            {
                var old = item.Value.Canvas.Image;
                item.Value.Canvas.SetBackgroundImage(null);
                old?.Dispose();
                _resultLabels[item.Key].Text = string.Empty;
            }
            _shownSequences.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EventNotificationCenter.UnSubscribe(_eventSubcribes.ToArray());
                Clear();
            }
            base.Dispose(disposing);
        }
    }
}
