/*
 * Runs RegDump.exe under mono as a child process and checks the registry it leaves behind. Each
 * test passes arguments and piped input, reads the output, then checks and deletes the LocalDumps
 * subkey named after a GUID-unique executable. That unique name keeps repeated or parallel runs
 * from sharing a key.
 */
using Microsoft.Win32;
using SysaLix.Tests;
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RegDump.Tests
{
    public class RegDumpTests
    {
        private const string Parent = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting";

        public RegDumpTests()
        {
            // Windows always has this key; Mono's file-backed registry is given it here.
            Registry.LocalMachine.CreateSubKey(Parent).Close();
        }

        private static string Run(string arguments, string input)
        {
            var psi = new ProcessStartInfo("mono", Path.Combine(TestPaths.Bin, "Libs", "RegDump.exe") + " " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(psi))
            {
                // Closing input after writing it gives the child end-of-input, so it cannot wait
                // forever for more answers.
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                // Output is read to the end before waiting, so a full output pipe cannot stall the
                // child while the test waits for it to exit.
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                return output;
            }
        }

        private static void AssertDumpKey(string name, string folder, int count, int type)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(Parent + @"\LocalDumps\" + name))
            {
                Assert.NotNull(key);
                Assert.Equal(count, key.GetValue("DumpCount"));
                Assert.Equal(type, key.GetValue("DumpType"));
                Assert.Equal(RegistryValueKind.ExpandString, key.GetValueKind("DumpFolder"));
                // Reading without expansion compares the stored text, such as
                // %LOCALAPPDATA%\Dumps, not the expanded path.
                Assert.Equal(folder, key.GetValue("DumpFolder", null, RegistryValueOptions.DoNotExpandEnvironmentNames));
            }
            Registry.LocalMachine.DeleteSubKeyTree(Parent + @"\LocalDumps\" + name);
        }

        [Fact]
        public void WritesGivenCountAndTypeFromArguments()
        {
            var name = "Args" + Guid.NewGuid().ToString("N") + ".exe";
            var output = Run($"\"{name}\" \"%LOCALAPPDATA%\\Dumps\" 3 1", "");
            Assert.Contains("DumpCount：3", output);
            AssertDumpKey(name, @"%LOCALAPPDATA%\Dumps", 3, 1);
        }

        [Fact]
        public void AsksForEachValueUntilNotBlank()
        {
            var name = "Prompt" + Guid.NewGuid().ToString("N") + ".exe";
            // Fewer than four arguments: all four are asked for; blank answers are asked again.
            var output = Run(name, $"\n{name}\n \n/tmp/dumps\n7\n\n2\n");
            // Splitting on the folder prompt and subtracting one counts its showings: the blank "
            // " answer makes it appear twice.
            Assert.Equal(2, output.Split(new[] { "请输入Dump文件存储路径" }, StringSplitOptions.None).Length - 1);
            AssertDumpKey(name, "/tmp/dumps", 7, 2);
        }
    }
}
