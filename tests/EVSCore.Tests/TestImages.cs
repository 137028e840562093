using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SysaLix.EVSCore.Tests
{
    /// <summary>
    /// Temp folders with small gray images drawn here, one gray level per file.
    /// </summary>
    internal sealed class TempImageFolder : IDisposable
    {
        public TempImageFolder()
        {
            Dir = Path.Combine(Path.GetTempPath(), "evscore-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
        }

        public string Dir { get; }

        /// <summary>
        /// Writes a width × height PNG whose every pixel has the gray level.
        /// </summary>
        public string Draw(string fileName, int gray, int width = 8, int height = 6)
        {
            string file = Path.Combine(Dir, fileName);
            using (var bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(gray, gray, gray));
                }
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }

        public static int GrayOf(Bitmap bmp)
        {
            return bmp.GetPixel(bmp.Width / 2, bmp.Height / 2).R;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
