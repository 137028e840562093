/*
 * Lists the plugin kinds and defines PluginInfo, the plugin metadata object. PluginInfo carries a
 * fixed class id, so it keeps its concrete type when serialized with JsonClassConverter. Its icon
 * is not stored on the object; each read looks up a PNG file under the application's Icons folder
 * by runtime type name and plugin code.
 */
using SysaLix.PluginCore.Json;

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SysaLix.PluginCore.Plugin
{
    public enum PluginType
    {
        /// <summary>
        /// 算法检测工具
        /// </summary>
        AlgorithmTool,
        /// <summary>
        /// 图像预处理工具
        /// </summary>
        Preprocessor,
        /// <summary>
        /// 相机控制器
        /// </summary>
        CameraController,
        /// <summary>
        /// IO控制器
        /// </summary>
        IOController
    }

    [JsonSerializeFlag("4d377e4d-a783-41fd-bdf0-cf202f53af83")]
    public class PluginInfo : IPluginInfo
    {
        public const string IconsDir = "Icons";

        public string CategoryCode { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int Sequence { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// Every read loads the image from disk again. A missing file, or a file that fails to
        /// load, gives null.
        /// </summary>
        public Image Icon
        {
            get
            {
                var pluginTypeName = GetType().Name;

                Image icon = null;
                // GetType() is the runtime type, so subclasses pick their own folder. For example,
                // a subclass CameraInfo with Code "Cam1" looks for
                // BaseDirectory\Icons\CameraInfo\Cam1 followed by the ".Png" extension.
                var iconFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, IconsDir, pluginTypeName, Code);
                iconFile += $".{ImageFormat.Png}";

                try
                {
                    if (File.Exists(iconFile))
                    {
                        icon = Image.FromFile(iconFile);
                    }
                }
                catch
                {

                }
                return icon;
            }
        }

        /// <summary>
        /// JsonClassConverter needs a parameterless constructor to create the object before
        /// populating it.
        /// </summary>
        public PluginInfo() { }

        public PluginInfo (string categoryCode, string code, string name,string description = null, int sequence = 999, bool visible = true)
        {
            CategoryCode = categoryCode;
            Code = code;
            Name = name;

            // When no description is given, the name is used; sequence defaults to 999 and visible
            // to true.
            Description = description ?? name;
            Sequence = sequence;
            Visible = visible;
        }

        /// <summary>
        /// Copies every stored value, while the icon is looked up again on demand.
        /// </summary>
        public PluginInfo(PluginInfo pluginInfo)
        {
            CategoryCode = pluginInfo.CategoryCode;
            Code = pluginInfo.Code;
            Name = pluginInfo.Name;
            Description = pluginInfo.Description;
            Sequence = pluginInfo.Sequence;
            Visible = pluginInfo.Visible;
        }
    }
}
