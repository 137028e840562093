namespace SysaLix.Authority
{
    /// <summary>
    /// Codes of the roles the program knows.
    /// </summary>
    public class RoleManager
    {
        public static RoleManager Instance { get; } = new RoleManager();

        public string ROLE_ADMIN { get; } = "admin";
        public string ROLE_ENGINEER { get; } = "engineer";
    }
}
