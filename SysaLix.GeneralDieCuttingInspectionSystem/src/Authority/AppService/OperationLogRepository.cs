namespace SysaLix.Authority.AppService
{
    /// <summary>
    /// 操作日志 - 仓储
    /// </summary>
    public class OperationLogRepository : DBContext.RepositoryBase<Entity.OperationLog>, IOperationLogRepository
    {
    }
}
