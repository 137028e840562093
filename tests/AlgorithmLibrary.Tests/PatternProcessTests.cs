/*
 * Runs checkHighRepeatPatterFlaw on a 64 x 64 checkerboard with a small dark flaw, then looks for
 * the brightest output pixel, which must lie near the flaw. Pic and Run come from AreaProcessTests
 * through the static using. A second call checks the refusal code for a picture whose side is not
 * a power of two.
 */
using System;
using SysaLix.AlgorithmLib.DataType;
using Xunit;
using static SysaLix.Tests.AreaProcessTests;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's PatternProcess (PatternProcess.dll stand-in) run by name through the Executor.
    /// </summary>
    public class PatternProcessTests
    {
        [Fact]
        public void AFlawInARepeatingPatternStandsOutAndOnlySquaresOfTwoToTheNAreTaken()
        {
            // Cells alternate between 60 and 180 every 4 pixels, a period of 8. Pixels within 1 of
            // (40, 20) are 0, which makes a 3 x 3 flaw.
            Picture grid = Pic(Images.Gray(64, 64, (x, y) => Math.Abs(x - 40) < 2 && Math.Abs(y - 20) < 2 ? 0 : x % 8 < 4 ^ y % 8 < 4 ? 60 : 180));
            Assert.True(Run("PatternProcess", "checkHighRepeatPatterFlaw", grid, new FLOAT(0.2f), new BOOL(true)).Success);
            byte[,] px = Images.Pixels(grid.getBitmap());
            int best = 0, bx = 0, by = 0;
            for (int y = 0; y < 64; y++)
                for (int x = 0; x < 64; x++)
                    if (px[y, x] > best) { best = px[y, x]; bx = x; by = y; }
            // A margin of 2 around the flaw's centre at (40, 20) is allowed on both axes.
            Assert.InRange(bx, 38, 42);
            Assert.InRange(by, 18, 22);

            // A 48 x 48 picture is not a square of two to the n, and it gets -4.
            Assert.Equal(-4, Run("PatternProcess", "checkHighRepeatPatterFlaw", Pic(Images.Gray(48, 48, (x, y) => 0)), new FLOAT(0.2f), new BOOL(true)).Code);
        }
    }
}
