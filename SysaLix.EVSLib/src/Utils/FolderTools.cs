/*
 * Opens, in the system shell, the newest raw image folder of one CCD. When none is found it opens
 * the saved image root instead, creating the folder if needed.
 */
using SysaLix.Log;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SysaLix.EVSLib.Utils
{
    /// <summary>
    /// 打开图像目录
    /// </summary>
    public static class FolderTools
    {
        /// <summary>
        /// 打开 CCD 最近保存原图的目录（检测图像目录下 *-RawImages\CCD&lt;序号&gt;-* 中最新的一个）；
        /// 没有时打开检测图像目录。目录打开失败时为 false。
        /// </summary>
        public static bool OpenRawImageDir(int ccdIndex)
        {
            var root = FileDirectory.SavedImageFolder;
            var folder = root;
            try
            {
                if (Directory.Exists(root))
                {
                    // Searches every *-RawImages folder at any depth, then that folder's direct
                    // CCD subfolders, and the newest by last write time wins. For CCD 1 the
                    // pattern CCD1-* matches CCD1-a but not CCD10-a.
                    var latest = Directory.EnumerateDirectories(root, "*-RawImages", SearchOption.AllDirectories)
                        .SelectMany(x => Directory.EnumerateDirectories(x, $"CCD{ccdIndex}-*"))
                        .Select(x => new DirectoryInfo(x))
                        .OrderByDescending(x => x.LastWriteTime)
                        .FirstOrDefault();
                    if (latest != null)
                    {
                        folder = latest.FullName;
                    }
                }
                // Created first, so the shell has a folder to open even when the root does not
                // exist yet.
                Directory.CreateDirectory(folder);
                Process.Start(new ProcessStartInfo(folder) { UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, whether while searching or while starting the shell, is logged
                // together with the folder that was being opened.
                LoggerHelper.Error($"FolderTools: open {folder} failed: {ex.Message}", ex);
                return false;
            }
        }
    }
}
