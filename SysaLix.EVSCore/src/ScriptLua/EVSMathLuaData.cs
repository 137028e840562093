/*
 * Holds one node of a Lua variable tree: the node's Id, a display name, a ParentId link to its
 * parent, a value of any type, and flags for output and global detection data. EVSDataMgr stores
 * these flat in dictionaries keyed by Id and rebuilds the hierarchy from ParentId, while Level and
 * Sort give depth and display order.
 */
using SysaLix.EVSCore.Common;

namespace SysaLix.EVSCore.ScriptLua
{
    public class EVSMathLuaData
    {
        public string Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// 如果空为根节点
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 动态值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 树节点级别 根为0
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 是否为输出数据
        /// </summary>
        public bool IsOutputProperty { get; set; }

        /// <summary>
        /// 是否为应用程序全局检测参数，用于用户获取全部的测试结果，如Ok Ng 耗时,算法工具数量等,包含算法工具应用数据属性值
        /// </summary>
        public bool IsGlobalDetectProperty { get; set; }

        /// <summary>
        /// Level, Sort and IsGlobalDetectProperty are not set here; callers set them in object
        /// initializers, and they stay 0 or false otherwise.
        /// </summary>
        public EVSMathLuaData(string id, string name, string pid = null, object ov = null, bool isOutputProperty = false)
        {
            Id = id;
            Name = name;
            ParentId = pid;
            Value = ov;
            IsOutputProperty = isOutputProperty;
        }
    }
}
