/*
 * Builds and parses the byte frames for the serial galvanometer controller. Outgoing frames start
 * with 0x02, carry ASCII command characters and digits, end with two checksum characters and a CR
 * (0x0D), and get their checksum from CheckSum. Replies start with 0x03 and are checked with the
 * same checksum over their two payload bytes. Galvanometer builds the run and stop frames once and
 * sends one position frame per point between them.
 */
using System;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    class BuildCommandString
    {
        /// <summary>
        /// XORs Len bytes from Index and writes the result's low and high nibbles as uppercase hex
        /// ASCII characters. Example: 'C' (0x43) XOR 'S' (0x53) is 0x10, so High is '1' and Low is
        /// '0'.
        /// </summary>
        public static void CheckSum(byte[] addr, int Index, int Len,
         out byte High, out byte Low)
        {
            uint sum = 0;
            for (int i = 0; i < Len; i++)
            {
                sum ^= addr[Index + i];
            }
            if ((sum & 0x0f) < 10)
            {
                Low = (byte)((sum & 0x0f) + '0');
            }
            else
            {
                Low = (byte)((sum & 0x0f) - 10 + 'A');
            }
            sum >>= 4;
            if ((sum & 0x0f) < 10)
            {
                High = (byte)((sum & 0x0f) + '0');
            }
            else
            {
                High = (byte)((sum & 0x0f) - 10 + 'A');
            }
        }

        /// <summary>
        /// Out-of-range index or voltage returns an empty array instead of a frame. The delay is
        /// only capped at 999; there is no lower clamp.
        /// </summary>
        public static byte[] getPosString(int index, float xVoltage, float yVoltage, int triggerDelayMS)
        {
            if (index < 0 || index > 9)
            {
                //idx 需要在[0,9]
                return new byte[0];
            }
            if (xVoltage < -5.01 || xVoltage > 5.01)
            {
                //X_voltage需要在[-5.00,5.00]
                return new byte[0];
            }
            if (yVoltage < -5.01 || yVoltage > 5.01)
            {
                //Y_voltage需要在[-5.00,5.00]
                return new byte[0];
            }
            if (triggerDelayMS > 999)
            {
                triggerDelayMS = 999;
            }


            // A value of exactly zero gets '-' because the test is strictly greater than zero.
            byte xSignal = (byte)(xVoltage > 0 ? '+' : '-');
            // Each voltage is sent as hundredths in three digits: 2.5 becomes 250, sent as
            // '2','5','0'. The 5.01 limit still fits, as '5','0','1'.
            int xAbs = (int)Math.Abs(xVoltage * 100);
            byte xInt = (byte)((xAbs) / 100);
            byte xInt1 = (byte)((xAbs - xInt * 100) / 10);
            byte xInt2 = (byte)(xAbs - xInt * 100 - xInt1 * 10);

            byte ySignal = (byte)(yVoltage > 0 ? '+' : '-');
            int yAbs = (int)Math.Abs(yVoltage * 100);
            byte yInt = (byte)(yAbs / 100);
            byte yInt1 = (byte)((yAbs - yInt * 100) / 10);
            byte yInt2 = (byte)(yAbs - yInt * 100 - yInt1 * 10);

            byte delayInt = (byte)(triggerDelayMS / 100);
            byte delayInt1 = (byte)((triggerDelayMS - delayInt * 100) / 10);
            byte delayInt2 = (byte)(triggerDelayMS - delayInt * 100 - delayInt1 * 10);

            // The index is split into two ASCII digits, so 7 is sent as '0','7'.
            byte b1 = (byte)(index / 10);
            byte b2 = (byte)(index - b1 * 10);
            // The frame is 18 bytes: STX, 'D', two index digits, sign and three digits for X, the
            // same for Y, three delay digits, two checksum slots and CR.
            byte[] BCommand = new byte[] { 0x02, (byte)'D', (byte)(b1 + '0'), (byte)(b2 + '0'),
                          xSignal, (byte)(xInt + '0'), (byte)(xInt1 + '0'),(byte)(xInt2 + '0'),
                          ySignal, (byte)(yInt + '0'), (byte)(yInt1 + '0'),(byte)(yInt2 + '0'),
                          (byte)(delayInt + '0'), (byte)(delayInt1 + '0'),(byte)(delayInt2 + '0'),
                          0x00, 0x00, 0x0D };

            byte cs0, cs1;
            // The checksum covers bytes 1 to Length-4, from 'D' through the last delay digit, and
            // excludes STX, the checksum slots and CR.
            BuildCommandString.CheckSum(
                BCommand, 1, BCommand.Length - 4,
                out cs0, out cs1);

            BCommand[BCommand.Length - 3] = cs0;
            BCommand[BCommand.Length - 2] = cs1;

            return BCommand;
        }

        //成功返回编码序号，失败返回 -1
        public static int parsePosString(byte[] Reply, int Length)
        {
            int ret = -1;

            if (6 > Length)
            {
                return ret;
            }

            // Accepted only when the reply starts with 0x03, has CR at byte 7, and bytes 3 and 4
            // match the checksum of bytes 1 and 2. The result is the raw byte at index 2, not a
            // decoded digit.
            if (Reply[0] == 3 && Reply[7] == 0x0D)
            {
                byte b1, b2;

                CheckSum(Reply, 1, 2, out b1, out b2);
                if (Reply[3] == b1 && Reply[4] == b2)
                {
                    ret = Reply[2];
                }
            }

            return ret;
        }

        public static byte[] getRunCommand()
        {
            // Checksum of 'C','S' is 0x10, so this frame is 02 'C' 'S' '1' '0' 0D.
            byte[] RunCommand = new byte[] { 0x02,
                                (byte)'C',
                                (byte)'S',
                                0x00, 0x00, 0x0D };
            byte cs0, cs1;
            BuildCommandString.CheckSum(
                RunCommand, 1, RunCommand.Length - 4,
                out cs0, out cs1);
            RunCommand[RunCommand.Length - 3] = cs0;
            RunCommand[RunCommand.Length - 2] = cs1;

            return RunCommand;
        }

        public static byte[] getStopCommand()
        {
            // Checksum of 'C','O' is 0x0C, so this frame ends in '0','C' before CR.
            byte[] RunCommand = new byte[] { 0x02,
                                (byte)'C',
                                (byte)'O',
                                0x00, 0x00, 0x0D };
            byte cs0, cs1;
            BuildCommandString.CheckSum(
                RunCommand, 1, RunCommand.Length - 4,
                out cs0, out cs1);
            RunCommand[RunCommand.Length - 3] = cs0;
            RunCommand[RunCommand.Length - 2] = cs1;

            return RunCommand;
        }
        /************************************************
        parseSendRunCommand

        返回值     意义
        -2         返回数据未收完
        -1         返回
        >1         执行成功
        b0~b1       校验值
        ************************************************/
        public static int parseSendRunCommand(byte[] Reply, int Length)
        {
            if (6 > Length)
            {
                return -2;
            }
            int ret = -1;

            // A six-byte reply: 0x03, two payload bytes, their two checksum characters and CR at
            // byte 5.
            if (Reply[0] == 3 && Reply[5] == 0x0D)
            {
                byte b0, b1;

                CheckSum(Reply, 1, 2, out b0, out b1);
                if (Reply[3] == b0 && Reply[4] == b1)
                {
                    return 1;
                }
            }

            return ret;
        }
    }
}
