/*
 * Runs Transform's scrollWithRotation on an 8 x 4 gray picture twice, checks that the pixels
 * wrapped around, then checks that a 24-bit picture is refused with -3. Run asserts success and
 * shows the returned Message on failure, and Pic wraps a Bitmap in a Picture.
 */
using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Transform operations by name through the Executor on the Transform.dll stand-in.
    /// </summary>
    public class TransformTests
    {
        [Fact]
        public void ScrollWrapsPixelsAround()
        {
            // Each pixel starts as x * 10 + y, so its value names its starting place.
            Picture p = Pic(Images.Gray(8, 4, (x, y) => x * 10 + y));
            Run("scrollWithRotation", p, new INT(3), new BOOL(false), new BOOL(true));
            Run("scrollWithRotation", p, new INT(-1), new BOOL(true), new BOOL(true));
            byte[,] px = Images.Pixels(p.getBitmap());
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 8; x++)
                    Assert.Equal((x + 5) % 8 * 10 + (y + 1) % 4, px[y, x]);

            Picture colour = Pic(new Bitmap(8, 4, PixelFormat.Format24bppRgb));
            object[] bad = { colour, new INT(3), new BOOL(false), new BOOL(true) };
            // The colour case calls the Executor directly, because Run would assert success.
            Assert.Equal(-3, SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Transform", "scrollWithRotation", bad).Code);
        }

        static Picture Pic(Bitmap bmp)
        {
            var p = new Picture();
            p.setBitmap(bmp);
            return p;
        }

        static void Run(string method, params object[] args)
        {
            ReturnMessage rm = SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Transform", method, args);
            Assert.True(rm.Success, method + ": " + rm.Message);
        }
    }
}
