/*
 * Persistence helper for the authority and inspection modules. Init fills in missing default role
 * permissions and assigns the login and logout delegates on SessionManager. The other methods
 * write detection results, runtime faults and algorithm-tool operation logs. Every call shares
 * static repositories created once by the field initializers and kept for the life of the process.
 * The tool-logging methods read SessionManager.User and ProjectManager.CurrentProject, so they
 * need a logged-in user and an open project.
 */
using SysaLix.Authority.AppService;
using SysaLix.Authority.DBContext;
using System;
using System.Linq;
using SysaLix.Common;
using SysaLix.Authority.Entity;
using System.Collections.Generic;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.EVSLib.Settings;

namespace SysaLix.Authority.Tool
{
    public static class DBHelper
    {
        private static RoleRepository _roleRepository = new RoleRepository();
        private static OperationLogRepository _operationLogRepository = new OperationLogRepository();
        private static DetectionInfoRepository _detectionInfoRepository = new DetectionInfoRepository();
        private static RuntimeErrorRecordRepository _runtimeErrorRecordRepository = new RuntimeErrorRecordRepository();


        public static void Init()
        {
             // Permissions are filled before the login delegate is assigned, so roles reloaded at
             // login already carry their codes.
             InitRolePermissionCodes();

            SessionManager.LoginAction = (username, password) =>
            {
                // Matches username and password exactly, and the result replaces any previous
                // session user. When nothing matches the result is null, which gives Code 1 below.
                SessionManager.User = DbContext.Db.Queryable<User>().First(x => x.Username == username && x.Password == password);

                if (SessionManager.User != null)
                {
                    _operationLogRepository.Insert(new OperationLog() { Username = SessionManager.User.Username, Name = SessionManager.User.Name, OperationTime = DateTime.Now, Type = OperationType.登录 });

                    // Runs only after a successful login, after the login entry has been written.
                    DbContext.ReloadRoles();
                }

                // Code 0 means success and 1 means no matching user.
                return new ActionResult { Code = SessionManager.User == null ? 1 : 0 };
            };

            SessionManager.LogoutAction = () =>
            {
                // Logging out with no user writes no log entry and still reports success.
                if (SessionManager.User == null) return new ActionResult { Code = 0 };

                // Written before the user is cleared, because the entry reads the user's Username
                // and Name.
                _operationLogRepository.Insert(new OperationLog() { Username = SessionManager.User.Username, Name = SessionManager.User.Name, OperationTime = DateTime.Now, Type = OperationType.退出 });

                SessionManager.User = null;

                return new ActionResult { Code = 0 };
            };
        }

        public static void InitRolePermissionCodes()
        {
            // A null list leaves both roles null, so nothing is written.
            List<Role> roles = _roleRepository.GetList();

            Role roleAdmin = roles?.FirstOrDefault(x => x.Code == RoleManager.Instance.ROLE_ADMIN);
            Role roleEngineer = roles?.FirstOrDefault(x => x.Code == RoleManager.Instance.ROLE_ENGINEER);

            // Only blank PermissionCodes are filled, so codes already set are kept and later calls
            // change nothing.
            if (roleAdmin != null && string.IsNullOrWhiteSpace(roleAdmin.PermissionCodes))
            {
                roleAdmin.BuildPermissions(AuthorityHelper.GetAdminPermissionCodes());
                _roleRepository.Update(roleAdmin);
            }
            if (roleEngineer != null && string.IsNullOrWhiteSpace(roleEngineer.PermissionCodes))
            {
                roleEngineer.BuildPermissions(AuthorityHelper.GetEngineerPermissionCodes());
                _roleRepository.Update(roleEngineer);
            }
        }

        /// <summary>
        /// 检测结束，保存检测信息
        /// </summary>
        /// <param name="detectionInfo">检测信息实体</param>
        public static void StopDetection(DetectionInfo detectionInfo)
        {
            _detectionInfoRepository.Insert(detectionInfo);
        }

        /// <summary>
        /// 保存设备故障运行信息的
        /// </summary>
        /// <param name="error"></param>
        public static void SaveRuntimeError(RuntimeError error, string username, string projectName, string lotNo)
        {
            // Serializes concurrent callers around the shared runtime-error repository.
            lock (_lock4RuntimeErrorRecord)
            {
                RuntimeErrorRecord runtimeErrorRecord = new RuntimeErrorRecord();
                runtimeErrorRecord.Username = username;
                runtimeErrorRecord.Project = projectName;
                runtimeErrorRecord.LotNo = lotNo;
                runtimeErrorRecord.ErrorTime = DateTime.Now;
                // The fault type is stored as its integer enum value.
                runtimeErrorRecord.Type = (int)error.Type;
                runtimeErrorRecord.Sequence = error.Sequence;
                runtimeErrorRecord.Distance = error.Distance;
                runtimeErrorRecord.Remark = error.Remark;
                _runtimeErrorRecordRepository.Insert(runtimeErrorRecord);
            }
        }

        /// <summary>
        /// 增加工具
        /// </summary>
        /// <param name="algorithmTool"></param>
        public static void AddAlgorithmTool(IAlgorithmTool algorithmTool)
        {
            // Content is "T" plus the tool Id, so Id 5 gives "T5". The edit and delete entries use
            // the same layout.
            _operationLogRepository.Insert(new OperationLog()
            {
                Username = SessionManager.User.Username,
                Name = SessionManager.User.Name,
                OperationTime = DateTime.Now,
                Type = OperationType.增加工具,
                Project = ProjectManager.CurrentProject.Name,
                Content = "T" + algorithmTool.Id
            });
        }

        /// <summary>
        /// 编辑工具
        /// </summary>
        /// <param name="algorithmTool"></param>
        public static void EditAlgorithmTool(IAlgorithmTool algorithmTool)
        {
            _operationLogRepository.Insert(new OperationLog()
            {
                Username = SessionManager.User.Username,
                Name = SessionManager.User.Name,
                OperationTime = DateTime.Now,
                Type = OperationType.编辑工具,
                Project = ProjectManager.CurrentProject.Name,
                Content = "T" + algorithmTool.Id
            });
        }
        /// <summary>
        /// 删除工具
        /// </summary>
        /// <param name="algorithmTool"></param>

        public static void DeleteAlgorithmTool(IAlgorithmTool algorithmTool)
        {
            _operationLogRepository.Insert(new OperationLog()
            {
                Username = SessionManager.User.Username,
                Name = SessionManager.User.Name,
                OperationTime = DateTime.Now,
                Type = OperationType.删除工具,
                Project = ProjectManager.CurrentProject.Name,
                Content = "T" + algorithmTool.Id
            });
        }

        /// <summary>
        /// Static initializers run before the class is first used, so this lock is ready even
        /// though it is declared last.
        /// </summary>
        static readonly object _lock4RuntimeErrorRecord = new object();
    }
}
