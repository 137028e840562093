namespace SysaLix.EasyVisionSystem
{
    partial class FrmFileOutputSetting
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
            this.grpFileOutput = new DevExpress.XtraEditors.GroupControl();
            this.gridFileOutput = new DevExpress.XtraGrid.GridControl();
            this.gridViewFileOutput = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colExecuteOutput = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkItemExecuteOutput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPropertyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbPropertyName = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pnlFileTop = new DevExpress.XtraEditors.PanelControl();
            this.chkExecuteOutput = new DevExpress.XtraEditors.CheckEdit();
            this.btnAddItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteItem = new DevExpress.XtraEditors.SimpleButton();
            this.grpIOOutput = new DevExpress.XtraEditors.GroupControl();
            this.ioNgSetting = new SysaLix.EasyVisionSystem.UserControls.IOOutputSettingControl();
            this.ioOkSetting = new SysaLix.EasyVisionSystem.UserControls.IOOutputSettingControl();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpFileOutput)).BeginInit();
            this.grpFileOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFileOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFileOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFileTop)).BeginInit();
            this.pnlFileTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpIOOutput)).BeginInit();
            this.grpIOOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFileOutput
            // 
            this.grpFileOutput.Controls.Add(this.gridFileOutput);
            this.grpFileOutput.Controls.Add(this.pnlFileTop);
            this.grpFileOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFileOutput.Location = new System.Drawing.Point(0, 0);
            this.grpFileOutput.Name = "grpFileOutput";
            this.grpFileOutput.Size = new System.Drawing.Size(400, 412);
            this.grpFileOutput.TabIndex = 0;
            this.grpFileOutput.Text = "CSV文件输出";
            // 
            // gridFileOutput
            // 
            this.gridFileOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFileOutput.Location = new System.Drawing.Point(2, 63);
            this.gridFileOutput.MainView = this.gridViewFileOutput;
            this.gridFileOutput.Name = "gridFileOutput";
            this.gridFileOutput.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkItemExecuteOutput,
            this.cmbPropertyName});
            this.gridFileOutput.Size = new System.Drawing.Size(396, 347);
            this.gridFileOutput.TabIndex = 1;
            this.gridFileOutput.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFileOutput});
            // 
            // gridViewFileOutput
            // 
            this.gridViewFileOutput.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colExecuteOutput,
            this.colTitle,
            this.colPropertyName});
            this.gridViewFileOutput.GridControl = this.gridFileOutput;
            this.gridViewFileOutput.Name = "gridViewFileOutput";
            this.gridViewFileOutput.OptionsView.ShowGroupPanel = false;
            // 
            // colExecuteOutput
            // 
            this.colExecuteOutput.Caption = "输出";
            this.colExecuteOutput.ColumnEdit = this.chkItemExecuteOutput;
            this.colExecuteOutput.FieldName = "ExecuteOutput";
            this.colExecuteOutput.Name = "colExecuteOutput";
            this.colExecuteOutput.Visible = true;
            this.colExecuteOutput.VisibleIndex = 0;
            this.colExecuteOutput.Width = 50;
            // 
            // chkItemExecuteOutput
            // 
            this.chkItemExecuteOutput.Name = "chkItemExecuteOutput";
            // 
            // colTitle
            // 
            this.colTitle.Caption = "列标题";
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 1;
            this.colTitle.Width = 140;
            // 
            // colPropertyName
            // 
            this.colPropertyName.Caption = "数据";
            this.colPropertyName.ColumnEdit = this.cmbPropertyName;
            this.colPropertyName.FieldName = "PropertyName";
            this.colPropertyName.Name = "colPropertyName";
            this.colPropertyName.Visible = true;
            this.colPropertyName.VisibleIndex = 2;
            this.colPropertyName.Width = 200;
            // 
            // cmbPropertyName
            // 
            this.cmbPropertyName.Name = "cmbPropertyName";
            // 
            // pnlFileTop
            // 
            this.pnlFileTop.Controls.Add(this.chkExecuteOutput);
            this.pnlFileTop.Controls.Add(this.btnAddItem);
            this.pnlFileTop.Controls.Add(this.btnDeleteItem);
            this.pnlFileTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFileTop.Location = new System.Drawing.Point(2, 23);
            this.pnlFileTop.Name = "pnlFileTop";
            this.pnlFileTop.Size = new System.Drawing.Size(396, 40);
            this.pnlFileTop.TabIndex = 0;
            // 
            // chkExecuteOutput
            // 
            this.chkExecuteOutput.Location = new System.Drawing.Point(8, 9);
            this.chkExecuteOutput.Name = "chkExecuteOutput";
            this.chkExecuteOutput.Properties.Caption = "输出检测数据到CSV文件";
            this.chkExecuteOutput.Size = new System.Drawing.Size(200, 22);
            this.chkExecuteOutput.TabIndex = 0;
            // 
            // btnAddItem
            // 
            this.btnAddItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddItem.Location = new System.Drawing.Point(226, 6);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(75, 28);
            this.btnAddItem.TabIndex = 1;
            this.btnAddItem.Text = "添加";
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteItem.Location = new System.Drawing.Point(311, 6);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new System.Drawing.Size(75, 28);
            this.btnDeleteItem.TabIndex = 2;
            this.btnDeleteItem.Text = "删除";
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // grpIOOutput
            // 
            this.grpIOOutput.Controls.Add(this.ioNgSetting);
            this.grpIOOutput.Controls.Add(this.ioOkSetting);
            this.grpIOOutput.Dock = System.Windows.Forms.DockStyle.Right;
            this.grpIOOutput.Location = new System.Drawing.Point(400, 0);
            this.grpIOOutput.Name = "grpIOOutput";
            this.grpIOOutput.Size = new System.Drawing.Size(520, 412);
            this.grpIOOutput.TabIndex = 1;
            this.grpIOOutput.Text = "IO输出（工件检测结果）";
            // 
            // ioNgSetting
            // 
            this.ioNgSetting.Caption = "NG端口";
            this.ioNgSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioNgSetting.Is4OK = false;
            this.ioNgSetting.Location = new System.Drawing.Point(262, 23);
            this.ioNgSetting.Name = "ioNgSetting";
            this.ioNgSetting.Size = new System.Drawing.Size(256, 387);
            this.ioNgSetting.TabIndex = 1;
            // 
            // ioOkSetting
            // 
            this.ioOkSetting.Caption = "OK端口";
            this.ioOkSetting.Dock = System.Windows.Forms.DockStyle.Left;
            this.ioOkSetting.Is4OK = true;
            this.ioOkSetting.Location = new System.Drawing.Point(2, 23);
            this.ioOkSetting.Name = "ioOkSetting";
            this.ioOkSetting.Size = new System.Drawing.Size(260, 387);
            this.ioOkSetting.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 412);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(920, 48);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(720, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(820, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // FrmFileOutputSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(920, 460);
            this.Controls.Add(this.grpFileOutput);
            this.Controls.Add(this.grpIOOutput);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "FrmFileOutputSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输出设置";
            ((System.ComponentModel.ISupportInitialize)(this.grpFileOutput)).EndInit();
            this.grpFileOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFileOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFileOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFileTop)).EndInit();
            this.pnlFileTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpIOOutput)).EndInit();
            this.grpIOOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpFileOutput;
        private DevExpress.XtraGrid.GridControl gridFileOutput;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFileOutput;
        private DevExpress.XtraGrid.Columns.GridColumn colExecuteOutput;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkItemExecuteOutput;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colPropertyName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbPropertyName;
        private DevExpress.XtraEditors.PanelControl pnlFileTop;
        private DevExpress.XtraEditors.CheckEdit chkExecuteOutput;
        private DevExpress.XtraEditors.SimpleButton btnAddItem;
        private DevExpress.XtraEditors.SimpleButton btnDeleteItem;
        private DevExpress.XtraEditors.GroupControl grpIOOutput;
        private SysaLix.EasyVisionSystem.UserControls.IOOutputSettingControl ioNgSetting;
        private SysaLix.EasyVisionSystem.UserControls.IOOutputSettingControl ioOkSetting;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
