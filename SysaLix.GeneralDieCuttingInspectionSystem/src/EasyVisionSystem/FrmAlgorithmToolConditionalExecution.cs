/*
 * Edits the execution conditions of algorithm tools in three panes: cameras (flows), the chosen
 * flow's tools, and the chosen tool's execution type with a grid of dependency rows. The
 * constructor copies every tool's condition, including its row items, into _conditions keyed by
 * tool id. Choosing a camera rebinds the tool list, and choosing a tool binds its copy to the
 * radio group and the grid. On OK the copies are cleaned of blank and self references, assigned to
 * the tools and the project's flows are saved; Cancel just closes and drops them.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.Dtos;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib.Project;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 算法工具条件执行：按相机（流程）选择算法工具，设定其执行条件（无条件、全部满足、任一满足），
    /// 条件为同一流程中其他工具的结果为 OK 或 NG。编辑的是副本，确定时写回工具并保存全部流程。
    /// </summary>
    public class FrmAlgorithmToolConditionalExecution : XtraForm
    {
        private readonly ListBoxControl lstCcd;
        private readonly ListBoxControl lstTools;
        private readonly RadioGroup rgExecutionType;
        private readonly DataGridView gridConditions;
        private readonly DataGridViewComboBoxColumn colAlgorithmTool;
        private readonly SimpleButton btnAddCondition;
        private readonly SimpleButton btnDeleteCondition;
        private readonly SimpleButton btnOK;
        private readonly SimpleButton btnCancel;

        /// <summary>
        /// The conditions being edited, a copy per tool id.
        /// </summary>
        private readonly Dictionary<string, AlgorithmToolExecutionCondition> _conditions = new Dictionary<string, AlgorithmToolExecutionCondition>();
        /// <summary>
        /// Flow of the selected camera, or null when none is selected; FlowTools and the cell
        /// formatter read it.
        /// </summary>
        private ImageProcessFlowConfig _flow;
        /// <summary>
        /// The selected tool's copy from _conditions, or null when no tool is selected; the grid is
        /// bound straight to its Conditions list.
        /// </summary>
        private AlgorithmToolExecutionCondition _condition;
        /// <summary>
        /// Set while BindCondition loads a tool, so setting the radio group there is not written
        /// back into the condition being loaded.
        /// </summary>
        private bool _binding;

        public FrmAlgorithmToolConditionalExecution()
        {
            Text = "算法工具条件执行";
            Size = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;

            lstCcd = new ListBoxControl { Name = "lstCcd", Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = "Name", ValueMember = "Value" };
            var grpCcd = new GroupBox { Text = "相机", Dock = DockStyle.Left, Width = 180 };
            grpCcd.Controls.Add(lstCcd);
            lstTools = new ListBoxControl { Name = "lstTools", Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = "Name", ValueMember = "Value" };
            var grpTools = new GroupBox { Text = "算法工具", Dock = DockStyle.Left, Width = 220 };
            grpTools.Controls.Add(lstTools);

            rgExecutionType = new RadioGroup { Name = "rgExecutionType", Dock = DockStyle.Top, Height = 32 };
            // Each radio item's value is the ExecutionType member itself, so EditValue can be
            // matched as an ExecutionType in the change handler.
            foreach (var item in typeof(ExecutionType).ToEnumArrayList())
            {
                rgExecutionType.Properties.Items.Add(new RadioGroupItem((ExecutionType)item.Key, item.Value));
            }
            gridConditions = new DataGridView
            {
                Name = "gridConditions", Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            };
            // The combo column stores the chosen tool's id (Value) in AlgorithmToolId; its list is
            // replaced per selected tool in BindCondition.
            colAlgorithmTool = new DataGridViewComboBoxColumn
            {
                Name = "colAlgorithmTool", HeaderText = "依赖的算法工具", DataPropertyName = nameof(AlgorithmToolDependentItem.AlgorithmToolId),
                DisplayMember = "Name", ValueMember = "Value", FillWeight = 70,
            };
            // Checked means the row is met when the dependency's result is OK, unchecked when it
            // is NG.
            var colExecuteIfOk = new DataGridViewCheckBoxColumn
            {
                Name = "colExecuteIfOk", HeaderText = "结果为OK时执行（否则NG时执行）", DataPropertyName = nameof(AlgorithmToolDependentItem.ExecuteIfOk), FillWeight = 30,
            };
            gridConditions.Columns.AddRange(colAlgorithmTool, colExecuteIfOk);
            btnAddCondition = new SimpleButton { Name = "btnAddCondition", Text = "添加条件", Width = 80 };
            btnDeleteCondition = new SimpleButton { Name = "btnDeleteCondition", Text = "删除条件", Width = 80 };
            var pnlConditionButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            pnlConditionButtons.Controls.AddRange(new Control[] { btnAddCondition, btnDeleteCondition });
            var grpCondition = new GroupBox { Text = "执行条件", Dock = DockStyle.Fill };
            grpCondition.Controls.Add(gridConditions);
            grpCondition.Controls.Add(pnlConditionButtons);
            grpCondition.Controls.Add(rgExecutionType);

            btnOK = new SimpleButton { Name = "btnOK", Text = "确定", Width = 80 };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "取消", Width = 80, DialogResult = DialogResult.Cancel };
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            // Docking runs in reverse order of adding: the bottom buttons take the full width
            // first, then the camera group at the far left, the tool group beside it, and the
            // condition group fills the rest.
            Controls.Add(grpCondition);
            Controls.Add(grpTools);
            Controls.Add(grpCcd);
            Controls.Add(pnlButtons);
            CancelButton = btnCancel;

            // Every tool of every flow gets a copy, and a tool with a null condition starts from a
            // new one. Copying the row items as well keeps grid edits off the tools until OK.
            foreach (var tool in UiInteractionMgr.AllAlgorithmTools)
            {
                var condition = tool.ExecutionCondition ?? new AlgorithmToolExecutionCondition();
                _conditions[tool.Id] = new AlgorithmToolExecutionCondition
                {
                    Type = condition.Type,
                    Conditions = condition.Conditions.Select(x => new AlgorithmToolDependentItem { AlgorithmToolId = x.AlgorithmToolId, ExecuteIfOk = x.ExecuteIfOk }).ToList(),
                };
            }

            lstCcd.SelectedIndexChanged += (s, e) => BindTools();
            lstTools.SelectedIndexChanged += (s, e) => BindCondition();
            rgExecutionType.EditValueChanged += (s, e) =>
            {
                // Only an ExecutionType value is stored; the null set when no tool is selected is
                // ignored.
                if (!_binding && _condition != null && rgExecutionType.EditValue is ExecutionType type)
                {
                    _condition.Type = type;
                }
            };
            // Grid data errors, such as a stored id that is not among the combo column's values,
            // are swallowed instead of thrown.
            gridConditions.DataError += (s, e) => e.ThrowException = false;
            gridConditions.CellFormatting += GridConditions_CellFormatting;
            // Under Mono a tool picked in the drop-down arrives as its shown text ("T102 name"): the id is kept.
            gridConditions.CellValueChanged += (s, e) =>
            {
                // The value is looked up among the combo list's display names and replaced by that
                // tool's id; a value matching no name is left as it is. Example: "T102 name" with
                // a list entry whose Value is "102" becomes "102".
                if (e.ColumnIndex == colAlgorithmTool.Index && e.RowIndex >= 0 && gridConditions.Rows[e.RowIndex].DataBoundItem is AlgorithmToolDependentItem item)
                {
                    item.AlgorithmToolId = (colAlgorithmTool.DataSource as List<NameValueDto<string>>)?.FirstOrDefault(x => x.Name == item.AlgorithmToolId)?.Value ?? item.AlgorithmToolId;
                }
            };
            btnAddCondition.Click += BtnAddCondition_Click;
            btnDeleteCondition.Click += BtnDeleteCondition_Click;
            btnOK.Click += BtnOK_Click;
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            // Items show a one-based label but keep the zero-based flow index as their value,
            // which BindTools passes on; flow index 0 named Top shows as "CCD1 Top".
            lstCcd.DataSource = UiInteractionMgr.GetImageProcessFlows.Select(x => new NameValueDto<int>($"CCD{x.Index + 1} {x.Name}", x.Index)).ToList();
            // Binds the panes for whatever camera the list now selects, leaving them empty and
            // disabled when there is none.
            BindTools();
        }

        /// <summary>
        /// The tools of the selected camera's flow, in display order.
        /// </summary>
        private List<IAlgorithmTool> FlowTools()
        {
            // ThenBy Id fixes the order when display sequences tie, so the tool list, the combo
            // list and the default in BtnAddCondition agree; with no flow the result is empty.
            return (_flow?.AlgorithmTools.Values ?? Enumerable.Empty<IAlgorithmTool>()).OrderBy(x => x.DisplaySequence).ThenBy(x => x.Id).ToList();
        }

        private void BindTools()
        {
            // Without a selected camera there is no flow, so the tool list is emptied and
            // BindCondition disables the condition pane.
            _flow = lstCcd.SelectedValue is int index ? UiInteractionMgr.GetImageProcessFlow(index) : null;
            lstTools.DataSource = FlowTools().Select(x => new NameValueDto<string>($"T{x.Id} {x.Name}", x.Id)).ToList();
            BindCondition();
        }

        /// <summary>
        /// The selected tool's condition; the tools it may depend on are the others of its flow.
        /// </summary>
        private void BindCondition()
        {
            _binding = true;
            var id = lstTools.SelectedValue as string;
            // Without a selected tool, or with an id missing from _conditions, _condition is null
            // and every editor in the pane is disabled below.
            _condition = id != null && _conditions.TryGetValue(id, out var condition) ? condition : null;
            // The selected tool is left out, so it cannot be picked as its own dependency; rows
            // already naming tools outside this list are still labelled by the cell formatter.
            colAlgorithmTool.DataSource = FlowTools().Where(x => x.Id != id).Select(x => new NameValueDto<string>($"T{x.Id} {x.Name}", x.Id)).ToList();
            // The BindingList wraps the copy's own list, so rows added or removed through it
            // change _condition.Conditions directly.
            gridConditions.DataSource = _condition == null ? null : new BindingList<AlgorithmToolDependentItem>(_condition.Conditions);
            rgExecutionType.EditValue = _condition?.Type;
            rgExecutionType.Enabled = gridConditions.Enabled = btnAddCondition.Enabled = btnDeleteCondition.Enabled = _condition != null;
            _binding = false;
        }

        /// <summary>
        /// A new condition on the first other tool, run when it is OK.
        /// </summary>
        private void BtnAddCondition_Click(object sender, EventArgs e)
        {
            // With no other tool in the flow, nothing is added.
            var other = FlowTools().FirstOrDefault(x => x.Id != lstTools.SelectedValue as string);
            if (_condition == null || other == null)
            {
                return;
            }
            ((BindingList<AlgorithmToolDependentItem>)gridConditions.DataSource).Add(new AlgorithmToolDependentItem { AlgorithmToolId = other.Id, ExecuteIfOk = true });
            // Adding a row to a tool set to None switches the radio group to All, and because
            // _binding is false here, its change handler writes All into _condition.
            if (_condition.Type == ExecutionType.None)
            {
                rgExecutionType.EditValue = ExecutionType.All;
            }
        }

        /// <summary>
        /// Shows a dependent tool as "T101 name" rather than its id.
        /// </summary>
        private void GridConditions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only string values in the tool column are replaced; an id not found in the flow is
            // shown as it is, and FormattingApplied keeps the grid from formatting it again.
            if (e.ColumnIndex == colAlgorithmTool.Index && e.Value is string id)
            {
                var tool = _flow?.GetAlgorithmTool(id);
                e.Value = tool == null ? id : $"T{tool.Id} {tool.Name}";
                e.FormattingApplied = true;
            }
        }

        private void BtnDeleteCondition_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selected tool or a current row; removal changes only the
            // copy until OK.
            if (_condition == null || gridConditions.CurrentRow == null)
            {
                return;
            }
            ((BindingList<AlgorithmToolDependentItem>)gridConditions.DataSource).RemoveAt(gridConditions.CurrentRow.Index);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Commits a cell still in edit, so a combo or check box change the user has not left
            // yet is included.
            gridConditions.EndEdit();
            // Loops over every tool, not only the shown flow, so edits made under several cameras
            // are all written before one save.
            foreach (var tool in UiInteractionMgr.AllAlgorithmTools)
            {
                if (!_conditions.TryGetValue(tool.Id, out var condition))
                {
                    continue;
                }
                // Rows with a blank tool id or naming the tool itself are dropped; for example,
                // rows 101, blank and the tool's own id leave only 101.
                condition.Conditions = condition.Conditions.Where(x => !string.IsNullOrWhiteSpace(x.AlgorithmToolId) && x.AlgorithmToolId != tool.Id).ToList();
                // Without any condition left the tool runs unconditionally.
                if (condition.Conditions.Count == 0)
                {
                    condition.Type = ExecutionType.None;
                }
                // The copy itself becomes the tool's condition, so the tool holds the object this
                // dialog edited.
                tool.ExecutionCondition = condition;
            }
            // On a failed save an error box is shown and the dialog stays open, while the
            // conditions assigned above remain on the tools.
            if (!UiInteractionMgr.CurrentProject.SaveProcessFlows())
            {
                XtraMessageBox.Show("保存执行条件失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
