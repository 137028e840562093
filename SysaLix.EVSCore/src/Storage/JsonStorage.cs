using SysaLix.Log;
using SysaLix.PluginCore.Json;
using System;
using System.IO;
using System.Text;

namespace SysaLix.EVSCore.Storage
{
    /// <summary>
    /// 以 JSON 文件保存对象：目录下的 "名称.json"，类 ID 按 PluginCore 的 $ClassId 写入
    /// </summary>
    public class JsonStorage : IStorage
    {
        public const string FileExtension = ".json";

        /// <summary>
        /// A relative folder is taken from the current directory.
        /// </summary>
        public JsonStorage(string dir)
        {
            Dir = dir;
        }

        public string Dir { get; }

        /// <summary>
        /// A missing file gives default(T); an unreadable one is logged and gives default(T).
        /// </summary>
        public T Load<T>(string name, string subDir = null)
        {
            string file = GetFilePath(name, subDir);
            if (!File.Exists(file))
            {
                return default;
            }

            try
            {
                return File.ReadAllText(file, Encoding.UTF8).Deserialize<T>();
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"JsonStorage Load {file} Error: {ex.Message}", ex);
                return default;
            }
        }

        /// <summary>
        /// Creates the folder when missing; a write error is thrown to the caller.
        /// </summary>
        public void Save(string name, object value, string subDir = null)
        {
            string file = GetFilePath(name, subDir);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, value.Serialize() ?? "null", Encoding.UTF8);
        }

        private string GetFilePath(string name, string subDir)
        {
            string dir = string.IsNullOrEmpty(subDir) ? Dir : Path.Combine(Dir, subDir);
            return Path.GetFullPath(Path.Combine(dir, name + FileExtension));
        }
    }
}
