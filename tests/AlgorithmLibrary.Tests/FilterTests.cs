using System.Drawing;
using System.Linq;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Filter by name through the Executor, on its native stand-in (Filter.dll): median,
    /// max/min and Gaussian filters, masks, and the checks of the inputs.
    /// </summary>
    public class FilterTests
    {
        private static readonly BOOL T = new BOOL(true);

        private static ReturnMessage Run(string method, params object[] args) =>
            SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Filter", method, args);

        private static Picture Gray(int width, int height, System.Func<int, int, int> value)
        {
            var pic = new Picture();
            pic.setBitmap(Images.Gray(width, height, value));
            return pic;
        }

        private static byte[,] Pixels(Picture pic) => Images.Pixels(pic.getBitmap());

        [Fact]
        public void MedianRemovesALoneSpotInsideTheMaskOnly()
        {
            Picture gray = Gray(9, 9, (x, y) => y == 4 && (x == 2 || x == 6) ? 250 : 50);
            Picture mask = Gray(9, 9, (x, y) => x < 4 ? 255 : 0);
            Assert.True(Run("MiddleValueGray", gray, mask, new INT(1), T, T).Success);
            var p = Pixels(gray);
            Assert.Equal(50, p[4, 2]);
            Assert.Equal(250, p[4, 6]);

            Assert.True(Run("MiddleValueGray", gray, null, new INT(1), T, T).Success);
            Assert.Equal(50, Pixels(gray)[4, 6]);
        }

        [Fact]
        public void MaxAndMinFiltersGrowAndShrinkABrightSquare()
        {
            int Bright(string method, bool her, bool ver)
            {
                Picture gray = Gray(12, 12, (x, y) => x >= 4 && x < 8 && y >= 4 && y < 8 ? 200 : 0);
                Assert.True(Run(method, gray, null, new INT(1), new BOOL(her), new BOOL(ver), T, T).Success);
                return Pixels(gray).Cast<byte>().Count(v => v == 200);
            }
            Assert.Equal(36, Bright("MaxValueGray", true, true));
            Assert.Equal(24, Bright("MaxValueGray", true, false));
            Assert.Equal(4, Bright("MinValueGray", true, true));
            Assert.Equal(8, Bright("MinValueGray", false, true));
        }

        [Fact]
        public void GaussianKeepsAFlatColourAndSoftensAStepKeepingItsMean()
        {
            Picture bmp = BGRProcessTests.Colour(5, 4, (x, y) => Color.FromArgb(30, 120, 210));
            Assert.True(Run("GaussianSmooth", bmp, null, new FLOAT(2), T, T).Success);
            Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(Color.FromArgb(30, 120, 210).ToArgb(), bmp.getBitmap().GetPixel(i % 5, i / 5).ToArgb()));

            Picture step = Gray(10, 3, (x, y) => x < 5 ? 0 : 200);
            Assert.True(Run("GaussianSmoothGray", step, null, new FLOAT(1), T, T).Success);
            var p = Pixels(step);
            Assert.InRange(p[1, 4], 1, 99);
            Assert.InRange(p[1, 5], 101, 199);
            Assert.Equal(0, p[1, 0]);
            Assert.InRange(Enumerable.Range(0, 10).Average(x => p[1, x]), 99, 101);
        }

        [Fact]
        public void AMaskOfAnotherSizeAndASixteenBitCallOnEightBitsAreRefused()
        {
            Picture gray = Gray(6, 6, (x, y) => x == 3 ? 255 : 0);
            Assert.Equal(-5, Run("AverageBlurGray", gray, Gray(5, 6, (x, y) => 255), new INT(1), T, T).Code);
            Assert.Equal(255, Pixels(gray)[2, 3]);
            // Mono has no 16-bit gray bitmaps: the 16-bit filters can only answer "not 16 bit".
            Assert.Equal(RM.NotAbleToProcess, Run("MiddleValueGray16", gray, null, new INT(1), T, T).Code);
        }
    }
}
