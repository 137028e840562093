using SysaLix.Authority.Entity;
namespace SysaLix.Authority.AppService
{
    /// <summary>
    /// 角色 - 仓储
    /// </summary>
    public class RoleRepository : DBContext.RepositoryBase<Role>, IRoleRepository
    {
    }
}
