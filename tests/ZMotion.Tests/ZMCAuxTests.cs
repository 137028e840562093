using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace SysaLix.ZMotion.Tests
{
    /// <summary>
    /// The ZMotion card stand-in, called as 005's DeviceManager calls it.
    /// </summary>
    public class ZMCAuxTests : IDisposable
    {
        private readonly IntPtr _card;

        public ZMCAuxTests()
        {
            Assert.Equal(0, ZMCAux.ZAux_OpenEth("127.0.0.1", out _card));
            Assert.NotEqual(IntPtr.Zero, _card);
        }

        public void Dispose()
        {
            ZMCAux.ZAux_Close(_card);
        }

        [Fact]
        public void AxisMovesToTargetOverTimeAtItsSpeed()
        {
            Assert.Equal(0, ZMCAux.ZAux_Direct_SetSpeed(_card, 1, 1000));
            Assert.Equal(0, ZMCAux.ZAux_Direct_SetAccel(_card, 1, 10000));
            Assert.Equal(0, ZMCAux.ZAux_Direct_SetDecel(_card, 1, 10000));
            float speed = 0, accel = 0, decel = 0;
            ZMCAux.ZAux_Direct_GetSpeed(_card, 1, ref speed);
            ZMCAux.ZAux_Direct_GetAccel(_card, 1, ref accel);
            ZMCAux.ZAux_Direct_GetDecel(_card, 1, ref decel);
            Assert.Equal((1000f, 10000f, 10000f), (speed, accel, decel));

            // 300 pulses at 1000/s with 0.1 s ramps: 0.4 s.
            var watch = Stopwatch.StartNew();
            Assert.Equal(0, ZMCAux.ZAux_Direct_Single_MoveAbs(_card, 1, 300));
            int idle = int.MinValue;
            Assert.Equal(0, ZMCAux.ZAux_Direct_GetIfIdle(_card, 1, ref idle));
            Assert.Equal(0, idle);

            Thread.Sleep(200);
            float pos = 0;
            ZMCAux.ZAux_Direct_GetDpos(_card, 1, ref pos);
            Assert.InRange(pos, 20f, 280f);

            do
            {
                ZMCAux.ZAux_Direct_GetIfIdle(_card, 1, ref idle);
            } while (idle != -1 && watch.ElapsedMilliseconds < 5000);
            Assert.Equal(-1, idle);
            Assert.InRange(watch.ElapsedMilliseconds, 350, 1500);
            ZMCAux.ZAux_Direct_GetDpos(_card, 1, ref pos);
            Assert.Equal(300f, pos);

            // Relative, then homing back to 0; other axes stay put.
            ZMCAux.ZAux_Direct_Single_Move(_card, 1, -100);
            ZMCAux.ZAux_Direct_Single_Datum(_card, 1, 13);
            Thread.Sleep(1200);
            ZMCAux.ZAux_Direct_GetIfIdle(_card, 1, ref idle);
            ZMCAux.ZAux_Direct_GetDpos(_card, 1, ref pos);
            Assert.Equal((-1, 0f), (idle, pos));
            ZMCAux.ZAux_Direct_GetDpos(_card, 2, ref pos);
            Assert.Equal(0f, pos);
        }

        [Fact]
        public void ContinuousMoveRunsUntilCancelled()
        {
            ZMCAux.ZAux_Direct_SetSpeed(_card, 4, 500);
            Assert.Equal(0, ZMCAux.ZAux_Direct_Single_Vmove(_card, 4, -1));
            Thread.Sleep(200);
            int idle = 0;
            ZMCAux.ZAux_Direct_GetIfIdle(_card, 4, ref idle);
            Assert.Equal(0, idle);
            Assert.Equal(0, ZMCAux.ZAux_Direct_Single_Cancel(_card, 4, 0));
            float stopped = 0, later = 0;
            ZMCAux.ZAux_Direct_GetDpos(_card, 4, ref stopped);
            Thread.Sleep(50);
            ZMCAux.ZAux_Direct_GetDpos(_card, 4, ref later);
            ZMCAux.ZAux_Direct_GetIfIdle(_card, 4, ref idle);
            Assert.True(stopped < -10f);
            Assert.Equal((-1, stopped), (idle, later));

            ZMCAux.ZAux_Direct_Single_Vmove(_card, 1, 1);
            ZMCAux.ZAux_Direct_Single_Vmove(_card, 2, 1);
            Assert.Equal(0, ZMCAux.ZAux_Direct_CancelAxisList(_card, 2, new[] { 1, 2 }, 2));
            ZMCAux.ZAux_Direct_GetIfIdle(_card, 2, ref idle);
            Assert.Equal(-1, idle);
        }

        [Fact]
        public void UserVariablesAndArrays()
        {
            float value = 7;
            Assert.Equal(0, ZMCAux.ZAux_Direct_GetUserVar(_card, "InkjetTimes", ref value));
            Assert.Equal(0f, value);
            Assert.Equal(0, ZMCAux.ZAux_Direct_SetUserVar(_card, "InkjetTimes", ++value));
            ZMCAux.ZAux_Direct_GetUserVar(_card, "InkjetTimes", ref value);
            Assert.Equal(1f, value);

            Assert.Equal(0, ZMCAux.TestSetUserArray(_card, "NgImageIndexBuff", 2, new[] { 5f, 6f }));
            var array = new float[5];
            Assert.Equal(0, ZMCAux.ZAux_Direct_GetUserArray(_card, "NgImageIndexBuff", 0, array.Length, array));
            Assert.Equal(new[] { 0f, 0f, 5f, 6f, 0f }, array);
        }

        [Fact]
        public void OutputsAndInputs()
        {
            Assert.Equal(0, ZMCAux.ZAux_Direct_SetOp(_card, 70, 1));
            Assert.Equal(1, ZMCAux.TestGetOutput(_card, 70));
            ZMCAux.ZAux_Direct_SetOp(_card, 70, 0);
            Assert.Equal(0, ZMCAux.TestGetOutput(_card, 70));

            uint state = 5;
            Assert.Equal(0, ZMCAux.ZAux_Direct_GetIn(_card, 37, ref state));
            Assert.Equal(0u, state);
            Assert.Equal(0, ZMCAux.TestSetInput(_card, 37, 1));
            ZMCAux.ZAux_Direct_GetIn(_card, 37, ref state);
            Assert.Equal(1u, state);
        }

        [Fact]
        public void BadHandleAndArgumentsAreErrorsAndLeaveValues()
        {
            int idle = int.MinValue;
            Assert.NotEqual(0, ZMCAux.ZAux_Direct_GetIfIdle(IntPtr.Zero, 1, ref idle));
            Assert.Equal(int.MinValue, idle);

            Assert.Equal(0, ZMCAux.ZAux_OpenEth("127.0.0.2", out IntPtr other));
            Assert.Equal(0, ZMCAux.ZAux_Close(other));
            uint val = 1;
            Assert.NotEqual(0, ZMCAux.ZAux_Direct_GetIn(other, 37, ref val));
            Assert.Equal(1u, val);
            Assert.NotEqual(0, ZMCAux.ZAux_Close(other));

            Assert.NotEqual(0, ZMCAux.ZAux_Direct_Single_MoveAbs(_card, -1, 10));
            Assert.NotEqual(0, ZMCAux.ZAux_Direct_SetOp(_card, -1, 1));
            Assert.NotEqual(0, ZMCAux.ZAux_Direct_SetUserVar(_card, "", 1));
            Assert.NotEqual(0, ZMCAux.ZAux_Direct_GetUserArray(_card, "A", 0, 3, new float[2]));
        }
    }
}
