using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    /// <summary>
    /// Why the detection paused by itself (count reached, yield below its limit, end of the
    /// material), kept on top until the green button goes on. Set from the machine's threads, so
    /// it goes to the form's own thread.
    /// </summary>
    public class FrmDetectionAutoPauseInfo : XtraForm
    {
        private readonly LabelControl lblMessage;
        private readonly LabelControl lblTip;

        public FrmDetectionAutoPauseInfo()
        {
            Text = "检测自动暂停";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 130);
            lblMessage = new LabelControl { Name = "lblMessage", AutoSize = false, Location = new Point(12, 14), Size = new Size(396, 64), ForeColor = Color.OrangeRed, Font = new Font(Font.FontFamily, 14F, FontStyle.Bold) };
            lblTip = new LabelControl { Name = "lblTip", AutoSize = false, Location = new Point(12, 88), Size = new Size(396, 30), Text = "处理后按绿色按钮继续检测", Font = new Font(Font.FontFamily, 11F) };
            Controls.AddRange(new Control[] { lblMessage, lblTip });
            // The handle is made on the thread that creates the form, so that BeginInvoke can reach it.
            CreateHandle();
        }

        public void SetMessage(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SetMessage(message)));
                return;
            }
            lblMessage.Text = message;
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
