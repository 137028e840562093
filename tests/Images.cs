/*
 * Builds and reads 8-bit indexed gray bitmaps for tests, and tells whether a pixel lies in a
 * turned rectangle. Gray writes each row through LockBits and gives the bitmap a gray palette, so
 * every index equals its gray level. Pixels reads the rows back into a [y, x] array. InRect maps a
 * point into the rectangle's own axes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SysaLix.Tests
{
    /// <summary>
    /// 8-bit gray bitmaps drawn in code.
    /// </summary>
    internal static class Images
    {
        public static Bitmap Gray(int width, int height, Func<int, int, int> value)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            var palette = bmp.Palette;
            // Without a gray ramp, index i would not show as gray level i.
            for (int i = 0; i < 256; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            // Bitmap.Palette hands out a copy, so the edited palette only takes effect once it is
            // assigned back.
            bmp.Palette = palette;
            var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            // Each row buffer is Stride bytes long, which can exceed the width, so whole padded
            // rows are copied and the padding stays 0.
            var row = new byte[data.Stride];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    row[x] = (byte)value(x, y);
                }
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
            }
            bmp.UnlockBits(data);
            return bmp;
        }

        public static byte[,] Pixels(Bitmap bmp)
        {
            var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat);
            var row = new byte[data.Stride];
            var pixels = new byte[bmp.Height, bmp.Width];
            for (int y = 0; y < bmp.Height; y++)
            {
                // Only the first Width bytes of each padded row are pixels; this holds for 8-bit
                // formats, one byte per pixel.
                Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, data.Stride);
                for (int x = 0; x < bmp.Width; x++)
                {
                    pixels[y, x] = row[x];
                }
            }
            bmp.UnlockBits(data);
            return pixels;
        }

        /// <summary>
        /// Whether (x, y) lies in the width x height rectangle centred at (cx, cy) turned by angle
        /// degrees (+x towards +y).
        /// </summary>
        public static bool InRect(int x, int y, double cx, double cy, double width, double height, double angle)
        {
            double a = angle * Math.PI / 180, dx = x - cx, dy = y - cy;
            // u and v are the offset turned back by the angle. For example, angle 90 and offset
            // (0, 5) give u = 5 and v = 0, so the point lies along the width axis.
            double u = dx * Math.Cos(a) + dy * Math.Sin(a), v = -dx * Math.Sin(a) + dy * Math.Cos(a);
            // The strict comparisons leave points exactly on an edge outside the rectangle.
            return Math.Abs(u) < width / 2 && Math.Abs(v) < height / 2;
        }
    }
}
