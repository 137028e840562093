// Stand-in for SysaLix.CameraAdjustAssistant (a vision library whose wrapper and native part are
// both missing): getClarity, the focus value of an image, as the variance of its Laplacian.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SysaLix.CameraAdjustAssistant
{
    public class Environment
    {
        public static Environment Instance { get; } = new Environment();

        /// <summary>
        /// The sharper the image, the larger the value: the variance of the Laplacian of its gray
        /// values, taken with neighbours step pixels away (8-bit gray or 24/32-bit colour).
        /// </summary>
        public float getClarity(Bitmap image, int step)
        {
            step = Math.Max(1, step);
            int width = image.Width, height = image.Height;
            if (width <= 2 * step || height <= 2 * step)
            {
                return 0;
            }
            var data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, image.PixelFormat);
            int stride = data.Stride, channels = Image.GetPixelFormatSize(image.PixelFormat) / 8;
            var raw = new byte[stride * height];
            Marshal.Copy(data.Scan0, raw, 0, raw.Length);
            image.UnlockBits(data);

            var gray = new double[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int i = y * stride + x * channels;
                    gray[y * width + x] = channels == 1 ? raw[i] : 0.114 * raw[i] + 0.587 * raw[i + 1] + 0.299 * raw[i + 2];
                }
            }

            double sum = 0, sumSquares = 0;
            int count = 0;
            for (int y = step; y < height - step; y++)
            {
                for (int x = step; x < width - step; x++)
                {
                    int i = y * width + x;
                    double laplacian = gray[i - step] + gray[i + step] + gray[i - step * width] + gray[i + step * width] - 4 * gray[i];
                    sum += laplacian;
                    sumSquares += laplacian * laplacian;
                    count++;
                }
            }
            double mean = sum / count;
            return (float)(sumSquares / count - mean * mean);
        }
    }
}
