using SysaLix.Authority.DBContext;
using SysaLix.Authority.Entity;
using SysaLix.Common;
using System;
using System.Linq;

namespace SysaLix.Authority
{
    /// <summary>
    /// The signed-in user. DBHelper.Init sets LoginAction and LogoutAction.
    /// </summary>
    public static class SessionManager
    {
        public static User User { get; set; }

        /// <summary>
        /// (username, password) → Code 0 when signed in.
        /// </summary>
        public static Func<string, string, ActionResult> LoginAction { get; set; }

        public static Func<ActionResult> LogoutAction { get; set; }

        /// <summary>
        /// Code 0 when the user's role has the permission code; 1 with nobody signed in, 2 without it.
        /// </summary>
        public static ActionResult CheckPermission(string code)
        {
            User user = User;
            if (user == null)
                return new ActionResult { Code = 1, Message = "没有登录的用户" };
            Role role = DbContext.Roles.FirstOrDefault(x => x.Code == user.RoleCode);
            if (role == null || !role.HasPermission(code))
                return new ActionResult { Code = 2, Message = "没有权限：" + code };
            return new ActionResult { Code = 0 };
        }

        public static void LogoutUser()
        {
            LogoutAction?.Invoke();
            User = null;
        }
    }
}
