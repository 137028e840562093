/*
 * Gives one serial port a single API over two back ends, chosen once per process. One is a
 * SerialPort object whose DataReceived is re-raised with this wrapper as sender; the other is a
 * raw descriptor driven by native calls and a background reader thread. Under Mono, _fd is both
 * the open flag and the reader's stop signal: Open sets it only once the port is configured, and
 * Close resets it to -1, waits for the reader to leave its loop, then closes the descriptor.
 * Native calls that return -1 surface as IOException through Check.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace SysaLix.Plugins.LightController
{
    /// <summary>
    /// The serial port COMCommication talks through: System.IO.Ports.SerialPort on .NET. Mono's
    /// SerialPort never raises DataReceived and cannot open a pseudo-terminal (setting DTR fails
    /// there), so under Mono the port is driven through Mono's own serial helpers
    /// (libMonoPosixHelper, as its SerialPort uses them, without the modem lines) and a reader
    /// thread raises DataReceived when bytes arrive.
    /// </summary>
    public class ComSerialPort
    {
        /// <summary>
        /// Decided once per process by whether the Mono.Runtime type exists.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        private readonly SerialPort _port;
        private readonly string _portName;
        private readonly int _baudRate;
        private readonly Parity _parity;
        private readonly int _dataBits;
        private readonly StopBits _stopBits;
        /// <summary>
        /// -1 means closed. The field is volatile so the reader thread sees the reset made by Close
        /// without a lock.
        /// </summary>
        private volatile int _fd = -1;
        private Thread _reader;

        public event SerialDataReceivedEventHandler DataReceived;

        public ComSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            if (!IsMono)
            {
                _port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                _port.DataReceived += (s, e) => DataReceived?.Invoke(this, e);
                return;
            }

            // Under Mono only the settings are kept here; nothing is opened until Open.
            _portName = portName;
            _baudRate = baudRate;
            _parity = parity;
            _dataBits = dataBits;
            _stopBits = stopBits;
        }

        public bool IsOpen => _port?.IsOpen ?? _fd != -1;

        /// <summary>
        /// The 1 goes to the native input parameter, asking for the bytes waiting to be read.
        /// </summary>
        public int BytesToRead => _port?.BytesToRead ?? Check(get_bytes_in_buffer(_fd, 1));

        public void Open()
        {
            if (_port != null)
            {
                _port.Open();
                return;
            }

            int fd = Check(open_serial(_portName));
            if (!set_attributes(fd, _baudRate, _parity, _dataBits, _stopBits, Handshake.None))
            {
                // The error code is read before close_serial can replace it, and the descriptor is
                // closed so that a failed Open leaves the port closed.
                int error = Marshal.GetLastWin32Error();
                close_serial(fd);
                throw new IOException($"{_portName}: error {error}");
            }

            // _fd is set only after configuration succeeds; the reader receives this descriptor
            // and runs while _fd still equals it.
            _fd = fd;
            _reader = new Thread(ReadLoop) { IsBackground = true, Name = "ComSerialPort " + _portName };
            _reader.Start(fd);
        }

        public void Close()
        {
            if (_port != null)
            {
                _port.Close();
                return;
            }

            int fd = _fd;
            if (fd == -1)
            {
                return;
            }

            // Clearing _fd first lets ReadLoop leave within one 100 ms poll, and the descriptor is
            // closed only after the reader has stopped.
            _fd = -1;
            // A handler that calls Close runs on the reader thread, and a thread joining itself
            // would never return.
            if (_reader != Thread.CurrentThread)
            {
                _reader?.Join();
            }
            close_serial(fd);
        }

        public int ReadByte()
        {
            if (_port != null)
            {
                return _port.ReadByte();
            }

            var b = new byte[1];
            Check(read_serial(_fd, b, 0, 1));
            return b[0];
        }

        public void DiscardInBuffer()
        {
            if (_port != null)
            {
                _port.DiscardInBuffer();
                return;
            }

            Check(discard_buffer(_fd, true));
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (_port != null)
            {
                _port.Write(buffer, offset, count);
                return;
            }

            Check(write_serial(_fd, buffer, offset, count, -1));
        }

        public void Write(string text)
        {
            if (_port != null)
            {
                _port.Write(text);
                return;
            }

            // Encodes as ASCII, as SerialPort does by default; characters outside ASCII are sent
            // as '?'.
            var bytes = Encoding.ASCII.GetBytes(text);
            Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Raises DataReceived on this thread while bytes wait unread, as SerialPort does on its
        /// own thread, until Close.
        /// </summary>
        private void ReadLoop(object fdObject)
        {
            int fd = (int)fdObject;
            while (_fd == fd)
            {
                var pollFd = new PollFd { fd = fd, events = POLLIN };
                // Waiting at most 100 ms means a Close is noticed promptly. A timeout or a poll
                // error just loops, and the second test drops a descriptor that was closed in the
                // meantime.
                if (poll(ref pollFd, 1, 100) <= 0 || _fd != fd)
                {
                    continue;
                }

                // The handler is read once, so a handler removed after this test is not then
                // invoked as null.
                var handler = DataReceived;
                if ((pollFd.revents & POLLIN) == 0 || handler == null || get_bytes_in_buffer(fd, 1) <= 0)
                {
                    // The other end has hung up, or nobody reads yet: do not spin.
                    Thread.Sleep(100);
                    continue;
                }

                try
                {
                    // Called with null event args, unlike SerialPort, which passes an event type.
                    handler(this, null);
                }
                catch (Exception)
                {
                    // As with SerialPort, a failing handler does not stop the port.
                }
            }
        }

        /// <summary>
        /// Turns the -1 failure result of these native calls into an IOException that carries the
        /// last OS error; any other value passes through.
        /// </summary>
        private static int Check(int result)
        {
            if (result == -1)
            {
                throw new IOException($"serial port error {Marshal.GetLastWin32Error()}");
            }
            return result;
        }

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int open_serial(string portName);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern bool set_attributes(int fd, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int close_serial(int fd);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int read_serial(int fd, byte[] buffer, int offset, int count);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int write_serial(int fd, byte[] buffer, int offset, int count, int timeout);

        /// <summary>
        /// Requests readable data from poll, with the value Linux defines for POLLIN.
        /// </summary>
        private const short POLLIN = 1;

        /// <summary>
        /// Laid out as struct pollfd: the descriptor, the requested events and the returned events.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fd, uint count, int timeout);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int get_bytes_in_buffer(int fd, int input);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int discard_buffer(int fd, bool inputBuffer);
    }
}
