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
        public void LinesAreFoundAcrossTheRectangle()
        {
            var roi = new Rect { x = 60, y = 30, width = 80, height = 100 };
            object[] args = { Steps, roi, P(100, 80), new FLOAT(0), new INT(10), new INT(3), new INT(30), new INT(4), new INT(1), new INT(0), new INT(1), new INT(0), null, null, null, new BOOL(true) };
            Assert.True(Run("detectLineInRectROI", args).Success);
            AssertLine((Line)args[12], 100, 0);
            Assert.Equal(10, ((PointLF[])args[13]).Length);
            Assert.True(((FLOAT)args[14]).v < 1);

            args[11] = new INT(1); // the first edge ignored: the next one
            Assert.True(Run("detectLineInRectROI", args).Success);
            AssertLine((Line)args[12], 100, 25);

            // Scanned from the right (Black_ToRight, turned 180°), the first bright-to-dark edge is the
            // far one; the line then runs the other way.
            object[] auto = { Steps, roi, new INT(1), new FLOAT(0), new INT(10), new INT(0), new INT(1), new INT(4), null, null, new FLOAT(0), new BOOL(true) };
            Assert.True(Run("detectLineInRectROIAuto", auto).Success);
            AssertLine((Line)auto[8], -80, -25);
            Assert.True(((FLOAT)auto[10]).v < 1);

            args[8] = new INT(0); // no falling edge from the left
            ReturnMessage none = Run("detectLineInRectROI", args);
            Assert.Equal(-1, none.Code);
            Assert.Equal("Grasp border failed.", none.Message);
        }

        [Fact]
        public void CirclesAndAnglesAreFoundInTheRing()
        {
            Picture disc = Pic(200, 200, (x, y) => (x - 97) * (x - 97) + (y - 103) * (y - 103) < 1600 ? 200 : 40);
            var ring = new Ring { center = P(100, 100), start_radius = 20, end_radius = 70 };
            object[] args = { disc, ring, new FLOAT(0), new FLOAT(360), new BOOL(true), new INT(0), new INT(30), new INT(36), new INT(2), new INT(3), new INT(0), new INT(1), new INT(0), null, null, null, new BOOL(true) };
            Assert.True(Run("getCircleInCircleROI", args).Success);
            AssertCircle((Circle)args[13]);
            Assert.True(((FLOAT)args[15]).v < 1);

            // From outside inwards the edge rises; MinDev 5 is beaten and lowered.
            object[] auto = { disc, ring, new FLOAT(0), new FLOAT(360), new BOOL(false), new INT(1), new INT(24), new INT(1), new INT(2), null, null, new FLOAT(5), new BOOL(true) };
            Assert.True(Run("getCircleInCircleROIAuto", auto).Success);
            AssertCircle((Circle)auto[9]);
            Assert.True(((FLOAT)auto[11]).v < 1);

            // A radial edge at 45° about (100, 100): bright from there on as the angle grows.
            Picture half = Pic(200, 200, (x, y) => Math.Atan2(y - 100, x - 100) * 180 / Math.PI >= 45 ? 200 : 40);
            object[] angle = { half, ring, new FLOAT(0), new FLOAT(90), new INT(1), new INT(30), new INT(8), new INT(2), new INT(0), new INT(1), null, null, null, new BOOL(true) };
            Assert.True(Run("detectAngleInCircleROI", angle).Success);
            Assert.InRange(((FLOAT)angle[10]).v, 44, 46);
            Assert.InRange(((FLOAT)angle[11]).v, -1, 1);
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

        static void AssertCircle(Circle c)
        {
            Assert.InRange(c.center.x, 96, 98);
            Assert.InRange(c.center.y, 102, 104);
            Assert.InRange(c.radius, 39, 41);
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
