/*
 * Maps plugin codes to types and creates a new instance on each request.
 */
using System;
using System.Collections.Generic;

namespace SysaLix.PluginCore.Plugin
{
    public class PluginFactory : IPluginFactory
    {
        private readonly Dictionary<string, Type> _dic = new Dictionary<string, Type>();

        public void Register(string code, Type type)
        {
            // The first registration of a code wins; later ones are ignored.
            if (_dic.ContainsKey(code))
                return;
            _dic.Add(code, type);
        }

        public T GetPlugin<T>(string code) where T : class
        {
            // A new instance is made through the public parameterless constructor. The result is
            // null for an unknown code or when the type is not a T.
            if (_dic.TryGetValue(code, out Type type))
                return Activator.CreateInstance(type) as T;
            return null;
        }
    }
}
