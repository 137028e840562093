namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    partial class FrmCalibration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCalibration));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnFetchImage = new DevExpress.XtraEditors.SimpleButton();
            this.ckbRectify = new System.Windows.Forms.CheckBox();
            this.btnAdjust = new DevExpress.XtraEditors.SimpleButton();
            this.btnCalibrate = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnFetchImage);
            this.panelControl1.Controls.Add(this.ckbRectify);
            this.panelControl1.Controls.Add(this.btnAdjust);
            this.panelControl1.Controls.Add(this.btnCalibrate);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 588);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(855, 56);
            this.panelControl1.TabIndex = 2;
            // 
            // btnFetchImage
            // 
            this.btnFetchImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnFetchImage.ImageOptions.SvgImage")));
            this.btnFetchImage.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnFetchImage.Location = new System.Drawing.Point(286, 16);
            this.btnFetchImage.Name = "btnFetchImage";
            this.btnFetchImage.Size = new System.Drawing.Size(75, 28);
            this.btnFetchImage.TabIndex = 6;
            this.btnFetchImage.Text = "1.取图";
            this.btnFetchImage.Click += new System.EventHandler(this.btnFetchImage_Click);
            // 
            // ckbRectify
            // 
            this.ckbRectify.AutoSize = true;
            this.ckbRectify.Checked = true;
            this.ckbRectify.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRectify.Location = new System.Drawing.Point(730, 20);
            this.ckbRectify.Name = "ckbRectify";
            this.ckbRectify.Size = new System.Drawing.Size(98, 19);
            this.ckbRectify.TabIndex = 5;
            this.ckbRectify.Text = "取图畸变纠正";
            this.ckbRectify.UseVisualStyleBackColor = true;
            this.ckbRectify.Visible = false;
            // 
            // btnAdjust
            // 
            this.btnAdjust.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAdjust.ImageOptions.SvgImage")));
            this.btnAdjust.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnAdjust.Location = new System.Drawing.Point(497, 16);
            this.btnAdjust.Name = "btnAdjust";
            this.btnAdjust.Size = new System.Drawing.Size(75, 28);
            this.btnAdjust.TabIndex = 5;
            this.btnAdjust.Text = "3.调整";
            this.btnAdjust.Click += new System.EventHandler(this.btnAdjust_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCalibrate.ImageOptions.SvgImage")));
            this.btnCalibrate.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnCalibrate.Location = new System.Drawing.Point(391, 16);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(75, 28);
            this.btnCalibrate.TabIndex = 2;
            this.btnCalibrate.Text = "2.标定";
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(855, 588);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // FrmCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(855, 644);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelControl1);
            this.IconOptions.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.SysaLix;
            this.KeyPreview = true;
            this.Name = "FrmCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "相机标定";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCalibration_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCalibration_KeyDown);
            this.Resize += new System.EventHandler(this.FrmCalibration_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCalibrate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnAdjust;
        private System.Windows.Forms.CheckBox ckbRectify;
        private DevExpress.XtraEditors.SimpleButton btnFetchImage;
    }
}
