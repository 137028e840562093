// Stand-in for the machine's IO card: IIOControllerFactory lists IO-card controllers from
// plug-ins, and none of the parts has one. This plug-in gives a simulated card, model
// "Simulated - IOCard" (brand "Simulated", model "IOCard"), which the plug-in loader finds like
// any other; its ports live in memory.
//
// - Ports are numbered from PortNoStartedFrom (0 unless set): 256 inputs and 256 outputs on each
//   node (extension card) 0 to 15; the plain Read/Write members are node 0. A level is 0 or 1;
//   writing any value but 0 sets 1.
// - On Init every output rests at its idle level: 1 when DefaultVoltIsHighVolt (the default),
//   else 0, so that Signal's pulse (opposite level, wait, idle level) shows on ReadOutput.
//   Uninit keeps the levels; a new Init sets them to idle again. Inputs start at 0.
// - Nothing drives the inputs: they read 0.
// - A combined input port of the setting (IOControlSetting.GroupPorts, numbered 100 and up) reads
//   1 when each of its real ports is at its level, else 0.
// - Batch members: group portNo is the 32 ports from PortNoStartedFrom + 32 × portNo, port n in
//   bit n; WriteBatch sets all 32.
// - Results: reads give the level, or -1 (batch reads 0) with LastError set; writes give 0, or -1
//   with LastError set. Before Init (or after Uninit) every read and write fails with
//   "not initialized". Config takes an IOControlSetting (its SignalDurationInMs becomes the
//   controller's); other settings are ignored.
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Peripheral;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.Plugins.SimulatedIOCard
{
    public class SimulatedIOController : AbstractIOController
    {
        private const int PortsPerNode = 256;
        private const int Nodes = 16;
        private const int BatchWidth = 32;

        private readonly object _lock = new object();
        private readonly int[,] _inputs = new int[Nodes, PortsPerNode];
        private readonly int[,] _outputs = new int[Nodes, PortsPerNode];

        public override IPeripheralModel Model { get; } = new PeripheralModel("Simulated", "IOCard");

        public override int CardNum => 1;

        public override void Config(object setting)
        {
            if (setting is IOControlSetting ioSetting)
            {
                base.Config(ioSetting);
                SignalDurationInMs = ioSetting.SignalDurationInMs;
            }
        }

        public override bool DoInit()
        {
            int idle = DefaultVoltIsHighVolt ? 1 : 0;
            lock (_lock)
            {
                for (int node = 0; node < Nodes; node++)
                {
                    for (int port = 0; port < PortsPerNode; port++)
                    {
                        _outputs[node, port] = idle;
                    }
                }
            }

            LastError = null;
            return true;
        }

        public override bool DoUninit()
        {
            return true;
        }

        public override int ReadInput(int port) => ReadInputEx(port, 0);

        public override int ReadInputEx(int port, int node)
        {
            if (node == 0 && Initialized)
            {
                var group = Setting?.GroupPorts?.FirstOrDefault(x => x.Port == port && x.IoPorts != null && x.IoPorts.Count > 0);
                if (group != null)
                {
                    return group.IoPorts.All(x => ReadInputEx(x.Port, 0) == x.Level) ? 1 : 0;
                }
            }

            return Read(_inputs, port, node);
        }

        public override uint ReadInputBatch(int portNo) => ReadInputBatchEx(portNo, 0);

        public override uint ReadInputBatchEx(int portNo, int node) => ReadBatch(_inputs, portNo, node);

        public override int ReadOutput(int port) => ReadOutputEx(port, 0);

        public override int ReadOutputEx(int port, int node) => Read(_outputs, port, node);

        public override uint ReadOutputBatch(int portNo) => ReadOutputBatchEx(portNo, 0);

        public override uint ReadOutputBatchEx(int portNo, int node) => ReadBatch(_outputs, portNo, node);

        public override int Write(int port, int val) => WriteEx(port, 0, val);

        public override int WriteEx(int port, int node, int val)
        {
            if (!Index(port, node, out int index, checkInit: true))
            {
                return -1;
            }

            lock (_lock)
            {
                _outputs[node, index] = val != 0 ? 1 : 0;
            }

            return 0;
        }

        public override int WriteBatch(int portNo, uint val) => WriteBatchEx(portNo, 0, val);

        public override int WriteBatchEx(int portNo, int node, uint val)
        {
            if (!Batch(portNo, node, out int first))
            {
                return -1;
            }

            lock (_lock)
            {
                for (int bit = 0; bit < BatchWidth; bit++)
                {
                    _outputs[node, first + bit] = (int)((val >> bit) & 1);
                }
            }

            return 0;
        }

        /// <summary>
        /// Whether the output is at the high level now.
        /// </summary>
        public override bool IsHighVolt(int port) => ReadOutput(port) == 1;

        private int Read(int[,] levels, int port, int node)
        {
            if (!Index(port, node, out int index, checkInit: true))
            {
                return -1;
            }

            lock (_lock)
            {
                return levels[node, index];
            }
        }

        private uint ReadBatch(int[,] levels, int portNo, int node)
        {
            if (!Batch(portNo, node, out int first))
            {
                return 0;
            }

            uint bits = 0;
            lock (_lock)
            {
                for (int bit = 0; bit < BatchWidth; bit++)
                {
                    bits |= (uint)levels[node, first + bit] << bit;
                }
            }

            return bits;
        }

        private bool Batch(int portNo, int node, out int first)
        {
            first = portNo * BatchWidth;
            if (!Initialized)
            {
                LastError = "not initialized";
                return false;
            }

            if (portNo < 0 || first + BatchWidth > PortsPerNode || node < 0 || node >= Nodes)
            {
                LastError = $"no port group {portNo} on node {node}";
                return false;
            }

            return true;
        }

        private bool Index(int port, int node, out int index, bool checkInit)
        {
            index = port - PortNoStartedFrom;
            if (checkInit && !Initialized)
            {
                LastError = "not initialized";
                return false;
            }

            if (index < 0 || index >= PortsPerNode || node < 0 || node >= Nodes)
            {
                LastError = $"no port {port} on node {node}";
                return false;
            }

            return true;
        }
    }
}
