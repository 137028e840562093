namespace SysaLix.EasyVisionSystem
{
    partial class FrmNgImage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNgImage));
            this.mainGallery = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.pnlTopBars = new DevExpress.XtraEditors.PanelControl();
            this.refreshLabel = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.splitLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.fullScreenLabel = new DevExpress.XtraEditors.LabelControl();
            this.splitLabel = new DevExpress.XtraEditors.LabelControl();
            this.closeLabel = new DevExpress.XtraEditors.LabelControl();
            this.formTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.popNgImageViewer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.canvasPanel = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.nextLabel = new DevExpress.XtraEditors.LabelControl();
            this.prevLabel = new DevExpress.XtraEditors.LabelControl();
            this.popNgImageClose = new DevExpress.XtraEditors.LabelControl();
            this.largeImageViwerTitle = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnlBottomBars = new DevExpress.XtraEditors.PanelControl();
            this.labelState = new DevExpress.XtraEditors.LabelControl();
            this.zoomGalleryItemSize = new DevExpress.XtraEditors.ZoomTrackBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.mainGallery)).BeginInit();
            this.mainGallery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).BeginInit();
            this.pnlTopBars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popNgImageViewer)).BeginInit();
            this.popNgImageViewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomBars)).BeginInit();
            this.pnlBottomBars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomGalleryItemSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomGalleryItemSize.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mainGallery
            // 
            this.mainGallery.Controls.Add(this.galleryControlClient1);
            this.mainGallery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGallery.Gallery.FilterCaption = "CCD分组";
            this.mainGallery.Gallery.ImageSize = new System.Drawing.Size(125, 125);
            this.mainGallery.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleCheck;
            this.mainGallery.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.ZoomInside;
            this.mainGallery.Gallery.ShowItemText = true;
            this.mainGallery.Location = new System.Drawing.Point(2, 2);
            this.mainGallery.Name = "mainGallery";
            this.mainGallery.Size = new System.Drawing.Size(852, 510);
            this.mainGallery.TabIndex = 0;
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.mainGallery;
            this.galleryControlClient1.Location = new System.Drawing.Point(2, 2);
            this.galleryControlClient1.Size = new System.Drawing.Size(831, 506);
            // 
            // pnlTopBars
            // 
            this.pnlTopBars.ContentImage = ((System.Drawing.Image)(resources.GetObject("pnlTopBars.ContentImage")));
            this.pnlTopBars.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlTopBars.Controls.Add(this.refreshLabel);
            this.pnlTopBars.Controls.Add(this.splitLabel2);
            this.pnlTopBars.Controls.Add(this.fullScreenLabel);
            this.pnlTopBars.Controls.Add(this.splitLabel);
            this.pnlTopBars.Controls.Add(this.closeLabel);
            this.pnlTopBars.Controls.Add(this.formTitleLabel);
            this.pnlTopBars.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopBars.Location = new System.Drawing.Point(0, 0);
            this.pnlTopBars.Name = "pnlTopBars";
            this.pnlTopBars.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.pnlTopBars.Size = new System.Drawing.Size(856, 38);
            this.pnlTopBars.TabIndex = 1;
            // 
            // refreshLabel
            // 
            this.refreshLabel.Appearance.ImageIndex = 2;
            this.refreshLabel.Appearance.Options.UseImageIndex = true;
            this.refreshLabel.Appearance.Options.UseImageList = true;
            this.refreshLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.refreshLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.refreshLabel.ImageOptions.ImageIndex = 4;
            this.refreshLabel.ImageOptions.Images = this.imageCollection1;
            this.refreshLabel.Location = new System.Drawing.Point(732, 2);
            this.refreshLabel.Name = "refreshLabel";
            this.refreshLabel.Size = new System.Drawing.Size(40, 34);
            this.refreshLabel.TabIndex = 3;
            this.refreshLabel.ToolTip = "刷新";
            this.refreshLabel.Click += new System.EventHandler(this.refreshLabel_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "关闭.png");
            this.imageCollection1.Images.SetKeyName(1, "全屏缩小.png");
            this.imageCollection1.Images.SetKeyName(2, "全屏显示.png");
            this.imageCollection1.Images.SetKeyName(3, "notify_info.png");
            this.imageCollection1.Images.SetKeyName(4, "refresh.png");
            // 
            // splitLabel2
            // 
            this.splitLabel2.Appearance.ImageIndex = 0;
            this.splitLabel2.Appearance.Options.UseImageIndex = true;
            this.splitLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.splitLabel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitLabel2.LineColor = System.Drawing.Color.Gray;
            this.splitLabel2.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.splitLabel2.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.splitLabel2.LineVisible = true;
            this.splitLabel2.Location = new System.Drawing.Point(772, 2);
            this.splitLabel2.Name = "splitLabel2";
            this.splitLabel2.Size = new System.Drawing.Size(1, 34);
            this.splitLabel2.TabIndex = 6;
            this.splitLabel2.ToolTip = "关闭";
            // 
            // fullScreenLabel
            // 
            this.fullScreenLabel.Appearance.ImageIndex = 1;
            this.fullScreenLabel.Appearance.Options.UseImageIndex = true;
            this.fullScreenLabel.Appearance.Options.UseImageList = true;
            this.fullScreenLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fullScreenLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.fullScreenLabel.ImageOptions.ImageIndex = 2;
            this.fullScreenLabel.ImageOptions.Images = this.imageCollection1;
            this.fullScreenLabel.Location = new System.Drawing.Point(773, 2);
            this.fullScreenLabel.Name = "fullScreenLabel";
            this.fullScreenLabel.Size = new System.Drawing.Size(40, 34);
            this.fullScreenLabel.TabIndex = 5;
            this.fullScreenLabel.ToolTip = "全屏/缩放";
            this.fullScreenLabel.Click += new System.EventHandler(this.fullScreenLabel_Click);
            // 
            // splitLabel
            // 
            this.splitLabel.Appearance.ImageIndex = 0;
            this.splitLabel.Appearance.Options.UseImageIndex = true;
            this.splitLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.splitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitLabel.LineColor = System.Drawing.Color.Gray;
            this.splitLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.splitLabel.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.splitLabel.LineVisible = true;
            this.splitLabel.Location = new System.Drawing.Point(813, 2);
            this.splitLabel.Name = "splitLabel";
            this.splitLabel.Size = new System.Drawing.Size(1, 34);
            this.splitLabel.TabIndex = 2;
            this.splitLabel.ToolTip = "关闭";
            // 
            // closeLabel
            // 
            this.closeLabel.Appearance.ImageIndex = 1;
            this.closeLabel.Appearance.Options.UseImageIndex = true;
            this.closeLabel.Appearance.Options.UseImageList = true;
            this.closeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.closeLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.closeLabel.ImageOptions.ImageIndex = 0;
            this.closeLabel.ImageOptions.Images = this.imageCollection1;
            this.closeLabel.Location = new System.Drawing.Point(814, 2);
            this.closeLabel.Name = "closeLabel";
            this.closeLabel.Size = new System.Drawing.Size(40, 34);
            this.closeLabel.TabIndex = 1;
            this.closeLabel.ToolTip = "关闭";
            this.closeLabel.Click += new System.EventHandler(this.closeLabel_Click);
            // 
            // formTitleLabel
            // 
            this.formTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.formTitleLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.formTitleLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.formTitleLabel.Location = new System.Drawing.Point(42, 2);
            this.formTitleLabel.Name = "formTitleLabel";
            this.formTitleLabel.Size = new System.Drawing.Size(83, 34);
            this.formTitleLabel.TabIndex = 0;
            this.formTitleLabel.Text = "NG历史图像";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.popNgImageViewer);
            this.panelMain.Controls.Add(this.mainGallery);
            this.panelMain.Controls.Add(this.pnlBottomBars);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 38);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(856, 544);
            this.panelMain.TabIndex = 2;
            // 
            // popNgImageViewer
            // 
            this.popNgImageViewer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popNgImageViewer.CloseOnLostFocus = false;
            this.popNgImageViewer.Controls.Add(this.canvasPanel);
            this.popNgImageViewer.Controls.Add(this.panelControl1);
            this.popNgImageViewer.Location = new System.Drawing.Point(0, 0);
            this.popNgImageViewer.Manager = this.barManager1;
            this.popNgImageViewer.Name = "popNgImageViewer";
            this.popNgImageViewer.Size = new System.Drawing.Size(712, 427);
            this.popNgImageViewer.TabIndex = 0;
            this.popNgImageViewer.Visible = false;
            // 
            // canvasPanel
            // 
            this.canvasPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvasPanel.Location = new System.Drawing.Point(0, 27);
            this.canvasPanel.Name = "canvasPanel";
            this.canvasPanel.Size = new System.Drawing.Size(712, 400);
            this.canvasPanel.TabIndex = 3;
            this.canvasPanel.Text = "canvasPanel1";
            // 
            // panelControl1
            // 
            this.panelControl1.ContentImage = ((System.Drawing.Image)(resources.GetObject("panelControl1.ContentImage")));
            this.panelControl1.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.panelControl1.Controls.Add(this.nextLabel);
            this.panelControl1.Controls.Add(this.prevLabel);
            this.panelControl1.Controls.Add(this.popNgImageClose);
            this.panelControl1.Controls.Add(this.largeImageViwerTitle);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.panelControl1.Size = new System.Drawing.Size(712, 27);
            this.panelControl1.TabIndex = 2;
            // 
            // nextLabel
            // 
            this.nextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("nextLabel.Appearance.Image")));
            this.nextLabel.Appearance.Options.UseImage = true;
            this.nextLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.nextLabel.Location = new System.Drawing.Point(654, 5);
            this.nextLabel.Name = "nextLabel";
            this.nextLabel.Size = new System.Drawing.Size(21, 20);
            this.nextLabel.TabIndex = 25;
            this.nextLabel.ToolTip = "下一页";
            this.nextLabel.Click += new System.EventHandler(this.nextLabel_Click);
            // 
            // prevLabel
            // 
            this.prevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prevLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("prevLabel.Appearance.Image")));
            this.prevLabel.Appearance.Options.UseImage = true;
            this.prevLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.prevLabel.Location = new System.Drawing.Point(624, 5);
            this.prevLabel.Name = "prevLabel";
            this.prevLabel.Size = new System.Drawing.Size(21, 20);
            this.prevLabel.TabIndex = 24;
            this.prevLabel.ToolTip = "上一张图";
            this.prevLabel.Click += new System.EventHandler(this.prevLabel_Click);
            // 
            // popNgImageClose
            // 
            this.popNgImageClose.Appearance.ImageIndex = 1;
            this.popNgImageClose.Appearance.Options.UseImageIndex = true;
            this.popNgImageClose.Appearance.Options.UseImageList = true;
            this.popNgImageClose.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.popNgImageClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.popNgImageClose.ImageOptions.ImageIndex = 0;
            this.popNgImageClose.ImageOptions.Images = this.imageCollection1;
            this.popNgImageClose.Location = new System.Drawing.Point(674, 2);
            this.popNgImageClose.Name = "popNgImageClose";
            this.popNgImageClose.Size = new System.Drawing.Size(36, 23);
            this.popNgImageClose.TabIndex = 1;
            this.popNgImageClose.ToolTip = "关闭";
            this.popNgImageClose.Click += new System.EventHandler(this.popNgImageClose_Click);
            // 
            // largeImageViwerTitle
            // 
            this.largeImageViwerTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.largeImageViwerTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.largeImageViwerTitle.Location = new System.Drawing.Point(42, 7);
            this.largeImageViwerTitle.Name = "largeImageViwerTitle";
            this.largeImageViwerTitle.Size = new System.Drawing.Size(234, 14);
            this.largeImageViwerTitle.TabIndex = 0;
            this.largeImageViwerTitle.Text = "大图预览  (鼠标滚轮可缩放，鼠标右键平移)";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(856, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 582);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(856, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 582);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(856, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 582);
            // 
            // pnlBottomBars
            // 
            this.pnlBottomBars.Controls.Add(this.labelState);
            this.pnlBottomBars.Controls.Add(this.zoomGalleryItemSize);
            this.pnlBottomBars.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomBars.Location = new System.Drawing.Point(2, 512);
            this.pnlBottomBars.Name = "pnlBottomBars";
            this.pnlBottomBars.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.pnlBottomBars.Size = new System.Drawing.Size(852, 30);
            this.pnlBottomBars.TabIndex = 1;
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(5, 6);
            this.labelState.Name = "labelState";
            this.labelState.Padding = new System.Windows.Forms.Padding(2);
            this.labelState.Size = new System.Drawing.Size(4, 18);
            this.labelState.TabIndex = 1;
            // 
            // zoomGalleryItemSize
            // 
            this.zoomGalleryItemSize.Dock = System.Windows.Forms.DockStyle.Right;
            this.zoomGalleryItemSize.EditValue = 125;
            this.zoomGalleryItemSize.Location = new System.Drawing.Point(683, 2);
            this.zoomGalleryItemSize.Name = "zoomGalleryItemSize";
            this.zoomGalleryItemSize.Properties.Alignment = DevExpress.Utils.VertAlignment.Center;
            this.zoomGalleryItemSize.Properties.AllowUseMiddleValue = true;
            this.zoomGalleryItemSize.Properties.LargeChange = 10;
            this.zoomGalleryItemSize.Properties.Maximum = 225;
            this.zoomGalleryItemSize.Properties.Middle = 125;
            this.zoomGalleryItemSize.Properties.Minimum = 25;
            this.zoomGalleryItemSize.Properties.ShowValueToolTip = true;
            this.zoomGalleryItemSize.Properties.SmallChange = 5;
            this.zoomGalleryItemSize.Size = new System.Drawing.Size(157, 26);
            this.zoomGalleryItemSize.TabIndex = 0;
            this.zoomGalleryItemSize.Value = 125;
            this.zoomGalleryItemSize.EditValueChanged += new System.EventHandler(this.zoomGalleryItemSize_EditValueChanged);
            // 
            // FrmNgImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Tile;
            this.BackgroundImageStore = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.white;
            this.ClientSize = new System.Drawing.Size(856, 582);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.pnlTopBars);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "FrmNgImage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmNgImage";
            this.TopMost = true;
            this.SizeChanged += new System.EventHandler(this.FrmNgImage_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.mainGallery)).EndInit();
            this.mainGallery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).EndInit();
            this.pnlTopBars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popNgImageViewer)).EndInit();
            this.popNgImageViewer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomBars)).EndInit();
            this.pnlBottomBars.ResumeLayout(false);
            this.pnlBottomBars.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomGalleryItemSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomGalleryItemSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.GalleryControl mainGallery;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private DevExpress.XtraEditors.PanelControl pnlTopBars;
        private DevExpress.XtraEditors.LabelControl formTitleLabel;
        private DevExpress.XtraEditors.LabelControl closeLabel;
        private DevExpress.XtraEditors.LabelControl refreshLabel;
        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.PanelControl pnlBottomBars;
        private DevExpress.XtraEditors.ZoomTrackBarControl zoomGalleryItemSize;
        private DevExpress.XtraBars.PopupControlContainer popNgImageViewer;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl largeImageViwerTitle;
        private DevExpress.XtraEditors.LabelControl labelState;
        private SysaLix.EasyCanvas.WindowsForms.CanvasPanel canvasPanel;
        private DevExpress.XtraEditors.LabelControl splitLabel;
        private DevExpress.XtraEditors.LabelControl fullScreenLabel;
        private DevExpress.XtraEditors.LabelControl splitLabel2;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.LabelControl nextLabel;
        private DevExpress.XtraEditors.LabelControl prevLabel;
        private DevExpress.XtraEditors.LabelControl popNgImageClose;
    }
}
