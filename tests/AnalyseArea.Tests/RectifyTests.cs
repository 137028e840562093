using System.Drawing;
using SysaLix.Tests;
using Xunit;

namespace AnalyseArea.Tests
{
    /// <summary>
    /// The Rectify stand-in TestForm.adjust() and the main program's calibration call.
    /// </summary>
    public class RectifyTests
    {
        [Fact]
        public void NoBoardIsFoundAndAGivenCalibrationOnlyScalesAndShifts()
        {
            using (var board = Images.Gray(40, 30, (x, y) => 255))
            {
                Assert.False(Rectify.Rectify.getCalibrationStringOfQRDot(board, out string found, 0));
                Assert.Null(found);
                Assert.NotEqual("", Rectify.Rectify.LastError);
            }

            // 0.1 mm per pixel, the camera's pixel (0, 0) at (2 mm, 1 mm).
            const string calibration = "0.1;2;1";
            Assert.Equal(0.1, Rectify.Rectify.getResolution(calibration));
            double x = 10, y = 20;
            Rectify.DotRectifyArithm.Pix2GlobalPixSpace(calibration, 0.05, ref x, ref y);
            Assert.Equal(60, x, 6);
            Assert.Equal(60, y, 6);

            // Output 0.1 mm per pixel from (3 mm, 1 mm): the image moves 10 pixels left.
            var rectify = Rectify.Rectify.getInstance(7);
            Assert.True(rectify.buildEnvForRectifyWithQRDotBoardFast(calibration, new Size(40, 30), new Size(40, 30), new PointF(3, 1), false, 0.1));
            using (var image = Images.Gray(40, 30, (px, py) => px))
            {
                Assert.True(rectify.RectifyWithQRDotBoardFast(image, out Bitmap straight));
                var pixels = Images.Pixels(straight);
                Assert.Equal(15, pixels[5, 5]);
                Assert.Equal(0, pixels[5, 35]);
            }
        }
    }
}
