/*
 * Exercises the authority module and the data center against a real database file, in a fresh temp
 * folder for each test. The constructor points FileDirectory.DataFolder there, clears the session
 * user and runs DBHelper.Init; Dispose restores the old folder and deletes the new one. The tests
 * drive the forms through their named controls, and also use the repositories, UserAppService and
 * SessionManager directly. They check first-start seeding, login logging, permissions, user edits,
 * password change, queries by time and the data center's background thread. The folder and session
 * are static, so the assembly attribute turns off parallel test runs.
 */
using DevExpress.XtraEditors;
using SysaLix.Authority;
using SysaLix.Authority.AppService;
using SysaLix.Authority.DBContext;
using SysaLix.Authority.Entity;
using SysaLix.Authority.Forms;
using SysaLix.Authority.Tool;
using SysaLix.EVSLib;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SysaLix.Authority.Tests
{
    using static SysaLix.Tests.Forms;

    /// <summary>
    /// Each test starts the program's database afresh in a temp data folder, as a first start.
    /// </summary>
    public class AuthorityTests : IDisposable
    {
        /// <summary>
        /// Named with a fresh GUID, so each test gets its own database.
        /// </summary>
        private readonly string _dataFolder;
        /// <summary>
        /// The field initializer runs before the constructor body changes the folder, so this holds
        /// the previous value for Dispose to restore.
        /// </summary>
        private readonly string _oldDataFolder = FileDirectory.DataFolder;

        public AuthorityTests()
        {
            _dataFolder = Path.Combine(Path.GetTempPath(), "authority-tests-" + Guid.NewGuid().ToString("N"));
            FileDirectory.DataFolder = _dataFolder;
            // Clears any session left by an earlier test before the database is set up.
            SessionManager.User = null;
            DBHelper.Init();
        }

        public void Dispose()
        {
            SessionManager.User = null;
            FileDirectory.DataFolder = _oldDataFolder;
            // Any exception from deleting is swallowed, so cleanup never fails a test.
            try { Directory.Delete(_dataFolder, true); } catch { }
        }

        /// <summary>
        /// The forms write their result text into the lblMessage label, and the tests compare that
        /// text.
        /// </summary>
        private static string Message(Control form) => Find<LabelControl>(form, "lblMessage").Text;

        /// <summary>
        /// Fills the login form's fields and clicks OK. Success is judged by whether the form set
        /// DialogResult.OK, and the using block disposes the form either way.
        /// </summary>
        private static bool Login(string username, string password)
        {
            using (var form = new FrmLogin())
            {
                form.Show();
                Find<TextEdit>(form, "txtUsername").Text = username;
                Find<TextEdit>(form, "txtPassword").Text = password;
                Find<SimpleButton>(form, "btnOk").PerformClick();
                return form.DialogResult == DialogResult.OK;
            }
        }

        [Fact]
        public void FirstStartCreatesTheDatabaseWithTheAdminAndTheRoles()
        {
            // Init created the database file inside the temp folder.
            Assert.True(File.Exists(Path.Combine(_dataFolder, "SysaLix.db")));
            var users = new UserRepository().GetList();
            var admin = Assert.Single(users);
            Assert.Equal("admin", admin.Username);
            // The seeded admin row holds "admin" as both username and password.
            Assert.Equal("admin", admin.Password);
            Assert.Equal(RoleManager.Instance.ROLE_ADMIN, admin.RoleCode);

            var roles = new RoleRepository().GetList();
            Assert.Equal(new[] { "admin", "engineer" }, roles.Select(x => x.Code).OrderBy(x => x).ToArray());
            // Each role's PermissionCodes is AuthorityHelper's list joined with commas, in the
            // same order.
            Assert.Equal(string.Join(",", AuthorityHelper.GetAdminPermissionCodes()), roles.Single(x => x.Code == "admin").PermissionCodes);
            Assert.Equal(string.Join(",", AuthorityHelper.GetEngineerPermissionCodes()), roles.Single(x => x.Code == "engineer").PermissionCodes);

            // A second start (the folder opened again) keeps the rows and adds none.
            FileDirectory.DataFolder = _oldDataFolder;
            // Switching the folder away and back acts as reopening it. Init must then find the
            // existing rows and add none.
            FileDirectory.DataFolder = _dataFolder;
            DBHelper.Init();
            Assert.Single(new UserRepository().GetList());
            Assert.Equal(2, new RoleRepository().GetList().Count);
        }

        [Fact]
        public void LoginWithTheRightPasswordOnlyAndLogoutAreLogged()
        {
            using (var form = new FrmLogin())
            {
                form.Show();
                Find<TextEdit>(form, "txtUsername").Text = "admin";
                Find<TextEdit>(form, "txtPassword").Text = "wrong";
                Find<SimpleButton>(form, "btnOk").PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Null(SessionManager.User);
                // The failed attempt leaves the form open with its error text in the message
                // label.
                Assert.Equal("用户名或密码错误", Message(form));
            }
            Assert.False(Login("nobody", "admin"));
            Assert.False(Login("admin", ""));
            // Failed logins write no operation log, so the log is still empty here.
            Assert.Empty(new OperationLogRepository().GetList());

            Assert.True(Login("admin", "admin"));
            Assert.Equal("admin", SessionManager.User.Username);
            SessionManager.LogoutUser();
            Assert.Null(SessionManager.User);

            var logs = new OperationLogRepository().GetList().OrderBy(x => x.Id).ToList();
            // Ordered by Id, the only entries are the one successful login and then the logout,
            // both for admin.
            Assert.Equal(new[] { OperationType.登录, OperationType.退出 }, logs.Select(x => x.Type).ToArray());
            Assert.All(logs, x => Assert.Equal("admin", x.Username));
        }

        [Fact]
        public void CheckPermissionFollowsTheRole()
        {
            // With no user signed in, CheckPermission returns code 1.
            Assert.Equal(1, SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code);

            Assert.True(Login("admin", "admin"));
            foreach (string code in AuthorityHelper.GetAdminPermissionCodes())
            {
                // The result converts to bool, and for the admin every admin permission is true.
                Assert.True((bool)SessionManager.CheckPermission(code));
            }

            var service = new UserAppService();
            // Save returns code 0 on success.
            Assert.Equal(0, service.Save(new User { Username = "eng", Name = "工程师一", Password = "e1", RoleCode = "engineer" }).Code);
            SessionManager.LogoutUser();
            Assert.True(Login("eng", "e1"));
            // For the engineer both edit permissions give code 0, while User_Management converts
            // to false.
            Assert.Equal(0, SessionManager.CheckPermission(AuthorityHelper.Project_Edit).Code);
            Assert.Equal(0, SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code);
            Assert.False((bool)SessionManager.CheckPermission(AuthorityHelper.User_Management));
            // User.ToString gives the display Name, not the Username.
            Assert.Equal("工程师一", SessionManager.User.ToString());
        }

        [Fact]
        public void UsersAreAddedEditedAndDeletedThroughTheAppService()
        {
            var service = new UserAppService();
            // Load(0) returns a new User to fill in rather than a stored row.
            User user = service.Load(0).Data;
            user.Username = "op1";
            user.Name = "操作员";
            user.Password = "p1";
            user.RoleCode = "engineer";
            Assert.Equal(0, service.Save(user).Code);
            // Save gives the new row its Id on insert.
            Assert.True(user.Id > 0);
            // A second user with an existing Username is refused with -1.
            Assert.Equal(-1, service.Save(new User { Username = "op1", Password = "x" }).Code);

            User loaded = service.Load(user.Id).Data;
            Assert.Equal("操作员", loaded.Name);
            loaded.Name = "操作员二";
            loaded.Password = "p2";
            Assert.Equal(0, service.Save(loaded).Code);
            // The update stores the new password and sets ModifyTime.
            Assert.Equal("p2", new UserRepository().GetById(user.Id).Password);
            Assert.NotNull(new UserRepository().GetById(user.Id).ModifyTime);
            loaded.Username = "admin";
            // An update that renames to another user's Username is refused with -1 too.
            Assert.Equal(-1, service.Save(loaded).Code);

            Assert.True(service.Delete(user.Id));
            Assert.Null(new UserRepository().GetById(user.Id));
            // Deleting an id that no longer exists returns false, and only the seeded admin
            // remains.
            Assert.False(service.Delete(user.Id));
            Assert.Single(new UserRepository().GetList());
        }

        [Fact]
        public void TheUserManagementFormAddsEditsAndDeletesAUser()
        {
            Assert.True(Login("admin", "admin"));
            using (var form = new FrmUserManagement())
            {
                form.Show();
                // Processes pending window messages so the form has finished starting before its
                // controls are used.
                Application.DoEvents();
                Find<SimpleButton>(form, "btnAdd").PerformClick();
                Find<TextEdit>(form, "txtUsername").Text = "eng2";
                Find<TextEdit>(form, "txtName").Text = "工程师二";
                Find<TextEdit>(form, "txtPassword").Text = "pw";
                var role = Find<ComboBoxEdit>(form, "cmbRole");
                // EditValue is set to one of the combo's own Role items, picked by Code.
                role.EditValue = role.Properties.Items.Cast<Role>().Single(x => x.Code == "engineer");
                Find<SimpleButton>(form, "btnSave").PerformClick();
                Assert.Equal("新增成功！", Message(form));
                User added = new UserRepository().GetList().Single(x => x.Username == "eng2");
                Assert.Equal("engineer", added.RoleCode);

                Find<TextEdit>(form, "txtName").Text = "工程师甲";
                Find<SimpleButton>(form, "btnSave").PerformClick();
                Assert.Equal("修改成功！", Message(form));
                Assert.Equal("工程师甲", new UserRepository().GetById(added.Id).Name);

                // Clicks Delete, answers the confirmation box with Yes and returns the texts
                // shown. Exactly one box appears.
                var texts = AnswerMessageBoxes(() => Find<SimpleButton>(form, "btnDelete").PerformClick(), DialogResult.Yes);
                Assert.Single(texts);
                Assert.Equal("删除成功！", Message(form));
                Assert.Null(new UserRepository().GetById(added.Id));

                // The signed-in user cannot delete himself.
                Find<SimpleButton>(form, "btnDelete").PerformClick();
                Assert.Equal("不能删除当前登录的用户", Message(form));
                // After the refused delete, the admin is still the only user.
                Assert.Single(new UserRepository().GetList());
            }
        }

        [Fact]
        public void ThePasswordIsChangedWithTheOldOne()
        {
            Assert.True(Login("admin", "admin"));
            using (var form = new FrmChangePasswordWithSkin())
            {
                form.Show();
                Find<TextBox>(form, "txtOldPassword").Text = "bad";
                Find<TextBox>(form, "txtNewPassword").Text = "new1";
                Find<TextBox>(form, "txtConfirmPassword").Text = "new1";
                // The wrong old password shows a single box with the error text, answered with OK.
                var texts = AnswerMessageBoxes(() => Find<SimpleButton>(form, "btnOk").PerformClick(), DialogResult.OK);
                Assert.Equal(new[] { "旧密码输入错误" }, texts);

                Find<TextBox>(form, "txtOldPassword").Text = "admin";
                texts = AnswerMessageBoxes(() => Find<SimpleButton>(form, "btnOk").PerformClick(), DialogResult.OK);
                Assert.Equal(new[] { "密码修改成功" }, texts);
            }
            SessionManager.LogoutUser();
            // After logout, the old password no longer signs in and the new one does.
            Assert.False(Login("admin", "admin"));
            Assert.True(Login("admin", "new1"));
        }

        [Fact]
        public void RecordsAreWrittenAndReadBackByTime()
        {
            Assert.True(Login("admin", "admin"));
            // Thirty days back falls outside the forms' first listing, which shows only the newer
            // rows. It falls inside the 60-day and ±1-minute ranges queried later.
            var old = DateTime.Now.AddDays(-30);
            new RuntimeErrorRecordRepository().Insert(new RuntimeErrorRecord { Username = "admin", Project = "P", ErrorTime = old, Type = 0, Remark = "old" });
            // SaveRuntimeError stores the type, sequence, distance, user, project and lot as a
            // RuntimeErrorRecord. The form shows the record's TypeDescription for that type.
            DBHelper.SaveRuntimeError(new RuntimeError { Type = RuntimeErrorType.GetWorkpieceTakeTooMuchTime, Sequence = 42, Distance = 1.5f, Remark = "slow" }, SessionManager.User.ToString(), "P", "LOT1");
            new DetectionInfoRepository().Insert(new DetectionInfo { Username = "admin", StartTime = old, StopTime = old.AddHours(1), Project = "P", Total = 10, NgCount = 5 });
            // StopDetection stores the run. Its YieldRate is read back as (100 - 10) / 100 = 0.9.
            DBHelper.StopDetection(new DetectionInfo { Username = "admin", StartTime = DateTime.Now.AddMinutes(-5), StopTime = DateTime.Now, Project = "P", LotNo = "LOT1", Total = 100, NgCount = 10, Distance = 2.5f });
            new OperationLogRepository().Insert(new OperationLog { Username = "admin", Name = "管理员", OperationTime = old, Type = OperationType.删除工具, Project = "P", Content = "T1" });

            using (var form = new FrmRuntimeErrorRecord())
            {
                form.Show();
                Application.DoEvents();
                var list = (List<RuntimeErrorRecord>)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
                var record = Assert.Single(list);
                Assert.Equal("slow", record.Remark);
                Assert.Equal(42, record.Sequence);
                Assert.Equal(1.5f, record.Distance);
                Assert.Equal("LOT1", record.LotNo);
                Assert.Equal("切图耗时过长", record.TypeDescription);

                Find<DateTimePicker>(form, "dtpFrom").Value = DateTime.Now.AddDays(-60);
                Find<SimpleButton>(form, "btnQuery").PerformClick();
                list = (List<RuntimeErrorRecord>)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
                // Widened to 60 days, the query lists the newer record before the older one.
                Assert.Equal(new[] { "slow", "old" }, list.Select(x => x.Remark).ToArray());
            }
            using (var form = new FrmDetectionInfo())
            {
                form.Show();
                Application.DoEvents();
                var info = Assert.Single((List<DetectionInfo>)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource);
                Assert.Equal(100, info.Total);
                Assert.Equal(0.9f, info.YieldRate, 3);
                Assert.Equal("LOT1", info.LotNo);
            }
            using (var form = new FrmOperationLog())
            {
                form.Show();
                Application.DoEvents();
                var logs = (List<OperationLog>)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
                // The first listing holds only today's login. Narrowing the range to one minute
                // either side of old finds only the older entry.
                Assert.Equal(new[] { OperationType.登录 }, logs.Select(x => x.Type).ToArray());
                Find<DateTimePicker>(form, "dtpFrom").Value = old.AddMinutes(-1);
                Find<DateTimePicker>(form, "dtpTo").Value = old.AddMinutes(1);
                Find<SimpleButton>(form, "btnQuery").PerformClick();
                logs = (List<OperationLog>)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
                Assert.Equal("T1", Assert.Single(logs).Content);
            }
        }

        /// <summary>
        /// A run's inspection record opened (records past ExpireDays purged first), kept up
        /// to date and closed; file records queued, written and marked synced by the work thread.
        /// </summary>
        [Fact]
        public void TheDataCenterKeepsRunAndFileRecords()
        {
            // Device settings are loaded before the DataCenter is used. The two 100-day-old rows
            // inserted next are gone once StartInspection has run.
            SysaLix.GeneralDieCuttingInspectionSystem.Setting.SettingManager.LoadDeviceSetting();
            var inspections = new InspectionRecordRepository();
            var files = new FileRecordRepository();
            Assert.True(inspections.Insert(new InspectionRecord { Project = "old", CreateTime = DateTime.Now.AddDays(-100) }));
            Assert.True(files.Insert(new List<FileRecord> { new FileRecord { FileName = "old.csv", FilePath = "old.csv", CreateTime = DateTime.Now.AddDays(-100) } }));
            // A one-second interval lets the work thread refresh the open record often enough for
            // the waits below.
            var center = new DataCenter { UpdateStopTimeIntervalBySecond = 1 };
            var run = new InspectionRecord { StartTime = DateTime.Now, Project = "P", InitSequence = "1" };
            // StartInspection returns the Id it gave the run and puts the device into Running.
            Assert.Equal(run.Id, center.StartInspection(run));
            Assert.Equal(DeviceManager.DeviceState.Running, DeviceManager.Instance.State);
            Assert.Equal(run.Id, Assert.Single(inspections.GetList()).Id);
            Assert.Empty(files.GetList());

            // These records are only queued; they reach the database once Start runs the work
            // thread.
            center.SaveFileRecord("1", "a.bmp", Path.Combine("d", "1-NGImages", "a.bmp"), "D", 3, FileType.Image);
            center.SaveFileRecord("1", "r.bmp", Path.Combine("d", "1-RawImages", "CCD0-SubImage-BPC", "r.bmp"), "D", 3, FileType.Image);
            // The thread copies these statistics into the open record, and the wait below watches
            // for TotalCount 5.
            MainDetectMgr.YieldStatistics = new EVSCore.Project.Statistics { Total = 5, NgCount = 2 };
            center.Start();
            try
            {
                var end = DateTime.Now.AddSeconds(20);
                while ((files.GetList().Count < 2 || inspections.GetById(run.Id).TotalCount != 5) && DateTime.Now < end) System.Threading.Thread.Sleep(100);
                Assert.Equal(2, inspections.GetById(run.Id).NgCount);
                var written = center.GetUnsyncFileRecords(10);
                Assert.Equal(2, written.Count);
                // The types come from the paths: the "1-NGImages" folder gives NgImage, and
                // "1-RawImages/CCD0-SubImage-BPC" gives RawImageWorkpiece.
                Assert.Equal(ResultImageType.NgImage, written.Single(x => x.FileName == "a.bmp").ResultImageType);
                Assert.Equal(ImageType.RawImageWorkpiece, written.Single(x => x.FileName == "r.bmp").ImageType);
                Assert.Equal(DataCenterUploader.Instance.MachineId, written[0].MachineId);

                var uploaded = written[0];
                Assert.False(center.IsFileUploaded(uploaded.Id));
                uploaded.SyncFinished = true;
                // A record with SyncFinished set, placed in FileRecords2Update under its FilePath,
                // is written by the thread and then reads as uploaded.
                center.FileRecords2Update[uploaded.FilePath] = uploaded;
                end = DateTime.Now.AddSeconds(20);
                while (!center.IsFileUploaded(uploaded.Id) && DateTime.Now < end) System.Threading.Thread.Sleep(100);
                // One of the two file records is still unsynced.
                Assert.Single(center.GetUnsyncFileRecords(10));

                // Closed at stop: the final counts stay, the loop leaves the record alone.
                run.StopNormally = true;
                run.TotalCount = 9;
                Assert.True(center.StopInspection(run));
                Assert.Equal(DeviceManager.DeviceState.StandBy, DeviceManager.Instance.State);
                // Waits 1.5 seconds, longer than the one-second interval, so a pass of the loop
                // has run. TotalCount stays 9 rather than going back to 5.
                System.Threading.Thread.Sleep(1500);
                Assert.Equal(9, inspections.GetById(run.Id).TotalCount);
                // The stopped run is returned as unsynced until FinishSyncingInspectionRecord
                // marks it.
                Assert.Equal(run.Id, center.GetUnsyncInspectionRecord().Id);
                Assert.True(center.FinishSyncingInspectionRecord(run));
                Assert.Null(center.GetUnsyncInspectionRecord());
            }
            finally
            {
                // Stopping in finally ends the work thread even when an assertion fails.
                center.Stop();
            }
        }
    }
}
