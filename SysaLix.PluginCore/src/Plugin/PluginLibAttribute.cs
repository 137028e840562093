using System;

namespace SysaLix.PluginCore.Plugin
{
    /// <summary>
    /// Plugin DLL描述标注
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class PluginLibAttribute : Attribute
    {
        /// <summary>
        /// 构造插件DLL描述标注
        /// </summary>
        /// <param name="name">插件DLL名称</param>
        public PluginLibAttribute(string name)
        {
            // Kept as passed, null or empty included; AllowMultiple defaults false, so one name
            // per assembly.
            this.Name = name;
        }

        /// <summary>
        /// 插件DLL名称
        /// </summary>
        public string Name { get; }
    }
}
