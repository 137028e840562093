/*
 * Runs Segmentation's SuperPixel on a gray picture split at x = 27 and reads its outputs back from
 * the argument array: index 2 holds a 32-bit label picture and index 1 a border picture. The
 * labels are copied out as ints and grouped, and no group may cross the split. A second test gives
 * a mask of the wrong size and expects -5 with no label picture made.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using SysaLix.AlgorithmLib.DataType;
using Xunit;
using static SysaLix.Tests.AreaProcessTests;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Segmentation (Segmentation.dll stand-in) run by name through the Executor. doWatershed
    /// is not tested: its 16-bit label picture cannot be made under Mono.
    /// </summary>
    public class SegmentationTests
    {
        [Fact]
        public void SuperpixelsKeepToOneSideOfAGrayEdgeAndTheBorderMarksIt()
        {
            // The (x * 7 + y * 13) % 5 term adds 0–4 of texture on both sides. The jump from 40 to
            // 200 at column 27 remains far larger.
            Picture gray = Pic(Images.Gray(64, 64, (x, y) => (x < 27 ? 40 : 200) + (x * 7 + y * 13) % 5));
            object[] args = { gray, null, null, null, new INT(16), new FLOAT(1), new INT(10), new INT(25), new BOOL(true), new BOOL(true), new BOOL(true), new BOOL(true), new BOOL(true) };
            Assert.True(Run("Segmentation", "SuperPixel", args).Success);

            Bitmap flag = ((Picture)args[2]).getBitmap();
            var data = flag.LockBits(new Rectangle(0, 0, 64, 64), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var labels = new int[64 * 64];
            // Copies 64 * 64 ints straight from Scan0. A 64-pixel row of 4 bytes per pixel is 256
            // bytes with no padding, so the rows lie back to back.
            Marshal.Copy(data.Scan0, labels, 0, labels.Length);
            flag.UnlockBits(data);
            // i % 64 is the column, so each pixel records whether it lies left of column 27, and
            // the pixels are then grouped by label.
            var sides = labels.Select((l, i) => new { l, left = i % 64 < 27 }).GroupBy(p => p.l).ToList();
            // 8 to 32 distinct labels are accepted around the requested count of 16.
            Assert.InRange(sides.Count, 8, 32);
            Assert.DoesNotContain(0, labels);
            // Each label group must hold only one side value, which means no superpixel spans the
            // edge.
            Assert.All(sides, g => Assert.Single(g.Select(p => p.left).Distinct()));

            byte[,] border = Images.Pixels(((Picture)args[1]).getBitmap());
            // The edge falls between columns 26 and 27, so in every row one of those two border
            // pixels must be 255.
            Assert.All(Enumerable.Range(0, 64), y => Assert.True(border[y, 26] == 255 || border[y, 27] == 255));
        }

        [Fact]
        public void AMaskOfAnotherSizeIsRefusedAndNoLabelsAreMade()
        {
            Picture gray = Pic(Images.Gray(16, 16, (x, y) => x));
            Picture mask = Pic(Images.Gray(8, 8, (x, y) => 255));
            // Mask at index 3 is 8 x 8 while the picture is 16 x 16.
            object[] args = { gray, null, null, mask, new INT(4), new FLOAT(1), new INT(10), new INT(0), new BOOL(false), new BOOL(true), new BOOL(true), new BOOL(true), new BOOL(true) };
            Assert.Equal(-5, Run("Segmentation", "SuperPixel", args).Code);
            // Index 2 is still null, so the refused call made no label picture.
            Assert.Null(args[2]);
        }
    }
}
