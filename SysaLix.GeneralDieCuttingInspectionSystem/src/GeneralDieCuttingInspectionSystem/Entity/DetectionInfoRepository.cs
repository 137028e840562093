/*
 * Typed repository for DetectionInfo entities; all its behaviour comes from RepositoryBase.
 */
using SysaLix.Authority.DBContext;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class DetectionInfoRepository : RepositoryBase<DetectionInfo>
    {
    }
}
