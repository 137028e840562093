using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Filter by name through the Executor, on its native stand-in (Filter.dll): a median
    /// filter in a mask, and the checks of the inputs.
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
