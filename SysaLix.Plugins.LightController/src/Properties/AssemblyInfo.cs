using SysaLix.PluginCore.Plugin;

// The plug-in loader (PluginCore Startup.Init) registers the ChuangShi light controllers of this
// dll only if it carries PluginLib.
[assembly: PluginLib("SysaLix.Plugins.LightController")]
