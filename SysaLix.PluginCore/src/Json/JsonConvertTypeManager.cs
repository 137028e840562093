/*
 * Holds the process-wide table from class-id strings to types that JsonClassConverter uses when
 * reading. Init fills it from every assembly already loaded that is marked with
 * AssemblyJsonSerializeAttribute. It must therefore run after plugin assemblies are loaded and
 * before any flagged data is deserialized.
 */
using SysaLix.Log;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SysaLix.PluginCore.Json
{
    public static class JsonConvertTypeManager
    {
        private static Dictionary<string, Type> _jsonSerializeTypes = new Dictionary<string, Type>();

        public static bool TryGetSerializeType(string classId, out Type classType)
        {
            return _jsonSerializeTypes.TryGetValue(classId, out classType);
        }

        public static void Init()
        {
            try
            {
                // Only assemblies already loaded into the AppDomain are seen; an assembly loaded
                // later is not included unless Init runs again.
                var jsonAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(x => x.GetCustomAttribute(typeof(AssemblyJsonSerializeAttribute)) != null);

                foreach (var assembly in jsonAssemblies)
                {
                    RegisterJsonSerializeTypes(assembly);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a duplicate id, is logged and rethrown, so startup stops
                // here.
                LoggerHelper.Error("Cache JsonSerializeType Error!", ex);
                throw;
            }
        }

        private static void RegisterJsonSerializeTypes(Assembly assembly)
        {
            if (assembly is null)
            {
                return;
            }

            // Only classes are registered, although the attribute also allows an assembly as
            // target.
            var jsonSerializeTypes = assembly.GetTypes().Where(x => x.IsClass && x.GetCustomAttribute(typeof(JsonSerializeFlagAttribute)) != null);
            foreach (var type in jsonSerializeTypes)
            {
                var jsonSerializeClassId = type.GetCustomAttribute<JsonSerializeFlagAttribute>().ClassId.ToString();
                // A repeated id for a type with the same full name is ignored, so calling Init
                // again is harmless. The same id on two different types throws.
                if (!_jsonSerializeTypes.ContainsKey(jsonSerializeClassId))
                {
                    _jsonSerializeTypes.Add(jsonSerializeClassId, type);
                }
                else if (_jsonSerializeTypes[jsonSerializeClassId].FullName != type.FullName)
                {
                    var exMsg = jsonSerializeClassId + " is duplicated, Type1: " + type.FullName + ", Type2: " + _jsonSerializeTypes[jsonSerializeClassId].FullName;
                    LoggerHelper.Error(exMsg);
                    throw new ArgumentException(exMsg);
                }
            }
        }
    }
}
