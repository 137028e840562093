namespace SysaLix.EasyVisionSystem.UserControls
{
    partial class IOOutputSettingControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOOutputSettingControl));
            this.pnlTopTitle = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.smallIcoList = new DevExpress.Utils.ImageCollection(this.components);
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.lblCaption = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.DtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLevelString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtLevelString = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.spnEditLevel = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colPort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.spnEditPort = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colOKNGLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopTitle)).BeginInit();
            this.pnlTopTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallIcoList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEditLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEditPort)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTopTitle
            // 
            this.pnlTopTitle.Controls.Add(this.btnAdd);
            this.pnlTopTitle.Controls.Add(this.btnDelete);
            this.pnlTopTitle.Controls.Add(this.lblCaption);
            this.pnlTopTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTopTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTopTitle.Name = "pnlTopTitle";
            this.pnlTopTitle.Size = new System.Drawing.Size(247, 35);
            this.pnlTopTitle.TabIndex = 4;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.ImageIndex = 0;
            this.btnAdd.ImageList = this.smallIcoList;
            this.btnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAdd.Location = new System.Drawing.Point(177, 2);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(34, 31);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // smallIcoList
            // 
            this.smallIcoList.ImageSize = new System.Drawing.Size(18, 18);
            this.smallIcoList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallIcoList.ImageStream")));
            this.smallIcoList.Images.SetKeyName(0, "add.png");
            this.smallIcoList.Images.SetKeyName(1, "删除.png");
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDelete.ImageIndex = 1;
            this.btnDelete.ImageList = this.smallIcoList;
            this.btnDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDelete.Location = new System.Drawing.Point(211, 2);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(34, 31);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.Appearance.BackColor = System.Drawing.Color.Brown;
            this.lblCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblCaption.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Location = new System.Drawing.Point(2, 2);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this.lblCaption.Size = new System.Drawing.Size(243, 31);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Tag = "true";
            this.lblCaption.Text = "OK端口";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.DtoBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 35);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.txtLevelString,
            this.spnEditLevel,
            this.spnEditPort});
            this.gridControl1.Size = new System.Drawing.Size(247, 296);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLevelString,
            this.colLevel,
            this.colPort});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colLevelString
            // 
            this.colLevelString.AppearanceCell.Options.UseTextOptions = true;
            this.colLevelString.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLevelString.AppearanceHeader.Options.UseTextOptions = true;
            this.colLevelString.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLevelString.Caption = "等级";
            this.colLevelString.ColumnEdit = this.txtLevelString;
            this.colLevelString.FieldName = "LevelString";
            this.colLevelString.Name = "colLevelString";
            this.colLevelString.OptionsColumn.AllowEdit = false;
            this.colLevelString.OptionsFilter.AllowFilter = false;
            this.colLevelString.Visible = true;
            this.colLevelString.VisibleIndex = 0;
            // 
            // txtLevelString
            // 
            this.txtLevelString.AutoHeight = false;
            this.txtLevelString.Name = "txtLevelString";
            // 
            // colLevel
            // 
            this.colLevel.AppearanceCell.Options.UseTextOptions = true;
            this.colLevel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLevel.AppearanceHeader.Options.UseTextOptions = true;
            this.colLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLevel.Caption = "OK";
            this.colLevel.ColumnEdit = this.spnEditLevel;
            this.colLevel.FieldName = "Level";
            this.colLevel.Name = "colLevel";
            this.colLevel.OptionsFilter.AllowFilter = false;
            this.colLevel.Tag = "";
            this.colLevel.Visible = true;
            this.colLevel.VisibleIndex = 1;
            // 
            // spnEditLevel
            // 
            this.spnEditLevel.AutoHeight = false;
            this.spnEditLevel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnEditLevel.IsFloatValue = false;
            this.spnEditLevel.Mask.EditMask = "N00";
            this.spnEditLevel.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spnEditLevel.Name = "spnEditLevel";
            // 
            // colPort
            // 
            this.colPort.AppearanceCell.Options.UseTextOptions = true;
            this.colPort.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPort.AppearanceHeader.Options.UseTextOptions = true;
            this.colPort.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPort.Caption = "端口";
            this.colPort.ColumnEdit = this.spnEditPort;
            this.colPort.FieldName = "Port";
            this.colPort.Name = "colPort";
            this.colPort.OptionsFilter.AllowFilter = false;
            this.colPort.Visible = true;
            this.colPort.VisibleIndex = 2;
            // 
            // spnEditPort
            // 
            this.spnEditPort.AutoHeight = false;
            this.spnEditPort.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnEditPort.IsFloatValue = false;
            this.spnEditPort.Mask.EditMask = "N00";
            this.spnEditPort.MaxValue = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.spnEditPort.Name = "spnEditPort";
            // 
            // colOKNGLevel
            // 
            this.colOKNGLevel.Caption = "等级";
            this.colOKNGLevel.ColumnEdit = this.txtLevelString;
            this.colOKNGLevel.FieldName = "Level";
            this.colOKNGLevel.Name = "colOKNGLevel";
            this.colOKNGLevel.Visible = true;
            this.colOKNGLevel.VisibleIndex = 0;
            // 
            // IOOutputSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlTopTitle);
            this.Name = "IOOutputSettingControl";
            this.Size = new System.Drawing.Size(247, 331);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopTitle)).EndInit();
            this.pnlTopTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smallIcoList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEditLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEditPort)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlTopTitle;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.LabelControl lblCaption;
        private DevExpress.Utils.ImageCollection smallIcoList;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spnEditLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colPort;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spnEditPort;
        private DevExpress.XtraGrid.Columns.GridColumn colOKNGLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colLevelString;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtLevelString;
        private System.Windows.Forms.BindingSource DtoBindingSource;
    }
}
