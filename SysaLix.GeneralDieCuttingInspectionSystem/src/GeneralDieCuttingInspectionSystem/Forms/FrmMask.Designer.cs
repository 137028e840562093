namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    partial class FrmMask
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMask));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tbctrlMaskReference = new DevExpress.XtraTab.XtraTabControl();
            this.tpCAD = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnPositionCorrect = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenCAD = new DevExpress.XtraEditors.SimpleButton();
            this.cnvspnlCAD = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.tpMaskReference = new DevExpress.XtraTab.XtraTabPage();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.rgType = new DevExpress.XtraEditors.RadioGroup();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageRoiCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddArea = new DevExpress.XtraEditors.CheckButton();
            this.btnDeleteArea = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.cnvspnlMaskReference = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.canvasPanelFilm = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.canvasPanelHole = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.canvasPanel1 = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.canvasPanelGlue = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.canvasPanel2 = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pnlBottomButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbctrlMaskReference)).BeginInit();
            this.tbctrlMaskReference.SuspendLayout();
            this.tpCAD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tpMaskReference.SuspendLayout();
            this.pnlSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageRoiCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).BeginInit();
            this.pnlBottomButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.tbctrlMaskReference);
            this.splitContainer.Panel2.Controls.Add(this.xtraTabControl);
            this.splitContainer.Panel2.Controls.Add(this.panel1);
            this.splitContainer.Size = new System.Drawing.Size(998, 592);
            this.splitContainer.SplitterDistance = 450;
            this.splitContainer.TabIndex = 1;
            // 
            // tbctrlMaskReference
            // 
            this.tbctrlMaskReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbctrlMaskReference.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tbctrlMaskReference.Location = new System.Drawing.Point(0, 0);
            this.tbctrlMaskReference.Name = "tbctrlMaskReference";
            this.tbctrlMaskReference.SelectedTabPage = this.tpCAD;
            this.tbctrlMaskReference.Size = new System.Drawing.Size(450, 592);
            this.tbctrlMaskReference.TabIndex = 2;
            this.tbctrlMaskReference.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpCAD,
            this.tpMaskReference});
            // 
            // tpCAD
            // 
            this.tpCAD.Controls.Add(this.panelControl1);
            this.tpCAD.Controls.Add(this.cnvspnlCAD);
            this.tpCAD.Name = "tpCAD";
            this.tpCAD.Size = new System.Drawing.Size(448, 568);
            this.tpCAD.Text = "1. 生成图像";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnPositionCorrect);
            this.panelControl1.Controls.Add(this.btnOpenCAD);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 506);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(448, 62);
            this.panelControl1.TabIndex = 20;
            // 
            // btnPositionCorrect
            // 
            this.btnPositionCorrect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPositionCorrect.Location = new System.Drawing.Point(312, 21);
            this.btnPositionCorrect.Name = "btnPositionCorrect";
            this.btnPositionCorrect.Size = new System.Drawing.Size(93, 23);
            this.btnPositionCorrect.TabIndex = 20;
            this.btnPositionCorrect.Text = "2. 配准图像";
            this.btnPositionCorrect.Click += new System.EventHandler(this.btnPositionCorrect_Click);
            // 
            // btnOpenCAD
            // 
            this.btnOpenCAD.Location = new System.Drawing.Point(29, 21);
            this.btnOpenCAD.Name = "btnOpenCAD";
            this.btnOpenCAD.Size = new System.Drawing.Size(93, 23);
            this.btnOpenCAD.TabIndex = 19;
            this.btnOpenCAD.Text = "1. 打开CAD";
            this.btnOpenCAD.Click += new System.EventHandler(this.btnOpenCAD_Click);
            // 
            // cnvspnlCAD
            // 
            this.cnvspnlCAD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cnvspnlCAD.Location = new System.Drawing.Point(0, 0);
            this.cnvspnlCAD.Name = "cnvspnlCAD";
            this.cnvspnlCAD.Size = new System.Drawing.Size(448, 568);
            this.cnvspnlCAD.TabIndex = 1;
            this.cnvspnlCAD.Text = "canvasPanel1";
            // 
            // tpMaskReference
            // 
            this.tpMaskReference.Controls.Add(this.pnlSetting);
            this.tpMaskReference.Controls.Add(this.cnvspnlMaskReference);
            this.tpMaskReference.Name = "tpMaskReference";
            this.tpMaskReference.Size = new System.Drawing.Size(448, 568);
            this.tpMaskReference.Text = "2. 分割区域";
            // 
            // pnlSetting
            // 
            this.pnlSetting.Controls.Add(this.rgType);
            this.pnlSetting.Controls.Add(this.btnAddArea);
            this.pnlSetting.Controls.Add(this.btnDeleteArea);
            this.pnlSetting.Controls.Add(this.btnPreview);
            this.pnlSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSetting.Location = new System.Drawing.Point(0, 506);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.Size = new System.Drawing.Size(448, 62);
            this.pnlSetting.TabIndex = 1;
            // 
            // rgType
            // 
            this.rgType.Location = new System.Drawing.Point(9, 15);
            this.rgType.MenuManager = this.barManager;
            this.rgType.Name = "rgType";
            this.rgType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "空白区域", true, 0),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "膜区域", true, 1),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "非膜区域", true, 2)});
            this.rgType.Size = new System.Drawing.Size(273, 35);
            this.rgType.TabIndex = 17;
            this.rgType.SelectedIndexChanged += new System.EventHandler(this.rgType_SelectedIndexChanged);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageRoiCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3});
            this.barManager.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(998, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 648);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(998, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 648);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(998, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 648);
            // 
            // imageRoiCollection
            // 
            this.imageRoiCollection.ImageSize = new System.Drawing.Size(24, 24);
            this.imageRoiCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageRoiCollection.ImageStream")));
            this.imageRoiCollection.Images.SetKeyName(0, "rect.png");
            this.imageRoiCollection.Images.SetKeyName(1, "cirle.png");
            this.imageRoiCollection.Images.SetKeyName(2, "arc.png");
            this.imageRoiCollection.Images.SetKeyName(3, "poly.png");
            this.imageRoiCollection.Images.SetKeyName(4, "cross.png");
            this.imageRoiCollection.Images.SetKeyName(5, "line.png");
            this.imageRoiCollection.Images.SetKeyName(6, "ellipse.png");
            this.imageRoiCollection.Images.SetKeyName(7, "ring-o.png");
            this.imageRoiCollection.Images.SetKeyName(8, "rotate-rect.png");
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 3;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Id = 5;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // btnAddArea
            // 
            this.btnAddArea.Location = new System.Drawing.Point(291, 21);
            this.btnAddArea.Name = "btnAddArea";
            this.btnAddArea.Size = new System.Drawing.Size(45, 23);
            this.btnAddArea.TabIndex = 16;
            this.btnAddArea.Text = "添加";
            this.btnAddArea.CheckedChanged += new System.EventHandler(this.btnAddArea_CheckedChanged);
            // 
            // btnDeleteArea
            // 
            this.btnDeleteArea.Location = new System.Drawing.Point(342, 21);
            this.btnDeleteArea.Name = "btnDeleteArea";
            this.btnDeleteArea.Size = new System.Drawing.Size(48, 23);
            this.btnDeleteArea.TabIndex = 7;
            this.btnDeleteArea.Text = "删除";
            this.btnDeleteArea.Click += new System.EventHandler(this.btnDeleteArea_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(396, 21);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(41, 23);
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // cnvspnlMaskReference
            // 
            this.cnvspnlMaskReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cnvspnlMaskReference.Location = new System.Drawing.Point(0, 0);
            this.cnvspnlMaskReference.Name = "cnvspnlMaskReference";
            this.cnvspnlMaskReference.Size = new System.Drawing.Size(448, 568);
            this.cnvspnlMaskReference.TabIndex = 0;
            this.cnvspnlMaskReference.Text = "canvasPanel1";
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl.Size = new System.Drawing.Size(544, 528);
            this.xtraTabControl.TabIndex = 1;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.canvasPanelFilm);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(542, 504);
            this.xtraTabPage1.Tag = "-1";
            this.xtraTabPage1.Text = "工件效果";
            // 
            // pictureBox
            // 
            this.pictureBox.Image = Properties.Resources.Help4Mask;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(680, 240);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 7;
            this.pictureBox.TabStop = false;
            // 
            // canvasPanelFilm
            // 
            this.canvasPanelFilm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvasPanelFilm.Location = new System.Drawing.Point(0, 0);
            this.canvasPanelFilm.Name = "canvasPanelFilm";
            this.canvasPanelFilm.Size = new System.Drawing.Size(542, 504);
            this.canvasPanelFilm.TabIndex = 0;
            this.canvasPanelFilm.Text = "canvasPanel1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.canvasPanelHole);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(542, 504);
            this.xtraTabPage2.Tag = "0";
            this.xtraTabPage2.Text = "空白区域";
            // 
            // canvasPanelHole
            // 
            this.canvasPanelHole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvasPanelHole.Location = new System.Drawing.Point(0, 0);
            this.canvasPanelHole.Name = "canvasPanelHole";
            this.canvasPanelHole.Size = new System.Drawing.Size(542, 504);
            this.canvasPanelHole.TabIndex = 2;
            this.canvasPanelHole.Text = "canvasPanel2";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.canvasPanel1);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(542, 504);
            this.xtraTabPage3.Tag = "1";
            this.xtraTabPage3.Text = "膜区域";
            // 
            // canvasPanel1
            // 
            this.canvasPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvasPanel1.Location = new System.Drawing.Point(0, 0);
            this.canvasPanel1.Name = "canvasPanel1";
            this.canvasPanel1.Size = new System.Drawing.Size(542, 504);
            this.canvasPanel1.TabIndex = 2;
            this.canvasPanel1.Text = "canvasPanel2";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.canvasPanelGlue);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(542, 504);
            this.xtraTabPage4.Tag = "2";
            this.xtraTabPage4.Text = "非膜区域";
            // 
            // canvasPanelGlue
            // 
            this.canvasPanelGlue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvasPanelGlue.Location = new System.Drawing.Point(0, 0);
            this.canvasPanelGlue.Name = "canvasPanelGlue";
            this.canvasPanelGlue.Size = new System.Drawing.Size(542, 504);
            this.canvasPanelGlue.TabIndex = 1;
            this.canvasPanelGlue.Text = "canvasPanel2";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.canvasPanel2);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(542, 504);
            this.xtraTabPage5.Tag = "3";
            this.xtraTabPage5.Text = "非空白区域";
            // 
            // canvasPanel2
            // 
            this.canvasPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvasPanel2.Location = new System.Drawing.Point(0, 0);
            this.canvasPanel2.Name = "canvasPanel2";
            this.canvasPanel2.Size = new System.Drawing.Size(542, 504);
            this.canvasPanel2.TabIndex = 2;
            this.canvasPanel2.Text = "canvasPanel2";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 64);
            this.panel1.TabIndex = 2;
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottomButtons.Controls.Add(this.btnHelp);
            this.pnlBottomButtons.Controls.Add(this.btnOK);
            this.pnlBottomButtons.Controls.Add(this.btnCancel);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButtons.Location = new System.Drawing.Point(0, 592);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            this.pnlBottomButtons.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.pnlBottomButtons.Size = new System.Drawing.Size(998, 56);
            this.pnlBottomButtons.TabIndex = 2;
            // 
            // btnHelp
            // 
            this.btnHelp.AutoSize = true;
            this.btnHelp.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnHelp.ImageOptions.SvgImage")));
            this.btnHelp.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.btnHelp.Location = new System.Drawing.Point(10, 16);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(26, 24);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.ToolTip = "查看如何操作";
            this.btnHelp.MouseLeave += new System.EventHandler(this.btnHelp_MouseLeave);
            this.btnHelp.MouseHover += new System.EventHandler(this.btnHelp_MouseHover);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.Firebrick;
            this.btnOK.Appearance.BackColor2 = System.Drawing.Color.Brown;
            this.btnOK.Appearance.BorderColor = System.Drawing.Color.Brown;
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseBorderColor = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(669, 8);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 40);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.Firebrick;
            this.btnCancel.Appearance.BackColor2 = System.Drawing.Color.Brown;
            this.btnCancel.Appearance.BorderColor = System.Drawing.Color.Brown;
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.Appearance.Options.UseBorderColor = true;
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(841, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 40);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            // 
            // FrmMask
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(998, 648);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.pnlBottomButtons);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.Image = Properties.Resources.SysaLix;
            this.Name = "FrmMask";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "遮罩设置";
            this.Load += new System.EventHandler(this.FrmMask_Load);
            this.SizeChanged += new System.EventHandler(this.FrmMask_SizeChanged);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbctrlMaskReference)).EndInit();
            this.tbctrlMaskReference.ResumeLayout(false);
            this.tpCAD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.tpMaskReference.ResumeLayout(false);
            this.pnlSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageRoiCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).EndInit();
            this.pnlBottomButtons.ResumeLayout(false);
            this.pnlBottomButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel cnvspnlMaskReference;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel canvasPanelFilm;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel canvasPanelGlue;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel canvasPanelHole;
        private System.Windows.Forms.Panel pnlSetting;
        private DevExpress.XtraEditors.SimpleButton btnDeleteArea;
        private DevExpress.XtraEditors.PanelControl pnlBottomButtons;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel canvasPanel1;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageRoiCollection;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel canvasPanel2;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private System.Windows.Forms.PictureBox pictureBox;
        private DevExpress.XtraEditors.RadioGroup rgType;
        private DevExpress.XtraEditors.CheckButton btnAddArea;
        private DevExpress.XtraTab.XtraTabControl tbctrlMaskReference;
        private DevExpress.XtraTab.XtraTabPage tpCAD;
        private DevExpress.XtraEditors.SimpleButton btnOpenCAD;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel cnvspnlCAD;
        private DevExpress.XtraTab.XtraTabPage tpMaskReference;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnPositionCorrect;
    }
}
