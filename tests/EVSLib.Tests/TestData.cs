using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.PluginCore.Json;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

// The tests share the data folder, the app setting and the current project, which are
// process-wide, so they run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SysaLix.EVSLib.Tests
{
    /// <summary>
    /// A data folder of its own under the temp folder: the program's Data for one test. The app
    /// setting is read again from it, as at start-up.
    /// </summary>
    internal sealed class TempDataFolder : IDisposable
    {
        private static readonly Lazy<bool> JsonTypes = new Lazy<bool>(() =>
        {
            // The loader maps the $ClassId of the loaded assemblies that carry
            // AssemblyJsonSerialize; these are loaded first.
            _ = new[] { typeof(ProjectConfig), typeof(DeviceSetting), typeof(LocalFileCamera) };
            JsonConvertTypeManager.Init();
            return true;
        });

        public TempDataFolder(string copyFrom = null)
        {
            _ = JsonTypes.Value;
            Dir = Path.Combine(Path.GetTempPath(), "evslib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            if (copyFrom != null)
            {
                CopyDirectory(copyFrom, Dir);
            }
            FileDirectory.DataFolder = Dir;
            AppSetting.Load();
        }

        public string Dir { get; }

        public static void CopyDirectory(string src, string dst)
        {
            Directory.CreateDirectory(dst);
            foreach (var file in Directory.GetFiles(src))
            {
                File.Copy(file, Path.Combine(dst, Path.GetFileName(file)), true);
            }
            foreach (var dir in Directory.GetDirectories(src))
            {
                CopyDirectory(dir, Path.Combine(dst, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// The machine: one image flow per CCDName, each with an image-folder camera, and the
        /// device setting, as the device setting form saves it.
        /// </summary>
        public static void SetUpMachine()
        {
            AppSetting.Instance.ImageProcessFlows = Enum.GetValues(typeof(CCDName)).Cast<CCDName>().Select(ccd => new ImageProcessFlowConfig
            {
                Index = (int)ccd,
                Name = ccd.ToString(),
                Camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), $"TrivalId-{(int)ccd + 1:D3}", Path.Combine(CameraConstants.LocalFileCameraDir, "CCD" + (int)ccd)),
            }).ToList();
            SettingManager.LoadDeviceSetting().IsOffline = true;
            SettingManager.SaveDeviceSetting();
        }

        /// <summary>
        /// A new project saved under the name, as the project form's New does, and loaded.
        /// </summary>
        public static ProjectConfig AddProject(string name)
        {
            var project = ProjectManager.Create();
            project.Name = name;
            project.ChangeBaseDirByName();
            Assert.True(ProjectManager.Add(project));
            Assert.True(ProjectManager.Load(name, true));
            return ProjectManager.CurrentProject;
        }

        public static Bitmap Gray8(int gray, int width = 6, int height = 4)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            bmp.SetGray8Palette();
            var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            var row = Enumerable.Repeat((byte)gray, data.Stride).ToArray();
            for (int y = 0; y < height; y++)
            {
                System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
            }
            bmp.UnlockBits(data);
            return bmp;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
