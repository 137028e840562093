/*
 * Record form for runtime errors in the chosen span, newest first. It fills each record's
 * TypeDescription from the Description attribute on the matching RuntimeErrorType member.
 */
using SysaLix.Authority.DBContext;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using System;
using System.ComponentModel;
using System.Reflection;

namespace SysaLix.Authority.Forms
{
    /// <summary>
    /// 故障记录: the runtime errors of a time span, each with its type's description.
    /// </summary>
    public class FrmRuntimeErrorRecord : FrmRecordQuery
    {
        public FrmRuntimeErrorRecord()
        {
            Text = "故障记录";
        }

        protected override object Query(DateTime from, DateTime to)
        {
            var list = DbContext.Db.Queryable<RuntimeErrorRecord>().Where(x => x.ErrorTime >= from && x.ErrorTime <= to)
                .OrderByDescending(x => x.ErrorTime).ToList();
            foreach (var record in list)
            {
                var type = (RuntimeErrorType)record.Type;
                // A number with no named member, or a member without the attribute, falls back to
                // its ToString text, which is the number itself in the first case.
                record.TypeDescription = typeof(RuntimeErrorType).GetField(type.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? type.ToString();
            }
            return list;
        }
    }
}
