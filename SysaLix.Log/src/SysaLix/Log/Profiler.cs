/*
 * Times consecutive named sections plus a total. The total stopwatch runs from construction; Start
 * closes any open section and opens the next, and Stop closes the last one and freezes the total.
 * Finished sections are kept in order with their milliseconds.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SysaLix.Log
{
    /// <summary>
    /// 分段计时：Start(name) 开始一段（同时结束上一段），Stop() 结束当前段
    /// </summary>
    public class Profiler
    {
        private readonly string _name;
        private readonly Stopwatch _total = Stopwatch.StartNew();
        private readonly List<KeyValuePair<string, long>> _sections = new List<KeyValuePair<string, long>>();
        private readonly Stopwatch _section = new Stopwatch();
        private string _sectionName;

        public Profiler() : this(string.Empty)
        {
        }

        public Profiler(string name)
        {
            _name = name;
        }

        public void Start(string name = null)
        {
            EndSection();
            // Unnamed sections are numbered by position: with two already stored, the next one is
            // "Section 3".
            _sectionName = name ?? $"Section {_sections.Count + 1}";
            _section.Restart();
        }

        public void Stop()
        {
            EndSection();
            _total.Stop();
        }

        /// <summary>
        /// 总耗时（毫秒）
        /// </summary>
        public long GetTotalElapsedTime()
        {
            return _total.ElapsedMilliseconds;
        }

        /// <summary>
        /// 第 index 段的耗时（毫秒）
        /// </summary>
        public long GetElapsedTime(int index)
        {
            // An index at or past the stored count, such as that of a section still running, gives
            // 0.
            return index < _sections.Count ? _sections[index].Value : 0;
        }

        public string GetElapsedTimeString()
        {
            var sections = _sections.Select(x => $"{x.Key}: {x.Value}ms");
            // Trim drops the leading space left by an empty name.
            return $"{_name} Total: {GetTotalElapsedTime()}ms; {string.Join("; ", sections)}".Trim();
        }

        private void EndSection()
        {
            // With no open section nothing is added, so a repeated Stop records nothing.
            if (_sectionName == null) return;
            _section.Stop();
            _sections.Add(new KeyValuePair<string, long>(_sectionName, _section.ElapsedMilliseconds));
            _sectionName = null;
        }
    }
}
