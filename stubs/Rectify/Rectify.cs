// Stand-in for Rectify.dll, the QR-dot board calibration library: the members 004's TestForm and
// 005's calibration call. Finding the dots of a QR-dot board is work no served package does, so
// getCalibrationStringOfQRDot always reports that it found no board. A calibration string (from
// the settings) is read as "mm per pixel;origin x mm;origin y mm[;...]": a distortion-free camera
// whose pixel (x, y) lies at (origin x + x * mm per pixel, origin y + y * mm per pixel) on the
// board, and rectifying only rescales and shifts the image accordingly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Rectify
{
    public class Rectify
    {
        private static readonly Dictionary<int, Rectify> s_Instances = new Dictionary<int, Rectify>();

        private double[] m_Calibration;
        private Size m_DstSize;
        private PointF m_Offset;
        private double m_PixelLength;

        /// <summary>
        /// The last failure of any instance.
        /// </summary>
        public static string LastError { get; set; } = "";

        /// <summary>
        /// One instance per camera index.
        /// </summary>
        public static Rectify getInstance(int Index)
        {
            lock (s_Instances)
            {
                if (!s_Instances.TryGetValue(Index, out var instance))
                {
                    instance = new Rectify();
                    s_Instances[Index] = instance;
                }
                return instance;
            }
        }

        /// <summary>
        /// Calibration string of a QR-dot board image; the stand-in cannot find the board's dots,
        /// so it always fails (false, LastError says why). Mode: both callers pass 0.
        /// </summary>
        public static bool getCalibrationStringOfQRDot(Bitmap Board, out string CalibrationString, int Mode)
        {
            CalibrationString = null;
            LastError = "QR-dot board detection is not available in this stand-in; no calibration found";
            return false;
        }

        /// <summary>
        /// Millimetres per pixel of a calibration string; 0 (and LastError) if it cannot be read.
        /// </summary>
        public static double getResolution(string CalibrationString)
        {
            var calibration = Parse(CalibrationString);
            return calibration == null ? 0 : calibration[0];
        }

        /// <summary>
        /// Prepares rectify: the output (DstSize) has PixelLength mm per pixel and its pixel (0, 0)
        /// lies at Offset (mm) on the board. SrcSize and Reserved are not needed by this model.
        /// </summary>
        public bool buildEnvForRectifyWithQRDotBoardFast(string CalibrationString, Size SrcSize, Size DstSize,
            PointF Offset, bool Reserved, double PixelLength)
        {
            var calibration = Parse(CalibrationString);
            if (calibration == null)
            {
                return false;
            }
            if (DstSize.Width <= 0 || DstSize.Height <= 0 || PixelLength <= 0)
            {
                LastError = "Output size and pixel length must be positive";
                return false;
            }
            m_Calibration = calibration;
            m_DstSize = DstSize;
            m_Offset = Offset;
            m_PixelLength = PixelLength;
            return true;
        }

        /// <summary>
        /// The rectified copy of an 8-bit image (outside the source 0); false before
        /// buildEnvForRectifyWithQRDotBoardFast or for other formats.
        /// </summary>
        public bool RectifyWithQRDotBoardFast(Bitmap Src, out Bitmap Dst)
        {
            Dst = null;
            if (!CanRectify(Src))
            {
                return false;
            }
            var source = Read(Src);
            Dst = new Bitmap(m_DstSize.Width, m_DstSize.Height, PixelFormat.Format8bppIndexed);
            var palette = Dst.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            Dst.Palette = palette;
            Write(Dst, Map(source, Src.Width, Src.Height, m_DstSize));
            return true;
        }

        /// <summary>
        /// Rectifies an 8-bit image in place; its size must be the output size. Reserved: the
        /// caller passes false.
        /// </summary>
        public bool doRectify(Bitmap Bmp, bool Reserved)
        {
            if (!CanRectify(Bmp))
            {
                return false;
            }
            if (Bmp.Size != m_DstSize)
            {
                LastError = "Image size differs from the rectified size";
                return false;
            }
            Write(Bmp, Map(Read(Bmp), Bmp.Width, Bmp.Height, m_DstSize));
            return true;
        }

        private bool CanRectify(Bitmap Bmp)
        {
            if (m_Calibration == null)
            {
                LastError = "Rectify is not prepared (buildEnvForRectifyWithQRDotBoardFast)";
                return false;
            }
            if (Bmp == null || Bmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                LastError = "Image is not 8-bit gray";
                return false;
            }
            return true;
        }

        // Output pixel (u, v) lies at Offset + (u, v) * PixelLength mm, which is camera pixel
        // ((mm - origin) / mm per pixel); nearest pixel, 0 outside.
        private byte[] Map(byte[] src, int width, int height, Size dstSize)
        {
            var dst = new byte[dstSize.Width * dstSize.Height];
            for (int v = 0; v < dstSize.Height; v++)
            {
                int y = (int)Math.Round((m_Offset.Y + v * m_PixelLength - m_Calibration[2]) / m_Calibration[0]);
                for (int u = 0; u < dstSize.Width; u++)
                {
                    int x = (int)Math.Round((m_Offset.X + u * m_PixelLength - m_Calibration[1]) / m_Calibration[0]);
                    if (x >= 0 && x < width && y >= 0 && y < height)
                    {
                        dst[v * dstSize.Width + u] = src[y * width + x];
                    }
                }
            }
            return dst;
        }

        private static byte[] Read(Bitmap Bmp)
        {
            var data = Bmp.LockBits(new Rectangle(0, 0, Bmp.Width, Bmp.Height), ImageLockMode.ReadOnly, Bmp.PixelFormat);
            var pixels = new byte[Bmp.Width * Bmp.Height];
            for (int y = 0; y < Bmp.Height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * Bmp.Width, Bmp.Width);
            }
            Bmp.UnlockBits(data);
            return pixels;
        }

        private static void Write(Bitmap Bmp, byte[] pixels)
        {
            var data = Bmp.LockBits(new Rectangle(0, 0, Bmp.Width, Bmp.Height), ImageLockMode.WriteOnly, Bmp.PixelFormat);
            for (int y = 0; y < Bmp.Height; y++)
            {
                Marshal.Copy(pixels, y * Bmp.Width, data.Scan0 + y * data.Stride, Bmp.Width);
            }
            Bmp.UnlockBits(data);
        }

        /// <summary>
        /// mm per pixel, origin x, origin y of a calibration string, or null (and LastError).
        /// </summary>
        internal static double[] Parse(string CalibrationString)
        {
            var fields = (CalibrationString ?? "").Split(';');
            var values = new double[3];
            for (int i = 0; i < 3; i++)
            {
                if (i >= fields.Length || !double.TryParse(fields[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                {
                    LastError = "Calibration string is not \"mm per pixel;origin x;origin y\"";
                    return null;
                }
            }
            if (values[0] <= 0)
            {
                LastError = "Calibration string has no positive resolution";
                return null;
            }
            return values;
        }
    }

    public static class DotRectifyArithm
    {
        /// <summary>
        /// Camera pixel (X, Y) to pixels of Resolution mm on the board; left as it is if the
        /// calibration string cannot be read.
        /// </summary>
        public static void Pix2GlobalPixSpace(string CalibrationString, double Resolution, ref double X, ref double Y)
        {
            var calibration = Rectify.Parse(CalibrationString);
            if (calibration == null || Resolution <= 0)
            {
                return;
            }
            X = (calibration[1] + X * calibration[0]) / Resolution;
            Y = (calibration[2] + Y * calibration[0]) / Resolution;
        }
    }
}
