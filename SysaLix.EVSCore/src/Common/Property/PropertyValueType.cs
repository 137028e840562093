/*
 * Value types of properties; the aliases share numbers, so a stored value cannot tell Bool from
 * Boolean.
 */
namespace SysaLix.EVSCore.Common.Property
{
    /// <summary>
    /// 属性值类型（Bool/Boolean、Int32/Integer 为同一类型的两种写法）
    /// </summary>
    public enum PropertyValueType
    {
        String,
        Bool,
        Boolean = Bool,
        Int32,
        Integer = Int32,
        Float,
        Double,
        Enum
    }
}
