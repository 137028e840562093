/*
 * Record form for the operation log: it lists rows timed within the chosen span, with both ends
 * inclusive and the newest first.
 */
using SysaLix.Authority.DBContext;
using SysaLix.Authority.Entity;
using System;

namespace SysaLix.Authority.Forms
{
    /// <summary>
    /// 操作日志: the operation log of a time span.
    /// </summary>
    public class FrmOperationLog : FrmRecordQuery
    {
        public FrmOperationLog()
        {
            Text = "操作日志";
        }

        protected override object Query(DateTime from, DateTime to)
        {
            // The bounds include the time of day taken from the pickers.
            return DbContext.Db.Queryable<OperationLog>().Where(x => x.OperationTime >= from && x.OperationTime <= to)
                .OrderByDescending(x => x.OperationTime).ToList();
        }
    }
}
