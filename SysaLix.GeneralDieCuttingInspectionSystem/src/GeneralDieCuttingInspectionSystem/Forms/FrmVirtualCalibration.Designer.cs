namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    partial class FrmVirtualCalibration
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.seH = new DevExpress.XtraEditors.SpinEdit();
            this.seW = new DevExpress.XtraEditors.SpinEdit();
            this.seY = new DevExpress.XtraEditors.SpinEdit();
            this.seX = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnExpoRatio2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelExpo = new DevExpress.XtraEditors.SimpleButton();
            this.btnExpoRatio1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnFetchImage = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdjust = new DevExpress.XtraEditors.SimpleButton();
            this.btnCalibrate = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seX.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.btnOK);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 548);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1177, 96);
            this.panelControl1.TabIndex = 2;
            // 
            // seH
            // 
            this.seH.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seH.Location = new System.Drawing.Point(144, 50);
            this.seH.Name = "seH";
            this.seH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seH.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.seH.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            this.seH.Properties.MinValue = new decimal(new int[] { 9999, 0, 0, -2147483648 });
            this.seH.Size = new System.Drawing.Size(61, 22);
            this.seH.TabIndex = 26;
            // 
            // seW
            // 
            this.seW.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seW.Location = new System.Drawing.Point(25, 49);
            this.seW.Name = "seW";
            this.seW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seW.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.seW.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            this.seW.Properties.MinValue = new decimal(new int[] { 9999, 0, 0, -2147483648 });
            this.seW.Size = new System.Drawing.Size(63, 22);
            this.seW.TabIndex = 25;
            // 
            // seY
            // 
            this.seY.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seY.Location = new System.Drawing.Point(145, 21);
            this.seY.Name = "seY";
            this.seY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seY.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.seY.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            this.seY.Properties.MinValue = new decimal(new int[] { 9999, 0, 0, -2147483648 });
            this.seY.Size = new System.Drawing.Size(61, 22);
            this.seY.TabIndex = 24;
            // 
            // seX
            // 
            this.seX.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seX.Location = new System.Drawing.Point(25, 20);
            this.seX.Name = "seX";
            this.seX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seX.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.seX.Properties.MaskSettings.Set("mask", "");
            this.seX.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            this.seX.Properties.MinValue = new decimal(new int[] { 9999, 0, 0, -2147483648 });
            this.seX.Size = new System.Drawing.Size(63, 22);
            this.seX.TabIndex = 23;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(130, 52);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(9, 15);
            this.labelControl5.TabIndex = 22;
            this.labelControl5.Text = "H";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(7, 52);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 15);
            this.labelControl4.TabIndex = 21;
            this.labelControl4.Text = "W";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(132, 24);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(7, 15);
            this.labelControl3.TabIndex = 20;
            this.labelControl3.Text = "Y";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(11, 22);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(8, 15);
            this.labelControl2.TabIndex = 19;
            this.labelControl2.Text = "X";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 56);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(79, 15);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "当前灰度值：0";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnOK.Location = new System.Drawing.Point(1016, 62);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExpoRatio2
            // 
            this.btnExpoRatio2.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnExpoRatio2.Location = new System.Drawing.Point(63, 20);
            this.btnExpoRatio2.Name = "btnExpoRatio2";
            this.btnExpoRatio2.Size = new System.Drawing.Size(41, 28);
            this.btnExpoRatio2.TabIndex = 10;
            this.btnExpoRatio2.Text = "2";
            this.btnExpoRatio2.Click += new System.EventHandler(this.btnExpoRatio2_Click);
            // 
            // btnCancelExpo
            // 
            this.btnCancelExpo.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnCancelExpo.Location = new System.Drawing.Point(110, 20);
            this.btnCancelExpo.Name = "btnCancelExpo";
            this.btnCancelExpo.Size = new System.Drawing.Size(46, 28);
            this.btnCancelExpo.TabIndex = 9;
            this.btnCancelExpo.Text = "取消";
            this.btnCancelExpo.Click += new System.EventHandler(this.btnCancelExpo_Click);
            // 
            // btnExpoRatio1
            // 
            this.btnExpoRatio1.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnExpoRatio1.Location = new System.Drawing.Point(17, 20);
            this.btnExpoRatio1.Name = "btnExpoRatio1";
            this.btnExpoRatio1.Size = new System.Drawing.Size(40, 28);
            this.btnExpoRatio1.TabIndex = 8;
            this.btnExpoRatio1.Text = "1";
            this.btnExpoRatio1.Click += new System.EventHandler(this.btnExpoRatio1_Click);
            // 
            // btnFetchImage
            // 
            this.btnFetchImage.Location = new System.Drawing.Point(239, 18);
            this.btnFetchImage.Name = "btnFetchImage";
            this.btnFetchImage.Size = new System.Drawing.Size(75, 28);
            this.btnFetchImage.TabIndex = 6;
            this.btnFetchImage.Text = "1.取图";
            this.btnFetchImage.Click += new System.EventHandler(this.btnFetchImage_Click);
            // 
            // btnAdjust
            // 
            this.btnAdjust.Location = new System.Drawing.Point(320, 50);
            this.btnAdjust.Name = "btnAdjust";
            this.btnAdjust.Size = new System.Drawing.Size(75, 28);
            this.btnAdjust.TabIndex = 5;
            this.btnAdjust.Text = "3.调整";
            this.btnAdjust.Click += new System.EventHandler(this.btnAdjust_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new System.Drawing.Point(320, 18);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(75, 28);
            this.btnCalibrate.TabIndex = 2;
            this.btnCalibrate.Text = "2.标定";
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1177, 548);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.simpleButton1.Location = new System.Drawing.Point(1097, 62);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 28);
            this.simpleButton1.TabIndex = 27;
            this.simpleButton1.Text = "取消";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnExpoRatio1);
            this.groupBox1.Controls.Add(this.btnCancelExpo);
            this.groupBox1.Controls.Add(this.btnExpoRatio2);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Location = new System.Drawing.Point(12, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(171, 84);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "灰卡校正";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelControl8);
            this.groupBox2.Controls.Add(this.labelControl9);
            this.groupBox2.Controls.Add(this.labelControl6);
            this.groupBox2.Controls.Add(this.labelControl7);
            this.groupBox2.Controls.Add(this.seX);
            this.groupBox2.Controls.Add(this.btnCalibrate);
            this.groupBox2.Controls.Add(this.btnAdjust);
            this.groupBox2.Controls.Add(this.seH);
            this.groupBox2.Controls.Add(this.btnFetchImage);
            this.groupBox2.Controls.Add(this.seW);
            this.groupBox2.Controls.Add(this.labelControl2);
            this.groupBox2.Controls.Add(this.seY);
            this.groupBox2.Controls.Add(this.labelControl3);
            this.groupBox2.Controls.Add(this.labelControl4);
            this.groupBox2.Controls.Add(this.labelControl5);
            this.groupBox2.Location = new System.Drawing.Point(189, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(411, 84);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "标定";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(94, 22);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(22, 15);
            this.labelControl6.TabIndex = 27;
            this.labelControl6.Text = "mm";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(92, 50);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(16, 15);
            this.labelControl7.TabIndex = 28;
            this.labelControl7.Text = "pix";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(213, 24);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(22, 15);
            this.labelControl8.TabIndex = 29;
            this.labelControl8.Text = "mm";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(211, 52);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(16, 15);
            this.labelControl9.TabIndex = 30;
            this.labelControl9.Text = "pix";
            // 
            // FrmVirtualCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1177, 644);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FrmVirtualCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "相机标定";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCalibration_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seX.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCalibrate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnAdjust;
        private DevExpress.XtraEditors.SimpleButton btnFetchImage;
        private DevExpress.XtraEditors.SimpleButton btnExpoRatio1;
        private DevExpress.XtraEditors.SimpleButton btnCancelExpo;
        private DevExpress.XtraEditors.SimpleButton btnExpoRatio2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit seH;
        private DevExpress.XtraEditors.SpinEdit seW;
        private DevExpress.XtraEditors.SpinEdit seY;
        private DevExpress.XtraEditors.SpinEdit seX;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
    }
}
