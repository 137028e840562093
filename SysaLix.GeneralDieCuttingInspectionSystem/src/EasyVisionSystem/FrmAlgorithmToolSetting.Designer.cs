namespace SysaLix.EasyVisionSystem
{
    partial class FrmAlgorithmToolSetting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlgorithmToolSetting));
            this.pnlBottomButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupMainContainer = new DevExpress.XtraEditors.GroupControl();
            this.layoutControlMainContainer = new DevExpress.XtraLayout.LayoutControl();
            this.tileExcuteToolsContainer = new DevExpress.XtraEditors.TileControl();
            this.tileGroup1 = new DevExpress.XtraEditors.TileGroup();
            this.tileItem2 = new DevExpress.XtraEditors.TileItem();
            this.gridControlCCD = new DevExpress.XtraGrid.GridControl();
            this.gridControlCCDView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSequeue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThumbIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IconItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colAlgorithmId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlgorithmName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemNameEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAlgorithmReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageReference = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colAlgorithmPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpPosition = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAlgorithmCoor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpCoor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemReferenceImage = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupMain = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupToolSorting = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlTopBars = new DevExpress.XtraEditors.PanelControl();
            this.closeLabel = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.fullScreenLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).BeginInit();
            this.pnlBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).BeginInit();
            this.groupMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMainContainer)).BeginInit();
            this.layoutControlMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCCDView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpCoor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemReferenceImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupToolSorting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).BeginInit();
            this.pnlTopBars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.pnlBottomButtons.Appearance.Options.UseBackColor = true;
            this.pnlBottomButtons.Controls.Add(this.btnOK);
            this.pnlBottomButtons.Controls.Add(this.btnCancel);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButtons.Location = new System.Drawing.Point(0, 707);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            this.pnlBottomButtons.Size = new System.Drawing.Size(1035, 48);
            this.pnlBottomButtons.TabIndex = 2;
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
            this.btnOK.Location = new System.Drawing.Point(804, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 35);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(926, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(3);
            this.btnCancel.Size = new System.Drawing.Size(100, 35);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // groupMainContainer
            // 
            this.groupMainContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupMainContainer.CaptionImageOptions.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.evs_32_32;
            this.groupMainContainer.CaptionImageOptions.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.groupMainContainer.Controls.Add(this.layoutControlMainContainer);
            this.groupMainContainer.Controls.Add(this.pnlTopBars);
            this.groupMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMainContainer.Location = new System.Drawing.Point(0, 0);
            this.groupMainContainer.Name = "groupMainContainer";
            this.groupMainContainer.ShowCaption = false;
            this.groupMainContainer.Size = new System.Drawing.Size(1035, 707);
            this.groupMainContainer.TabIndex = 3;
            this.groupMainContainer.Text = "窗体标题";
            // 
            // layoutControlMainContainer
            // 
            this.layoutControlMainContainer.Controls.Add(this.tileExcuteToolsContainer);
            this.layoutControlMainContainer.Controls.Add(this.gridControlCCD);
            this.layoutControlMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMainContainer.Location = new System.Drawing.Point(2, 39);
            this.layoutControlMainContainer.Name = "layoutControlMainContainer";
            this.layoutControlMainContainer.Root = this.layoutControlGroupRoot;
            this.layoutControlMainContainer.Size = new System.Drawing.Size(1031, 666);
            this.layoutControlMainContainer.TabIndex = 3;
            this.layoutControlMainContainer.Text = "layoutControl1";
            // 
            // tileExcuteToolsContainer
            // 
            this.tileExcuteToolsContainer.AllowDrag = false;
            this.tileExcuteToolsContainer.AllowGroupHighlighting = true;
            this.tileExcuteToolsContainer.AllowItemHover = true;
            this.tileExcuteToolsContainer.AllowSelectedItem = true;
            this.tileExcuteToolsContainer.AppearanceGroupHighlighting.HoveredMaskColor = System.Drawing.Color.Empty;
            this.tileExcuteToolsContainer.AppearanceGroupHighlighting.MaskColor = System.Drawing.Color.Empty;
            this.tileExcuteToolsContainer.AppearanceItem.Normal.BorderColor = System.Drawing.Color.Transparent;
            this.tileExcuteToolsContainer.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.tileExcuteToolsContainer.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Gold;
            this.tileExcuteToolsContainer.AppearanceItem.Selected.Options.UseBorderColor = true;
            this.tileExcuteToolsContainer.AppearanceText.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.tileExcuteToolsContainer.AppearanceText.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.tileExcuteToolsContainer.AppearanceText.Options.UseFont = true;
            this.tileExcuteToolsContainer.AppearanceText.Options.UseForeColor = true;
            this.tileExcuteToolsContainer.AppearanceText.Options.UseTextOptions = true;
            this.tileExcuteToolsContainer.AppearanceText.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tileExcuteToolsContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tileExcuteToolsContainer.Groups.Add(this.tileGroup1);
            this.tileExcuteToolsContainer.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tileExcuteToolsContainer.IndentBetweenGroups = 30;
            this.tileExcuteToolsContainer.IndentBetweenItems = 5;
            this.tileExcuteToolsContainer.ItemImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            this.tileExcuteToolsContainer.ItemImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            this.tileExcuteToolsContainer.ItemSize = 116;
            this.tileExcuteToolsContainer.Location = new System.Drawing.Point(11, 35);
            this.tileExcuteToolsContainer.MaxId = 17;
            this.tileExcuteToolsContainer.Name = "tileExcuteToolsContainer";
            this.tileExcuteToolsContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tileExcuteToolsContainer.Padding = new System.Windows.Forms.Padding(12);
            this.tileExcuteToolsContainer.RowCount = 10;
            this.tileExcuteToolsContainer.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollBar;
            this.tileExcuteToolsContainer.SelectedItem = this.tileItem2;
            this.tileExcuteToolsContainer.SelectionColor = System.Drawing.Color.Empty;
            this.tileExcuteToolsContainer.ShowText = true;
            this.tileExcuteToolsContainer.Size = new System.Drawing.Size(1009, 620);
            this.tileExcuteToolsContainer.TabIndex = 4;
            this.tileExcuteToolsContainer.Text = "拖动算法工具可调整排序";
            this.tileExcuteToolsContainer.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tileExcuteToolsContainer.EndItemDragging += new DevExpress.XtraEditors.TileItemDragEventHandler(this.TileExcuteToolsContainer_EndItemDragging);
            this.tileExcuteToolsContainer.SelectedItemChanged += new DevExpress.XtraEditors.TileItemClickEventHandler(this.TileExcuteToolsContainer_SelectedItemChanged);
            // 
            // tileGroup1
            // 
            this.tileGroup1.Items.Add(this.tileItem2);
            this.tileGroup1.Name = "tileGroup1";
            this.tileGroup1.Tag = "main";
            this.tileGroup1.Text = "CCD1";
            // 
            // tileItem2
            // 
            this.tileItem2.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileItem2.AppearanceItem.Normal.BackColor2 = System.Drawing.Color.DarkGray;
            this.tileItem2.AppearanceItem.Normal.ForeColor = System.Drawing.Color.SandyBrown;
            this.tileItem2.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileItem2.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileItem2.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Yellow;
            this.tileItem2.AppearanceItem.Selected.ForeColor = System.Drawing.Color.Firebrick;
            this.tileItem2.AppearanceItem.Selected.Options.UseBorderColor = true;
            this.tileItem2.AppearanceItem.Selected.Options.UseForeColor = true;
            tileItemElement1.ImageOptions.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.toolitem_icon;
            tileItemElement1.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.TileControlImageToTextAlignment.Left;
            tileItemElement1.ImageOptions.ImageToTextIndent = 20;
            tileItemElement1.Text = "算法工具一";
            this.tileItem2.Elements.Add(tileItemElement1);
            this.tileItem2.Id = 0;
            this.tileItem2.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileItem2.Name = "tileItem2";
            // 
            // gridControlCCD
            // 
            this.gridControlCCD.Location = new System.Drawing.Point(11, 35);
            this.gridControlCCD.MainView = this.gridControlCCDView;
            this.gridControlCCD.Name = "gridControlCCD";
            this.gridControlCCD.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.IconItemPictureEdit,
            this.repositoryItemNameEditor,
            this.repositoryItemReferenceImage,
            this.repositoryItemLookUpPosition,
            this.repositoryItemLookUpCoor,
            this.repositoryItemImageReference});
            this.gridControlCCD.Size = new System.Drawing.Size(1009, 620);
            this.gridControlCCD.TabIndex = 2;
            this.gridControlCCD.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridControlCCDView});
            // 
            // gridControlCCDView
            // 
            this.gridControlCCDView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridControlCCDView.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridControlCCDView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridControlCCDView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridControlCCDView.ColumnPanelRowHeight = 30;
            this.gridControlCCDView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSequeue,
            this.colThumbIcon,
            this.colAlgorithmId,
            this.colAlgorithmName,
            this.colAlgorithmReference,
            this.colAlgorithmPosition,
            this.colAlgorithmCoor});
            this.gridControlCCDView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridControlCCDView.GridControl = this.gridControlCCD;
            this.gridControlCCDView.Name = "gridControlCCDView";
            this.gridControlCCDView.OptionsView.RowAutoHeight = true;
            this.gridControlCCDView.OptionsView.ShowDetailButtons = false;
            this.gridControlCCDView.OptionsView.ShowGroupPanel = false;
            this.gridControlCCDView.OptionsView.ShowIndicator = false;
            this.gridControlCCDView.RowHeight = 75;
            this.gridControlCCDView.RowSeparatorHeight = 2;
            // 
            // colSequeue
            // 
            this.colSequeue.AppearanceCell.Options.UseTextOptions = true;
            this.colSequeue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSequeue.Caption = "序号";
            this.colSequeue.FieldName = "DisplaySequence";
            this.colSequeue.Name = "colSequeue";
            this.colSequeue.OptionsColumn.AllowEdit = false;
            this.colSequeue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSequeue.OptionsColumn.FixedWidth = true;
            this.colSequeue.OptionsColumn.ReadOnly = true;
            this.colSequeue.OptionsFilter.AllowFilter = false;
            this.colSequeue.Visible = true;
            this.colSequeue.VisibleIndex = 0;
            // 
            // colThumbIcon
            // 
            this.colThumbIcon.AppearanceCell.Options.UseTextOptions = true;
            this.colThumbIcon.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colThumbIcon.Caption = "缩略图";
            this.colThumbIcon.ColumnEdit = this.IconItemPictureEdit;
            this.colThumbIcon.FieldName = "ThumbIcon";
            this.colThumbIcon.Name = "colThumbIcon";
            this.colThumbIcon.OptionsColumn.AllowEdit = false;
            this.colThumbIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colThumbIcon.OptionsColumn.FixedWidth = true;
            this.colThumbIcon.OptionsColumn.ReadOnly = true;
            this.colThumbIcon.OptionsFilter.AllowFilter = false;
            this.colThumbIcon.Visible = true;
            this.colThumbIcon.VisibleIndex = 1;
            this.colThumbIcon.Width = 150;
            // 
            // IconItemPictureEdit
            // 
            this.IconItemPictureEdit.ErrorImageOptions.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.toolitem_icon;
            this.IconItemPictureEdit.Name = "IconItemPictureEdit";
            this.IconItemPictureEdit.NullText = "暂无图片";
            this.IconItemPictureEdit.ShowMenu = false;
            this.IconItemPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // colAlgorithmId
            // 
            this.colAlgorithmId.AppearanceCell.Options.UseTextOptions = true;
            this.colAlgorithmId.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAlgorithmId.Caption = "工具标识";
            this.colAlgorithmId.DisplayFormat.FormatString = "T{0}";
            this.colAlgorithmId.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colAlgorithmId.FieldName = "Id";
            this.colAlgorithmId.Name = "colAlgorithmId";
            this.colAlgorithmId.OptionsColumn.AllowEdit = false;
            this.colAlgorithmId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAlgorithmId.OptionsColumn.FixedWidth = true;
            this.colAlgorithmId.OptionsColumn.ReadOnly = true;
            this.colAlgorithmId.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colAlgorithmId.Visible = true;
            this.colAlgorithmId.VisibleIndex = 2;
            this.colAlgorithmId.Width = 110;
            // 
            // colAlgorithmName
            // 
            this.colAlgorithmName.AppearanceCell.Options.UseTextOptions = true;
            this.colAlgorithmName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAlgorithmName.Caption = "工具名称";
            this.colAlgorithmName.ColumnEdit = this.repositoryItemNameEditor;
            this.colAlgorithmName.FieldName = "Name";
            this.colAlgorithmName.Name = "colAlgorithmName";
            this.colAlgorithmName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAlgorithmName.Visible = true;
            this.colAlgorithmName.VisibleIndex = 3;
            this.colAlgorithmName.Width = 200;
            // 
            // repositoryItemNameEditor
            // 
            this.repositoryItemNameEditor.AutoHeight = false;
            this.repositoryItemNameEditor.Name = "repositoryItemNameEditor";
            // 
            // colAlgorithmReference
            // 
            this.colAlgorithmReference.AppearanceCell.Options.UseTextOptions = true;
            this.colAlgorithmReference.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAlgorithmReference.Caption = "基准图像";
            this.colAlgorithmReference.ColumnEdit = this.repositoryItemImageReference;
            this.colAlgorithmReference.FieldName = "DetectionReferenceImageCode";
            this.colAlgorithmReference.Name = "colAlgorithmReference";
            this.colAlgorithmReference.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAlgorithmReference.Visible = true;
            this.colAlgorithmReference.VisibleIndex = 4;
            this.colAlgorithmReference.Width = 210;
            // 
            // repositoryItemImageReference
            // 
            this.repositoryItemImageReference.AutoHeight = false;
            this.repositoryItemImageReference.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageReference.Name = "repositoryItemImageReference";
            // 
            // colAlgorithmPosition
            // 
            this.colAlgorithmPosition.AppearanceCell.Options.UseTextOptions = true;
            this.colAlgorithmPosition.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAlgorithmPosition.Caption = "补正源";
            this.colAlgorithmPosition.ColumnEdit = this.repositoryItemLookUpPosition;
            this.colAlgorithmPosition.FieldName = "PositionCorrectionAlgorithmToolId";
            this.colAlgorithmPosition.Name = "colAlgorithmPosition";
            this.colAlgorithmPosition.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAlgorithmPosition.Visible = true;
            this.colAlgorithmPosition.VisibleIndex = 5;
            this.colAlgorithmPosition.Width = 130;
            // 
            // repositoryItemLookUpPosition
            // 
            this.repositoryItemLookUpPosition.AutoHeight = false;
            this.repositoryItemLookUpPosition.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpPosition.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "算法标识", 20, DevExpress.Utils.FormatType.Custom, "T{0}", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "算法名称")});
            this.repositoryItemLookUpPosition.Name = "repositoryItemLookUpPosition";
            // 
            // colAlgorithmCoor
            // 
            this.colAlgorithmCoor.AppearanceCell.Options.UseTextOptions = true;
            this.colAlgorithmCoor.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAlgorithmCoor.Caption = "坐标系";
            this.colAlgorithmCoor.ColumnEdit = this.repositoryItemLookUpCoor;
            this.colAlgorithmCoor.FieldName = "CoordinateSystemAlgorithmToolId";
            this.colAlgorithmCoor.Name = "colAlgorithmCoor";
            this.colAlgorithmCoor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAlgorithmCoor.Width = 130;
            // 
            // repositoryItemLookUpCoor
            // 
            this.repositoryItemLookUpCoor.AutoHeight = false;
            this.repositoryItemLookUpCoor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpCoor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "算法标识", 20, DevExpress.Utils.FormatType.Custom, "T{0}", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "算法名称")});
            this.repositoryItemLookUpCoor.Name = "repositoryItemLookUpCoor";
            // 
            // repositoryItemReferenceImage
            // 
            this.repositoryItemReferenceImage.AutoHeight = false;
            this.repositoryItemReferenceImage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemReferenceImage.Name = "repositoryItemReferenceImage";
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.CustomizationFormText = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupMain});
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(1031, 666);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // tabbedControlGroupMain
            // 
            this.tabbedControlGroupMain.CustomizationFormText = "tabbedControlGroupMain";
            this.tabbedControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupMain.Name = "tabbedControlGroupMain";
            this.tabbedControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.tabbedControlGroupMain.SelectedTabPage = this.layoutControlGroup3;
            this.tabbedControlGroupMain.Size = new System.Drawing.Size(1031, 666);
            this.tabbedControlGroupMain.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupToolSorting,
            this.layoutControlGroup3});
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroup3.CaptionImageOptions.Image")));
            this.layoutControlGroup3.CustomizationFormText = "算法工具设定";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(1013, 624);
            this.layoutControlGroup3.Text = "算法工具设定";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControlCCD;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1013, 624);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroupToolSorting
            // 
            this.layoutControlGroupToolSorting.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroupToolSorting.CaptionImageOptions.Image")));
            this.layoutControlGroupToolSorting.CustomizationFormText = "算法工具一览";
            this.layoutControlGroupToolSorting.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroupToolSorting.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupToolSorting.Name = "layoutControlGroupToolSorting";
            this.layoutControlGroupToolSorting.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupToolSorting.Size = new System.Drawing.Size(1013, 624);
            this.layoutControlGroupToolSorting.Text = "算法工具一览";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.tileExcuteToolsContainer;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1013, 624);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // pnlTopBars
            // 
            this.pnlTopBars.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.pnlTopBars.Appearance.Options.UseBackColor = true;
            this.pnlTopBars.ContentImage = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.evs_32_32;
            this.pnlTopBars.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlTopBars.Controls.Add(this.closeLabel);
            this.pnlTopBars.Controls.Add(this.fullScreenLabel);
            this.pnlTopBars.Controls.Add(this.labelControl1);
            this.pnlTopBars.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopBars.Location = new System.Drawing.Point(2, 2);
            this.pnlTopBars.Name = "pnlTopBars";
            this.pnlTopBars.Padding = new System.Windows.Forms.Padding(45, 0, 0, 0);
            this.pnlTopBars.Size = new System.Drawing.Size(1031, 37);
            this.pnlTopBars.TabIndex = 0;
            // 
            // closeLabel
            // 
            this.closeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.closeLabel.Appearance.ImageIndex = 0;
            this.closeLabel.Appearance.ImageList = this.imageCollection1;
            this.closeLabel.Appearance.Options.UseImageIndex = true;
            this.closeLabel.Appearance.Options.UseImageList = true;
            this.closeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.closeLabel.Location = new System.Drawing.Point(992, 1);
            this.closeLabel.Name = "closeLabel";
            this.closeLabel.Size = new System.Drawing.Size(34, 33);
            this.closeLabel.TabIndex = 5;
            this.closeLabel.ToolTip = "关闭";
            this.closeLabel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "关闭.png");
            this.imageCollection1.Images.SetKeyName(1, "全屏缩小.png");
            this.imageCollection1.Images.SetKeyName(2, "全屏显示.png");
            this.imageCollection1.Images.SetKeyName(3, "notify_info.png");
            // 
            // fullScreenLabel
            // 
            this.fullScreenLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fullScreenLabel.Appearance.ImageIndex = 2;
            this.fullScreenLabel.Appearance.ImageList = this.imageCollection1;
            this.fullScreenLabel.Appearance.Options.UseImageIndex = true;
            this.fullScreenLabel.Appearance.Options.UseImageList = true;
            this.fullScreenLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fullScreenLabel.Location = new System.Drawing.Point(956, 2);
            this.fullScreenLabel.Name = "fullScreenLabel";
            this.fullScreenLabel.Size = new System.Drawing.Size(34, 30);
            this.fullScreenLabel.TabIndex = 4;
            this.fullScreenLabel.ToolTip = "刷新";
            this.fullScreenLabel.Click += new System.EventHandler(this.fullScreenLabel_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl1.Location = new System.Drawing.Point(47, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(110, 33);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "算法工具管理";
            // 
            // FrmAlgorithmToolSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Tile;
            this.BackgroundImageStore = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.white;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1035, 755);
            this.Controls.Add(this.groupMainContainer);
            this.Controls.Add(this.pnlBottomButtons);
            this.Name = "FrmAlgorithmToolSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).EndInit();
            this.pnlBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).EndInit();
            this.groupMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMainContainer)).EndInit();
            this.layoutControlMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCCDView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpCoor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemReferenceImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupToolSorting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).EndInit();
            this.pnlTopBars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlBottomButtons;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupMainContainer;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl pnlTopBars;
        private DevExpress.XtraEditors.LabelControl fullScreenLabel;
        private DevExpress.XtraEditors.LabelControl closeLabel;
        private DevExpress.XtraGrid.GridControl gridControlCCD;
        private DevExpress.XtraGrid.Views.Grid.GridView gridControlCCDView;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit IconItemPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colAlgorithmId;
        private DevExpress.XtraGrid.Columns.GridColumn colAlgorithmName;
        private DevExpress.XtraGrid.Columns.GridColumn colAlgorithmReference;
        private DevExpress.XtraGrid.Columns.GridColumn colAlgorithmPosition;
        private DevExpress.XtraGrid.Columns.GridColumn colAlgorithmCoor;
        private DevExpress.XtraLayout.LayoutControl layoutControlMainContainer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraEditors.TileControl tileExcuteToolsContainer;
        private DevExpress.XtraEditors.TileGroup tileGroup1;
        private DevExpress.XtraEditors.TileItem tileItem2;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupToolSorting;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNameEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemReferenceImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpPosition;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpCoor;
        private DevExpress.XtraGrid.Columns.GridColumn colSequeue;
        private DevExpress.XtraGrid.Columns.GridColumn colThumbIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageReference;
    }
}
