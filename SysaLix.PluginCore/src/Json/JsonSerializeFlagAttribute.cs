/*
 * Marks classes with a Guid class id for JsonClassConverter, and marks assemblies whose classes
 * JsonConvertTypeManager should scan.
 */
using System;

namespace SysaLix.PluginCore.Json
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
    public class JsonSerializeFlagAttribute : Attribute
    {
        public Guid ClassId { get; set; }

        /// <summary>
        /// This constructor draws a new random Guid each time it runs; only the string constructor
        /// gives a fixed id.
        /// </summary>
        public JsonSerializeFlagAttribute()
        {
            ClassId = Guid.NewGuid();
        }

        public JsonSerializeFlagAttribute(string guid)
        {
            // The Guid constructor throws FormatException for text that is not a valid Guid.
            ClassId = new Guid(guid);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyJsonSerializeAttribute : Attribute
    {
        public string AssemblyId { get; set; }

        public AssemblyJsonSerializeAttribute(string id)
        {
            AssemblyId = id;
        }
    }
}
