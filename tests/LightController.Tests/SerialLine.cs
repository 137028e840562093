using Newtonsoft.Json.Linq;
using SysaLix.Tests;
using System;
using System.IO;
using System.IO.Ports;

namespace SysaLix.Plugins.LightController.Tests
{
    /// <summary>
    /// A serial line to a ChuangShi light stand-in: socat makes a pseudo-terminal pair in a temp
    /// folder, stubs/ChuangShiLight/chuangshi_light.py answers on one end as the given model and
    /// Port is the other end, for the controller's COM setting.
    /// </summary>
    internal sealed class SerialLine : IDisposable
    {
        private readonly PtyStandIn _line;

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
            _line = new PtyStandIn(Path.Combine("ChuangShiLight", "chuangshi_light.py"), model);
        }

        public string Port => _line.Port;

        /// <summary>
        /// The light's channel settings as it keeps them, once they satisfy the condition (the
        /// constant-light controller waits for no reply).
        /// </summary>
        public JObject State(Func<JObject, bool> condition) => _line.State(condition);

        public void Dispose() => _line.Dispose();
    }
}
