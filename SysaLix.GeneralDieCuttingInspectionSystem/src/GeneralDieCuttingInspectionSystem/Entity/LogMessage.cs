using System;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    /// <summary>
    /// 日志消息
    /// </summary>
    public class LogMessage
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// 日志等级
        /// </summary>
        public string LogLevel { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime LogTime { get; set; }
        /// <summary>
        /// 线程ID
        /// </summary>
        public string ThreadId { get; set; }
        /// <summary>
        /// 源文件
        /// </summary>
        public string SourceFile { get; set; }
        /// <summary>
        /// 方法
        /// </summary>
        public string Method { get; set; }
        /// <summary>
        /// 行数
        /// </summary>
        public string FileLine { get; set; }
        /// <summary>
        /// 日志内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// LogLevel and ThreadId must be non-null or PadLeft throws. Padding only widens and never
        /// truncates: level "Info" and thread "7" give "[ Info]" and "[Thread: 7]", and the time
        /// keeps milliseconds.
        /// </summary>
        public override string ToString()
        {
            return $"[{LogLevel.PadLeft(5)}] [{LogTime:yyyy-MM-dd HH:mm:ss.fff}] [Thread:{ThreadId.PadLeft(2)}] [{SourceFile}.{Method}:{FileLine}]: {Content}";
        }
    }
}
