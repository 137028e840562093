using SysaLix.Authority.Entity;
namespace SysaLix.Authority.AppService
{
    /// <summary>
    /// 用户 - 仓储
    /// </summary>
    public class UserRepository : DBContext.RepositoryBase<User>, IUserRepository
    {
    }
}
