using SysaLix.PluginCore.Plugin;

// The plug-in loader (PluginCore Startup.Init) registers the simulated IO card of this dll only
// if it carries PluginLib.
[assembly: PluginLib("SysaLix.Plugins.SimulatedIOCard")]
