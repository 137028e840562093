using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Helper;

namespace GroupDesignerExample
{
    /// <summary>
    /// A host designing an algorithm group: each start puts the host's image in as pool picture 1;
    /// ArithmGroupBuilder.show opens the designer, and on OK the script comes back, printed and
    /// saved to the file given (which is loaded first when it exists).
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : null;
            string script = file != null && File.Exists(file) ? File.ReadAllText(file) : "";
            var picture = new Picture();
            picture.setBitmap(Gradient(64, 48));
            ArithmGroupBuilder.Instance.getArithmGroupDataPool("designer").setPicture(1, picture, "图像", "宿主程序的图像");
            if (!ArithmGroupBuilder.Instance.show("designer", ref script))
                return 1;
            Console.WriteLine(script);
            if (file != null)
                File.WriteAllText(file, script);
            return 0;
        }

        /// <summary>An 8-bit gray image, x + y at (x, y).</summary>
        static Bitmap Gradient(int width, int height)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            var palette = bmp.Palette;
            for (int i = 0; i < 256; i++)
                palette.Entries[i] = Color.FromArgb(i, i, i);
            bmp.Palette = palette;
            var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            var row = new byte[data.Stride];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                    row[x] = (byte)(x + y);
                System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
            }
            bmp.UnlockBits(data);
            return bmp;
        }
    }
}
