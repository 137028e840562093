/*
 * Runtime values of tool properties. Inputs hold a value, and outputs also hold judge limits and
 * compensation. Both collections are keyed by property Code.
 */
using System;
using System.Collections.Generic;

namespace SysaLix.EVSCore.Common.Property
{
    /// <summary>
    /// 输入属性值
    /// </summary>
    public class PropertyValue
    {
        public InputProperty Property { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// 输出属性值，带判定上下限与补偿值
    /// </summary>
    public class OutputPropertyValue
    {
        public OutputProperty Property { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// 上限，null 为不限
        /// </summary>
        public object HighLimit { get; set; }

        /// <summary>
        /// 下限，null 为不限
        /// </summary>
        public object LowerLimit { get; set; }

        /// <summary>
        /// 补偿值，判定前加到结果值上
        /// </summary>
        public object CompensationValue { get; set; }

        /// <summary>
        /// 是否NG：判定条件的值（加补偿后）超出上下限
        /// </summary>
        public bool IsNg
        {
            get
            {
                // No property, a non-judging property, or a null value never counts as NG.
                if (Property == null || !Property.IsJudgeCondition || Value == null) return false;
                try
                {
                    // Example: Value 10.2 with compensation -0.3 gives 9.9. With HighLimit 10 that
                    // is OK, with LowerLimit 10 it is NG, and a value equal to a limit passes.
                    double value = Convert.ToDouble(Value) + Convert.ToDouble(CompensationValue ?? 0);
                    return (HighLimit != null && value > Convert.ToDouble(HighLimit)) || (LowerLimit != null && value < Convert.ToDouble(LowerLimit));
                }
                catch (Exception)
                {
                    // 结果或上下限不是数值
                    return true;
                }
            }
        }

        /// <summary>
        /// 清除结果值，resetLimits 时同时清除上下限与补偿值
        /// </summary>
        public void Reset(bool resetLimits)
        {
            // The value is always cleared; the limits only when asked.
            Value = null;
            if (resetLimits)
            {
                HighLimit = null;
                LowerLimit = null;
                CompensationValue = null;
            }
        }
    }

    /// <summary>
    /// 输入属性值集合（按属性代码）
    /// </summary>
    public class PropertyValueCollection : Dictionary<string, PropertyValue>
    {
    }

    /// <summary>
    /// 输出属性值集合（按属性代码）
    /// </summary>
    public class OutputPropertyCollection : Dictionary<string, OutputPropertyValue>
    {
    }
}
