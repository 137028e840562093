/*
 * Holds one private static OperationLogRepository, created by its field initializer.
 */
using SysaLix.Authority.AppService;
using SysaLix.Authority.Entity;

namespace SysaLix.Authority.Tool
{
    public static class OperationLogHelper
    {
        private static OperationLogRepository _operationLogRepository = new OperationLogRepository();
    }
}
