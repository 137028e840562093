using SqlSugar;
using System;

namespace SysaLix.Authority.Entity
{
    /// <summary>
    /// 用户。RoleCode names its Role; the password is kept and compared as entered.
    /// </summary>
    public class User
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string RoleCode { get; set; }
        public DateTime CreateTime { get; set; }
        public int CreateUser { get; set; }
        [SugarColumn(IsNullable = true)]
        public DateTime? ModifyTime { get; set; }
        public int ModifyUser { get; set; }

        /// <summary>
        /// The name shown and written into records: Name, or Username without one.
        /// </summary>
        public override string ToString() => string.IsNullOrWhiteSpace(Name) ? Username : Name;
    }
}
