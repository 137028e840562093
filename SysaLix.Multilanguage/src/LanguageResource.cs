/*
 * Holds one language's translation table for an assembly and returns translations by key.
 * LoadFromFile fills the table from key=value lines, replacing what was there. GetValue and
 * GetValueOrDefault read it and apply string.Format with the caller's arguments, falling back to
 * the raw text if formatting throws.
 */
using SysaLix.Log;
using System;
using System.Collections.Generic;
using System.IO;

namespace SysaLix.Multilanguage
{
    public class LanguageResource
    {
        /// <summary>
        /// 所在的场景
        /// </summary>
        public string Assembly { get; set; } = string.Empty;
        /// <summary>
        /// 语言代码
        /// 示例：zh、en、ru
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 语言的名称
        /// 示例：中文、English、Русский
        /// </summary>
        public string LocaleName { get; set; }
        /// <summary>
        /// 所有的翻译字符串
        /// </summary>
        private readonly Dictionary<string, string> _items = new Dictionary<string, string>();
        /// <summary>
        /// 唯一Id
        /// </summary>
        public string Id => Assembly + "." + Code;
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="key">指定的 code</param>
        public bool ContainsKey(string key)
        {
            return _items.ContainsKey(key);
        }
        /// <summary>
        /// 获取翻译的值
        /// </summary>
        /// <param name="params">Format 格式参数</param>
        public string GetValue(string key, params object[] @params)
        {
            // A missing key yields an empty string.
            return GetValueOrDefault(key, string.Empty, @params);
        }
        /// <summary>
        /// 获取翻译的值
        /// </summary>
        /// <param name="defaultValue">默认值</param>
        /// <param name="params">Format 格式参数</param>
        public string GetValueOrDefault(string key, string defaultValue, params object[] @params)
        {
            if (_items.TryGetValue(key, out var value) == false)
            {
                // A null default becomes empty, so a missing key never returns null.
                return defaultValue ?? string.Empty;
            }

            try
            {
                return string.Format(value, @params);
            }
            catch (Exception ex)
            {
                // For example, "{0} of {1}" with one argument throws FormatException; a warning is
                // logged and the unformatted text is returned.
                LoggerHelper.Warn("格式化多语言字符串（" + value + "）错误：" + ex.Message);

                return value;
            }
        }
        /// <summary>
        /// 加载语言文件
        /// </summary>
        /// <param name="filename">文件名</param>
        public void LoadFromFile(string filename)
        {
            var lines = File.ReadAllLines(filename);

            // Clearing comes after the read, so if reading the file throws, the earlier table
            // stays intact.
            this._items.Clear();

            // 代码在前，翻译内容在后
            foreach (var line in lines)
            {
                if (line.StartsWith("//"))
                {
                    // 忽略注释
                    continue;
                }

                if (string.IsNullOrEmpty(line))
                {
                    // 忽略空行
                    continue;
                }

                // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c".
                var index = line.IndexOf("=");

                // Skips lines with no '=' (-1) or with '=' first (0), which would give an empty
                // key.
                if (index <= 0)
                {
                    continue;
                }

                var key = line.Substring(0, index).Trim();
                var value = line.Substring(index + 1).Trim();

                // Indexer assignment lets a later duplicate key overwrite an earlier one instead
                // of throwing.
                _items[key] = value;
            }
        }
        /// <summary>
        /// 获取用于显示的字符串
        /// </summary>
        /// <returns>可读字符串</returns>
        public override string ToString()
        {
            // For example, LocaleName "English" and Code "en" give "English(en)".
            return LocaleName + "(" + Code + ")";
        }
    }
}
