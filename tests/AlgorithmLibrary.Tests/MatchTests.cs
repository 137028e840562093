/*
 * Runs Match's findMark by name and checks where it finds a drawn mark. Mark draws a 48 x 48 shape
 * at a caller's offset, and Pic wraps a bitmap in a Picture. Run asserts success and returns the
 * argument array, so the PointLF and FLOAT written into slots 7 and 8 can be read. T and F are
 * shared BOOL values used in every argument list.
 */
using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Match operations by name through the Executor on the Match.dll stand-in: a drawn mark
    /// found at its offsets.
    /// </summary>
    public class MatchTests
    {
        [Fact]
        public void MarkIsFoundAtOneOfItsOffsets()
        {
            Picture tmpl = Pic(Images.Gray(48, 48, (x, y) => Mark(x, y)));
            // Copies are drawn at offsets (20, 30) and (120, 70). Mark returns 90 outside its
            // square, so the sum minus 90 leaves the background at 90. Inside either copy the
            // other term is 90, so that copy keeps its own values. The copies span x 20–67 and
            // 120–167 and never overlap.
            Picture two = Pic(Images.Gray(200, 140, (x, y) => Mark(x - 20, y - 30) + Mark(x - 120, y - 70) - 90));
            object[] one = Run("findMark", two, tmpl, new INT(3), new INT(1), F, F, F, null, null, T, T);
            var c = (PointLF)one[7];
            // 44, 54 is offset (20, 30) plus 24, the centre of the 48-wide mark, and 144, 94 is
            // (120, 70) plus 24. Either copy counts as found.
            Assert.True((c.x == 44 && c.y == 54) || (c.x == 144 && c.y == 94), c.x + "," + c.y);
            // The score at index 8 must be near a perfect match, because each copy is
            // pixel-identical to the template.
            Assert.True(((FLOAT)one[8]).v > 0.95f);
        }

        [Fact]
        public void ColourPictureIsRefused()
        {
            Picture colour = Pic(new Bitmap(60, 60, PixelFormat.Format24bppRgb));
            Picture tmpl = Pic(Images.Gray(10, 10, (x, y) => x * 20));
            object[] args = { colour, tmpl, new INT(1), new INT(0), F, F, F, null, null, T, T };
            Assert.Equal(-3, SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Match", "findMark", args).Code);
        }

        /// <summary>
        /// Both tests put these same instances into their argument arrays.
        /// </summary>
        static readonly BOOL T = new BOOL(true), F = new BOOL(false);

        // A bar-and-leg shape with a disc, 48 x 48, on a background of 90.
        static int Mark(double u, double v)
        {
            // Everything outside the 48 x 48 square is the background 90. This is what lets Mark
            // be summed over several offsets.
            if (u < 0 || v < 0 || u >= 48 || v >= 48)
                return 90;
            // A top bar (columns 6–41, rows 6–17) and a left leg (columns 6–15, rows 6–41), both
            // at 220.
            if ((u >= 6 && u < 42 && v >= 6 && v < 18) || (u >= 6 && u < 16 && v >= 6 && v < 42))
                return 220;
            // Elsewhere, points whose squared distance from (32, 32) is under 49, a radius of 7,
            // form the disc at 150. The rest is 40.
            return (u - 32) * (u - 32) + (v - 32) * (v - 32) < 49 ? 150 : 40;
        }

        static Picture Pic(Bitmap bmp)
        {
            var p = new Picture();
            p.setBitmap(bmp);
            return p;
        }

        static object[] Run(string method, params object[] args)
        {
            ReturnMessage rm = SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Match", method, args);
            // The method name and the returned Message go into the assertion, so a failing call
            // shows the library's own reason.
            Assert.True(rm.Success, method + ": " + rm.Message);
            return args;
        }
    }
}
