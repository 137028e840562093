/*
 * Holds a role with its permissions as one comma-joined string, which BuildPermissions writes and
 * HasPermission reads.
 */
using SqlSugar;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.Authority.Entity
{
    /// <summary>
    /// 角色。PermissionCodes holds its permission codes separated by commas.
    /// </summary>
    public class Role
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string PermissionCodes { get; set; }

        public void BuildPermissions(List<string> codes)
        {
            PermissionCodes = string.Join(",", codes);
        }

        public bool HasPermission(string code)
        {
            // Each item must match exactly after splitting, and spaces are not trimmed, so "a, b"
            // holds " b" but not "b". A null or blank string grants nothing.
            return !string.IsNullOrWhiteSpace(PermissionCodes) && PermissionCodes.Split(',').Contains(code);
        }

        public override string ToString() => string.IsNullOrWhiteSpace(Name) ? Code : Name;
    }
}
