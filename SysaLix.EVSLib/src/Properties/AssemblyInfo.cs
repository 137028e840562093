using SysaLix.PluginCore.Json;

// PluginCore maps the $ClassId of the [JsonSerializeFlag] classes of this dll (settings, flows)
// only if it carries AssemblyJsonSerialize.
[assembly: AssemblyJsonSerialize("SysaLix.EVSLib")]
