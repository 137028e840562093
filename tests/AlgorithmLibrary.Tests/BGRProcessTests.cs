using System;
using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's BGRProcess by name through the Executor, on its native stand-in (BGRProcess.dll):
    /// colour to gray, channels out and back, R/B exchange, flip and rotation.
    /// </summary>
    public class BGRProcessTests
    {
        private static ReturnMessage Run(string method, params object[] args) =>
            SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("BGRProcess", method, args);

        // 24-bit picture; width 5 pads the rows (15 bytes in a stride of 16, gray 5 in 8).
        internal static Picture Colour(int width, int height, Func<int, int, Color> colour)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bmp.SetPixel(x, y, colour(x, y));
            var pic = new Picture();
            pic.setBitmap(bmp);
            return pic;
        }

        private static int Rgb(Picture pic, int x, int y) => pic.getBitmap().GetPixel(x, y).ToArgb() & 0xFFFFFF;

        [Fact]
        public void ColourTurnsGrayAndAChannelComesOutAndGoesBack()
        {
            Picture bmp = Colour(5, 3, (x, y) => x < 2 ? Color.FromArgb(200, 0, 0) : Color.FromArgb(10, 100, 250));
            BOOL t = new BOOL(true);

            object[] gray = { bmp, new Picture(), t, t };
            Assert.True(Run("BGR2Gray", gray).Success);
            var g = Images.Pixels(((Picture)gray[1]).getBitmap());
            Assert.Equal(60, g[2, 0]);  // 0.299 * 200
            Assert.Equal(90, g[2, 4]);  // 0.299 * 10 + 0.587 * 100 + 0.114 * 250

            object[] red = { bmp, new Picture(), new INT(2), t, t };
            Assert.True(Run("getChannel", red).Success);
            var r = Images.Pixels(((Picture)red[1]).getBitmap());
            Assert.Equal(new byte[] { 200, 10 }, new[] { r[1, 1], r[1, 4] });
            object[] max = { bmp, new Picture(), new INT(3), t, t };
            Assert.True(Run("getChannel", max).Success);
            Assert.Equal(250, Images.Pixels(((Picture)max[1]).getBitmap())[0, 3]);

            // The red channel put into blue: red pixels turn magenta, the others lose their blue.
            Assert.True(Run("setChannel", bmp, red[1], new INT(0), t, t).Success);
            Assert.Equal(0xC800C8, Rgb(bmp, 0, 0));
            Assert.Equal(0x0A640A, Rgb(bmp, 4, 2));
        }

        [Fact]
        public void ExchangeFlipAndRotationMoveAColouredPixel()
        {
            Picture bmp = Colour(6, 6, (x, y) => x == 1 && y == 0 ? Color.FromArgb(255, 0, 0) : Color.Black);
            BOOL t = new BOOL(true);
            Assert.True(Run("exchangeRBChannel", bmp, t).Success);
            Assert.Equal(0x0000FF, Rgb(bmp, 1, 0));

            Assert.True(Run("flip", bmp, new BOOL(true), t).Success);
            Assert.Equal(0x0000FF, Rgb(bmp, 4, 0));
            Assert.Equal(0, Rgb(bmp, 1, 0));
            Assert.True(Run("flip", bmp, new BOOL(false), t).Success);
            Assert.Equal(0x0000FF, Rgb(bmp, 4, 5));

            // 90 degrees about the centre, +x towards +y: (4, 5) -> (0, 4).
            Assert.True(Run("rotate", bmp, new PointLF { x = 2.5, y = 2.5 }, new FLOAT(90), new BOOL(false), t).Success);
            Assert.Equal(0x0000FF, Rgb(bmp, 0, 4));
            Assert.Equal(0, Rgb(bmp, 4, 5));
        }

        [Fact]
        public void AGrayPictureIsRefusedAsColourAndLeftAlone()
        {
            Picture gray = new Picture();
            gray.setBitmap(Images.Gray(4, 4, (x, y) => x * 10));
            ReturnMessage rm = Run("exchangeRBChannel", gray, new BOOL(true));
            Assert.Equal(RM.NotAbleToProcess, rm.Code);
            Assert.Equal(30, Images.Pixels(gray.getBitmap())[2, 3]);
        }
    }
}
