// Stand-in for StitchCaller.StitchArithm, the managed wrapper (missing) over the native image
// stitching library (missing too): the members 005's FrmVirtualCalibration and 018's
// VirtualCamera/StitchHelper call. A calibration string is read as
// "mm per pixel;origin x mm;origin y mm[;...]" (as the Rectify stand-in reads it): a
// distortion-free camera whose pixel (x, y) lies at (origin x + x * mm per pixel,
// origin y + y * mm per pixel) on the machine. Stitching places each sub-camera's image on the
// global canvas by that calibration. Finding the calibration board in an image is work no served
// package does, so getCalibrationString always reports that it found no board.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;

namespace StitchCaller
{
    public class StitchArithm
    {
        public static StitchArithm Instance { get; } = new StitchArithm();

        /// <summary>
        /// The last failure.
        /// </summary>
        public string LastError { get; set; }

        /// <summary>
        /// Calibration string of a board image; the stand-in cannot find the board, so it always
        /// fails (false, LastError says why). Mode: the caller passes 0.
        /// </summary>
        public bool getCalibrationString(Bitmap board, out string calibrationString, int mode)
        {
            calibrationString = null;
            LastError = "stitch calibration board detection is not available in this stand-in; no calibration found";
            return false;
        }

        /// <summary>
        /// Millimetres per pixel of a calibration string.
        /// </summary>
        public bool getResolution(string calibrationString, out double phyPerPix)
        {
            phyPerPix = 0;
            if (!TryParse(calibrationString, out var c)) return false;
            phyPerPix = c[0];
            return true;
        }

        /// <summary>
        /// Turns the pixel (x, y) of the calibrated camera into machine millimetres, in place.
        /// </summary>
        public bool Pix2Physical(string calibrationString, ref double x, ref double y)
        {
            if (!TryParse(calibrationString, out var c)) return false;
            x = c[1] + x * c[0];
            y = c[2] + y * c[0];
            return true;
        }

        /// <summary>
        /// Makes a new 8-bit canvas ready for stitching: all black, gray palette.
        /// </summary>
        public bool preprocessForStitch(Bitmap globalGray)
        {
            if (globalGray.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "the stitch canvas must be 8-bit";
                return false;
            }
            var palette = globalGray.Palette;
            for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
            globalGray.Palette = palette;
            var data = globalGray.LockBits(new Rectangle(0, 0, globalGray.Width, globalGray.Height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            Marshal.Copy(new byte[Math.Abs(data.Stride) * data.Height], 0, data.Scan0, Math.Abs(data.Stride) * data.Height);
            globalGray.UnlockBits(data);
            return true;
        }

        /// <summary>
        /// Draws one sub-camera image into the locked 8-bit canvas (scan0, width, stride, height),
        /// whose pixel (u, v) lies at (startX + u * phyPerPix, startY + v * phyPerPix) mm. overwrite:
        /// the image replaces what the canvas holds, else it fills only still-black pixels.
        /// interpolation: 0 nearest pixel, otherwise bilinear. Several images may be drawn into the
        /// same canvas at once.
        /// </summary>
        public bool stitchGray2GlobalGray(IntPtr scan0, int width, int stride, int height, double startX, double startY, double phyPerPix,
            bool overwrite, Bitmap image, string calibrationString, int interpolation = 0)
        {
            if (image == null || phyPerPix <= 0 || !TryParse(calibrationString, out var c) || c[0] <= 0)
            {
                LastError = "no image, no pixel size or an unreadable calibration string";
                return false;
            }
            int w = image.Width, h = image.Height;
            byte[] gray = ReadGray(image);
            // canvas pixels covered by the image
            int u0 = Math.Max(0, (int)Math.Floor((c[1] - startX) / phyPerPix)), v0 = Math.Max(0, (int)Math.Floor((c[2] - startY) / phyPerPix));
            int u1 = Math.Min(width - 1, (int)Math.Ceiling((c[1] + w * c[0] - startX) / phyPerPix));
            int v1 = Math.Min(height - 1, (int)Math.Ceiling((c[2] + h * c[0] - startY) / phyPerPix));
            if (u1 < u0 || v1 < v0) return true;
            var row = new byte[u1 - u0 + 1];
            for (int v = v0; v <= v1; v++)
            {
                IntPtr line = scan0 + v * stride + u0;
                Marshal.Copy(line, row, 0, row.Length);
                double sy = (startY + v * phyPerPix - c[2]) / c[0];
                for (int u = u0; u <= u1; u++)
                {
                    double sx = (startX + u * phyPerPix - c[1]) / c[0];
                    if (sx < -0.5 || sy < -0.5 || sx >= w - 0.5 || sy >= h - 0.5) continue;
                    if (!overwrite && row[u - u0] != 0) continue;
                    row[u - u0] = interpolation == 0 ? gray[(int)Math.Round(sy) * w + (int)Math.Round(sx)] : Bilinear(gray, w, h, sx, sy);
                }
                Marshal.Copy(row, 0, line, row.Length);
            }
            return true;
        }

        private static bool TryParse(string calibrationString, out double[] values)
        {
            values = null;
            var parts = calibrationString?.Split(';');
            if (parts == null || parts.Length < 3) return false;
            values = new double[3];
            for (int i = 0; i < 3; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])) return false;
            }
            return true;
        }

        private static byte Bilinear(byte[] gray, int w, int h, double x, double y)
        {
            x = Math.Max(0, Math.Min(w - 1, x));
            y = Math.Max(0, Math.Min(h - 1, y));
            int x0 = (int)x, y0 = (int)y, x1 = Math.Min(w - 1, x0 + 1), y1 = Math.Min(h - 1, y0 + 1);
            double fx = x - x0, fy = y - y0;
            double v = (gray[y0 * w + x0] * (1 - fx) + gray[y0 * w + x1] * fx) * (1 - fy) + (gray[y1 * w + x0] * (1 - fx) + gray[y1 * w + x1] * fx) * fy;
            return (byte)Math.Round(v);
        }

        /// <summary>
        /// Gray levels of an 8-bit (as they are) or colour image.
        /// </summary>
        private static byte[] ReadGray(Bitmap image)
        {
            var format = image.PixelFormat == PixelFormat.Format8bppIndexed ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
            int w = image.Width, h = image.Height;
            var gray = new byte[w * h];
            lock (image)
            {
                var data = image.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, format);
                var row = new byte[Math.Abs(data.Stride)];
                for (int y = 0; y < h; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    for (int x = 0; x < w; x++)
                    {
                        gray[y * w + x] = format == PixelFormat.Format8bppIndexed ? row[x]
                            : (byte)((row[x * 3] * 114 + row[x * 3 + 1] * 587 + row[x * 3 + 2] * 299) / 1000);
                    }
                }
                image.UnlockBits(data);
            }
            return gray;
        }
    }
}
