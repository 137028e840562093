/*
 * Runs the BGRProcess operations by name through the shared Executor singleton and checks the
 * pixels they leave behind. Colour builds a 24-bit Bitmap pixel by pixel and wraps it in a
 * Picture. ColourTurnsGray passes that picture with an empty output Picture and reads the gray
 * result back out of the argument array. The second test checks that a gray picture is refused
 * with RM.NotAbleToProcess and that its pixels stay as they were.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's BGRProcess by name through the Executor, on its native stand-in (BGRProcess.dll):
    /// colour to gray.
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

        [Fact]
        public void ColourTurnsGray()
        {
            Picture bmp = Colour(5, 3, (x, y) => x < 2 ? Color.FromArgb(200, 0, 0) : Color.FromArgb(10, 100, 250));
            BOOL t = new BOOL(true);

            // The empty output Picture sits at index 1, and the result is read from that same
            // array slot after the call. So the callee fills the object it was handed.
            object[] gray = { bmp, new Picture(), t, t };
            Assert.True(Run("BGR2Gray", gray).Success);
            var g = Images.Pixels(((Picture)gray[1]).getBitmap());
            // The array is indexed [row, column], so g[2, 0] is row 2, column 0, which lies in the
            // x < 2 colour. Here 0.299 * 200 = 59.8, which rounds to 60.
            Assert.Equal(60, g[2, 0]);  // 0.299 * 200
            // Column 4 has the other colour: 2.99 + 58.7 + 28.5 = 90.19, which gives 90.
            Assert.Equal(90, g[2, 4]);  // 0.299 * 10 + 0.587 * 100 + 0.114 * 250
        }

        [Fact]
        public void AGrayPictureIsRefusedAsColourAndLeftAlone()
        {
            Picture gray = new Picture();
            gray.setBitmap(Images.Gray(4, 4, (x, y) => x * 10));
            ReturnMessage rm = Run("exchangeRBChannel", gray, new BOOL(true));
            Assert.Equal(RM.NotAbleToProcess, rm.Code);
            // Row 2, column 3 was drawn as x * 10 = 30. Reading 30 back shows that the refused
            // call did not write the picture.
            Assert.Equal(30, Images.Pixels(gray.getBitmap())[2, 3]);
        }
    }
}
