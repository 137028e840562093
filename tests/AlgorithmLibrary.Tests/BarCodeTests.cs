/*
 * Draws an EAN-13 symbol into a gray picture and reads it back with BarCode.scan through the
 * Executor. Ean13 appends the check digit, Ean13Modules turns the 13 digits into a 95-module
 * string from the two tables, and Picture renders it. In Run's argument array, index 3 holds the
 * format asked for and index 4 receives the decoded text.
 */
using System.Drawing;
using System.Linq;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// BarCode.scan by name through the Executor (BarCodeLib.dll stand-in) on an EAN-13 symbol drawn
    /// from the standard's encoding tables.
    /// </summary>
    public class BarCodeTests
    {
        /// <summary>
        /// Indexed by digit; the other patterns are derived from these rows by Invert and reversal.
        /// </summary>
        static readonly string[] L = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
        /// <summary>
        /// The row is chosen by the first digit; its six letters pick a pattern for each of digits
        /// 2 to 7.
        /// </summary>
        static readonly string[] Parity = { "LLLLLL", "LLGLGG", "LLGGLG", "LLGGGL", "LGLLGG", "LGGLLG", "LGGGLL", "LGLGLG", "LGLGGL", "LGGLGL" };

        [Fact]
        public void DrawnEan13IsReadInTheFormatsAsked()
        {
            string code = Ean13("590123412345");
            object[] args = { Picture(Ean13Modules(code)), new BOOL(false), new BOOL(false), new STRING("EAN-13"), null, new BOOL(true) };
            Assert.True(Run(args).Success);
            Assert.Equal(code, ((STRING)args[4]).v);

            // Asked for a format the picture does not hold, the call still succeeds but gives no
            // text.
            args[3] = new STRING("QRCode");
            Assert.True(Run(args).Success);
            Assert.True(string.IsNullOrEmpty(((STRING)args[4]).v));

            var colour = new Picture();
            colour.setBitmap(new Bitmap(40, 20));
            ReturnMessage wrong = Run(new object[] { colour, new BOOL(false), new BOOL(false), new STRING(""), null, new BOOL(true) });
            // new Bitmap(40, 20) is 32-bit ARGB, and it is refused with Code -3.
            Assert.Equal(-3, wrong.Code);
        }

        static ReturnMessage Run(object[] args)
        {
            return SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("BarCode", "scan", args);
        }

        // The 12 digits with their check digit.
        static string Ean13(string digits)
        {
            // Weights 1 and 3 alternate from the first digit. For 590123412345 the sum is 83, so
            // the check digit is (10 - 3) % 10 = 7; the outer % 10 turns 10 into 0.
            int sum = digits.Select((c, i) => (c - '0') * (i % 2 == 0 ? 1 : 3)).Sum();
            return digits + (10 - sum % 10) % 10;
        }

        // The 95 modules ('1' dark): guards, six L/G digits by the first digit's parity, six R digits.
        static string Ean13Modules(string code)
        {
            string s = "101";
            for (int i = 1; i <= 6; i++)
            {
                string l = L[code[i] - '0'];
                s += Parity[code[0] - '0'][i - 1] == 'L' ? l : new string(Invert(l).Reverse().ToArray());
            }
            s += "01010";
            for (int i = 7; i <= 12; i++)
                s += Invert(L[code[i] - '0']);
            return s + "101";
        }

        static string Invert(string bits) => new string(bits.Select(c => c == '1' ? '0' : '1').ToArray());

        // Three pixels a module, with a ten-module quiet zone on each side.
        static Picture Picture(string modules)
        {
            var pic = new Picture();
            pic.setBitmap(Images.Gray((modules.Length + 20) * 3, 60, (x, y) =>
            {
                // Each module spans three pixels: x 0 to 29 gives m < 0 in the left quiet zone,
                // and x 30 to 32 is module 0.
                int m = x / 3 - 10;
                return m >= 0 && m < modules.Length && modules[m] == '1' ? 0 : 255;
            }));
            return pic;
        }
    }
}
