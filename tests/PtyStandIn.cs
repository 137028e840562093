using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SysaLix.Tests
{
    /// <summary>
    /// A serial device's stand-in on a line of its own: socat makes a pseudo-terminal pair in a
    /// temp folder, the python3 responder stubs/&lt;script&gt; answers on one end (called with its
    /// arguments, that end and its state file) and Port is the other end, for the COM setting.
    /// </summary>
    internal sealed class PtyStandIn : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pty-" + Guid.NewGuid().ToString("N"));
        private readonly Process _socat;
        private readonly Process _device;

        public PtyStandIn(string script, string arguments = null)
        {
            Directory.CreateDirectory(_dir);
            string device = Path.Combine(_dir, "device");
            _socat = Start("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={device}");
            WaitFor(() => File.Exists(Port) && File.Exists(device), "socat");
            string path = Path.Combine(TestPaths.Root, "stubs", script);
            _device = Start("python3", $"\"{path}\" {(arguments == null ? "" : arguments + " ")}{device} {StateFile}");
            WaitFor(() => File.Exists(StateFile), script);
        }

        public string Port => Path.Combine(_dir, "port");

        private string StateFile => Path.Combine(_dir, "state.json");

        /// <summary>
        /// The stand-in's state as it keeps it, once it satisfies the condition.
        /// </summary>
        public JObject State(Func<JObject, bool> condition)
        {
            JObject state = null;
            WaitFor(() => condition(state = JObject.Parse(File.ReadAllText(StateFile))), "state");
            return state;
        }

        private static Process Start(string program, string arguments)
        {
            return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
        }

        private static void WaitFor(Func<bool> condition, string what)
        {
            for (int i = 0; i < 600; i++)
            {
                try
                {
                    if (condition())
                    {
                        return;
                    }
                }
                catch (IOException)
                {
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException(what);
        }

        public void Dispose()
        {
            foreach (var process in new[] { _device, _socat })
            {
                try
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                    process.WaitForExit(2000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            Directory.Delete(_dir, true);
        }
    }
}
