using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;

// The plug-in loader (PluginCore Startup.Init) registers the controllers and factories of a dll
// only if it carries PluginLib, and maps the $ClassId of its [JsonSerializeFlag] classes (camera
// configs, cameras, models) only if it carries AssemblyJsonSerialize.
[assembly: PluginLib("SysaLix.EVSCore")]
[assembly: AssemblyJsonSerialize("SysaLix.EVSCore")]
