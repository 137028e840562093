// File helpers: FileUtility.CopyDirectory copies a folder (a project's thumbnails and reference
// images on save-as, the config and project folders for a backup).
using System;
using System.IO;

namespace SysaLix.AppUtils
{
    public static class FileUtility
    {
        /// <summary>
        /// Copies the files of sourceDir into destDir (created if missing), and its subfolders too
        /// when recursive. A missing sourceDir copies nothing. A destDir inside sourceDir is not
        /// copied into itself.
        /// </summary>
        public static void CopyDirectory(string sourceDir, string destDir, bool overwrite, bool recursive)
        {
            CopyDirectory(sourceDir, destDir, overwrite, recursive, Path.GetFullPath(destDir));
        }

        private static void CopyDirectory(string sourceDir, string destDir, bool overwrite, bool recursive, string rootDest)
        {
            if (!Directory.Exists(sourceDir))
            {
                return;
            }
            Directory.CreateDirectory(destDir);
            foreach (var file in Directory.GetFiles(sourceDir))
            {
                var destFile = Path.Combine(destDir, Path.GetFileName(file));
                if (overwrite || !File.Exists(destFile))
                {
                    File.Copy(file, destFile, true);
                }
            }
            if (!recursive)
            {
                return;
            }
            foreach (var dir in Directory.GetDirectories(sourceDir))
            {
                if (string.Equals(Path.GetFullPath(dir), rootDest, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                CopyDirectory(dir, Path.Combine(destDir, Path.GetFileName(dir)), overwrite, recursive, rootDest);
            }
        }
    }
}
