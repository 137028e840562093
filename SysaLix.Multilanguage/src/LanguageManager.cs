/*
 * Holds one assembly's translations, keyed by language code, and tracks which code is current.
 * Languages arrive through AddLanguage. ChangeLanguageByCode switches the thread's UI culture and
 * can relabel every open form through the replaceable LanguageFormProvider, which calls back into
 * UpdateText, UpdateTooltip and UpdateTextWithPropertyName. Those build a resource key from a
 * property (normally Name) read by reflection, add a prefix and an optional suffix, and write the
 * translation into another property by name. The GetValue methods look keys up directly in
 * whichever language is current.
 */
using SysaLix.Log;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SysaLix.Multilanguage
{
    /// <summary>
    /// 某应用程序集的语言管理器
    /// </summary>
    public class LanguageManager
    {
        /// <summary>
        /// 当前的语言
        /// </summary>
        public Language CurrentLanguage
        {
            get
            {
                // Returns null instead of throwing when no language is registered for the current
                // code, e.g. the UI culture is fr-FR but only en-US and zh-CN files were loaded.
                if (!_languages.ContainsKey(CurrentLanguageCode)) return null;
                return _languages[CurrentLanguageCode];
            }
        }

        /// <summary>
        /// 支持的语言
        /// </summary>
        public Language[] Languages => _languages.Values.ToArray();

        /// <summary>
        /// 当前的语言代码
        /// </summary>
        public string CurrentLanguageCode { get; private set; }

        /// <summary>
        /// 应用程序集名称
        /// </summary>
        public string Assembly { get; private set; }

        /// <summary>
        /// 窗口语言切换提供器
        /// </summary>
        public ILanguageFormProvider LanguageFormProvider { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        private readonly SortedDictionary<string, Language> _languages = new SortedDictionary<string, Language>();

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="assembly">应用程序集名称</param>
        public LanguageManager(string assembly)
        {
            Assembly = assembly;
            // The starting code comes from the thread's UI culture, not from any loaded file, so
            // CurrentLanguage may be null until a matching language is added or a switch happens.
            CurrentLanguageCode = Thread.CurrentThread.CurrentUICulture.Name;
            LanguageFormProvider = new DefaultLanguageFormProvider();
        }

        /// <summary>
        /// 添加可支持的语言
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public virtual bool AddLanguage(Language language)
        {
            // 非当前应用程序语言文件
            if (!Assembly.Equals(language.Assembly)) return false;
            // Only languages whose Assembly equals this manager's name are kept; a second language
            // with the same Code replaces the first.
            _languages[language.Code] = language;
            return true;
        }

        /// <summary>
        /// 设置默认语言
        /// </summary>
        /// <param name="languageCode">语言代码</param>
        protected void SetDefaultLanguage(string languageCode)
        {
            if (string.IsNullOrWhiteSpace(languageCode)) return;
            // Changes the UI culture of the calling thread only, then records the code; empty or
            // whitespace codes are ignored by the check above.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageCode);
            CurrentLanguageCode = languageCode;
        }

        /// <summary>
        /// 转换当前语言
        /// </summary>
        /// <returns></returns>
        public Language GetLanguage()
        {
            return GetLanguage(CurrentLanguageCode);
        }

        /// <summary>
        /// 转换当前语言
        /// </summary>
        /// <param name="languageCode">语言代码</param>
        /// <returns></returns>
        public Language GetLanguage(string languageCode)
        {
            if (string.IsNullOrWhiteSpace(languageCode) || !_languages.ContainsKey(languageCode)) return null;
            return _languages[languageCode];
        }

        /// <summary>
        /// 使用当前语言加载参数窗口
        /// </summary>
        /// <param name="form">需要加载的窗口对象</param>
        /// <param name="toolTip">工具提示</param>
        /// <returns></returns>
        public virtual bool LoadForm(Control form, ToolTip toolTip = null)
        {
            // Refills the code from the thread's UI culture if it is null, so a code is always
            // passed on.
            if (CurrentLanguageCode == null)
                CurrentLanguageCode = Thread.CurrentThread.CurrentUICulture.Name;
            return LoadForm(form, CurrentLanguageCode, toolTip);
        }

        /// <summary>
        /// 使用指定语言加载参数窗口
        /// </summary>
        /// <param name="form">需要加载的窗口对象</param>
        /// <param name="languageCode">语言代码</param>
        /// <param name="toolTip">工具提示</param>
        /// <returns></returns>
        public virtual bool LoadForm(Control form, string languageCode, ToolTip toolTip = null)
        {
            // With no provider set, the form is left unchanged and false is returned.
            return LanguageFormProvider?.LoadForm(this, form, languageCode, toolTip) ?? false;
        }

        /// <summary>
        /// 根据语言代码切换语言
        /// </summary>
        /// <param name="languageCode">语言代码</param>
        /// <param name="autoReloadForms">是否自动加载Form窗口</param>
        /// <returns></returns>
        public virtual bool ChangeLanguageByCode(string languageCode, bool autoReloadForms = true)
        {
            if (string.IsNullOrWhiteSpace(languageCode) || !_languages.ContainsKey(languageCode)) return false;
            // Switching to the code already in use succeeds without touching the thread culture or
            // reloading any form.
            if (CurrentLanguageCode == languageCode) return true;
            // 设置当前语言
            SetDefaultLanguage(languageCode);
            // 处理已经初始化的Form窗口列表
            if (autoReloadForms)
            {
                // Each open form is relabelled with the new code; the result of each reload is
                // ignored, so the method returns true even if a form fails.
                foreach (Form openForm in Application.OpenForms)
                {
                    LoadForm(openForm, languageCode);
                }
            }
            return true;
        }

        /// <summary>
        /// 更新控件的文本
        /// </summary>
        /// <param name="language">当前语言</param>
        /// <param name="keyPrefix">语言属性前缀</param>
        /// <param name="item">窗口或者ToolStripItem控件</param>
        public virtual bool UpdateText(Language language, string keyPrefix, object item)
        {
            return UpdateTextWithPropertyName(language, keyPrefix, item, "Text");
        }

        /// <summary>
        /// 更新控件的工具提示
        /// </summary>
        /// <param name="language">当前语言</param>
        /// <param name="keyPrefix">语言属性前缀</param>
        /// <param name="item">窗口或者ToolStripItem控件</param>
        /// <param name="toolTip">工具提示</param>
        /// <returns></returns>
        public virtual bool UpdateTooltip(Language language, string keyPrefix, object item, ToolTip toolTip = null)
        {
            // Only Control instances get a tooltip, and only when a ToolTip component is given; a
            // ToolStripItem or column passed here yields false. The key is prefix, Name and the
            // suffix "ToolTip", e.g. "MainForm.BtnOk.ToolTip".
            if (toolTip != null)
            {
                if (item is Control control)
                {
                    var message = GetTextWithPropertyName(language, keyPrefix, item, "Name", "ToolTip");
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        toolTip.SetToolTip(control, message);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 按属性名方式获取多语言配置值
        /// </summary>
        /// <param name="language">当前语言</param>
        /// <param name="keyPrefix">语言属性前缀</param>
        /// <param name="item">窗口或者ToolStripItem控件</param>
        /// <param name="keyProperty">key属性</param>
        /// <param name="keySuffix">key后缀</param>
        /// <returns></returns>
        public virtual string GetTextWithPropertyName(Language language, string keyPrefix, object item, string keyProperty, string keySuffix = null)
        {
            // The key comes from the value of keyProperty: with prefix "MainForm", Name "BtnOk"
            // and suffix "ToolTip" it is "MainForm.BtnOk.ToolTip"; with no prefix and no suffix it
            // is just "BtnOk". A missing property or key gives an empty string, which callers read
            // as no translation.
            var keyPropertyInfo = item.GetType().GetProperty(keyProperty);
            if (keyPropertyInfo == null) return string.Empty;
            var defaultValue = keyPropertyInfo.GetValue(item)?.ToString() ?? string.Empty;
            var localeKey = defaultValue;
            localeKey = string.IsNullOrWhiteSpace(keyPrefix) ? localeKey : $"{keyPrefix}.{defaultValue}";
            localeKey = string.IsNullOrWhiteSpace(keySuffix) ? localeKey : $"{localeKey}.{keySuffix}";
            if (string.IsNullOrWhiteSpace(localeKey) || !language.ContainsKey(localeKey)) return string.Empty;
            // GetValue formats with no arguments, so a stored text containing a placeholder such
            // as {0} fails to format, and Language returns the raw text instead.
            return language.GetValue(localeKey);
        }

        /// <summary>
        /// 按属性名方式更新控件的文本（Text或者HeaderText）
        /// </summary>
        /// <param name="language">当前语言</param>
        /// <param name="keyPrefix">语言属性前缀</param>
        /// <param name="item">窗口或者ToolStripItem控件</param>
        /// <param name="propertyName">属性名称</param>
        public virtual bool UpdateTextWithPropertyName(Language language, string keyPrefix, object item, string propertyName)
        {
            // Name is always the key source here, so the key is the prefix plus Name with no
            // suffix, whatever property is written.
            return UpdateTextWithPropertyName(language, keyPrefix, item, "Name", propertyName);
        }

        /// <summary>
        /// 按属性名方式更新控件的文本（Text或者HeaderText）
        /// </summary>
        /// <param name="language">当前语言</param>
        /// <param name="keyPrefix">语言属性前缀</param>
        /// <param name="item">窗口或者ToolStripItem控件</param>
        /// <param name="keyProperty">key属性</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="keySuffix">key后缀</param>
        public virtual bool UpdateTextWithPropertyName(Language language, string keyPrefix, object item, string keyProperty, string propertyName, string keySuffix = null)
        {
            // Items without the target property (e.g. no HeaderText) are skipped before any
            // lookup.
            var itemPropertyInfo = item.GetType().GetProperty(propertyName);
            if (itemPropertyInfo == null) return false;
            var localeText = GetTextWithPropertyName(language, keyPrefix, item, keyProperty, keySuffix);
            // Empty or whitespace-only translations never overwrite the existing value, so the
            // designer text stays.
            if (string.IsNullOrWhiteSpace(localeText)) return false;
            // The target property must accept a string; SetValue throws otherwise, and the form
            // provider's LoadForm catches and logs it.
            itemPropertyInfo.SetValue(item, localeText);
            return true;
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
        /// 如果没有对应Key，返回指定的默认值
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="defaultValue">默认值</param>
        /// <param name="params">参数</param>
        /// <returns></returns>
        public string GetValueOrDefault(string key, string defaultValue, params object[] @params)
        {
            // Returns defaultValue when no language is registered for the current code; inside a
            // language, a missing key gives defaultValue, or an empty string if that is null.
            return GetLanguage()?.GetValueOrDefault(key, defaultValue, @params) ?? defaultValue;
        }

        /// <summary>
        /// 获取 Form前缀的值，如：MainForm.MainForm.GetValue("BtnConfirm", "M_BaseForm.BtnConfirm");
        /// </summary>
        /// <param name="form"></param>
        /// <param name="name"></param>
        /// <param name="defaultStr">无匹配时返回的默认值</param>
        /// <param name="params"></param>
        /// <returns></returns>
        public string GetValueOrDefault(Form form, string name, string defaultStr = "", params object[] @params)
        {
            // Example: a form named "MainForm" with name "BtnConfirm" looks up
            // "MainForm.BtnConfirm".
            return GetValueOrDefault(form.Name + "." + name, defaultStr, @params) ?? defaultStr;
        }

        /// <summary>
        /// 获取支持的语言列表
        /// </summary>
        /// <returns></returns>
        public string[] GetSupportedLanguages()
        {
            // All three list methods return an empty array, never null, when nothing is
            // registered; otherwise they return one entry per language, in the sorted order of the
            // code keys.
            string[] supportedLanguages = new string[] { };
            if (_languages.Count > 0)
            {
                // Entries come from Language.ToString, e.g. "English (en-US)".
                supportedLanguages = _languages.Values.Select(x => x.ToString()).ToArray();
            }
            return supportedLanguages;
        }

        /// <summary>
        /// 获取支持的语言代码列表
        /// </summary>
        /// <returns></returns>
        public string[] GetSupportedLanguageCodes()
        {
            string[] supportedLanguages = new string[] { };
            if (_languages.Count > 0)
            {
                supportedLanguages = _languages.Values.Select(x => x.Code).ToArray();
            }
            return supportedLanguages;
        }

        /// <summary>
        /// 获取支持的语言名称列表
        /// </summary>
        /// <returns></returns>
        public string[] GetSupportedLanguageLocaleNames()
        {
            string[] supportedLanguages = new string[] { };
            if (_languages.Count > 0)
            {
                supportedLanguages = _languages.Values.Select(x => x.LocaleName).ToArray();
            }
            return supportedLanguages;
        }
    }
}
