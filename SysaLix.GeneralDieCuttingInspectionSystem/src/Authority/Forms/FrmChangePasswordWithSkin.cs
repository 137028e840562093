/*
 * Lets the logged-in user change their own password. The OK handler trims the three fields, checks
 * them against the session user and then saves the new password through a repository the form
 * owns. The form disposes that repository when it closes.
 */
using DevExpress.XtraEditors;
using SysaLix.Authority.AppService;
using SysaLix.Authority.Entity;
using System;
using System.Windows.Forms;

namespace SysaLix.Authority.Forms
{
    public partial class FrmChangePasswordWithSkin : XtraForm
    {
        /// <summary>
        /// Owned by this form and disposed in FrmChangePassword_FormClosed, so it must not be used
        /// after the form has closed.
        /// </summary>
        private UserRepository _userRepository = new UserRepository();
        public FrmChangePasswordWithSkin()
        {
            InitializeComponent();
        }

        #region 事件

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Inputs are trimmed, so " abc " is compared and stored as "abc".
            string oldPassword = txtOldPassword.Text.Trim();
            string newPassword = txtNewPassword.Text.Trim();
            string confirmPassword = txtConfirmPassword.Text.Trim();

            User user = SessionManager.User;
            if (user == null)
            {
                MessageBox.Show("没有登录的用户");
                return;
            }

            if (string.IsNullOrWhiteSpace(oldPassword))
            {
                MessageBox.Show("请输入旧密码");
                txtOldPassword.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(newPassword))
            {
                MessageBox.Show("请输入新密码");
                txtNewPassword.Focus();
                return;
            }

            // Runs after the blank check on the new password, so an empty confirmation can never
            // pass.
            if (newPassword != confirmPassword)
            {
                MessageBox.Show("新密码和确认密码不一致");
                txtNewPassword.Focus();
                txtNewPassword.SelectAll();
                return;
            }

            if (user.Password != oldPassword)
            {
                MessageBox.Show("旧密码输入错误");
                txtOldPassword.Focus();
                txtOldPassword.SelectAll();
                return;
            }

            // Changes the session user object itself, so the in-memory session holds the new
            // password as well as the database. The user is recorded as their own modifier.
            user.Password = newPassword;
            user.ModifyTime = DateTime.Now;
            user.ModifyUser = user.Id;


            _userRepository.Update(user);

            MessageBox.Show("密码修改成功");
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }
        private void FrmChangePassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            _userRepository.Dispose();
        }
        #endregion
    }
}
