/*
 * Typed repository for InspectionRecord entities; all its behaviour comes from RepositoryBase.
 */
using SysaLix.Authority.DBContext;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class InspectionRecordRepository : RepositoryBase<InspectionRecord>
    {
    }
}
