namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    partial class IoListControl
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ClPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClIsOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClBtns = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ClName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClReMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClPort,
            this.ClIsOn,
            this.ClBtns,
            this.ClName,
            this.ClReMark});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(658, 472);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // ClPort
            // 
            this.ClPort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ClPort.DataPropertyName = "Port";
            this.ClPort.HeaderText = "端口";
            this.ClPort.Name = "ClPort";
            this.ClPort.ReadOnly = true;
            this.ClPort.Width = 70;
            // 
            // ClIsOn
            // 
            this.ClIsOn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ClIsOn.DataPropertyName = "Value";
            this.ClIsOn.HeaderText = "状态";
            this.ClIsOn.Name = "ClIsOn";
            this.ClIsOn.ReadOnly = true;
            this.ClIsOn.Width = 70;
            // 
            // ClBtns
            // 
            this.ClBtns.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ClBtns.HeaderText = "操作";
            this.ClBtns.Name = "ClBtns";
            this.ClBtns.ReadOnly = true;
            this.ClBtns.Width = 70;
            // 
            // ClName
            // 
            this.ClName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ClName.DataPropertyName = "Name";
            this.ClName.HeaderText = "名称";
            this.ClName.Name = "ClName";
            this.ClName.ReadOnly = true;
            this.ClName.Width = 150;
            // 
            // ClReMark
            // 
            this.ClReMark.DataPropertyName = "Description";
            this.ClReMark.HeaderText = "描述";
            this.ClReMark.Name = "ClReMark";
            this.ClReMark.ReadOnly = true;
            // 
            // IoListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "IoListControl";
            this.Size = new System.Drawing.Size(658, 472);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClPort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClIsOn;
        private System.Windows.Forms.DataGridViewButtonColumn ClBtns;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClReMark;
    }
}
