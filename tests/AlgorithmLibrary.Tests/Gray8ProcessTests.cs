using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Gray8Process run by name through the Executor, on the Gray8Process.dll stand-in.
    /// </summary>
    public class Gray8ProcessTests
    {
        static ReturnMessage Run(string method, params object[] args)
        {
            return SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Gray8Process", method, args);
        }

        static Picture Pic(int width, int height, System.Func<int, int, int> value)
        {
            Picture pic = new Picture();
            pic.setBitmap(Images.Gray(width, height, value));
            return pic;
        }

        [Fact]
        public void ThresholdHistogramAverageAndInverseOfATwoLevelPicture()
        {
            // Width 10 (stride 12): left half 50, right half 200.
            Picture pic = Pic(10, 6, (x, y) => x < 5 ? 50 : 200);
            object[] otsu = { pic, null, new INT(), new BOOL(true), new BOOL(true) };
            Assert.True(Run("getOSTU", otsu).Success);
            Assert.InRange(((INT)otsu[2]).v, 50, 199);

            object[] hist = { pic, new INTs(), new BOOL(true) };
            Assert.True(Run("getHistogram", hist).Success);
            int[] h = ((INTs)hist[1]).v;
            Assert.Equal(30, h[50]);
            Assert.Equal(30, h[200]);
            Assert.Equal(0, h[0]);

            // The mask lets in the right part and row 0 only.
            Picture mask = Pic(10, 6, (x, y) => x >= 7 || y == 0 ? 1 : 0);
            object[] avg = { pic, null, new INT(), new BOOL(true), new BOOL(true) };
            Assert.True(Run("getAverageBrightness", avg).Success);
            Assert.Equal(125, ((INT)avg[2]).v);
            avg[1] = mask;
            Assert.True(Run("getAverageBrightness", avg).Success);
            Assert.Equal((5 * 50 + 20 * 200) / 25, ((INT)avg[2]).v);

            Assert.True(Run("inverse", pic, mask, new BOOL(true), new BOOL(true)).Success);
            byte[,] px = Images.Pixels(pic.getBitmap());
            Assert.Equal(205, px[0, 0]);
            Assert.Equal(50, px[1, 0]);
            Assert.Equal(200, px[1, 6]);
            Assert.Equal(55, px[1, 7]);

            Assert.True(Run("Gray2Mono", pic, null, new INT(100), new INT(255), new BOOL(false), new BOOL(true), new BOOL(true)).Success);
            px = Images.Pixels(pic.getBitmap());
            Assert.Equal(new byte[] { 255, 0, 255, 0 }, new[] { px[0, 0], px[1, 0], px[1, 6], px[1, 7] });
        }

        [Fact]
        public void RotationsFlipAndSubPicturesMoveThePixels()
        {
            System.Func<int, int, int> value = (x, y) => x * 10 + y;
            object[] turn = { Pic(5, 3, value), new BOOL(true) };
            Assert.True(Run("rotate90", turn).Success);
            byte[,] px = Images.Pixels(((Picture)turn[0]).getBitmap());
            Assert.Equal(5, px.GetLength(0));
            Assert.Equal(3, px.GetLength(1));
            // Clockwise on screen: the left column becomes the top row, read bottom to top.
            for (int y = 0; y < 5; y++)
                for (int x = 0; x < 3; x++)
                    Assert.Equal(value(y, 2 - x), px[y, x]);

            Picture pic = Pic(5, 3, value);
            Assert.True(Run("flip", pic, new BOOL(true), new BOOL(true)).Success);
            px = Images.Pixels(pic.getBitmap());
            Assert.Equal(value(4, 1), px[1, 0]);
            Assert.Equal(value(0, 2), px[2, 4]);

            pic = Pic(5, 3, value);
            object[] sub = { pic, null, new Rect { x = 1, y = 1, width = 3, height = 2 }, new BOOL(true), new BOOL(true) };
            Assert.True(Run("getSubGray2", sub).Success);
            px = Images.Pixels(((Picture)sub[1]).getBitmap());
            Assert.Equal(new byte[,] { { 11, 21, 31 }, { 12, 22, 32 } }, px);

            // A 3 x 3 sub picture around (2, 1) turned by 90 degrees: its +x runs down the picture.
            object[] turned = { pic, null, new Rect { x = 1, y = 0, width = 3, height = 3 }, new FLOAT(90), new BOOL(true), new BOOL(true) };
            Assert.True(Run("getSubGray1", turned).Success);
            px = Images.Pixels(((Picture)turned[1]).getBitmap());
            Assert.Equal(value(2, 0), px[1, 0]);
            Assert.Equal(value(2, 2), px[1, 2]);
            Assert.Equal(value(3, 1), px[0, 1]);
            Assert.Equal(value(3, 0), px[0, 0]);
        }

        [Fact]
        public void MissingOrNonGrayPictureIsRefused()
        {
            Picture colour = new Picture();
            colour.setBitmap(new Bitmap(4, 4, PixelFormat.Format24bppRgb));
            object[] args = { colour, null, new INT(), new BOOL(true), new BOOL(true) };
            ReturnMessage rm = Run("getOSTU", args);
            Assert.Equal(-3, rm.Code);
            args[0] = new Picture();
            Assert.Equal(-2, Run("getOSTU", args).Code);
        }
    }
}
