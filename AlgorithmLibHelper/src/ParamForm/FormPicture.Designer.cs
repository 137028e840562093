namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    partial class FormPicture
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
            this.tcPages = new System.Windows.Forms.TabControl();
            this.btnAddPic = new System.Windows.Forms.Button();
            this.btnDeleteCurBmp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnMoveAhead = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.pnlOpButtons = new System.Windows.Forms.Panel();
            this.btnReplacePic = new System.Windows.Forms.Button();
            this.btnSetGray = new System.Windows.Forms.Button();
            this.btnSetIndexed = new System.Windows.Forms.Button();
            this.pnlOpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcPages
            // 
            this.tcPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcPages.Location = new System.Drawing.Point(2, 23);
            this.tcPages.Name = "tcPages";
            this.tcPages.SelectedIndex = 0;
            this.tcPages.Size = new System.Drawing.Size(779, 395);
            this.tcPages.TabIndex = 0;
            // 
            // btnAddPic
            // 
            this.btnAddPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPic.BackColor = System.Drawing.Color.Brown;
            this.btnAddPic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPic.ForeColor = System.Drawing.Color.White;
            this.btnAddPic.Location = new System.Drawing.Point(1, 4);
            this.btnAddPic.Name = "btnAddPic";
            this.btnAddPic.Size = new System.Drawing.Size(90, 32);
            this.btnAddPic.TabIndex = 1;
            this.btnAddPic.Text = "加入图片";
            this.btnAddPic.UseVisualStyleBackColor = false;
            this.btnAddPic.Click += new System.EventHandler(this.btnAddPic_Click);
            // 
            // btnDeleteCurBmp
            // 
            this.btnDeleteCurBmp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteCurBmp.BackColor = System.Drawing.Color.Brown;
            this.btnDeleteCurBmp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteCurBmp.ForeColor = System.Drawing.Color.White;
            this.btnDeleteCurBmp.Location = new System.Drawing.Point(185, 4);
            this.btnDeleteCurBmp.Name = "btnDeleteCurBmp";
            this.btnDeleteCurBmp.Size = new System.Drawing.Size(90, 32);
            this.btnDeleteCurBmp.TabIndex = 1;
            this.btnDeleteCurBmp.Text = "删除当前图片";
            this.btnDeleteCurBmp.UseVisualStyleBackColor = false;
            this.btnDeleteCurBmp.Click += new System.EventHandler(this.btnDeleteCurBmp_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Brown;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(589, 428);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确 定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Brown;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(686, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 32);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "BMP图片|*.bmp|PNG图片|*.png|JPG图片|*.jpg|RAW(16位)|*.raw";
            // 
            // btnMoveAhead
            // 
            this.btnMoveAhead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoveAhead.BackColor = System.Drawing.Color.Brown;
            this.btnMoveAhead.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveAhead.ForeColor = System.Drawing.Color.White;
            this.btnMoveAhead.Location = new System.Drawing.Point(277, 4);
            this.btnMoveAhead.Name = "btnMoveAhead";
            this.btnMoveAhead.Size = new System.Drawing.Size(90, 32);
            this.btnMoveAhead.TabIndex = 1;
            this.btnMoveAhead.Text = "当前图片前移";
            this.btnMoveAhead.UseVisualStyleBackColor = false;
            this.btnMoveAhead.Click += new System.EventHandler(this.btnMoveAhead_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRestore.BackColor = System.Drawing.Color.Brown;
            this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestore.ForeColor = System.Drawing.Color.White;
            this.btnRestore.Location = new System.Drawing.Point(369, 4);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(90, 32);
            this.btnRestore.TabIndex = 1;
            this.btnRestore.Text = "恢复当前图片";
            this.btnRestore.UseVisualStyleBackColor = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.BackColor = System.Drawing.Color.Brown;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(474, 428);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 32);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存当前图片";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "BMP|*.bmp|Raw(16位)|*.raw";
            // 
            // pnlOpButtons
            // 
            this.pnlOpButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlOpButtons.Controls.Add(this.btnRestore);
            this.pnlOpButtons.Controls.Add(this.btnReplacePic);
            this.pnlOpButtons.Controls.Add(this.btnAddPic);
            this.pnlOpButtons.Controls.Add(this.btnDeleteCurBmp);
            this.pnlOpButtons.Controls.Add(this.btnMoveAhead);
            this.pnlOpButtons.Location = new System.Drawing.Point(2, 424);
            this.pnlOpButtons.Name = "pnlOpButtons";
            this.pnlOpButtons.Size = new System.Drawing.Size(464, 39);
            this.pnlOpButtons.TabIndex = 2;
            // 
            // btnReplacePic
            // 
            this.btnReplacePic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReplacePic.BackColor = System.Drawing.Color.Brown;
            this.btnReplacePic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReplacePic.ForeColor = System.Drawing.Color.White;
            this.btnReplacePic.Location = new System.Drawing.Point(93, 4);
            this.btnReplacePic.Name = "btnReplacePic";
            this.btnReplacePic.Size = new System.Drawing.Size(90, 32);
            this.btnReplacePic.TabIndex = 1;
            this.btnReplacePic.Text = "修改图片";
            this.btnReplacePic.UseVisualStyleBackColor = false;
            this.btnReplacePic.Click += new System.EventHandler(this.btnReplacePic_Click);
            // 
            // btnSetGray
            // 
            this.btnSetGray.BackColor = System.Drawing.Color.Brown;
            this.btnSetGray.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetGray.ForeColor = System.Drawing.Color.White;
            this.btnSetGray.Location = new System.Drawing.Point(1, 1);
            this.btnSetGray.Name = "btnSetGray";
            this.btnSetGray.Size = new System.Drawing.Size(67, 23);
            this.btnSetGray.TabIndex = 4;
            this.btnSetGray.Text = "置灰度";
            this.btnSetGray.UseVisualStyleBackColor = false;
            this.btnSetGray.Click += new System.EventHandler(this.btnSetGray_Click);
            // 
            // btnSetIndexed
            // 
            this.btnSetIndexed.BackColor = System.Drawing.Color.Brown;
            this.btnSetIndexed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetIndexed.ForeColor = System.Drawing.Color.White;
            this.btnSetIndexed.Location = new System.Drawing.Point(70, 1);
            this.btnSetIndexed.Name = "btnSetIndexed";
            this.btnSetIndexed.Size = new System.Drawing.Size(73, 23);
            this.btnSetIndexed.TabIndex = 4;
            this.btnSetIndexed.Text = "置索引色";
            this.btnSetIndexed.UseVisualStyleBackColor = false;
            this.btnSetIndexed.Click += new System.EventHandler(this.btnSetIndexed_Click);
            // 
            // FormPicture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(784, 466);
            this.Controls.Add(this.btnSetIndexed);
            this.Controls.Add(this.btnSetGray);
            this.Controls.Add(this.pnlOpButtons);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tcPages);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "FormPicture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "图片变量";
            this.pnlOpButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcPages;
        private System.Windows.Forms.Button btnAddPic;
        private System.Windows.Forms.Button btnDeleteCurBmp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button btnMoveAhead;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel pnlOpButtons;
        private System.Windows.Forms.Button btnReplacePic;
        private System.Windows.Forms.Button btnSetGray;
        private System.Windows.Forms.Button btnSetIndexed;
    }
}
