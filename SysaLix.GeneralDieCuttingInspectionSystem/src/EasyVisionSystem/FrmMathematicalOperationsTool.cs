/*
 * Edits a math-operation algorithm tool through a dialog built entirely in code. The user types an
 * arithmetic expression, inserting operand references taken from the outputs of the other tools in
 * the same image-process flow, plus operator buttons, and sets lower and upper judgement limits.
 * Insert replaces the expression's current selection with text. Only BtnOK_Click writes back to
 * the tool: it checks the name and expression, stores name, script and limits, then sets the
 * tool's dependencies from the IDs the script references.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.Dtos;
using SysaLix.EVSCore.AlgorithmTools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 数学运算工具编辑：运算数取自同一流程其他算法工具的输出（T工具号.输出代码.Value），与运算符组成表达式；结果的判定上下限也在此设定。
    /// 编辑直接作用于传入的工具（调用方传入副本），确定后由调用方保存。
    /// </summary>
    public class FrmMathematicalOperationsTool : XtraForm
    {
        private readonly IAlgorithmTool _tool;
        private readonly IMathematicalOperationTool _mathTool;
        private readonly TextEdit txtName;
        private readonly TextEdit txtLowerLimit;
        private readonly TextEdit txtHighLimit;
        private readonly ListBoxControl lstOperands;
        private readonly MemoEdit memoScript;
        private readonly SimpleButton btnOK;
        private readonly SimpleButton btnCancel;

        public FrmMathematicalOperationsTool(IAlgorithmTool tool)
        {
            _tool = tool;
            // Both fields point to the same object; the cast throws if the tool is not a
            // math-operation tool.
            _mathTool = (IMathematicalOperationTool)tool;

            Text = $"数学运算 - T{tool.Id}";
            Size = new Size(760, 480);
            StartPosition = FormStartPosition.CenterScreen;

            var lblName = new LabelControl { Text = "名称", Location = new Point(12, 15), AutoSize = true };
            txtName = new TextEdit { Name = "txtName", Location = new Point(60, 12), Width = 300, Text = tool.Name };
            // The limits that judge the tool's result.
            var judged = tool.OutputProperties.Values.FirstOrDefault(x => x.Property != null && x.Property.IsJudgeCondition);
            var lblLimits = new LabelControl { Text = "下限 / 上限", Location = new Point(380, 15), AutoSize = true };
            // The limits are shown with the invariant culture so BtnOK_Click parses them back the
            // same way; a missing judged output or a null limit shows as empty text.
            txtLowerLimit = new TextEdit { Name = "txtLowerLimit", Location = new Point(470, 12), Width = 100, Text = Convert.ToString(judged?.LowerLimit, CultureInfo.InvariantCulture) };
            txtHighLimit = new TextEdit { Name = "txtHighLimit", Location = new Point(580, 12), Width = 100, Text = Convert.ToString(judged?.HighLimit, CultureInfo.InvariantCulture) };
            var pnlTop = new Panel { Dock = DockStyle.Top, Height = 42 };
            pnlTop.Controls.AddRange(new Control[] { lblName, txtName, lblLimits, txtLowerLimit, txtHighLimit });

            lstOperands = new ListBoxControl { Name = "lstOperands", Dock = DockStyle.Fill, DisplayMember = "Name", ValueMember = "Value" };
            var btnInsert = new SimpleButton { Name = "btnInsert", Text = "插入运算数 >>", Dock = DockStyle.Bottom, Height = 28 };
            var grpOperands = new GroupBox { Text = "运算数（其他算法工具的输出）", Dock = DockStyle.Left, Width = 330 };
            grpOperands.Controls.Add(lstOperands);
            grpOperands.Controls.Add(btnInsert);

            memoScript = new MemoEdit { Name = "memoScript", Dock = DockStyle.Fill, Text = _mathTool.Script ?? "" };
            var pnlOperators = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            foreach (var op in new[] { "+", "-", "*", "/", "(", ")" })
            {
                var btnOperator = new SimpleButton { Name = "btnOperator" + op, Text = op, Width = 40 };
                // Each button inserts its own operator padded with spaces, because the foreach
                // variable is captured fresh on every pass.
                btnOperator.Click += (s, e) => Insert($" {op} ");
                pnlOperators.Controls.Add(btnOperator);
            }
            var grpScript = new GroupBox { Text = "运算", Dock = DockStyle.Fill };
            grpScript.Controls.Add(memoScript);
            grpScript.Controls.Add(pnlOperators);

            btnOK = new SimpleButton { Name = "btnOK", Text = "确定", Width = 80 };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "取消", Width = 80, DialogResult = DialogResult.Cancel };
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            // Docking runs from the last-added control to the first: the button bar takes the
            // bottom, then the top panel, then the operand group on the left, and the expression
            // group fills what remains.
            Controls.Add(grpScript);
            Controls.Add(grpOperands);
            Controls.Add(pnlTop);
            Controls.Add(pnlButtons);
            CancelButton = btnCancel;

            btnInsert.Click += (s, e) => InsertOperand();
            lstOperands.DoubleClick += (s, e) => InsertOperand();
            btnOK.Click += BtnOK_Click;
            // Nothing has been written to the tool at this point, so cancelling leaves it
            // unchanged.
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            // Each entry shows "T{id} {name} - {property name}", and its value is the reference
            // inserted into the expression. For example, output code Area of tool 3 gives
            // "T3.Area.Value". Outputs without a Property are skipped.
            lstOperands.DataSource = OtherTools()
                .SelectMany(x => x.OutputProperties.Values.Where(o => o.Property != null)
                    .Select(o => new NameValueDto<string>($"T{x.Id} {x.Name} - {o.Property.Name}", $"T{x.Id}.{o.Property.Code}.Value")))
                .ToList();
        }

        /// <summary>
        /// The other tools of the tool's flow, in display order.
        /// </summary>
        private IEnumerable<IAlgorithmTool> OtherTools()
        {
            // With no current project or no flow for this CCD index the sequence is empty, so the
            // list is blank and no dependencies can be set.
            var flow = UiInteractionMgr.CurrentProject?.GetImageProcessFlow(_tool.CcdIndex);
            return (flow?.AlgorithmTools.Values ?? Enumerable.Empty<IAlgorithmTool>()).Where(x => x.Id != _tool.Id)
                .OrderBy(x => x.DisplaySequence).ThenBy(x => x.Id);
        }

        private void InsertOperand()
        {
            // SelectedValue comes from the "Value" member; with no selection nothing is inserted.
            if (lstOperands.SelectedValue is string operand)
            {
                Insert(operand);
            }
        }

        /// <summary>
        /// Puts the text at the caret of the expression.
        /// </summary>
        private void Insert(string text)
        {
            // Example: text "a+b" with "+" selected (start 1, length 1) and " - " inserted gives
            // "a - b", with the caret at 4, right after the insert.
            int at = memoScript.SelectionStart;
            memoScript.Text = memoScript.Text.Remove(at, memoScript.SelectionLength).Insert(at, text);
            memoScript.SelectionStart = at + text.Length;
            // Focus returns the caret to the expression after an operand or operator button was
            // clicked.
            memoScript.Focus();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                XtraMessageBox.Show("请输入算法名称", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(memoScript.Text))
            {
                XtraMessageBox.Show("请输入运算表达式", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _tool.Name = txtName.Text.Trim();
            _mathTool.Script = memoScript.Text.Trim();
            // The form showed only the first judged output's limits, but both entered values are
            // written to every judge-condition output.
            foreach (var output in _tool.OutputProperties.Values.Where(x => x.Property != null && x.Property.IsJudgeCondition))
            {
                // An empty limit is no limit.
                output.LowerLimit = double.TryParse(txtLowerLimit.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double lower) ? (object)lower : null;
                // Text that is not an invariant-culture number, such as "1,5" or "abc", also
                // becomes null, just as empty text does.
                output.HighLimit = double.TryParse(txtHighLimit.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double high) ? (object)high : null;
            }
            // The tools the expression reads are the ones it depends on.
            var ids = _mathTool.GetDependAlgorithmToolIDs();
            // IDs that match no other tool in this flow, including the tool's own ID, get no
            // dependency entry.
            _tool.SetAlgorithmToolsToDependOn(OtherTools().Where(x => ids.Contains(x.Id)).ToList());
            // The caller checks for OK before saving the edited tool.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
