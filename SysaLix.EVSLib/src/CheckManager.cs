/*
 * Stores the last spot-check time as JSON in the global configuration folder. Each get reads the
 * file and each set writes it, so no value is kept in memory.
 */
using SysaLix.EVSCore.Storage;
using System;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 点检记录：最近一次点检的时间，保存在全局配置目录
    /// </summary>
    public static class CheckManager
    {
        public const string FileName = "SpotCheck";

        /// <summary>
        /// 最近一次点检时间，从未点检时为 DateTime.MinValue；设置即保存
        /// </summary>
        public static DateTime LastCheckTime
        {
            get => new JsonStorage(FileDirectory.GlobalConfigFolder).Load<DateTime>(FileName);
            set => new JsonStorage(FileDirectory.GlobalConfigFolder).Save(FileName, value);
        }
    }
}
