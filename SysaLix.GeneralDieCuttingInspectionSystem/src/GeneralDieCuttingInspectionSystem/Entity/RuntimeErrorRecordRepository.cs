/*
 * Typed repository for RuntimeErrorRecord entities; all its behaviour comes from RepositoryBase.
 */
using SysaLix.Authority.DBContext;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class RuntimeErrorRecordRepository : RepositoryBase<RuntimeErrorRecord>
    {
    }
}
