/*
 * Keeps an in-memory table of algorithm categories keyed by code. The table is loaded once from
 * the AlgorithmCategory file in the Config JSON storage, when the lazily created Default instance
 * is first used. Add and Get work only on that in-memory table.
 */
using SysaLix.EVSCore.Storage;
using SysaLix.PluginCore.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 算法工具目录管理
    /// </summary>
    public class AlgorithmCategoryMgr
    {
        private static readonly IStorage Storage = new JsonStorage(AlgorithmToolConstants.AlgorithmCategoryFolder);
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, even under concurrent first
        /// access, so the file is read only once.
        /// </summary>
        private static readonly Lazy<AlgorithmCategoryMgr> _lazyInstance = new Lazy<AlgorithmCategoryMgr>(() => new AlgorithmCategoryMgr());
        public static AlgorithmCategoryMgr Default => _lazyInstance.Value;

        public AlgorithmCategory[] GetCategories()
        {
            return _dictionary.Values.ToArray();
        }

        /// <summary>
        /// 目录字典
        /// </summary>
        private readonly Dictionary<string, AlgorithmCategory> _dictionary = new Dictionary<string, AlgorithmCategory>();

        /// <summary>
        /// 构造函数
        /// </summary>
        private AlgorithmCategoryMgr()
        {
            // 加载目录信息
            Load();
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void Load()
        {
            // A null result from storage becomes an empty list. When the file holds duplicate
            // codes, the last entry wins.
            List<AlgorithmCategory> categories = Storage.Load<List<AlgorithmCategory>>(AlgorithmToolConstants.AlgorithmCategoryFileName, null) ?? new List<AlgorithmCategory>();
            categories.ForEach(category => _dictionary[category.Code] = category);
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            var users = _dictionary.Values.ToList();
            Storage.Save(AlgorithmToolConstants.AlgorithmCategoryFileName, users, null);
        }

        /// <summary>
        /// 增加目录
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public bool Add(AlgorithmCategory category)
        {
            // Returns false and keeps the existing entry when the code is already present; a null
            // code throws from the dictionary.
            if (_dictionary.ContainsKey(category.Code))
                return false;
            _dictionary[category.Code] = category;
            return true;
        }

        /// <summary>
        /// 根据编码获取目录
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public AlgorithmCategory Get(string code)
        {
            // Returns null for an unknown code.
            _dictionary.TryGetValue(code, out AlgorithmCategory category);
            return category;
        }
    }
}
