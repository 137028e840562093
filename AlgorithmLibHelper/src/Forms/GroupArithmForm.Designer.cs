namespace SysaLix.AlgorithmLib.Helper.Forms
{
  partial class GroupArithmForm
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
        this.tblGroup = new System.Windows.Forms.DataGridView();
        this.clmParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmParamType = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmInOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmSetValue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.clmBak = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.edtDescribe = new System.Windows.Forms.TextBox();
        this.btnModifyNameAndDesc = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.edtName = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.tblDataPool = new System.Windows.Forms.DataGridView();
        this.clmPicture = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmPictures = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmINT = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmINTs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmFLOAT = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmFLOATs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmDOUBLE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmDOUBLEs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmBOOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmBOOLs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmSTRING = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmSTRINGs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmPointLF = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmPointLFs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmLines = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmPaths = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmPoly = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmPolys = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmRect = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmRects = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmCircle = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmCircles = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmRing = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clmRings = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.btnAddArithm = new System.Windows.Forms.Button();
        this.btnRunGroup = new System.Windows.Forms.Button();
        this.btnEditSelected = new System.Windows.Forms.Button();
        this.btnInsertArithm = new System.Windows.Forms.Button();
        this.btnRemove = new System.Windows.Forms.Button();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        this.系统ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiOK = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiCancel = new System.Windows.Forms.ToolStripMenuItem();
        this.算法组操作ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiAddArithm = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiInsertArithm = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiRemove = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiEditSelected = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiRunGroup = new System.Windows.Forms.ToolStripMenuItem();
        this.算法组操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
        this.数据池操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiRestore = new System.Windows.Forms.ToolStripMenuItem();
        ((System.ComponentModel.ISupportInitialize)(this.tblGroup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tblDataPool)).BeginInit();
        this.menuStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tblGroup
        // 
        this.tblGroup.AllowUserToAddRows = false;
        this.tblGroup.AllowUserToDeleteRows = false;
        this.tblGroup.AllowUserToResizeRows = false;
        this.tblGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tblGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tblGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmParamName,
            this.clmParamType,
            this.clmInOut,
            this.clmSetValue,
            this.clmBak});
        this.tblGroup.Location = new System.Drawing.Point(0, 0);
        this.tblGroup.MultiSelect = false;
        this.tblGroup.Name = "tblGroup";
        this.tblGroup.RowTemplate.Height = 23;
        this.tblGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.tblGroup.Size = new System.Drawing.Size(899, 336);
        this.tblGroup.TabIndex = 1;
        this.tblGroup.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tblGroup_CellDoubleClick);
        // 
        // clmParamName
        // 
        this.clmParamName.FillWeight = 89.54314F;
        this.clmParamName.HeaderText = "算法分类";
        this.clmParamName.Name = "clmParamName";
        this.clmParamName.ReadOnly = true;
        this.clmParamName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.clmParamName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // clmParamType
        // 
        this.clmParamType.FillWeight = 152.2843F;
        this.clmParamType.HeaderText = "算法接口";
        this.clmParamType.Name = "clmParamType";
        this.clmParamType.ReadOnly = true;
        this.clmParamType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.clmParamType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.clmParamType.Width = 200;
        // 
        // clmInOut
        // 
        this.clmInOut.FillWeight = 89.54314F;
        this.clmInOut.HeaderText = "算法耗时";
        this.clmInOut.Name = "clmInOut";
        this.clmInOut.ReadOnly = true;
        this.clmInOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.clmInOut.Width = 80;
        // 
        // clmSetValue
        // 
        this.clmSetValue.FillWeight = 89.54314F;
        this.clmSetValue.HeaderText = "是否执行";
        this.clmSetValue.Name = "clmSetValue";
        this.clmSetValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.clmSetValue.Width = 80;
        // 
        // clmBak
        // 
        this.clmBak.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.clmBak.FillWeight = 89.54314F;
        this.clmBak.HeaderText = "备注";
        this.clmBak.Name = "clmBak";
        this.clmBak.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // splitContainer1
        // 
        this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.splitContainer1.Location = new System.Drawing.Point(2, 27);
        this.splitContainer1.Name = "splitContainer1";
        this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.Controls.Add(this.edtDescribe);
        this.splitContainer1.Panel1.Controls.Add(this.btnModifyNameAndDesc);
        this.splitContainer1.Panel1.Controls.Add(this.label2);
        this.splitContainer1.Panel1.Controls.Add(this.edtName);
        this.splitContainer1.Panel1.Controls.Add(this.label1);
        this.splitContainer1.Panel1.Controls.Add(this.tblDataPool);
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.Controls.Add(this.tblGroup);
        this.splitContainer1.Panel2.Controls.Add(this.btnAddArithm);
        this.splitContainer1.Panel2.Controls.Add(this.btnRunGroup);
        this.splitContainer1.Panel2.Controls.Add(this.btnEditSelected);
        this.splitContainer1.Panel2.Controls.Add(this.btnInsertArithm);
        this.splitContainer1.Panel2.Controls.Add(this.btnRemove);
        this.splitContainer1.Size = new System.Drawing.Size(999, 509);
        this.splitContainer1.SplitterDistance = 169;
        this.splitContainer1.TabIndex = 2;
        // 
        // edtDescribe
        // 
        this.edtDescribe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.edtDescribe.BackColor = System.Drawing.Color.White;
        this.edtDescribe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.edtDescribe.Font = new System.Drawing.Font("宋体", 12F);
        this.edtDescribe.ForeColor = System.Drawing.Color.Black;
        this.edtDescribe.Location = new System.Drawing.Point(905, 70);
        this.edtDescribe.Multiline = true;
        this.edtDescribe.Name = "edtDescribe";
        this.edtDescribe.Size = new System.Drawing.Size(91, 62);
        this.edtDescribe.TabIndex = 4;
        // 
        // btnModifyNameAndDesc
        // 
        this.btnModifyNameAndDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnModifyNameAndDesc.BackColor = System.Drawing.Color.Brown;
        this.btnModifyNameAndDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnModifyNameAndDesc.ForeColor = System.Drawing.Color.White;
        this.btnModifyNameAndDesc.Location = new System.Drawing.Point(905, 134);
        this.btnModifyNameAndDesc.Name = "btnModifyNameAndDesc";
        this.btnModifyNameAndDesc.Size = new System.Drawing.Size(91, 32);
        this.btnModifyNameAndDesc.TabIndex = 3;
        this.btnModifyNameAndDesc.Text = "修  改";
        this.btnModifyNameAndDesc.UseVisualStyleBackColor = false;
        this.btnModifyNameAndDesc.Click += new System.EventHandler(this.btnModifyNameAndDesc_Click);
        // 
        // label2
        // 
        this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("宋体", 12F);
        this.label2.ForeColor = System.Drawing.Color.White;
        this.label2.Location = new System.Drawing.Point(906, 51);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(40, 16);
        this.label2.TabIndex = 3;
        this.label2.Text = "描述";
        // 
        // edtName
        // 
        this.edtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.edtName.BackColor = System.Drawing.Color.White;
        this.edtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.edtName.Font = new System.Drawing.Font("宋体", 12F);
        this.edtName.ForeColor = System.Drawing.Color.Black;
        this.edtName.Location = new System.Drawing.Point(905, 22);
        this.edtName.Name = "edtName";
        this.edtName.Size = new System.Drawing.Size(91, 26);
        this.edtName.TabIndex = 4;
        // 
        // label1
        // 
        this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("宋体", 12F);
        this.label1.ForeColor = System.Drawing.Color.White;
        this.label1.Location = new System.Drawing.Point(906, 3);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(40, 16);
        this.label1.TabIndex = 3;
        this.label1.Text = "名称";
        // 
        // tblDataPool
        // 
        this.tblDataPool.AllowUserToAddRows = false;
        this.tblDataPool.AllowUserToDeleteRows = false;
        this.tblDataPool.AllowUserToResizeRows = false;
        this.tblDataPool.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tblDataPool.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tblDataPool.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmPicture,
            this.clmPictures,
            this.clmINT,
            this.clmINTs,
            this.clmFLOAT,
            this.clmFLOATs,
            this.clmDOUBLE,
            this.clmDOUBLEs,
            this.clmBOOL,
            this.clmBOOLs,
            this.clmSTRING,
            this.clmSTRINGs,
            this.clmPointLF,
            this.clmPointLFs,
            this.clmLine,
            this.clmLines,
            this.clmPath,
            this.clmPaths,
            this.clmPoly,
            this.clmPolys,
            this.clmRect,
            this.clmRects,
            this.clmCircle,
            this.clmCircles,
            this.clmRing,
            this.clmRings});
        this.tblDataPool.Location = new System.Drawing.Point(0, 3);
        this.tblDataPool.Name = "tblDataPool";
        this.tblDataPool.ReadOnly = true;
        this.tblDataPool.RowTemplate.Height = 23;
        this.tblDataPool.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.tblDataPool.Size = new System.Drawing.Size(900, 166);
        this.tblDataPool.TabIndex = 2;
        this.tblDataPool.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tblDataPool_CellClick);
        this.tblDataPool.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tblDataPool_CellDoubleClick);
        // 
        // clmPicture
        // 
        this.clmPicture.HeaderText = "Picture";
        this.clmPicture.Name = "clmPicture";
        this.clmPicture.ReadOnly = true;
        this.clmPicture.Width = 60;
        // 
        // clmPictures
        // 
        this.clmPictures.HeaderText = "Picture[]";
        this.clmPictures.Name = "clmPictures";
        this.clmPictures.ReadOnly = true;
        this.clmPictures.Width = 60;
        // 
        // clmINT
        // 
        this.clmINT.FillWeight = 89.54314F;
        this.clmINT.HeaderText = "INT";
        this.clmINT.Name = "clmINT";
        this.clmINT.ReadOnly = true;
        this.clmINT.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.clmINT.Width = 60;
        // 
        // clmINTs
        // 
        this.clmINTs.FillWeight = 152.2843F;
        this.clmINTs.HeaderText = "INTs";
        this.clmINTs.Name = "clmINTs";
        this.clmINTs.ReadOnly = true;
        this.clmINTs.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.clmINTs.Width = 60;
        // 
        // clmFLOAT
        // 
        this.clmFLOAT.FillWeight = 89.54314F;
        this.clmFLOAT.HeaderText = "FLOAT";
        this.clmFLOAT.Name = "clmFLOAT";
        this.clmFLOAT.ReadOnly = true;
        this.clmFLOAT.Width = 60;
        // 
        // clmFLOATs
        // 
        this.clmFLOATs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.clmFLOATs.FillWeight = 89.54314F;
        this.clmFLOATs.HeaderText = "FLOATs";
        this.clmFLOATs.Name = "clmFLOATs";
        this.clmFLOATs.ReadOnly = true;
        this.clmFLOATs.Width = 60;
        // 
        // clmDOUBLE
        // 
        this.clmDOUBLE.HeaderText = "DOUBLE";
        this.clmDOUBLE.Name = "clmDOUBLE";
        this.clmDOUBLE.ReadOnly = true;
        this.clmDOUBLE.Width = 60;
        // 
        // clmDOUBLEs
        // 
        this.clmDOUBLEs.HeaderText = "DOUBLEs";
        this.clmDOUBLEs.Name = "clmDOUBLEs";
        this.clmDOUBLEs.ReadOnly = true;
        this.clmDOUBLEs.Width = 60;
        // 
        // clmBOOL
        // 
        this.clmBOOL.HeaderText = "BOOL";
        this.clmBOOL.Name = "clmBOOL";
        this.clmBOOL.ReadOnly = true;
        this.clmBOOL.Width = 60;
        // 
        // clmBOOLs
        // 
        this.clmBOOLs.HeaderText = "BOOLs";
        this.clmBOOLs.Name = "clmBOOLs";
        this.clmBOOLs.ReadOnly = true;
        this.clmBOOLs.Width = 60;
        // 
        // clmSTRING
        // 
        this.clmSTRING.HeaderText = "STRING";
        this.clmSTRING.Name = "clmSTRING";
        this.clmSTRING.ReadOnly = true;
        this.clmSTRING.Width = 60;
        // 
        // clmSTRINGs
        // 
        this.clmSTRINGs.HeaderText = "STRINGs";
        this.clmSTRINGs.Name = "clmSTRINGs";
        this.clmSTRINGs.ReadOnly = true;
        this.clmSTRINGs.Width = 60;
        // 
        // clmPointLF
        // 
        this.clmPointLF.HeaderText = "PointLF";
        this.clmPointLF.Name = "clmPointLF";
        this.clmPointLF.ReadOnly = true;
        this.clmPointLF.Width = 60;
        // 
        // clmPointLFs
        // 
        this.clmPointLFs.HeaderText = "PointLF[]";
        this.clmPointLFs.Name = "clmPointLFs";
        this.clmPointLFs.ReadOnly = true;
        this.clmPointLFs.Width = 60;
        // 
        // clmLine
        // 
        this.clmLine.HeaderText = "Line";
        this.clmLine.Name = "clmLine";
        this.clmLine.ReadOnly = true;
        this.clmLine.Width = 60;
        // 
        // clmLines
        // 
        this.clmLines.HeaderText = "Line[]";
        this.clmLines.Name = "clmLines";
        this.clmLines.ReadOnly = true;
        this.clmLines.Width = 60;
        // 
        // clmPath
        // 
        this.clmPath.HeaderText = "Path";
        this.clmPath.Name = "clmPath";
        this.clmPath.ReadOnly = true;
        this.clmPath.Width = 60;
        // 
        // clmPaths
        // 
        this.clmPaths.HeaderText = "Path[]";
        this.clmPaths.Name = "clmPaths";
        this.clmPaths.ReadOnly = true;
        this.clmPaths.Width = 60;
        // 
        // clmPoly
        // 
        this.clmPoly.HeaderText = "Poly";
        this.clmPoly.Name = "clmPoly";
        this.clmPoly.ReadOnly = true;
        this.clmPoly.Width = 60;
        // 
        // clmPolys
        // 
        this.clmPolys.HeaderText = "Poly[]";
        this.clmPolys.Name = "clmPolys";
        this.clmPolys.ReadOnly = true;
        this.clmPolys.Width = 60;
        // 
        // clmRect
        // 
        this.clmRect.HeaderText = "Rect";
        this.clmRect.Name = "clmRect";
        this.clmRect.ReadOnly = true;
        this.clmRect.Width = 60;
        // 
        // clmRects
        // 
        this.clmRects.HeaderText = "Rect[]";
        this.clmRects.Name = "clmRects";
        this.clmRects.ReadOnly = true;
        this.clmRects.Width = 60;
        // 
        // clmCircle
        // 
        this.clmCircle.HeaderText = "Circle";
        this.clmCircle.Name = "clmCircle";
        this.clmCircle.ReadOnly = true;
        this.clmCircle.Width = 60;
        // 
        // clmCircles
        // 
        this.clmCircles.HeaderText = "Circle[]";
        this.clmCircles.Name = "clmCircles";
        this.clmCircles.ReadOnly = true;
        this.clmCircles.Width = 60;
        // 
        // clmRing
        // 
        this.clmRing.HeaderText = "Ring";
        this.clmRing.Name = "clmRing";
        this.clmRing.ReadOnly = true;
        this.clmRing.Width = 60;
        // 
        // clmRings
        // 
        this.clmRings.HeaderText = "Ring[]";
        this.clmRings.Name = "clmRings";
        this.clmRings.ReadOnly = true;
        this.clmRings.Width = 60;
        // 
        // btnAddArithm
        // 
        this.btnAddArithm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnAddArithm.BackColor = System.Drawing.Color.Brown;
        this.btnAddArithm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAddArithm.ForeColor = System.Drawing.Color.White;
        this.btnAddArithm.Location = new System.Drawing.Point(905, 20);
        this.btnAddArithm.Name = "btnAddArithm";
        this.btnAddArithm.Size = new System.Drawing.Size(91, 32);
        this.btnAddArithm.TabIndex = 3;
        this.btnAddArithm.Text = "添加算法";
        this.btnAddArithm.UseVisualStyleBackColor = false;
        this.btnAddArithm.Click += new System.EventHandler(this.btnAddArithm_Click);
        // 
        // btnRunGroup
        // 
        this.btnRunGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnRunGroup.BackColor = System.Drawing.Color.Brown;
        this.btnRunGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRunGroup.ForeColor = System.Drawing.Color.White;
        this.btnRunGroup.Location = new System.Drawing.Point(903, 301);
        this.btnRunGroup.Name = "btnRunGroup";
        this.btnRunGroup.Size = new System.Drawing.Size(91, 32);
        this.btnRunGroup.TabIndex = 3;
        this.btnRunGroup.Text = "运行算法组";
        this.btnRunGroup.UseVisualStyleBackColor = false;
        this.btnRunGroup.Click += new System.EventHandler(this.btnRunGroup_Click);
        // 
        // btnEditSelected
        // 
        this.btnEditSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnEditSelected.BackColor = System.Drawing.Color.Brown;
        this.btnEditSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnEditSelected.ForeColor = System.Drawing.Color.White;
        this.btnEditSelected.Location = new System.Drawing.Point(905, 125);
        this.btnEditSelected.Name = "btnEditSelected";
        this.btnEditSelected.Size = new System.Drawing.Size(91, 32);
        this.btnEditSelected.TabIndex = 3;
        this.btnEditSelected.Text = "编辑算法";
        this.btnEditSelected.UseVisualStyleBackColor = false;
        this.btnEditSelected.Click += new System.EventHandler(this.btnEditSelected_Click);
        // 
        // btnInsertArithm
        // 
        this.btnInsertArithm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnInsertArithm.BackColor = System.Drawing.Color.Brown;
        this.btnInsertArithm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnInsertArithm.ForeColor = System.Drawing.Color.White;
        this.btnInsertArithm.Location = new System.Drawing.Point(905, 55);
        this.btnInsertArithm.Name = "btnInsertArithm";
        this.btnInsertArithm.Size = new System.Drawing.Size(91, 32);
        this.btnInsertArithm.TabIndex = 3;
        this.btnInsertArithm.Text = "插入算法";
        this.btnInsertArithm.UseVisualStyleBackColor = false;
        this.btnInsertArithm.Click += new System.EventHandler(this.btnInsertArithm_Click);
        // 
        // btnRemove
        // 
        this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnRemove.BackColor = System.Drawing.Color.Brown;
        this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRemove.ForeColor = System.Drawing.Color.White;
        this.btnRemove.Location = new System.Drawing.Point(905, 90);
        this.btnRemove.Name = "btnRemove";
        this.btnRemove.Size = new System.Drawing.Size(91, 32);
        this.btnRemove.TabIndex = 3;
        this.btnRemove.Text = "删除算法";
        this.btnRemove.UseVisualStyleBackColor = false;
        this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.Filter = "CS文件|*.cs";
        // 
        // menuStrip1
        // 
        this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.系统ToolStripMenuItem,
            this.算法组操作ToolStripMenuItem1,
            this.算法组操作ToolStripMenuItem,
            this.数据池操作ToolStripMenuItem});
        this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        this.menuStrip1.Name = "menuStrip1";
        this.menuStrip1.Size = new System.Drawing.Size(1004, 25);
        this.menuStrip1.TabIndex = 4;
        this.menuStrip1.Text = "menuStrip1";
        // 
        // 系统ToolStripMenuItem
        // 
        this.系统ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOK,
            this.toolStripMenuItem1,
            this.tsmiCancel});
        this.系统ToolStripMenuItem.Name = "系统ToolStripMenuItem";
        this.系统ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
        this.系统ToolStripMenuItem.Text = "系统";
        // 
        // tsmiOK
        // 
        this.tsmiOK.Name = "tsmiOK";
        this.tsmiOK.Size = new System.Drawing.Size(124, 22);
        this.tsmiOK.Text = "保存退出";
        this.tsmiOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(121, 6);
        // 
        // tsmiCancel
        // 
        this.tsmiCancel.Name = "tsmiCancel";
        this.tsmiCancel.Size = new System.Drawing.Size(124, 22);
        this.tsmiCancel.Text = "取消退出";
        this.tsmiCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // 算法组操作ToolStripMenuItem1
        // 
        this.算法组操作ToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddArithm,
            this.tsmiInsertArithm,
            this.tsmiRemove,
            this.tsmiEditSelected,
            this.tsmiRunGroup});
        this.算法组操作ToolStripMenuItem1.Name = "算法组操作ToolStripMenuItem1";
        this.算法组操作ToolStripMenuItem1.Size = new System.Drawing.Size(80, 21);
        this.算法组操作ToolStripMenuItem1.Text = "算法组操作";
        // 
        // tsmiAddArithm
        // 
        this.tsmiAddArithm.Name = "tsmiAddArithm";
        this.tsmiAddArithm.Size = new System.Drawing.Size(136, 22);
        this.tsmiAddArithm.Text = "添加算法";
        this.tsmiAddArithm.Click += new System.EventHandler(this.btnAddArithm_Click);
        // 
        // tsmiInsertArithm
        // 
        this.tsmiInsertArithm.Name = "tsmiInsertArithm";
        this.tsmiInsertArithm.Size = new System.Drawing.Size(136, 22);
        this.tsmiInsertArithm.Text = "插入算法";
        this.tsmiInsertArithm.Click += new System.EventHandler(this.btnInsertArithm_Click);
        // 
        // tsmiRemove
        // 
        this.tsmiRemove.Name = "tsmiRemove";
        this.tsmiRemove.Size = new System.Drawing.Size(136, 22);
        this.tsmiRemove.Text = "删除算法";
        this.tsmiRemove.Click += new System.EventHandler(this.btnRemove_Click);
        // 
        // tsmiEditSelected
        // 
        this.tsmiEditSelected.Name = "tsmiEditSelected";
        this.tsmiEditSelected.Size = new System.Drawing.Size(136, 22);
        this.tsmiEditSelected.Text = "编辑算法";
        this.tsmiEditSelected.Click += new System.EventHandler(this.btnEditSelected_Click);
        // 
        // tsmiRunGroup
        // 
        this.tsmiRunGroup.Name = "tsmiRunGroup";
        this.tsmiRunGroup.Size = new System.Drawing.Size(136, 22);
        this.tsmiRunGroup.Text = "运行算法组";
        this.tsmiRunGroup.Click += new System.EventHandler(this.btnRunGroup_Click);
        // 
        // 算法组操作ToolStripMenuItem
        // 
        this.算法组操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExport});
        this.算法组操作ToolStripMenuItem.Name = "算法组操作ToolStripMenuItem";
        this.算法组操作ToolStripMenuItem.Size = new System.Drawing.Size(65, 21);
        this.算法组操作ToolStripMenuItem.Text = "导出为...";
        // 
        // tsmiExport
        // 
        this.tsmiExport.Name = "tsmiExport";
        this.tsmiExport.Size = new System.Drawing.Size(128, 22);
        this.tsmiExport.Text = "导出为C#";
        this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
        // 
        // 数据池操作ToolStripMenuItem
        // 
        this.数据池操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRestore});
        this.数据池操作ToolStripMenuItem.Name = "数据池操作ToolStripMenuItem";
        this.数据池操作ToolStripMenuItem.Size = new System.Drawing.Size(80, 21);
        this.数据池操作ToolStripMenuItem.Text = "数据池操作";
        // 
        // tsmiRestore
        // 
        this.tsmiRestore.Name = "tsmiRestore";
        this.tsmiRestore.Size = new System.Drawing.Size(100, 22);
        this.tsmiRestore.Text = "恢复";
        this.tsmiRestore.Click += new System.EventHandler(this.tsmiRestore_Click);
        // 
        // GroupArithmForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.ClientSize = new System.Drawing.Size(1004, 561);
        this.Controls.Add(this.splitContainer1);
        this.Controls.Add(this.menuStrip1);
        this.MainMenuStrip = this.menuStrip1;
        this.MinimumSize = new System.Drawing.Size(960, 600);
        this.Name = "GroupArithmForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "算法组合配置";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GroupArithmForm_FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.tblGroup)).EndInit();
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel1.PerformLayout();
        this.splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.tblDataPool)).EndInit();
        this.menuStrip1.ResumeLayout(false);
        this.menuStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.DataGridView tblGroup;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.DataGridView tblDataPool;
    private System.Windows.Forms.Button btnAddArithm;
    private System.Windows.Forms.Button btnRunGroup;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmParamName;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmParamType;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmInOut;
    private System.Windows.Forms.DataGridViewCheckBoxColumn clmSetValue;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmBak;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnEditSelected;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.Button btnInsertArithm;
    private System.Windows.Forms.TextBox edtDescribe;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox edtName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem 算法组操作ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tsmiExport;
    private System.Windows.Forms.ToolStripMenuItem 数据池操作ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tsmiRestore;
    private System.Windows.Forms.ToolStripMenuItem 算法组操作ToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem tsmiAddArithm;
    private System.Windows.Forms.ToolStripMenuItem tsmiInsertArithm;
    private System.Windows.Forms.ToolStripMenuItem tsmiRemove;
    private System.Windows.Forms.ToolStripMenuItem tsmiEditSelected;
    private System.Windows.Forms.ToolStripMenuItem tsmiRunGroup;
    private System.Windows.Forms.ToolStripMenuItem 系统ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tsmiOK;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem tsmiCancel;
    private System.Windows.Forms.Button btnModifyNameAndDesc;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPicture;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPictures;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmINT;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmINTs;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmFLOAT;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmFLOATs;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmDOUBLE;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmDOUBLEs;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmBOOL;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmBOOLs;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmSTRING;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmSTRINGs;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPointLF;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPointLFs;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmLine;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmLines;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPath;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPaths;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPoly;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmPolys;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmRect;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmRects;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmCircle;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmCircles;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmRing;
    private System.Windows.Forms.DataGridViewTextBoxColumn clmRings;
  }
}
