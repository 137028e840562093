/*
 * Loads, holds and saves one project: its own fields, a cache of typed settings and its image
 * process flows, all under a directory named after the project. Load reads Project.json, then
 * every setting file that exists and every flow file, attaching each flow to the project, loading
 * its images and initializing its tools. Save writes the same pieces back. _locker serializes
 * access to the settings cache and the file writes. _imageFiles lets a repeated save skip an image
 * file already written from, or read into, the same bitmap. CreateFrom builds an unsaved project
 * from the application setting, and Clone makes a deep copy for save-as.
 */
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Project;
using SysaLix.EVSCore.Storage;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Utils;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SysaLix.EVSLib.Project
{
    /// <summary>
    /// 项目（物料）：名称、说明、切换项目的 IO 端口，各项设置与图像处理流程。
    /// 保存在项目目录 BaseDir（项目根目录下以名称命名）：Project.json，Setting\*.json，
    /// ImageProcessFlow\&lt;序号&gt;.json，基准图 ReferenceImage\、遮罩图 MaskImage\。
    /// </summary>
    public class ProjectConfig
    {
        /// <summary>
        /// Name of the project's own JSON file in BaseDir, shared by Save and Load.
        /// </summary>
        public const string FileName = "Project";
        public const string SettingDir = "Setting";
        public const string ImageProcessFlowDir = "ImageProcessFlow";
        public const string ReferenceImageDir = "ReferenceImage";
        public const string MaskImageDir = "MaskImage";

        /// <summary>
        /// 设置类型对应的保存名称与类；同一设置的多个类型名称取同一个值，因此读写同一个文件
        /// </summary>
        private static readonly Dictionary<ProjectSettingType, KeyValuePair<string, Type>> SettingTypes = new Dictionary<ProjectSettingType, KeyValuePair<string, Type>>
        {
            { ProjectSettingType.GenernalSetting, new KeyValuePair<string, Type>("ProjectSetting", typeof(ProjectSetting)) },
            { ProjectSettingType.InputOutput, new KeyValuePair<string, Type>("IOControlSetting", typeof(IOControlSetting)) },
            { ProjectSettingType.LightController, new KeyValuePair<string, Type>("LightControllerSetting", typeof(LightControllerSetting)) },
            { ProjectSettingType.FTP, new KeyValuePair<string, Type>("FTPSetting", typeof(FTPInfo)) },
            { ProjectSettingType.PLC, new KeyValuePair<string, Type>("PLCSetting", typeof(PLCSetting)) },
            { ProjectSettingType.PluginCommunication, new KeyValuePair<string, Type>("ComSetting", typeof(ComSetting)) },
            { ProjectSettingType.BarCode, new KeyValuePair<string, Type>("BarCodeSetting", typeof(BarCodeSetting)) },
            { ProjectSettingType.FileOutput, new KeyValuePair<string, Type>("FileOutputSetting", typeof(FileOutputSetting)) },
            { ProjectSettingType.PLCOutputSetting, new KeyValuePair<string, Type>("PLCOutputSetting", typeof(PLCOutputSetting)) },
            { ProjectSettingType.IOOutputSetting, new KeyValuePair<string, Type>("IOOutputSetting", typeof(IOOutputSetting)) },
        };

        /// <summary>
        /// Guards the settings cache and the setting, flow and image writes, so concurrent saves do
        /// not interleave on disk or in the cache.
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        /// 已加载或已保存的设置，LoadSetting 默认返回的就是这些对象
        /// </summary>
        private Dictionary<ProjectSettingType, object> _settings = new Dictionary<ProjectSettingType, object>();

        /// <summary>
        /// 已写入（或从其读出）各图像文件的图像，同一图像不再重写
        /// </summary>
        private readonly Dictionary<string, System.Drawing.Bitmap> _imageFiles = new Dictionary<string, System.Drawing.Bitmap>();

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// 切换到本项目的 IO 输入端口，-1 为不用
        /// </summary>
        public int IoPort { get; set; } = -1;

        /// <summary>
        /// 项目目录
        /// </summary>
        [JsonIgnore]
        public string BaseDir { get; private set; }

        /// <summary>
        /// 图像处理流程，按序号
        /// </summary>
        [JsonIgnore]
        public Dictionary<int, ImageProcessFlowConfig> ImageProcessFlowMap { get; private set; } = new Dictionary<int, ImageProcessFlowConfig>();

        /// <summary>
        /// 图像处理流程，按序号排列
        /// </summary>
        [JsonIgnore]
        public ImageProcessFlowConfig[] ImageProcessFlows => ImageProcessFlowMap.Values.OrderBy(x => x.Index).ToArray();

        /// <summary>
        /// 序号对应的流程，没有时为 null
        /// </summary>
        public ImageProcessFlowConfig GetImageProcessFlow(int index)
        {
            return ImageProcessFlowMap.TryGetValue(index, out var flow) ? flow : null;
        }

        /// <summary>
        /// 按名称设置项目目录（改名、另存为之后）
        /// </summary>
        public void ChangeBaseDirByName()
        {
            // A null name gives the project root folder itself. The path is only computed here; no
            // directory is created.
            BaseDir = Path.Combine(FileDirectory.ProjectFolder, Name ?? string.Empty);
        }

        #region 设置
        /// <summary>
        /// 设置类型由 T 决定：类正是 T 的设置，其次是类可作为 T 的设置
        /// </summary>
        public T LoadSetting<T>() where T : class
        {
            // First pass: exact match on the registered class. A miss returns
            // default(KeyValuePair), whose Type is null, and that null is how a miss is detected.
            var type = SettingTypes.FirstOrDefault(x => x.Value.Value == typeof(T));
            if (type.Value.Value == null)
            {
                // Second pass: the first entry whose class can be assigned to T, so asking for a
                // base type or an interface returns whichever matching entry the dictionary yields
                // first.
                type = SettingTypes.FirstOrDefault(x => typeof(T).IsAssignableFrom(x.Value.Value));
            }
            if (type.Value.Value == null)
            {
                throw new ArgumentException($"{typeof(T).Name} is no project setting");
            }
            // Goes through the cache, since useCache defaults to true.
            return LoadSetting<T>(type.Key);
        }

        /// <summary>
        /// 读取设置，项目没有此设置时为 null。
        /// useCache 为 true 时返回项目中的设置对象本身（修改后 Save 或 SaveSetting 即保存）；
        /// 为 false 时返回一个副本：从文件读出，尚未保存过时为项目中设置的拷贝；修改后需 SaveSetting。
        /// </summary>
        public T LoadSetting<T>(ProjectSettingType type, bool useCache = true) where T : class
        {
            // Validates the type first, so an unknown type throws even when nothing is cached.
            var settingType = GetSettingType(type);
            object setting;
            lock (_locker)
            {
                // Only the lookup is locked; the object returned is shared, and changes made to it
                // are not locked.
                _settings.TryGetValue(type, out setting);
            }
            if (useCache)
            {
                return setting as T;
            }
            // The file wins over the cache: if a setting file exists, its content is returned even
            // when the cached object has unsaved changes. Otherwise the cached object is
            // deep-copied, and with neither the result is null. A T that does not fit the stored
            // class also gives null.
            return (ReadSetting(settingType) ?? CloneSetting(setting)) as T;
        }

        /// <summary>
        /// 替换项目中的设置并写入文件
        /// </summary>
        public void SaveSetting(ProjectSettingType type, object setting)
        {
            var settingType = GetSettingType(type);
            lock (_locker)
            {
                // Passing null clears the cached value, and WriteSetting then deletes the setting
                // file.
                _settings[type] = setting;
                WriteSetting(settingType.Key, setting);
            }
        }

        private static KeyValuePair<string, Type> GetSettingType(ProjectSettingType type)
        {
            if (!SettingTypes.TryGetValue(type, out var settingType))
            {
                throw new ArgumentOutOfRangeException(nameof(type), type, "Unknown project setting type");
            }
            return settingType;
        }

        /// <summary>
        /// 按实际类型深拷贝（SerializingClone 以声明类型 object 拷贝会得到 JObject）
        /// </summary>
        private static object CloneSetting(object setting)
        {
            return setting == null ? null : JsonConvert.DeserializeObject(setting.Serialize(), setting.GetType(), JsonSerializeExtensions.DefaultConverter);
        }

        private object ReadSetting(KeyValuePair<string, Type> settingType)
        {
            // A project with no directory has nothing to read, so callers fall back to the cache.
            if (BaseDir == null)
            {
                return null;
            }
            var file = Path.Combine(BaseDir, SettingDir, settingType.Key + JsonStorage.FileExtension);
            if (!File.Exists(file))
            {
                return null;
            }
            // A malformed file is logged and treated as missing, so Load carries on without that
            // setting.
            try
            {
                return JsonConvert.DeserializeObject(File.ReadAllText(file), settingType.Value, JsonSerializeExtensions.DefaultConverter);
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"Project {Name} setting {file} unreadable: {ex.Message}", ex);
                return null;
            }
        }

        private void WriteSetting(string name, object setting)
        {
            // Without BaseDir nothing is written, but the cache keeps the value for a later Save.
            if (BaseDir == null)
            {
                return;
            }
            // Null means the setting was removed, so its file is deleted rather than written
            // empty.
            if (setting == null)
            {
                var file = Path.Combine(BaseDir, SettingDir, name + JsonStorage.FileExtension);
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                return;
            }
            new JsonStorage(BaseDir).Save(name, setting, SettingDir);
        }
        #endregion

        #region 保存、加载
        /// <summary>
        /// 保存全部流程（含基准图、遮罩图）
        /// </summary>
        public bool SaveProcessFlows()
        {
            // &= keeps going after a failure so every flow is attempted; the result is true only
            // if every flow saved.
            bool ok = true;
            foreach (var flow in ImageProcessFlows)
            {
                ok &= SaveProcessFlow(flow);
            }
            return ok;
        }

        /// <summary>
        /// 保存一个流程及其基准图、遮罩图图像
        /// </summary>
        internal bool SaveProcessFlow(ImageProcessFlowConfig flow)
        {
            // Any failure in the JSON or image writes is logged and returns false; whatever was
            // written before the failure stays on disk.
            try
            {
                lock (_locker)
                {
                    // The flow is stored under its index as the name, and Load later finds it by
                    // the storage file extension.
                    new JsonStorage(BaseDir).Save(flow.Index.ToString(), flow, ImageProcessFlowDir);
                    SaveImages(ReferenceImageDir, flow.ReferenceImages.Values);
                    // MaskImage values pass as IReferenceImage, so masks take the same save path
                    // into their own folder.
                    SaveImages(MaskImageDir, flow.MaskImages.Values);
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"Project {Name} save ImageProcessFlow {flow.Index} error: {ex.Message}", ex);
                return false;
            }
        }

        private void SaveImages(string dir, IEnumerable<IReferenceImage> images)
        {
            foreach (var image in images.Where(x => x?.BitmapImage != null))
            {
                var folder = Path.Combine(BaseDir, dir);
                var file = Path.Combine(folder, image.Code + "." + image.Ext);
                // The write is skipped only if this exact bitmap object was last written to or
                // read from this path and the file still exists. A replaced bitmap is written
                // again, even with identical pixels.
                if (_imageFiles.TryGetValue(file, out var saved) && ReferenceEquals(saved, image.BitmapImage) && File.Exists(file))
                {
                    continue;
                }
                Directory.CreateDirectory(folder);
                // Locks on the bitmap itself, so the save does not overlap other code that locks
                // the same bitmap while using it.
                lock (image.BitmapImage)
                {
                    image.BitmapImage.Save(file, ImageFormatOf(image.Ext));
                }
                _imageFiles[file] = image.BitmapImage;
            }
        }

        private static System.Drawing.Imaging.ImageFormat ImageFormatOf(string ext)
        {
            // Leading dots and case are ignored, so ".JPG" maps to JPEG. An unknown or empty
            // extension falls back to PNG, while the file name keeps its own extension.
            switch ((ext ?? string.Empty).TrimStart('.').ToLowerInvariant())
            {
                case "bmp": return System.Drawing.Imaging.ImageFormat.Bmp;
                case "jpg":
                case "jpeg": return System.Drawing.Imaging.ImageFormat.Jpeg;
                case "tif":
                case "tiff": return System.Drawing.Imaging.ImageFormat.Tiff;
                default: return System.Drawing.Imaging.ImageFormat.Png;
            }
        }

        /// <summary>
        /// 保存项目：项目信息、全部设置、全部流程
        /// </summary>
        public bool Save()
        {
            try
            {
                // A project that was never saved or loaded gets its directory from its name here.
                if (BaseDir == null)
                {
                    ChangeBaseDirByName();
                }
                lock (_locker)
                {
                    // BaseDir, the flow map and the flow array are JsonIgnore, so they stay out of
                    // Project.json.
                    new JsonStorage(BaseDir).Save(FileName, this);
                    // Every cached setting is written. A cached null deletes its file.
                    foreach (var setting in _settings)
                    {
                        WriteSetting(SettingTypes[setting.Key].Key, setting.Value);
                    }
                }
                // The return value follows the flows: a flow failure gives false even though the
                // project and settings were already written.
                return SaveProcessFlows();
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"Project {Name} save error: {ex.Message}", ex);
                return false;
            }
        }

        /// <summary>
        /// 从项目目录加载项目，目录中没有项目时为 null
        /// </summary>
        internal static ProjectConfig Load(string baseDir)
        {
            // A directory without the project file gives null, so callers can skip it.
            var project = new JsonStorage(baseDir).Load<ProjectConfig>(FileName);
            if (project == null)
            {
                return null;
            }
            // Set before the settings are read, since ReadSetting returns nothing without BaseDir.
            project.BaseDir = baseDir;

            foreach (var settingType in SettingTypes)
            {
                // Only settings with a readable file enter the cache. The others stay absent, and
                // LoadSetting returns null for them.
                var setting = project.ReadSetting(settingType.Value);
                if (setting != null)
                {
                    project._settings[settingType.Key] = setting;
                }
            }

            var flowDir = new DirectoryInfo(Path.Combine(baseDir, ImageProcessFlowDir));
            if (flowDir.Exists)
            {
                foreach (var file in flowDir.GetFiles("*" + JsonStorage.FileExtension))
                {
                    // Each JSON file in the flow folder becomes a flow, and an unreadable one is
                    // skipped. The map is keyed by the Index stored in the JSON, not by the file
                    // name.
                    var flow = new JsonStorage(flowDir.FullName).Load<ImageProcessFlowConfig>(Path.GetFileNameWithoutExtension(file.Name));
                    if (flow == null)
                    {
                        continue;
                    }
                    // Attached first, so the flow has its Project and non-null dictionaries before
                    // the image and tool loops below.
                    project.AddImageProcessFlow(flow);
                    project.LoadImages(ReferenceImageDir, flow.ReferenceImages.Values);
                    project.LoadImages(MaskImageDir, flow.MaskImages.Values);
                    foreach (var tool in flow.AlgorithmTools.Values.Where(x => x != null))
                    {
                        // Images are already loaded at this point, so the reference image handed
                        // to the tool carries its bitmap. Each tool is then initialized with all
                        // tools of the same flow.
                        tool.DetectionReferenceImage = flow.GetReferenceImage(tool.DetectionReferenceImageCode);
                        tool.Init(flow.AlgorithmTools.Values, false);
                    }
                }
            }
            return project;
        }

        private void LoadImages(string dir, IEnumerable<IReferenceImage> images)
        {
            foreach (var image in images.Where(x => x != null))
            {
                var file = Path.Combine(BaseDir, dir, image.Code + "." + image.Ext);
                // Only a non-null bitmap is recorded in _imageFiles. A later save then skips
                // rewriting that file as long as the same bitmap object stays in place.
                image.BitmapImage = ImageUtility.LoadBitmapFromFile(file);
                if (image.BitmapImage != null)
                {
                    _imageFiles[file] = image.BitmapImage;
                }
            }
        }

        private void AddImageProcessFlow(ImageProcessFlowConfig flow)
        {
            // Replaces null dictionaries left by JSON, so later code can enumerate them without
            // checks. A flow with an Index already in the map replaces the old one.
            flow.Project = this;
            flow.AlgorithmTools = flow.AlgorithmTools ?? new Dictionary<string, IAlgorithmTool>();
            flow.ReferenceImages = flow.ReferenceImages ?? new Dictionary<string, IReferenceImage>();
            flow.MaskImages = flow.MaskImages ?? new Dictionary<string, MaskImage>();
            ImageProcessFlowMap[flow.Index] = flow;
        }
        #endregion

        /// <summary>
        /// 新项目（未保存，名称为空）：设置取本机设置的副本，流程取本机各流程的相机与配置
        /// </summary>
        internal static ProjectConfig CreateFrom(AppSetting appSetting)
        {
            // The name is empty and BaseDir is unset, so a Save before naming would derive the
            // project root itself as BaseDir.
            var project = new ProjectConfig { Name = string.Empty };
            // Each application setting is copied, so project edits leave the application setting
            // unchanged; a fresh default is used where the copy is null.
            project._settings[ProjectSettingType.GenernalSetting] = appSetting.ProjectSetting.SerializingClone() ?? new ProjectSetting();
            project._settings[ProjectSettingType.InputOutput] = appSetting.IOControlSetting.SerializingClone() ?? new IOControlSetting();
            project._settings[ProjectSettingType.LightController] = appSetting.LightControlSetting.SerializingClone() ?? new LightControllerSetting();
            project._settings[ProjectSettingType.FTP] = appSetting.FTPSetting.SerializingClone() ?? new FTPInfo();
            project._settings[ProjectSettingType.PLC] = appSetting.PLCSetting.SerializingClone() ?? new PLCSetting();
            project._settings[ProjectSettingType.PluginCommunication] = appSetting.ComSetting.SerializingClone() ?? new ComSetting();
            project._settings[ProjectSettingType.BarCode] = appSetting.BarCodeSetting.SerializingClone() ?? new BarCodeSetting();
            // The output settings are not taken from the application setting; they start as new,
            // empty objects.
            project._settings[ProjectSettingType.FileOutput] = new FileOutputSetting();
            project._settings[ProjectSettingType.PLCOutputSetting] = new PLCOutputSetting();
            project._settings[ProjectSettingType.IOOutputSetting] = new IOOutputSetting();
            foreach (var flow in appSetting.ImageProcessFlows.Where(x => x != null))
            {
                // Flows keep the machine's cameras and camera configs but start with no tools and
                // no images.
                project.AddImageProcessFlow(flow.CloneWithoutTools());
            }
            return project;
        }

        /// <summary>
        /// 深拷贝（另存为用）：项目信息、设置、流程及其算法工具和图像；项目目录不变，改名后用 ChangeBaseDirByName
        /// </summary>
        public ProjectConfig Clone()
        {
            // BaseDir is copied too, so saving the clone before ChangeBaseDirByName writes into
            // the source project's directory.
            var clone = new ProjectConfig
            {
                Name = Name,
                Description = Description,
                IoPort = IoPort,
                BaseDir = BaseDir,
            };
            lock (_locker)
            {
                foreach (var setting in _settings)
                {
                    // Settings are deep-copied by their runtime type, so changes in the clone do
                    // not reach this project's objects.
                    clone._settings[setting.Key] = CloneSetting(setting.Value);
                }
            }
            foreach (var flow in ImageProcessFlows)
            {
                // A JSON round trip copies the flow and its tools. The camera is then set back to
                // the same object, and the images are cloned separately.
                var flowClone = flow.SerializingClone();
                flowClone.Camera = flow.Camera;
                flowClone.ReferenceImages = flow.ReferenceImages.ToDictionary(x => x.Key, x => (IReferenceImage)x.Value.Clone());
                flowClone.MaskImages = flow.MaskImages.ToDictionary(x => x.Key, x => (MaskImage)x.Value.Clone());
                // Attaching sets the copied flow's Project to the clone, so the flow's own saves
                // go through the clone.
                clone.AddImageProcessFlow(flowClone);
                foreach (var tool in flowClone.AlgorithmTools.Values.Where(x => x != null))
                {
                    // Tools are rewired to the clone's own reference images and re-initialized
                    // against the cloned tool set, not the source flow's.
                    tool.DetectionReferenceImage = flowClone.GetReferenceImage(tool.DetectionReferenceImageCode);
                    tool.Init(flowClone.AlgorithmTools.Values, false);
                }
            }
            return clone;
        }
    }
}
