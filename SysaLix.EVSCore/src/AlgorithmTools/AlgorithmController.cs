/*
 * Finds tool and preprocessor types in the assembly of the concrete controller class by their
 * attributes, and creates fresh instances of them by code. Init must run before any lookup. It
 * fills one code-to-type dictionary shared by both kinds, plus the info lists exposed through
 * AlgorithmToolInfos and PreprocessorInfos. Because the dictionary is shared, GetAlgorithmTool and
 * GetPreprocessor accept any registered code. Each returns null when the created object is not of
 * the requested interface.
 */
using SysaLix.EVSCore.Preprocessor;
using SysaLix.PluginCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SysaLix.EVSCore.AlgorithmTools
{

    /// <summary>
    /// 检测工具控制器
    /// </summary>
    public class AlgorithmController : IAlgorithmController
    {
        /// <summary>
        /// 标识
        /// </summary>
        public string Id { get; protected set; }

        /// <summary>
        /// 所有检测工具编码
        /// </summary>
        public string[] Codes
        {
            // Holds both tool and preprocessor codes, since both share one dictionary.
            get { return _dic.Keys.ToArray(); }
        }

        /// <summary>
        /// Each read returns a new array, so callers cannot change the registered list.
        /// </summary>
        public AlgorithmToolInfo[] AlgorithmToolInfos => this._algorithmToolInfos.ToArray();

        public PreprocessorInfo[] PreprocessorInfos => this._preprocessors.ToArray();

        /// <summary>
        /// 算法编码字典
        /// </summary>
        private Dictionary<string, Type> _dic = new Dictionary<string, Type>();
        private List<AlgorithmToolInfo> _algorithmToolInfos = new List<AlgorithmToolInfo>();
        private List<PreprocessorInfo> _preprocessors = new List<PreprocessorInfo>();

        public AlgorithmController()
        {
            // The Id is the runtime type name, so each subclass gets its own Id; the factory keys
            // controllers by it.
            Id = GetType().Name;
        }

        /// <summary>
        /// 获取检测工具
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IAlgorithmTool GetAlgorithmTool(string code)
        {
            if (this._dic.TryGetValue(code, out Type type))
            {
                // Each call creates a new instance through the public parameterless constructor.
                // The as cast gives null if the code belongs to a preprocessor type.
                return Activator.CreateInstance(type) as IAlgorithmTool;
            }

            return null;
        }

        public IPreprocessor GetPreprocessor(string code)
        {
            if (this._dic.TryGetValue(code, out Type type))
            {
                return Activator.CreateInstance(type) as IPreprocessor;
            }
            return null;
        }

        /// <summary>
        /// 算法是否存在
        /// </summary>
        /// <param code="code"></param>
        /// <returns></returns>
        public bool ContainsAlgorithm(string code)
        {
            return _dic.ContainsKey(code);
        }

        /// <summary>
        /// 算法初始化
        /// </summary>
        /// <returns></returns>
        public virtual bool Init()
        {
            // GetType() is the concrete subclass, so a derived controller scans its own assembly
            // rather than this one.
            Assembly asm = this.GetType().Assembly;

            // Only public types are returned, so non-public tool or preprocessor classes are never
            // registered.
            Type[] types = asm.GetExportedTypes(); // 记录类
            // 添加图像处理
            foreach (Type item in types.Where(type => Attribute.IsDefined(type, typeof(PreprocessorAttribute))))
            {
                object obj = Attribute.GetCustomAttribute(item, typeof(PreprocessorAttribute));

                if (obj is PreprocessorAttribute attr)
                {
                    PreprocessorInfo imageProcessingToolInfo = new PreprocessorInfo(attr);

                    // Preprocessors are registered first, so a tool sharing a preprocessor's code
                    // is silently dropped. Within each kind, the first type found keeps the code.
                    if (!_dic.ContainsKey(attr.Code))
                    {
                        _dic.Add(attr.Code, item);
                        _preprocessors.Add(imageProcessingToolInfo);
                    }
                }
            }

            // 添加检测算法模块
            foreach (Type item in types.Where(type => Attribute.IsDefined(type, typeof(AlgorithmToolAttribute))))
            {
                object o = Attribute.GetCustomAttribute(item, typeof(AlgorithmToolAttribute));
                if (o is AlgorithmToolAttribute attr1)
                {
                    AlgorithmToolInfo algorithmToolInfo = new AlgorithmToolInfo(attr1);
                    if (!_dic.ContainsKey(attr1.Code))
                    {
                        _dic.Add(attr1.Code, item);
                        _algorithmToolInfos.Add(algorithmToolInfo);
                    }
                }
            }

            // Always reports success. Calling Init again skips every code already present, so
            // nothing is duplicated.
            return true;
        }

        public virtual void Uninit()
        {
        }
    }
}
