/*
 * Serves as a base for image preprocessors: the constructor reads code, name, category and
 * description from the PreprocessorAttribute on the runtime type and gives each instance a fresh
 * Guid. It then fills InputProperties with one entry per property from GetInputProperties, each
 * starting at that property's DefaultValue. Subclasses supply the property list and the Run body.
 * Clone copies the instance through JsonSerializeExtensions.SerializingClone and returns the
 * result as an IPreprocessor.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.Preprocessor
{
    public abstract class AbstractPreprocessor : IPreprocessor
    {

        /// <summary>
        /// 前后处理器输入参数列表
        /// </summary>
        public abstract InputProperty[] GetInputProperties();

        /// <summary>
        /// 是否启用
        /// <para><c>True</c> 启用,<c>False</c> 未启用</para>
        /// </summary>
        public bool IsActive { get; set; } = true;

        public AbstractPreprocessor()
        {
            // The lookup uses GetType(), so metadata comes from the concrete subclass's attribute,
            // not from this abstract class.
            var pluginInfo = PreprocessorAttribute.GetInfo(this.GetType());
            this.CategoryCode = pluginInfo.CategoryCode;
            this.Code = pluginInfo.Code;
            this.Name = pluginInfo.Name;
            this.Description = pluginInfo.Description;
            // Each construction gets a new Guid, so two instances of the same subclass share Code
            // but never Id.
            this.Id = Guid.NewGuid().ToString();
            this.InputProperties = new PropertyValueCollection();
            // GetInputProperties is an abstract method called from the base constructor, so the
            // override runs before the subclass constructor body; it may only use state set by
            // field initializers or static data.
            foreach (var item in this.GetInputProperties())
            {
                // Entries are keyed by the property's Code, and every value starts at the
                // property's DefaultValue until something writes to it.
                this.InputProperties.Add(item.Code, new PropertyValue() { Property = item, Value = item.DefaultValue });
            }
        }

        /// <summary>
        /// 唯一Guid
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string CategoryCode { get; set; }

        /// <summary>
        /// 输入参数
        /// </summary>
        public PropertyValueCollection InputProperties { get; set; }

        /// <summary>
        /// 执行运算
        /// </summary>
        /// <param name="image">输入图像</param>
        /// <param name="detectionRegion">检测区域</param>
        /// <returns>输出图像</returns>
        public abstract OperationResult<Bitmap> Run(Bitmap image, DetectionRegion detectionRegion = null);


        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns>克隆后的新对象</returns>
        public IPreprocessor Clone()
        {
            // The returned object is whatever SerializingClone builds from this instance; its Id
            // and input values follow from that copy.
            var clone = JsonSerializeExtensions.SerializingClone(this);
            return clone;
        }
    }
}
