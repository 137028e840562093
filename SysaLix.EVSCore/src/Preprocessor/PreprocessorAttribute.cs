/*
 * Marks a preprocessor class with its category, code, name, description, sort order and
 * visibility. GetInfo turns that attribute into a PreprocessorInfo plugin record. The info type
 * carries a JSON type flag so it can be serialized through the plugin framework.
 */
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System;

namespace SysaLix.EVSCore.Preprocessor
{
    /// <summary>
    /// 预处理插件描述标注
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PreprocessorAttribute : Attribute
    {
        public string CategoryCode { get; }

        public string Code { get; }

        public string Name { get; }

        public string Description { get; }

        public int Sequence { get; set; }

        public bool Visible { get; set; }

        public PreprocessorAttribute(string categoryCode, string code, string name, string description = null, int sequence = 999, bool visible = true)
        {
            CategoryCode = categoryCode;
            Code = code;
            Name = name;
            // A missing description falls back to the name, so Description is null only when the
            // name is too.
            Description = description ?? name;
            Sequence = sequence;
            Visible = visible;
        }

        public static PreprocessorInfo GetInfo(Type type)
        {
            // GetCustomAttribute returns null for a type without this attribute; the info
            // constructor then reads its properties and throws NullReferenceException.
            var attr = (PreprocessorAttribute)Attribute.GetCustomAttribute(type, typeof(PreprocessorAttribute));
            return new PreprocessorInfo(attr);
        }
    }

    /// <summary>
    /// 预处理插件信息
    /// </summary>
    [JsonSerializeFlag("3c1f5a52-6f0e-4d55-9a0b-7d3f2d0c9e61")]
    public class PreprocessorInfo : PluginInfo
    {
        public PreprocessorInfo()
        {
        }

        public PreprocessorInfo(PreprocessorAttribute attr)
            : base(attr.CategoryCode, attr.Code, attr.Name, attr.Description, attr.Sequence, attr.Visible)
        {
        }
    }
}
