// Stand-in for procdump (a crash-dump tool that no registry serves). Takes the same arguments,
// "-ma|-mm <pid|process name> <dump file>", and writes a real core dump of that process with
// gdb's gcore. A Linux core has no mini form, so -mm writes the same full core as -ma.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ProcDump
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3 || (args[0] != "-ma" && args[0] != "-mm"))
            {
                Console.Error.WriteLine("usage: procdump64 -ma|-mm <pid|name> <dump file>");
                return 1;
            }
            if (!int.TryParse(args[1], out int pid))
            {
                var name = Path.GetFileNameWithoutExtension(args[1]);
                var process = Process.GetProcessesByName(name).FirstOrDefault();
                if (process == null)
                {
                    Console.Error.WriteLine("No process named " + args[1]);
                    return 1;
                }
                pid = process.Id;
            }
            var dumpFile = Path.GetFullPath(args[2]);
            var prefix = dumpFile + ".core";
            var gcore = Process.Start(new ProcessStartInfo("gcore", $"-o \"{prefix}\" {pid}") { UseShellExecute = false });
            gcore.WaitForExit();
            var core = prefix + "." + pid;
            if (gcore.ExitCode != 0 || !File.Exists(core))
            {
                Console.Error.WriteLine("gcore could not dump process " + pid);
                return 1;
            }
            File.Move(core, dumpFile);
            Console.WriteLine("Dump written: " + dumpFile);
            return 0;
        }
    }
}
