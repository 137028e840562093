/*
 * Login dialog that checks the username, then passes both fields to SessionManager.LoginAction. It
 * closes with OK only when the result code is 0 and a session user has been set. Any other result
 * keeps the dialog open, shows the returned message or a default one, and selects the password for
 * retyping.
 */
using DevExpress.XtraEditors;
using SysaLix.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.Authority.Forms
{
    /// <summary>
    /// 登录: signs in through SessionManager.LoginAction (set by DBHelper.Init); DialogResult OK
    /// once signed in.
    /// </summary>
    public partial class FrmLogin : XtraForm
    {
        public FrmLogin()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The username is trimmed, but the password is passed exactly as typed.
            string username = txtUsername.Text.Trim();
            string password = txtPassword.Text;
            if (string.IsNullOrWhiteSpace(username))
            {
                lblMessage.Text = "请输入用户名";
                txtUsername.Focus();
                return;
            }

            // When no login action is set, the result is built as code -1, so the dialog shows
            // that message instead of failing.
            ActionResult result = SessionManager.LoginAction == null
                ? new ActionResult { Code = -1, Message = "登录服务未初始化" }
                : SessionManager.LoginAction(username, password);
            // Both checks are needed: a zero code alone does not close the dialog if no session
            // user was stored. Setting DialogResult closes the modal dialog.
            if (result.Code == 0 && SessionManager.User != null)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            lblMessage.Text = string.IsNullOrEmpty(result.Message) ? "用户名或密码错误" : result.Message;
            txtPassword.Focus();
            txtPassword.SelectAll();
        }

        private void InitializeComponent()
        {
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.txtUsername = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblUsername.Location = new Point(40, 34);
            this.lblUsername.Text = "用户名";
            this.txtUsername.Location = new Point(110, 30);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(160, 24);
            this.txtUsername.TabIndex = 0;
            this.lblPassword.Location = new Point(40, 74);
            this.lblPassword.Text = "密码";
            this.txtPassword.Location = new Point(110, 70);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(160, 24);
            this.txtPassword.TabIndex = 1;
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(40, 108);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(240, 20);
            this.lblMessage.Text = "";
            this.btnOk.Location = new Point(60, 140);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(80, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "登录";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(170, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 190);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblUsername;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.TextEdit txtUsername;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
