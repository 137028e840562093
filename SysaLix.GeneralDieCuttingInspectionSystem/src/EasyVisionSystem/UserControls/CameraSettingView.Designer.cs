namespace SysaLix.EasyVisionSystem.UserControls
{
    partial class CameraSettingView
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraTabControlCamera = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageCCD = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.xtraTabPageTrigger = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlCCDTrigger = new DevExpress.XtraLayout.LayoutControl();
            this.tbpgLight = new DevExpress.XtraTab.XtraTabPage();
            this.lightingConfigContaner = new DevExpress.XtraEditors.XtraScrollableControl();
            this.tbpgZoomLens = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlZoomLens = new DevExpress.XtraLayout.LayoutControl();
            this.tbpgPreProcessors = new DevExpress.XtraTab.XtraTabPage();
            this.cmbBrand = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnVirtualCameraConfig = new DevExpress.XtraEditors.SimpleButton();
            this.cmbModel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbID = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtId = new DevExpress.XtraEditors.TextEdit();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.cmbPixelFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtImageWidth = new DevExpress.XtraEditors.TextEdit();
            this.txtImageHeight = new DevExpress.XtraEditors.TextEdit();
            this.cmbExposure = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spnedtExposure = new DevExpress.XtraEditors.SpinEdit();
            this.trackBarGain = new DevExpress.XtraEditors.TrackBarControl();
            this.spnedtGain = new DevExpress.XtraEditors.SpinEdit();
            this.trackBarGamma = new DevExpress.XtraEditors.TrackBarControl();
            this.spnedtGamma = new DevExpress.XtraEditors.SpinEdit();
            this.trackBarDelay = new DevExpress.XtraEditors.TrackBarControl();
            this.spnedtDelay = new DevExpress.XtraEditors.SpinEdit();
            this.txtLengthPerPixel = new DevExpress.XtraEditors.TextEdit();
            this.btnLengthPerPixelDetection = new DevExpress.XtraEditors.SimpleButton();
            this.spinDetectLegthTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.lookupMonitorFeedPort = new DevExpress.XtraEditors.LookUpEdit();
            this.spinDetectThreadCount = new DevExpress.XtraEditors.SpinEdit();
            this.radioTriggerMode = new DevExpress.XtraEditors.RadioGroup();
            this.cmbTriggerSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpInputChannel = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpOutputChannelBeforeFetchingImage = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpOutputChannel = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpOutputChannelAfterCameraReady = new DevExpress.XtraEditors.LookUpEdit();
            this.txtFetchTimeoutInMs = new DevExpress.XtraEditors.TextEdit();
            this.spnedtSingalNeglectCount = new DevExpress.XtraEditors.SpinEdit();
            this.cmbZoomLensControllerBrand = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbZoomLensControllerPort = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinZoomLensTimeoutMs = new DevExpress.XtraEditors.SpinEdit();
            this.trkbZoomLensPosition = new DevExpress.XtraEditors.TrackBarControl();
            this.spnZoomLensPosition = new DevExpress.XtraEditors.SpinEdit();
            this.btnZoomLensGoHome = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lycVirtualCameraConfig = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemId = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemIp = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemConnect = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemPixelFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemWidth = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemImageSize = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ctrlItemHeight = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemExposure = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemExposureDigital = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemGain = new DevExpress.XtraLayout.LayoutControlItem();
            this.spcItemGain = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ctrlItemGainDigital = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemGamma = new DevExpress.XtraLayout.LayoutControlItem();
            this.spcItemGamma = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ctrlItemGammaDigital = new DevExpress.XtraLayout.LayoutControlItem();
            this.ctrlItemDelay = new DevExpress.XtraLayout.LayoutControlItem();
            this.spcItemDelay = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ctrlItemDelayDigital = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupTrigger = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupZoomLens = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlCamera)).BeginInit();
            this.xtraTabControlCamera.SuspendLayout();
            this.xtraTabPageCCD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCCDTrigger)).BeginInit();
            this.layoutControlCCDTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlZoomLens)).BeginInit();
            this.layoutControlZoomLens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lycVirtualCameraConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemIp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemPixelFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemImageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemExposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemExposureDigital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcItemGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGainDigital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcItemGamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGammaDigital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcItemDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemDelayDigital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZoomLens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPixelFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExposure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtExposure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtGain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGamma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtGamma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLengthPerPixel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDetectLegthTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupMonitorFeedPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDetectThreadCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTriggerMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTriggerSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpInputChannel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpOutputChannelBeforeFetchingImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpOutputChannel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpOutputChannelAfterCameraReady.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFetchTimeoutInMs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtSingalNeglectCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbZoomLensControllerBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbZoomLensControllerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinZoomLensTimeoutMs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbZoomLensPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnZoomLensPosition.Properties)).BeginInit();
            this.xtraTabPageTrigger.SuspendLayout();
            this.tbpgLight.SuspendLayout();
            this.tbpgZoomLens.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControlCamera
            // 
            this.xtraTabControlCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlCamera.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControlCamera.Name = "xtraTabControlCamera";
            this.xtraTabControlCamera.SelectedTabPage = this.xtraTabPageCCD;
            this.xtraTabControlCamera.Size = new System.Drawing.Size(500, 540);
            this.xtraTabControlCamera.TabIndex = 0;
            this.xtraTabControlCamera.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                        this.xtraTabPageCCD,
                        this.xtraTabPageTrigger,
                        this.tbpgLight,
                        this.tbpgZoomLens,
                        this.tbpgPreProcessors});
            this.xtraTabControlCamera.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlCamera_SelectedPageChanged);
            // 
            // xtraTabPageCCD
            // 
            this.xtraTabPageCCD.Controls.Add(this.layoutControl1);
            this.xtraTabPageCCD.Name = "xtraTabPageCCD";
            this.xtraTabPageCCD.Size = new System.Drawing.Size(494, 511);
            this.xtraTabPageCCD.Text = "相机";
            // 
            // xtraTabPageTrigger
            // 
            this.xtraTabPageTrigger.Controls.Add(this.layoutControlCCDTrigger);
            this.xtraTabPageTrigger.Name = "xtraTabPageTrigger";
            this.xtraTabPageTrigger.Size = new System.Drawing.Size(494, 511);
            this.xtraTabPageTrigger.Text = "触发";
            // 
            // tbpgLight
            // 
            this.tbpgLight.Controls.Add(this.lightingConfigContaner);
            this.tbpgLight.Name = "tbpgLight";
            this.tbpgLight.Size = new System.Drawing.Size(494, 511);
            this.tbpgLight.Text = "光源";
            // 
            // tbpgZoomLens
            // 
            this.tbpgZoomLens.Controls.Add(this.layoutControlZoomLens);
            this.tbpgZoomLens.Name = "tbpgZoomLens";
            this.tbpgZoomLens.Size = new System.Drawing.Size(494, 511);
            this.tbpgZoomLens.Text = "变焦镜头";
            // 
            // tbpgPreProcessors
            // 
            this.tbpgPreProcessors.Name = "tbpgPreProcessors";
            this.tbpgPreProcessors.Size = new System.Drawing.Size(494, 511);
            this.tbpgPreProcessors.Text = "预处理";
            // 
            // lightingConfigContaner
            // 
            this.lightingConfigContaner.AutoScroll = true;
            this.lightingConfigContaner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightingConfigContaner.Location = new System.Drawing.Point(0, 0);
            this.lightingConfigContaner.Name = "lightingConfigContaner";
            this.lightingConfigContaner.Size = new System.Drawing.Size(494, 511);
            this.lightingConfigContaner.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.cmbBrand);
            this.layoutControl1.Controls.Add(this.btnVirtualCameraConfig);
            this.layoutControl1.Controls.Add(this.cmbModel);
            this.layoutControl1.Controls.Add(this.cmbID);
            this.layoutControl1.Controls.Add(this.txtId);
            this.layoutControl1.Controls.Add(this.btnConnect);
            this.layoutControl1.Controls.Add(this.cmbPixelFormat);
            this.layoutControl1.Controls.Add(this.txtImageWidth);
            this.layoutControl1.Controls.Add(this.txtImageHeight);
            this.layoutControl1.Controls.Add(this.cmbExposure);
            this.layoutControl1.Controls.Add(this.spnedtExposure);
            this.layoutControl1.Controls.Add(this.trackBarGain);
            this.layoutControl1.Controls.Add(this.spnedtGain);
            this.layoutControl1.Controls.Add(this.trackBarGamma);
            this.layoutControl1.Controls.Add(this.spnedtGamma);
            this.layoutControl1.Controls.Add(this.trackBarDelay);
            this.layoutControl1.Controls.Add(this.spnedtDelay);
            this.layoutControl1.Controls.Add(this.txtLengthPerPixel);
            this.layoutControl1.Controls.Add(this.btnLengthPerPixelDetection);
            this.layoutControl1.Controls.Add(this.spinDetectLegthTimeout);
            this.layoutControl1.Controls.Add(this.lookupMonitorFeedPort);
            this.layoutControl1.Controls.Add(this.spinDetectThreadCount);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(494, 511);
            this.layoutControl1.TabIndex = 0;
            // 
            // cmbBrand
            // 
            this.cmbBrand.Name = "cmbBrand";
            this.cmbBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbBrand.StyleController = this.layoutControl1;
            this.cmbBrand.TabIndex = 1;
            this.cmbBrand.SelectedIndexChanged += new System.EventHandler(this.cmbBrand_SelectedIndexChanged);
            // 
            // btnVirtualCameraConfig
            // 
            this.btnVirtualCameraConfig.Name = "btnVirtualCameraConfig";
            this.btnVirtualCameraConfig.Text = "虚拟相机配置";
            this.btnVirtualCameraConfig.StyleController = this.layoutControl1;
            this.btnVirtualCameraConfig.TabIndex = 2;
            this.btnVirtualCameraConfig.Click += new System.EventHandler(this.btnVirtualCameraConfig_Click);
            // 
            // cmbModel
            // 
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbModel.StyleController = this.layoutControl1;
            this.cmbModel.TabIndex = 3;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged);
            // 
            // cmbID
            // 
            this.cmbID.Name = "cmbID";
            this.cmbID.StyleController = this.layoutControl1;
            this.cmbID.TabIndex = 4;
            this.cmbID.SelectedIndexChanged += new System.EventHandler(this.cmbID_SelectedIndexChanged);
            // 
            // txtId
            // 
            this.txtId.Name = "txtId";
            this.txtId.StyleController = this.layoutControl1;
            this.txtId.TabIndex = 5;
            this.txtId.EditValueChanged += new System.EventHandler(this.txtId_EditValueChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Text = "连接";
            this.btnConnect.StyleController = this.layoutControl1;
            this.btnConnect.TabIndex = 6;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // cmbPixelFormat
            // 
            this.cmbPixelFormat.Name = "cmbPixelFormat";
            this.cmbPixelFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPixelFormat.StyleController = this.layoutControl1;
            this.cmbPixelFormat.TabIndex = 7;
            this.cmbPixelFormat.SelectedIndexChanged += new System.EventHandler(this.cmbPixelFormat_SelectedIndexChanged);
            // 
            // txtImageWidth
            // 
            this.txtImageWidth.Name = "txtImageWidth";
            this.txtImageWidth.StyleController = this.layoutControl1;
            this.txtImageWidth.TabIndex = 8;
            this.txtImageWidth.EditValueChanged += new System.EventHandler(this.txtImageWidth_EditValueChanged);
            // 
            // txtImageHeight
            // 
            this.txtImageHeight.Name = "txtImageHeight";
            this.txtImageHeight.StyleController = this.layoutControl1;
            this.txtImageHeight.TabIndex = 9;
            this.txtImageHeight.EditValueChanged += new System.EventHandler(this.txtImageWidth_EditValueChanged);
            // 
            // cmbExposure
            // 
            this.cmbExposure.Name = "cmbExposure";
            this.cmbExposure.Properties.Items.AddRange(new object[] {
                        "1/20000",
                        "1/10000",
                        "1/5000",
                        "1/2000",
                        "1/1000",
                        "1/500",
                        "1/250",
                        "1/100",
                        "1/60",
                        "1/50",
                        "1/30",
                        "1/25",
                        "1/15",
                        "1/10",
                        "自定义"});
            this.cmbExposure.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbExposure.Properties.DropDownRows = 15;
            this.cmbExposure.StyleController = this.layoutControl1;
            this.cmbExposure.TabIndex = 10;
            this.cmbExposure.SelectedIndexChanged += new System.EventHandler(this.cmbExposure_SelectedIndexChanged);
            // 
            // spnedtExposure
            // 
            this.spnedtExposure.Name = "spnedtExposure";
            this.spnedtExposure.Properties.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.spnedtExposure.Properties.IsFloatValue = false;
            this.spnedtExposure.Properties.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.spnedtExposure.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spnedtExposure.StyleController = this.layoutControl1;
            this.spnedtExposure.TabIndex = 11;
            this.spnedtExposure.EditValueChanged += new System.EventHandler(this.spnedtExposure_EditValueChanged);
            // 
            // trackBarGain
            // 
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
                        new DevExpress.XtraEditors.Repository.TrackBarLabel("0", 0),
                        new DevExpress.XtraEditors.Repository.TrackBarLabel("100", 100)});
            this.trackBarGain.Properties.Maximum = 100;
            this.trackBarGain.Properties.ShowLabels = true;
            this.trackBarGain.TabIndex = 12;
            this.trackBarGain.EditValueChanged += new System.EventHandler(this.trackBarGain_EditValueChanged);
            // 
            // spnedtGain
            // 
            this.spnedtGain.Name = "spnedtGain";
            this.spnedtGain.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spnedtGain.Properties.IsFloatValue = true;
            this.spnedtGain.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spnedtGain.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spnedtGain.StyleController = this.layoutControl1;
            this.spnedtGain.TabIndex = 13;
            this.spnedtGain.EditValueChanged += new System.EventHandler(this.spnedtGain_EditValueChanged);
            // 
            // trackBarGamma
            // 
            this.trackBarGamma.Name = "trackBarGamma";
            this.trackBarGamma.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
                        new DevExpress.XtraEditors.Repository.TrackBarLabel("0", 0),
                        new DevExpress.XtraEditors.Repository.TrackBarLabel("40", 40)});
            this.trackBarGamma.Properties.Maximum = 40;
            this.trackBarGamma.Properties.ShowLabels = true;
            this.trackBarGamma.TabIndex = 14;
            this.trackBarGamma.EditValueChanged += new System.EventHandler(this.trackBarGamma_EditValueChanged);
            // 
            // spnedtGamma
            // 
            this.spnedtGamma.Name = "spnedtGamma";
            this.spnedtGamma.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spnedtGamma.Properties.IsFloatValue = true;
            this.spnedtGamma.Properties.MaxValue = new decimal(new int[] { 4, 0, 0, 0 });
            this.spnedtGamma.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spnedtGamma.StyleController = this.layoutControl1;
            this.spnedtGamma.TabIndex = 15;
            this.spnedtGamma.EditValueChanged += new System.EventHandler(this.spnedtGamma_EditValueChanged);
            // 
            // trackBarDelay
            // 
            this.trackBarDelay.Name = "trackBarDelay";
            this.trackBarDelay.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
                        new DevExpress.XtraEditors.Repository.TrackBarLabel("0", 0),
                        new DevExpress.XtraEditors.Repository.TrackBarLabel("10000", 10000)});
            this.trackBarDelay.Properties.Maximum = 10000;
            this.trackBarDelay.Properties.ShowLabels = true;
            this.trackBarDelay.TabIndex = 16;
            this.trackBarDelay.EditValueChanged += new System.EventHandler(this.trackBarDelay_EditValueChanged);
            // 
            // spnedtDelay
            // 
            this.spnedtDelay.Name = "spnedtDelay";
            this.spnedtDelay.Properties.IsFloatValue = false;
            this.spnedtDelay.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            this.spnedtDelay.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spnedtDelay.StyleController = this.layoutControl1;
            this.spnedtDelay.TabIndex = 17;
            this.spnedtDelay.EditValueChanged += new System.EventHandler(this.spnedtDelay_EditValueChanged);
            // 
            // txtLengthPerPixel
            // 
            this.txtLengthPerPixel.Name = "txtLengthPerPixel";
            this.txtLengthPerPixel.StyleController = this.layoutControl1;
            this.txtLengthPerPixel.TabIndex = 18;
            // 
            // btnLengthPerPixelDetection
            // 
            this.btnLengthPerPixelDetection.Name = "btnLengthPerPixelDetection";
            this.btnLengthPerPixelDetection.Text = "检测单位像素长度";
            this.btnLengthPerPixelDetection.StyleController = this.layoutControl1;
            this.btnLengthPerPixelDetection.TabIndex = 19;
            this.btnLengthPerPixelDetection.Click += new System.EventHandler(this.btnLengthPerPixelDetection_Click);
            // 
            // spinDetectLegthTimeout
            // 
            this.spinDetectLegthTimeout.EditValue = new decimal(new int[] { 10000, 0, 0, 0 });
            this.spinDetectLegthTimeout.Name = "spinDetectLegthTimeout";
            this.spinDetectLegthTimeout.Properties.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinDetectLegthTimeout.Properties.IsFloatValue = false;
            this.spinDetectLegthTimeout.Properties.MaxValue = new decimal(new int[] { 600000, 0, 0, 0 });
            this.spinDetectLegthTimeout.Properties.MinValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinDetectLegthTimeout.StyleController = this.layoutControl1;
            this.spinDetectLegthTimeout.TabIndex = 20;
            // 
            // lookupMonitorFeedPort
            // 
            this.lookupMonitorFeedPort.Name = "lookupMonitorFeedPort";
            this.lookupMonitorFeedPort.Properties.NullText = "无";
            this.lookupMonitorFeedPort.StyleController = this.layoutControl1;
            this.lookupMonitorFeedPort.TabIndex = 21;
            this.lookupMonitorFeedPort.EditValueChanged += new System.EventHandler(this.LookupMonitorFeedPort_EditValueChanged);
            // 
            // spinDetectThreadCount
            // 
            this.spinDetectThreadCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinDetectThreadCount.Name = "spinDetectThreadCount";
            this.spinDetectThreadCount.Properties.IsFloatValue = false;
            this.spinDetectThreadCount.Properties.MaxValue = new decimal(new int[] { 16, 0, 0, 0 });
            this.spinDetectThreadCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinDetectThreadCount.StyleController = this.layoutControl1;
            this.spinDetectThreadCount.TabIndex = 22;
            this.spinDetectThreadCount.EditValueChanged += new System.EventHandler(this.SpinDetectThreadCount_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.layoutControlItem11,
                        this.lycVirtualCameraConfig,
                        this.layoutControlItem2,
                        this.ctrlItemId,
                        this.ctrlItemIp,
                        this.ctrlItemConnect,
                        this.ctrlItemPixelFormat,
                        this.ctrlItemWidth,
                        this.ctrlItemImageSize,
                        this.ctrlItemHeight,
                        this.ctrlItemExposure,
                        this.ctrlItemExposureDigital,
                        this.ctrlItemGain,
                        this.spcItemGain,
                        this.ctrlItemGainDigital,
                        this.ctrlItemGamma,
                        this.spcItemGamma,
                        this.ctrlItemGammaDigital,
                        this.ctrlItemDelay,
                        this.spcItemDelay,
                        this.ctrlItemDelayDigital,
                        this.layoutControlItem1,
                        this.layoutControlItem12,
                        this.layoutControlItem23,
                        this.emptySpaceItem13,
                        this.layoutControlItem10,
                        this.layoutControlItem24,
                        this.emptySpaceItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(480, 460);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.cmbBrand;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(360, 30);
            this.layoutControlItem11.Text = "相机品牌";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(96, 14);
            // 
            // lycVirtualCameraConfig
            // 
            this.lycVirtualCameraConfig.Control = this.btnVirtualCameraConfig;
            this.lycVirtualCameraConfig.Location = new System.Drawing.Point(360, 0);
            this.lycVirtualCameraConfig.Name = "lycVirtualCameraConfig";
            this.lycVirtualCameraConfig.Size = new System.Drawing.Size(120, 30);
            this.lycVirtualCameraConfig.TextVisible = false;
            this.lycVirtualCameraConfig.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cmbModel;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(480, 30);
            this.layoutControlItem2.Text = "相机型号";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(96, 14);
            // 
            // ctrlItemId
            // 
            this.ctrlItemId.Control = this.cmbID;
            this.ctrlItemId.Location = new System.Drawing.Point(0, 60);
            this.ctrlItemId.Name = "ctrlItemId";
            this.ctrlItemId.Size = new System.Drawing.Size(480, 30);
            this.ctrlItemId.Text = "相机ID";
            this.ctrlItemId.TextSize = new System.Drawing.Size(96, 14);
            // 
            // ctrlItemIp
            // 
            this.ctrlItemIp.Control = this.txtId;
            this.ctrlItemIp.Location = new System.Drawing.Point(0, 60);
            this.ctrlItemIp.Name = "ctrlItemIp";
            this.ctrlItemIp.Size = new System.Drawing.Size(360, 30);
            this.ctrlItemIp.Text = "相机IP";
            this.ctrlItemIp.TextSize = new System.Drawing.Size(96, 14);
            this.ctrlItemIp.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ctrlItemConnect
            // 
            this.ctrlItemConnect.Control = this.btnConnect;
            this.ctrlItemConnect.Location = new System.Drawing.Point(360, 60);
            this.ctrlItemConnect.Name = "ctrlItemConnect";
            this.ctrlItemConnect.Size = new System.Drawing.Size(120, 30);
            this.ctrlItemConnect.TextVisible = false;
            this.ctrlItemConnect.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ctrlItemPixelFormat
            // 
            this.ctrlItemPixelFormat.Control = this.cmbPixelFormat;
            this.ctrlItemPixelFormat.Location = new System.Drawing.Point(0, 90);
            this.ctrlItemPixelFormat.Name = "ctrlItemPixelFormat";
            this.ctrlItemPixelFormat.Size = new System.Drawing.Size(480, 30);
            this.ctrlItemPixelFormat.Text = "像素格式";
            this.ctrlItemPixelFormat.TextSize = new System.Drawing.Size(96, 14);
            // 
            // ctrlItemWidth
            // 
            this.ctrlItemWidth.Control = this.txtImageWidth;
            this.ctrlItemWidth.Location = new System.Drawing.Point(0, 120);
            this.ctrlItemWidth.Name = "ctrlItemWidth";
            this.ctrlItemWidth.Size = new System.Drawing.Size(230, 30);
            this.ctrlItemWidth.Text = "图像宽度";
            this.ctrlItemWidth.TextSize = new System.Drawing.Size(96, 14);
            // 
            // ctrlItemImageSize
            // 
            this.ctrlItemImageSize.Location = new System.Drawing.Point(230, 120);
            this.ctrlItemImageSize.Name = "ctrlItemImageSize";
            this.ctrlItemImageSize.Size = new System.Drawing.Size(20, 30);
            this.ctrlItemImageSize.TextVisible = false;
            // 
            // ctrlItemHeight
            // 
            this.ctrlItemHeight.Control = this.txtImageHeight;
            this.ctrlItemHeight.Location = new System.Drawing.Point(250, 120);
            this.ctrlItemHeight.Name = "ctrlItemHeight";
            this.ctrlItemHeight.Size = new System.Drawing.Size(230, 30);
            this.ctrlItemHeight.Text = "高度";
            this.ctrlItemHeight.TextSize = new System.Drawing.Size(96, 14);
            // 
            // ctrlItemExposure
            // 
            this.ctrlItemExposure.Control = this.cmbExposure;
            this.ctrlItemExposure.Location = new System.Drawing.Point(0, 150);
            this.ctrlItemExposure.Name = "ctrlItemExposure";
            this.ctrlItemExposure.Size = new System.Drawing.Size(330, 30);
            this.ctrlItemExposure.Text = "曝光时间(s)";
            this.ctrlItemExposure.TextSize = new System.Drawing.Size(96, 14);
            // 
            // ctrlItemExposureDigital
            // 
            this.ctrlItemExposureDigital.Control = this.spnedtExposure;
            this.ctrlItemExposureDigital.Location = new System.Drawing.Point(330, 150);
            this.ctrlItemExposureDigital.Name = "ctrlItemExposureDigital";
            this.ctrlItemExposureDigital.Size = new System.Drawing.Size(150, 30);
            this.ctrlItemExposureDigital.Text = "μs";
            this.ctrlItemExposureDigital.TextSize = new System.Drawing.Size(16, 14);
            // 
            // ctrlItemGain
            // 
            this.ctrlItemGain.Control = this.trackBarGain;
            this.ctrlItemGain.Location = new System.Drawing.Point(0, 180);
            this.ctrlItemGain.Name = "ctrlItemGain";
            this.ctrlItemGain.Size = new System.Drawing.Size(330, 50);
            this.ctrlItemGain.Text = "增益";
            this.ctrlItemGain.TextSize = new System.Drawing.Size(96, 14);
            // 
            // spcItemGain
            // 
            this.spcItemGain.Location = new System.Drawing.Point(330, 180);
            this.spcItemGain.Name = "spcItemGain";
            this.spcItemGain.Size = new System.Drawing.Size(150, 10);
            this.spcItemGain.TextVisible = false;
            // 
            // ctrlItemGainDigital
            // 
            this.ctrlItemGainDigital.Control = this.spnedtGain;
            this.ctrlItemGainDigital.Location = new System.Drawing.Point(330, 190);
            this.ctrlItemGainDigital.Name = "ctrlItemGainDigital";
            this.ctrlItemGainDigital.Size = new System.Drawing.Size(150, 30);
            this.ctrlItemGainDigital.TextVisible = false;
            // 
            // ctrlItemGamma
            // 
            this.ctrlItemGamma.Control = this.trackBarGamma;
            this.ctrlItemGamma.Location = new System.Drawing.Point(0, 230);
            this.ctrlItemGamma.Name = "ctrlItemGamma";
            this.ctrlItemGamma.Size = new System.Drawing.Size(330, 50);
            this.ctrlItemGamma.Text = "Gamma(x10)";
            this.ctrlItemGamma.TextSize = new System.Drawing.Size(96, 14);
            // 
            // spcItemGamma
            // 
            this.spcItemGamma.Location = new System.Drawing.Point(330, 230);
            this.spcItemGamma.Name = "spcItemGamma";
            this.spcItemGamma.Size = new System.Drawing.Size(150, 10);
            this.spcItemGamma.TextVisible = false;
            // 
            // ctrlItemGammaDigital
            // 
            this.ctrlItemGammaDigital.Control = this.spnedtGamma;
            this.ctrlItemGammaDigital.Location = new System.Drawing.Point(330, 240);
            this.ctrlItemGammaDigital.Name = "ctrlItemGammaDigital";
            this.ctrlItemGammaDigital.Size = new System.Drawing.Size(150, 30);
            this.ctrlItemGammaDigital.TextVisible = false;
            // 
            // ctrlItemDelay
            // 
            this.ctrlItemDelay.Control = this.trackBarDelay;
            this.ctrlItemDelay.Location = new System.Drawing.Point(0, 280);
            this.ctrlItemDelay.Name = "ctrlItemDelay";
            this.ctrlItemDelay.Size = new System.Drawing.Size(330, 50);
            this.ctrlItemDelay.Text = "触发延时(μs)";
            this.ctrlItemDelay.TextSize = new System.Drawing.Size(96, 14);
            // 
            // spcItemDelay
            // 
            this.spcItemDelay.Location = new System.Drawing.Point(330, 280);
            this.spcItemDelay.Name = "spcItemDelay";
            this.spcItemDelay.Size = new System.Drawing.Size(150, 10);
            this.spcItemDelay.TextVisible = false;
            // 
            // ctrlItemDelayDigital
            // 
            this.ctrlItemDelayDigital.Control = this.spnedtDelay;
            this.ctrlItemDelayDigital.Location = new System.Drawing.Point(330, 290);
            this.ctrlItemDelayDigital.Name = "ctrlItemDelayDigital";
            this.ctrlItemDelayDigital.Size = new System.Drawing.Size(150, 30);
            this.ctrlItemDelayDigital.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtLengthPerPixel;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 330);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem1.Text = "单位像素长度";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.btnLengthPerPixelDetection;
            this.layoutControlItem12.Location = new System.Drawing.Point(330, 330);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(150, 30);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.spinDetectLegthTimeout;
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 360);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(330, 30);
            this.layoutControlItem23.Text = "检测超时(ms)";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(96, 14);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.Location = new System.Drawing.Point(330, 360);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(150, 30);
            this.emptySpaceItem13.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.lookupMonitorFeedPort;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 390);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(480, 30);
            this.layoutControlItem10.Text = "来料检测端口";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.spinDetectThreadCount;
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 420);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(480, 30);
            this.layoutControlItem24.Text = "检测线程数";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(96, 14);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 450);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(480, 10);
            this.emptySpaceItem3.TextVisible = false;
            // 
            // layoutControlCCDTrigger
            // 
            this.layoutControlCCDTrigger.Controls.Add(this.radioTriggerMode);
            this.layoutControlCCDTrigger.Controls.Add(this.cmbTriggerSource);
            this.layoutControlCCDTrigger.Controls.Add(this.lookUpInputChannel);
            this.layoutControlCCDTrigger.Controls.Add(this.lookUpOutputChannelBeforeFetchingImage);
            this.layoutControlCCDTrigger.Controls.Add(this.lookUpOutputChannel);
            this.layoutControlCCDTrigger.Controls.Add(this.lookUpOutputChannelAfterCameraReady);
            this.layoutControlCCDTrigger.Controls.Add(this.txtFetchTimeoutInMs);
            this.layoutControlCCDTrigger.Controls.Add(this.spnedtSingalNeglectCount);
            this.layoutControlCCDTrigger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlCCDTrigger.Location = new System.Drawing.Point(0, 0);
            this.layoutControlCCDTrigger.Name = "layoutControlCCDTrigger";
            this.layoutControlCCDTrigger.Root = this.layoutControlGroup2;
            this.layoutControlCCDTrigger.Size = new System.Drawing.Size(494, 511);
            this.layoutControlCCDTrigger.TabIndex = 0;
            // 
            // radioTriggerMode
            // 
            this.radioTriggerMode.Name = "radioTriggerMode";
            this.radioTriggerMode.Properties.Columns = 2;
            this.radioTriggerMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "触发采集"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "连续采集")});
            this.radioTriggerMode.StyleController = this.layoutControlCCDTrigger;
            this.radioTriggerMode.TabIndex = 23;
            this.radioTriggerMode.EditValueChanged += new System.EventHandler(this.CameraTriggerProperty_EditValueChanged);
            // 
            // cmbTriggerSource
            // 
            this.cmbTriggerSource.Name = "cmbTriggerSource";
            this.cmbTriggerSource.Properties.Items.AddRange(new object[] {
                        "Software",
                        "Line0",
                        "Line1",
                        "Line2"});
            this.cmbTriggerSource.StyleController = this.layoutControlCCDTrigger;
            this.cmbTriggerSource.TabIndex = 24;
            this.cmbTriggerSource.EditValueChanged += new System.EventHandler(this.CameraTriggerProperty_EditValueChanged);
            // 
            // lookUpInputChannel
            // 
            this.lookUpInputChannel.Name = "lookUpInputChannel";
            this.lookUpInputChannel.Properties.NullText = "无";
            this.lookUpInputChannel.StyleController = this.layoutControlCCDTrigger;
            this.lookUpInputChannel.TabIndex = 25;
            this.lookUpInputChannel.EditValueChanged += new System.EventHandler(this.CameraTriggerProperty_EditValueChanged);
            // 
            // lookUpOutputChannelBeforeFetchingImage
            // 
            this.lookUpOutputChannelBeforeFetchingImage.Name = "lookUpOutputChannelBeforeFetchingImage";
            this.lookUpOutputChannelBeforeFetchingImage.Properties.NullText = "无";
            this.lookUpOutputChannelBeforeFetchingImage.StyleController = this.layoutControlCCDTrigger;
            this.lookUpOutputChannelBeforeFetchingImage.TabIndex = 26;
            this.lookUpOutputChannelBeforeFetchingImage.EditValueChanged += new System.EventHandler(this.CameraTriggerProperty_EditValueChanged);
            // 
            // lookUpOutputChannel
            // 
            this.lookUpOutputChannel.Name = "lookUpOutputChannel";
            this.lookUpOutputChannel.Properties.NullText = "无";
            this.lookUpOutputChannel.StyleController = this.layoutControlCCDTrigger;
            this.lookUpOutputChannel.TabIndex = 27;
            this.lookUpOutputChannel.EditValueChanged += new System.EventHandler(this.CameraTriggerProperty_EditValueChanged);
            // 
            // lookUpOutputChannelAfterCameraReady
            // 
            this.lookUpOutputChannelAfterCameraReady.Name = "lookUpOutputChannelAfterCameraReady";
            this.lookUpOutputChannelAfterCameraReady.Properties.NullText = "无";
            this.lookUpOutputChannelAfterCameraReady.StyleController = this.layoutControlCCDTrigger;
            this.lookUpOutputChannelAfterCameraReady.TabIndex = 28;
            this.lookUpOutputChannelAfterCameraReady.EditValueChanged += new System.EventHandler(this.CameraTriggerProperty_EditValueChanged);
            // 
            // txtFetchTimeoutInMs
            // 
            this.txtFetchTimeoutInMs.Name = "txtFetchTimeoutInMs";
            this.txtFetchTimeoutInMs.StyleController = this.layoutControlCCDTrigger;
            this.txtFetchTimeoutInMs.TabIndex = 29;
            this.txtFetchTimeoutInMs.EditValueChanged += new System.EventHandler(this.txtFetchTimeoutInMs_EditValueChanged);
            // 
            // spnedtSingalNeglectCount
            // 
            this.spnedtSingalNeglectCount.Name = "spnedtSingalNeglectCount";
            this.spnedtSingalNeglectCount.Properties.IsFloatValue = false;
            this.spnedtSingalNeglectCount.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spnedtSingalNeglectCount.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spnedtSingalNeglectCount.StyleController = this.layoutControlCCDTrigger;
            this.spnedtSingalNeglectCount.TabIndex = 30;
            this.spnedtSingalNeglectCount.EditValueChanged += new System.EventHandler(this.CameraTriggerProperty_EditValueChanged);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.layoutControlGroupTrigger});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(480, 285);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlGroupTrigger
            // 
            this.layoutControlGroupTrigger.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.layoutControlItem19,
                        this.layoutControlItem13,
                        this.layoutControlItem20,
                        this.layoutControlItem17,
                        this.layoutControlItem21,
                        this.layoutControlItem3,
                        this.layoutControlItem36,
                        this.layoutControlItem22,
                        this.emptySpaceItem1});
            this.layoutControlGroupTrigger.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTrigger.Name = "layoutControlGroupTrigger";
            this.layoutControlGroupTrigger.Size = new System.Drawing.Size(480, 285);
            this.layoutControlGroupTrigger.Text = "触发设置";
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.radioTriggerMode;
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem19.Text = "采集模式";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.cmbTriggerSource;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem13.Text = "触发源";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.lookUpInputChannel;
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem20.Text = "触发输出端口";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.lookUpOutputChannelBeforeFetchingImage;
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem17.Text = "取图前输出";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.lookUpOutputChannel;
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem21.Text = "取图后输出";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.lookUpOutputChannelAfterCameraReady;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 150);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem3.Text = "相机就绪输出";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.txtFetchTimeoutInMs;
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 180);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem36.Text = "取图超时(ms)";
            this.layoutControlItem36.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.spnedtSingalNeglectCount;
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 210);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem22.Text = "忽略信号数";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(96, 14);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 240);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(460, 10);
            this.emptySpaceItem1.TextVisible = false;
            // 
            // layoutControlZoomLens
            // 
            this.layoutControlZoomLens.Controls.Add(this.cmbZoomLensControllerBrand);
            this.layoutControlZoomLens.Controls.Add(this.cmbZoomLensControllerPort);
            this.layoutControlZoomLens.Controls.Add(this.spinZoomLensTimeoutMs);
            this.layoutControlZoomLens.Controls.Add(this.trkbZoomLensPosition);
            this.layoutControlZoomLens.Controls.Add(this.spnZoomLensPosition);
            this.layoutControlZoomLens.Controls.Add(this.btnZoomLensGoHome);
            this.layoutControlZoomLens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlZoomLens.Location = new System.Drawing.Point(0, 0);
            this.layoutControlZoomLens.Name = "layoutControlZoomLens";
            this.layoutControlZoomLens.Root = this.layoutControlGroup3;
            this.layoutControlZoomLens.Size = new System.Drawing.Size(494, 511);
            this.layoutControlZoomLens.TabIndex = 0;
            // 
            // cmbZoomLensControllerBrand
            // 
            this.cmbZoomLensControllerBrand.Name = "cmbZoomLensControllerBrand";
            this.cmbZoomLensControllerBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbZoomLensControllerBrand.StyleController = this.layoutControlZoomLens;
            this.cmbZoomLensControllerBrand.TabIndex = 31;
            this.cmbZoomLensControllerBrand.SelectedIndexChanged += new System.EventHandler(this.cmbZoomLensControllerBrand_SelectedIndexChanged);
            this.cmbZoomLensControllerBrand.EditValueChanged += new System.EventHandler(this.CameraZoomLensProperty_EditValueChanged);
            // 
            // cmbZoomLensControllerPort
            // 
            this.cmbZoomLensControllerPort.Name = "cmbZoomLensControllerPort";
            this.cmbZoomLensControllerPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbZoomLensControllerPort.StyleController = this.layoutControlZoomLens;
            this.cmbZoomLensControllerPort.TabIndex = 32;
            this.cmbZoomLensControllerPort.SelectedIndexChanged += new System.EventHandler(this.cmbZoomLensControllerPort_SelectedIndexChanged);
            this.cmbZoomLensControllerPort.EditValueChanged += new System.EventHandler(this.CameraZoomLensProperty_EditValueChanged);
            // 
            // spinZoomLensTimeoutMs
            // 
            this.spinZoomLensTimeoutMs.EditValue = new decimal(new int[] { 3000, 0, 0, 0 });
            this.spinZoomLensTimeoutMs.Name = "spinZoomLensTimeoutMs";
            this.spinZoomLensTimeoutMs.Properties.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinZoomLensTimeoutMs.Properties.IsFloatValue = false;
            this.spinZoomLensTimeoutMs.Properties.MaxValue = new decimal(new int[] { 60000, 0, 0, 0 });
            this.spinZoomLensTimeoutMs.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinZoomLensTimeoutMs.StyleController = this.layoutControlZoomLens;
            this.spinZoomLensTimeoutMs.TabIndex = 33;
            this.spinZoomLensTimeoutMs.EditValueChanged += new System.EventHandler(this.CameraZoomLensProperty_EditValueChanged);
            // 
            // trkbZoomLensPosition
            // 
            this.trkbZoomLensPosition.Name = "trkbZoomLensPosition";
            this.trkbZoomLensPosition.Enabled = false;
            this.trkbZoomLensPosition.TabIndex = 34;
            this.trkbZoomLensPosition.EditValueChanged += new System.EventHandler(this.trkbZoomLensPosition_EditValueChanged);
            // 
            // spnZoomLensPosition
            // 
            this.spnZoomLensPosition.Name = "spnZoomLensPosition";
            this.spnZoomLensPosition.Enabled = false;
            this.spnZoomLensPosition.Properties.IsFloatValue = false;
            this.spnZoomLensPosition.StyleController = this.layoutControlZoomLens;
            this.spnZoomLensPosition.TabIndex = 35;
            this.spnZoomLensPosition.EditValueChanged += new System.EventHandler(this.spnZoomLensPosition_EditValueChanged);
            // 
            // btnZoomLensGoHome
            // 
            this.btnZoomLensGoHome.Name = "btnZoomLensGoHome";
            this.btnZoomLensGoHome.Enabled = false;
            this.btnZoomLensGoHome.Text = "回原点";
            this.btnZoomLensGoHome.StyleController = this.layoutControlZoomLens;
            this.btnZoomLensGoHome.TabIndex = 36;
            this.btnZoomLensGoHome.Click += new System.EventHandler(this.btnZoomLensGoHome_Click);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.layoutControlGroupZoomLens,
                        this.emptySpaceItem4,
                        this.emptySpaceItem11});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(480, 225);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroupZoomLens
            // 
            this.layoutControlGroupZoomLens.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.layoutControlItem25,
                        this.layoutControlItem26,
                        this.layoutControlItem28,
                        this.layoutControlItem27,
                        this.emptySpaceItem12,
                        this.layoutControlItem37,
                        this.emptySpaceItem8,
                        this.layoutControlItem31,
                        this.emptySpaceItem9,
                        this.emptySpaceItem10});
            this.layoutControlGroupZoomLens.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupZoomLens.Name = "layoutControlGroupZoomLens";
            this.layoutControlGroupZoomLens.Size = new System.Drawing.Size(480, 215);
            this.layoutControlGroupZoomLens.Text = "变焦镜头";
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.cmbZoomLensControllerBrand;
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem25.Text = "控制器型号";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.cmbZoomLensControllerPort;
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem26.Text = "串口";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.spinZoomLensTimeoutMs;
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(460, 30);
            this.layoutControlItem28.Text = "超时(ms)";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(96, 14);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.trkbZoomLensPosition;
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(310, 50);
            this.layoutControlItem27.Text = "镜头位置";
            this.layoutControlItem27.TextSize = new System.Drawing.Size(96, 14);
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.Location = new System.Drawing.Point(310, 90);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(150, 10);
            this.emptySpaceItem12.TextVisible = false;
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.spnZoomLensPosition;
            this.layoutControlItem37.Location = new System.Drawing.Point(310, 100);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(150, 30);
            this.layoutControlItem37.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.Location = new System.Drawing.Point(310, 130);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(150, 10);
            this.emptySpaceItem8.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.btnZoomLensGoHome;
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 140);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(150, 30);
            this.layoutControlItem31.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.Location = new System.Drawing.Point(150, 140);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(310, 30);
            this.emptySpaceItem9.TextVisible = false;
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 170);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(460, 10);
            this.emptySpaceItem10.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 215);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(240, 10);
            this.emptySpaceItem4.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.Location = new System.Drawing.Point(240, 215);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(240, 10);
            this.emptySpaceItem11.TextVisible = false;
            // 
            // CameraSettingView
            // 
            this.Controls.Add(this.xtraTabControlCamera);
            this.Name = "CameraSettingView";
            this.Size = new System.Drawing.Size(500, 540);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPixelFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExposure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtExposure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtGain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGamma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtGamma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLengthPerPixel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDetectLegthTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupMonitorFeedPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDetectThreadCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTriggerMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTriggerSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpInputChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpOutputChannelBeforeFetchingImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpOutputChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpOutputChannelAfterCameraReady.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFetchTimeoutInMs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtSingalNeglectCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbZoomLensControllerBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbZoomLensControllerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinZoomLensTimeoutMs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbZoomLensPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnZoomLensPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCCDTrigger)).EndInit();
            this.layoutControlCCDTrigger.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlZoomLens)).EndInit();
            this.layoutControlZoomLens.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lycVirtualCameraConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemIp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemPixelFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemImageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemExposureDigital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcItemGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGainDigital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcItemGamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemGammaDigital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcItemDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlItemDelayDigital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZoomLens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            this.xtraTabPageCCD.ResumeLayout(false);
            this.xtraTabPageTrigger.ResumeLayout(false);
            this.tbpgLight.ResumeLayout(false);
            this.tbpgZoomLens.ResumeLayout(false);
            this.xtraTabControlCamera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
