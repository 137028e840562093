/*
 * Base class for digital I/O controllers: it keeps an IOControlSetting as its setting object,
 * supplies default read and write methods that subclasses override for real hardware, and builds
 * timed pulses on top of Write. Signal drives a port to its non-default level, waits, then
 * restores it, either on the calling thread or on a thread-pool task.
 */
using System.Threading.Tasks;
using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.IOController
{
    public abstract class AbstractIOController : AbstractPeripheralController, IIOController
    {
        protected AbstractIOController()
        {
            SettingObject = new IOControlSetting();
        }

        public IOControlSetting Setting
        {
            get { return (IOControlSetting)SettingObject; }

            set { Config(value); }
        }

        public abstract int CardNum { get; }

        public int SignalDurationInMs { get; set; } = 200;

        public virtual int PortNoStartedFrom { get; set; } = 0;

        public string LastError { get; set; }

        /// <summary>
        /// Defaults for a controller that does not override them: reads return 0 and writes return
        /// -1.
        /// </summary>
        public virtual int ReadInput(int port) => 0;
        public virtual int ReadInputEx(int port, int node) => 0;
        public virtual uint ReadInputBatch(int portNo) => 0;
        public virtual uint ReadInputBatchEx(int portNo, int node) => 0;
        public virtual int ReadOutput(int port) => 0;
        public virtual int ReadOutputEx(int port, int node) => 0;
        public virtual uint ReadOutputBatch(int portNo) => 0;
        public virtual uint ReadOutputBatchEx(int portNo, int node) => 0;
        public virtual int Write(int port, int val) => -1;
        public virtual int WriteEx(int port, int node, int val) => -1;
        public virtual int WriteBatch(int portNo, uint val) => -1;
        public virtual int WriteBatchEx(int portNo, int node, uint val) => -1;
        public abstract bool IsHighVolt(int port);

        public virtual bool DefaultVoltIsHighVolt { get; set; } = true;

        /// <summary>
        /// With defaultHighVolt true the port is written 0, held for durationInMs, then written 1;
        /// false inverts both levels.
        /// </summary>
        private bool DoSignal(int port, int durationInMs, bool defaultHighVolt = true)
        {
            Write(port, defaultHighVolt ? 0 : 1);
            System.Threading.Thread.Sleep(durationInMs);
            Write(port, defaultHighVolt ? 1 : 0);
            return true;
        }

        public bool Signal(int port, bool defaultHighVolt = true, bool asyncMode = true)

        {
            if (asyncMode)
            {
                // Fire-and-forget: returns true at once, before the pulse has finished, and the
                // caller never observes the task's outcome.
                Task.Run(() => DoSignal(port, SignalDurationInMs, defaultHighVolt));
                return true;
            }

            // Synchronous mode blocks the caller for the full duration, 200 ms unless
            // SignalDurationInMs is changed.
            return DoSignal(port, SignalDurationInMs, defaultHighVolt);
        }

        public bool Signal(int port, int durationInMs, bool defaultHighVolt = true, bool asyncMode = true)

        {
            if (asyncMode)
            {
                Task.Run(() => DoSignal(port, durationInMs, defaultHighVolt));
                return true;
            }

            return DoSignal(port, durationInMs, defaultHighVolt);
        }
    }
}
