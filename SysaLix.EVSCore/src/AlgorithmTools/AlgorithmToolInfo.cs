/*
 * Describes a tool for listing and lookup. It is built from an AlgorithmToolAttribute, from
 * another info, or from code, name and description alone. The last form passes null where the
 * attribute form passes the category code, with sequence 999 and visible true.
 */
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 检测工具信息
    /// </summary>
    [JsonSerializeFlag("f4f60c1e-08dc-41cc-8d1a-e69f46c29fd0")]
    public class AlgorithmToolInfo : PluginInfo
    {
        public AlgorithmToolInfo()
        {

        }

        /// <summary>
        /// Copies from another info through the base constructor; this class adds no fields of its
        /// own.
        /// </summary>
        public AlgorithmToolInfo(AlgorithmToolInfo algorithmToolInfo): base(algorithmToolInfo)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="attr"></param>
        public AlgorithmToolInfo(AlgorithmToolAttribute attr)
            : base(attr.CategoryCode, attr.Code, attr.Name, attr.Description, attr.Sequence, attr.Visible)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public AlgorithmToolInfo(string code, string name, string description)
            : base(null, code, name, description, 999, true)
        {
        }
    }
}
