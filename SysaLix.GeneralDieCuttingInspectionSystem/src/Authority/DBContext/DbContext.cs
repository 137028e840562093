using SqlSugar;
using SysaLix.Authority.Entity;
using SysaLix.EVSLib;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using System;
using System.Collections.Generic;
using System.IO;

namespace SysaLix.Authority.DBContext
{
    /// <summary>
    /// The program's database: the SQLite file SysaLix.db in the data folder
    /// (FileDirectory.DataFolder). A missing file is made at first use with every table, the
    /// roles admin and engineer and the one administrator account admin (password admin).
    /// </summary>
    public static class DbContext
    {
        public const string DbFileName = "SysaLix.db";
        public const string AdminUsername = "admin";
        public const string AdminPassword = "admin";

        private static readonly object _lock = new object();
        private static SqlSugarClient _db;
        private static string _dbFile;

        public static string DbFile => Path.Combine(FileDirectory.DataFolder, DbFileName);

        /// <summary>
        /// The client of the data folder's database, opened again when the data folder changes.
        /// </summary>
        public static SqlSugarClient Db
        {
            get
            {
                lock (_lock)
                {
                    string file = DbFile;
                    if (_db == null || _dbFile != file)
                    {
                        _db = Open(file);
                        _dbFile = file;
                        Roles = new List<Role>();
                    }
                    return _db;
                }
            }
        }

        /// <summary>
        /// The roles as last loaded by ReloadRoles; SessionManager.CheckPermission reads them.
        /// </summary>
        public static List<Role> Roles { get; private set; } = new List<Role>();

        public static void ReloadRoles()
        {
            Roles = Db.Queryable<Role>().ToList();
        }

        private static SqlSugarClient Open(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            bool firstStart = !File.Exists(file);
            var db = new SqlSugarClient(new ConnectionConfig
            {
                ConnectionString = "Data Source=" + file + ";Version=3;Default Timeout=30",
                DbType = SqlSugar.DbType.Sqlite,
                IsAutoCloseConnection = true
            });
            db.CodeFirst.InitTables(typeof(User), typeof(Role), typeof(OperationLog), typeof(DetectionInfo),
                typeof(RuntimeErrorRecord), typeof(InspectionRecord), typeof(FileRecord));
            if (firstStart)
            {
                // The roles get their permission codes from DBHelper.InitRolePermissionCodes.
                db.Insertable(new List<Role>
                {
                    new Role { Code = RoleManager.Instance.ROLE_ADMIN, Name = "管理员", PermissionCodes = string.Empty },
                    new Role { Code = RoleManager.Instance.ROLE_ENGINEER, Name = "工程师", PermissionCodes = string.Empty }
                }).ExecuteCommand();
                db.Insertable(new User
                {
                    Username = AdminUsername,
                    Name = "管理员",
                    Password = AdminPassword,
                    RoleCode = RoleManager.Instance.ROLE_ADMIN,
                    CreateTime = DateTime.Now
                }).ExecuteCommand();
            }
            return db;
        }
    }
}
