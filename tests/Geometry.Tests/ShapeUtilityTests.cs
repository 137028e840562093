/*
 * Checks the geometry helpers against shapes whose answers are known exactly: a 4 by 3 rectangle,
 * circles of radius 10 and 7, a turned rectangle and points on a known plane. Each test builds its
 * input, calls one ShapeUtility method and compares the result within a tolerance of three or six
 * decimal places, or within one unit either side.
 */
using SysaLix.Geometry;
using System;
using System.Drawing;
using System.Linq;
using Xunit;

namespace SysaLix.Geometry.Tests
{
    public class ShapeUtilityTests
    {
        [Fact]
        public void AreaIsSignedByWinding()
        {
            var square = new[] { new PointF(0, 0), new PointF(4, 0), new PointF(4, 3), new PointF(0, 3) };
            Assert.Equal(12, ShapeUtility.GetArea(square), 3);
            // Reversing the corner order reverses the winding, so the same 4 x 3 rectangle gives
            // -12. The PointLF overload must give the same +12 as the PointF one.
            Assert.Equal(-12, ShapeUtility.GetArea(square.Reverse().ToArray()), 3);
            Assert.Equal(12, ShapeUtility.GetArea(square.Select(p => new PointLF(p.X, p.Y)).ToArray()), 3);
        }

        [Fact]
        public void CircleThroughThreePointsAndParallelFailure()
        {
            // The points (15, 5), (5, 15) and (-5, 5) each lie 10 from (5, 5), so the circle is
            // exact.
            Assert.True(ShapeUtility.GetCircle(new PointF(15, 5), new PointF(5, 15), new PointF(-5, 5), out var center, out var radius));
            Assert.Equal(5, center.X, 3);
            Assert.Equal(5, center.Y, 3);
            Assert.Equal(10, radius, 3);
            // Three points on one line have no circle.
            Assert.False(ShapeUtility.GetCircle(new PointF(0, 0), new PointF(1, 1), new PointF(2, 2), out _, out radius));
            // When the points are collinear, the method also sets the radius output to 0.
            Assert.Equal(0, radius);
        }

        [Fact]
        public void CircleFitFindsCenterAndRadius()
        {
            // Twelve points every 30 degrees on the circle of radius 7 about (20, -3). Since they
            // lie exactly on that circle, the fit must return it to three places.
            var points = Enumerable.Range(0, 12).Select(i => new PointLF(20 + 7 * Math.Cos(i * Math.PI / 6), -3 + 7 * Math.Sin(i * Math.PI / 6))).ToArray();
            Assert.True(ShapeUtility.GetCircleByFitting(points, out PointLF center, out double radius));
            Assert.Equal(20, center.X, 3);
            Assert.Equal(-3, center.Y, 3);
            Assert.Equal(7, radius, 3);
        }

        [Fact]
        public void MinimumBoxOfRotatedRectangle()
        {
            // A 41 x 21 pixel rectangle (inclusive spans) turned by 30 degrees about (100, 50).
            var corners = ShapeUtility.CreateRect(100, 50, 41, 21, 30).Select(p => new PointF(p.X, p.Y)).ToArray();
            // The asserts expect the 41 side in size.Height and the 21 side in size.Width, with an
            // angle near 30. The one-unit ranges allow for the inclusive pixel spans.
            ShapeUtility.GetMinOutBox(corners, out var center, out var size, out var rotate);
            Assert.InRange(center.X, 99, 101);
            Assert.InRange(center.Y, 49, 51);
            Assert.InRange(size.Height, 40, 42);
            Assert.InRange(size.Width, 20, 22);
            Assert.InRange(rotate, 29, 31);
        }

        [Fact]
        public void PlaneFitThroughPointsOfAKnownPlane()
        {
            // z = 2x - y + 3 on a 4 x 3 grid, as x, y, z triples.
            var points = (from x in Enumerable.Range(0, 4) from y in Enumerable.Range(0, 3) select new double[] { x, y, 2 * x - y + 3 })
                .SelectMany(p => p).ToArray();
            // The points are passed flat, three doubles each, with 12 as the point count. The
            // plane's coefficients are only fixed up to a common scale, so they are compared as
            // ratios to c.
            Assert.True(ShapeUtility.GetApproximatePlane(12, points, out double a, out double b, out double c, out double d));
            // A x + B y + C z + D = 0 with z = -(A x + B y + D) / C.
            Assert.Equal(2, -a / c, 6);
            Assert.Equal(-1, -b / c, 6);
            Assert.Equal(3, -d / c, 6);
        }
    }
}
