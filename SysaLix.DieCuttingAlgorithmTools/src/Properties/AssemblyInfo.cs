using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;

// The plug-in loader (PluginCore Startup.Init) registers DieCuttingAlgorithmToolsController only
// if this dll carries PluginLib, and maps the tools' $ClassId only if it carries
// AssemblyJsonSerialize.
[assembly: PluginLib("SysaLix.DieCuttingAlgorithmTools")]
[assembly: AssemblyJsonSerialize("SysaLix.DieCuttingAlgorithmTools")]
