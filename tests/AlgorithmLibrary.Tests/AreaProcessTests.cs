using System;
using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's AreaProcess (AreaProcess.dll stand-in) run by name through the Executor on drawn flag
    /// images: drawing, listing areas, growing and shrinking, flood fills.
    /// </summary>
    public class AreaProcessTests
    {
        internal static ReturnMessage Run(string cls, string method, params object[] args)
        {
            return AlgorithmLib.Executor.Executor.Instance.ExecuteMethod(cls, method, args);
        }

        internal static Picture Pic(Bitmap bmp)
        {
            var p = new Picture();
            p.setBitmap(bmp);
            return p;
        }

        static int Count(Picture p, Func<int, int, bool> where = null)
        {
            var px = Images.Pixels(p.getBitmap());
            int n = 0;
            for (int y = 0; y < px.GetLength(0); y++)
                for (int x = 0; x < px.GetLength(1); x++)
                    n += px[y, x] != 0 && (where == null || where(x, y)) ? 1 : 0;
            return n;
        }

        [Fact]
        public void DrawnBlobsAreListedWithTheirAreasAndBoxesLargestFirst()
        {
            Picture flag = Pic(Images.Gray(60, 40, (x, y) => 0));
            var rect = new Rect { x = 5, y = 5, width = 10, height = 6 };
            var circle = new Circle { center = new PointLF { x = 40, y = 20 }, radius = 8 };
            Assert.True(Run("AreaProcess", "drawRect", flag, new[] { rect }, new INT(255), new BOOL(true)).Success);
            Assert.True(Run("AreaProcess", "drawCircle", flag, new[] { circle }, new INT(255), new BOOL(true)).Success);

            object[] args = { flag, null, new INT(1), new INT(0), new INT(255), new INT(1), new INT(10), null, null, new BOOL(true), new BOOL(true) };
            Assert.True(Run("AreaProcess", "getAreas", args).Success);
            var boxes = (Rect[])args[7];
            int[] sizes = ((INTs)args[8]).v;
            Assert.Equal(2, boxes.Length);
            Assert.InRange(sizes[0], Math.PI * 64 - 8, Math.PI * 64 + 8);
            Assert.Equal(new double[] { 32, 12, 17, 17 }, new[] { boxes[0].x, boxes[0].y, boxes[0].width, boxes[0].height });
            Assert.Equal(60, sizes[1]);
            Assert.Equal(new double[] { 5, 5, 10, 6 }, new[] { boxes[1].x, boxes[1].y, boxes[1].width, boxes[1].height });

            // At most MaxAreaNum areas come back; a size range leaves out the circle.
            args[3] = new INT(100);
            Assert.True(Run("AreaProcess", "getAreas", args).Success);
            Assert.Equal(new[] { 60 }, ((INTs)args[8]).v);
        }

        [Fact]
        public void ErodeExpandAndBorderGrowthChangeASquaresSize()
        {
            Picture flag = Pic(Images.Gray(40, 40, (x, y) => x >= 10 && x < 30 && y >= 10 && y < 30 ? 255 : 0));
            Assert.True(Run("AreaProcess", "erode", flag, null, new INT(2), new BOOL(true), new BOOL(true), new BOOL(true)).Success);
            Assert.Equal(16 * 16, Count(flag));
            Assert.True(Run("AreaProcess", "expand", flag, null, new INT(3), new BOOL(true), new BOOL(true), new BOOL(true)).Success);
            Assert.Equal(22 * 22, Count(flag, (x, y) => x >= 9 && x < 31 && y >= 9 && y < 31));
            Assert.Equal(22 * 22, Count(flag));

            // Upwards only (DirectionEnum.Black_ToUp), and only inside the mask's left half.
            Picture mask = Pic(Images.Gray(40, 40, (x, y) => x < 20 ? 255 : 0));
            Assert.True(Run("AreaProcess", "expandBorder", flag, mask, new INT(0), new INT(4), new BOOL(true), new BOOL(true)).Success);
            Assert.Equal(22 * 22 + 11 * 4, Count(flag));
            Assert.Equal(11 * 4, Count(flag, (x, y) => y < 9 && x >= 9 && x < 20));
        }

        [Fact]
        public void FloodFillFollowsNeighboursOrStaysNearTheSeedsGray()
        {
            Picture gray = Pic(Images.Gray(30, 10, (x, y) => x * 2));
            object[] args = { gray, null, new PointLF { x = 10, y = 5 }, new BOOL(true), new INT(3), new BOOL(true), new BOOL(true) };
            Assert.True(Run("AreaProcess", "floodFillByPoint", args).Success);
            Assert.Equal(300, Count((Picture)args[1]));

            args[3] = new BOOL(false);
            Assert.True(Run("AreaProcess", "floodFillByPoint", args).Success);
            Assert.Equal(30, Count((Picture)args[1], (x, y) => x >= 9 && x <= 11));
            Assert.Equal(30, Count((Picture)args[1]));
        }

        [Fact]
        public void AColourPictureIsRefusedAndNoAreasComeBack()
        {
            Picture colour = Pic(new Bitmap(8, 8, PixelFormat.Format24bppRgb));
            object[] args = { colour, null, new INT(1), new INT(0), new INT(255), new INT(0), new INT(10), null, null, new BOOL(true), new BOOL(true) };
            ReturnMessage rm = Run("AreaProcess", "getAreas", args);
            Assert.Equal(-3, rm.Code);
            Assert.Empty((Rect[])args[7]);
        }
    }
}
