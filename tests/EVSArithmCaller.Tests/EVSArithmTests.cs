using EVSArithmCaller;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using SysaLix.Tests;
using Xunit;

namespace EVSArithmCaller.Tests
{
    public class EVSArithmTests
    {
        private static readonly EVSArithm Arithm = EVSArithm.Instance;

        private static bool Inside(int x, int y, int left, int top, int width, int height)
        {
            return x >= left && y >= top && x < left + width && y < top + height;
        }

        [Fact]
        public void GetAreasFindsWhiteRectanglesWithinRoiAndSizeLimits()
        {
            // 61 pixels wide, so rows are padded. A: 10x8 at (5,5); B: 4x3 at (30,20); C: 6x10 on
            // the left edge at (0,40).
            var img = Images.Gray(61, 50, (x, y) => Inside(x, y, 5, 5, 10, 8) || Inside(x, y, 30, 20, 4, 3) || Inside(x, y, 0, 40, 6, 10) ? 230 : 20);

            Assert.True(Arithm.getAreas(img, 128, true, 1, 0, 0, out var all, false, null, null, 10));
            Assert.Equal(new[] { (5, 5, 10, 8, 80), (0, 40, 6, 10, 60), (30, 20, 4, 3, 12) },
                all.Select(a => (a.x, a.y, a.w, a.h, a.size)));

            Assert.True(Arithm.getAreas(img, 128, true, 20, 70, 0, out var sized, false, null, null, 10));
            Assert.Equal(new[] { 60 }, sized.Select(a => a.size));

            Assert.True(Arithm.getAreas(img, 128, true, 1, 0, 0, out var inner, true, Array.Empty<Point>(), Array.Empty<Point[]>(), 10));
            Assert.Equal(new[] { 80, 12 }, inner.Select(a => a.size));

            // The ROI holds A and B, but an NG quad cuts B out.
            var roi = new[] { new Point(2, 2), new Point(40, 2), new Point(40, 30), new Point(2, 30) };
            var ng = new[] { new[] { new Point(28, 18), new Point(36, 18), new Point(36, 25), new Point(28, 25) } };
            Assert.True(Arithm.getAreas(img, 128, true, 1, 0, 0, out var inRoi, false, roi, ng, 10));
            Assert.Equal(new[] { (5, 5, 10, 8) }, inRoi.Select(a => (a.x, a.y, a.w, a.h)));

            // Pixels within 8 of each other are one area: A and B merge, C stays apart.
            Assert.True(Arithm.getAreas(img, 128, true, 1, 0, 8, out var merged, false, null, null, 10));
            Assert.Equal(new[] { (5, 5, 29, 18, 92), (0, 40, 6, 10, 60) }, merged.Select(a => (a.x, a.y, a.w, a.h, a.size)));

            // Dark areas: the background, one area, less the three rectangles.
            Assert.True(Arithm.getAreas(img, 128, false, 1, 0, 0, out var dark, false, null, null, 10));
            Assert.Equal(new[] { 61 * 50 - 152 }, dark.Select(a => a.size));
        }

        [Fact]
        public void GetSubCopiesOutAndSetSubWritesBack()
        {
            Func<int, int, int> pattern = (x, y) => (x * 3 + y * 7) % 256;
            var img = Images.Gray(37, 23, pattern);
            Bitmap sub = null;
            Assert.True(Arithm.getSub(img, 5, 4, 11, 9, ref sub));
            Assert.Equal(new Size(11, 9), sub.Size);
            var subPixels = Images.Pixels(sub);
            for (int y = 0; y < 9; y++)
                for (int x = 0; x < 11; x++)
                    Assert.Equal(pattern(x + 5, y + 4), subPixels[y, x]);

            // The part beyond the right edge reads 0.
            Bitmap edge = null;
            Assert.True(Arithm.getSub(img, 30, 0, 11, 5, ref edge));
            Assert.Equal(pattern(36, 2), Images.Pixels(edge)[2, 6]);
            Assert.Equal(0, Images.Pixels(edge)[2, 7]);

            // Turned by 90 degrees (clockwise on screen) about (18,12): sub (u,v) is img (18-(v-2), 12+(u-3)).
            Bitmap turned = null;
            Assert.True(Arithm.getSub(img, 18, 12, 7, 5, 90f, ref turned));
            var turnedPixels = Images.Pixels(turned);
            for (int v = 0; v < 5; v++)
                for (int u = 0; u < 7; u++)
                    Assert.Equal(pattern(18 - (v - 2), 12 + (u - 3)), turnedPixels[v, u]);

            var patch = Images.Gray(11, 9, (x, y) => 255 - pattern(x + 5, y + 4));
            Assert.True(Arithm.setSub(ref img, patch, 5, 4));
            var result = Images.Pixels(img);
            for (int y = 0; y < 23; y++)
                for (int x = 0; x < 37; x++)
                    Assert.Equal(Inside(x, y, 5, 4, 11, 9) ? 255 - pattern(x, y) : pattern(x, y), result[y, x]);
        }

        [Fact]
        public void FindMarkLocatesTemplateCutFromTheImage()
        {
            var random = new Random(7);
            var noise = Enumerable.Range(0, 150 * 97).Select(_ => random.Next(256)).ToArray();
            var img = Images.Gray(150, 97, (x, y) => noise[y * 150 + x]);
            Bitmap tmpl = null;
            Assert.True(Arithm.getSub(img, 83, 41, 30, 22, ref tmpl));

            var match = Arithm.findMark(img, tmpl, 3, 1, false, false, false);
            Assert.Equal(83, match.OffX);
            Assert.Equal(41, match.OffY);
            Assert.True(match.Reliability > 0.99);
        }

        [Fact]
        public void BurrsAreFoundOnTheirSideOfADrawnEdge()
        {
            // Dark above row 30, bright from row 30 down. A bright 5x5 bump rises above the edge at
            // x 40..44 (the outer side: the left of the left-to-right polyline), a dark 3x4 notch
            // cuts into the bright part at x 70..72 (the inner side).
            var img = Images.Gray(100, 60, (x, y) => (y >= 30 && !Inside(x, y, 70, 30, 3, 4)) || Inside(x, y, 40, 25, 5, 5) ? 255 : 0);
            var edge = new[] { new PointF(5, 29.5f), new PointF(95, 29.5f) };

            Assert.True(Arithm.detectFlatBorderBurrs(img, edge, 1, 5, 15, 1, 15, 50, 1, true, true, true, true, out var flaws, out var curve));
            Assert.Equal(2, flaws.Length);
            Assert.All(curve, p => Assert.Equal(29.5, p.Y, 1));

            Assert.True(Arithm.detectBorderBurrs(img, edge, 1, 5, 15, 1, 15, 50, 1, true, true, false, true, out var outer));
            var bump = Assert.Single(outer);
            Assert.InRange(bump.x, 41, 43);
            Assert.InRange(bump.y, 25, 28);
            Assert.Equal(5, bump.width);
            Assert.Equal(5, bump.height);

            Assert.True(Arithm.detectBorderBurrs(img, edge, 1, 5, 15, 1, 15, 50, 1, false, true, true, true, out var dark));
            Assert.InRange(Assert.Single(dark).x, 70, 72);
        }
    }
}
