using System;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// Measure's caliper searches by name through the Executor (Measure.dll stand-in), on drawn
    /// edges whose place is known.
    /// </summary>
    public class MeasureTests
    {
        // Two rising steps (40, 120, 200) across u = 0 and u = 25, u along the normal turned 10°
        // from +x through (100, 80): the edge lines run at 100°.
        static readonly Picture Steps = Pic(200, 160, (x, y) =>
        {
            double u = (x - 100) * Math.Cos(Math.PI / 18) + (y - 80) * Math.Sin(Math.PI / 18);
            return u < 0 ? 40 : u < 25 ? 120 : 200;
        });

        [Fact]
        public void ALineIsFoundAcrossTheRectangle()
        {
            var roi = new Rect { x = 60, y = 30, width = 80, height = 100 };
            object[] args = { Steps, roi, P(100, 80), new FLOAT(0), new INT(10), new INT(3), new INT(30), new INT(4), new INT(1), new INT(0), new INT(1), new INT(0), null, null, null, new BOOL(true) };
            Assert.True(Run("detectLineInRectROI", args).Success);
            AssertLine((Line)args[12], 100, 0);
            Assert.Equal(10, ((PointLF[])args[13]).Length);
            Assert.True(((FLOAT)args[14]).v < 1);
        }

        /// <summary>
        /// A search that finds no edge still unlocks the picture it was asked to unlock.
        /// </summary>
        [Fact]
        public void AFailedSearchStillUnlocksThePicture()
        {
            var flat = Pic(60, 60, (x, y) => 100);
            var roi = new Rect { x = 10, y = 10, width = 40, height = 40 };
            object[] args = { flat, roi, P(30, 30), new FLOAT(0), new INT(10), new INT(3), new INT(30), new INT(4), new INT(1), new INT(0), new INT(1), new INT(0), null, null, null, new BOOL(true) };
            Assert.Equal(-1, Run("detectLineInRectROI", args).Code);
            Assert.Equal(IntPtr.Zero, flat.data);
        }

        static ReturnMessage Run(string method, object[] args)
        {
            return SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Measure", method, args);
        }

        // The line runs at angle (start to end); (100, 80) lies u from it, signed by that direction.
        static void AssertLine(Line l, double angle, double u)
        {
            double dx = l.end.x - l.start.x, dy = l.end.y - l.start.y;
            Assert.InRange(Math.Atan2(dy, dx) * 180 / Math.PI, angle - 0.5, angle + 0.5);
            double d = (dx * (80 - l.start.y) - dy * (100 - l.start.x)) / Math.Sqrt(dx * dx + dy * dy);
            Assert.InRange(d, u - 1, u + 1);
        }

        static PointLF P(double x, double y) => new PointLF { x = x, y = y };

        static Picture Pic(int w, int h, Func<int, int, int> value)
        {
            var pic = new Picture();
            pic.setBitmap(Images.Gray(w, h, value));
            return pic;
        }
    }
}
