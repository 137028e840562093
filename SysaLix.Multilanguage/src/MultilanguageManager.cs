/*
 * Keeps one LanguageManager per assembly name in a process-wide dictionary and drives them
 * together. Init scans the language directory, creates a manager for each assembly named in a file
 * and moves all of them to the starting code. Later switches through ChangeLanguage,
 * ChangeLanguageByLocaleName or ChangeLanguageByCode go to every manager. GetInstance also creates
 * managers on demand, so a manager requested without language files exists but holds no languages.
 * CurrentLanguage records the last code that at least one manager accepted.
 */
using SysaLix.Log;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SysaLix.Multilanguage
{
    /// <summary>
    /// 多语言管理
    /// </summary>
    public static class MultilanguageManager
    {
        /// <summary>
        /// 应用程序集名称
        /// </summary>
        public static string EntryAssemblyName { get; set; }

        /// <summary>
        /// 当前的语言代码
        /// </summary>
        public static string CurrentLanguage { get; private set; }

        /// <summary>
        /// 语言文件目录
        /// </summary>
        public static string LanguageFilesDir { get; private set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang");

        /// <summary>
        /// 程序的语言在App.config中配置的节点名
        /// </summary>
        public static readonly string LanguageAppConfigKey = "Language";

        /// <summary>
        /// Keyed by assembly name; no code here removes entries.
        /// </summary>
        private static ConcurrentDictionary<string, LanguageManager> _instances = new ConcurrentDictionary<string, LanguageManager>();

        /// <summary>
        /// Set only after loading and the first switch finish, so an exception there leaves Init
        /// free to run again.
        /// </summary>
        private static bool _isInited = false;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="languageCode">需要初始化是加载的语言代码</param>
        /// <param name="baseDir">语言文件目录</param>
        public static void Init(string languageCode = null, string baseDir = null)
        {
            // Repeat calls are ignored, including ones with a different code or directory.
            if (_isInited) return;
            EntryAssemblyName = Assembly.GetEntryAssembly()?.GetName().Name;
            CurrentLanguage = languageCode;
            if (string.IsNullOrEmpty(CurrentLanguage))
            {
                // Falls back to the name of the thread's formatting culture, e.g. "en-US".
                CurrentLanguage = Thread.CurrentThread.CurrentCulture.Name;
            }
            if (baseDir == null) baseDir = LanguageFilesDir;
            LoadLanguages(baseDir);
            // autoReloadForms is false, so open forms keep their text; managers already on this
            // code are left as they are.
            ChangeLanguageByCode(CurrentLanguage, false);
            _isInited = true;
        }

        /// <summary>
        /// 程序集语言管理器
        /// </summary>
        /// <returns></returns>
        public static LanguageManager EntryInstance => string.IsNullOrEmpty(EntryAssemblyName)
                    ? GetInstance(Assembly.GetEntryAssembly())
                    : GetInstance(EntryAssemblyName);

        /// <summary>
        /// 获取语言管理器
        /// </summary>
        /// <returns></returns>
        public static LanguageManager GetInstance()
        {
            // Uses the assembly containing this code, which is this library, not the caller's
            // assembly.
            return GetInstance(Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// 获取语言管理器
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static LanguageManager GetInstance(Assembly assembly)
        {
            return GetInstance(assembly?.GetName()?.Name);
        }

        /// <summary>
        /// 获取语言管理器
        /// </summary>
        /// <param name="assemblyName">程序集名称</param>
        /// <returns></returns>
        public static LanguageManager GetInstance(string assemblyName)
        {
            // A null or empty name is logged and yields null, so EntryInstance returns null when
            // no entry assembly name is available.
            if (string.IsNullOrEmpty(assemblyName)) {
                LoggerHelper.Error($"LanguageManager 未找到，参数无效：assemblyName={assemblyName}", null);
                return null;
            }
            // Any other name gets a new empty manager on first use and the same instance on later
            // calls.
            if (!_instances.ContainsKey(assemblyName))
            {
                _instances[assemblyName] = new LanguageManager(assemblyName);
            }
            return _instances[assemblyName];
        }

        /// <summary>
        /// 注册窗口语言切换提供器
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static bool RegisterLanguageFormProvider(Assembly assembly, ILanguageFormProvider provider)
        {
            var manger = GetInstance(assembly?.GetName()?.Name);
            // Fails only for an unnamed assembly or a null provider; an assembly with no languages
            // gets a new manager, which receives the provider.
            if (manger == null || provider == null) return false;
            manger.LanguageFormProvider = provider;
            return true;
        }

        /// <summary>
        /// 加载语言
        /// </summary>
        /// <param name="baseDir"></param>
        private static void LoadLanguages(string baseDir)
        {
            var dir = new DirectoryInfo(baseDir);
            // A missing directory is skipped without error, leaving the managers without
            // languages.
            if (!dir.Exists) return;
            var fileInfos = dir.GetFiles();
            foreach (var fileInfo in fileInfos)
            {
                if (fileInfo.Name.EndsWith(".properties"))
                {
                    var segments = fileInfo.Name.Split('.');
                    // Needs at least assembly, code, display name and extension. Example:
                    // "My.App.en-US.English.properties" splits into five segments, giving Code
                    // "en-US", LocaleName "English" and assembly "My.App".
                    if (segments.Length >= 4)
                    {
                        var localeName = segments[segments.Length - 3];
                        var code = segments[segments.Length - 2];
                        // The assembly name is every segment before the code, so it may contain dots
                        // and the code itself.
                        var assemblyName = string.Join(".", segments, 0, segments.Length - 3);
                        var language = new Language
                        {
                            Assembly = assemblyName,
                            Code = localeName,
                            LocaleName = code
                        };
                        language.LoadFromFile(fileInfo.FullName);
                        // The language goes to the manager named after the file's assembly part,
                        // which matches the Assembly set above.
                        GetInstance(assemblyName).AddLanguage(language);
                    }
                }
            }
        }

        /// <summary>
        /// 根据语言显示名称切换语言
        /// </summary>
        /// <param name="localeName">语言显示名称</param>
        /// <param name="autoReloadForms">是否自动加载</param>
        /// <returns></returns>
        public static bool ChangeLanguageByLocaleName(string localeName, bool autoReloadForms = true)
        {
            // Only the entry assembly's languages are searched for the display name; if none
            // matches, the null language makes the switch return false.
            return ChangeLanguage(EntryInstance.Languages.FirstOrDefault(x => x.LocaleName == localeName), autoReloadForms);
        }

        /// <summary>
        /// 切换语言  
        /// </summary>
        /// <param name="language"></param>
        /// <param name="autoReloadForms"></param>
        /// <returns></returns>
        public static bool ChangeLanguage(Language language, bool autoReloadForms = true)
        {
            return ChangeLanguageByCode(language?.Code, autoReloadForms);
        }

        /// <summary>
        /// 根据语言代码切换语言
        /// </summary>
        /// <param name="languageCode"></param>
        /// <param name="autoReloadForms"></param>
        /// <returns></returns>
        public static bool ChangeLanguageByCode(string languageCode, bool autoReloadForms = true)
        {
            if (string.IsNullOrWhiteSpace(languageCode)) return false;
            var result = true;
            bool anyOneChanged = false;
            // result stays true only if every manager accepted the code or already had it, so one
            // manager without that language makes the call false while the others still switch.
            // With no managers the loop is skipped and true is returned.
            foreach (var instance in _instances.Values)
            {
                var changeResult = instance.ChangeLanguageByCode(languageCode, autoReloadForms);
                anyOneChanged |= changeResult;
                result &= changeResult;
            }
            if (anyOneChanged)
            {
                // Updated when at least one manager accepted the code, even if the overall result
                // is false.
                CurrentLanguage = languageCode;
            }
            return result;
        }
    }
}
