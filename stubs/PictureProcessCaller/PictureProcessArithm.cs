// Stand-in for PictureProcessCaller.PictureProcessArithm, the managed wrapper (missing) over the
// native picture processing library (missing too). It holds the members that 005 (main program),
// 008 (bubble detection) and 018 (virtual camera) call, done directly in C#: gray conversion,
// inversion, difference, white-board brightness correction, histogram stretch, merge of two
// strip images, rotate-and-move, scale, average, centred sub-image. 8-bit indexed images are
// treated as gray; 24- and 32-bit images are handled channel by channel.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PictureProcessCaller
{
    public static class PictureProcessArithm
    {
        /// <summary>
        /// How mergeGray8Images places the second strip image against the first (the setting
        /// WorkpieceSetting.ImageSynthesizeType stores the number): side by side or one above
        /// the other, in either order, the second image as it is or turned by 180° (a strip seen
        /// the other way round).
        /// </summary>
        public enum MergeType
        {
            LeftRight = 0,
            RightLeft = 1,
            TopBottom = 2,
            BottomTop = 3,
            LeftRightRotate180 = 4,
            RightLeftRotate180 = 5,
            TopBottomRotate180 = 6,
            BottomTopRotate180 = 7,
        }

        /// <summary>
        /// An 8-bit gray copy (new bitmap with a gray palette); an 8-bit image is copied as it is.
        /// </summary>
        public static Bitmap DIB2Gray(Bitmap bmp)
        {
            var raw = Raw.Read(bmp);
            return ToGray8(raw.Gray(), raw.W, raw.H);
        }

        /// <summary>
        /// Inverts the image in place (255 - value).
        /// </summary>
        public static void inverseGray(Bitmap bmp)
        {
            var raw = Raw.Read(bmp);
            raw.Apply((x, y, v) => (byte)(255 - v));
            raw.Write(bmp);
        }

        /// <summary>
        /// Replaces the first image by the absolute difference |first - second| (same size).
        /// </summary>
        public static bool subtractGray(Bitmap gray1, Bitmap gray2)
        {
            var raw = Raw.Read(gray1);
            var other = Raw.Read(gray2);
            if (other.W != raw.W || other.H != raw.H) return false;
            var g2 = other.Gray();
            raw.Apply((x, y, v) => (byte)Math.Abs(v - g2[y * raw.W + x]));
            raw.Write(gray1);
            return true;
        }

        /// <summary>
        /// Flat-field correction in place: each pixel is scaled by the white board's mean over the
        /// white board's value at that pixel, so an evenly lit white surface comes out even.
        /// </summary>
        public static bool correctBrightnessWithWhiteBoard(Bitmap bmp, Bitmap whiteBoard)
        {
            var raw = Raw.Read(bmp);
            var board = Raw.Read(whiteBoard);
            if (board.W != raw.W || board.H != raw.H) return false;
            var white = board.Gray();
            double mean = 0;
            foreach (var w in white) mean += w;
            mean /= Math.Max(1, white.Length);
            raw.Apply((x, y, v) => Clamp(v * mean / Math.Max(1, (int)white[y * raw.W + x])));
            raw.Write(bmp);
            return true;
        }

        /// <summary>
        /// Stretches the gray levels in place so that the darkest lowPercent % of the pixels go to
        /// 0 and the brightest highPercent % to 255, linear in between.
        /// </summary>
        public static bool fitHistogram(Bitmap bmp, float lowPercent, float highPercent)
        {
            var raw = Raw.Read(bmp);
            var gray = raw.Gray();
            var hist = new int[256];
            foreach (var g in gray) hist[g]++;
            int low = Percentile(hist, gray.Length * lowPercent / 100.0, false);
            int high = Percentile(hist, gray.Length * highPercent / 100.0, true);
            if (high <= low) return false;
            raw.Apply((x, y, v) => Clamp((v - low) * 255.0 / (high - low)));
            raw.Write(bmp);
            return true;
        }

        /// <summary>
        /// Joins two gray images into one 8-bit image as the merge type says; other sizes are
        /// padded with black. Only the first two images are used.
        /// </summary>
        public static bool mergeGray8Images(Bitmap[] images, MergeType type, ref Bitmap result)
        {
            if (images == null || images.Length < 2) return false;
            var a = Raw.Read(images[0]);
            var b = Raw.Read(images[1]);
            var ga = a.Gray();
            var gb = b.Gray();
            bool rotate = type >= MergeType.LeftRightRotate180;
            int arrangement = (int)type % 4;
            bool horizontal = arrangement < 2, secondFirst = arrangement % 2 == 1;
            int w = horizontal ? a.W + b.W : Math.Max(a.W, b.W);
            int h = horizontal ? Math.Max(a.H, b.H) : a.H + b.H;
            var dst = new byte[w * h];
            int ax = 0, ay = 0, bx = 0, by = 0;
            if (horizontal) { if (secondFirst) ax = b.W; else bx = a.W; }
            else { if (secondFirst) ay = b.H; else by = a.H; }
            for (int y = 0; y < a.H; y++)
                for (int x = 0; x < a.W; x++)
                    dst[(y + ay) * w + x + ax] = ga[y * a.W + x];
            for (int y = 0; y < b.H; y++)
                for (int x = 0; x < b.W; x++)
                    dst[(y + by) * w + x + bx] = rotate ? gb[(b.H - 1 - y) * b.W + b.W - 1 - x] : gb[y * b.W + x];
            result = ToGray8(dst, w, h);
            return true;
        }

        /// <summary>
        /// In place: turns the image by angle degrees about center (clockwise on screen, the image
        /// y axis pointing down), then moves it by (moveX, moveY); uncovered pixels become 0.
        /// </summary>
        public static bool rotateAndMove(Bitmap bmp, PointF center, float angle, float moveX, float moveY)
        {
            var raw = Raw.Read(bmp);
            var src = (byte[])raw.Data.Clone();
            double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            for (int y = 0; y < raw.H; y++)
            {
                for (int x = 0; x < raw.W; x++)
                {
                    // inverse of p = R (s - c) + c + m
                    double px = x - center.X - moveX, py = y - center.Y - moveY;
                    double sx = cos * px + sin * py + center.X, sy = -sin * px + cos * py + center.Y;
                    for (int c = 0; c < raw.Channels; c++)
                    {
                        raw.Data[y * raw.Stride + x * raw.Bpp + c] = Bilinear(src, raw, sx, sy, c);
                    }
                }
            }
            raw.Write(bmp);
            return true;
        }

        /// <summary>
        /// A new 8-bit gray image scaled by xScale across and yScale down (bilinear).
        /// </summary>
        public static Bitmap scale(Bitmap bmp, float xScale, float yScale)
        {
            var raw = Raw.Read(bmp);
            var gray = new Raw { Data = raw.Gray(), W = raw.W, H = raw.H, Stride = raw.W, Bpp = 1, Channels = 1 };
            int w = Math.Max(1, (int)Math.Round(raw.W * xScale)), h = Math.Max(1, (int)Math.Round(raw.H * yScale));
            var dst = new byte[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    dst[y * w + x] = Bilinear(gray.Data, gray, (x + 0.5) / xScale - 0.5, (y + 0.5) / yScale - 0.5, 0, true);
            return ToGray8(dst, w, h);
        }

        /// <summary>
        /// Mean gray level of the image.
        /// </summary>
        public static float getAverage(Bitmap bmp)
        {
            var gray = Raw.Read(bmp).Gray();
            double sum = 0;
            foreach (var g in gray) sum += g;
            return gray.Length == 0 ? 0 : (float)(sum / gray.Length);
        }

        /// <summary>
        /// Replaces bmp by its width x height part centred on (centerX, centerY), clipped to the
        /// image, in bmp's own pixel format.
        /// </summary>
        public static bool getSub(ref Bitmap bmp, int width, int height, int centerX, int centerY)
        {
            var rect = Rectangle.Intersect(new Rectangle(centerX - width / 2, centerY - height / 2, width, height), new Rectangle(Point.Empty, bmp.Size));
            if (rect.Width <= 0 || rect.Height <= 0) return false;
            var raw = Raw.Read(bmp);
            var sub = new Bitmap(rect.Width, rect.Height, raw.Format);
            if (raw.Format == PixelFormat.Format8bppIndexed) sub.Palette = GrayPalette(sub);
            var subRaw = Raw.Read(sub);
            for (int y = 0; y < rect.Height; y++)
                Array.Copy(raw.Data, (y + rect.Y) * raw.Stride + rect.X * raw.Bpp, subRaw.Data, y * subRaw.Stride, rect.Width * raw.Bpp);
            subRaw.Write(sub);
            bmp = sub;
            return true;
        }

        private static int Percentile(int[] hist, double count, bool fromTop)
        {
            double sum = 0;
            for (int i = 0; i < 256; i++)
            {
                int level = fromTop ? 255 - i : i;
                sum += hist[level];
                if (sum > count) return level;
            }
            return fromTop ? 0 : 255;
        }

        private static byte Bilinear(byte[] src, Raw raw, double x, double y, int channel, bool clampEdge = false)
        {
            if (clampEdge)
            {
                x = Math.Max(0, Math.Min(raw.W - 1, x));
                y = Math.Max(0, Math.Min(raw.H - 1, y));
            }
            if (x < -0.5 || y < -0.5 || x > raw.W - 0.5 || y > raw.H - 0.5) return 0;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            double fx = x - x0, fy = y - y0, v = 0;
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 2; i++)
                {
                    int xi = Math.Max(0, Math.Min(raw.W - 1, x0 + i)), yj = Math.Max(0, Math.Min(raw.H - 1, y0 + j));
                    v += (i == 0 ? 1 - fx : fx) * (j == 0 ? 1 - fy : fy) * src[yj * raw.Stride + xi * raw.Bpp + channel];
                }
            }
            return Clamp(v);
        }

        private static byte Clamp(double v)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
        }

        private static Bitmap ToGray8(byte[] gray, int w, int h)
        {
            var bmp = new Bitmap(w, h, PixelFormat.Format8bppIndexed);
            bmp.Palette = GrayPalette(bmp);
            var raw = Raw.Read(bmp);
            for (int y = 0; y < h; y++) Array.Copy(gray, y * w, raw.Data, y * raw.Stride, w);
            raw.Write(bmp);
            return bmp;
        }

        private static ColorPalette GrayPalette(Bitmap bmp)
        {
            var palette = bmp.Palette;
            for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
            return palette;
        }

        /// <summary>
        /// The bytes of a bitmap: 8-bit indexed (gray), 24-bit or 32-bit (the alpha byte is left
        /// alone); other formats are read and written as 32-bit.
        /// </summary>
        private class Raw
        {
            public byte[] Data;
            public int W, H, Stride, Bpp, Channels;
            public PixelFormat Format;

            public static Raw Read(Bitmap bmp)
            {
                var format = bmp.PixelFormat == PixelFormat.Format8bppIndexed || bmp.PixelFormat == PixelFormat.Format24bppRgb
                    ? bmp.PixelFormat : PixelFormat.Format32bppArgb;
                var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, format);
                try
                {
                    var raw = new Raw { W = bmp.Width, H = bmp.Height, Stride = Math.Abs(data.Stride), Format = format };
                    raw.Bpp = format == PixelFormat.Format8bppIndexed ? 1 : format == PixelFormat.Format24bppRgb ? 3 : 4;
                    raw.Channels = Math.Min(3, raw.Bpp);
                    raw.Data = new byte[raw.Stride * raw.H];
                    Marshal.Copy(data.Scan0, raw.Data, 0, raw.Data.Length);
                    return raw;
                }
                finally
                {
                    bmp.UnlockBits(data);
                }
            }

            public void Write(Bitmap bmp)
            {
                var data = bmp.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.WriteOnly, Format);
                Marshal.Copy(Data, 0, data.Scan0, Data.Length);
                bmp.UnlockBits(data);
            }

            public byte[] Gray()
            {
                var gray = new byte[W * H];
                for (int y = 0; y < H; y++)
                {
                    for (int x = 0; x < W; x++)
                    {
                        int i = y * Stride + x * Bpp;
                        gray[y * W + x] = Bpp == 1 ? Data[i] : (byte)((Data[i] * 114 + Data[i + 1] * 587 + Data[i + 2] * 299) / 1000);
                    }
                }
                return gray;
            }

            public void Apply(Func<int, int, byte, byte> f)
            {
                for (int y = 0; y < H; y++)
                    for (int x = 0; x < W; x++)
                        for (int c = 0; c < Channels; c++)
                        {
                            int i = y * Stride + x * Bpp + c;
                            Data[i] = f(x, y, Data[i]);
                        }
            }
        }
    }
}
