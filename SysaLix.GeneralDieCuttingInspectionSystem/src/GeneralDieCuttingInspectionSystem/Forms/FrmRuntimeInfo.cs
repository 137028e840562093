/*
 * Fills a runtime statistics window with a snapshot of counters and timings. The values come from
 * the device manager, the main detection manager, the project settings and the runtime timing
 * utilities. When the form is shown, it resets the capture-image radio group and calls
 * UpdateStatistics, which runs its section helpers in a fixed sequence. Per-camera values are read
 * by casting CCDName members to int and using them as array indexes or lookup keys, so one camera
 * lines up across settings, device manager and utilities. Algorithm tool timings are rebuilt on
 * each refresh into a BindingList field that backs the timing grid.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using SysaLix.EasyVisionSystem.Dtos;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Settings;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmRuntimeInfo : XtraForm
    {
        /// <summary>
        /// Container for designer-created components. The fields that follow are the tab pages,
        /// labels, text boxes, spin editors, grids and list boxes that the update methods write
        /// into.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Main tab control. The constructor forces it to its first page so the window always opens
        /// on that page, whatever page was selected at design time.
        /// </summary>
        private XtraTabControl xtraTabControl;
        private XtraTabPage xtraTabPage0;
        private XtraTabPage xtraTabPage3;
        private XtraTabPage xtraTabPage4;
        private TextEdit txtFrontLightImage1Count;
        private LabelControl labelControl3;
        private TextEdit txtBackLightImageCount;
        private LabelControl labelControl2;
        private TextEdit txtWorkpieceNgMarkCount;
        private LabelControl labelControl7;
        private TextEdit txtWorkpieceNgCount;
        private LabelControl labelControl5;
        private TextEdit txtWorkpieceDetectedCount;
        private LabelControl labelControl6;
        private TextEdit txtBottomImageCount;
        private LabelControl labelControl10;
        private TextEdit txtP99Delay;
        private LabelControl labelControl12;
        private TextEdit txtMinDelay;
        private LabelControl labelControl13;
        private TextEdit txtMaxDelay;
        private LabelControl labelControl14;
        private GridControl gcAlgorithmToolTime;
        private GridView gvAlgorithmToolTime;
        private PanelControl panelControl1;
        private LabelControl labelControl22;
        private TextEdit txtFrontLight1P999Time;
        private LabelControl labelControl23;
        private TextEdit txtFrontLight1MinTime;
        private LabelControl labelControl24;
        private TextEdit txtFrontLight1MaxTime;
        private LabelControl labelControl25;
        private LabelControl labelControl18;
        private TextEdit txtBackLightP999Time;
        private LabelControl labelControl19;
        private TextEdit txtBackLightMinTime;
        private LabelControl labelControl20;
        private TextEdit txtBackLightMaxTime;
        private LabelControl labelControl21;
        private LabelControl labelControl17;
        private TextEdit txtDetectionP999Time;
        private LabelControl labelControl11;
        private TextEdit txtDetectionMinTime;
        private LabelControl labelControl15;
        private TextEdit txtDetectionMaxTime;
        private LabelControl labelControl16;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private LabelControl labelControl28;
        private TextEdit txtFrontLight2P999Time;
        private LabelControl labelControl29;
        private TextEdit txtFrontLight2MinTime;
        private LabelControl labelControl30;
        private TextEdit txtFrontLight2MaxTime;
        private LabelControl labelControl31;
        private TextEdit txtFrontLightImage2Count;
        private LabelControl labelControl1;
        private TextEdit txtAverageSpeed;
        private LabelControl labelControl33;
        private TextEdit txtDistance;
        private LabelControl labelControl32;
        private TextEdit txtTime;
        private LabelControl labelControl9;
        private LabelControl labelControl36;
        private TextEdit txtBottomP999Time;
        private LabelControl labelControl37;
        private TextEdit txtBottomMinTime;
        private LabelControl labelControl38;
        private TextEdit txtBottomMaxTime;
        private LabelControl labelControl39;
        private LabelControl labelControl40;
        private TextEdit txtFrontLightP999Time;
        private LabelControl labelControl41;
        private TextEdit txtFrontLightMinTime;
        private LabelControl labelControl42;
        private TextEdit txtFrontLightMaxTime;
        private LabelControl labelControl43;
        private TextEdit txtWorkpieceDiscardedCount;
        private LabelControl labelControl44;
        private LabelControl labelControl45;
        private TextEdit txtDetectionInProcessP999Time;
        private LabelControl labelControl46;
        private TextEdit txtDetectionInProcessMinTime;
        private LabelControl labelControl47;
        private TextEdit txtDetectionInProcessMaxTime;
        private LabelControl labelControl48;
        private TextEdit txtDPos;
        private LabelControl labelControl49;
        private LabelControl labelControl50;
        private TextEdit txtUnmarkCount;
        private LabelControl labelControl54;
        private TextEdit txtMarkIgnoreTimes;
        private LabelControl labelControl55;
        private TextEdit txtCount1;
        private TextEdit txtMissingCount;
        private LabelControl labelControl56;
        private TextEdit txtMarkingCount;
        private LabelControl labelControl57;
        private PanelControl panelControl2;
        /// <summary>
        /// Inner tab control holding the marked, marking and to-mark grids. It is reset to its
        /// first page in the constructor, just like the outer tab control.
        /// </summary>
        private XtraTabControl xtraTabControlMark;
        private XtraTabPage pgMarked;
        private XtraTabPage pgMarking;
        private XtraTabPage pgToMark;
        private PanelControl panelControl3;
        private TextEdit txtCount4;
        private LabelControl labelControl53;
        private TextEdit txtCount3;
        private LabelControl labelControl52;
        private TextEdit txtCount2;
        private LabelControl labelControl51;
        private PanelControl panelControl4;
        private TextEdit txtToMarkCount;
        private LabelControl labelControl58;
        private GridControl gcMarking;
        private GridView gridView1;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridControl gcToMark;
        private GridView gridView2;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridControl gcMarked;
        private GridView gridView3;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        private GridColumn gridColumn15;
        private GridColumn gridColumn16;
        private TextEdit txtHighSpeed;
        private LabelControl labelControl59;
        private XtraTabPage xtraTabPage1;
        private TextEdit txtBottomObjects2ProcessCount;
        private LabelControl labelControl34;
        private TextEdit txtFrontLightObjects2ProcessCount;
        private LabelControl labelControl35;
        private TextEdit txtFrontLight2ObjectsProcessCount;
        private LabelControl labelControl4;
        private TextEdit txtFrontLight1Objects2ProcessCount;
        private LabelControl labelControl26;
        private TextEdit txtBackLightObjects2ProcessCount;
        private LabelControl labelControl27;
        private SimpleButton btnSaveImageThreads;
        private SpinEdit seFrontLightImageThreads;
        private SpinEdit seBottomLightImageThreads;
        private SpinEdit seFrontLight2ImageThreads;
        private SpinEdit seFrontLight1ImageThreads;
        private TextEdit txtBottomLightImages2ProcessCount;
        private LabelControl labelControl66;
        private TextEdit txtFrontLightImages2ProcessCount;
        private LabelControl labelControl67;
        private TextEdit txtFrontLight2Images2ProcessCount;
        private LabelControl labelControl68;
        private TextEdit txtFrontLight1Images2ProcessCount;
        private LabelControl labelControl69;
        private TextEdit txtBackLightImages2ProcessCount;
        private LabelControl labelControl70;
        private LabelControl labelControl61;
        private LabelControl labelControl62;
        private LabelControl labelControl63;
        private LabelControl labelControl64;
        private LabelControl labelControl65;
        private SpinEdit seBackLightImageThreads;
        private SpinEdit seFrontLightObjectThreads;
        private SpinEdit seBottomLightObjectThreads;
        private SpinEdit seFrontLight2ObjectThreads;
        private LabelControl labelControl8;
        private LabelControl labelControl71;
        private LabelControl labelControl72;
        private LabelControl labelControl74;
        private SpinEdit seBackLightObjectThreads;
        private TextEdit txtTriggerTimes;
        private LabelControl labelControl75;
        private XtraTabPage xtraTabPage2;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ListBox lbCaptureImageTime;
        private ListBox lbCaptureImageInterval;
        private ListBox lbProcessImageTime;
        private RadioGroup rdgrpCaptureImage;
        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private Label label6;
        private Label label5;
        private Label lCaptureImageIntervalPercentage;
        private Label lCaptureImageIntervalMax;
        private Label lCaptureImageIntervalMin;
        private Label label4;
        private Label label2;
        private Panel panel3;
        private Label label10;
        private Label label11;
        private Label lProcessImageTimePercentage;
        private Label lProcessImageTimeMax;
        private Label lProcessImageTimeMin;
        private Label label15;
        private Label label3;
        private TextEdit txtCoaxialLightImageCount;
        private LabelControl labelControl60;
        private SpinEdit seCoaxialLightObjectThreads;
        private LabelControl labelControl78;
        private TextEdit txtCoaxialLightImages2ProcessCount;
        private LabelControl labelControl77;
        private SpinEdit seCoaxialLightImageThreads;
        private LabelControl labelControl76;
        private SpinEdit seFrontLight1ObjectThreads;
        private LabelControl labelControl73;
        private TextEdit txtCoaxialLightObjects2ProcessCount;
        private LabelControl labelControl79;
        private LabelControl labelControl80;
        private TextEdit txtCoaxialLightP999Time;
        private LabelControl labelControl83;
        private TextEdit txtCoaxialLightMinTime;
        private LabelControl labelControl82;
        private TextEdit txtCoaxialLightMaxTime;
        private LabelControl labelControl81;

        /// <summary>
        /// Rows for the algorithm tool timing grid. The same list instance is kept for the life of
        /// the form and is cleared and refilled on each refresh, so the grid's data source always
        /// refers to one object.
        /// </summary>
        BindingList<ConsumingTimeDto> _algorithmToolTimeBindSource = new BindingList<ConsumingTimeDto>();

        /// <summary>
        /// Builds the designer controls first, because the tab controls referenced on the next
        /// lines only exist after InitializeComponent has run.
        /// </summary>
        public FrmRuntimeInfo()
        {
            InitializeComponent();
            xtraTabControl.SelectedTabPageIndex = 0;
            xtraTabControlMark.SelectedTabPageIndex = 0;
        }

        /// <summary>
        /// Runs after the form is first displayed, so every control is created and visible before
        /// it is filled.
        /// </summary>
        private void FrmRuntimeInfo_Shown(object sender, System.EventArgs e)
        {
            // Selects the first option of the capture-image radio group before the statistics are
            // read, so the image time section starts from a known choice.
            rdgrpCaptureImage.SelectedIndex = 0;
            UpdateStatistics();
        }


        /// <summary>
        /// Refreshes every section of the window by calling the section helpers in a fixed
        /// sequence. Each helper reads current values once and writes them into its own controls,
        /// so calling this again replaces the snapshot with fresh figures.
        /// </summary>
        void UpdateStatistics()
        {
            UpdateSummaryStatistics();
            UpdateImageObjectStatistics();
            UpdateAlgorithmToolStatistics();
            UpdateMarkStatistics();
            UpdateImageTimeInfo();
        }


        /// <summary>
        /// Fills the summary page with trigger, image and workpiece counters plus conveyor time,
        /// distance and speed figures.
        /// </summary>
        void UpdateSummaryStatistics()
        {
            // Only the second output of GetConveyBeltSpeed is used. The first is discarded with
            // the underscore pattern.
            DeviceManager.Instance.GetConveyBeltSpeed(out var _, out var highSpeed);
            txtTriggerTimes.Text = $"{DeviceManager.Instance.GetTriggerImageIndex()}";
            // These counters are read by fixed literal indexes, not through CCDName as on the
            // other pages. The indexes must stay in step with how the device manager fills
            // ImageReceivedNumber. Index 4 is not displayed here.
            txtBackLightImageCount.Text = $"{DeviceManager.Instance.ImageReceivedNumber[0]}";
            txtCoaxialLightImageCount.Text = $"{DeviceManager.Instance.ImageReceivedNumber[1]}";
            txtFrontLightImage1Count.Text = $"{DeviceManager.Instance.ImageReceivedNumber[2]}";
            txtFrontLightImage2Count.Text = $"{DeviceManager.Instance.ImageReceivedNumber[3]}";
            txtBottomImageCount.Text = $"{DeviceManager.Instance.ImageReceivedNumber[5]}";


            // Detected and NG totals come from the yield statistics, while the discarded count is
            // a separate counter on MainDetectMgr and is not derived from the other two.
            txtWorkpieceDetectedCount.Text = $"{MainDetectMgr.YieldStatistics.Total}";
            txtWorkpieceDiscardedCount.Text = $"{MainDetectMgr.DiscardedNumber}";
            txtWorkpieceNgCount.Text = $"{MainDetectMgr.YieldStatistics.NgCount}";
            // The NG mark figure shown here is the device manager's inkjet count, not a value
            // taken from the yield statistics.
            txtWorkpieceNgMarkCount.Text = $"{DeviceManager.Instance.GetInkjetTimes()}";
            // F0 rounds to a whole number with no decimals, so a speed of 123.6 is shown as "124".
            txtHighSpeed.Text = $"{highSpeed:F0}";

            // Elapsed time is taken once and reused below, so the time text and the average speed
            // are computed from the same instant.
            var stopWatchElapsed = DeviceManager.Instance.StopWatch.Elapsed;
            // The raw distance counter is divided by 1000 before display and before the speed
            // calculation. A counter of 12500 becomes 12.5.
            var distance = DeviceManager.Instance.Distance / 1000d;
            // Below 0.05 minutes (3 seconds) of elapsed time the speed is forced to 0, which
            // avoids dividing by zero or by a tiny value right after the stopwatch starts.
            // Example: a distance of 12.5 after 5 minutes gives 12.5 / 5 = 2.5 per minute.
            var speed = stopWatchElapsed.TotalMinutes < 0.05 ? 0 : distance / stopWatchElapsed.TotalMinutes;
            // Hours come from TotalHours cast to int rather than from the Hours component, so runs
            // past 24 hours keep counting. 26 h 3 min 7 s is shown as "26:03:07". The cast
            // truncates, and D2 only pads; it does not limit the hour field to two digits.
            txtTime.Text = $"{(int)stopWatchElapsed.TotalHours:D2}:{stopWatchElapsed.Minutes:D2}:{stopWatchElapsed.Seconds:D2}";
            // Distance and speed are both shown with one decimal place. F1 rounds, so 2.46 is
            // shown as "2.5".
            txtDistance.Text = distance.ToString("F1");
            txtAverageSpeed.Text = speed.ToString("F1");
        }

        /// <summary>
        /// Fills the thread and queue page for six cameras. For each camera it shows the configured
        /// image thread count, the device manager's image queue figure, the process flow's detect
        /// thread count and the detection utility's object queue figure.
        /// </summary>
        private void UpdateImageObjectStatistics()
        {
            // CCDName values are used directly as array indexes. The ImageThreads array must
            // have an entry for every camera listed below.
            seBackLightImageThreads.Value = SettingManager.ProjectSetting.ImageThreads[(int)CCDName.背光检测];
            // Each spin editor gets the stored thread count for its camera. These values come from
            // settings, so what is shown is the configuration, not a measured value.
            seCoaxialLightImageThreads.Value = SettingManager.ProjectSetting.ImageThreads[(int)CCDName.同轴检测];
            seFrontLight1ImageThreads.Value = SettingManager.ProjectSetting.ImageThreads[(int)CCDName.面光检测1];
            seFrontLight2ImageThreads.Value = SettingManager.ProjectSetting.ImageThreads[(int)CCDName.面光检测2];
            seFrontLightImageThreads.Value = SettingManager.ProjectSetting.ImageThreads[(int)CCDName.合并检测];
            seBottomLightImageThreads.Value = SettingManager.ProjectSetting.ImageThreads[(int)CCDName.底面检测];

            // Image queue figures come from the device manager. The object queue figures further
            // down come from DetectionRuntimeUtility. Both use the same CCDName index.
            txtBackLightImages2ProcessCount.Text = $"{DeviceManager.Instance.MaxImage2Process[(int)CCDName.背光检测]}";
            txtCoaxialLightImages2ProcessCount.Text = $"{DeviceManager.Instance.MaxImage2Process[(int)CCDName.同轴检测]}";
            txtFrontLight1Images2ProcessCount.Text = $"{DeviceManager.Instance.MaxImage2Process[(int)CCDName.面光检测1]}";
            txtFrontLight2Images2ProcessCount.Text = $"{DeviceManager.Instance.MaxImage2Process[(int)CCDName.面光检测2]}";
            txtFrontLightImages2ProcessCount.Text = $"{DeviceManager.Instance.MaxImage2Process[(int)CCDName.合并检测]}";
            txtBottomLightImages2ProcessCount.Text = $"{DeviceManager.Instance.MaxImage2Process[(int)CCDName.底面检测]}";


            // Detect thread counts are read from the current project's image process flow for each
            // camera index. GetImageProcessFlow is called with the same int cast used for the
            // arrays above.
            seBackLightObjectThreads.Value = ProjectManager.CurrentProject.GetImageProcessFlow((int)CCDName.背光检测).DetectThreadCount;
            seCoaxialLightObjectThreads.Value = ProjectManager.CurrentProject.GetImageProcessFlow((int)CCDName.同轴检测).DetectThreadCount;
            seFrontLight1ObjectThreads.Value = ProjectManager.CurrentProject.GetImageProcessFlow((int)CCDName.面光检测1).DetectThreadCount;
            seFrontLight2ObjectThreads.Value = ProjectManager.CurrentProject.GetImageProcessFlow((int)CCDName.面光检测2).DetectThreadCount;
            seFrontLightObjectThreads.Value = ProjectManager.CurrentProject.GetImageProcessFlow((int)CCDName.合并检测).DetectThreadCount;
            seBottomLightObjectThreads.Value = ProjectManager.CurrentProject.GetImageProcessFlow((int)CCDName.底面检测).DetectThreadCount;

            // DetectionRuntimeUtility exposes MaxImage2Process as a method taking the camera
            // index, while DeviceManager exposes it as an array. Only the source differs; the
            // index values are the same.
            txtBackLightObjects2ProcessCount.Text = $"{DetectionRuntimeUtility.Instance.MaxImage2Process((int)CCDName.背光检测)}";
            txtCoaxialLightObjects2ProcessCount.Text = $"{DetectionRuntimeUtility.Instance.MaxImage2Process((int)CCDName.同轴检测)}";
            txtFrontLight1Objects2ProcessCount.Text = $"{DetectionRuntimeUtility.Instance.MaxImage2Process((int)CCDName.面光检测1)}";
            txtFrontLight2ObjectsProcessCount.Text = $"{DetectionRuntimeUtility.Instance.MaxImage2Process((int)CCDName.面光检测2)}";
            txtFrontLightObjects2ProcessCount.Text = $"{DetectionRuntimeUtility.Instance.MaxImage2Process((int)CCDName.合并检测)}";
            txtBottomObjects2ProcessCount.Text = $"{DetectionRuntimeUtility.Instance.MaxImage2Process((int)CCDName.底面检测)}";
        }

        /// <summary>
        /// Fills the timing page in three steps: the in-process detection figures, then min, P999
        /// and max detection times overall and per camera, then a grid row for every algorithm tool
        /// in the current project.
        /// </summary>
        private void UpdateAlgorithmToolStatistics()
        {
            // The in-process figures come from three parameterless methods. They do not take a
            // camera index, unlike the per-camera calls below.
            txtDetectionInProcessMinTime.Text = $"{DetectionRuntimeUtility.Instance.DetectionInProcessMin()}";
            txtDetectionInProcessP999Time.Text = $"{DetectionRuntimeUtility.Instance.DetectionInProcessP999()}";
            txtDetectionInProcessMaxTime.Text = $"{DetectionRuntimeUtility.Instance.DetectionInProcessMax()}";

            // The key -1 is passed here instead of a CCDName value. These three boxes therefore
            // show whatever DetectionRuntimeUtility returns for that key, not the figures of any
            // single camera listed below.
            txtDetectionMinTime.Text = $"{DetectionRuntimeUtility.Instance.MinTime(- 1)}";
            txtDetectionP999Time.Text = $"{DetectionRuntimeUtility.Instance.P999Time(-1)}";
            txtDetectionMaxTime.Text = $"{DetectionRuntimeUtility.Instance.MaxTime(-1)}";

            // Each camera row calls MinTime, P999Time and MaxTime with the same cast index. Each
            // value is written straight into text with no formatting applied.
            txtBackLightMinTime.Text = $"{DetectionRuntimeUtility.Instance.MinTime((int)CCDName.背光检测)}";
            txtBackLightP999Time.Text = $"{DetectionRuntimeUtility.Instance.P999Time((int)CCDName.背光检测)}";
            txtBackLightMaxTime.Text = $"{DetectionRuntimeUtility.Instance.MaxTime((int)CCDName.背光检测)}";
            
            txtCoaxialLightMinTime.Text = $"{DetectionRuntimeUtility.Instance.MinTime((int)CCDName.同轴检测)}";
            txtCoaxialLightP999Time.Text = $"{DetectionRuntimeUtility.Instance.P999Time((int)CCDName.同轴检测)}";
            txtCoaxialLightMaxTime.Text = $"{DetectionRuntimeUtility.Instance.MaxTime((int)CCDName.同轴检测)}";

            txtFrontLight1MinTime.Text = $"{DetectionRuntimeUtility.Instance.MinTime((int)CCDName.面光检测1)}";
            txtFrontLight1P999Time.Text = $"{DetectionRuntimeUtility.Instance.P999Time((int)CCDName.面光检测1)}";
            txtFrontLight1MaxTime.Text = $"{DetectionRuntimeUtility.Instance.MaxTime((int)CCDName.面光检测1)}";
            
            txtFrontLight2MinTime.Text = $"{DetectionRuntimeUtility.Instance.MinTime((int)CCDName.面光检测2)}";
            txtFrontLight2P999Time.Text = $"{DetectionRuntimeUtility.Instance.P999Time((int)CCDName.面光检测2)}";
            txtFrontLight2MaxTime.Text = $"{DetectionRuntimeUtility.Instance.MaxTime((int)CCDName.面光检测2)}";

            txtFrontLightMinTime.Text = $"{DetectionRuntimeUtility.Instance.MinTime((int)CCDName.合并检测)}";
            txtFrontLightP999Time.Text = $"{DetectionRuntimeUtility.Instance.P999Time((int)CCDName.合并检测)}";
            txtFrontLightMaxTime.Text = $"{DetectionRuntimeUtility.Instance.MaxTime((int)CCDName.合并检测)}";
            
            txtBottomMinTime.Text = $"{DetectionRuntimeUtility.Instance.MinTime((int)CCDName.底面检测)}";
            txtBottomP999Time.Text = $"{DetectionRuntimeUtility.Instance.P999Time((int)CCDName.底面检测)}";
            txtBottomMaxTime.Text = $"{DetectionRuntimeUtility.Instance.MaxTime((int)CCDName.底面检测)}";

            // The list is emptied first so that rows from the previous refresh do not pile up.
            // Without Clear, every refresh would add a full second set of rows.
            _algorithmToolTimeBindSource.Clear();
            // SelectMany flattens the tool dictionaries of every image process flow into one
            // array. Rows keep the flow order and the dictionary's own value order. If no flow has
            // tools, the grid ends up empty.
            var algorithmTools = ProjectManager.CurrentProject.ImageProcessFlows.SelectMany(x => x.AlgorithmTools.Values ).ToArray();
            foreach (var algorithmTool in algorithmTools)
            {
                // Each row is keyed by the tool's Id, and all three timings are looked up by that
                // Id. Two tools in different flows that share an Id therefore get two rows with
                // identical figures.
                var consumingTime = new ConsumingTimeDto()
                {
                    Name = algorithmTool.Id,
                    Min = AlgorithmToolRuntimeUtility.Instance.MinTime(algorithmTool.Id),
                    P999 = AlgorithmToolRuntimeUtility.Instance.P999Time(algorithmTool.Id),
                    Max = AlgorithmToolRuntimeUtility.Instance.MaxTime(algorithmTool.Id),
                };
                // BindingList raises list change notifications on Clear and Add, which a bound
                // grid can pick up as rows change.
                _algorithmToolTimeBindSource.Add(consumingTime);
            }
            
            // The data source is assigned on every refresh. After the first call it is the same
            // list instance, and Refresh then asks the grid control to repaint with the current
            // rows.
            gcAlgorithmToolTime.DataSource = _algorithmToolTimeBindSource;
            gcAlgorithmToolTime.Refresh( );
        }
    }
}
