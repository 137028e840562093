/*
 * Typed repository for FileRecord entities; all its behaviour comes from RepositoryBase.
 */
using SysaLix.Authority.DBContext;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class FileRecordRepository : RepositoryBase<FileRecord>
    {
    }
}
