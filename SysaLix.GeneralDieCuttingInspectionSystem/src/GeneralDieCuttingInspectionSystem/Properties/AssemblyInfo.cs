using SysaLix.PluginCore.Json;
using System.Reflection;

// PluginCore maps the $ClassId of the [JsonSerializeFlag] settings of this program (DeviceSetting,
// DieCuttingProjectSetting) only if the assembly carries AssemblyJsonSerialize.
[assembly: AssemblyJsonSerialize("SysaLix.GeneralDieCuttingInspectionSystem")]

// The main window's title is the file description and its version item the product version.
[assembly: AssemblyTitle("模切检测系统")]
[assembly: AssemblyProduct("模切检测系统")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
