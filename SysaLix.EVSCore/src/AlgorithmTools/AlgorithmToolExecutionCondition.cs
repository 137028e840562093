using System.Collections.Generic;
using System.ComponentModel;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 算法工具执行条件
    /// </summary>
    public class AlgorithmToolExecutionCondition
    {
        /// <summary>
        /// 执行条件类型
        /// </summary>
        public ExecutionType Type { get; set; }

        /// <summary>
        /// 执行条件
        /// </summary>
        public List<AlgorithmToolDependentItem> Conditions { get; set; } = new List<AlgorithmToolDependentItem>();
    }


    /// <summary>
    /// 执行条件类型
    /// </summary>
    public enum ExecutionType
    {
        /// <summary>
        /// 无条件
        /// </summary>
        [Description("无条件")]
        None,
        /// <summary>
        /// 全部条件
        /// </summary>
        [Description("全部执行")]
        All,
        /// <summary>
        /// 任一条件
        /// </summary>
        [Description("任一执行")]
        Any,
    }

    /// <summary>
    /// 算法工具执行条件单元
    /// </summary>
    public class AlgorithmToolDependentItem
    {
        /// <summary>
        /// 待执行 算法工具Id
        /// </summary>
        public string AlgorithmToolId { get; set; } = "";
        /// <summary>
        /// 执行结果为ok时，算法工具|ID才会被执行
        /// false 表示执行结果为 ng时，执行
        /// </summary>
        public bool ExecuteIfOk { get; set; } = true;
    }
}
