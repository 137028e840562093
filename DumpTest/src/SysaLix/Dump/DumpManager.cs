/*
 * Writes memory dumps of a process by running a procdump executable from a Libs folder under the
 * working directory. It also launches a RegDump.exe helper, and checks the Windows Error Reporting
 * LocalDumps registry key for an entry. The Dump, DumpFull and DumpMini overloads all reach
 * DoDump, which works in three steps. It names the file by timestamp, waits for the child process,
 * then trims the folder to the newest MaxDumpFiles files with extension Ext. Arguments for both
 * helpers go through QuoteArgument.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SysaLix.Dump
{
    public static class DumpManager
    {
        /// <summary>
        /// 明细：
        /// https://docs.microsoft.com/zh-cn/windows/win32/wer/collecting-user-mode-dumps?redirectedfrom=MSDN
        /// </summary>
        /// <param name="name">被监视的exe名字</param>
        /// <param name="dumpFolder">创建的快照的folder</param>
        /// <param name="count">dump的数量</param>
        /// <param name="type">1:miniDump 2：fullDump</param>
        public static bool InitRegDump(string name,
            string dumpFolder, int count = 5, int type = 2)
        {
            bool result = true;
            try
            {
                using (var process = new Process())
                {
                    // The helper path is relative to the current working directory, not the
                    // assembly's folder; quoting keeps spaces in the name or folder inside one
                    // argument.
                    var processStartInfo =
                        new ProcessStartInfo(Path.Combine(".", "Libs", "RegDump.exe"),
                        $"{QuoteArgument(name)} {QuoteArgument(dumpFolder)} {count} {type}")
                    {
                        CreateNoWindow = true
                    };
                    process.StartInfo = processStartInfo;
                    process.Start();
                    while (!process.HasExited)
                    {
                        process.WaitForExit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only an exception while starting or waiting gives false; the helper's exit code
                // is never read, so true means just that it ran and exited.
                result = false;
            }
            return result;
        }

        public static bool IsRegDumpExist(string name)
        {
            var parent = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting";
            // The && short-circuits, so the name subkey is looked up only after LocalDumps itself
            // is found.
            return IsRegeditItemExist(parent, "LocalDumps")
                && IsRegeditItemExist(parent + @"\LocalDumps", name);
        }

        private static bool IsRegeditItemExist(string dir, string name)
        {
            /*检查注册表项是否存在*/
            string[] subkeyNames;
            var hklm = Registry.LocalMachine;
            RegistryKey software = hklm.OpenSubKey(dir);
            subkeyNames = software.GetSubKeyNames();
            //取得该项下所有子项的名称的序列（注册表项名不区分大小写）
            foreach (string keyName in subkeyNames)
            {
                // The first ignore-case match ends the scan with true; no match, or no subkeys at
                // all, gives false.
                if (string.Equals(keyName, name, StringComparison.OrdinalIgnoreCase))
                {
                    hklm.Close();
                    return true;
                }
            }
            hklm.Close();
            return false;
        }

        /// <summary>
        /// 创建当前进程Full快照,
        /// </summary>
        /// <param name="dumpFolder">快照得创建地址,</param>
        public static string Dump(string dumpFolder = null)
        {
            // Always a full dump of the current process, by default into .\Dump\.
            return DumpFull(dumpFolder ?? Path.Combine(".", "Dump"));
        }

        /// <summary>
        /// Full快照
        /// </summary>
        public static string DumpFull(string dumpFolder)
        {
            // Dumps the calling process itself, which is how the crash handlers use it through
            // Dump.
            int processId = Process.GetCurrentProcess().Id;
            return DumpByProcessId(processId, dumpFolder, true);
        }

        public static string DumpFull(int processId, string dumpFolder)
        {
            return DumpByProcessId(processId, dumpFolder, true);
        }
        public static string DumpFull(string processName, string dumpFolder)
        {
            return DumpByProcessName(processName, dumpFolder, true);
        }

        /// <summary>
        /// 创建当前进程Mini快照,
        /// </summary>
        public static string DumpMini(string dumpFolder)
        {
            int processId = Process.GetCurrentProcess().Id;
            return DumpByProcessId(processId, dumpFolder, false);
        }
        public static string DumpMini(int processId, string dumpFolder)
        {
            return DumpByProcessId(processId, dumpFolder, false);
        }
        public static string DumpMini(string processName, string dumpFolder)
        {
            return DumpByProcessName(processName, dumpFolder, false);
        }
        /// <summary>
        /// 创建快照,由于Dump前发生异常的程序可能已经无法继续运行,
        /// 所以只有在程序支持快照动作时才可以调用;
        /// 异常处理过程中,不再出现任何引发异常的代码,如:
        /// 尽量不要使用任何库方法、使用静态方法处理。
        /// </summary>
        public static string DumpByProcessId(int processId, string dumpFolder, bool full = true)
        {
            // The id goes on as text because DoDump uses one argument slot for either a process id
            // or a process name.
            return DoDump(processId.ToString(), dumpFolder, full);
        }
        /// <summary>
        /// 根据进程名称做快照
        /// </summary>
        public static string DumpByProcessName(string processName, string dumpFolder, bool full = true)
        {
            return DoDump(processName, dumpFolder, full);
        }

        private static string DoDump(string id, string dumpFolder, bool full = true)
        {
            //生成dump文件名
            var fileName = $"{DateTime.Now:yyyy-MM-dd-HH-mm-ss-fff}.{Ext}";
            //如果指定目录不存在,则创建
            var dir = Directory.CreateDirectory(dumpFolder);
            //最终的dump文件绝对路径
            var dumpFile = Path.Combine(dir.FullName, fileName);
            //构建开始信息
            var psi = new ProcessStartInfo();
            // The tool is procdump64.exe when this process is 64-bit and procdump.exe otherwise.
            // If the current directory changes, the relative path no longer finds it and
            // Process.Start throws.
            psi.FileName = Path.Combine(".", "Libs", "procdump" + (Environment.Is64BitProcess ? "64" : "") + ".exe");
            // Here -ma asks for a full dump and -mm for a mini dump. For example, id 1234 with
            // full true gives -ma "1234" followed by the quoted path of the timestamped .dmp file.
            psi.Arguments = $@"{(full ? "-ma" : "-mm")} {QuoteArgument(id)} {QuoteArgument(dumpFile)}";
            //启动dump进程
            var proc = Process.Start(psi);
            // Waiting first means the new file exists when the folder is listed below, so it
            // counts toward the limit.
            proc.WaitForExit();
            //限制备份数量  
            var dumpFiles = dir.GetFiles($"*.{Ext}").OrderBy(x => x.Name).ToArray();
            // The names are timestamps, so by name the oldest come first. The first Length minus
            // MaxDumpFiles are deleted: 7 files and a limit of 5 means the 2 oldest go.
            for (int i = 0; i < dumpFiles.Length - MaxDumpFiles; i++)
            {
                // Every *.Ext file in the folder is counted, whoever wrote it. A limit of 0
                // deletes all of them, the new dump included.
                File.Delete(dumpFiles[i].FullName);
            }
            return dumpFile;
        }

        private static string QuoteArgument(string value)
        {
            // Null or empty becomes an explicit pair of quotes, so the slot stays and later
            // arguments keep their positions.
            if (string.IsNullOrEmpty(value))
            {
                return "\"\"";
            }
            var escaped = value.Replace("\"", "\\\"");
            // Trailing backslashes are doubled so they don't escape the closing quote: C:\dumps\
            // becomes "C:\dumps\\".
            int trailing = escaped.Length - escaped.TrimEnd('\\').Length;
            return "\"" + escaped + new string('\\', trailing) + "\"";
        }

        /// <summary>
        /// 最大保留Dump文件数量
        /// </summary>
        public static int MaxDumpFiles { get; set; } = 5;

         /// <summary>
         /// dump文件后缀名
         /// </summary>
        
        public static string Ext { get; set; } = "dmp";
    }
}
