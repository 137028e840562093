using Newtonsoft.Json.Linq;
using SysaLix.Tests;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace SysaLix.Plugins.LightController.Tests
{
    /// <summary>
    /// A serial line to a ChuangShi light stand-in: socat makes a pseudo-terminal pair in a temp
    /// folder, stubs/ChuangShiLight/chuangshi_light.py answers on one end as the given model and
    /// Port is the other end, for the controller's COM setting.
    /// </summary>
    internal sealed class SerialLine : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "chuangshi-" + Guid.NewGuid().ToString("N"));
        private readonly Process _socat;
        private readonly Process _light;

        /// <summary>
        /// The first reply in a test process pays Mono's JIT and the loading of the GB2312
        /// decoder; under the load of a full test run that can overrun the strobe controllers'
        /// 100 ms reply window. One exchange on a line of its own pays it before the tests.
        /// </summary>
        private static readonly Lazy<bool> WarmedUp = new Lazy<bool>(() =>
        {
            using (var line = new SerialLine("sp4t", false))
            {
                var com = new COMCommication();
                if (com.OpenComPort(line.Port, 19200, Parity.None, 8, StopBits.One))
                {
                    com.SendAndWait("SIA#", 2000);
                    com.CloseComPort();
                }
            }
            return true;
        });

        public SerialLine(string model) : this(model, true)
        {
        }

        private SerialLine(string model, bool warmUp)
        {
            _ = warmUp && WarmedUp.Value;
            Directory.CreateDirectory(_dir);
            string device = Path.Combine(_dir, "light");
            _socat = Start("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={device}");
            WaitFor(() => File.Exists(Port) && File.Exists(device), "socat");
            string script = Path.Combine(TestPaths.Root, "stubs", "ChuangShiLight", "chuangshi_light.py");
            _light = Start("python3", $"\"{script}\" {model} {device} {StateFile}");
            WaitFor(() => File.Exists(StateFile), "chuangshi_light.py");
        }

        public string Port => Path.Combine(_dir, "port");

        private string StateFile => Path.Combine(_dir, "state.json");

        /// <summary>
        /// The light's channel settings as it keeps them, once they satisfy the condition (the
        /// constant-light controller waits for no reply).
        /// </summary>
        public JObject State(Func<JObject, bool> condition)
        {
            JObject state = null;
            WaitFor(() => condition(state = JObject.Parse(File.ReadAllText(StateFile))), "light state");
            return state;
        }

        private static Process Start(string program, string arguments)
        {
            return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
        }

        private static void WaitFor(Func<bool> condition, string what)
        {
            for (int i = 0; i < 100; i++)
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
            foreach (var process in new[] { _light, _socat })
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
