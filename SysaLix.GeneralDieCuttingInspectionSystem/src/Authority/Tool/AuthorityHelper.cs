/*
 * Defines the permission-code strings and the default code sets that
 * DBHelper.InitRolePermissionCodes gives to roles with no permissions yet.
 */
using System.Collections.Generic;

namespace SysaLix.Authority.Tool
{
    public class AuthorityHelper
    {
        public static readonly string Device_Edit = "Device.Edit";
        public static readonly string Project_Edit = "Project.Edit";
        public static readonly string Project_Setting_Edit = "Project.Setting.Edit";
        public static readonly string User_Management = "User.Management";

        /// <summary>
        /// Returns a new list on each call, holding all four codes including User_Management.
        /// </summary>
        public static List<string> GetAdminPermissionCodes()
        {
            List<string> list = new List<string>();
            list.Add(Device_Edit);
            list.Add(Project_Edit);
            list.Add(Project_Setting_Edit);
            list.Add(User_Management);

            return list;
        }
        /// <summary>
        /// The same as the admin set without User_Management.
        /// </summary>
        public static List<string> GetEngineerPermissionCodes()
        {
            List<string> list = new List<string>();
            list.Add(Device_Edit);
            list.Add(Project_Edit);
            list.Add(Project_Setting_Edit);

            return list;
        }
    }
}
