/*
 * Base for the small modal dialogs here. A subclass creates its controls and then calls Build once
 * with its body. Build sizes the window, docks the body and adds a right-aligned button bar:
 * Cancel, or Close when read-only, is the Escape button, and OK runs the subclass's Accept before
 * setting DialogResult. Fail shows an exception's message and returns false, so Accept can end
 * with a condition or Fail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper
{
    /// <summary>
    /// The plain modal dialog the value and input forms share: a body filling it, OK (when
    /// editable) and Cancel below. OK closes only when Accept agrees.
    /// </summary>
    internal class SimpleDialog : Form
    {
        protected void Build(Control body, bool editable, int width = 320, int height = 80)
        {
            // The extra 36 pixels hold the button bar; e.g. 420 by 240 gives a 420 by 276 client
            // area.
            ClientSize = new Size(width, height + 36);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            body.Dock = DockStyle.Fill;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Name = "btnCancel", Text = editable ? "取消" : "关闭", DialogResult = DialogResult.Cancel };
            bar.Controls.Add(cancel);
            CancelButton = cancel;
            if (editable)
            {
                var ok = new Button { Name = "btnOK", Text = "确定" };
                ok.Click += (s, e) => { if (Accept()) DialogResult = DialogResult.OK; };
                bar.Controls.Add(ok);
            }
            // The body goes in first, so the bar, added later, is docked first and the filled body
            // takes the space above it.
            Controls.Add(body);
            Controls.Add(bar);
        }

        protected virtual bool Accept() => true;

        /// <summary>Label and field pairs, one a row.</summary>
        protected static TableLayoutPanel Fields(params (string label, Control field)[] rows)
        {
            var table = new TableLayoutPanel { ColumnCount = 2, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var row in rows)
            {
                row.field.Dock = DockStyle.Fill;
                table.Controls.Add(new Label { Text = row.label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(row.field);
            }
            return table;
        }

        protected static bool Fail(Exception ex)
        {
            MessageBox.Show(ex.Message);
            return false;
        }
    }
}
