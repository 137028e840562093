using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;

// The plug-in loader (PluginCore Startup.Init) registers the HikVision camera controller of this
// dll only if it carries PluginLib, and maps HikVisionCamera's $ClassId only if it carries
// AssemblyJsonSerialize.
[assembly: PluginLib("SysaLix.Plugin.Cameras.HikVisionCamera")]
[assembly: AssemblyJsonSerialize("SysaLix.Plugin.Cameras.HikVisionCamera")]
