namespace SysaLix.EasyVisionSystem
{
    partial class FrmRegisterCuttingReferenceImage
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupMainContainer = new DevExpress.XtraEditors.GroupControl();
            this.pnlMiddle = new DevExpress.XtraEditors.PanelControl();
            this.pnlLeftCamera = new DevExpress.XtraEditors.PanelControl();
            this.pnlRegisterImages = new DevExpress.XtraEditors.PanelControl();
            this.pnlBottomButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelCameraViewer = new System.Windows.Forms.Panel();
            this.pnlCameraParams = new DevExpress.XtraEditors.PanelControl();
            this.pnlColorCamera = new DevExpress.XtraEditors.PanelControl();
            this.pnlPolarizing = new DevExpress.XtraEditors.PanelControl();
            this.pnlCamera = new DevExpress.XtraEditors.PanelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.seExposure = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.seGain = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.seGamma = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.sePolarizingRatio = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.rgCameraType = new DevExpress.XtraEditors.RadioGroup();
            this.pnlChannel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.ckeR = new DevExpress.XtraEditors.CheckEdit();
            this.ckeG = new DevExpress.XtraEditors.CheckEdit();
            this.ckeB = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.registerImageListBox = new DevExpress.XtraEditors.ImageListBoxControl();
            this.pnlTopBar = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.popTopLableTitle = new DevExpress.XtraEditors.LabelControl();
            this.btnDelRegisterImg = new DevExpress.XtraEditors.SimpleButton();
            this.panelCanvas4WorkpieceImage = new System.Windows.Forms.Panel();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnSaveWorkpiece = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearWorkpiece = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveTo = new DevExpress.XtraEditors.SimpleButton();
            this.panelCanvasPreview = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMouseInfo = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.previewWorkpiecesImageListBox = new DevExpress.XtraEditors.ImageListBoxControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.cbCamera4ImageCutting = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ceIsReverse = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.seTolerance = new DevExpress.XtraEditors.SpinEdit();
            this.btnWorkpieceTolerance = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.spBeltHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.seWorkpieceAreaSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.seCuttingImageMinAreaSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spWorkpieceImageMargin4H = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.spWorkpieceImageMargin4V = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.seAdjustAngle = new DevExpress.XtraEditors.SpinEdit();
            this.ckbMultiDirection = new DevExpress.XtraEditors.CheckEdit();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtCount = new DevExpress.XtraEditors.TextEdit();
            this.lbRowColumn = new DevExpress.XtraEditors.LabelControl();
            this.txtRows = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtMaxAreaSize = new DevExpress.XtraEditors.TextEdit();
            this.btnApplyMinSize1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtMinAreaSize = new DevExpress.XtraEditors.TextEdit();
            this.btnApplyMinSize2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.seWorkpieceLengthH = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.seWorkpieceLengthV = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.seGapH = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.seGapV = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkpieceReferenceLengthH = new System.Windows.Forms.TextBox();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkpieceReferenceLengthV = new System.Windows.Forms.TextBox();
            this.ckbApplyPositionCorrection = new System.Windows.Forms.CheckBox();
            this.dpbtnPositionCorrection = new DevExpress.XtraEditors.DropDownButton();
            this.btnMask = new DevExpress.XtraEditors.SimpleButton();
            this.ckbPolaroid = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.sePolaroidAngle = new DevExpress.XtraEditors.SpinEdit();
            this.chkEnableLayoutDetection = new DevExpress.XtraEditors.CheckEdit();
            this.chkEnableShortageDetection = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.seTolerance4HInMm = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.seTolerance4VInMm = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.seTolerance4Angle = new DevExpress.XtraEditors.SpinEdit();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.popupMenuPositionCorrection = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRegisterImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCameraParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPolarizing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seExposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePolarizingRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCameraType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.registerImageListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewWorkpiecesImageListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBeltHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seWorkpieceAreaSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCuttingImageMinAreaSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spWorkpieceImageMargin4H)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spWorkpieceImageMargin4V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAdjustAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seWorkpieceLengthH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seWorkpieceLengthV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGapH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGapV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePolaroidAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance4HInMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance4VInMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance4Angle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPositionCorrection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.groupMainContainer.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.pnlLeftCamera.SuspendLayout();
            this.pnlRegisterImages.SuspendLayout();
            this.pnlBottomButtons.SuspendLayout();
            this.pnlCameraParams.SuspendLayout();
            this.pnlColorCamera.SuspendLayout();
            this.pnlPolarizing.SuspendLayout();
            this.pnlCamera.SuspendLayout();
            this.pnlChannel.SuspendLayout();
            this.pnlTopBar.SuspendLayout();
            this.panelControl1.SuspendLayout();
            this.panelControl2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelControl3.SuspendLayout();
            this.xtraTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupMainContainer
            // 
            this.groupMainContainer.Controls.Add(this.pnlMiddle);
            this.groupMainContainer.Controls.Add(this.pnlLeftCamera);
            this.groupMainContainer.Controls.Add(this.pnlRegisterImages);
            this.groupMainContainer.Controls.Add(this.pnlBottomButtons);
            this.groupMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMainContainer.Location = new System.Drawing.Point(0, 0);
            this.groupMainContainer.Size = new System.Drawing.Size(1024, 751);
            this.groupMainContainer.Text = "背光切料图像设置";
            this.groupMainContainer.Name = "groupMainContainer";
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Controls.Add(this.panelCanvasPreview);
            this.pnlMiddle.Controls.Add(this.panel2);
            this.pnlMiddle.Controls.Add(this.panelControl3);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(282, 20);
            this.pnlMiddle.Size = new System.Drawing.Size(508, 685);
            this.pnlMiddle.Name = "pnlMiddle";
            // 
            // pnlLeftCamera
            // 
            this.pnlLeftCamera.Controls.Add(this.panelCameraViewer);
            this.pnlLeftCamera.Controls.Add(this.pnlCameraParams);
            this.pnlLeftCamera.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftCamera.Location = new System.Drawing.Point(2, 20);
            this.pnlLeftCamera.Size = new System.Drawing.Size(280, 685);
            this.pnlLeftCamera.Name = "pnlLeftCamera";
            // 
            // pnlRegisterImages
            // 
            this.pnlRegisterImages.Controls.Add(this.registerImageListBox);
            this.pnlRegisterImages.Controls.Add(this.pnlTopBar);
            this.pnlRegisterImages.Controls.Add(this.panelControl1);
            this.pnlRegisterImages.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRegisterImages.Location = new System.Drawing.Point(790, 20);
            this.pnlRegisterImages.Size = new System.Drawing.Size(232, 685);
            this.pnlRegisterImages.Name = "pnlRegisterImages";
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.Controls.Add(this.btnOK);
            this.pnlBottomButtons.Controls.Add(this.btnCancel);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButtons.Location = new System.Drawing.Point(2, 705);
            this.pnlBottomButtons.Size = new System.Drawing.Size(1020, 44);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(820, 8);
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.Text = "确定";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(920, 8);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "取消";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // panelCameraViewer
            // 
            this.panelCameraViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCameraViewer.Location = new System.Drawing.Point(1, 1);
            this.panelCameraViewer.Size = new System.Drawing.Size(278, 463);
            this.panelCameraViewer.Name = "panelCameraViewer";
            // 
            // pnlCameraParams
            // 
            this.pnlCameraParams.Controls.Add(this.pnlColorCamera);
            this.pnlCameraParams.Controls.Add(this.pnlPolarizing);
            this.pnlCameraParams.Controls.Add(this.pnlCamera);
            this.pnlCameraParams.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCameraParams.Location = new System.Drawing.Point(1, 464);
            this.pnlCameraParams.Size = new System.Drawing.Size(278, 220);
            this.pnlCameraParams.Name = "pnlCameraParams";
            // 
            // pnlColorCamera
            // 
            this.pnlColorCamera.Controls.Add(this.labelControl17);
            this.pnlColorCamera.Controls.Add(this.rgCameraType);
            this.pnlColorCamera.Controls.Add(this.pnlChannel);
            this.pnlColorCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColorCamera.Location = new System.Drawing.Point(1, 129);
            this.pnlColorCamera.Size = new System.Drawing.Size(276, 90);
            this.pnlColorCamera.Name = "pnlColorCamera";
            // 
            // pnlPolarizing
            // 
            this.pnlPolarizing.Controls.Add(this.labelControl29);
            this.pnlPolarizing.Controls.Add(this.sePolarizingRatio);
            this.pnlPolarizing.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPolarizing.Location = new System.Drawing.Point(1, 97);
            this.pnlPolarizing.Size = new System.Drawing.Size(276, 32);
            this.pnlPolarizing.Visible = false;
            this.pnlPolarizing.Name = "pnlPolarizing";
            // 
            // pnlCamera
            // 
            this.pnlCamera.Controls.Add(this.labelControl11);
            this.pnlCamera.Controls.Add(this.seExposure);
            this.pnlCamera.Controls.Add(this.labelControl15);
            this.pnlCamera.Controls.Add(this.seGain);
            this.pnlCamera.Controls.Add(this.labelControl23);
            this.pnlCamera.Controls.Add(this.seGamma);
            this.pnlCamera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCamera.Location = new System.Drawing.Point(1, 1);
            this.pnlCamera.Size = new System.Drawing.Size(276, 96);
            this.pnlCamera.Name = "pnlCamera";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(8, 9);
            this.labelControl11.Text = "曝光(us)";
            this.labelControl11.Name = "labelControl11";
            // 
            // seExposure
            // 
            this.seExposure.Location = new System.Drawing.Point(90, 6);
            this.seExposure.Size = new System.Drawing.Size(120, 24);
            this.seExposure.Properties.IsFloatValue = false;
            this.seExposure.Properties.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.seExposure.Properties.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.seExposure.Name = "seExposure";
            this.seExposure.EditValueChanged += new System.EventHandler(this.seExposure_EditValueChanged);
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(8, 39);
            this.labelControl15.Text = "增益";
            this.labelControl15.Name = "labelControl15";
            // 
            // seGain
            // 
            this.seGain.Location = new System.Drawing.Point(90, 36);
            this.seGain.Size = new System.Drawing.Size(120, 24);
            this.seGain.Properties.IsFloatValue = false;
            this.seGain.Name = "seGain";
            this.seGain.EditValueChanged += new System.EventHandler(this.seGain_EditValueChanged);
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(8, 69);
            this.labelControl23.Text = "Gamma";
            this.labelControl23.Name = "labelControl23";
            // 
            // seGamma
            // 
            this.seGamma.Location = new System.Drawing.Point(90, 66);
            this.seGamma.Size = new System.Drawing.Size(120, 24);
            this.seGamma.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seGamma.Name = "seGamma";
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(8, 8);
            this.labelControl29.Text = "偏振比例";
            this.labelControl29.Name = "labelControl29";
            // 
            // sePolarizingRatio
            // 
            this.sePolarizingRatio.Location = new System.Drawing.Point(90, 4);
            this.sePolarizingRatio.Size = new System.Drawing.Size(120, 24);
            this.sePolarizingRatio.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sePolarizingRatio.Name = "sePolarizingRatio";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(8, 8);
            this.labelControl17.Text = "相机类型";
            this.labelControl17.Name = "labelControl17";
            // 
            // rgCameraType
            // 
            this.rgCameraType.Location = new System.Drawing.Point(90, 2);
            this.rgCameraType.Size = new System.Drawing.Size(180, 26);
            this.rgCameraType.Properties.Columns = 2;
            this.rgCameraType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "黑白"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "彩色")});
            this.rgCameraType.Name = "rgCameraType";
            this.rgCameraType.SelectedIndexChanged += new System.EventHandler(this.CameraColor_Changed);
            // 
            // pnlChannel
            // 
            this.pnlChannel.Controls.Add(this.labelControl16);
            this.pnlChannel.Controls.Add(this.ckeR);
            this.pnlChannel.Controls.Add(this.ckeG);
            this.pnlChannel.Controls.Add(this.ckeB);
            this.pnlChannel.Controls.Add(this.labelControl7);
            this.pnlChannel.Controls.Add(this.comboBoxEdit1);
            this.pnlChannel.Location = new System.Drawing.Point(2, 30);
            this.pnlChannel.Size = new System.Drawing.Size(272, 58);
            this.pnlChannel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlChannel.Name = "pnlChannel";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(6, 6);
            this.labelControl16.Text = "通道";
            this.labelControl16.Name = "labelControl16";
            // 
            // ckeR
            // 
            this.ckeR.Location = new System.Drawing.Point(88, 2);
            this.ckeR.Size = new System.Drawing.Size(50, 24);
            this.ckeR.Text = "R";
            this.ckeR.Name = "ckeR";
            this.ckeR.CheckedChanged += new System.EventHandler(this.CameraColor_Changed);
            // 
            // ckeG
            // 
            this.ckeG.Location = new System.Drawing.Point(140, 2);
            this.ckeG.Size = new System.Drawing.Size(50, 24);
            this.ckeG.Text = "G";
            this.ckeG.Name = "ckeG";
            this.ckeG.CheckedChanged += new System.EventHandler(this.CameraColor_Changed);
            // 
            // ckeB
            // 
            this.ckeB.Location = new System.Drawing.Point(192, 2);
            this.ckeB.Size = new System.Drawing.Size(50, 24);
            this.ckeB.Text = "B";
            this.ckeB.Name = "ckeB";
            this.ckeB.CheckedChanged += new System.EventHandler(this.CameraColor_Changed);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(6, 34);
            this.labelControl7.Text = "色彩空间";
            this.labelControl7.Name = "labelControl7";
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(88, 30);
            this.comboBoxEdit1.Size = new System.Drawing.Size(120, 24);
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.CameraColor_Changed);
            // 
            // registerImageListBox
            // 
            this.registerImageListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerImageListBox.Location = new System.Drawing.Point(1, 333);
            this.registerImageListBox.Size = new System.Drawing.Size(230, 351);
            this.registerImageListBox.ItemHeight = 64;
            this.registerImageListBox.Name = "registerImageListBox";
            this.registerImageListBox.SelectedIndexChanged += new System.EventHandler(this.registerImageListBox_SelectedIndexChanged);
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.Controls.Add(this.popTopLableTitle);
            this.pnlTopBar.Controls.Add(this.btnDelRegisterImg);
            this.pnlTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopBar.Location = new System.Drawing.Point(1, 297);
            this.pnlTopBar.Size = new System.Drawing.Size(230, 36);
            this.pnlTopBar.Name = "pnlTopBar";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panelCanvas4WorkpieceImage);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(1, 1);
            this.panelControl1.Size = new System.Drawing.Size(230, 296);
            this.panelControl1.Name = "panelControl1";
            // 
            // popTopLableTitle
            // 
            this.popTopLableTitle.Location = new System.Drawing.Point(8, 10);
            this.popTopLableTitle.Text = "基准图像";
            this.popTopLableTitle.Name = "popTopLableTitle";
            // 
            // btnDelRegisterImg
            // 
            this.btnDelRegisterImg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelRegisterImg.Location = new System.Drawing.Point(160, 4);
            this.btnDelRegisterImg.Size = new System.Drawing.Size(64, 28);
            this.btnDelRegisterImg.Text = "删除";
            this.btnDelRegisterImg.Name = "btnDelRegisterImg";
            this.btnDelRegisterImg.Click += new System.EventHandler(this.BtnDelRegisterImg_Click);
            // 
            // panelCanvas4WorkpieceImage
            // 
            this.panelCanvas4WorkpieceImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCanvas4WorkpieceImage.Location = new System.Drawing.Point(1, 1);
            this.panelCanvas4WorkpieceImage.Size = new System.Drawing.Size(228, 222);
            this.panelCanvas4WorkpieceImage.Name = "panelCanvas4WorkpieceImage";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnSaveWorkpiece);
            this.panelControl2.Controls.Add(this.btnClearWorkpiece);
            this.panelControl2.Controls.Add(this.btnSaveTo);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(1, 223);
            this.panelControl2.Size = new System.Drawing.Size(228, 72);
            this.panelControl2.Name = "panelControl2";
            // 
            // btnSaveWorkpiece
            // 
            this.btnSaveWorkpiece.Location = new System.Drawing.Point(6, 4);
            this.btnSaveWorkpiece.Size = new System.Drawing.Size(104, 28);
            this.btnSaveWorkpiece.Text = "保存图像";
            this.btnSaveWorkpiece.Name = "btnSaveWorkpiece";
            this.btnSaveWorkpiece.Click += new System.EventHandler(this.BtnSaveWorkpiece_Click);
            // 
            // btnClearWorkpiece
            // 
            this.btnClearWorkpiece.Location = new System.Drawing.Point(116, 4);
            this.btnClearWorkpiece.Size = new System.Drawing.Size(104, 28);
            this.btnClearWorkpiece.Text = "清除";
            this.btnClearWorkpiece.Name = "btnClearWorkpiece";
            this.btnClearWorkpiece.Click += new System.EventHandler(this.BtnClearWorkpiece_Click);
            // 
            // btnSaveTo
            // 
            this.btnSaveTo.Location = new System.Drawing.Point(6, 38);
            this.btnSaveTo.Size = new System.Drawing.Size(214, 28);
            this.btnSaveTo.Text = "保存为基准图像";
            this.btnSaveTo.Name = "btnSaveTo";
            this.btnSaveTo.Click += new System.EventHandler(this.BtnSaveTo_Click);
            // 
            // panelCanvasPreview
            // 
            this.panelCanvasPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCanvasPreview.Location = new System.Drawing.Point(1, 1);
            this.panelCanvasPreview.Size = new System.Drawing.Size(506, 410);
            this.panelCanvasPreview.Name = "panelCanvasPreview";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblMouseInfo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(1, 411);
            this.panel2.Size = new System.Drawing.Size(506, 22);
            this.panel2.Name = "panel2";
            // 
            // lblMouseInfo
            // 
            this.lblMouseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMouseInfo.Location = new System.Drawing.Point(0, 0);
            this.lblMouseInfo.Size = new System.Drawing.Size(506, 22);
            this.lblMouseInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMouseInfo.Name = "lblMouseInfo";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.xtraTabControl1);
            this.panelControl3.Controls.Add(this.panel1);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(1, 433);
            this.panelControl3.Size = new System.Drawing.Size(506, 251);
            this.panelControl3.Name = "panelControl3";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5});
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(1, 1);
            this.xtraTabControl1.Size = new System.Drawing.Size(384, 249);
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.previewWorkpiecesImageListBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(385, 1);
            this.panel1.Size = new System.Drawing.Size(120, 249);
            this.panel1.Name = "panel1";
            // 
            // previewWorkpiecesImageListBox
            // 
            this.previewWorkpiecesImageListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewWorkpiecesImageListBox.Location = new System.Drawing.Point(0, 0);
            this.previewWorkpiecesImageListBox.Size = new System.Drawing.Size(120, 249);
            this.previewWorkpiecesImageListBox.ItemHeight = 64;
            this.previewWorkpiecesImageListBox.Name = "previewWorkpiecesImageListBox";
            this.previewWorkpiecesImageListBox.SelectedIndexChanged += new System.EventHandler(this.previewWorkpiecesImageListBox_SelectedIndexChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.labelControl19);
            this.xtraTabPage1.Controls.Add(this.cbCamera4ImageCutting);
            this.xtraTabPage1.Controls.Add(this.ceIsReverse);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this.seTolerance);
            this.xtraTabPage1.Controls.Add(this.btnWorkpieceTolerance);
            this.xtraTabPage1.Controls.Add(this.labelControl25);
            this.xtraTabPage1.Controls.Add(this.spBeltHeight);
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.seWorkpieceAreaSize);
            this.xtraTabPage1.Controls.Add(this.labelControl24);
            this.xtraTabPage1.Controls.Add(this.seCuttingImageMinAreaSize);
            this.xtraTabPage1.Controls.Add(this.labelControl4);
            this.xtraTabPage1.Controls.Add(this.spWorkpieceImageMargin4H);
            this.xtraTabPage1.Controls.Add(this.labelControl13);
            this.xtraTabPage1.Controls.Add(this.spWorkpieceImageMargin4V);
            this.xtraTabPage1.Controls.Add(this.labelControl12);
            this.xtraTabPage1.Controls.Add(this.seAdjustAngle);
            this.xtraTabPage1.Controls.Add(this.ckbMultiDirection);
            this.xtraTabPage1.Controls.Add(this.btnApply);
            this.xtraTabPage1.Text = "切料";
            this.xtraTabPage1.Size = new System.Drawing.Size(376, 220);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelControl6);
            this.xtraTabPage2.Controls.Add(this.txtCount);
            this.xtraTabPage2.Controls.Add(this.lbRowColumn);
            this.xtraTabPage2.Controls.Add(this.txtRows);
            this.xtraTabPage2.Controls.Add(this.labelControl8);
            this.xtraTabPage2.Controls.Add(this.txtMaxAreaSize);
            this.xtraTabPage2.Controls.Add(this.btnApplyMinSize1);
            this.xtraTabPage2.Controls.Add(this.labelControl9);
            this.xtraTabPage2.Controls.Add(this.txtMinAreaSize);
            this.xtraTabPage2.Controls.Add(this.btnApplyMinSize2);
            this.xtraTabPage2.Text = "切料结果";
            this.xtraTabPage2.Size = new System.Drawing.Size(376, 220);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.labelControl5);
            this.xtraTabPage3.Controls.Add(this.seWorkpieceLengthH);
            this.xtraTabPage3.Controls.Add(this.labelControl21);
            this.xtraTabPage3.Controls.Add(this.seWorkpieceLengthV);
            this.xtraTabPage3.Controls.Add(this.labelControl1);
            this.xtraTabPage3.Controls.Add(this.seGapH);
            this.xtraTabPage3.Controls.Add(this.labelControl22);
            this.xtraTabPage3.Controls.Add(this.seGapV);
            this.xtraTabPage3.Controls.Add(this.labelControl14);
            this.xtraTabPage3.Controls.Add(this.txtWorkpieceReferenceLengthH);
            this.xtraTabPage3.Controls.Add(this.labelControl20);
            this.xtraTabPage3.Controls.Add(this.txtWorkpieceReferenceLengthV);
            this.xtraTabPage3.Text = "物料尺寸";
            this.xtraTabPage3.Size = new System.Drawing.Size(376, 220);
            this.xtraTabPage3.Name = "xtraTabPage3";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.ckbApplyPositionCorrection);
            this.xtraTabPage4.Controls.Add(this.dpbtnPositionCorrection);
            this.xtraTabPage4.Controls.Add(this.btnMask);
            this.xtraTabPage4.Controls.Add(this.ckbPolaroid);
            this.xtraTabPage4.Controls.Add(this.labelControl18);
            this.xtraTabPage4.Controls.Add(this.sePolaroidAngle);
            this.xtraTabPage4.Text = "位置补正";
            this.xtraTabPage4.Size = new System.Drawing.Size(376, 220);
            this.xtraTabPage4.Name = "xtraTabPage4";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.chkEnableLayoutDetection);
            this.xtraTabPage5.Controls.Add(this.chkEnableShortageDetection);
            this.xtraTabPage5.Controls.Add(this.labelControl10);
            this.xtraTabPage5.Controls.Add(this.seTolerance4HInMm);
            this.xtraTabPage5.Controls.Add(this.labelControl26);
            this.xtraTabPage5.Controls.Add(this.seTolerance4VInMm);
            this.xtraTabPage5.Controls.Add(this.labelControl27);
            this.xtraTabPage5.Controls.Add(this.seTolerance4Angle);
            this.xtraTabPage5.Text = "版面检测";
            this.xtraTabPage5.Size = new System.Drawing.Size(376, 220);
            this.xtraTabPage5.Name = "xtraTabPage5";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(6, 12);
            this.labelControl19.Text = "切料相机";
            this.labelControl19.Name = "labelControl19";
            // 
            // cbCamera4ImageCutting
            // 
            this.cbCamera4ImageCutting.Location = new System.Drawing.Point(82, 8);
            this.cbCamera4ImageCutting.Size = new System.Drawing.Size(100, 24);
            this.cbCamera4ImageCutting.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCamera4ImageCutting.Name = "cbCamera4ImageCutting";
            this.cbCamera4ImageCutting.SelectedIndexChanged += new System.EventHandler(this.cbCamera4ImageCutting_SelectedIndexChanged);
            // 
            // ceIsReverse
            // 
            this.ceIsReverse.Location = new System.Drawing.Point(190, 8);
            this.ceIsReverse.Size = new System.Drawing.Size(180, 24);
            this.ceIsReverse.Text = "物料比料带亮";
            this.ceIsReverse.Name = "ceIsReverse";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 44);
            this.labelControl2.Text = "阈值";
            this.labelControl2.Name = "labelControl2";
            // 
            // seTolerance
            // 
            this.seTolerance.Location = new System.Drawing.Point(82, 40);
            this.seTolerance.Size = new System.Drawing.Size(70, 24);
            this.seTolerance.Properties.IsFloatValue = false;
            this.seTolerance.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
            this.seTolerance.Name = "seTolerance";
            // 
            // btnWorkpieceTolerance
            // 
            this.btnWorkpieceTolerance.Location = new System.Drawing.Point(154, 40);
            this.btnWorkpieceTolerance.Size = new System.Drawing.Size(28, 24);
            this.btnWorkpieceTolerance.Text = "...";
            this.btnWorkpieceTolerance.Name = "btnWorkpieceTolerance";
            this.btnWorkpieceTolerance.Click += new System.EventHandler(this.BtnWorkpieceTolerance_Click);
            this.btnMask.Click += new System.EventHandler(this.BtnMask_Click);
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(190, 44);
            this.labelControl25.Text = "料带高度(mm)";
            this.labelControl25.Name = "labelControl25";
            // 
            // spBeltHeight
            // 
            this.spBeltHeight.Location = new System.Drawing.Point(270, 40);
            this.spBeltHeight.Size = new System.Drawing.Size(100, 24);
            this.spBeltHeight.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spBeltHeight.Name = "spBeltHeight";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 76);
            this.labelControl3.Text = "物料面积";
            this.labelControl3.Name = "labelControl3";
            // 
            // seWorkpieceAreaSize
            // 
            this.seWorkpieceAreaSize.Location = new System.Drawing.Point(82, 72);
            this.seWorkpieceAreaSize.Size = new System.Drawing.Size(100, 24);
            this.seWorkpieceAreaSize.Properties.IsFloatValue = false;
            this.seWorkpieceAreaSize.Properties.MaxValue = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.seWorkpieceAreaSize.Name = "seWorkpieceAreaSize";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(190, 76);
            this.labelControl24.Text = "最小面积";
            this.labelControl24.Name = "labelControl24";
            // 
            // seCuttingImageMinAreaSize
            // 
            this.seCuttingImageMinAreaSize.Location = new System.Drawing.Point(270, 72);
            this.seCuttingImageMinAreaSize.Size = new System.Drawing.Size(100, 24);
            this.seCuttingImageMinAreaSize.Properties.IsFloatValue = false;
            this.seCuttingImageMinAreaSize.Properties.MaxValue = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.seCuttingImageMinAreaSize.Name = "seCuttingImageMinAreaSize";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(6, 108);
            this.labelControl4.Text = "水平边距";
            this.labelControl4.Name = "labelControl4";
            // 
            // spWorkpieceImageMargin4H
            // 
            this.spWorkpieceImageMargin4H.Location = new System.Drawing.Point(82, 104);
            this.spWorkpieceImageMargin4H.Size = new System.Drawing.Size(100, 24);
            this.spWorkpieceImageMargin4H.Properties.IsFloatValue = false;
            this.spWorkpieceImageMargin4H.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            this.spWorkpieceImageMargin4H.Name = "spWorkpieceImageMargin4H";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(190, 108);
            this.labelControl13.Text = "垂直边距";
            this.labelControl13.Name = "labelControl13";
            // 
            // spWorkpieceImageMargin4V
            // 
            this.spWorkpieceImageMargin4V.Location = new System.Drawing.Point(270, 104);
            this.spWorkpieceImageMargin4V.Size = new System.Drawing.Size(100, 24);
            this.spWorkpieceImageMargin4V.Properties.IsFloatValue = false;
            this.spWorkpieceImageMargin4V.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            this.spWorkpieceImageMargin4V.Name = "spWorkpieceImageMargin4V";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(6, 140);
            this.labelControl12.Text = "角度修正";
            this.labelControl12.Name = "labelControl12";
            // 
            // seAdjustAngle
            // 
            this.seAdjustAngle.Location = new System.Drawing.Point(82, 136);
            this.seAdjustAngle.Size = new System.Drawing.Size(100, 24);
            this.seAdjustAngle.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seAdjustAngle.Name = "seAdjustAngle";
            // 
            // ckbMultiDirection
            // 
            this.ckbMultiDirection.Location = new System.Drawing.Point(190, 136);
            this.ckbMultiDirection.Size = new System.Drawing.Size(180, 24);
            this.ckbMultiDirection.Text = "物料多方向";
            this.ckbMultiDirection.Name = "ckbMultiDirection";
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(270, 168);
            this.btnApply.Size = new System.Drawing.Size(100, 28);
            this.btnApply.Text = "应用";
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.BtnApply_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(6, 12);
            this.labelControl6.Text = "物料个数";
            this.labelControl6.Name = "labelControl6";
            // 
            // txtCount
            // 
            this.txtCount.Location = new System.Drawing.Point(82, 8);
            this.txtCount.Size = new System.Drawing.Size(100, 24);
            this.txtCount.Properties.ReadOnly = true;
            this.txtCount.Name = "txtCount";
            // 
            // lbRowColumn
            // 
            this.lbRowColumn.Location = new System.Drawing.Point(190, 12);
            this.lbRowColumn.Text = "行数";
            this.lbRowColumn.Name = "lbRowColumn";
            // 
            // txtRows
            // 
            this.txtRows.Location = new System.Drawing.Point(270, 8);
            this.txtRows.Size = new System.Drawing.Size(100, 24);
            this.txtRows.Name = "txtRows";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(6, 44);
            this.labelControl8.Text = "最大面积";
            this.labelControl8.Name = "labelControl8";
            // 
            // txtMaxAreaSize
            // 
            this.txtMaxAreaSize.Location = new System.Drawing.Point(82, 40);
            this.txtMaxAreaSize.Size = new System.Drawing.Size(100, 24);
            this.txtMaxAreaSize.Properties.ReadOnly = true;
            this.txtMaxAreaSize.Name = "txtMaxAreaSize";
            // 
            // btnApplyMinSize1
            // 
            this.btnApplyMinSize1.Location = new System.Drawing.Point(190, 40);
            this.btnApplyMinSize1.Size = new System.Drawing.Size(160, 24);
            this.btnApplyMinSize1.Text = "设为物料面积";
            this.btnApplyMinSize1.Name = "btnApplyMinSize1";
            this.btnApplyMinSize1.Click += new System.EventHandler(this.BtnApplyMinSize1_Click);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(6, 76);
            this.labelControl9.Text = "最小面积";
            this.labelControl9.Name = "labelControl9";
            // 
            // txtMinAreaSize
            // 
            this.txtMinAreaSize.Location = new System.Drawing.Point(82, 72);
            this.txtMinAreaSize.Size = new System.Drawing.Size(100, 24);
            this.txtMinAreaSize.Properties.ReadOnly = true;
            this.txtMinAreaSize.Name = "txtMinAreaSize";
            // 
            // btnApplyMinSize2
            // 
            this.btnApplyMinSize2.Location = new System.Drawing.Point(190, 72);
            this.btnApplyMinSize2.Size = new System.Drawing.Size(160, 24);
            this.btnApplyMinSize2.Text = "设为最小面积";
            this.btnApplyMinSize2.Name = "btnApplyMinSize2";
            this.btnApplyMinSize2.Click += new System.EventHandler(this.BtnApplyMinSize2_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(6, 12);
            this.labelControl5.Text = "物料高度(mm)";
            this.labelControl5.Name = "labelControl5";
            // 
            // seWorkpieceLengthH
            // 
            this.seWorkpieceLengthH.Location = new System.Drawing.Point(82, 8);
            this.seWorkpieceLengthH.Size = new System.Drawing.Size(100, 24);
            this.seWorkpieceLengthH.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seWorkpieceLengthH.Name = "seWorkpieceLengthH";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(190, 12);
            this.labelControl21.Text = "物料宽度(mm)";
            this.labelControl21.Name = "labelControl21";
            // 
            // seWorkpieceLengthV
            // 
            this.seWorkpieceLengthV.Location = new System.Drawing.Point(270, 8);
            this.seWorkpieceLengthV.Size = new System.Drawing.Size(100, 24);
            this.seWorkpieceLengthV.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seWorkpieceLengthV.Name = "seWorkpieceLengthV";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 44);
            this.labelControl1.Text = "高度间距(mm)";
            this.labelControl1.Name = "labelControl1";
            // 
            // seGapH
            // 
            this.seGapH.Location = new System.Drawing.Point(82, 40);
            this.seGapH.Size = new System.Drawing.Size(100, 24);
            this.seGapH.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seGapH.Name = "seGapH";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(190, 44);
            this.labelControl22.Text = "宽度间距(mm)";
            this.labelControl22.Name = "labelControl22";
            // 
            // seGapV
            // 
            this.seGapV.Location = new System.Drawing.Point(270, 40);
            this.seGapV.Size = new System.Drawing.Size(100, 24);
            this.seGapV.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seGapV.Name = "seGapV";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(6, 76);
            this.labelControl14.Text = "参考高度(mm)";
            this.labelControl14.Name = "labelControl14";
            // 
            // txtWorkpieceReferenceLengthH
            // 
            this.txtWorkpieceReferenceLengthH.Location = new System.Drawing.Point(82, 72);
            this.txtWorkpieceReferenceLengthH.Size = new System.Drawing.Size(100, 24);
            this.txtWorkpieceReferenceLengthH.ReadOnly = true;
            this.txtWorkpieceReferenceLengthH.Name = "txtWorkpieceReferenceLengthH";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(190, 76);
            this.labelControl20.Text = "参考宽度(mm)";
            this.labelControl20.Name = "labelControl20";
            // 
            // txtWorkpieceReferenceLengthV
            // 
            this.txtWorkpieceReferenceLengthV.Location = new System.Drawing.Point(270, 72);
            this.txtWorkpieceReferenceLengthV.Size = new System.Drawing.Size(100, 24);
            this.txtWorkpieceReferenceLengthV.ReadOnly = true;
            this.txtWorkpieceReferenceLengthV.Name = "txtWorkpieceReferenceLengthV";
            // 
            // ckbApplyPositionCorrection
            // 
            this.ckbApplyPositionCorrection.Location = new System.Drawing.Point(6, 8);
            this.ckbApplyPositionCorrection.Size = new System.Drawing.Size(170, 24);
            this.ckbApplyPositionCorrection.Text = "启用位置补正";
            this.ckbApplyPositionCorrection.Name = "ckbApplyPositionCorrection";
            // 
            // dpbtnPositionCorrection
            // 
            this.dpbtnPositionCorrection.Location = new System.Drawing.Point(190, 8);
            this.dpbtnPositionCorrection.Size = new System.Drawing.Size(170, 26);
            this.dpbtnPositionCorrection.Text = "位置补正方式";
            this.dpbtnPositionCorrection.DropDownControl = this.popupMenuPositionCorrection;
            this.dpbtnPositionCorrection.Name = "dpbtnPositionCorrection";
            // 
            // btnMask
            // 
            this.btnMask.Location = new System.Drawing.Point(190, 40);
            this.btnMask.Size = new System.Drawing.Size(170, 26);
            this.btnMask.Text = "掩膜设置";
            this.btnMask.Name = "btnMask";
            // 
            // ckbPolaroid
            // 
            this.ckbPolaroid.Location = new System.Drawing.Point(6, 72);
            this.ckbPolaroid.Size = new System.Drawing.Size(170, 24);
            this.ckbPolaroid.Text = "使用偏振片";
            this.ckbPolaroid.Name = "ckbPolaroid";
            this.ckbPolaroid.CheckedChanged += new System.EventHandler(this.ckbPolaroid_CheckedChanged);
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(190, 76);
            this.labelControl18.Text = "偏振角度";
            this.labelControl18.Name = "labelControl18";
            // 
            // sePolaroidAngle
            // 
            this.sePolaroidAngle.Location = new System.Drawing.Point(270, 72);
            this.sePolaroidAngle.Size = new System.Drawing.Size(100, 24);
            this.sePolaroidAngle.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sePolaroidAngle.Name = "sePolaroidAngle";
            // 
            // chkEnableLayoutDetection
            // 
            this.chkEnableLayoutDetection.Location = new System.Drawing.Point(6, 8);
            this.chkEnableLayoutDetection.Size = new System.Drawing.Size(170, 24);
            this.chkEnableLayoutDetection.Text = "启用版面检测";
            this.chkEnableLayoutDetection.Name = "chkEnableLayoutDetection";
            // 
            // chkEnableShortageDetection
            // 
            this.chkEnableShortageDetection.Location = new System.Drawing.Point(190, 8);
            this.chkEnableShortageDetection.Size = new System.Drawing.Size(170, 24);
            this.chkEnableShortageDetection.Text = "启用缺料检测";
            this.chkEnableShortageDetection.Name = "chkEnableShortageDetection";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(6, 44);
            this.labelControl10.Text = "水平容差(mm)";
            this.labelControl10.Name = "labelControl10";
            // 
            // seTolerance4HInMm
            // 
            this.seTolerance4HInMm.Location = new System.Drawing.Point(82, 40);
            this.seTolerance4HInMm.Size = new System.Drawing.Size(100, 24);
            this.seTolerance4HInMm.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seTolerance4HInMm.Name = "seTolerance4HInMm";
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(190, 44);
            this.labelControl26.Text = "垂直容差(mm)";
            this.labelControl26.Name = "labelControl26";
            // 
            // seTolerance4VInMm
            // 
            this.seTolerance4VInMm.Location = new System.Drawing.Point(270, 40);
            this.seTolerance4VInMm.Size = new System.Drawing.Size(100, 24);
            this.seTolerance4VInMm.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seTolerance4VInMm.Name = "seTolerance4VInMm";
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(6, 76);
            this.labelControl27.Text = "角度容差(°)";
            this.labelControl27.Name = "labelControl27";
            // 
            // seTolerance4Angle
            // 
            this.seTolerance4Angle.Location = new System.Drawing.Point(82, 72);
            this.seTolerance4Angle.Size = new System.Drawing.Size(100, 24);
            this.seTolerance4Angle.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.seTolerance4Angle.Name = "seTolerance4Angle";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "bmp";
            this.saveFileDialog.Filter = "BMP|*.bmp|PNG|*.png|JPG|*.jpg";
            // 
            // popupMenuPositionCorrection
            // 
            this.popupMenuPositionCorrection.Manager = this.barManager;
            this.popupMenuPositionCorrection.Name = "popupMenuPositionCorrection";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(1024, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 751);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(1024, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 751);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1024, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 751);
            // 
            // FrmRegisterCuttingReferenceImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 751);
            this.Controls.Add(this.groupMainContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmRegisterCuttingReferenceImage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "切料图像设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRegisterCuttingReferenceImage_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeftCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRegisterImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCameraParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPolarizing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePolarizingRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCameraType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.registerImageListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewWorkpiecesImageListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBeltHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seWorkpieceAreaSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCuttingImageMinAreaSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spWorkpieceImageMargin4H)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spWorkpieceImageMargin4V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAdjustAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seWorkpieceLengthH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seWorkpieceLengthV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGapH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGapV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePolaroidAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance4HInMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance4VInMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTolerance4Angle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPositionCorrection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage5.PerformLayout();
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage4.PerformLayout();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.xtraTabControl1.ResumeLayout(false);
            this.panelControl3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelControl2.ResumeLayout(false);
            this.panelControl1.ResumeLayout(false);
            this.pnlTopBar.ResumeLayout(false);
            this.pnlTopBar.PerformLayout();
            this.pnlChannel.ResumeLayout(false);
            this.pnlChannel.PerformLayout();
            this.pnlCamera.ResumeLayout(false);
            this.pnlCamera.PerformLayout();
            this.pnlPolarizing.ResumeLayout(false);
            this.pnlPolarizing.PerformLayout();
            this.pnlColorCamera.ResumeLayout(false);
            this.pnlColorCamera.PerformLayout();
            this.pnlCameraParams.ResumeLayout(false);
            this.pnlBottomButtons.ResumeLayout(false);
            this.pnlRegisterImages.ResumeLayout(false);
            this.pnlLeftCamera.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.groupMainContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
