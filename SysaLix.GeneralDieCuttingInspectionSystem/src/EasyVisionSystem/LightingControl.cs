/*
 * Lists one camera shot's light settings in a grid bound to private copies, so the caller's
 * objects are never edited in place. InitFormData fills the copies without raising the change
 * event. Grid edits, adds and removes go through OnLightConfigChanged, which raises
 * LightConfigChangedHandler. The handler is expected to call GetConfigData, which returns fresh
 * copies. Numeric cells are checked before commit, so the rows hold only whole numbers in range.
 */
using DevExpress.XtraEditors;
using SysaLix.EVSCore.Light;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Edits the light channels of one camera shot: one row per channel, with add and remove.
    /// </summary>
    public class LightingControl : XtraUserControl
    {
        private readonly DataGridView gridLights;
        private readonly BindingList<LightSetting> _settings = new BindingList<LightSetting>();
        /// <summary>
        /// True only while InitFormData refills the list, so any change events raised then are
        /// swallowed.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// Raised when the user changes, adds or removes a channel.
        /// </summary>
        public event EventHandler LightConfigChangedHandler;

        public LightingControl()
        {
            gridLights = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window,
            };
            gridLights.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(LightSetting.Channel), HeaderText = "通道" });
            gridLights.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(LightSetting.Brightness), HeaderText = "亮度(0-255)" });
            gridLights.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(LightSetting.Delay), HeaderText = "延时(ms)" });
            gridLights.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(LightSetting.Duration), HeaderText = "持续时间(ms)" });
            gridLights.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = nameof(LightSetting.KeepOnLighting), HeaderText = "常亮" });
            gridLights.DataSource = _settings;
            gridLights.CellValidating += gridLights_CellValidating;
            // Fires after a cell value is committed to the bound LightSetting.
            gridLights.CellValueChanged += (s, e) => OnLightConfigChanged();
            // A check box commits at once, not when the cell is left.
            gridLights.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (gridLights.CurrentCell is DataGridViewCheckBoxCell)
                {
                    // Committing here makes CellValueChanged fire on the click itself, so toggling
                    // the checkbox is reported at once.
                    gridLights.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            // Handling the event keeps the grid from showing its own dialog for a value that
            // cannot be converted.
            gridLights.DataError += (s, e) => e.ThrowException = false;

            var btnAdd = new SimpleButton { Text = "添加通道", Size = new Size(80, 26), Location = new Point(4, 4) };
            var btnRemove = new SimpleButton { Text = "删除通道", Size = new Size(80, 26), Location = new Point(90, 4) };
            btnAdd.Click += btnAdd_Click;
            btnRemove.Click += btnRemove_Click;
            var pnlButtons = new Panel { Dock = DockStyle.Top, Height = 34 };
            pnlButtons.Controls.AddRange(new Control[] { btnAdd, btnRemove });

            // The Fill grid is added before the Top button panel, so the panel takes its strip
            // first and the grid fills the rest.
            Controls.Add(gridLights);
            Controls.Add(pnlButtons);
            Size = new Size(420, 200);
        }

        /// <summary>
        /// Shows copies of the settings; raises no change event.
        /// </summary>
        public void InitFormData(LightSetting[] settings)
        {
            _loading = true;
            try
            {
                // Clearing first means a second call replaces the rows instead of adding to them.
                _settings.Clear();
                foreach (var setting in settings ?? new LightSetting[0])
                {
                    // Copies keep grid edits away from the caller's array until GetConfigData is
                    // called.
                    _settings.Add(Copy(setting));
                }
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>
        /// The edited settings (as committed to the rows), as new objects.
        /// </summary>
        public LightSetting[] GetConfigData()
        {
            // No EndEdit here: the change event's handler calls this, and committing again would
            // raise the event again.
            return _settings.Select(Copy).ToArray();
        }

        /// <summary>
        /// Only these five properties are copied. Any other LightSetting state is not carried into
        /// the grid or back out.
        /// </summary>
        private static LightSetting Copy(LightSetting x) => new LightSetting
        {
            Channel = x.Channel,
            Brightness = x.Brightness,
            Delay = x.Delay,
            Duration = x.Duration,
            KeepOnLighting = x.KeepOnLighting,
        };

        private void OnLightConfigChanged()
        {
            if (!_loading)
            {
                LightConfigChangedHandler?.Invoke(this, EventArgs.Empty);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new row takes the next channel after the highest one.
            int channel = _settings.Count == 0 ? 0 : _settings.Max(x => x.Channel) + 1;
            // Example: channels 0 and 3 give a new channel 4, and gaps are not refilled. An empty
            // list starts at channel 0.
            _settings.Add(new LightSetting { Channel = channel, Brightness = 255 });
            // Adding to the list does not pass through CellValueChanged, so the change is reported
            // here.
            OnLightConfigChanged();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Does nothing when no valid row is selected.
            if (gridLights.CurrentRow == null || gridLights.CurrentRow.Index < 0 || gridLights.CurrentRow.Index >= _settings.Count)
            {
                return;
            }
            _settings.RemoveAt(gridLights.CurrentRow.Index);
            // As with adding, removing a row raises no cell event, so the change is reported here.
            OnLightConfigChanged();
        }

        /// <summary>
        /// Numbers only; brightness 0-255, the others not negative.
        /// </summary>
        private void gridLights_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Checkbox cells need no check, since they can only hold true or false.
            if (gridLights.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                return;
            }
            // Brightness is capped at 255. Channel, delay and duration are capped only by
            // int.MaxValue.
            int max = gridLights.Columns[e.ColumnIndex].DataPropertyName == nameof(LightSetting.Brightness) ? 255 : int.MaxValue;
            // Examples for brightness: "128" passes, while "300", "-1", "12.5" and an empty cell
            // all fail.
            bool valid = int.TryParse(Convert.ToString(e.FormattedValue), out int value) && value >= 0 && value <= max;
            gridLights.Rows[e.RowIndex].ErrorText = valid ? string.Empty : $"请输入 0 - {max} 的整数";
            // Cancelling keeps the focus in the cell until the value is valid. A valid value
            // clears the row's error mark.
            e.Cancel = !valid;
        }
    }
}
