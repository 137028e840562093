// Stand-in for the ZMotion motion card: the vendor's zmcaux library and its .NET wrapper
// SysaLix.ZMotion.ZMCAux, neither of which is to be had. It gives the ZAux_Direct_* functions
// that 005's DeviceManager calls, with the signatures those calls need, over an in-memory card.
//
// Opening and closing: the two functions DeviceManager's core needs are named plainly here and
// are not taken from any SDK:
//     int ZAux_OpenEth(string ip, out IntPtr handle)   // a handle onto the card at the address
//     int ZAux_Close(IntPtr handle)                    // the handle is no longer valid
// The card talks to no address: the IP (any non-null string, e.g. DeviceSetting.MotionCardIp)
// only names an in-memory card. An open on an IP no open handle names makes a fresh card; an
// open on one that is open gives a second handle onto the same card. Once its last handle is
// closed the card is gone.
//
// The card:
// - Axes 0 to 63. Each has a position (DPOS, in pulses), a speed (pulses/s), an acceleration and
//   a deceleration (pulses/s²); a new card has speed 100, accel and decel 1000, position 0. A
//   move runs over time on a trapezoid profile (accelerate, cruise, decelerate; a triangle when
//   too short to reach the speed) from rest to rest; accel or decel 0 or less means instant.
//   With speed 0 or less a move never gets anywhere, and the axis stays busy until cancelled.
//   Speed and ramps are taken when the move is given. A move given while the axis is busy waits
//   in the axis's buffer and starts when the one before ends (absolute targets are reached,
//   relative distances added). Single_Vmove runs on at the speed in the sign's direction until
//   cancelled; Single_Datum (homing, any mode) moves to 0 at the speed, as if the home switch
//   were there. Single_Cancel and CancelAxisList, any mode, stop the axis where it is at once
//   and empty its buffer. GetIfIdle gives -1 when idle and 0 while moving.
// - Inputs and outputs 0 to 4095, one bit each, all 0 on a new card. SetOp stores 1 for any
//   value but 0. Note that 005 reads an input of 0 on its emergency-stop port as a pressed
//   emergency stop.
// - The wiring: the plain text file MotionCardWiring.txt beside the program (the folder of the
//   running program, bin/), which a person may change while the program runs. Whenever an input
//   is read and the file has changed since the card last read it, the card reads it again: each
//   line "<port>=<0|1>" drives that input (e.g. 37=1 releases the emergency stop, 9=1 puts
//   material under the sensor), inputs it does not name keep their value; each line
//   "out<port>=<0|1>" sets that output, as the card's own program does, once per reading. So the
//   green button: the card's program lights its lamp (OutPort4GreenLightButton, 68) when the
//   operator presses it, which resumes a paused run; "out68=1" written into the file is that press
//   (and every later change of the file while the line is there presses it again). Other lines
//   are passed over. Without the file the inputs are driven only by TestSetInput.
// - User variables, by name: a name never set reads 0 (as a declared global of the card's
//   program). User arrays, by name: elements never set read 0.
//
// Return codes: 0 is OK. 1 is a handle that is not open (IntPtr.Zero, closed or never given);
// 2 is a bad argument (axis or port out of range, null or empty name, negative start or count,
// an array shorter than the count, a null IP); in both cases the ref values are left as they
// were.
//
// Test hooks (TestSetInput, TestGetOutput) are for tests only: they stand for the wiring too,
// and the program never calls them.
//
// The card's own program (the BASIC program the machine loads into the card), only as far as
// 005's DeviceManager relies on it, with the user variable names DeviceManager uses:
// - Camera triggers: while "TriggerDistance" is above 0, a trigger falls where it is set and then
//   each TriggerDistance pulses axis 0 (the belt) goes forward. Each trigger counts
//   "TriggerImageIndex" up, puts its position in "LastTriggerPos" and takes an even
//   "TakingPhotoState" one up (the photo of that state is taken).
// - NG image indices: setting "AddTriggerMark" to 1 appends "NgImageIndex" to the user array
//   "NgImageIndexBuff" at "TailPos", counts "TailPos" up and sets "AddTriggerMark" back to 0.
// - Pause: setting "DeviceState" to 2 stops axis 0.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SysaLix.ZMotion
{
    public static class ZMCAux
    {
        private const int Ok = 0;
        private const int ErrorHandle = 1;
        private const int ErrorArgument = 2;

        private const int AxisCount = 64;
        private const int PortCount = 4096;

        private static readonly object _cardsLock = new object();
        private static readonly Dictionary<IntPtr, Card> _cards = new Dictionary<IntPtr, Card>();
        private static long _nextHandle = 0x5A000;
        private static readonly Stopwatch _clock = Stopwatch.StartNew();

        private static double Now => _clock.Elapsed.TotalSeconds;

        // ---- open / close (named plainly, see the top of the file) ----

        public static int ZAux_OpenEth(string ip, out IntPtr handle)
        {
            handle = IntPtr.Zero;
            if (ip == null)
            {
                return ErrorArgument;
            }

            lock (_cardsLock)
            {
                handle = new IntPtr(++_nextHandle);
                _cards.Add(handle, _cards.Values.FirstOrDefault(x => x.Ip == ip) ?? new Card { Ip = ip });
            }

            return Ok;
        }

        public static int ZAux_Close(IntPtr handle)
        {
            lock (_cardsLock)
            {
                return _cards.Remove(handle) ? Ok : ErrorHandle;
            }
        }

        // ---- inputs and outputs ----

        public static int ZAux_Direct_SetOp(IntPtr handle, int ionum, uint iValue)
        {
            return WithPort(handle, ionum, card => card.Outputs[ionum] = iValue != 0 ? 1u : 0u);
        }

        public static int ZAux_Direct_GetOp(IntPtr handle, int ionum, ref uint piValue)
        {
            uint value = 0;
            return Give(WithPort(handle, ionum, card => value = card.Outputs.TryGetValue(ionum, out uint v) ? v : 0u), value, ref piValue);
        }

        public static int ZAux_Direct_GetIn(IntPtr handle, int ionum, ref uint piValue)
        {
            uint value = 0;
            return Give(WithPort(handle, ionum, card =>
            {
                card.ReadWiring();
                value = card.Inputs.TryGetValue(ionum, out uint v) ? v : 0u;
            }), value, ref piValue);
        }

        // ---- user variables and arrays ----

        public static int ZAux_Direct_SetUserVar(IntPtr handle, string varName, float fValue)
        {
            return WithName(handle, varName, card =>
            {
                card.Vars[varName] = fValue;
                card.OnUserVarSet(varName, Now);
            });
        }

        public static int ZAux_Direct_GetUserVar(IntPtr handle, string varName, ref float pfValue)
        {
            float value = 0;
            return Give(WithName(handle, varName, card => value = card.Vars.TryGetValue(varName, out float v) ? v : 0f), value, ref pfValue);
        }

        public static int ZAux_Direct_GetUserArray(IntPtr handle, string arrayName, int index, int num, float[] pfValue)
        {
            if (index < 0 || num < 0 || pfValue == null || pfValue.Length < num)
            {
                return IsOpen(handle) ? ErrorArgument : ErrorHandle;
            }

            return WithName(handle, arrayName, card =>
            {
                card.Arrays.TryGetValue(arrayName, out List<float> array);
                for (int i = 0; i < num; i++)
                {
                    int at = index + i;
                    pfValue[i] = array != null && at < array.Count ? array[at] : 0f;
                }
            });
        }

        // ---- axis parameters and state ----

        public static int ZAux_Direct_SetSpeed(IntPtr handle, int iaxis, float fValue)
        {
            return WithAxis(handle, iaxis, axis => axis.Speed = fValue);
        }

        public static int ZAux_Direct_GetSpeed(IntPtr handle, int iaxis, ref float pfValue)
        {
            float value = 0;
            return Give(WithAxis(handle, iaxis, axis => value = axis.Speed), value, ref pfValue);
        }

        public static int ZAux_Direct_SetAccel(IntPtr handle, int iaxis, float fValue)
        {
            return WithAxis(handle, iaxis, axis => axis.Accel = fValue);
        }

        public static int ZAux_Direct_GetAccel(IntPtr handle, int iaxis, ref float pfValue)
        {
            float value = 0;
            return Give(WithAxis(handle, iaxis, axis => value = axis.Accel), value, ref pfValue);
        }

        public static int ZAux_Direct_SetDecel(IntPtr handle, int iaxis, float fValue)
        {
            return WithAxis(handle, iaxis, axis => axis.Decel = fValue);
        }

        public static int ZAux_Direct_GetDecel(IntPtr handle, int iaxis, ref float pfValue)
        {
            float value = 0;
            return Give(WithAxis(handle, iaxis, axis => value = axis.Decel), value, ref pfValue);
        }

        public static int ZAux_Direct_GetDpos(IntPtr handle, int iaxis, ref float pfValue)
        {
            float value = 0;
            return Give(WithAxis(handle, iaxis, axis => value = (float)axis.Position(Now)), value, ref pfValue);
        }

        public static int ZAux_Direct_GetIfIdle(IntPtr handle, int iaxis, ref int piValue)
        {
            int value = 0;
            return Give(WithAxis(handle, iaxis, axis => value = axis.IsIdle(Now) ? -1 : 0), value, ref piValue);
        }

        // ---- moves ----

        public static int ZAux_Direct_Single_Move(IntPtr handle, int iaxis, float fDistance)
        {
            return WithAxis(handle, iaxis, axis => axis.Give(Now, new Command(CommandKind.Relative, fDistance, axis)));
        }

        public static int ZAux_Direct_Single_MoveAbs(IntPtr handle, int iaxis, float fDistance)
        {
            return WithAxis(handle, iaxis, axis => axis.Give(Now, new Command(CommandKind.Absolute, fDistance, axis)));
        }

        public static int ZAux_Direct_Single_Vmove(IntPtr handle, int iaxis, int idir)
        {
            return WithAxis(handle, iaxis, axis => axis.Give(Now, new Command(CommandKind.Continuous, idir < 0 ? -1 : 1, axis)));
        }

        public static int ZAux_Direct_Single_Datum(IntPtr handle, int iaxis, int imode)
        {
            return WithAxis(handle, iaxis, axis => axis.Give(Now, new Command(CommandKind.Absolute, 0, axis)));
        }

        public static int ZAux_Direct_Single_Cancel(IntPtr handle, int iaxis, int imode)
        {
            return WithAxis(handle, iaxis, axis => axis.Cancel(Now));
        }

        public static int ZAux_Direct_CancelAxisList(IntPtr handle, int imaxaxises, int[] piAxislist, int imode)
        {
            if (piAxislist == null || imaxaxises < 0 || imaxaxises > piAxislist.Length)
            {
                return IsOpen(handle) ? ErrorArgument : ErrorHandle;
            }

            for (int i = 0; i < imaxaxises; i++)
            {
                if (piAxislist[i] < 0 || piAxislist[i] >= AxisCount)
                {
                    return IsOpen(handle) ? ErrorArgument : ErrorHandle;
                }
            }

            return WithCard(handle, card =>
            {
                double now = Now;
                for (int i = 0; i < imaxaxises; i++)
                {
                    card.Axes[piAxislist[i]].Cancel(now);
                }
            });
        }

        // ---- test hooks: not part of the card's interface ----

        /// <summary>
        /// Test only: drives input <paramref name="ionum"/> of the card open under the handle, as
        /// the wiring would; any value but 0 reads 1. Returns the codes above.
        /// </summary>
        public static int TestSetInput(IntPtr handle, int ionum, uint value)
        {
            return WithPort(handle, ionum, card => card.Inputs[ionum] = value != 0 ? 1u : 0u);
        }

        /// <summary>
        /// Test only: the state of output <paramref name="ionum"/> (0 or 1) of the card open
        /// under the handle, as a lamp on it would show; -1 if the handle or port is bad.
        /// </summary>
        public static int TestGetOutput(IntPtr handle, int ionum)
        {
            int value = -1;
            WithPort(handle, ionum, card => value = card.Outputs.TryGetValue(ionum, out uint v) ? (int)v : 0);
            return value;
        }

        // ---- the card ----

        /// <summary>
        /// A value read under rc: it reaches the caller only when rc is OK.
        /// </summary>
        private static int Give<T>(int rc, T value, ref T target)
        {
            if (rc == Ok)
            {
                target = value;
            }

            return rc;
        }

        private static bool IsOpen(IntPtr handle)
        {
            lock (_cardsLock)
            {
                return _cards.ContainsKey(handle);
            }
        }

        private static int WithCard(IntPtr handle, Action<Card> action)
        {
            Card card;
            lock (_cardsLock)
            {
                if (!_cards.TryGetValue(handle, out card))
                {
                    return ErrorHandle;
                }
            }

            lock (card)
            {
                card.RunProgram(Now);
                action(card);
            }

            return Ok;
        }

        private static int WithAxis(IntPtr handle, int iaxis, Action<Axis> action)
        {
            if (iaxis < 0 || iaxis >= AxisCount)
            {
                return IsOpen(handle) ? ErrorArgument : ErrorHandle;
            }

            return WithCard(handle, card => action(card.Axes[iaxis]));
        }

        private static int WithPort(IntPtr handle, int ionum, Action<Card> action)
        {
            if (ionum < 0 || ionum >= PortCount)
            {
                return IsOpen(handle) ? ErrorArgument : ErrorHandle;
            }

            return WithCard(handle, action);
        }

        private static int WithName(IntPtr handle, string name, Action<Card> action)
        {
            if (string.IsNullOrEmpty(name))
            {
                return IsOpen(handle) ? ErrorArgument : ErrorHandle;
            }

            return WithCard(handle, action);
        }

        private sealed class Card
        {
            public string Ip;
            public readonly Axis[] Axes = new Axis[AxisCount];
            public readonly Dictionary<int, uint> Inputs = new Dictionary<int, uint>();
            public readonly Dictionary<int, uint> Outputs = new Dictionary<int, uint>();
            public readonly Dictionary<string, float> Vars = new Dictionary<string, float>();
            public readonly Dictionary<string, List<float>> Arrays = new Dictionary<string, List<float>>();

            public Card()
            {
                for (int i = 0; i < AxisCount; i++)
                {
                    Axes[i] = new Axis();
                }
            }

            private double _nextTrigger;
            private DateTime _wiringTime;

            /// <summary>
            /// The wiring file (see the top of the file), read again when it has changed.
            /// </summary>
            public void ReadWiring()
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MotionCardWiring.txt");
                DateTime time = File.GetLastWriteTimeUtc(file);
                if (time == _wiringTime)
                {
                    return;
                }

                _wiringTime = time;
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    string[] parts = line.Trim().Split('=');
                    bool output = parts[0].StartsWith("out");
                    if (parts.Length == 2 && int.TryParse(output ? parts[0].Substring(3) : parts[0], out int port) && uint.TryParse(parts[1], out uint value))
                    {
                        (output ? Outputs : Inputs)[port] = value != 0 ? 1u : 0u;
                    }
                }
            }

            private float Var(string name) => Vars.TryGetValue(name, out float v) ? v : 0f;

            /// <summary>
            /// The card program's reaction to a user variable written from outside.
            /// </summary>
            public void OnUserVarSet(string name, double now)
            {
                switch (name)
                {
                    case "TriggerDistance":
                        _nextTrigger = Axes[0].Position(now);
                        RunProgram(now);
                        break;
                    case "AddTriggerMark" when Var(name) == 1:
                        if (!Arrays.TryGetValue("NgImageIndexBuff", out List<float> buffer))
                        {
                            Arrays["NgImageIndexBuff"] = buffer = new List<float>();
                        }
                        int tail = (int)Var("TailPos");
                        while (buffer.Count <= tail)
                        {
                            buffer.Add(0f);
                        }
                        buffer[tail] = Var("NgImageIndex");
                        Vars["TailPos"] = tail + 1;
                        Vars[name] = 0;
                        break;
                    case "DeviceState" when Var(name) == 2:
                        Axes[0].Cancel(now);
                        break;
                }
            }

            /// <summary>
            /// The camera triggers the belt has passed since the card was last looked at.
            /// </summary>
            public void RunProgram(double now)
            {
                float distance = Var("TriggerDistance");
                if (distance <= 0)
                {
                    return;
                }

                double position = Axes[0].Position(now);
                while (position >= _nextTrigger)
                {
                    Vars["TriggerImageIndex"] = Var("TriggerImageIndex") + 1;
                    Vars["LastTriggerPos"] = (float)_nextTrigger;
                    float state = Var("TakingPhotoState");
                    if (state % 2 == 0)
                    {
                        Vars["TakingPhotoState"] = state + 1;
                    }
                    _nextTrigger += distance;
                }
            }
        }

        private enum CommandKind
        {
            Relative,
            Absolute,
            Continuous,
        }

        /// <summary>A move as given: its target or distance (direction for Continuous) and the
        /// speed and ramps at that time.</summary>
        private sealed class Command
        {
            public readonly CommandKind Kind;
            public readonly double Value;
            public readonly double Speed, Accel, Decel;

            public Command(CommandKind kind, double value, Axis axis)
            {
                Kind = kind;
                Value = value;
                Speed = axis.Speed;
                Accel = axis.Accel;
                Decel = axis.Decel;
            }
        }

        /// <summary>The move running: from a start position at a start time along a profile.</summary>
        private sealed class Segment
        {
            public double StartTime, StartPos, Direction, Distance, EndTime;
            public double V, A, D, Ta, Tc, Td, Da, Vp;
            public bool Continuous;

            /// <summary>Distance covered t seconds after the start.</summary>
            public double Covered(double t)
            {
                if (t <= 0 || Vp <= 0)
                {
                    return 0;
                }

                if (t < Ta)
                {
                    return A * t * t / 2;
                }

                if (Continuous || t < Ta + Tc)
                {
                    return Da + Vp * (t - Ta);
                }

                double total = Ta + Tc + Td;
                if (t < total)
                {
                    double left = total - t;
                    return Distance - Vp / Td * left * left / 2;
                }

                return Distance;
            }
        }

        private sealed class Axis
        {
            public float Speed = 100, Accel = 1000, Decel = 1000;

            private double _position;
            private Segment _running;
            private readonly Queue<Command> _buffer = new Queue<Command>();

            public void Give(double now, Command command)
            {
                Advance(now);
                if (_running == null)
                {
                    Start(now, command);
                }
                else
                {
                    _buffer.Enqueue(command);
                }
            }

            public void Cancel(double now)
            {
                _position = Position(now);
                _running = null;
                _buffer.Clear();
            }

            public bool IsIdle(double now)
            {
                Advance(now);
                return _running == null;
            }

            public double Position(double now)
            {
                Advance(now);
                return _running == null ? _position : _running.StartPos + _running.Direction * _running.Covered(now - _running.StartTime);
            }

            /// <summary>Ends the moves whose time is over, starting each buffered one where the
            /// one before ended.</summary>
            private void Advance(double now)
            {
                while (_running != null && now >= _running.EndTime)
                {
                    _position = _running.StartPos + _running.Direction * _running.Distance;
                    double end = _running.EndTime;
                    _running = null;
                    if (_buffer.Count > 0)
                    {
                        Start(end, _buffer.Dequeue());
                    }
                }
            }

            private void Start(double time, Command command)
            {
                double target = command.Kind == CommandKind.Absolute ? command.Value : _position + command.Value;
                double delta = command.Kind == CommandKind.Continuous ? 0 : target - _position;
                var s = new Segment
                {
                    StartTime = time,
                    StartPos = _position,
                    Direction = command.Kind == CommandKind.Continuous ? command.Value : Math.Sign(delta),
                    Distance = Math.Abs(delta),
                    Continuous = command.Kind == CommandKind.Continuous,
                    V = command.Speed,
                    A = command.Accel,
                    D = command.Decel,
                };

                if (!s.Continuous && s.Distance == 0)
                {
                    // Already there: nothing runs.
                    return;
                }

                if (s.V <= 0)
                {
                    // Never gets anywhere; busy until cancelled.
                    s.Vp = 0;
                    s.EndTime = double.PositiveInfinity;
                    _running = s;
                    return;
                }

                double ta = s.A > 0 ? s.V / s.A : 0;
                double da = s.A > 0 ? s.V * s.V / (2 * s.A) : 0;
                double td = s.D > 0 ? s.V / s.D : 0;
                double dd = s.D > 0 ? s.V * s.V / (2 * s.D) : 0;
                s.Vp = s.V;

                if (s.Continuous)
                {
                    s.Ta = ta;
                    s.Da = da;
                    s.EndTime = double.PositiveInfinity;
                    _running = s;
                    return;
                }

                if (da + dd > s.Distance)
                {
                    // Too short to reach the speed: accelerate to a peak, then decelerate.
                    double inverse = (s.A > 0 ? 1 / s.A : 0) + (s.D > 0 ? 1 / s.D : 0);
                    s.Vp = Math.Sqrt(2 * s.Distance / inverse);
                    ta = s.A > 0 ? s.Vp / s.A : 0;
                    da = s.A > 0 ? s.Vp * s.Vp / (2 * s.A) : 0;
                    td = s.D > 0 ? s.Vp / s.D : 0;
                    dd = s.Distance - da;
                }

                s.Ta = ta;
                s.Da = da;
                s.Td = td;
                s.Tc = Math.Max(0, (s.Distance - da - dd) / s.Vp);
                s.EndTime = time + ta + s.Tc + td;
                _running = s;
            }
        }
    }
}
