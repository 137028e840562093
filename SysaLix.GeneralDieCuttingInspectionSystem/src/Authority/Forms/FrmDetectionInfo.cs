using SysaLix.Authority.DBContext;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using System;

namespace SysaLix.Authority.Forms
{
    /// <summary>
    /// 检测统计: the detection runs started in a time span, with their yield rate.
    /// </summary>
    public class FrmDetectionInfo : FrmRecordQuery
    {
        public FrmDetectionInfo()
        {
            Text = "检测统计";
        }

        protected override object Query(DateTime from, DateTime to)
        {
            var list = DbContext.Db.Queryable<DetectionInfo>().Where(x => x.StartTime >= from && x.StartTime <= to)
                .OrderByDescending(x => x.StartTime).ToList();
            // YieldRate is not stored: the share of good pieces among those counted.
            foreach (var info in list)
            {
                info.YieldRate = info.Total > 0 ? (float)(info.Total - info.NgCount) / info.Total : 0;
            }
            return list;
        }
    }
}
