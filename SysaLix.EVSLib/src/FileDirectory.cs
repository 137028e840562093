using SysaLix.EVSLib.Settings;
using System;
using System.IO;
using System.Linq;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 程序的数据目录。程序从 bin 启动，数据在其上一级的 Data 下（bin\..\Data），
    /// 与 NLog.config 写日志的 ${basedir}/../Data/Log 相同。
    /// </summary>
    public static class FileDirectory
    {
        /// <summary>
        /// 数据根目录，默认为程序目录上一级的 Data；程序或测试可在加载设置之前改为别的目录
        /// </summary>
        public static string DataFolder { get; set; } = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Data"));

        /// <summary>
        /// 全局配置目录（程序设置 AppSetting、NLog.config 等）
        /// </summary>
        public static string GlobalConfigFolder => Path.Combine(DataFolder, "Config");

        /// <summary>
        /// 项目（物料）目录，每个项目一个子目录
        /// </summary>
        public static string ProjectFolder => Path.Combine(DataFolder, "Projects");

        /// <summary>
        /// 日志目录，NLog 在其下按 yyyy-MM 分目录
        /// </summary>
        public static string LogFolder => Path.Combine(DataFolder, "Log");

        /// <summary>
        /// 检测图像保存目录：全局设置 BaseDir4Image2Save，未设置时为 Data 下的 Images
        /// </summary>
        public static string SavedImageFolder => string.IsNullOrWhiteSpace(AppSetting.Instance.BaseDir4Image2Save)
            ? Path.Combine(DataFolder, "Images")
            : AppSetting.Instance.BaseDir4Image2Save;

        /// <summary>
        /// 检测结果（数据文件）保存目录
        /// </summary>
        public static string SavedDetectResultFolder => Path.Combine(DataFolder, "DetectResult");

        /// <summary>
        /// 目录下符合任一通配符的文件（不重复，按路径排序）；不给通配符时为全部文件，目录不存在时为空
        /// </summary>
        public static string[] GetFiles(string dir, SearchOption searchOption, params string[] filters)
        {
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }

            if (filters == null || filters.Length == 0)
            {
                filters = new[] { "*" };
            }

            return filters.SelectMany(filter => Directory.GetFiles(dir, filter, searchOption))
                .Distinct()
                .OrderBy(x => x, StringComparer.Ordinal)
                .ToArray();
        }
    }
}
