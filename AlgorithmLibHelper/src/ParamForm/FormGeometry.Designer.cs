namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    partial class FormGeometry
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
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pbView = new System.Windows.Forms.PictureBox();
            this.rbAdd = new System.Windows.Forms.RadioButton();
            this.rbRemove = new System.Windows.Forms.RadioButton();
            this.rbMove = new System.Windows.Forms.RadioButton();
            this.btnLoadPic = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSelFromDP = new System.Windows.Forms.Button();
            this.btnSelFromDP1 = new System.Windows.Forms.Button();
            this.pnlView = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).BeginInit();
            this.pnlView.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Brown;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(695, 477);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.BackColor = System.Drawing.Color.Brown;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(7, 477);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确 定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pbView
            // 
            this.pbView.BackColor = System.Drawing.Color.DarkGray;
            this.pbView.Location = new System.Drawing.Point(3, 3);
            this.pbView.Name = "pbView";
            this.pbView.Size = new System.Drawing.Size(20, 22);
            this.pbView.TabIndex = 4;
            this.pbView.TabStop = false;
            this.toolTip.SetToolTip(this.pbView, "Image size:");
            this.pbView.Paint += new System.Windows.Forms.PaintEventHandler(this.pbView_Paint);
            this.pbView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseDoubleClick);
            this.pbView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseDown);
            this.pbView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseMove);
            this.pbView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbView_MouseUp);
            // 
            // rbAdd
            // 
            this.rbAdd.AutoSize = true;
            this.rbAdd.Checked = true;
            this.rbAdd.Font = new System.Drawing.Font("宋体", 10F);
            this.rbAdd.ForeColor = System.Drawing.Color.White;
            this.rbAdd.Location = new System.Drawing.Point(12, 5);
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.Size = new System.Drawing.Size(53, 18);
            this.rbAdd.TabIndex = 5;
            this.rbAdd.TabStop = true;
            this.rbAdd.Text = "添加";
            this.rbAdd.UseVisualStyleBackColor = true;
            // 
            // rbRemove
            // 
            this.rbRemove.AutoSize = true;
            this.rbRemove.Font = new System.Drawing.Font("宋体", 10F);
            this.rbRemove.ForeColor = System.Drawing.Color.White;
            this.rbRemove.Location = new System.Drawing.Point(96, 5);
            this.rbRemove.Name = "rbRemove";
            this.rbRemove.Size = new System.Drawing.Size(53, 18);
            this.rbRemove.TabIndex = 5;
            this.rbRemove.Text = "删除";
            this.rbRemove.UseVisualStyleBackColor = true;
            // 
            // rbMove
            // 
            this.rbMove.AutoSize = true;
            this.rbMove.Font = new System.Drawing.Font("宋体", 10F);
            this.rbMove.ForeColor = System.Drawing.Color.White;
            this.rbMove.Location = new System.Drawing.Point(175, 5);
            this.rbMove.Name = "rbMove";
            this.rbMove.Size = new System.Drawing.Size(53, 18);
            this.rbMove.TabIndex = 5;
            this.rbMove.Text = "移动";
            this.rbMove.UseVisualStyleBackColor = true;
            // 
            // btnLoadPic
            // 
            this.btnLoadPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadPic.BackColor = System.Drawing.Color.Brown;
            this.btnLoadPic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadPic.ForeColor = System.Drawing.Color.White;
            this.btnLoadPic.Location = new System.Drawing.Point(716, 3);
            this.btnLoadPic.Name = "btnLoadPic";
            this.btnLoadPic.Size = new System.Drawing.Size(78, 24);
            this.btnLoadPic.TabIndex = 3;
            this.btnLoadPic.Text = "加载图片";
            this.btnLoadPic.UseVisualStyleBackColor = false;
            this.btnLoadPic.Click += new System.EventHandler(this.btnLoadPic_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "BMP|*.bmp|PNG|*.png|JPG|*.jpg";
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // btnSelFromDP
            // 
            this.btnSelFromDP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelFromDP.BackColor = System.Drawing.Color.Brown;
            this.btnSelFromDP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelFromDP.ForeColor = System.Drawing.Color.White;
            this.btnSelFromDP.Location = new System.Drawing.Point(634, 3);
            this.btnSelFromDP.Name = "btnSelFromDP";
            this.btnSelFromDP.Size = new System.Drawing.Size(78, 24);
            this.btnSelFromDP.TabIndex = 3;
            this.btnSelFromDP.Text = "选择图片";
            this.btnSelFromDP.UseVisualStyleBackColor = false;
            this.btnSelFromDP.Click += new System.EventHandler(this.btnSelFromDP_Click);
            // 
            // btnSelFromDP1
            // 
            this.btnSelFromDP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelFromDP1.BackColor = System.Drawing.Color.Brown;
            this.btnSelFromDP1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelFromDP1.ForeColor = System.Drawing.Color.White;
            this.btnSelFromDP1.Location = new System.Drawing.Point(552, 3);
            this.btnSelFromDP1.Name = "btnSelFromDP1";
            this.btnSelFromDP1.Size = new System.Drawing.Size(78, 24);
            this.btnSelFromDP1.TabIndex = 3;
            this.btnSelFromDP1.Text = "选择图片组";
            this.btnSelFromDP1.UseVisualStyleBackColor = false;
            this.btnSelFromDP1.Click += new System.EventHandler(this.btnSelFromDP1_Click);
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.AutoScroll = true;
            this.pnlView.Controls.Add(this.pbView);
            this.pnlView.Location = new System.Drawing.Point(7, 33);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(787, 438);
            this.pnlView.TabIndex = 6;
            this.pnlView.SizeChanged += new System.EventHandler(this.pnlView_SizeChanged);
            // 
            // FormGeometry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(801, 521);
            this.Controls.Add(this.pnlView);
            this.Controls.Add(this.rbMove);
            this.Controls.Add(this.rbRemove);
            this.Controls.Add(this.rbAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelFromDP1);
            this.Controls.Add(this.btnSelFromDP);
            this.Controls.Add(this.btnLoadPic);
            this.Controls.Add(this.btnOK);
            this.Name = "FormGeometry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormGeometry";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGeometry_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).EndInit();
            this.pnlView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pbView;
        private System.Windows.Forms.RadioButton rbAdd;
        private System.Windows.Forms.RadioButton rbRemove;
        private System.Windows.Forms.RadioButton rbMove;
        private System.Windows.Forms.Button btnLoadPic;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnSelFromDP;
        private System.Windows.Forms.Button btnSelFromDP1;
        private System.Windows.Forms.Panel pnlView;
    }
}
