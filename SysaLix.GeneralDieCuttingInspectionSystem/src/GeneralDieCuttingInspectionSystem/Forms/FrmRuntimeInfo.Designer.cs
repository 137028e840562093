namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    partial class FrmRuntimeInfo
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRuntimeInfo));
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage0 = new DevExpress.XtraTab.XtraTabPage();
            this.txtCoaxialLightImageCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl60 = new DevExpress.XtraEditors.LabelControl();
            this.txtTriggerTimes = new DevExpress.XtraEditors.TextEdit();
            this.labelControl75 = new DevExpress.XtraEditors.LabelControl();
            this.txtHighSpeed = new DevExpress.XtraEditors.TextEdit();
            this.labelControl59 = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkpieceDiscardedCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.txtAverageSpeed = new DevExpress.XtraEditors.TextEdit();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.txtDistance = new DevExpress.XtraEditors.TextEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.txtTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLightImage2Count = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtBottomImageCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkpieceNgMarkCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkpieceNgCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkpieceDetectedCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLightImage1Count = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtBackLightImageCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.txtCoaxialLightObjects2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl79 = new DevExpress.XtraEditors.LabelControl();
            this.seCoaxialLightObjectThreads = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl78 = new DevExpress.XtraEditors.LabelControl();
            this.txtCoaxialLightImages2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl77 = new DevExpress.XtraEditors.LabelControl();
            this.seCoaxialLightImageThreads = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl76 = new DevExpress.XtraEditors.LabelControl();
            this.seFrontLightObjectThreads = new DevExpress.XtraEditors.SpinEdit();
            this.seBottomLightObjectThreads = new DevExpress.XtraEditors.SpinEdit();
            this.seFrontLight2ObjectThreads = new DevExpress.XtraEditors.SpinEdit();
            this.seFrontLight1ObjectThreads = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl71 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl72 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl73 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl74 = new DevExpress.XtraEditors.LabelControl();
            this.seBackLightObjectThreads = new DevExpress.XtraEditors.SpinEdit();
            this.txtBottomObjects2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLightObjects2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight2ObjectsProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight1Objects2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtBackLightObjects2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveImageThreads = new DevExpress.XtraEditors.SimpleButton();
            this.seFrontLightImageThreads = new DevExpress.XtraEditors.SpinEdit();
            this.seBottomLightImageThreads = new DevExpress.XtraEditors.SpinEdit();
            this.seFrontLight2ImageThreads = new DevExpress.XtraEditors.SpinEdit();
            this.seFrontLight1ImageThreads = new DevExpress.XtraEditors.SpinEdit();
            this.txtBottomLightImages2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl66 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLightImages2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl67 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight2Images2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl68 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight1Images2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl69 = new DevExpress.XtraEditors.LabelControl();
            this.txtBackLightImages2ProcessCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl70 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl61 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl62 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl63 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl64 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl65 = new DevExpress.XtraEditors.LabelControl();
            this.seBackLightImageThreads = new DevExpress.XtraEditors.SpinEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.gcAlgorithmToolTime = new DevExpress.XtraGrid.GridControl();
            this.gvAlgorithmToolTime = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetectionInProcessP999Time = new DevExpress.XtraEditors.TextEdit();
            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetectionInProcessMinTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl47 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetectionInProcessMaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl48 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.txtBottomP999Time = new DevExpress.XtraEditors.TextEdit();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.txtBottomMinTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.txtBottomMaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLightP999Time = new DevExpress.XtraEditors.TextEdit();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLightMinTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLightMaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight2P999Time = new DevExpress.XtraEditors.TextEdit();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight2MinTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight2MaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl80 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtCoaxialLightP999Time = new DevExpress.XtraEditors.TextEdit();
            this.txtFrontLight1P999Time = new DevExpress.XtraEditors.TextEdit();
            this.labelControl83 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtCoaxialLightMinTime = new DevExpress.XtraEditors.TextEdit();
            this.txtFrontLight1MinTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl82 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.txtCoaxialLightMaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl81 = new DevExpress.XtraEditors.LabelControl();
            this.txtFrontLight1MaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtBackLightP999Time = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.txtBackLightMinTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.txtBackLightMaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetectionP999Time = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetectionMinTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetectionMaxTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControlMark = new DevExpress.XtraTab.XtraTabControl();
            this.pgMarked = new DevExpress.XtraTab.XtraTabPage();
            this.gcMarked = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pgMarking = new DevExpress.XtraTab.XtraTabPage();
            this.gcMarking = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pgToMark = new DevExpress.XtraTab.XtraTabPage();
            this.gcToMark = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.txtCount4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl53 = new DevExpress.XtraEditors.LabelControl();
            this.txtCount3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl52 = new DevExpress.XtraEditors.LabelControl();
            this.txtCount2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl51 = new DevExpress.XtraEditors.LabelControl();
            this.txtCount1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl50 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.txtToMarkCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl58 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtMarkingCount = new DevExpress.XtraEditors.TextEdit();
            this.txtMaxDelay = new DevExpress.XtraEditors.TextEdit();
            this.labelControl57 = new DevExpress.XtraEditors.LabelControl();
            this.txtMinDelay = new DevExpress.XtraEditors.TextEdit();
            this.txtMissingCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl56 = new DevExpress.XtraEditors.LabelControl();
            this.txtP99Delay = new DevExpress.XtraEditors.TextEdit();
            this.txtMarkIgnoreTimes = new DevExpress.XtraEditors.TextEdit();
            this.labelControl49 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl55 = new DevExpress.XtraEditors.LabelControl();
            this.txtDPos = new DevExpress.XtraEditors.TextEdit();
            this.txtUnmarkCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl54 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lbCaptureImageTime = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbCaptureImageInterval = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lCaptureImageIntervalPercentage = new System.Windows.Forms.Label();
            this.lCaptureImageIntervalMax = new System.Windows.Forms.Label();
            this.lCaptureImageIntervalMin = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbProcessImageTime = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lProcessImageTimePercentage = new System.Windows.Forms.Label();
            this.lProcessImageTimeMax = new System.Windows.Forms.Label();
            this.lProcessImageTimeMin = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rdgrpCaptureImage = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPage0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightImageCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHighSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceDiscardedCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAverageSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightImage2Count.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomImageCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceNgMarkCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceNgCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceDetectedCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightImage1Count.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightImageCount.Properties)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightObjects2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCoaxialLightObjectThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightImages2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCoaxialLightImageThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLightObjectThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBottomLightObjectThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight2ObjectThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight1ObjectThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBackLightObjectThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomObjects2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightObjects2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2ObjectsProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1Objects2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightObjects2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLightImageThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBottomLightImageThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight2ImageThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight1ImageThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomLightImages2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightImages2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2Images2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1Images2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightImages2ProcessCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBackLightImageThreads.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcAlgorithmToolTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAlgorithmToolTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionInProcessP999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionInProcessMinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionInProcessMaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomP999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomMinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomMaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightP999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightMinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightMaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2P999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2MinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2MaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightP999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1P999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightMinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1MinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightMaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1MaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightP999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightMinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightMaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionP999Time.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionMinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionMaxTime.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMark)).BeginInit();
            this.xtraTabControlMark.SuspendLayout();
            this.pgMarked.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcMarked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.pgMarking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcMarking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.pgToMark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcToMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToMarkCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMarkingCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtP99Delay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMarkIgnoreTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnmarkCount.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgrpCaptureImage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPage0;
            this.xtraTabControl.Size = new System.Drawing.Size(640, 655);
            this.xtraTabControl.TabIndex = 3;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage0,
            this.xtraTabPage1,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage2});
            this.xtraTabControl.Tag = "2";
            // 
            // xtraTabPage0
            // 
            this.xtraTabPage0.Controls.Add(this.txtCoaxialLightImageCount);
            this.xtraTabPage0.Controls.Add(this.labelControl60);
            this.xtraTabPage0.Controls.Add(this.txtTriggerTimes);
            this.xtraTabPage0.Controls.Add(this.labelControl75);
            this.xtraTabPage0.Controls.Add(this.txtHighSpeed);
            this.xtraTabPage0.Controls.Add(this.labelControl59);
            this.xtraTabPage0.Controls.Add(this.txtWorkpieceDiscardedCount);
            this.xtraTabPage0.Controls.Add(this.labelControl44);
            this.xtraTabPage0.Controls.Add(this.txtAverageSpeed);
            this.xtraTabPage0.Controls.Add(this.labelControl33);
            this.xtraTabPage0.Controls.Add(this.txtDistance);
            this.xtraTabPage0.Controls.Add(this.labelControl32);
            this.xtraTabPage0.Controls.Add(this.txtTime);
            this.xtraTabPage0.Controls.Add(this.labelControl9);
            this.xtraTabPage0.Controls.Add(this.txtFrontLightImage2Count);
            this.xtraTabPage0.Controls.Add(this.labelControl1);
            this.xtraTabPage0.Controls.Add(this.txtBottomImageCount);
            this.xtraTabPage0.Controls.Add(this.labelControl10);
            this.xtraTabPage0.Controls.Add(this.txtWorkpieceNgMarkCount);
            this.xtraTabPage0.Controls.Add(this.labelControl7);
            this.xtraTabPage0.Controls.Add(this.txtWorkpieceNgCount);
            this.xtraTabPage0.Controls.Add(this.labelControl5);
            this.xtraTabPage0.Controls.Add(this.txtWorkpieceDetectedCount);
            this.xtraTabPage0.Controls.Add(this.labelControl6);
            this.xtraTabPage0.Controls.Add(this.txtFrontLightImage1Count);
            this.xtraTabPage0.Controls.Add(this.labelControl3);
            this.xtraTabPage0.Controls.Add(this.txtBackLightImageCount);
            this.xtraTabPage0.Controls.Add(this.labelControl2);
            this.xtraTabPage0.Name = "xtraTabPage0";
            this.xtraTabPage0.Size = new System.Drawing.Size(638, 630);
            this.xtraTabPage0.Text = "信息概览";
            // 
            // txtCoaxialLightImageCount
            // 
            this.txtCoaxialLightImageCount.Location = new System.Drawing.Point(154, 134);
            this.txtCoaxialLightImageCount.Name = "txtCoaxialLightImageCount";
            this.txtCoaxialLightImageCount.Properties.ReadOnly = true;
            this.txtCoaxialLightImageCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCoaxialLightImageCount.Size = new System.Drawing.Size(100, 22);
            this.txtCoaxialLightImageCount.TabIndex = 53;
            // 
            // labelControl60
            // 
            this.labelControl60.Location = new System.Drawing.Point(83, 137);
            this.labelControl60.Name = "labelControl60";
            this.labelControl60.Size = new System.Drawing.Size(48, 15);
            this.labelControl60.TabIndex = 52;
            this.labelControl60.Text = "同轴图片";
            // 
            // txtTriggerTimes
            // 
            this.txtTriggerTimes.Location = new System.Drawing.Point(154, 33);
            this.txtTriggerTimes.Name = "txtTriggerTimes";
            this.txtTriggerTimes.Properties.ReadOnly = true;
            this.txtTriggerTimes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtTriggerTimes.Size = new System.Drawing.Size(100, 22);
            this.txtTriggerTimes.TabIndex = 51;
            // 
            // labelControl75
            // 
            this.labelControl75.Location = new System.Drawing.Point(90, 36);
            this.labelControl75.Name = "labelControl75";
            this.labelControl75.Size = new System.Drawing.Size(48, 15);
            this.labelControl75.TabIndex = 50;
            this.labelControl75.Text = "相机触发";
            // 
            // txtHighSpeed
            // 
            this.txtHighSpeed.Location = new System.Drawing.Point(467, 358);
            this.txtHighSpeed.Name = "txtHighSpeed";
            this.txtHighSpeed.Properties.ReadOnly = true;
            this.txtHighSpeed.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtHighSpeed.Size = new System.Drawing.Size(100, 22);
            this.txtHighSpeed.TabIndex = 47;
            // 
            // labelControl59
            // 
            this.labelControl59.Location = new System.Drawing.Point(352, 361);
            this.labelControl59.Name = "labelControl59";
            this.labelControl59.Size = new System.Drawing.Size(99, 15);
            this.labelControl59.TabIndex = 46;
            this.labelControl59.Text = "传送带速度(mm/s)";
            // 
            // txtWorkpieceDiscardedCount
            // 
            this.txtWorkpieceDiscardedCount.Location = new System.Drawing.Point(467, 84);
            this.txtWorkpieceDiscardedCount.Name = "txtWorkpieceDiscardedCount";
            this.txtWorkpieceDiscardedCount.Properties.ReadOnly = true;
            this.txtWorkpieceDiscardedCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtWorkpieceDiscardedCount.Size = new System.Drawing.Size(100, 22);
            this.txtWorkpieceDiscardedCount.TabIndex = 45;
            // 
            // labelControl44
            // 
            this.labelControl44.Location = new System.Drawing.Point(403, 87);
            this.labelControl44.Name = "labelControl44";
            this.labelControl44.Size = new System.Drawing.Size(48, 15);
            this.labelControl44.TabIndex = 44;
            this.labelControl44.Text = "未检数量";
            // 
            // txtAverageSpeed
            // 
            this.txtAverageSpeed.Location = new System.Drawing.Point(157, 415);
            this.txtAverageSpeed.Name = "txtAverageSpeed";
            this.txtAverageSpeed.Properties.ReadOnly = true;
            this.txtAverageSpeed.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtAverageSpeed.Size = new System.Drawing.Size(100, 22);
            this.txtAverageSpeed.TabIndex = 39;
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(49, 418);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(91, 15);
            this.labelControl33.TabIndex = 38;
            this.labelControl33.Text = "平均速度(m/min)";
            // 
            // txtDistance
            // 
            this.txtDistance.Location = new System.Drawing.Point(154, 358);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Properties.ReadOnly = true;
            this.txtDistance.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDistance.Size = new System.Drawing.Size(100, 22);
            this.txtDistance.TabIndex = 37;
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(70, 361);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(67, 15);
            this.labelControl32.TabIndex = 36;
            this.labelControl32.Text = "走料距离(m)";
            // 
            // txtTime
            // 
            this.txtTime.EditValue = "";
            this.txtTime.Location = new System.Drawing.Point(467, 409);
            this.txtTime.Name = "txtTime";
            this.txtTime.Properties.ReadOnly = true;
            this.txtTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtTime.Size = new System.Drawing.Size(100, 22);
            this.txtTime.TabIndex = 35;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(403, 412);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(48, 15);
            this.labelControl9.TabIndex = 34;
            this.labelControl9.Text = "运行时间";
            // 
            // txtFrontLightImage2Count
            // 
            this.txtFrontLightImage2Count.Location = new System.Drawing.Point(154, 234);
            this.txtFrontLightImage2Count.Name = "txtFrontLightImage2Count";
            this.txtFrontLightImage2Count.Properties.ReadOnly = true;
            this.txtFrontLightImage2Count.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLightImage2Count.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLightImage2Count.TabIndex = 31;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(83, 237);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 15);
            this.labelControl1.TabIndex = 30;
            this.labelControl1.Text = "面光图片2";
            // 
            // txtBottomImageCount
            // 
            this.txtBottomImageCount.Location = new System.Drawing.Point(154, 285);
            this.txtBottomImageCount.Name = "txtBottomImageCount";
            this.txtBottomImageCount.Properties.ReadOnly = true;
            this.txtBottomImageCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBottomImageCount.Size = new System.Drawing.Size(100, 22);
            this.txtBottomImageCount.TabIndex = 23;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(90, 288);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(48, 15);
            this.labelControl10.TabIndex = 22;
            this.labelControl10.Text = "底面图片";
            // 
            // txtWorkpieceNgMarkCount
            // 
            this.txtWorkpieceNgMarkCount.Location = new System.Drawing.Point(467, 184);
            this.txtWorkpieceNgMarkCount.Name = "txtWorkpieceNgMarkCount";
            this.txtWorkpieceNgMarkCount.Properties.ReadOnly = true;
            this.txtWorkpieceNgMarkCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtWorkpieceNgMarkCount.Size = new System.Drawing.Size(100, 22);
            this.txtWorkpieceNgMarkCount.TabIndex = 19;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(403, 187);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(48, 15);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "剥料数量";
            // 
            // txtWorkpieceNgCount
            // 
            this.txtWorkpieceNgCount.Location = new System.Drawing.Point(467, 134);
            this.txtWorkpieceNgCount.Name = "txtWorkpieceNgCount";
            this.txtWorkpieceNgCount.Properties.ReadOnly = true;
            this.txtWorkpieceNgCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtWorkpieceNgCount.Size = new System.Drawing.Size(100, 22);
            this.txtWorkpieceNgCount.TabIndex = 17;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(411, 137);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(42, 15);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "NG数量";
            // 
            // txtWorkpieceDetectedCount
            // 
            this.txtWorkpieceDetectedCount.Location = new System.Drawing.Point(467, 36);
            this.txtWorkpieceDetectedCount.Name = "txtWorkpieceDetectedCount";
            this.txtWorkpieceDetectedCount.Properties.ReadOnly = true;
            this.txtWorkpieceDetectedCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtWorkpieceDetectedCount.Size = new System.Drawing.Size(100, 22);
            this.txtWorkpieceDetectedCount.TabIndex = 15;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(403, 40);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(48, 15);
            this.labelControl6.TabIndex = 14;
            this.labelControl6.Text = "物料数量";
            // 
            // txtFrontLightImage1Count
            // 
            this.txtFrontLightImage1Count.Location = new System.Drawing.Point(154, 184);
            this.txtFrontLightImage1Count.Name = "txtFrontLightImage1Count";
            this.txtFrontLightImage1Count.Properties.ReadOnly = true;
            this.txtFrontLightImage1Count.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLightImage1Count.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLightImage1Count.TabIndex = 11;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(83, 187);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 15);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "面光图片1";
            // 
            // txtBackLightImageCount
            // 
            this.txtBackLightImageCount.Location = new System.Drawing.Point(154, 84);
            this.txtBackLightImageCount.Name = "txtBackLightImageCount";
            this.txtBackLightImageCount.Properties.ReadOnly = true;
            this.txtBackLightImageCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBackLightImageCount.Size = new System.Drawing.Size(100, 22);
            this.txtBackLightImageCount.TabIndex = 9;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(90, 87);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 15);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "背光图片";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.txtCoaxialLightObjects2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl79);
            this.xtraTabPage1.Controls.Add(this.seCoaxialLightObjectThreads);
            this.xtraTabPage1.Controls.Add(this.labelControl78);
            this.xtraTabPage1.Controls.Add(this.txtCoaxialLightImages2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl77);
            this.xtraTabPage1.Controls.Add(this.seCoaxialLightImageThreads);
            this.xtraTabPage1.Controls.Add(this.labelControl76);
            this.xtraTabPage1.Controls.Add(this.seFrontLightObjectThreads);
            this.xtraTabPage1.Controls.Add(this.seBottomLightObjectThreads);
            this.xtraTabPage1.Controls.Add(this.seFrontLight2ObjectThreads);
            this.xtraTabPage1.Controls.Add(this.seFrontLight1ObjectThreads);
            this.xtraTabPage1.Controls.Add(this.labelControl8);
            this.xtraTabPage1.Controls.Add(this.labelControl71);
            this.xtraTabPage1.Controls.Add(this.labelControl72);
            this.xtraTabPage1.Controls.Add(this.labelControl73);
            this.xtraTabPage1.Controls.Add(this.labelControl74);
            this.xtraTabPage1.Controls.Add(this.seBackLightObjectThreads);
            this.xtraTabPage1.Controls.Add(this.txtBottomObjects2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl34);
            this.xtraTabPage1.Controls.Add(this.txtFrontLightObjects2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl35);
            this.xtraTabPage1.Controls.Add(this.txtFrontLight2ObjectsProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl4);
            this.xtraTabPage1.Controls.Add(this.txtFrontLight1Objects2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl26);
            this.xtraTabPage1.Controls.Add(this.txtBackLightObjects2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl27);
            this.xtraTabPage1.Controls.Add(this.btnSaveImageThreads);
            this.xtraTabPage1.Controls.Add(this.seFrontLightImageThreads);
            this.xtraTabPage1.Controls.Add(this.seBottomLightImageThreads);
            this.xtraTabPage1.Controls.Add(this.seFrontLight2ImageThreads);
            this.xtraTabPage1.Controls.Add(this.seFrontLight1ImageThreads);
            this.xtraTabPage1.Controls.Add(this.txtBottomLightImages2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl66);
            this.xtraTabPage1.Controls.Add(this.txtFrontLightImages2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl67);
            this.xtraTabPage1.Controls.Add(this.txtFrontLight2Images2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl68);
            this.xtraTabPage1.Controls.Add(this.txtFrontLight1Images2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl69);
            this.xtraTabPage1.Controls.Add(this.txtBackLightImages2ProcessCount);
            this.xtraTabPage1.Controls.Add(this.labelControl70);
            this.xtraTabPage1.Controls.Add(this.labelControl61);
            this.xtraTabPage1.Controls.Add(this.labelControl62);
            this.xtraTabPage1.Controls.Add(this.labelControl63);
            this.xtraTabPage1.Controls.Add(this.labelControl64);
            this.xtraTabPage1.Controls.Add(this.labelControl65);
            this.xtraTabPage1.Controls.Add(this.seBackLightImageThreads);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(638, 630);
            this.xtraTabPage1.Text = "图像对象";
            // 
            // txtCoaxialLightObjects2ProcessCount
            // 
            this.txtCoaxialLightObjects2ProcessCount.Location = new System.Drawing.Point(468, 373);
            this.txtCoaxialLightObjects2ProcessCount.Name = "txtCoaxialLightObjects2ProcessCount";
            this.txtCoaxialLightObjects2ProcessCount.Properties.ReadOnly = true;
            this.txtCoaxialLightObjects2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCoaxialLightObjects2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtCoaxialLightObjects2ProcessCount.TabIndex = 119;
            // 
            // labelControl79
            // 
            this.labelControl79.Location = new System.Drawing.Point(337, 376);
            this.labelControl79.Name = "labelControl79";
            this.labelControl79.Size = new System.Drawing.Size(108, 15);
            this.labelControl79.TabIndex = 118;
            this.labelControl79.Text = "同轴子图最大待处理";
            // 
            // seCoaxialLightObjectThreads
            // 
            this.seCoaxialLightObjectThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCoaxialLightObjectThreads.Location = new System.Drawing.Point(156, 373);
            this.seCoaxialLightObjectThreads.Name = "seCoaxialLightObjectThreads";
            this.seCoaxialLightObjectThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seCoaxialLightObjectThreads.Properties.IsFloatValue = false;
            this.seCoaxialLightObjectThreads.Properties.MaskSettings.Set("mask", "N00");
            this.seCoaxialLightObjectThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seCoaxialLightObjectThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCoaxialLightObjectThreads.Size = new System.Drawing.Size(100, 22);
            this.seCoaxialLightObjectThreads.TabIndex = 117;
            // 
            // labelControl78
            // 
            this.labelControl78.Location = new System.Drawing.Point(48, 376);
            this.labelControl78.Name = "labelControl78";
            this.labelControl78.Size = new System.Drawing.Size(84, 15);
            this.labelControl78.TabIndex = 116;
            this.labelControl78.Text = "同轴子图线程数";
            // 
            // txtCoaxialLightImages2ProcessCount
            // 
            this.txtCoaxialLightImages2ProcessCount.Location = new System.Drawing.Point(468, 78);
            this.txtCoaxialLightImages2ProcessCount.Name = "txtCoaxialLightImages2ProcessCount";
            this.txtCoaxialLightImages2ProcessCount.Properties.ReadOnly = true;
            this.txtCoaxialLightImages2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCoaxialLightImages2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtCoaxialLightImages2ProcessCount.TabIndex = 115;
            // 
            // labelControl77
            // 
            this.labelControl77.Location = new System.Drawing.Point(344, 81);
            this.labelControl77.Name = "labelControl77";
            this.labelControl77.Size = new System.Drawing.Size(108, 15);
            this.labelControl77.TabIndex = 114;
            this.labelControl77.Text = "同轴原图最大待处理";
            // 
            // seCoaxialLightImageThreads
            // 
            this.seCoaxialLightImageThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCoaxialLightImageThreads.Location = new System.Drawing.Point(156, 78);
            this.seCoaxialLightImageThreads.Name = "seCoaxialLightImageThreads";
            this.seCoaxialLightImageThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seCoaxialLightImageThreads.Properties.IsFloatValue = false;
            this.seCoaxialLightImageThreads.Properties.MaskSettings.Set("mask", "N00");
            this.seCoaxialLightImageThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seCoaxialLightImageThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCoaxialLightImageThreads.Size = new System.Drawing.Size(100, 22);
            this.seCoaxialLightImageThreads.TabIndex = 113;
            // 
            // labelControl76
            // 
            this.labelControl76.Location = new System.Drawing.Point(55, 81);
            this.labelControl76.Name = "labelControl76";
            this.labelControl76.Size = new System.Drawing.Size(84, 15);
            this.labelControl76.TabIndex = 112;
            this.labelControl76.Text = "同轴原图线程数";
            // 
            // seFrontLightObjectThreads
            // 
            this.seFrontLightObjectThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLightObjectThreads.Location = new System.Drawing.Point(156, 506);
            this.seFrontLightObjectThreads.Name = "seFrontLightObjectThreads";
            this.seFrontLightObjectThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seFrontLightObjectThreads.Properties.IsFloatValue = false;
            this.seFrontLightObjectThreads.Properties.Mask.EditMask = "N00";
            this.seFrontLightObjectThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seFrontLightObjectThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLightObjectThreads.Size = new System.Drawing.Size(100, 22);
            this.seFrontLightObjectThreads.TabIndex = 111;
            // 
            // seBottomLightObjectThreads
            // 
            this.seBottomLightObjectThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBottomLightObjectThreads.Location = new System.Drawing.Point(156, 553);
            this.seBottomLightObjectThreads.Name = "seBottomLightObjectThreads";
            this.seBottomLightObjectThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seBottomLightObjectThreads.Properties.IsFloatValue = false;
            this.seBottomLightObjectThreads.Properties.Mask.EditMask = "N00";
            this.seBottomLightObjectThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seBottomLightObjectThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBottomLightObjectThreads.Size = new System.Drawing.Size(100, 22);
            this.seBottomLightObjectThreads.TabIndex = 110;
            // 
            // seFrontLight2ObjectThreads
            // 
            this.seFrontLight2ObjectThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight2ObjectThreads.Location = new System.Drawing.Point(156, 459);
            this.seFrontLight2ObjectThreads.Name = "seFrontLight2ObjectThreads";
            this.seFrontLight2ObjectThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seFrontLight2ObjectThreads.Properties.IsFloatValue = false;
            this.seFrontLight2ObjectThreads.Properties.Mask.EditMask = "N00";
            this.seFrontLight2ObjectThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seFrontLight2ObjectThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight2ObjectThreads.Size = new System.Drawing.Size(100, 22);
            this.seFrontLight2ObjectThreads.TabIndex = 109;
            // 
            // seFrontLight1ObjectThreads
            // 
            this.seFrontLight1ObjectThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight1ObjectThreads.Location = new System.Drawing.Point(156, 414);
            this.seFrontLight1ObjectThreads.Name = "seFrontLight1ObjectThreads";
            this.seFrontLight1ObjectThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seFrontLight1ObjectThreads.Properties.IsFloatValue = false;
            this.seFrontLight1ObjectThreads.Properties.Mask.EditMask = "N00";
            this.seFrontLight1ObjectThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seFrontLight1ObjectThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight1ObjectThreads.Size = new System.Drawing.Size(100, 22);
            this.seFrontLight1ObjectThreads.TabIndex = 108;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(55, 556);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(84, 15);
            this.labelControl8.TabIndex = 106;
            this.labelControl8.Text = "底面子图线程数";
            // 
            // labelControl71
            // 
            this.labelControl71.Location = new System.Drawing.Point(31, 509);
            this.labelControl71.Name = "labelControl71";
            this.labelControl71.Size = new System.Drawing.Size(108, 15);
            this.labelControl71.TabIndex = 105;
            this.labelControl71.Text = "合并面光子图线程数";
            // 
            // labelControl72
            // 
            this.labelControl72.Location = new System.Drawing.Point(48, 462);
            this.labelControl72.Name = "labelControl72";
            this.labelControl72.Size = new System.Drawing.Size(91, 15);
            this.labelControl72.TabIndex = 104;
            this.labelControl72.Text = "面光子图2线程数";
            // 
            // labelControl73
            // 
            this.labelControl73.Location = new System.Drawing.Point(48, 417);
            this.labelControl73.Name = "labelControl73";
            this.labelControl73.Size = new System.Drawing.Size(91, 15);
            this.labelControl73.TabIndex = 103;
            this.labelControl73.Text = "面光子图1线程数";
            // 
            // labelControl74
            // 
            this.labelControl74.Location = new System.Drawing.Point(55, 331);
            this.labelControl74.Name = "labelControl74";
            this.labelControl74.Size = new System.Drawing.Size(84, 15);
            this.labelControl74.TabIndex = 102;
            this.labelControl74.Text = "背光子图线程数";
            // 
            // seBackLightObjectThreads
            // 
            this.seBackLightObjectThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBackLightObjectThreads.Location = new System.Drawing.Point(156, 328);
            this.seBackLightObjectThreads.Name = "seBackLightObjectThreads";
            this.seBackLightObjectThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seBackLightObjectThreads.Properties.IsFloatValue = false;
            this.seBackLightObjectThreads.Properties.Mask.EditMask = "N00";
            this.seBackLightObjectThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seBackLightObjectThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBackLightObjectThreads.Size = new System.Drawing.Size(100, 22);
            this.seBackLightObjectThreads.TabIndex = 107;
            // 
            // txtBottomObjects2ProcessCount
            // 
            this.txtBottomObjects2ProcessCount.Location = new System.Drawing.Point(468, 549);
            this.txtBottomObjects2ProcessCount.Name = "txtBottomObjects2ProcessCount";
            this.txtBottomObjects2ProcessCount.Properties.ReadOnly = true;
            this.txtBottomObjects2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBottomObjects2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtBottomObjects2ProcessCount.TabIndex = 101;
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(344, 552);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(108, 15);
            this.labelControl34.TabIndex = 100;
            this.labelControl34.Text = "底面子图最大待处理";
            // 
            // txtFrontLightObjects2ProcessCount
            // 
            this.txtFrontLightObjects2ProcessCount.Location = new System.Drawing.Point(468, 502);
            this.txtFrontLightObjects2ProcessCount.Name = "txtFrontLightObjects2ProcessCount";
            this.txtFrontLightObjects2ProcessCount.Properties.ReadOnly = true;
            this.txtFrontLightObjects2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLightObjects2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLightObjects2ProcessCount.TabIndex = 99;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(320, 505);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(132, 15);
            this.labelControl35.TabIndex = 98;
            this.labelControl35.Text = "合并面光子图最大待处理";
            // 
            // txtFrontLight2ObjectsProcessCount
            // 
            this.txtFrontLight2ObjectsProcessCount.Location = new System.Drawing.Point(468, 455);
            this.txtFrontLight2ObjectsProcessCount.Name = "txtFrontLight2ObjectsProcessCount";
            this.txtFrontLight2ObjectsProcessCount.Properties.ReadOnly = true;
            this.txtFrontLight2ObjectsProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight2ObjectsProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLight2ObjectsProcessCount.TabIndex = 97;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(337, 458);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(115, 15);
            this.labelControl4.TabIndex = 96;
            this.labelControl4.Text = "面光子图2最大待处理";
            // 
            // txtFrontLight1Objects2ProcessCount
            // 
            this.txtFrontLight1Objects2ProcessCount.Location = new System.Drawing.Point(468, 414);
            this.txtFrontLight1Objects2ProcessCount.Name = "txtFrontLight1Objects2ProcessCount";
            this.txtFrontLight1Objects2ProcessCount.Properties.ReadOnly = true;
            this.txtFrontLight1Objects2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight1Objects2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLight1Objects2ProcessCount.TabIndex = 95;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(336, 417);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(115, 15);
            this.labelControl26.TabIndex = 94;
            this.labelControl26.Text = "面光子图1最大待处理";
            // 
            // txtBackLightObjects2ProcessCount
            // 
            this.txtBackLightObjects2ProcessCount.Location = new System.Drawing.Point(468, 328);
            this.txtBackLightObjects2ProcessCount.Name = "txtBackLightObjects2ProcessCount";
            this.txtBackLightObjects2ProcessCount.Properties.ReadOnly = true;
            this.txtBackLightObjects2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBackLightObjects2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtBackLightObjects2ProcessCount.TabIndex = 93;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(344, 331);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(108, 15);
            this.labelControl27.TabIndex = 92;
            this.labelControl27.Text = "背光子图最大待处理";
            // 
            // btnSaveImageThreads
            // 
            this.btnSaveImageThreads.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveImageThreads.ImageOptions.SvgImage")));
            this.btnSaveImageThreads.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnSaveImageThreads.Location = new System.Drawing.Point(263, 591);
            this.btnSaveImageThreads.Name = "btnSaveImageThreads";
            this.btnSaveImageThreads.Size = new System.Drawing.Size(75, 28);
            this.btnSaveImageThreads.TabIndex = 91;
            this.btnSaveImageThreads.Text = "保存";
            this.btnSaveImageThreads.Visible = false;
            this.btnSaveImageThreads.Click += new System.EventHandler(this.btnSaveImageThreads_Click);
            // 
            // seFrontLightImageThreads
            // 
            this.seFrontLightImageThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLightImageThreads.Location = new System.Drawing.Point(156, 216);
            this.seFrontLightImageThreads.Name = "seFrontLightImageThreads";
            this.seFrontLightImageThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seFrontLightImageThreads.Properties.IsFloatValue = false;
            this.seFrontLightImageThreads.Properties.Mask.EditMask = "N00";
            this.seFrontLightImageThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seFrontLightImageThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLightImageThreads.Size = new System.Drawing.Size(100, 22);
            this.seFrontLightImageThreads.TabIndex = 90;
            // 
            // seBottomLightImageThreads
            // 
            this.seBottomLightImageThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBottomLightImageThreads.Location = new System.Drawing.Point(156, 264);
            this.seBottomLightImageThreads.Name = "seBottomLightImageThreads";
            this.seBottomLightImageThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seBottomLightImageThreads.Properties.IsFloatValue = false;
            this.seBottomLightImageThreads.Properties.Mask.EditMask = "N00";
            this.seBottomLightImageThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seBottomLightImageThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBottomLightImageThreads.Size = new System.Drawing.Size(100, 22);
            this.seBottomLightImageThreads.TabIndex = 89;
            // 
            // seFrontLight2ImageThreads
            // 
            this.seFrontLight2ImageThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight2ImageThreads.Location = new System.Drawing.Point(156, 171);
            this.seFrontLight2ImageThreads.Name = "seFrontLight2ImageThreads";
            this.seFrontLight2ImageThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seFrontLight2ImageThreads.Properties.IsFloatValue = false;
            this.seFrontLight2ImageThreads.Properties.Mask.EditMask = "N00";
            this.seFrontLight2ImageThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seFrontLight2ImageThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight2ImageThreads.Size = new System.Drawing.Size(100, 22);
            this.seFrontLight2ImageThreads.TabIndex = 88;
            // 
            // seFrontLight1ImageThreads
            // 
            this.seFrontLight1ImageThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight1ImageThreads.Location = new System.Drawing.Point(156, 126);
            this.seFrontLight1ImageThreads.Name = "seFrontLight1ImageThreads";
            this.seFrontLight1ImageThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seFrontLight1ImageThreads.Properties.IsFloatValue = false;
            this.seFrontLight1ImageThreads.Properties.Mask.EditMask = "N00";
            this.seFrontLight1ImageThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seFrontLight1ImageThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seFrontLight1ImageThreads.Size = new System.Drawing.Size(100, 22);
            this.seFrontLight1ImageThreads.TabIndex = 87;
            // 
            // txtBottomLightImages2ProcessCount
            // 
            this.txtBottomLightImages2ProcessCount.Location = new System.Drawing.Point(468, 261);
            this.txtBottomLightImages2ProcessCount.Name = "txtBottomLightImages2ProcessCount";
            this.txtBottomLightImages2ProcessCount.Properties.ReadOnly = true;
            this.txtBottomLightImages2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBottomLightImages2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtBottomLightImages2ProcessCount.TabIndex = 85;
            // 
            // labelControl66
            // 
            this.labelControl66.Location = new System.Drawing.Point(343, 264);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(108, 15);
            this.labelControl66.TabIndex = 84;
            this.labelControl66.Text = "底面原图最大待处理";
            // 
            // txtFrontLightImages2ProcessCount
            // 
            this.txtFrontLightImages2ProcessCount.Location = new System.Drawing.Point(468, 213);
            this.txtFrontLightImages2ProcessCount.Name = "txtFrontLightImages2ProcessCount";
            this.txtFrontLightImages2ProcessCount.Properties.ReadOnly = true;
            this.txtFrontLightImages2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLightImages2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLightImages2ProcessCount.TabIndex = 83;
            // 
            // labelControl67
            // 
            this.labelControl67.Location = new System.Drawing.Point(319, 217);
            this.labelControl67.Name = "labelControl67";
            this.labelControl67.Size = new System.Drawing.Size(132, 15);
            this.labelControl67.TabIndex = 82;
            this.labelControl67.Text = "合并面光原图最大待处理";
            // 
            // txtFrontLight2Images2ProcessCount
            // 
            this.txtFrontLight2Images2ProcessCount.Location = new System.Drawing.Point(468, 168);
            this.txtFrontLight2Images2ProcessCount.Name = "txtFrontLight2Images2ProcessCount";
            this.txtFrontLight2Images2ProcessCount.Properties.ReadOnly = true;
            this.txtFrontLight2Images2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight2Images2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLight2Images2ProcessCount.TabIndex = 81;
            // 
            // labelControl68
            // 
            this.labelControl68.Location = new System.Drawing.Point(336, 172);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(115, 15);
            this.labelControl68.TabIndex = 80;
            this.labelControl68.Text = "面光原图2最大待处理";
            // 
            // txtFrontLight1Images2ProcessCount
            // 
            this.txtFrontLight1Images2ProcessCount.Location = new System.Drawing.Point(468, 123);
            this.txtFrontLight1Images2ProcessCount.Name = "txtFrontLight1Images2ProcessCount";
            this.txtFrontLight1Images2ProcessCount.Properties.ReadOnly = true;
            this.txtFrontLight1Images2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight1Images2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtFrontLight1Images2ProcessCount.TabIndex = 79;
            // 
            // labelControl69
            // 
            this.labelControl69.Location = new System.Drawing.Point(336, 127);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(115, 15);
            this.labelControl69.TabIndex = 78;
            this.labelControl69.Text = "面光原图1最大待处理";
            // 
            // txtBackLightImages2ProcessCount
            // 
            this.txtBackLightImages2ProcessCount.Location = new System.Drawing.Point(468, 36);
            this.txtBackLightImages2ProcessCount.Name = "txtBackLightImages2ProcessCount";
            this.txtBackLightImages2ProcessCount.Properties.ReadOnly = true;
            this.txtBackLightImages2ProcessCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBackLightImages2ProcessCount.Size = new System.Drawing.Size(100, 22);
            this.txtBackLightImages2ProcessCount.TabIndex = 77;
            // 
            // labelControl70
            // 
            this.labelControl70.Location = new System.Drawing.Point(344, 40);
            this.labelControl70.Name = "labelControl70";
            this.labelControl70.Size = new System.Drawing.Size(108, 15);
            this.labelControl70.TabIndex = 76;
            this.labelControl70.Text = "背光原图最大待处理";
            // 
            // labelControl61
            // 
            this.labelControl61.Location = new System.Drawing.Point(55, 267);
            this.labelControl61.Name = "labelControl61";
            this.labelControl61.Size = new System.Drawing.Size(84, 15);
            this.labelControl61.TabIndex = 75;
            this.labelControl61.Text = "底面原图线程数";
            // 
            // labelControl62
            // 
            this.labelControl62.Location = new System.Drawing.Point(31, 220);
            this.labelControl62.Name = "labelControl62";
            this.labelControl62.Size = new System.Drawing.Size(108, 15);
            this.labelControl62.TabIndex = 74;
            this.labelControl62.Text = "合并面光原图线程数";
            // 
            // labelControl63
            // 
            this.labelControl63.Location = new System.Drawing.Point(48, 175);
            this.labelControl63.Name = "labelControl63";
            this.labelControl63.Size = new System.Drawing.Size(91, 15);
            this.labelControl63.TabIndex = 73;
            this.labelControl63.Text = "面光原图2线程数";
            // 
            // labelControl64
            // 
            this.labelControl64.Location = new System.Drawing.Point(48, 130);
            this.labelControl64.Name = "labelControl64";
            this.labelControl64.Size = new System.Drawing.Size(91, 15);
            this.labelControl64.TabIndex = 72;
            this.labelControl64.Text = "面光原图1线程数";
            // 
            // labelControl65
            // 
            this.labelControl65.Location = new System.Drawing.Point(55, 40);
            this.labelControl65.Name = "labelControl65";
            this.labelControl65.Size = new System.Drawing.Size(84, 15);
            this.labelControl65.TabIndex = 71;
            this.labelControl65.Text = "背光原图线程数";
            // 
            // seBackLightImageThreads
            // 
            this.seBackLightImageThreads.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBackLightImageThreads.Location = new System.Drawing.Point(156, 36);
            this.seBackLightImageThreads.Name = "seBackLightImageThreads";
            this.seBackLightImageThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seBackLightImageThreads.Properties.IsFloatValue = false;
            this.seBackLightImageThreads.Properties.Mask.EditMask = "N00";
            this.seBackLightImageThreads.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seBackLightImageThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBackLightImageThreads.Size = new System.Drawing.Size(100, 22);
            this.seBackLightImageThreads.TabIndex = 86;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.gcAlgorithmToolTime);
            this.xtraTabPage3.Controls.Add(this.panelControl1);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(638, 630);
            this.xtraTabPage3.Text = "算法性能";
            // 
            // gcAlgorithmToolTime
            // 
            this.gcAlgorithmToolTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcAlgorithmToolTime.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcAlgorithmToolTime.Location = new System.Drawing.Point(0, 354);
            this.gcAlgorithmToolTime.MainView = this.gvAlgorithmToolTime;
            this.gcAlgorithmToolTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcAlgorithmToolTime.Name = "gcAlgorithmToolTime";
            this.gcAlgorithmToolTime.Size = new System.Drawing.Size(638, 276);
            this.gcAlgorithmToolTime.TabIndex = 46;
            this.gcAlgorithmToolTime.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAlgorithmToolTime});
            // 
            // gvAlgorithmToolTime
            // 
            this.gvAlgorithmToolTime.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.gvAlgorithmToolTime.DetailHeight = 291;
            this.gvAlgorithmToolTime.GridControl = this.gcAlgorithmToolTime;
            this.gvAlgorithmToolTime.Name = "gvAlgorithmToolTime";
            this.gvAlgorithmToolTime.OptionsFind.AllowFindPanel = false;
            this.gvAlgorithmToolTime.OptionsMenu.EnableColumnMenu = false;
            this.gvAlgorithmToolTime.OptionsMenu.EnableFooterMenu = false;
            this.gvAlgorithmToolTime.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvAlgorithmToolTime.OptionsView.ShowGroupPanel = false;
            this.gvAlgorithmToolTime.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "算法";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.MinWidth = 22;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 82;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "最小耗时(ms)";
            this.gridColumn2.FieldName = "Min";
            this.gridColumn2.MinWidth = 22;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 82;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "99.9%耗时(ms)";
            this.gridColumn3.FieldName = "P999";
            this.gridColumn3.MinWidth = 22;
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 82;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "最大耗时(ms)";
            this.gridColumn4.FieldName = "Max";
            this.gridColumn4.MinWidth = 22;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 82;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl45);
            this.panelControl1.Controls.Add(this.txtDetectionInProcessP999Time);
            this.panelControl1.Controls.Add(this.labelControl46);
            this.panelControl1.Controls.Add(this.txtDetectionInProcessMinTime);
            this.panelControl1.Controls.Add(this.labelControl47);
            this.panelControl1.Controls.Add(this.txtDetectionInProcessMaxTime);
            this.panelControl1.Controls.Add(this.labelControl48);
            this.panelControl1.Controls.Add(this.labelControl36);
            this.panelControl1.Controls.Add(this.txtBottomP999Time);
            this.panelControl1.Controls.Add(this.labelControl37);
            this.panelControl1.Controls.Add(this.txtBottomMinTime);
            this.panelControl1.Controls.Add(this.labelControl38);
            this.panelControl1.Controls.Add(this.txtBottomMaxTime);
            this.panelControl1.Controls.Add(this.labelControl39);
            this.panelControl1.Controls.Add(this.labelControl40);
            this.panelControl1.Controls.Add(this.txtFrontLightP999Time);
            this.panelControl1.Controls.Add(this.labelControl41);
            this.panelControl1.Controls.Add(this.txtFrontLightMinTime);
            this.panelControl1.Controls.Add(this.labelControl42);
            this.panelControl1.Controls.Add(this.txtFrontLightMaxTime);
            this.panelControl1.Controls.Add(this.labelControl43);
            this.panelControl1.Controls.Add(this.labelControl28);
            this.panelControl1.Controls.Add(this.txtFrontLight2P999Time);
            this.panelControl1.Controls.Add(this.labelControl29);
            this.panelControl1.Controls.Add(this.txtFrontLight2MinTime);
            this.panelControl1.Controls.Add(this.labelControl30);
            this.panelControl1.Controls.Add(this.txtFrontLight2MaxTime);
            this.panelControl1.Controls.Add(this.labelControl31);
            this.panelControl1.Controls.Add(this.labelControl80);
            this.panelControl1.Controls.Add(this.labelControl22);
            this.panelControl1.Controls.Add(this.txtCoaxialLightP999Time);
            this.panelControl1.Controls.Add(this.txtFrontLight1P999Time);
            this.panelControl1.Controls.Add(this.labelControl83);
            this.panelControl1.Controls.Add(this.labelControl23);
            this.panelControl1.Controls.Add(this.txtCoaxialLightMinTime);
            this.panelControl1.Controls.Add(this.txtFrontLight1MinTime);
            this.panelControl1.Controls.Add(this.labelControl82);
            this.panelControl1.Controls.Add(this.labelControl24);
            this.panelControl1.Controls.Add(this.txtCoaxialLightMaxTime);
            this.panelControl1.Controls.Add(this.labelControl81);
            this.panelControl1.Controls.Add(this.txtFrontLight1MaxTime);
            this.panelControl1.Controls.Add(this.labelControl25);
            this.panelControl1.Controls.Add(this.labelControl18);
            this.panelControl1.Controls.Add(this.txtBackLightP999Time);
            this.panelControl1.Controls.Add(this.labelControl19);
            this.panelControl1.Controls.Add(this.txtBackLightMinTime);
            this.panelControl1.Controls.Add(this.labelControl20);
            this.panelControl1.Controls.Add(this.txtBackLightMaxTime);
            this.panelControl1.Controls.Add(this.labelControl21);
            this.panelControl1.Controls.Add(this.labelControl17);
            this.panelControl1.Controls.Add(this.txtDetectionP999Time);
            this.panelControl1.Controls.Add(this.labelControl11);
            this.panelControl1.Controls.Add(this.txtDetectionMinTime);
            this.panelControl1.Controls.Add(this.labelControl15);
            this.panelControl1.Controls.Add(this.txtDetectionMaxTime);
            this.panelControl1.Controls.Add(this.labelControl16);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(638, 354);
            this.panelControl1.TabIndex = 45;
            // 
            // labelControl45
            // 
            this.labelControl45.Location = new System.Drawing.Point(11, 25);
            this.labelControl45.Name = "labelControl45";
            this.labelControl45.Size = new System.Drawing.Size(84, 15);
            this.labelControl45.TabIndex = 100;
            this.labelControl45.Text = "待检测对象数量";
            // 
            // txtDetectionInProcessP999Time
            // 
            this.txtDetectionInProcessP999Time.Location = new System.Drawing.Point(353, 21);
            this.txtDetectionInProcessP999Time.Name = "txtDetectionInProcessP999Time";
            this.txtDetectionInProcessP999Time.Properties.ReadOnly = true;
            this.txtDetectionInProcessP999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDetectionInProcessP999Time.Size = new System.Drawing.Size(70, 22);
            this.txtDetectionInProcessP999Time.TabIndex = 99;
            // 
            // labelControl46
            // 
            this.labelControl46.Location = new System.Drawing.Point(304, 25);
            this.labelControl46.Name = "labelControl46";
            this.labelControl46.Size = new System.Drawing.Size(35, 15);
            this.labelControl46.TabIndex = 98;
            this.labelControl46.Text = "99.9%";
            // 
            // txtDetectionInProcessMinTime
            // 
            this.txtDetectionInProcessMinTime.Location = new System.Drawing.Point(200, 21);
            this.txtDetectionInProcessMinTime.Name = "txtDetectionInProcessMinTime";
            this.txtDetectionInProcessMinTime.Properties.ReadOnly = true;
            this.txtDetectionInProcessMinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDetectionInProcessMinTime.Size = new System.Drawing.Size(70, 22);
            this.txtDetectionInProcessMinTime.TabIndex = 97;
            // 
            // labelControl47
            // 
            this.labelControl47.Location = new System.Drawing.Point(163, 24);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(24, 15);
            this.labelControl47.TabIndex = 96;
            this.labelControl47.Text = "最小";
            // 
            // txtDetectionInProcessMaxTime
            // 
            this.txtDetectionInProcessMaxTime.Location = new System.Drawing.Point(504, 21);
            this.txtDetectionInProcessMaxTime.Name = "txtDetectionInProcessMaxTime";
            this.txtDetectionInProcessMaxTime.Properties.ReadOnly = true;
            this.txtDetectionInProcessMaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDetectionInProcessMaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtDetectionInProcessMaxTime.TabIndex = 95;
            // 
            // labelControl48
            // 
            this.labelControl48.Location = new System.Drawing.Point(465, 25);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(24, 15);
            this.labelControl48.TabIndex = 94;
            this.labelControl48.Text = "最大";
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(11, 317);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(97, 15);
            this.labelControl36.TabIndex = 93;
            this.labelControl36.Text = "底面检测耗时(ms)";
            // 
            // txtBottomP999Time
            // 
            this.txtBottomP999Time.Location = new System.Drawing.Point(353, 310);
            this.txtBottomP999Time.Name = "txtBottomP999Time";
            this.txtBottomP999Time.Properties.ReadOnly = true;
            this.txtBottomP999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBottomP999Time.Size = new System.Drawing.Size(70, 22);
            this.txtBottomP999Time.TabIndex = 92;
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(304, 313);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(35, 15);
            this.labelControl37.TabIndex = 91;
            this.labelControl37.Text = "99.9%";
            // 
            // txtBottomMinTime
            // 
            this.txtBottomMinTime.Location = new System.Drawing.Point(200, 314);
            this.txtBottomMinTime.Name = "txtBottomMinTime";
            this.txtBottomMinTime.Properties.ReadOnly = true;
            this.txtBottomMinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBottomMinTime.Size = new System.Drawing.Size(70, 22);
            this.txtBottomMinTime.TabIndex = 90;
            // 
            // labelControl38
            // 
            this.labelControl38.Location = new System.Drawing.Point(163, 317);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(24, 15);
            this.labelControl38.TabIndex = 89;
            this.labelControl38.Text = "最小";
            // 
            // txtBottomMaxTime
            // 
            this.txtBottomMaxTime.Location = new System.Drawing.Point(504, 310);
            this.txtBottomMaxTime.Name = "txtBottomMaxTime";
            this.txtBottomMaxTime.Properties.ReadOnly = true;
            this.txtBottomMaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBottomMaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtBottomMaxTime.TabIndex = 88;
            // 
            // labelControl39
            // 
            this.labelControl39.Location = new System.Drawing.Point(465, 313);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(24, 15);
            this.labelControl39.TabIndex = 87;
            this.labelControl39.Text = "最大";
            // 
            // labelControl40
            // 
            this.labelControl40.Location = new System.Drawing.Point(11, 271);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(97, 15);
            this.labelControl40.TabIndex = 86;
            this.labelControl40.Text = "合并检测耗时(ms)";
            // 
            // txtFrontLightP999Time
            // 
            this.txtFrontLightP999Time.Location = new System.Drawing.Point(353, 268);
            this.txtFrontLightP999Time.Name = "txtFrontLightP999Time";
            this.txtFrontLightP999Time.Properties.ReadOnly = true;
            this.txtFrontLightP999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLightP999Time.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLightP999Time.TabIndex = 85;
            // 
            // labelControl41
            // 
            this.labelControl41.Location = new System.Drawing.Point(304, 272);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(35, 15);
            this.labelControl41.TabIndex = 84;
            this.labelControl41.Text = "99.9%";
            // 
            // txtFrontLightMinTime
            // 
            this.txtFrontLightMinTime.Location = new System.Drawing.Point(200, 268);
            this.txtFrontLightMinTime.Name = "txtFrontLightMinTime";
            this.txtFrontLightMinTime.Properties.ReadOnly = true;
            this.txtFrontLightMinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLightMinTime.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLightMinTime.TabIndex = 83;
            // 
            // labelControl42
            // 
            this.labelControl42.Location = new System.Drawing.Point(163, 271);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(24, 15);
            this.labelControl42.TabIndex = 82;
            this.labelControl42.Text = "最小";
            // 
            // txtFrontLightMaxTime
            // 
            this.txtFrontLightMaxTime.Location = new System.Drawing.Point(504, 268);
            this.txtFrontLightMaxTime.Name = "txtFrontLightMaxTime";
            this.txtFrontLightMaxTime.Properties.ReadOnly = true;
            this.txtFrontLightMaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLightMaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLightMaxTime.TabIndex = 81;
            // 
            // labelControl43
            // 
            this.labelControl43.Location = new System.Drawing.Point(465, 272);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(24, 15);
            this.labelControl43.TabIndex = 80;
            this.labelControl43.Text = "最大";
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(11, 230);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(104, 15);
            this.labelControl28.TabIndex = 72;
            this.labelControl28.Text = "面光检测2耗时(ms)";
            // 
            // txtFrontLight2P999Time
            // 
            this.txtFrontLight2P999Time.Location = new System.Drawing.Point(353, 227);
            this.txtFrontLight2P999Time.Name = "txtFrontLight2P999Time";
            this.txtFrontLight2P999Time.Properties.ReadOnly = true;
            this.txtFrontLight2P999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight2P999Time.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLight2P999Time.TabIndex = 71;
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(304, 230);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(35, 15);
            this.labelControl29.TabIndex = 70;
            this.labelControl29.Text = "99.9%";
            // 
            // txtFrontLight2MinTime
            // 
            this.txtFrontLight2MinTime.Location = new System.Drawing.Point(200, 227);
            this.txtFrontLight2MinTime.Name = "txtFrontLight2MinTime";
            this.txtFrontLight2MinTime.Properties.ReadOnly = true;
            this.txtFrontLight2MinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight2MinTime.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLight2MinTime.TabIndex = 69;
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(163, 230);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(24, 15);
            this.labelControl30.TabIndex = 68;
            this.labelControl30.Text = "最小";
            // 
            // txtFrontLight2MaxTime
            // 
            this.txtFrontLight2MaxTime.Location = new System.Drawing.Point(504, 227);
            this.txtFrontLight2MaxTime.Name = "txtFrontLight2MaxTime";
            this.txtFrontLight2MaxTime.Properties.ReadOnly = true;
            this.txtFrontLight2MaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight2MaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLight2MaxTime.TabIndex = 67;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(465, 230);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(24, 15);
            this.labelControl31.TabIndex = 66;
            this.labelControl31.Text = "最大";
            // 
            // labelControl80
            // 
            this.labelControl80.Location = new System.Drawing.Point(11, 150);
            this.labelControl80.Name = "labelControl80";
            this.labelControl80.Size = new System.Drawing.Size(97, 15);
            this.labelControl80.TabIndex = 65;
            this.labelControl80.Text = "同轴检测耗时(ms)";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(11, 192);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(104, 15);
            this.labelControl22.TabIndex = 65;
            this.labelControl22.Text = "面光检测1耗时(ms)";
            // 
            // txtCoaxialLightP999Time
            // 
            this.txtCoaxialLightP999Time.Location = new System.Drawing.Point(353, 147);
            this.txtCoaxialLightP999Time.Name = "txtCoaxialLightP999Time";
            this.txtCoaxialLightP999Time.Properties.ReadOnly = true;
            this.txtCoaxialLightP999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCoaxialLightP999Time.Size = new System.Drawing.Size(70, 22);
            this.txtCoaxialLightP999Time.TabIndex = 64;
            // 
            // txtFrontLight1P999Time
            // 
            this.txtFrontLight1P999Time.Location = new System.Drawing.Point(353, 185);
            this.txtFrontLight1P999Time.Name = "txtFrontLight1P999Time";
            this.txtFrontLight1P999Time.Properties.ReadOnly = true;
            this.txtFrontLight1P999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight1P999Time.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLight1P999Time.TabIndex = 64;
            // 
            // labelControl83
            // 
            this.labelControl83.Location = new System.Drawing.Point(304, 150);
            this.labelControl83.Name = "labelControl83";
            this.labelControl83.Size = new System.Drawing.Size(35, 15);
            this.labelControl83.TabIndex = 63;
            this.labelControl83.Text = "99.9%";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(304, 188);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(35, 15);
            this.labelControl23.TabIndex = 63;
            this.labelControl23.Text = "99.9%";
            // 
            // txtCoaxialLightMinTime
            // 
            this.txtCoaxialLightMinTime.Location = new System.Drawing.Point(200, 147);
            this.txtCoaxialLightMinTime.Name = "txtCoaxialLightMinTime";
            this.txtCoaxialLightMinTime.Properties.ReadOnly = true;
            this.txtCoaxialLightMinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCoaxialLightMinTime.Size = new System.Drawing.Size(70, 22);
            this.txtCoaxialLightMinTime.TabIndex = 62;
            // 
            // txtFrontLight1MinTime
            // 
            this.txtFrontLight1MinTime.Location = new System.Drawing.Point(200, 185);
            this.txtFrontLight1MinTime.Name = "txtFrontLight1MinTime";
            this.txtFrontLight1MinTime.Properties.ReadOnly = true;
            this.txtFrontLight1MinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight1MinTime.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLight1MinTime.TabIndex = 62;
            // 
            // labelControl82
            // 
            this.labelControl82.Location = new System.Drawing.Point(163, 148);
            this.labelControl82.Name = "labelControl82";
            this.labelControl82.Size = new System.Drawing.Size(24, 15);
            this.labelControl82.TabIndex = 61;
            this.labelControl82.Text = "最小";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(163, 189);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(24, 15);
            this.labelControl24.TabIndex = 61;
            this.labelControl24.Text = "最小";
            // 
            // txtCoaxialLightMaxTime
            // 
            this.txtCoaxialLightMaxTime.Location = new System.Drawing.Point(504, 147);
            this.txtCoaxialLightMaxTime.Name = "txtCoaxialLightMaxTime";
            this.txtCoaxialLightMaxTime.Properties.ReadOnly = true;
            this.txtCoaxialLightMaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCoaxialLightMaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtCoaxialLightMaxTime.TabIndex = 60;
            // 
            // labelControl81
            // 
            this.labelControl81.Location = new System.Drawing.Point(465, 150);
            this.labelControl81.Name = "labelControl81";
            this.labelControl81.Size = new System.Drawing.Size(24, 15);
            this.labelControl81.TabIndex = 59;
            this.labelControl81.Text = "最大";
            // 
            // txtFrontLight1MaxTime
            // 
            this.txtFrontLight1MaxTime.Location = new System.Drawing.Point(504, 185);
            this.txtFrontLight1MaxTime.Name = "txtFrontLight1MaxTime";
            this.txtFrontLight1MaxTime.Properties.ReadOnly = true;
            this.txtFrontLight1MaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtFrontLight1MaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtFrontLight1MaxTime.TabIndex = 60;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(465, 188);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(24, 15);
            this.labelControl25.TabIndex = 59;
            this.labelControl25.Text = "最大";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(11, 107);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(97, 15);
            this.labelControl18.TabIndex = 58;
            this.labelControl18.Text = "背光检测耗时(ms)";
            // 
            // txtBackLightP999Time
            // 
            this.txtBackLightP999Time.Location = new System.Drawing.Point(353, 105);
            this.txtBackLightP999Time.Name = "txtBackLightP999Time";
            this.txtBackLightP999Time.Properties.ReadOnly = true;
            this.txtBackLightP999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBackLightP999Time.Size = new System.Drawing.Size(70, 22);
            this.txtBackLightP999Time.TabIndex = 57;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(304, 108);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(35, 15);
            this.labelControl19.TabIndex = 56;
            this.labelControl19.Text = "99.9%";
            // 
            // txtBackLightMinTime
            // 
            this.txtBackLightMinTime.Location = new System.Drawing.Point(200, 105);
            this.txtBackLightMinTime.Name = "txtBackLightMinTime";
            this.txtBackLightMinTime.Properties.ReadOnly = true;
            this.txtBackLightMinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBackLightMinTime.Size = new System.Drawing.Size(70, 22);
            this.txtBackLightMinTime.TabIndex = 55;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(163, 107);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(24, 15);
            this.labelControl20.TabIndex = 54;
            this.labelControl20.Text = "最小";
            // 
            // txtBackLightMaxTime
            // 
            this.txtBackLightMaxTime.Location = new System.Drawing.Point(504, 105);
            this.txtBackLightMaxTime.Name = "txtBackLightMaxTime";
            this.txtBackLightMaxTime.Properties.ReadOnly = true;
            this.txtBackLightMaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtBackLightMaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtBackLightMaxTime.TabIndex = 53;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(465, 108);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(24, 15);
            this.labelControl21.TabIndex = 52;
            this.labelControl21.Text = "最大";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(11, 66);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(97, 15);
            this.labelControl17.TabIndex = 51;
            this.labelControl17.Text = "物料检测耗时(ms)";
            // 
            // txtDetectionP999Time
            // 
            this.txtDetectionP999Time.Location = new System.Drawing.Point(353, 63);
            this.txtDetectionP999Time.Name = "txtDetectionP999Time";
            this.txtDetectionP999Time.Properties.ReadOnly = true;
            this.txtDetectionP999Time.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDetectionP999Time.Size = new System.Drawing.Size(70, 22);
            this.txtDetectionP999Time.TabIndex = 50;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(304, 66);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(35, 15);
            this.labelControl11.TabIndex = 49;
            this.labelControl11.Text = "99.9%";
            // 
            // txtDetectionMinTime
            // 
            this.txtDetectionMinTime.EditValue = "";
            this.txtDetectionMinTime.Location = new System.Drawing.Point(200, 63);
            this.txtDetectionMinTime.Name = "txtDetectionMinTime";
            this.txtDetectionMinTime.Properties.ReadOnly = true;
            this.txtDetectionMinTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDetectionMinTime.Size = new System.Drawing.Size(70, 22);
            this.txtDetectionMinTime.TabIndex = 48;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(163, 66);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(24, 15);
            this.labelControl15.TabIndex = 47;
            this.labelControl15.Text = "最小";
            // 
            // txtDetectionMaxTime
            // 
            this.txtDetectionMaxTime.Location = new System.Drawing.Point(504, 63);
            this.txtDetectionMaxTime.Name = "txtDetectionMaxTime";
            this.txtDetectionMaxTime.Properties.ReadOnly = true;
            this.txtDetectionMaxTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDetectionMaxTime.Size = new System.Drawing.Size(70, 22);
            this.txtDetectionMaxTime.TabIndex = 46;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(465, 66);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(24, 15);
            this.labelControl16.TabIndex = 45;
            this.labelControl16.Text = "最大";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.panelControl2);
            this.xtraTabPage4.Controls.Add(this.panelControl4);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.PageVisible = false;
            this.xtraTabPage4.Size = new System.Drawing.Size(638, 630);
            this.xtraTabPage4.Text = "剥料信息";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.xtraTabControlMark);
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 178);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(638, 452);
            this.panelControl2.TabIndex = 46;
            // 
            // xtraTabControlMark
            // 
            this.xtraTabControlMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlMark.Location = new System.Drawing.Point(2, 74);
            this.xtraTabControlMark.Name = "xtraTabControlMark";
            this.xtraTabControlMark.SelectedTabPage = this.pgMarked;
            this.xtraTabControlMark.Size = new System.Drawing.Size(634, 376);
            this.xtraTabControlMark.TabIndex = 0;
            this.xtraTabControlMark.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgMarked,
            this.pgMarking,
            this.pgToMark});
            this.xtraTabControlMark.Tag = "1";
            this.xtraTabControlMark.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlMark_SelectedPageChanged);
            // 
            // pgMarked
            // 
            this.pgMarked.Controls.Add(this.gcMarked);
            this.pgMarked.Name = "pgMarked";
            this.pgMarked.Size = new System.Drawing.Size(632, 351);
            this.pgMarked.Tag = "0";
            this.pgMarked.Text = "已经剥料";
            // 
            // gcMarked
            // 
            this.gcMarked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcMarked.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcMarked.Location = new System.Drawing.Point(0, 0);
            this.gcMarked.MainView = this.gridView3;
            this.gcMarked.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcMarked.Name = "gcMarked";
            this.gcMarked.Size = new System.Drawing.Size(632, 351);
            this.gcMarked.TabIndex = 48;
            this.gcMarked.Tag = "0";
            this.gcMarked.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16});
            this.gridView3.DetailHeight = 291;
            this.gridView3.GridControl = this.gcMarked;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsFind.AllowFindPanel = false;
            this.gridView3.OptionsMenu.EnableColumnMenu = false;
            this.gridView3.OptionsMenu.EnableFooterMenu = false;
            this.gridView3.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView3.OptionsSelection.MultiSelect = true;
            this.gridView3.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ShowIndicator = false;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "位置1";
            this.gridColumn13.DisplayFormat.FormatString = "F1";
            this.gridColumn13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn13.FieldName = "Column0";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 0;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "位置2";
            this.gridColumn14.DisplayFormat.FormatString = "F1";
            this.gridColumn14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn14.FieldName = "Column1";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 1;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "位置3";
            this.gridColumn15.DisplayFormat.FormatString = "F1";
            this.gridColumn15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn15.FieldName = "Column2";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 2;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "位置4";
            this.gridColumn16.DisplayFormat.FormatString = "F1";
            this.gridColumn16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn16.FieldName = "Column3";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowEdit = false;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 3;
            // 
            // pgMarking
            // 
            this.pgMarking.Controls.Add(this.gcMarking);
            this.pgMarking.Name = "pgMarking";
            this.pgMarking.Size = new System.Drawing.Size(632, 351);
            this.pgMarking.Tag = "1";
            this.pgMarking.Text = "将要剥料";
            // 
            // gcMarking
            // 
            this.gcMarking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcMarking.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcMarking.Location = new System.Drawing.Point(0, 0);
            this.gcMarking.MainView = this.gridView1;
            this.gcMarking.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcMarking.Name = "gcMarking";
            this.gcMarking.Size = new System.Drawing.Size(632, 351);
            this.gcMarking.TabIndex = 47;
            this.gcMarking.Tag = "1";
            this.gcMarking.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.gridView1.DetailHeight = 291;
            this.gridView1.GridControl = this.gcMarking;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "位置1";
            this.gridColumn5.DisplayFormat.FormatString = "F1";
            this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn5.FieldName = "Column0";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "位置2";
            this.gridColumn6.DisplayFormat.FormatString = "F1";
            this.gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn6.FieldName = "Column1";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "位置3";
            this.gridColumn7.DisplayFormat.FormatString = "F1";
            this.gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn7.FieldName = "Column2";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 2;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "位置4";
            this.gridColumn8.DisplayFormat.FormatString = "F1";
            this.gridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn8.FieldName = "Column3";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 3;
            // 
            // pgToMark
            // 
            this.pgToMark.Controls.Add(this.gcToMark);
            this.pgToMark.Name = "pgToMark";
            this.pgToMark.Size = new System.Drawing.Size(632, 351);
            this.pgToMark.Tag = "2";
            this.pgToMark.Text = "尚未剥料";
            // 
            // gcToMark
            // 
            this.gcToMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcToMark.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcToMark.Location = new System.Drawing.Point(0, 0);
            this.gcToMark.MainView = this.gridView2;
            this.gcToMark.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gcToMark.Name = "gcToMark";
            this.gcToMark.Size = new System.Drawing.Size(632, 351);
            this.gcToMark.TabIndex = 48;
            this.gcToMark.Tag = "2";
            this.gcToMark.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12});
            this.gridView2.DetailHeight = 291;
            this.gridView2.GridControl = this.gcToMark;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsFind.AllowFindPanel = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "位置1";
            this.gridColumn9.DisplayFormat.FormatString = "F1";
            this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn9.FieldName = "Column0";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "位置2";
            this.gridColumn10.DisplayFormat.FormatString = "F1";
            this.gridColumn10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn10.FieldName = "Column1";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "位置3";
            this.gridColumn11.DisplayFormat.FormatString = "F1";
            this.gridColumn11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn11.FieldName = "Column2";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 2;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "位置4";
            this.gridColumn12.DisplayFormat.FormatString = "F1";
            this.gridColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn12.FieldName = "Column3";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 3;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.txtCount4);
            this.panelControl3.Controls.Add(this.labelControl53);
            this.panelControl3.Controls.Add(this.txtCount3);
            this.panelControl3.Controls.Add(this.labelControl52);
            this.panelControl3.Controls.Add(this.txtCount2);
            this.panelControl3.Controls.Add(this.labelControl51);
            this.panelControl3.Controls.Add(this.txtCount1);
            this.panelControl3.Controls.Add(this.labelControl50);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(2, 2);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(634, 72);
            this.panelControl3.TabIndex = 1;
            // 
            // txtCount4
            // 
            this.txtCount4.EditValue = "";
            this.txtCount4.Location = new System.Drawing.Point(535, 22);
            this.txtCount4.Name = "txtCount4";
            this.txtCount4.Properties.ReadOnly = true;
            this.txtCount4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCount4.Size = new System.Drawing.Size(78, 22);
            this.txtCount4.TabIndex = 44;
            this.txtCount4.Tag = "4";
            // 
            // labelControl53
            // 
            this.labelControl53.Location = new System.Drawing.Point(498, 26);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(31, 15);
            this.labelControl53.TabIndex = 43;
            this.labelControl53.Text = "剥料4";
            // 
            // txtCount3
            // 
            this.txtCount3.EditValue = "";
            this.txtCount3.Location = new System.Drawing.Point(374, 22);
            this.txtCount3.Name = "txtCount3";
            this.txtCount3.Properties.ReadOnly = true;
            this.txtCount3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCount3.Size = new System.Drawing.Size(78, 22);
            this.txtCount3.TabIndex = 42;
            this.txtCount3.Tag = "3";
            // 
            // labelControl52
            // 
            this.labelControl52.Location = new System.Drawing.Point(337, 26);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(31, 15);
            this.labelControl52.TabIndex = 41;
            this.labelControl52.Text = "剥料3";
            // 
            // txtCount2
            // 
            this.txtCount2.EditValue = "";
            this.txtCount2.Location = new System.Drawing.Point(213, 22);
            this.txtCount2.Name = "txtCount2";
            this.txtCount2.Properties.ReadOnly = true;
            this.txtCount2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCount2.Size = new System.Drawing.Size(78, 22);
            this.txtCount2.TabIndex = 40;
            this.txtCount2.Tag = "2";
            // 
            // labelControl51
            // 
            this.labelControl51.Location = new System.Drawing.Point(176, 26);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(31, 15);
            this.labelControl51.TabIndex = 39;
            this.labelControl51.Text = "剥料2";
            // 
            // txtCount1
            // 
            this.txtCount1.EditValue = "";
            this.txtCount1.Location = new System.Drawing.Point(52, 22);
            this.txtCount1.Name = "txtCount1";
            this.txtCount1.Properties.ReadOnly = true;
            this.txtCount1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtCount1.Size = new System.Drawing.Size(78, 22);
            this.txtCount1.TabIndex = 38;
            this.txtCount1.Tag = "1";
            // 
            // labelControl50
            // 
            this.labelControl50.Location = new System.Drawing.Point(15, 26);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(31, 15);
            this.labelControl50.TabIndex = 26;
            this.labelControl50.Text = "剥料1";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.txtToMarkCount);
            this.panelControl4.Controls.Add(this.labelControl58);
            this.panelControl4.Controls.Add(this.labelControl13);
            this.panelControl4.Controls.Add(this.labelControl14);
            this.panelControl4.Controls.Add(this.txtMarkingCount);
            this.panelControl4.Controls.Add(this.txtMaxDelay);
            this.panelControl4.Controls.Add(this.labelControl57);
            this.panelControl4.Controls.Add(this.txtMinDelay);
            this.panelControl4.Controls.Add(this.txtMissingCount);
            this.panelControl4.Controls.Add(this.labelControl12);
            this.panelControl4.Controls.Add(this.labelControl56);
            this.panelControl4.Controls.Add(this.txtP99Delay);
            this.panelControl4.Controls.Add(this.txtMarkIgnoreTimes);
            this.panelControl4.Controls.Add(this.labelControl49);
            this.panelControl4.Controls.Add(this.labelControl55);
            this.panelControl4.Controls.Add(this.txtDPos);
            this.panelControl4.Controls.Add(this.txtUnmarkCount);
            this.panelControl4.Controls.Add(this.labelControl54);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(638, 178);
            this.panelControl4.TabIndex = 47;
            // 
            // txtToMarkCount
            // 
            this.txtToMarkCount.EditValue = "";
            this.txtToMarkCount.Location = new System.Drawing.Point(537, 133);
            this.txtToMarkCount.Name = "txtToMarkCount";
            this.txtToMarkCount.Properties.ReadOnly = true;
            this.txtToMarkCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtToMarkCount.Size = new System.Drawing.Size(78, 22);
            this.txtToMarkCount.TabIndex = 47;
            // 
            // labelControl58
            // 
            this.labelControl58.Location = new System.Drawing.Point(505, 134);
            this.labelControl58.Name = "labelControl58";
            this.labelControl58.Size = new System.Drawing.Size(24, 15);
            this.labelControl58.TabIndex = 46;
            this.labelControl58.Text = "未打";
            this.labelControl58.ToolTip = "还未发送剥料位置";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(44, 25);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(48, 15);
            this.labelControl13.TabIndex = 20;
            this.labelControl13.Text = "最小距离";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(450, 25);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(48, 15);
            this.labelControl14.TabIndex = 18;
            this.labelControl14.Text = "最大距离";
            // 
            // txtMarkingCount
            // 
            this.txtMarkingCount.EditValue = "";
            this.txtMarkingCount.Location = new System.Drawing.Point(376, 133);
            this.txtMarkingCount.Name = "txtMarkingCount";
            this.txtMarkingCount.Properties.ReadOnly = true;
            this.txtMarkingCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtMarkingCount.Size = new System.Drawing.Size(78, 22);
            this.txtMarkingCount.TabIndex = 45;
            // 
            // txtMaxDelay
            // 
            this.txtMaxDelay.Location = new System.Drawing.Point(516, 24);
            this.txtMaxDelay.Name = "txtMaxDelay";
            this.txtMaxDelay.Properties.ReadOnly = true;
            this.txtMaxDelay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtMaxDelay.Size = new System.Drawing.Size(100, 22);
            this.txtMaxDelay.TabIndex = 19;
            // 
            // labelControl57
            // 
            this.labelControl57.Location = new System.Drawing.Point(344, 134);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(24, 15);
            this.labelControl57.TabIndex = 44;
            this.labelControl57.Text = "将打";
            this.labelControl57.ToolTip = "已发送剥料位置，尚未走到此次";
            // 
            // txtMinDelay
            // 
            this.txtMinDelay.Location = new System.Drawing.Point(110, 24);
            this.txtMinDelay.Name = "txtMinDelay";
            this.txtMinDelay.Properties.ReadOnly = true;
            this.txtMinDelay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtMinDelay.Size = new System.Drawing.Size(100, 22);
            this.txtMinDelay.TabIndex = 21;
            // 
            // txtMissingCount
            // 
            this.txtMissingCount.EditValue = "";
            this.txtMissingCount.Location = new System.Drawing.Point(54, 133);
            this.txtMissingCount.Name = "txtMissingCount";
            this.txtMissingCount.Properties.ReadOnly = true;
            this.txtMissingCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtMissingCount.Size = new System.Drawing.Size(78, 22);
            this.txtMissingCount.TabIndex = 43;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(239, 25);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(49, 15);
            this.labelControl12.TabIndex = 22;
            this.labelControl12.Text = "99%距离";
            // 
            // labelControl56
            // 
            this.labelControl56.Location = new System.Drawing.Point(20, 134);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(24, 15);
            this.labelControl56.TabIndex = 42;
            this.labelControl56.Text = "错过";
            this.labelControl56.ToolTip = "错过剥料时机";
            // 
            // txtP99Delay
            // 
            this.txtP99Delay.Location = new System.Drawing.Point(305, 24);
            this.txtP99Delay.Name = "txtP99Delay";
            this.txtP99Delay.Properties.ReadOnly = true;
            this.txtP99Delay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtP99Delay.Size = new System.Drawing.Size(100, 22);
            this.txtP99Delay.TabIndex = 23;
            // 
            // txtMarkIgnoreTimes
            // 
            this.txtMarkIgnoreTimes.EditValue = "";
            this.txtMarkIgnoreTimes.Location = new System.Drawing.Point(215, 133);
            this.txtMarkIgnoreTimes.Name = "txtMarkIgnoreTimes";
            this.txtMarkIgnoreTimes.Properties.ReadOnly = true;
            this.txtMarkIgnoreTimes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtMarkIgnoreTimes.Size = new System.Drawing.Size(78, 22);
            this.txtMarkIgnoreTimes.TabIndex = 37;
            // 
            // labelControl49
            // 
            this.labelControl49.Location = new System.Drawing.Point(438, 84);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(60, 15);
            this.labelControl49.TabIndex = 24;
            this.labelControl49.Text = "伺服轴位置";
            // 
            // labelControl55
            // 
            this.labelControl55.Location = new System.Drawing.Point(183, 134);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(24, 15);
            this.labelControl55.TabIndex = 36;
            this.labelControl55.Text = "忽略";
            this.labelControl55.ToolTip = "加入剥料位置，控制卡忽略";
            // 
            // txtDPos
            // 
            this.txtDPos.EditValue = "";
            this.txtDPos.Location = new System.Drawing.Point(515, 82);
            this.txtDPos.Name = "txtDPos";
            this.txtDPos.Properties.ReadOnly = true;
            this.txtDPos.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDPos.Size = new System.Drawing.Size(100, 22);
            this.txtDPos.TabIndex = 25;
            // 
            // txtUnmarkCount
            // 
            this.txtUnmarkCount.EditValue = "";
            this.txtUnmarkCount.Location = new System.Drawing.Point(305, 82);
            this.txtUnmarkCount.Name = "txtUnmarkCount";
            this.txtUnmarkCount.Properties.ReadOnly = true;
            this.txtUnmarkCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtUnmarkCount.Size = new System.Drawing.Size(100, 22);
            this.txtUnmarkCount.TabIndex = 35;
            // 
            // labelControl54
            // 
            this.labelControl54.Location = new System.Drawing.Point(44, 84);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(229, 15);
            this.labelControl54.TabIndex = 34;
            this.labelControl54.Text = "总计未剥料（= 错过 + 忽略 + 将打 + 未打）";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.splitContainer1);
            this.xtraTabPage2.Controls.Add(this.rdgrpCaptureImage);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(638, 630);
            this.xtraTabPage2.Text = "时间间隔";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 48);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lbProcessImageTime);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(638, 582);
            this.splitContainer1.SplitterDistance = 423;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lbCaptureImageTime);
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lbCaptureImageInterval);
            this.splitContainer2.Panel2.Controls.Add(this.panel2);
            this.splitContainer2.Size = new System.Drawing.Size(423, 582);
            this.splitContainer2.SplitterDistance = 222;
            this.splitContainer2.TabIndex = 2;
            // 
            // lbCaptureImageTime
            // 
            this.lbCaptureImageTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCaptureImageTime.FormattingEnabled = true;
            this.lbCaptureImageTime.ItemHeight = 15;
            this.lbCaptureImageTime.Location = new System.Drawing.Point(0, 82);
            this.lbCaptureImageTime.Name = "lbCaptureImageTime";
            this.lbCaptureImageTime.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbCaptureImageTime.Size = new System.Drawing.Size(222, 500);
            this.lbCaptureImageTime.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 82);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "原图获取时间";
            // 
            // lbCaptureImageInterval
            // 
            this.lbCaptureImageInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCaptureImageInterval.FormattingEnabled = true;
            this.lbCaptureImageInterval.ItemHeight = 15;
            this.lbCaptureImageInterval.Location = new System.Drawing.Point(0, 82);
            this.lbCaptureImageInterval.Name = "lbCaptureImageInterval";
            this.lbCaptureImageInterval.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbCaptureImageInterval.Size = new System.Drawing.Size(197, 500);
            this.lbCaptureImageInterval.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.lCaptureImageIntervalPercentage);
            this.panel2.Controls.Add(this.lCaptureImageIntervalMax);
            this.panel2.Controls.Add(this.lCaptureImageIntervalMin);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(197, 82);
            this.panel2.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(137, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 15);
            this.label6.TabIndex = 3;
            this.label6.Text = "最大";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(74, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 3;
            this.label5.Text = "90%";
            // 
            // lCaptureImageIntervalPercentage
            // 
            this.lCaptureImageIntervalPercentage.AutoSize = true;
            this.lCaptureImageIntervalPercentage.Location = new System.Drawing.Point(74, 62);
            this.lCaptureImageIntervalPercentage.Name = "lCaptureImageIntervalPercentage";
            this.lCaptureImageIntervalPercentage.Size = new System.Drawing.Size(28, 15);
            this.lCaptureImageIntervalPercentage.TabIndex = 3;
            this.lCaptureImageIntervalPercentage.Text = "100";
            // 
            // lCaptureImageIntervalMax
            // 
            this.lCaptureImageIntervalMax.AutoSize = true;
            this.lCaptureImageIntervalMax.Location = new System.Drawing.Point(140, 62);
            this.lCaptureImageIntervalMax.Name = "lCaptureImageIntervalMax";
            this.lCaptureImageIntervalMax.Size = new System.Drawing.Size(28, 15);
            this.lCaptureImageIntervalMax.TabIndex = 3;
            this.lCaptureImageIntervalMax.Text = "100";
            // 
            // lCaptureImageIntervalMin
            // 
            this.lCaptureImageIntervalMin.AutoSize = true;
            this.lCaptureImageIntervalMin.Location = new System.Drawing.Point(3, 62);
            this.lCaptureImageIntervalMin.Name = "lCaptureImageIntervalMin";
            this.lCaptureImageIntervalMin.Size = new System.Drawing.Size(28, 15);
            this.lCaptureImageIntervalMin.TabIndex = 3;
            this.lCaptureImageIntervalMin.Text = "100";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "最小";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(49, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "原图取图间隔";
            // 
            // lbProcessImageTime
            // 
            this.lbProcessImageTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbProcessImageTime.FormattingEnabled = true;
            this.lbProcessImageTime.ItemHeight = 15;
            this.lbProcessImageTime.Location = new System.Drawing.Point(0, 82);
            this.lbProcessImageTime.Name = "lbProcessImageTime";
            this.lbProcessImageTime.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbProcessImageTime.Size = new System.Drawing.Size(211, 500);
            this.lbProcessImageTime.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.lProcessImageTimePercentage);
            this.panel3.Controls.Add(this.lProcessImageTimeMax);
            this.panel3.Controls.Add(this.lProcessImageTimeMin);
            this.panel3.Controls.Add(this.label15);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(211, 82);
            this.panel3.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(139, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 15);
            this.label10.TabIndex = 4;
            this.label10.Text = "最大";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(76, 33);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 15);
            this.label11.TabIndex = 5;
            this.label11.Text = "90%";
            // 
            // lProcessImageTimePercentage
            // 
            this.lProcessImageTimePercentage.AutoSize = true;
            this.lProcessImageTimePercentage.Location = new System.Drawing.Point(76, 64);
            this.lProcessImageTimePercentage.Name = "lProcessImageTimePercentage";
            this.lProcessImageTimePercentage.Size = new System.Drawing.Size(28, 15);
            this.lProcessImageTimePercentage.TabIndex = 6;
            this.lProcessImageTimePercentage.Text = "100";
            // 
            // lProcessImageTimeMax
            // 
            this.lProcessImageTimeMax.AutoSize = true;
            this.lProcessImageTimeMax.Location = new System.Drawing.Point(142, 64);
            this.lProcessImageTimeMax.Name = "lProcessImageTimeMax";
            this.lProcessImageTimeMax.Size = new System.Drawing.Size(28, 15);
            this.lProcessImageTimeMax.TabIndex = 7;
            this.lProcessImageTimeMax.Text = "100";
            // 
            // lProcessImageTimeMin
            // 
            this.lProcessImageTimeMin.AutoSize = true;
            this.lProcessImageTimeMin.Location = new System.Drawing.Point(5, 64);
            this.lProcessImageTimeMin.Name = "lProcessImageTimeMin";
            this.lProcessImageTimeMin.Size = new System.Drawing.Size(28, 15);
            this.lProcessImageTimeMin.TabIndex = 8;
            this.lProcessImageTimeMin.Text = "100";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(5, 33);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(31, 15);
            this.label15.TabIndex = 9;
            this.label15.Text = "最小";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(49, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "原图切图时间";
            // 
            // rdgrpCaptureImage
            // 
            this.rdgrpCaptureImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdgrpCaptureImage.Location = new System.Drawing.Point(0, 0);
            this.rdgrpCaptureImage.Name = "rdgrpCaptureImage";
            this.rdgrpCaptureImage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "背光", true, ((short)(0))),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "同轴", true, ((short)(1)), ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "面光1", true, ((short)(2))),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "面光2", true, ((short)(3))),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "底面", true, ((short)(5)))});
            this.rdgrpCaptureImage.Size = new System.Drawing.Size(638, 48);
            this.rdgrpCaptureImage.TabIndex = 2;
            this.rdgrpCaptureImage.SelectedIndexChanged += new System.EventHandler(this.rdgrpCaptureImage_SelectedIndexChanged);
            // 
            // FrmRuntimeInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 655);
            this.Controls.Add(this.xtraTabControl);
            this.KeyPreview = true;
            this.Name = "FrmRuntimeInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据分析";
            this.Shown += new System.EventHandler(this.FrmRuntimeInfo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRuntimeInfo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPage0.ResumeLayout(false);
            this.xtraTabPage0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightImageCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerTimes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHighSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceDiscardedCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAverageSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightImage2Count.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomImageCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceNgMarkCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceNgCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkpieceDetectedCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightImage1Count.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightImageCount.Properties)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightObjects2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCoaxialLightObjectThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightImages2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCoaxialLightImageThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLightObjectThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBottomLightObjectThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight2ObjectThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight1ObjectThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBackLightObjectThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomObjects2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightObjects2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2ObjectsProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1Objects2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightObjects2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLightImageThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBottomLightImageThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight2ImageThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrontLight1ImageThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomLightImages2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightImages2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2Images2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1Images2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightImages2ProcessCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBackLightImageThreads.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcAlgorithmToolTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAlgorithmToolTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionInProcessP999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionInProcessMinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionInProcessMaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomP999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomMinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomMaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightP999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightMinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLightMaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2P999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2MinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight2MaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightP999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1P999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightMinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1MinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoaxialLightMaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrontLight1MaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightP999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightMinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackLightMaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionP999Time.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionMinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionMaxTime.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMark)).EndInit();
            this.xtraTabControlMark.ResumeLayout(false);
            this.pgMarked.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcMarked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.pgMarking.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcMarking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.pgToMark.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcToMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToMarkCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMarkingCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtP99Delay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMarkIgnoreTimes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnmarkCount.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgrpCaptureImage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
