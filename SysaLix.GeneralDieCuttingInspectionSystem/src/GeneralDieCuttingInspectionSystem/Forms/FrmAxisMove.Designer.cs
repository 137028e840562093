namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    partial class FrmAxisMove
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.spWidthMm = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit3 = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton12 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton13 = new DevExpress.XtraEditors.SimpleButton();
            this.lblAxisX = new DevExpress.XtraEditors.LabelControl();
            this.lblAxisY = new DevExpress.XtraEditors.LabelControl();
            this.lblAxisZ = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit4 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.spZSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.spYSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.spXSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spWidthMm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spZSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spYSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spXSpeed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(78, 56);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(39, 22);
            this.simpleButton4.TabIndex = 2;
            this.simpleButton4.Text = "Y+";
            this.simpleButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButton4_MouseDown);
            this.simpleButton4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simpleButton4_MouseUp);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(123, 86);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(39, 22);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "X-";
            this.simpleButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButton1_MouseDown);
            this.simpleButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simpleButton1_MouseUp);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Location = new System.Drawing.Point(78, 86);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(39, 22);
            this.simpleButton7.TabIndex = 6;
            this.simpleButton7.Text = "回原";
            this.simpleButton7.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(33, 86);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(39, 22);
            this.simpleButton2.TabIndex = 4;
            this.simpleButton2.Text = "X+";
            this.simpleButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButton2_MouseDown);
            this.simpleButton2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simpleButton2_MouseUp);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(78, 114);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(39, 22);
            this.simpleButton3.TabIndex = 5;
            this.simpleButton3.Text = "Y-";
            this.simpleButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButton3_MouseDown);
            this.simpleButton3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simpleButton3_MouseUp);
            // 
            // spWidthMm
            // 
            this.spWidthMm.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spWidthMm.Location = new System.Drawing.Point(417, 51);
            this.spWidthMm.Name = "spWidthMm";
            this.spWidthMm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spWidthMm.Size = new System.Drawing.Size(75, 22);
            this.spWidthMm.TabIndex = 10;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(400, 25);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(94, 15);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "测试宽度（mm）";
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(417, 138);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(75, 22);
            this.simpleButton5.TabIndex = 8;
            this.simpleButton5.Text = "测试剥料";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(182, 56);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(39, 22);
            this.simpleButton6.TabIndex = 11;
            this.simpleButton6.Text = "Z-";
            this.simpleButton6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButton6_MouseDown);
            this.simpleButton6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simpleButton6_MouseUp);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Location = new System.Drawing.Point(182, 114);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new System.Drawing.Size(39, 22);
            this.simpleButton8.TabIndex = 12;
            this.simpleButton8.Text = "Z+";
            this.simpleButton8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButton8_MouseDown);
            this.simpleButton8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simpleButton8_MouseUp);
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit1.Location = new System.Drawing.Point(55, 216);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit1.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinEdit1.Size = new System.Drawing.Size(62, 22);
            this.spinEdit1.TabIndex = 13;
            // 
            // simpleButton10
            // 
            this.simpleButton10.Location = new System.Drawing.Point(204, 215);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new System.Drawing.Size(54, 22);
            this.simpleButton10.TabIndex = 15;
            this.simpleButton10.Text = "运动";
            this.simpleButton10.Click += new System.EventHandler(this.simpleButton10_Click);
            // 
            // checkEdit1
            // 
            this.checkEdit1.EditValue = true;
            this.checkEdit1.Location = new System.Drawing.Point(123, 218);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "绝对";
            this.checkEdit1.Size = new System.Drawing.Size(75, 19);
            this.checkEdit1.TabIndex = 16;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(27, 219);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(8, 15);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "X";
            // 
            // spinEdit2
            // 
            this.spinEdit2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit2.Location = new System.Drawing.Point(55, 245);
            this.spinEdit2.Name = "spinEdit2";
            this.spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit2.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinEdit2.Size = new System.Drawing.Size(62, 22);
            this.spinEdit2.TabIndex = 13;
            // 
            // simpleButton9
            // 
            this.simpleButton9.Location = new System.Drawing.Point(204, 245);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(54, 22);
            this.simpleButton9.TabIndex = 15;
            this.simpleButton9.Text = "运动";
            this.simpleButton9.Click += new System.EventHandler(this.simpleButton9_Click);
            // 
            // checkEdit2
            // 
            this.checkEdit2.EditValue = true;
            this.checkEdit2.Location = new System.Drawing.Point(123, 246);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "绝对";
            this.checkEdit2.Size = new System.Drawing.Size(75, 19);
            this.checkEdit2.TabIndex = 16;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(27, 247);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(7, 15);
            this.labelControl2.TabIndex = 17;
            this.labelControl2.Text = "Y";
            // 
            // spinEdit3
            // 
            this.spinEdit3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit3.Location = new System.Drawing.Point(55, 273);
            this.spinEdit3.Name = "spinEdit3";
            this.spinEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit3.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinEdit3.Size = new System.Drawing.Size(62, 22);
            this.spinEdit3.TabIndex = 13;
            // 
            // simpleButton11
            // 
            this.simpleButton11.Location = new System.Drawing.Point(204, 275);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Size = new System.Drawing.Size(54, 22);
            this.simpleButton11.TabIndex = 15;
            this.simpleButton11.Text = "运动";
            this.simpleButton11.Click += new System.EventHandler(this.simpleButton11_Click);
            // 
            // checkEdit3
            // 
            this.checkEdit3.EditValue = true;
            this.checkEdit3.Location = new System.Drawing.Point(123, 273);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "绝对";
            this.checkEdit3.Size = new System.Drawing.Size(75, 19);
            this.checkEdit3.TabIndex = 16;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(27, 278);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(7, 15);
            this.labelControl3.TabIndex = 17;
            this.labelControl3.Text = "Z";
            // 
            // simpleButton12
            // 
            this.simpleButton12.Location = new System.Drawing.Point(258, 56);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new System.Drawing.Size(75, 22);
            this.simpleButton12.TabIndex = 18;
            this.simpleButton12.Text = "避让位";
            this.simpleButton12.Click += new System.EventHandler(this.simpleButton12_Click);
            // 
            // simpleButton13
            // 
            this.simpleButton13.Location = new System.Drawing.Point(258, 114);
            this.simpleButton13.Name = "simpleButton13";
            this.simpleButton13.Size = new System.Drawing.Size(75, 22);
            this.simpleButton13.TabIndex = 19;
            this.simpleButton13.Text = "标尺右上角";
            this.simpleButton13.Click += new System.EventHandler(this.simpleButton13_Click);
            // 
            // lblAxisX
            // 
            this.lblAxisX.Location = new System.Drawing.Point(292, 219);
            this.lblAxisX.Name = "lblAxisX";
            this.lblAxisX.Size = new System.Drawing.Size(8, 15);
            this.lblAxisX.TabIndex = 17;
            this.lblAxisX.Text = "X";
            // 
            // lblAxisY
            // 
            this.lblAxisY.Location = new System.Drawing.Point(291, 247);
            this.lblAxisY.Name = "lblAxisY";
            this.lblAxisY.Size = new System.Drawing.Size(7, 15);
            this.lblAxisY.TabIndex = 20;
            this.lblAxisY.Text = "Y";
            // 
            // lblAxisZ
            // 
            this.lblAxisZ.Location = new System.Drawing.Point(292, 276);
            this.lblAxisZ.Name = "lblAxisZ";
            this.lblAxisZ.Size = new System.Drawing.Size(7, 15);
            this.lblAxisZ.TabIndex = 21;
            this.lblAxisZ.Text = "Z";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Brown;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(27, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(187, 15);
            this.labelControl5.TabIndex = 22;
            this.labelControl5.Text = "Z轴往下时注意距离，防止撞击";
            // 
            // spinEdit4
            // 
            this.spinEdit4.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit4.Location = new System.Drawing.Point(415, 109);
            this.spinEdit4.Name = "spinEdit4";
            this.spinEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit4.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.spinEdit4.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit4.Size = new System.Drawing.Size(75, 22);
            this.spinEdit4.TabIndex = 24;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(398, 83);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 15);
            this.labelControl6.TabIndex = 23;
            this.labelControl6.Text = "测试速度档";
            // 
            // spZSpeed
            // 
            this.spZSpeed.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spZSpeed.Location = new System.Drawing.Point(330, 273);
            this.spZSpeed.Name = "spZSpeed";
            this.spZSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spZSpeed.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spZSpeed.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spZSpeed.Size = new System.Drawing.Size(62, 22);
            this.spZSpeed.TabIndex = 25;
            this.spZSpeed.EditValueChanged += new System.EventHandler(this.spinEdit5_EditValueChanged);
            // 
            // spYSpeed
            // 
            this.spYSpeed.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spYSpeed.Location = new System.Drawing.Point(330, 245);
            this.spYSpeed.Name = "spYSpeed";
            this.spYSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spYSpeed.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spYSpeed.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spYSpeed.Size = new System.Drawing.Size(62, 22);
            this.spYSpeed.TabIndex = 26;
            this.spYSpeed.EditValueChanged += new System.EventHandler(this.spinEdit6_EditValueChanged);
            // 
            // spXSpeed
            // 
            this.spXSpeed.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spXSpeed.Location = new System.Drawing.Point(330, 216);
            this.spXSpeed.Name = "spXSpeed";
            this.spXSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spXSpeed.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spXSpeed.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spXSpeed.Size = new System.Drawing.Size(62, 22);
            this.spXSpeed.TabIndex = 27;
            this.spXSpeed.EditValueChanged += new System.EventHandler(this.spinEdit7_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(330, 195);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(24, 15);
            this.labelControl7.TabIndex = 28;
            this.labelControl7.Text = "速度";
            // 
            // FrmAxisMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 341);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.spZSpeed);
            this.Controls.Add(this.spYSpeed);
            this.Controls.Add(this.spXSpeed);
            this.Controls.Add(this.spinEdit4);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.lblAxisZ);
            this.Controls.Add(this.lblAxisY);
            this.Controls.Add(this.simpleButton13);
            this.Controls.Add(this.simpleButton12);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lblAxisX);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.checkEdit3);
            this.Controls.Add(this.checkEdit2);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.simpleButton11);
            this.Controls.Add(this.spinEdit3);
            this.Controls.Add(this.simpleButton9);
            this.Controls.Add(this.spinEdit2);
            this.Controls.Add(this.simpleButton10);
            this.Controls.Add(this.spinEdit1);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton8);
            this.Controls.Add(this.spWidthMm);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton7);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAxisMove";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "墨盒控制";
            ((System.ComponentModel.ISupportInitialize)(this.spWidthMm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spZSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spYSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spXSpeed.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SpinEdit spWidthMm;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEdit3;
        private DevExpress.XtraEditors.SimpleButton simpleButton11;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton simpleButton12;
        private DevExpress.XtraEditors.SimpleButton simpleButton13;
        private DevExpress.XtraEditors.LabelControl lblAxisX;
        private DevExpress.XtraEditors.LabelControl lblAxisY;
        private DevExpress.XtraEditors.LabelControl lblAxisZ;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spinEdit4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit spZSpeed;
        private DevExpress.XtraEditors.SpinEdit spYSpeed;
        private DevExpress.XtraEditors.SpinEdit spXSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl7;
    }
}
