using DevExpress.XtraEditors;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    /// <summary>
    /// The warning of the NG disposal (WarningInfo): its message and tip, kept on top while the
    /// main window shows it. When the piece needs the operator's hand (NeedManuallyConfirmed),
    /// 已处理 confirms its Point so the disposal goes on. The disposal thread sets and shows it,
    /// so both go to the form's own thread.
    /// </summary>
    public class FrmWarningInfo : XtraForm
    {
        private readonly LabelControl lblMessage;
        private readonly LabelControl lblTip;
        private readonly SimpleButton btnConfirm;
        private WarningInfo _warningInfo;

        public FrmWarningInfo()
        {
            Text = "警告";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 170);
            lblMessage = new LabelControl { Name = "lblMessage", AutoSize = false, Location = new Point(12, 14), Size = new Size(396, 60), ForeColor = Color.Red, Font = new Font(Font.FontFamily, 15F, FontStyle.Bold) };
            lblTip = new LabelControl { Name = "lblTip", AutoSize = false, Location = new Point(12, 80), Size = new Size(396, 36), Font = new Font(Font.FontFamily, 12F) };
            btnConfirm = new SimpleButton { Name = "btnConfirm", Text = "已处理", Location = new Point(320, 128), Size = new Size(88, 30), Visible = false };
            Controls.AddRange(new Control[] { lblMessage, lblTip, btnConfirm });
            btnConfirm.Click += btnConfirm_Click;
            // The handle is made on the thread that creates the form, so that BeginInvoke can reach it.
            CreateHandle();
        }

        public void SetMessage(WarningInfo warningInfo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SetMessage(warningInfo)));
                return;
            }
            _warningInfo = warningInfo;
            lblMessage.Text = warningInfo.Message;
            lblTip.Text = warningInfo.Tip;
            btnConfirm.Visible = warningInfo.NeedManuallyConfirmed && warningInfo.Point != null;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            _warningInfo.Point.IsManuallyConfirmed = true;
            Hide();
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
