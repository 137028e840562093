/*
 * Declares per-entity repository contracts that add nothing to the generic base. It also declares
 * the user service through which the user management form loads, saves and deletes users.
 */
using SysaLix.Authority.DBContext;
using SysaLix.Authority.Entity;
using SysaLix.Common;

namespace SysaLix.Authority.AppService
{
    public interface IUserRepository : IRepositoryBase<User>
    {
    }

    public interface IRoleRepository : IRepositoryBase<Role>
    {
    }

    public interface IOperationLogRepository : IRepositoryBase<OperationLog>
    {
    }

    public interface IUserAppService
    {
        ActionResult<User> Load(int id);
        ActionResult Save(User entity);
        bool Delete(int id);
    }
}
