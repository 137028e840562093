/*
 * Defines the operation log row, keyed by a database identity, and its operation kinds.
 */
using SqlSugar;
using System;

namespace SysaLix.Authority.Entity
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public class OperationLog
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public DateTime OperationTime { get; set; }
        public OperationType Type { get; set; }
        public string Project { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 操作类型; stored by number, in this order.
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// Values are stored by position, so new kinds go at the end; reordering would change the
        /// meaning of rows already saved.
        /// </summary>
        登录,
        退出,
        增加工具,
        编辑工具,
        删除工具
    }
}
