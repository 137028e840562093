/*
 * Runs Gray8Process's getOSTU by name through the Executor on generated 8-bit gray pictures. Pic
 * wraps an Images.Gray bitmap in a Picture. Each call gets an argument array whose INT at index 2
 * receives the threshold, and the tests check that threshold and the refusal codes for a colour
 * picture and for an empty Picture.
 */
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
        public void OtsuThresholdFallsBetweenTheLevelsOfATwoLevelPicture()
        {
            // Width 10 (stride 12): left half 50, right half 200.
            Picture pic = Pic(10, 6, (x, y) => x < 5 ? 50 : 200);
            // The INT at index 2 is the output slot, read back after the call.
            object[] otsu = { pic, null, new INT(), new BOOL(true), new BOOL(true) };
            Assert.True(Run("getOSTU", otsu).Success);
            // Any threshold from 50 up to 199 separates the two levels, so a range is checked
            // rather than one value.
            Assert.InRange(((INT)otsu[2]).v, 50, 199);
        }

        [Fact]
        public void MissingOrNonGrayPictureIsRefused()
        {
            Picture colour = new Picture();
            colour.setBitmap(new Bitmap(4, 4, PixelFormat.Format24bppRgb));
            object[] args = { colour, null, new INT(), new BOOL(true), new BOOL(true) };
            ReturnMessage rm = Run("getOSTU", args);
            Assert.Equal(-3, rm.Code);
            // Only index 0 changes, now a Picture with no bitmap. So the different code, -2 rather
            // than -3, comes from the missing bitmap and not from the pixel format.
            args[0] = new Picture();
            Assert.Equal(-2, Run("getOSTU", args).Code);
        }
    }
}
