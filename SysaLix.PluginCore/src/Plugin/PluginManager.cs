/*
 * Process-wide singleton that resolves services from the shared container and keeps the list of
 * plugin libraries that ContainerInstaller reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SysaLix.PluginCore.Plugin
{
    public class PluginManager
    {
        private readonly List<PluginLibInfo> _pluginLibs;
        /// <summary>
        /// Callers get a read-only view of the live list, so later registrations show up in it.
        /// </summary>
        public IReadOnlyList<PluginLibInfo> PluginLibs => _pluginLibs.AsReadOnly();

        private PluginManager()
        {
            _pluginLibs = new List<PluginLibInfo>();
        }

        public static readonly PluginManager Instance = new PluginManager();

        /// <summary>
        /// Any resolution failure, including a missing registration, returns default instead of
        /// throwing, so callers cannot tell missing from failing.
        /// </summary>
        public T GetFactory<T>()
        {
            try
            {
                return Container.Default.Resolve<T>();
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// Resolves the service registered for the given type and gives null when the result is not
        /// a T.
        /// </summary>
        public T GetFactory<T>(Type type) where T : class 
        {
            try
            {
                return Container.Default.Resolve(type) as T;
            }
            catch (Exception)
            {
                return default;
            }
        }

        public void RegisterPluginLib(Assembly assembly)
        {
            var plugLibAttr = Attribute.GetCustomAttribute(assembly, typeof(PluginLibAttribute)) as PluginLibAttribute;
            // Assemblies without PluginLibAttribute are ignored.
            if (plugLibAttr is null)
            {
                return;
            }
            var plugLib = new PluginLibInfo
            {
                Assembly = assembly,
                Name = plugLibAttr.Name
            };
            if (!_pluginLibs.Contains(plugLib))
            {
                _pluginLibs.Add(plugLib);
            }

            var plugs = new List<IPluginInfo>();

            plugLib.Plugins = plugs.ToArray();
        }
    }
}
