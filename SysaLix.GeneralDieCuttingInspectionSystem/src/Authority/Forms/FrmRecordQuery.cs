/*
 * Base form for record lists over a time span. QueryRecords passes the two picker values to the
 * overridable Query and binds whatever that returns to a read-only grid. It runs when the form
 * loads and again on each 查询 click. The base Query returns null, which leaves the grid empty.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.Authority.Forms
{
    /// <summary>
    /// Records of a time span in a grid: from the start of the day a week ago to now at first;
    /// 查询 lists those of the span chosen. Each record form gives the query.
    /// </summary>
    public partial class FrmRecordQuery : XtraForm
    {
        public FrmRecordQuery()
        {
            InitializeComponent();
            dtpTo.Value = DateTime.Now;
            // From is midnight seven days back and To is the current moment. The query is hooked
            // to Load rather than run here, so subclass constructors finish before Query is
            // called.
            dtpFrom.Value = DateTime.Today.AddDays(-7);
            Load += (s, e) => QueryRecords();
        }

        /// <summary>
        /// The records from (inclusive) to (inclusive), newest first.
        /// </summary>
        protected virtual object Query(DateTime from, DateTime to) => null;

        protected void QueryRecords()
        {
            gridControl.DataSource = Query(dtpFrom.Value, dtpTo.Value);
            gridView.BestFitColumns();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryRecords();
        }

        private void InitializeComponent()
        {
            this.lblFrom = new LabelControl();
            this.lblTo = new LabelControl();
            this.dtpFrom = new DateTimePicker();
            this.dtpTo = new DateTimePicker();
            this.btnQuery = new SimpleButton();
            this.panelTop = new PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            this.lblFrom.Location = new Point(12, 14);
            this.lblFrom.Text = "开始时间";
            this.dtpFrom.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpFrom.Format = DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new Point(80, 10);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(170, 24);
            this.lblTo.Location = new Point(270, 14);
            this.lblTo.Text = "结束时间";
            this.dtpTo.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpTo.Format = DateTimePickerFormat.Custom;
            this.dtpTo.Location = new Point(338, 10);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(170, 24);
            this.btnQuery.Location = new Point(528, 8);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(80, 28);
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.panelTop.Controls.Add(this.lblFrom);
            this.panelTop.Controls.Add(this.dtpFrom);
            this.panelTop.Controls.Add(this.lblTo);
            this.panelTop.Controls.Add(this.dtpTo);
            this.panelTop.Controls.Add(this.btnQuery);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(900, 44);
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ReadOnly = true;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            this.ClientSize = new Size(900, 520);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelTop);
            this.Name = "FrmRecordQuery";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private LabelControl lblFrom;
        private LabelControl lblTo;
        protected DateTimePicker dtpFrom;
        protected DateTimePicker dtpTo;
        private SimpleButton btnQuery;
        private PanelControl panelTop;
        protected DevExpress.XtraGrid.GridControl gridControl;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView;
    }
}
