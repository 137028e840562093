/*
 * Offers a two-button choice between viewing and editing a picture. Each button sets Edit and
 * closes with DialogResult.OK, so callers read Edit only after OK; closing the window any other
 * way leaves Edit false.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    /// <summary>Asks whether a picture is to be viewed or edited.</summary>
    internal class FormShowOrEdit : Form
    {
        public FormShowOrEdit()
        {
            Text = "图片";
            ClientSize = new Size(220, 50);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (var (name, text, edit) in new[] { ("btnShow", "查看", false), ("btnEdit", "编辑", true) })
            {
                var button = new Button { Name = name, Text = text, Width = 96 };
                // Each lambda captures its own loop tuple's edit value, so the two buttons report
                // different choices.
                button.Click += (s, e) => { Edit = edit; DialogResult = DialogResult.OK; };
                bar.Controls.Add(button);
            }
            Controls.Add(bar);
        }

        public bool Edit { get; private set; }
    }
}
