using System;
using System.Windows.Forms;
using SysaLix.CAD;

namespace CadExample
{
    /// <summary>
    /// A window filled by a DrawControl showing a new drawing: pan with the right button, zoom
    /// with the wheel.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "SysaLix.CAD", ClientSize = new System.Drawing.Size(900, 600) };
            var draw = new DrawControl { Dock = DockStyle.Fill };
            form.Controls.Add(draw);
            form.Load += (s, e) => draw.NewCadImage();
            // Mono sends the wheel to the focused control, Windows to the one under the cursor:
            // the view takes the focus when the pointer enters it.
            Control view = draw.Controls[0];
            view.MouseEnter += (s, e) => view.Focus();
            Application.Run(form);
        }
    }
}
