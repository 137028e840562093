/*
 * User maintenance form. A read-only grid lists every user by id, and the user held in _current
 * fills the edit fields below it. 新增 shows a blank user from the service. 保存 checks the fields,
 * copies them onto the user reloaded by id and saves it. 删除 asks for confirmation before removing
 * the user. After a save or delete, the list is reloaded and focus returns to the saved user or to
 * the first row. The roles are read only once, in the constructor.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using SysaLix.Authority.AppService;
using SysaLix.Authority.Entity;
using SysaLix.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.Authority.Forms
{
    /// <summary>
    /// 用户管理: the users in a grid; the focused one (or a new one after 新增) is edited below
    /// and saved through UserAppService, or deleted after a confirmation.
    /// </summary>
    public partial class FrmUserManagement : XtraForm
    {
        /// <summary>
        /// Writes go through the service; the repositories only read the user and role lists.
        /// </summary>
        private readonly IUserAppService _userAppService = new UserAppService();
        private readonly UserRepository _userRepository = new UserRepository();
        private readonly RoleRepository _roleRepository = new RoleRepository();
        private List<User> _users = new List<User>();
        /// <summary>
        /// _current is the user shown in the fields. It is null when the list is empty, and an Id
        /// of 0 marks a user not yet saved.
        /// </summary>
        private User _current;

        public FrmUserManagement()
        {
            InitializeComponent();
            // The Role objects themselves are the combo items; they display through Role.ToString,
            // and ShowUser finds them again by Code.
            foreach (Role role in _roleRepository.GetList())
            {
                cmbRole.Properties.Items.Add(role);
            }
            LoadUsers(0);
        }

        /// <summary>
        /// Lists the users again and focuses the one with the id (the first without it).
        /// </summary>
        private void LoadUsers(int focusedId)
        {
            _users = _userRepository.GetList().OrderBy(x => x.Id).ToList();
            gridControl.DataSource = _users;
            // FindIndex gives -1 for an absent id, including 0 after a delete, and Max turns that
            // into the first row.
            int index = Math.Max(0, _users.FindIndex(x => x.Id == focusedId));
            gridView.FocusedRowHandle = index;
            // The fields are filled directly here, not only through the focus event.
            ShowUser(_users.Count > 0 ? _users[index] : null);
        }

        private void ShowUser(User user)
        {
            _current = user;
            txtUsername.Text = user?.Username ?? string.Empty;
            txtName.Text = user?.Name ?? string.Empty;
            txtPassword.Text = user?.Password ?? string.Empty;
            // An unknown or null role code leaves the combo empty, which blocks saving until a
            // role is picked.
            cmbRole.EditValue = cmbRole.Properties.Items.Cast<Role>().FirstOrDefault(x => x.Code == user?.RoleCode);
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (gridView.GetFocusedRow() is User user)
            {
                ShowUser(user);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The blank user is shown but not added to the grid, so focusing another row discards
            // it.
            ActionResult<User> result = _userAppService.Load(0);
            ShowUser(result.Data);
            lblMessage.Text = "新增用户";
            txtUsername.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With an empty list, saving behaves like 新增 followed by 保存.
            if (_current == null)
            {
                _current = _userAppService.Load(0).Data;
            }
            if (string.IsNullOrWhiteSpace(txtUsername.Text))
            {
                lblMessage.Text = "请输入用户名";
                return;
            }
            if (string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                lblMessage.Text = "请输入密码";
                return;
            }
            if (!(cmbRole.EditValue is Role role))
            {
                lblMessage.Text = "请选择角色";
                return;
            }

            // An existing user is reloaded so that fields not on this form keep their stored
            // values; if the reload yields null, the shown object is saved instead.
            User user = _current.Id == 0 ? _current : _userAppService.Load(_current.Id).Data ?? _current;
            user.Username = txtUsername.Text.Trim();
            user.Name = txtName.Text.Trim();
            // The password is trimmed here.
            user.Password = txtPassword.Text.Trim();
            user.RoleCode = role.Code;
            ActionResult result = _userAppService.Save(user);
            lblMessage.Text = result.Message;
            // On failure the list is not reloaded, so the entries stay in the fields next to the
            // message.
            if (result.Code != 0)
            {
                return;
            }
            // When the signed-in user edits their own record, the session object is replaced so
            // that it reflects the saved values at once.
            if (SessionManager.User != null && SessionManager.User.Id == user.Id)
            {
                SessionManager.User = user;
            }
            // If the saved id is not in the reloaded list, for example still 0, focus falls back
            // to the first row.
            LoadUsers(user.Id);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // There is nothing to delete for an empty list or an unsaved new user.
            if (_current == null || _current.Id == 0)
            {
                return;
            }
            // The signed-in user cannot delete their own account.
            if (SessionManager.User != null && SessionManager.User.Id == _current.Id)
            {
                lblMessage.Text = "不能删除当前登录的用户";
                return;
            }
            if (XtraMessageBox.Show("确定要删除用户" + _current.Username + "吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            lblMessage.Text = _userAppService.Delete(_current.Id) ? "删除成功！" : "删除失败！";
            // The list is reloaded whatever the outcome, and the first row is focused.
            LoadUsers(0);
        }

        /// <summary>
        /// Columns are bound by property name and cannot be edited. The role column shows the
        /// stored code, and the password has no column.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUsername = new GridColumn();
            this.colName = new GridColumn();
            this.colRoleCode = new GridColumn();
            this.colCreateTime = new GridColumn();
            this.lblUsername = new LabelControl();
            this.lblName = new LabelControl();
            this.lblPassword = new LabelControl();
            this.lblRole = new LabelControl();
            this.lblMessage = new LabelControl();
            this.txtUsername = new TextEdit();
            this.txtName = new TextEdit();
            this.txtPassword = new TextEdit();
            this.cmbRole = new ComboBoxEdit();
            this.btnAdd = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.btnDelete = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            this.colUsername.Caption = "用户名";
            this.colUsername.FieldName = "Username";
            this.colUsername.VisibleIndex = 0;
            this.colName.Caption = "姓名";
            this.colName.FieldName = "Name";
            this.colName.VisibleIndex = 1;
            this.colRoleCode.Caption = "角色";
            this.colRoleCode.FieldName = "RoleCode";
            this.colRoleCode.VisibleIndex = 2;
            this.colCreateTime.Caption = "创建时间";
            this.colCreateTime.FieldName = "CreateTime";
            this.colCreateTime.VisibleIndex = 3;
            foreach (GridColumn column in new[] { colUsername, colName, colRoleCode, colCreateTime })
            {
                column.OptionsColumn.AllowEdit = false;
            }
            this.gridView.Columns.AddRange(new GridColumn[] { this.colUsername, this.colName, this.colRoleCode, this.colCreateTime });
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridControl.Location = new Point(12, 12);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ReadOnly = true;
            this.gridControl.Size = new Size(560, 240);
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            this.lblUsername.Location = new Point(20, 272);
            this.lblUsername.Text = "用户名";
            this.txtUsername.Location = new Point(80, 268);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(180, 24);
            this.lblName.Location = new Point(300, 272);
            this.lblName.Text = "姓名";
            this.txtName.Location = new Point(360, 268);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(180, 24);
            this.lblPassword.Location = new Point(20, 308);
            this.lblPassword.Text = "密码";
            this.txtPassword.Location = new Point(80, 304);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(180, 24);
            this.lblRole.Location = new Point(300, 308);
            this.lblRole.Text = "角色";
            this.cmbRole.Location = new Point(360, 304);
            this.cmbRole.Name = "cmbRole";
            this.cmbRole.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmbRole.Size = new Size(180, 24);
            this.btnAdd.Location = new Point(80, 344);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(80, 28);
            this.btnAdd.Text = "新增";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnSave.Location = new Point(180, 344);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 28);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnDelete.Location = new Point(280, 344);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(80, 28);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(20, 386);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(540, 20);
            this.lblMessage.Text = "";
            this.ClientSize = new Size(584, 420);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.cmbRole);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUserManagement";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "用户管理";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private GridColumn colUsername;
        private GridColumn colName;
        private GridColumn colRoleCode;
        private GridColumn colCreateTime;
        private LabelControl lblUsername;
        private LabelControl lblName;
        private LabelControl lblPassword;
        private LabelControl lblRole;
        private LabelControl lblMessage;
        private TextEdit txtUsername;
        private TextEdit txtName;
        private TextEdit txtPassword;
        private ComboBoxEdit cmbRole;
        private SimpleButton btnAdd;
        private SimpleButton btnSave;
        private SimpleButton btnDelete;
    }
}
