using SqlSugar;
using System;

namespace SysaLix.Authority.Domain
{
    /// <summary>
    /// Base of the stored records: a Guid key made with the object, and its creation time.
    /// </summary>
    public class EntityBase
    {
        [SugarColumn(IsPrimaryKey = true)]
        public Guid Id { get; set; } = Guid.NewGuid();

        public DateTime CreateTime { get; set; } = DateTime.Now;
    }
}
