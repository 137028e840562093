/*
 * A user control that edits one list of output port entries, each a level paired with a port,
 * shown in a grid and bound to the private Setting list. SetSetting refills that list from port
 * items, and GetSetting copies it back out as new items. The add and delete buttons change rows
 * through the binding source. DataValid checks that no level or port appears twice.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem.Dto;
using SysaLix.EVSLib.OutputSetting;

namespace SysaLix.EasyVisionSystem.UserControls
{
    /// <summary>
    /// OK端口或NG端口。
    /// </summary>
    public partial class IOOutputSettingControl : UserControl
    {
        public const string OK = "OK";
        public const string NG = "NG";
        /// <summary>
        /// IO卡支持的最大端口数。
        /// </summary>
        private int _maxPortNumber = 32;

        /// <summary>
        /// OK端口或NG端口？
        /// </summary>
        public string Caption
        {
            get => lblCaption.Text;
            set => lblCaption.Text = value;
        }

        /// <summary>
        /// OK端口设置。
        /// </summary>
        public bool Is4OK
        {
            // Reads the column caption rather than Tag, so the result is true only while the
            // caption is exactly "OK".
            get => colLevel.Caption.Equals(OK);
            set
            {
                colLevel.Tag = value;
                colLevel.Caption = value ? OK : NG;
            }
        }

        public int MaxPortNumber
        {
            get => _maxPortNumber;
            set
            {
                _maxPortNumber = value;
                // This caps only what the grid's port spin editor accepts; btnAdd_Click checks the
                // same limit separately.
                spnEditPort.MaxValue = _maxPortNumber;
            }
        }

        /// <summary>
        /// 配置列表。
        /// </summary>
        private List<IOOutputSettingDto> Setting = new List<IOOutputSettingDto>();

        /// <summary>
        /// 等级列表。
        /// </summary>
        public List<string> LevelStringList
        {
            get => Setting.Select(s => s.LevelString).ToList();
        }

        public IOOutputSettingControl()
        {
            InitializeComponent();
            // The binding source wraps this same list object, so Setting must only be changed in
            // place, never reassigned, or the grid would stop reflecting it.
            DtoBindingSource.DataSource = Setting;
        }

        /// <summary>
        /// 设置IO输出设置。参数为该控件显示的信息。
        /// </summary>
        /// <param name="setting">NG设置或OK设置。</param>
        public void SetSetting(List<IOOutputSettingPortItem> setting)
        {
            Setting.Clear();
            Setting.AddRange(setting.Select(s => new IOOutputSettingDto
            {
                Is4OK = s.Is4Ok,
                Level = s.Level,
                Port = s.Port
            }));
            // The refresh is needed because List<T> sends no change notifications when it is
            // cleared or refilled directly.
            gridView1.RefreshData();
        }

        /// <summary>
        /// 返回配置。
        /// </summary>
        /// <returns>配置。</returns>
        public List<IOOutputSettingPortItem> GetSetting()
        {
            var setting = new List<IOOutputSettingPortItem>();
            setting.AddRange(Setting.Select(s => new IOOutputSettingPortItem()
            {
                Is4Ok = s.Is4OK,
                Level = s.Level,
                Port = s.Port
            }));
            return setting;
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // A new row continues from the last row, not the highest one. An empty list gives
            // level 1, port 1; a last row of level 3, port 5 gives level 4, port 6.
            int index = DtoBindingSource.Count;
            var lastSetting = index > 0
                ? (IOOutputSettingDto)DtoBindingSource.List[index - 1]
                : null;
            int level = lastSetting == null ? 1 : (lastSetting.Level + 1);
            int port = lastSetting == null ? 1 : (lastSetting.Port + 1);
            // With the default limit of 32, a last port of 32 shows the warning and adds no row.
            if (port > MaxPortNumber)
            {
                XtraMessageBox.Show("等级数目不能超过IO端口数目，如有需要请在“设置”界面中修改IO端口数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var newSet = new IOOutputSettingDto
            {
                Is4OK = Is4OK,
                Level = level,
                Port = port
            };
            DtoBindingSource.Add(newSet);
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // This returns a negative index when no row is focused, so nothing is removed.
            int index = gridView1.GetFocusedDataSourceRowIndex();
            if (index >= 0)
            {
                DtoBindingSource.RemoveAt(index);
            }
        }

        /// <summary>
        /// 数据合法性检查。
        /// </summary>
        /// <returns>是否合法。</returns>
        public bool DataValid()
        {
            // Levels 1, 2, 2 give 2 distinct values for 3 rows, so the data is invalid. An empty
            // list passes both checks.
            if (Setting.Select(s => s.Level).Distinct().ToArray().Length < Setting.Count)
            {
                return false;
            }
            if (Setting.Select(s => s.Port).Distinct().ToArray().Length < Setting.Count)
            {
                return false;
            }
            return true;
        }
    }
}
