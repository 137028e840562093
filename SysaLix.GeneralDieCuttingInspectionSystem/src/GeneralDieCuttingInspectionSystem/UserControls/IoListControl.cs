/*
 * Shows a set of I/O ports in a grid and keeps it in step with device state. The constructor sorts
 * the given IoMonitor items by Port into a BindingList that backs the grid, then subscribes to
 * input and output state-change notifications. Each handler acts only when the first item's
 * IsOutput matches its kind, then posts the new value for every item's port to the UI thread
 * through BeginInvoke. Cell formatting turns the status column into a green or white block, and a
 * click in the button column asks DeviceManager to flip that port's output.
 */
using SysaLix.EVSCore.Notification;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    public partial class IoListControl : UserControl
    {
        /// <summary>
        /// The grid's data source, so a grid row index is also an index into this list.
        /// </summary>
        private readonly BindingList<IoMonitor> _bindingList;
        /// <summary>
        /// Both Subcribe calls in the constructor write their responses here through ref.
        /// </summary>
        private List<EventSubscribeResponse> _eventSubcribes = new List<EventSubscribeResponse>();
        private System.Threading.CancellationTokenSource _cancellationTokenSource;

        public IoListControl(List<IoMonitor> list)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // The first item's IsOutput decides for the whole list whether the operate column
            // shows; with an empty list the column keeps its designer setting.
            if (list.Count > 0)
            {
                ClBtns.Visible = list[0].IsOutput;
            }
            _bindingList = new BindingList<IoMonitor>(list.OrderBy(x => x.Port).ToList());
            dataGridView1.DataSource = _bindingList;
            EventNotificationCenter.Subcribe<InputStateChanged>(OnInputStateChangedHandler, ref _eventSubcribes, true);
            EventNotificationCenter.Subcribe<OutputStateChanged>(OnOutputStateChangedHandler, ref _eventSubcribes, true);
        }

        /// <summary>
        /// 输出口状态改变事件处理
        /// </summary>
        private void OnOutputStateChangedHandler(OutputStateChanged obj)
        {
            try
            {
                if (_bindingList.Count == 0) return;
                // An empty list or an input list ignores output changes; the input handler makes
                // the same check with the flag reversed.
                if (!_bindingList[0].IsOutput) return;
                Parallel.ForEach(_bindingList, x =>
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        // NewValue is indexed by port number, so a port 5 item takes NewValue[5];
                        // every item's Port must be a valid index into it.
                        x.Value = obj.NewValue[x.Port];
                    }));
                });
                dataGridView1.Invalidate();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 输入口状态改变事件处理
        /// </summary>
        private void OnInputStateChangedHandler(InputStateChanged obj)
        {
            try
            {
                if (_bindingList.Count == 0) return;
                if (_bindingList[0].IsOutput) return;
                Parallel.ForEach(_bindingList, x =>
                {

                    this.BeginInvoke(new Action(() =>
                    {
                        x.Value = obj.NewValue[x.Port];
                    }));
                });
                dataGridView1.Invalidate();
            }
            catch (Exception) { }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        /// <summary>
        /// 格式化单元格样式
        /// </summary>
        /// <param name="e">DataGridViewCellFormattingEventArgs</param>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Index 1 is ClIsOn, the status column bound to Value.
            if (e.ColumnIndex == 1)
            {
                // A value of "True" gives a green cell and "False" a white one; fore and back
                // colours match, so no text shows.
                bool value = bool.Parse(e.Value.ToString());
                if (value)
                {
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style = new DataGridViewCellStyle { BackColor = System.Drawing.Color.Green, ForeColor = System.Drawing.Color.Green };
                }
                else
                {
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style = new DataGridViewCellStyle { BackColor = System.Drawing.Color.White, ForeColor = System.Drawing.Color.White };
                }
            }
        }

        /// <summary>
        /// 点击单元格事件
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex == ClBtns.Index)
            {
                IoMonitor item = _bindingList[e.RowIndex];
                if (item.IsOutput)
                {
                    // Sends the inverse of the shown value, so a port showing true is set to
                    // false; the row itself is not changed here.
                    DeviceManager.Instance.SetOutput(item.Port, !item.Value);
                }
            }

        }

    }

}
