/*
 * Checks the dump tools end to end: a full dump of another process with older dumps pruned,
 * per-program crash dump settings in the registry, and a crashing sample program writing its own
 * dump. The constructor makes a fresh temporary folder and switches the working folder to the test
 * binaries so the tools' Libs folder is found; Dispose restores the former working folder and
 * deletes the temporary one. The crash test runs the sample program under mono and drives its
 * windows with xdotool.
 */
using SysaLix.Dump;
using SysaLix.Tests;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace DumpTest.Tests
{
    /// <summary>
    /// The dump tools are found in .\Libs\ of the working folder, as in the program's folder.
    /// </summary>
    public class DumpTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dump-" + Guid.NewGuid().ToString("N"));
        private readonly string _formerDirectory = Environment.CurrentDirectory;

        public DumpTests()
        {
            Directory.CreateDirectory(_folder);
            // The current directory is process-wide, so the former one is kept in a field and
            // restored in Dispose.
            Environment.CurrentDirectory = TestPaths.Bin;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _formerDirectory;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void DumpsProcessAndKeepsTheNewestFiles()
        {
            // Names sort by time: with MaxDumpFiles at 2 and a new dump added, only the newer old
            // file and the new dump should remain.
            File.WriteAllText(Path.Combine(_folder, "2001-01-01-00-00-00-000.dmp"), "old");
            File.WriteAllText(Path.Combine(_folder, "2002-01-01-00-00-00-000.dmp"), "old");
            // A sleeping process gives a live target to dump; it is killed once the dump is
            // written.
            using (var sleeper = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            {
                DumpManager.MaxDumpFiles = 2;
                var file = DumpManager.DumpFull(sleeper.Id, _folder);
                sleeper.Kill();
                // More than 1000 bytes shows a real dump rather than an empty file.
                Assert.True(new FileInfo(file).Length > 1000);
                var names = Directory.GetFiles(_folder, "*.dmp").Select(Path.GetFileName).OrderBy(x => x).ToArray();
                Assert.Equal(new[] { "2002-01-01-00-00-00-000.dmp", Path.GetFileName(file) }, names);
            }
        }

        [Fact]
        public void RegistersDumpSettingsThroughRegDump()
        {
            // Windows always has this key; Mono's file-backed registry is given it here.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps").Close();
            // A random program name means no earlier registration can exist; its key is deleted at
            // the end.
            var name = "App" + Guid.NewGuid().ToString("N") + ".exe";
            Assert.False(DumpManager.IsRegDumpExist(name));
            Assert.True(DumpManager.InitRegDump(name, _folder));
            Assert.True(DumpManager.IsRegDumpExist(name));
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps\" + name);
        }

        private static string XDoTool(string arguments)
        {
            var psi = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot block the
                // child.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        [Fact]
        public void CrashInDumpTestWritesDump()
        {
            // DumpTest runs from a folder of its own whose Libs are the program's.
            var libs = Path.Combine(_folder, "Libs");
            // The link gives the temporary folder a Libs of the program's, so the tools are found
            // while the dump lands under the temporary folder.
            Process.Start(new ProcessStartInfo("ln", $"-s \"{Path.Combine(TestPaths.Bin, "Libs")}\" \"{libs}\"") { UseShellExecute = false }).WaitForExit();
            var psi = new ProcessStartInfo("mono", Path.Combine(TestPaths.Bin, "DumpTest.exe")) { UseShellExecute = false, WorkingDirectory = _folder };
            using (var program = Process.Start(psi))
            {
                // --sync waits until a window with exactly that name exists.
                var window = XDoTool("search --sync --name ^DumpTest$");
                Thread.Sleep(1000);
                // The first button throws on a worker thread; nobody handles it.
                XDoTool($"mousemove --window {window} 100 23 click 1");
                string box = "";
                for (int i = 0; i < 50 && box == ""; i++)
                {
                    Thread.Sleep(200);
                    // Polls up to 50 times, 200 ms apart, for a visible top-level window whose
                    // name matches ^$, skipping the first match and taking the last.
                    box = XDoTool("search --onlyvisible --maxdepth 1 --name ^$").Split('\n').Skip(1).LastOrDefault() ?? "";
                }
                // Return dismisses that box, after which the program must exit within two minutes.
                XDoTool($"windowfocus {box} key Return");
                Assert.True(program.WaitForExit(120000));
            }
            var dumps = Directory.GetFiles(Path.Combine(_folder, "Dump"), "*.dmp");
            // Exactly one dump, over a million bytes, must be written under the Dump subfolder.
            Assert.Single(dumps);
            Assert.True(new FileInfo(dumps[0]).Length > 1000000);
        }
    }
}
