namespace SysaLix.EasyVisionSystem.UserControls
{
    partial class NgImageGroupCaptionControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.ComponentResourceManager resourceManager;
        protected DevExpress.XtraEditors.LabelControl groupIcon;
        protected DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.LabelControl prevLabel;
        private DevExpress.XtraEditors.LabelControl splitLabel;
        private DevExpress.XtraEditors.LabelControl nextLabel;
        private DevExpress.XtraEditors.LabelControl pageIndexLabel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NgImageGroupCaptionControl));
            this.groupIcon = new DevExpress.XtraEditors.LabelControl();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.prevLabel = new DevExpress.XtraEditors.LabelControl();
            this.splitLabel = new DevExpress.XtraEditors.LabelControl();
            this.nextLabel = new DevExpress.XtraEditors.LabelControl();
            this.pageIndexLabel = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // groupIcon
            // 
            this.groupIcon.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupIcon.Appearance.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.camera_26_24;
            this.groupIcon.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.groupIcon.Location = new System.Drawing.Point(13, 10);
            this.groupIcon.Name = "groupIcon";
            this.groupIcon.Size = new System.Drawing.Size(32, 30);
            this.groupIcon.TabIndex = 16;
            // 
            // nameLabel
            // 
            this.nameLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nameLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.nameLabel.Location = new System.Drawing.Point(51, 14);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(70, 22);
            this.nameLabel.TabIndex = 15;
            this.nameLabel.Text = "CCD名称";
            // 
            // prevLabel
            // 
            this.prevLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prevLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("prevLabel.Appearance.Image")));
            this.prevLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.prevLabel.Location = new System.Drawing.Point(411, 15);
            this.prevLabel.Name = "prevLabel";
            this.prevLabel.Size = new System.Drawing.Size(21, 20);
            this.prevLabel.TabIndex = 21;
            this.prevLabel.ToolTip = "上一页";
            this.prevLabel.Click += new System.EventHandler(this.prevLabel_Click);
            // 
            // splitLabel
            // 
            this.splitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.splitLabel.LineColor = System.Drawing.Color.DimGray;
            this.splitLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.splitLabel.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.splitLabel.LineVisible = true;
            this.splitLabel.Location = new System.Drawing.Point(396, 17);
            this.splitLabel.Name = "splitLabel";
            this.splitLabel.Size = new System.Drawing.Size(4, 14);
            this.splitLabel.TabIndex = 22;
            // 
            // nextLabel
            // 
            this.nextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("nextLabel.Appearance.Image")));
            this.nextLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.nextLabel.Location = new System.Drawing.Point(441, 15);
            this.nextLabel.Name = "nextLabel";
            this.nextLabel.Size = new System.Drawing.Size(21, 20);
            this.nextLabel.TabIndex = 23;
            this.nextLabel.ToolTip = "下一页";
            this.nextLabel.Click += new System.EventHandler(this.nextLabel_Click);
            // 
            // pageIndexLabel
            // 
            this.pageIndexLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pageIndexLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pageIndexLabel.Location = new System.Drawing.Point(466, 14);
            this.pageIndexLabel.Name = "pageIndexLabel";
            this.pageIndexLabel.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.pageIndexLabel.Size = new System.Drawing.Size(33, 20);
            this.pageIndexLabel.TabIndex = 24;
            this.pageIndexLabel.Tag = "1";
            this.pageIndexLabel.Text = "123";
            this.pageIndexLabel.ToolTip = "页码";
            // 
            // NgImageGroupCaptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pageIndexLabel);
            this.Controls.Add(this.nextLabel);
            this.Controls.Add(this.splitLabel);
            this.Controls.Add(this.prevLabel);
            this.Controls.Add(this.groupIcon);
            this.Controls.Add(this.nameLabel);
            this.MinimumSize = new System.Drawing.Size(0, 45);
            this.Name = "NgImageGroupCaptionControl";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.Size = new System.Drawing.Size(501, 45);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
