using System.ComponentModel;

namespace SysaLix.Multilanguage
{
    /// <summary>
    /// 多语言属性前缀
    /// </summary>
    public class MultilanguageDisplayNameAttribute: DisplayNameAttribute
    {
        /// <summary>
        /// 语言管理器
        /// </summary>
        protected LanguageManager LanguageManager = MultilanguageManager.EntryInstance;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="multilanguageKey">多语言资源Key，需要配置到Lang文件夹中的 xxx.properties 文件中</param>
        public MultilanguageDisplayNameAttribute(string multilanguageKey)
        {
            // The text is fixed when the attribute instance is created. If the key is missing the
            // key itself is shown, and without a manager the name is null.
            DisplayNameValue = LanguageManager?.GetValueOrDefault(multilanguageKey, multilanguageKey);
        }
    }
}
