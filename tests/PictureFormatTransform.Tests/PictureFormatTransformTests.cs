/*
 * Checks the image conversions of the PictureFormatTransform wrapper on images built in memory.
 * Mosaic draws a 32 x 24 raw 8-bit Bayer image of four solid colour blocks. The Bayer tests
 * demosaic it back and compare the inner pixels of each block. The other tests fill unmanaged
 * buffers by hand for 12-bit to 16-bit gray, YUV 4:2:2 and raw-file round trips, and free them in
 * finally. Instance is reached through the using static import.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;
using static PictureFormatTransformCaller.PictureFormatTransform;

namespace PictureFormatTransformCaller.Tests
{
    /// <summary>
    /// 016's conversions over the PictureFormatTransform.dll stand-in, on images drawn
    /// here.
    /// </summary>
    public class PictureFormatTransformTests
    {
        /// <summary>
        /// Top-left, top-right, bottom-left and bottom-right, in the order BlockAt indexes them.
        /// </summary>
        private static readonly Color[] Blocks =
        {
            Color.FromArgb(200, 40, 60), Color.FromArgb(30, 180, 90),
            Color.FromArgb(70, 90, 220), Color.FromArgb(250, 250, 10),
        };

        /// <summary>
        /// 32 x 24, four 16 x 12 blocks of one colour each.
        /// </summary>
        private static Color BlockAt(int x, int y)
        {
            // For example, (20, 17) gives (17 / 12) * 2 + 20 / 16 = 2 + 1 = 3, the fourth colour.
            return Blocks[(y / 12) * 2 + x / 16];
        }

        /// <summary>
        /// The blocks as a raw 8-bit mosaic with the given 2 x 2 cell at the top-left, "RGGB"
        /// meaning R G over G B.
        /// </summary>
        private static Bitmap Mosaic(string cell)
        {
            var raw = new Bitmap(32, 24, PixelFormat.Format8bppIndexed);
            var data = raw.LockBits(new Rectangle(0, 0, 32, 24), ImageLockMode.WriteOnly, raw.PixelFormat);
            // Rows are addressed by Stride, which GDI+ pads to a multiple of 4 bytes; for 32
            // pixels it equals 32.
            var bytes = new byte[data.Stride * 24];
            for (int y = 0; y < 24; y++)
                for (int x = 0; x < 32; x++)
                {
                    Color c = BlockAt(x, y);
                    // Even rows use cell[0] and cell[1], odd rows cell[2] and cell[3]; for
                    // example, x 3, y 0 in RGGB gives cell[1], G.
                    char channel = cell[(y % 2) * 2 + x % 2];
                    // Each pixel keeps only its own channel of the block colour.
                    bytes[y * data.Stride + x] = channel == 'R' ? c.R : channel == 'G' ? c.G : c.B;
                }
            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            raw.UnlockBits(data);
            return raw;
        }

        [Theory]
        // The type names the cell turned by 180 degrees, as 013 names its cameras' patterns.
        [InlineData(BayerType.BGGR, "RGGB")]
        [InlineData(BayerType.RGGB, "BGGR")]
        [InlineData(BayerType.GRBG, "GBRG")]
        [InlineData(BayerType.GBRG, "GRBG")]
        public void BayerToColorRestoresTheDrawnBlocks(BayerType type, string cell)
        {
            // The bool picks the channel order: false gives the blocks as drawn, and true gives
            // them with red and blue swapped, as the asserts check.
            using (var raw = Mosaic(cell))
            using (var dib = Instance.BayerToColor24(type, false, raw, 1, 1, 1, 1, 1, 1))
            using (var rgb = Instance.BayerToColor24(type, true, raw, 1, 1, 1, 1, 1, 1))
            {
                Assert.Equal(PixelFormat.Format24bppRgb, dib.PixelFormat);
                for (int y = 0; y < 24; y++)
                    for (int x = 0; x < 32; x++)
                    {
                        // Inside each block, away from the edges the demosaicing blends.
                        if (x % 16 < 3 || x % 16 > 12 || y % 12 < 3 || y % 12 > 8)
                            continue;
                        Color expected = BlockAt(x, y);
                        Assert.Equal(expected.ToArgb(), dib.GetPixel(x, y).ToArgb());
                        Color swapped = rgb.GetPixel(x, y);
                        Assert.Equal(Color.FromArgb(expected.B, expected.G, expected.R).ToArgb(), swapped.ToArgb());
                    }
            }
        }

        [Fact]
        public void BayerToGrayTakesTheChosenChannels()
        {
            using (var raw = Mosaic("RGGB"))
            using (var green = Instance.BayerToGrayExt(BayerType.BGGR, raw, false, true, false, true))
            using (var redBlue = Instance.BayerToGrayExt(BayerType.BGGR, raw, true, false, true, true))
            {
                Color c = BlockAt(5, 5);
                Assert.Equal(c.G, green.GetPixel(5, 5).R);
                // The average is rounded half up; for the first block, (200 + 60 + 1) / 2 = 130,
                // and its green is 40.
                Assert.Equal((c.R + c.B + 1) / 2, redBlue.GetPixel(5, 5).R);
            }
        }

        [Fact]
        public void Gray12BecomesGray16InPlace()
        {
            // Stride is in bytes, so 12 bytes give 6 shorts per row: 5 pixels and one padding
            // word.
            const int width = 5, height = 3, stride = 12;
            var words = new short[stride / 2 * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    words[y * stride / 2 + x] = (short)(x * 1000 + y * 7);
            // Index 5 is row 0's padding word, which must come back unchanged.
            words[5] = 0x1BCD; // row padding stays as it is
            var buffer = Marshal.AllocHGlobal(words.Length * 2);
            try
            {
                Marshal.Copy(words, 0, buffer, words.Length);
                // The buffer is converted in place, then copied back out to compare.
                Instance.Gray12_To_Gray16(buffer, stride, width, height);
                var result = new short[words.Length];
                Marshal.Copy(buffer, result, 0, result.Length);
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        Assert.Equal((x * 1000 + y * 7) << 4, (ushort)result[y * stride / 2 + x]);
                Assert.Equal(0x1BCD, result[5]);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Fact]
        public void Yuv422BecomesDib()
        {
            // Two pixel pairs as YUYV (Y0, U, Y1, V): a gray pair and a reddish pair.
            var yuv = new byte[] { 100, 128, 160, 128, 90, 100, 110, 200 };
            var buffer = Marshal.AllocHGlobal(yuv.Length);
            try
            {
                Marshal.Copy(yuv, 0, buffer, yuv.Length);
                // 4 pixels wide and 1 high: each 4-byte group holds two pixels sharing one U and
                // one V.
                using (var dib = Instance.YUV422Packed_To_DIB(YUV422_Type.YUYV, buffer, 4, 1))
                {
                    // U and V at 128 leave the gray Y values unchanged.
                    Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), dib.GetPixel(0, 0).ToArgb());
                    Assert.Equal(Color.FromArgb(160, 160, 160).ToArgb(), dib.GetPixel(1, 0).ToArgb());
                    // BT.601 full range: R = Y + 1.402 (V - 128), G = Y - 0.344 (U - 128) - 0.714 (V - 128), B = Y + 1.772 (U - 128).
                    Assert.Equal(Color.FromArgb(191, 48, 40).ToArgb(), dib.GetPixel(2, 0).ToArgb());
                    // Y 110 with the same U 100 and V 200: R = 110 + 100.9 = 211, G = 110 + 9.6 -
                    // 51.4 = 68, B = 110 - 49.6 = 60.
                    Assert.Equal(Color.FromArgb(211, 68, 60).ToArgb(), dib.GetPixel(3, 0).ToArgb());
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Fact]
        public void FlipBmpTurnsADib()
        {
            var bmp = new Bitmap(3, 2, PixelFormat.Format24bppRgb);
            bmp.SetPixel(0, 0, Color.FromArgb(10, 20, 30));
            // Both flags flip the image horizontally and vertically, moving (0, 0) to the opposite
            // corner (2, 1). The flipped image is read from bmp, passed by ref.
            Instance.FlipBmp(ref bmp, true, true);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), bmp.GetPixel(2, 1).ToArgb());
            // A new 24-bit bitmap starts all zero, which reads as black.
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            bmp.Dispose();
        }

        [Fact]
        public void LoadRaw8GivesTheSavedBytesInNewMemory()
        {
            string file = Path.Combine(Path.GetTempPath(), "raw8-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var raw = Mosaic("RGGB"))
                {
                    // SaveRaw8 writes the file and a .info file beside it, and both are deleted in
                    // finally.
                    Instance.SaveRaw8(file, raw);
                }
                // LastError supplies the failure message for the assert.
                Assert.True(Instance.LoadRaw8(file, out IntPtr data, out int width, out int height), Instance.LastError);
                try
                {
                    Assert.Equal(32, width);
                    Assert.Equal(24, height);
                    // The loaded data is read as width * height bytes, with no row padding.
                    var bytes = new byte[width * height];
                    Marshal.Copy(data, bytes, 0, bytes.Length);
                    // (2, 4) is an even-row, even-column R site. (21, 17) is odd and odd, a B site
                    // in the fourth block, the same block as (20, 17).
                    Assert.Equal(BlockAt(2, 4).R, bytes[4 * width + 2]);
                    Assert.Equal(BlockAt(20, 17).B, bytes[17 * width + 21]);
                }
                finally
                {
                    // The loaded memory is new and owned by the caller, so it is freed here with
                    // FreeHGlobal.
                    Marshal.FreeHGlobal(data);
                }
            }
            finally
            {
                File.Delete(file);
                File.Delete(file + ".info");
            }
        }
    }
}
