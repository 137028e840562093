/*
 * Drives the shared Environment.Instance on synthetic gray bitmaps from Images.Gray, then checks
 * the outputs by pixel reads; Images.Pixels indexes them [y, x]. Some tests chain calls. segment
 * writes a flag image that getSegmentPart and getSegmentParts then read. loadTemplate stores the
 * template that the later getByTemplate calls search with.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using SysaLix.Tests;
using Xunit;
using Env = AnalyseArea.Environment;

namespace AnalyseArea.Tests
{
    /// <summary>
    /// Environment's image functions over the native AnalyseArea.dll stand-in.
    /// </summary>
    public class EnvironmentTests
    {
        private static readonly Env Analyse = Env.Instance;

        [Fact]
        public void DarkWorkpieceOnWhiteBackIsFoundWithItsCentreSizeAndAngle()
        {
            // A 120 x 60 part turned by 20 degrees at (200, 150), and a speck below the minimum.
            using (var image = Images.Gray(400, 300, (x, y) =>
                Images.InRect(x, y, 200, 150, 120, 60, 20) || (x > 20 && x < 26 && y > 20 && y < 26) ? 40 : 230))
            {
                // The part covers 120 * 60 = 7200 pixels and the speck 5 * 5 = 25, so only the
                // part is reported.
                Assert.True(Analyse.analyseAreaWithWhiteBack(image, 60, 7200, out int max, out int min, 0.8f, 7200, 10, 10,
                    Env.INVALID_ANGLE, 0, 1, false, out Env.AreaInfo[] areas, null, null));
                var area = Assert.Single(areas);
                Assert.Equal(200, area.center.X, 0);
                Assert.Equal(150, area.center.Y, 0);
                Assert.InRange(area.width, 118, 122);
                Assert.InRange(area.height, 58, 62);
                Assert.InRange(area.angle, 19, 21);
                Assert.InRange(area.size, 7000, 7400);
                // With a single area, the largest and the smallest size are both its own.
                Assert.Equal(area.size, max);
                Assert.Equal(area.size, min);

                // With a reference direction the same part is reported turned towards it.
                Analyse.analyseAreaWithWhiteBack(image, 60, 7200, out max, out min, 0.8f, 7200, 10, 10,
                    110, 0, 1, false, out areas, null, null);
                // 20 + 90 = 110: turned towards the reference, the long side becomes the height,
                // so the width reads about 60.
                Assert.InRange(areas[0].angle, 109, 111);
                Assert.InRange(areas[0].width, 58, 62);
            }
        }

        [Fact]
        public void MaskFromPolygonsIsTheOkRegionLessTheNgRegions()
        {
            using (var mask = Images.Gray(100, 80, (x, y) => 77))
            {
                var ok = new[] { new Point(10, 10), new Point(90, 10), new Point(90, 70), new Point(10, 70) };
                var ng = new[] { new[] { new Point(20, 20), new Point(40, 20), new Point(30, 40) } };
                Assert.True(Analyse.makeMask(mask, ok, ng));
                var pixels = Images.Pixels(mask);
                // Row 60, column 80 lies in the OK rectangle and outside the triangle; row 25,
                // column 30 lies inside the triangle. None of the checked pixels keeps the
                // starting 77.
                Assert.Equal(255, pixels[60, 80]);
                Assert.Equal(0, pixels[25, 30]);
                Assert.Equal(0, pixels[5, 5]);
                Assert.Equal(0, pixels[75, 95]);
            }
        }

        [Fact]
        public void SeedsSegmentADiscFromItsBack()
        {
            // A dark disc of radius 30 at (60, 50) on a light back; flag 2 seeded in it, 1 outside.
            using (var image = Images.Gray(120, 100, (x, y) => (x - 60) * (x - 60) + (y - 50) * (y - 50) < 900 ? 50 : 200))
            {
                var seeds = new[] { new Env.Seed { x = 60, y = 50, flag = 2 }, new Env.Seed { x = 5, y = 5, flag = 1 } };
                Assert.True(Analyse.segment(image, out Bitmap flags, seeds, 0));
                Assert.True(Analyse.getSegmentPart(flags, out Bitmap disc, 2));
                int inside = Images.Pixels(disc).Cast<byte>().Count(v => v == 255);
                Assert.InRange(inside, 2650, 3000);   // pi * 30^2 = 2827

                var pairs = new[] { new Env.FlagValue { Flag = 1, Value = 9 }, new Env.FlagValue { Flag = 2, Value = 7 } };
                Assert.True(Analyse.getSegmentParts(flags, out Bitmap parts, pairs));
                var values = Images.Pixels(parts);
                // The centre (60, 50) gets the disc's value 7, and the corner (115, 95) gets the
                // back's value 9.
                Assert.Equal(7, values[50, 60]);
                Assert.Equal(9, values[95, 115]);
            }
        }

        [Fact]
        public void RotatedAreaIsCroppedStraight()
        {
            // A 100 x 40 rectangle turned by 30 degrees at (100, 80): its left half 40, right half 120.
            double a = 30 * Math.PI / 180;
            using (var image = Images.Gray(200, 160, (x, y) =>
                !Images.InRect(x, y, 100, 80, 100, 40, 30) ? 230 : (x - 100) * Math.Cos(a) + (y - 80) * Math.Sin(a) < 0 ? 40 : 120))
            {
                var area = new Env.AreaInfo { center = new PointF(100, 80), width = 100, height = 40, angle = 30 };
                Assert.True(Analyse.getArea(image, area, out Bitmap crop, PointF.Empty, 0, 5, 5));
                // Each side grows by the two 5-pixel margins: 100 + 2 * 5 by 40 + 2 * 5.
                Assert.Equal(new Size(110, 50), crop.Size);
                var pixels = Images.Pixels(crop);
                // Row 25 is the crop's middle. Column 20 is 15 pixels into the rectangle, in the
                // 40 half; column 90 is 85 in, in the 120 half. Row 1 lies in the margin, on the
                // 230 back.
                Assert.InRange(pixels[25, 20], 35, 45);
                Assert.InRange(pixels[25, 90], 115, 125);
                Assert.InRange(pixels[1, 55], 225, 235);
            }
        }

        [Fact]
        public void IsOutRangeLooksForFillOnTheGivenSideAndLeavesTheImage()
        {
            // Before, IsOutRange called adjustMask, which changed the image.
            using (var crop = Images.Gray(40, 30, (x, y) => y < 5 ? 0 : 128))
            {
                // Only the top five rows hold 0, so fill is found on the up side alone. The centre
                // pixel stays 128 after the calls.
                Assert.True(Analyse.IsOutRange(crop, 0, Env.OutRangeType.ORT_UP));
                Assert.False(Analyse.IsOutRange(crop, 0, Env.OutRangeType.ORT_DOWN));
                Assert.False(Analyse.IsOutRange(crop, 0, Env.OutRangeType.ORG_LEFT));
                Assert.Equal(128, Images.Pixels(crop)[20, 20]);
            }
        }

        [Fact]
        public void AnalyseGridReturnsForRowsFartherApartThanTheOffset()
        {
            var areas = new Env.AreaInfo[9];
            for (int i = 0; i < 9; i++)
            {
                // Centres at 100, 200 and 300 on each axis: rows and columns lie 100 apart, far
                // beyond the offset of 10.
                areas[i].center = new PointF(100 + 100 * (i % 3), 100 + 100 * (i / 3));
            }
            // The call runs on a task with a time limit, so if it never returns the test fails
            // instead of hanging.
            var task = Task.Run(() => Analyse.analyseGrid(areas, 10, 10, true, true));
            Assert.True(task.Wait(TimeSpan.FromSeconds(10)), "analyseGrid did not return");
            Assert.DoesNotContain(0, task.Result);
            // A regular grid has no area off it, the last of each row and column included.
            Assert.Empty(task.Result);
        }

        private static int Differences(Bitmap bmp, Func<int, int, int> expected)
        {
            var pixels = Images.Pixels(bmp);
            int count = 0;
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    // A pixel counts as different when it does not equal expected(x, y); 0 means
                    // the bitmap matches the function exactly.
                    count += pixels[y, x] == expected(x, y) ? 0 : 1;
                }
            }
            return count;
        }

        [Fact]
        public void GetByTemplateSearchesWithinItsMargin()
        {
            // A registered 200 x 150 picture; the template is its 60 x 60 piece around (60, 50).
            Func<int, int, int> picture = (x, y) => x >= 50 && x < 70 && y >= 40 && y < 60 ? 30 : x >= 120 && x < 180 && y >= 100 && y < 110 ? 90 : 200;
            // The template shows picture x 30 to 89, y 20 to 79. The picture sits at (42, 37) in
            // the image, where centring would put it at (30, 30): 12 and 7 off.
            using (var template = Images.Gray(60, 60, (x, y) => picture(x + 30, y + 20)))
            using (var image = Images.Gray(260, 210, (x, y) => x >= 42 && x < 242 && y >= 37 && y < 187 ? picture(x - 42, y - 37) : 200))
            {
                // The lock keeps another caller's template from coming between loadTemplate and
                // the searches on the shared instance.
                lock (Analyse)
                {
                    Assert.True(Analyse.loadTemplate(template));
                    // The picture lies 12, 7 off the centred place: found within a margin of 20 ...
                    Assert.True(Analyse.getByTemplate(image, new Point(60, 50), 20, new Size(200, 150), out Bitmap sub));
                    Assert.Equal(0, Differences(sub, picture));
                    // ... not within 5.
                    Analyse.getByTemplate(image, new Point(60, 50), 5, new Size(200, 150), out sub);
                    // The return value is ignored here; only the pixels show that the wrong piece
                    // was cut.
                    Assert.NotEqual(0, Differences(sub, picture));
                }
            }
        }
    }
}
