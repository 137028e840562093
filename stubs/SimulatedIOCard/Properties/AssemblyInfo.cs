// Stand-in for the machine's IO card (a device; no plug-in in the parts): the simulated card of
// SimulatedIOController.cs.
using SysaLix.PluginCore.Plugin;

// The plug-in loader (PluginCore Startup.Init) registers the simulated IO card of this dll only
// if it carries PluginLib.
[assembly: PluginLib("SysaLix.Plugins.SimulatedIOCard")]
