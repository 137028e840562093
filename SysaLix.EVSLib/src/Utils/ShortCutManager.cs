/*
 * Keeps a lookup from action and target to key code, filled from the shortcut settings by Init and
 * read by GetKey. The single instance locks its dictionary, so both calls may run on different
 * threads.
 */
using SysaLix.EVSLib.Settings;
using System.Collections.Generic;

namespace SysaLix.EVSLib.Utils
{
    /// <summary>
    /// 快捷键：按动作与对象查按键
    /// </summary>
    public class ShortCutManager
    {
        public const string ACTION_EDIT = "Edit";
        public const string ACTION_DELETE = "Delete";
        public const string ACTION_COPY = "Copy";
        public const string ACTION_PASTE = "Paste";

        public const string ALGORITHM_TOOL = "AlgorithmTool";

        public static ShortCutManager Instance { get; } = new ShortCutManager();

        private readonly Dictionary<string, int> _keys = new Dictionary<string, int>();

        private ShortCutManager()
        {
        }

        /// <summary>
        /// 以设置替换全部快捷键；同一动作与对象出现多次时取最后一个
        /// </summary>
        public void Init(IEnumerable<ShortCutSetting> settings)
        {
            lock (_keys)
            {
                // Cleared first, so shortcuts removed from the settings no longer answer.
                _keys.Clear();
                foreach (var setting in settings ?? new ShortCutSetting[0])
                {
                    if (setting != null)
                    {
                        _keys[GetName(setting.Action, setting.Target)] = setting.Key;
                    }
                }
            }
        }

        /// <summary>
        /// 动作与对象的按键（Keys 的值），未设置时为 0（Keys.None）
        /// </summary>
        public int GetKey(string action, string target)
        {
            lock (_keys)
            {
                return _keys.TryGetValue(GetName(action, target), out int key) ? key : 0;
            }
        }

        private static string GetName(string action, string target)
        {
            // Null parts become empty. For example, target AlgorithmTool with action Delete gives
            // AlgorithmTool.Delete, and a null target with Copy gives .Copy.
            return (target ?? string.Empty) + "." + (action ?? string.Empty);
        }
    }
}
