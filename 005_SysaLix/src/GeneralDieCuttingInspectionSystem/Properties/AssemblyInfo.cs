using SysaLix.PluginCore.Json;

// PluginCore maps the $ClassId of the [JsonSerializeFlag] settings of this program (DeviceSetting,
// DieCuttingProjectSetting) only if the assembly carries AssemblyJsonSerialize.
[assembly: AssemblyJsonSerialize("SysaLix.GeneralDieCuttingInspectionSystem")]
