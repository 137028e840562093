using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;

// The plug-in loader (PluginCore Startup.Init) registers VirtualCameraController only if this dll
// carries PluginLib, and maps VirtualCamera's $ClassId only if it carries AssemblyJsonSerialize.
[assembly: PluginLib("SysaLix.Plugin.Cameras.VirtualCamera")]
[assembly: AssemblyJsonSerialize("SysaLix.Plugin.Cameras.VirtualCamera")]
