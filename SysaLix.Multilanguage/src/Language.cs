using SysaLix.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;

namespace SysaLix.Multilanguage
{
    /// <summary>
    /// 语言
    /// </summary>
    public class Language
    {
        /// <summary>
        /// 语言代码 如 zh-CN，en-US
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 国家或地区语言显示名称 如 简体中文，ENGLISH
        /// </summary>
        public string LocaleName { get; set; }

        /// <summary>
        /// 当前语言的Id 如 程序集名称.zh-CN，程序集名称.en-US
        /// </summary>
        public string Id => Assembly + "." + Code;

        /// <summary>
        /// 语言文件中的内容
        /// </summary>
        private readonly SortedDictionary<string, string> _items = new SortedDictionary<string, string>();

        /// <summary>
        /// 程序集名称
        /// </summary>
        public string Assembly { get; set; } = string.Empty;

        /// <summary>
        /// 判断是否有相关的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsKey(string key)
        {
            return _items.ContainsKey(key);
        }

        /// <summary>
        /// 根据Key获取本地化资源<br/>
        /// 如果没有对应Key，返回空字符串
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="params">参数</param>
        /// <returns></returns>
        public string GetValue(string key, params object[] @params)
        {
            return GetValueOrDefault(key, string.Empty, @params);
        }

        /// <summary>
        /// 根据Key获取本地化资源<br/>
        /// 如果没有对应Key，返回默认值
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="defaultValue">默认值</param>
        /// <param name="params">参数</param>
        /// <returns></returns>
        public string GetValueOrDefault(string key, string defaultValue, params object[] @params)
        {
            // 获取字符串多语言格式
            if (!_items.TryGetValue(key, out string srcText)) return defaultValue ?? string.Empty;
            try
            {
                // Values are composite format strings, so a literal brace in a file must be
                // written as "{{" or "}}". Formatting runs even when no arguments are passed.
                return string.Format(srcText, @params);
            }
            catch (Exception ex)
            {
                LoggerHelper.Warn($"格式化多语言字符串（{srcText}）错误：{ex.Message}");
                // A malformed pattern or too few arguments logs a warning and shows the raw text
                // instead of failing.
                return srcText;
            }
        }

        /// <summary>
        /// 从语言文件中加载
        /// </summary>
        /// <param name="filename"></param>
        public void LoadFromFile(string filename)
        {
            // The file is read before the old entries are cleared, so a read failure keeps the
            // previous texts.
            var lines = File.ReadAllLines(filename);
            _items.Clear();
            foreach (var line in lines)
            {
                // Only lines starting exactly with "//" are comments. Lines of spaces fall through
                // and are skipped because they have no "=".
                if (line.StartsWith("//") || string.IsNullOrEmpty(line)) continue;
                // The line is split at the first "=", so values may contain "=". A line starting
                // with "=" (empty key) is skipped. A repeated key keeps its last value.
                var pointPostion = line.IndexOf("=");
                if (pointPostion > 0)
                {
                    var key = line.Substring(0, pointPostion).Trim();
                    var value = line.Substring(pointPostion + 1).Trim();
                    _items[key] = value;
                }
            }
        }

        /// <summary>
        /// 获取本地化语言名称
        /// </summary>
        /// <returns></returns>
        public override string ToString() => $"{LocaleName} ({Code})";
    }
}
