/*
 * Property metadata that tools declare: input properties with default, choices, range and
 * visibility rules, and output properties that may be judged against limits.
 */
using SysaLix.PluginCore.Json;

namespace SysaLix.EVSCore.Common.Property
{
    /// <summary>
    /// 属性描述
    /// </summary>
    public abstract class PropertyBase
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// 分组，同一工具中不同分组的属性可以同名
        /// </summary>
        public string Group { get; set; }

        public PropertyValueType ValueType { get; set; }
    }

    /// <summary>
    /// 输入属性
    /// </summary>
    public class InputProperty : PropertyBase
    {
        /// <summary>
        /// AbstractAlgorithmTool uses it as the starting value of the input.
        /// </summary>
        public object DefaultValue { get; set; }

        public EnumItem[] EnumItems { get; set; }

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        /// <summary>
        /// 高级参数
        /// </summary>
        public bool IsAdvanced { get; set; }

        /// <summary>
        /// 仅当这些属性为指定值时显示
        /// </summary>
        public VisibilityDependency[] VisibilityDependencies { get; set; }
    }

    /// <summary>
    /// 输出属性
    /// </summary>
    [JsonSerializeFlag("a7526aa5-a7c3-4db1-9093-bfbe3a5e32e5")]
    public class OutputProperty : PropertyBase
    {
        /// <summary>
        /// 是否作为判定条件（上下限判定OK/NG）
        /// </summary>
        public bool IsJudgeCondition { get; set; }
    }

    /// <summary>
    /// 以物理长度为单位的输出属性（像素值乘以每像素长度）
    /// </summary>
    [JsonSerializeFlag("b7bbe6e0-251d-455a-9e51-6e113fb6afee")]
    public class PhysicalLengthUnitOutputProperty : OutputProperty
    {
    }

    public class EnumItem
    {
        public string Name { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Returns Name so lists display it.
        /// </summary>
        public override string ToString() => Name;
    }

    public class VisibilityDependency
    {
        /// <summary>
        /// Code of another input property in the same tool.
        /// </summary>
        public string Code { get; set; }

        public object Value { get; set; }
    }
}
