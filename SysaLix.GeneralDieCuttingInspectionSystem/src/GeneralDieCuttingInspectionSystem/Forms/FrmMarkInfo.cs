using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    /// <summary>
    /// The mark (ink) state after an NG disposal that needs the operator: shown on top until the
    /// continue input or the green button. The main window hides it from the IO thread, so that
    /// goes to the form's own thread.
    /// </summary>
    public class FrmMarkInfo : XtraForm
    {
        private readonly LabelControl lblMessage;

        public FrmMarkInfo()
        {
            Text = "打点状态";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 110);
            lblMessage = new LabelControl { Name = "lblMessage", AutoSize = false, Location = new Point(12, 14), Size = new Size(396, 84), ForeColor = Color.Red, Font = new Font(Font.FontFamily, 14F, FontStyle.Bold), Text = "NG物料剥料/打点结果异常，请人工检查后按继续按钮" };
            Controls.Add(lblMessage);
            // The handle is made on the thread that creates the form, so that BeginInvoke can reach it.
            CreateHandle();
        }

        protected override void SetVisibleCore(bool value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SetVisibleCore(value)));
                return;
            }
            base.SetVisibleCore(value);
        }

        /// <summary>
        /// The main window keeps this one form: closing only hides it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
