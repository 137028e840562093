/*
 * Marks a public class as an algorithm tool so that AlgorithmController.Init can register it by
 * Code under a category. GetToolInfo turns the attribute into an AlgorithmToolInfo.
 */
using SysaLix.EVSCore.Preprocessor;
using SysaLix.PluginCore.Plugin;
using System;
using System.Reflection;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 算法工具特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AlgorithmToolAttribute : Attribute
    {
        /// <summary>
        /// 目录编码
        /// </summary>
        public string CategoryCode { get; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// 是否可视
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="categoryCode"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public AlgorithmToolAttribute(string categoryCode, string code, string name, string description = null, int sequence = 999, bool visible = true)
        {
            // Sequence defaults to 999, so tools that do not set it sort after those that do in
            // GetAlgorithmToolInfosByCategory.
            CategoryCode = categoryCode;
            Code = code;
            Name = name;
            // A missing or null description falls back to the name.
            Description = description ?? name;
            Sequence = sequence;
            Visible = visible;
        }

        public static AlgorithmToolInfo GetToolInfo(Type type)
        {
            // A type without the attribute gives null here, and building the info from that null
            // throws NullReferenceException.
            AlgorithmToolAttribute attr = (AlgorithmToolAttribute)Attribute.GetCustomAttribute(type, typeof(AlgorithmToolAttribute));
            AlgorithmToolInfo algorithmTool = new AlgorithmToolInfo(attr);
            return algorithmTool;
        }
    }
}
