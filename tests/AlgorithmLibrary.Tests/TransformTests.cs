using System;
using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Transform operations by name through the Executor on the Transform.dll stand-in.
    /// </summary>
    public class TransformTests
    {
        [Fact]
        public void AnnulusUnwrapsIntoAStraightBand()
        {
            // A bright ring between radii 50 and 60 about (100, 90), cut by a dark spoke at 90..100
            // degrees (+x towards +y), unwrapped from radius 40 (top row) to 70 over 31 rows.
            Picture ring = Pic(Images.Gray(200, 180, (x, y) =>
            {
                double r = Math.Sqrt((x - 100) * (x - 100) + (y - 90) * (y - 90)), a = Math.Atan2(y - 90, x - 100) * 180 / Math.PI;
                return r >= 50 && r < 60 && !(a >= 90 && a < 100) ? 200 : 30;
            }));
            var rg = new Ring { center = new PointLF { x = 100, y = 90 }, start_radius = 70, end_radius = 40 };
            object[] args = { ring, null, new INT(361), new INT(31), rg, new FLOAT(0), new FLOAT(360), new BOOL(false), new BOOL(true) };
            Run("SectorSpread", args);
            byte[,] strip = Images.Pixels(((Picture)args[1]).getBitmap());
            Assert.Equal(361, strip.GetLength(1));
            for (int u = 0; u < 361; u++)
                for (int v = 0; v < 31; v++)
                {
                    if (v >= 11 && v <= 18 && (u < 87 || u > 103))
                        Assert.True(strip[v, u] > 150, u + "," + v);
                    if (v <= 8 || v >= 22 || (u >= 92 && u <= 98))
                        Assert.True(strip[v, u] < 80, u + "," + v);
                }
            // Row v is radius 40 + v: 50 is in the band, 60 not; flipped, row v is radius 70 - v.
            Assert.Equal(new byte[] { 200, 30 }, new[] { strip[10, 0], strip[20, 0] });
            args[7] = new BOOL(true);
            Run("SectorSpread", args);
            strip = Images.Pixels(((Picture)args[1]).getBitmap());
            Assert.Equal(new byte[] { 30, 200 }, new[] { strip[10, 0], strip[20, 0] });
        }

        [Fact]
        public void ScrollWrapsPixelsAround()
        {
            Picture p = Pic(Images.Gray(8, 4, (x, y) => x * 10 + y));
            Run("scrollWithRotation", p, new INT(3), new BOOL(false), new BOOL(true));
            Run("scrollWithRotation", p, new INT(-1), new BOOL(true), new BOOL(true));
            byte[,] px = Images.Pixels(p.getBitmap());
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 8; x++)
                    Assert.Equal((x + 5) % 8 * 10 + (y + 1) % 4, px[y, x]);

            Picture colour = Pic(new Bitmap(8, 4, PixelFormat.Format24bppRgb));
            object[] bad = { colour, new INT(3), new BOOL(false), new BOOL(true) };
            Assert.Equal(-3, SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Transform", "scrollWithRotation", bad).Code);
        }

        static Picture Pic(Bitmap bmp)
        {
            var p = new Picture();
            p.setBitmap(bmp);
            return p;
        }

        static void Run(string method, params object[] args)
        {
            ReturnMessage rm = SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Transform", method, args);
            Assert.True(rm.Success, method + ": " + rm.Message);
        }
    }
}
