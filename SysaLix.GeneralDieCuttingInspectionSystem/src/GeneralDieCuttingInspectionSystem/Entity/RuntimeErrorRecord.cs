/*
 * Persisted entity for one runtime fault. DBHelper.SaveRuntimeError fills it with the user,
 * project and lot, plus the fault's time, type, sequence, distance and remark.
 */
using System;
using SysaLix.Authority.Domain;
using SqlSugar;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    /// <summary>
    /// TypeDescription is marked IsIgnore for SqlSugar, so it is never stored, and the Remark
    /// column is limited to 300 characters.
    /// </summary>
    public class RuntimeErrorRecord : EntityBase
    {
        /// <summary>
        /// Username, Project and LotNo come from SaveRuntimeError's arguments, not from the fault
        /// itself.
        /// </summary>
        public string Username { get; set; }
        public string Project { get; set; }
        public string LotNo { get; set; }
        /// <summary>
        /// 故障发生的时间
        /// </summary>
        public DateTime ErrorTime { get; set; }
        /// <summary>
        /// 故障类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 故障类型描述
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string TypeDescription { get; set; }
        /// <summary>
        /// 故障发生时的序号
        /// </summary>
        public long Sequence { get; set; }
        /// <summary>
        /// 故障发生时的距离
        /// </summary>
        public float Distance { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(Length = 300)]
        public string Remark { get; set; }
    }
}
