/*
 * Describes one loaded plugin library: its name, its assembly and its plugin metadata.
 */
using System.Reflection;

namespace SysaLix.PluginCore.Plugin
{
    public class PluginLibInfo
    {
        public string Name { get; internal set; }

        public Assembly Assembly { get; internal set; }

        public IPluginInfo[] Plugins { get; internal set; }
    }
}
