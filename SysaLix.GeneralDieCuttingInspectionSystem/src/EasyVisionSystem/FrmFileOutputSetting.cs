using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore.Project;
using SysaLix.EVSCore.ScriptLua;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.Settings;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 检测结果输出设置：CSV 文件的输出列，整个工件的 OK/NG 等级输出到的 IO 端口；保存为当前项目的输出设置
    /// </summary>
    public partial class FrmFileOutputSetting : XtraForm
    {
        /// <summary>
        /// CSV 输出列
        /// </summary>
        private BindingList<FileOutputSettingItem> _fileItems;

        /// <summary>
        /// IO 输出设置（其中工件结果一项在此编辑，其余项保持不变）
        /// </summary>
        private IOOutputSetting _ioSetting;

        public FrmFileOutputSetting()
        {
            InitializeComponent();
            InitFormData();
        }

        /// <summary>
        /// 项目的输出设置 → 界面
        /// </summary>
        private void InitFormData()
        {
            var project = UiInteractionMgr.CurrentProject;
            var fileSetting = project.LoadSetting<FileOutputSetting>(ProjectSettingType.FileOutput, false) ?? new FileOutputSetting();
            chkExecuteOutput.Checked = fileSetting.ExecuteOutput;
            _fileItems = new BindingList<FileOutputSettingItem>(fileSetting.SettingItems.OrderBy(x => x.Sequence).ToList());

            // The values a column can take: the output nodes of the script-variable tree (the piece's
            // Sequence, NG, counts, and each CCD's and tool's outputs), and the ones already saved.
            // The tree is brought up to the project's tools first, so a tool added since the project
            // was loaded is offered too.
            ProjectManager.InitLuaVariable();
            var names = EVSDataMgr.GetSubLuaNodes(EVSDataMgr.RootNodeId, null, true).Where(x => x.IsOutputProperty).OrderBy(x => x.Sort).Select(x => x.Id)
                .Concat(_fileItems.Select(x => x.PropertyName).Where(x => !string.IsNullOrEmpty(x))).Distinct().ToArray();
            cmbPropertyName.Items.AddRange(names);
            gridFileOutput.DataSource = _fileItems;

            _ioSetting = project.LoadSetting<IOOutputSetting>(ProjectSettingType.IOOutputSetting, false) ?? new IOOutputSetting();
            var ioItem = _ioSetting.SettingItems.FirstOrDefault(x => x.Mode == OutputTriggerMode.All);
            ioOkSetting.SetSetting(ioItem?.PortItems.Where(x => x.Is4Ok).ToList() ?? new System.Collections.Generic.List<IOOutputSettingPortItem>());
            ioNgSetting.SetSetting(ioItem?.PortItems.Where(x => !x.Is4Ok).ToList() ?? new System.Collections.Generic.List<IOOutputSettingPortItem>());
        }

        /// <summary>
        /// 添加一列：尚未输出的第一个数据
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            var names = cmbPropertyName.Items.Cast<string>().ToArray();
            var name = names.FirstOrDefault(x => _fileItems.All(item => item.PropertyName != x)) ?? names.FirstOrDefault();
            _fileItems.Add(new FileOutputSettingItem { Title = name, PropertyName = name, ExecuteOutput = true });
        }

        /// <summary>
        /// 删除选中的列
        /// </summary>
        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            int index = gridViewFileOutput.GetFocusedDataSourceRowIndex();
            if (index >= 0 && index < _fileItems.Count)
            {
                _fileItems.RemoveAt(index);
            }
        }

        /// <summary>
        /// 保存：界面 → 项目的文件输出与 IO 输出设置
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            gridViewFileOutput.CloseEditor();
            if (!ioOkSetting.DataValid() || !ioNgSetting.DataValid())
            {
                XtraMessageBox.Show("IO输出的等级和端口不能重复", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var fileSetting = new FileOutputSetting { ExecuteOutput = chkExecuteOutput.Checked };
            for (int i = 0; i < _fileItems.Count; i++)
            {
                _fileItems[i].Sequence = i + 1;
                fileSetting.SettingItems.Add(_fileItems[i]);
            }

            // The piece's result (Mode All) replaces its earlier item; items of single tools stay.
            _ioSetting.SettingItems.RemoveAll(x => x.Mode == OutputTriggerMode.All);
            var portItems = ioOkSetting.GetSetting().Concat(ioNgSetting.GetSetting()).ToList();
            if (portItems.Count > 0)
            {
                _ioSetting.SettingItems.Add(new IOOutputSettingItem { Mode = OutputTriggerMode.All, PortItems = portItems });
            }

            var project = UiInteractionMgr.CurrentProject;
            project.SaveSetting(ProjectSettingType.FileOutput, fileSetting);
            project.SaveSetting(ProjectSettingType.IOOutputSetting, _ioSetting);
            DialogResult = DialogResult.OK;
        }
    }
}
