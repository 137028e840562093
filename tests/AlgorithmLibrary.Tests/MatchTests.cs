using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's Match operations by name through the Executor on the Match.dll stand-in: a drawn mark
    /// found at its offsets and at its turn, and the similarity of equal and different pictures.
    /// </summary>
    public class MatchTests
    {
        [Fact]
        public void MarkIsFoundAtItsOffsetsAndAtItsSmallAngle()
        {
            Picture tmpl = Pic(Images.Gray(48, 48, (x, y) => Mark(x, y)));
            Picture two = Pic(Images.Gray(200, 140, (x, y) => Mark(x - 20, y - 30) + Mark(x - 120, y - 70) - 90));
            object[] one = Run("findMark", two, tmpl, new INT(3), new INT(1), F, F, F, null, null, T, T);
            var c = (PointLF)one[7];
            Assert.True((c.x == 44 && c.y == 54) || (c.x == 144 && c.y == 94), c.x + "," + c.y);
            Assert.True(((FLOAT)one[8]).v > 0.95f);

            object[] multi = Run("findMultiMark", two, tmpl, new INT(3), new INT(1), new FLOAT(0.8f), F, F, F, null, null, T, T);
            var found = ((PointLF[])multi[8]).Select(p => p.x + "," + p.y).OrderBy(s => s);
            Assert.Equal(new[] { "144,94", "44,54" }, found);

            // The mark turned 6 degrees (+x towards +y) about (83, 77).
            double a = 6 * Math.PI / 180;
            Picture turned = Pic(Images.Gray(160, 160, (x, y) => Mark(23.5 + (x - 83) * Math.Cos(a) + (y - 77) * Math.Sin(a), 23.5 - (x - 83) * Math.Sin(a) + (y - 77) * Math.Cos(a))));
            object[] small = Run("findMarkWithSmallAngle", turned, tmpl, new INT(2), new INT(1), F, F, F, null, null, null, T, T);
            var at = (PointLF)small[7];
            Assert.InRange(at.x, 82, 84);
            Assert.InRange(at.y, 76, 78);
            Assert.InRange(((FLOAT)small[8]).v, 5.5f, 6.5f);
        }

        [Fact]
        public void SimilarityOfEqualAndDifferentPictures()
        {
            Picture p = Pic(Images.Gray(64, 48, Texture));
            Picture inverse = Pic(Images.Gray(64, 48, (x, y) => 255 - Texture(x, y)));
            Picture blot = Pic(Images.Gray(64, 48, (x, y) => x >= 40 && x < 46 && y >= 20 && y < 26 ? 255 : Texture(x, y)));
            PointLF origin = new PointLF();
            Func<Picture, bool, float> similarity = (q, inv) =>
                ((FLOAT)Run("getSimilarityOfROI", p, null, origin, q, null, origin, new INT(64), new INT(48), new INT(1), T, new BOOL(inv), null, T, T, T, T)[11]).v;
            Assert.Equal(1f, similarity(p, false), 3);
            Assert.Equal(0f, similarity(inverse, false), 3);
            Assert.Equal(1f, similarity(inverse, true), 3);

            Func<Picture, INTs> hash = q => (INTs)Run("getPicturePHA", q, null, null, T, T)[2];
            Assert.Equal(64, hash(p).v.Length);
            Assert.Equal(1f, ((FLOAT)Run("comparePHA", hash(p), hash(p), null)[2]).v);
            Assert.True(((FLOAT)Run("comparePHA", hash(p), hash(inverse), null)[2]).v < 0.2f);

            Func<Picture, PointLF[]> flaws = q => (PointLF[])Run("comparePictureDetail", q, p, null, new FLOAT(0.9f), new INT(20), new INT(4), new INT(1), T, null, null, T, T, T)[8];
            Assert.Empty(flaws(p));
            PointLF[] at = flaws(blot);
            Assert.NotEmpty(at);
            Assert.All(at, f => Assert.True(f.x > 34 && f.x < 52 && f.y > 14 && f.y < 32, f.x + "," + f.y));
        }

        [Fact]
        public void ColourPictureIsRefused()
        {
            Picture colour = Pic(new Bitmap(60, 60, PixelFormat.Format24bppRgb));
            Picture tmpl = Pic(Images.Gray(10, 10, (x, y) => x * 20));
            object[] args = { colour, tmpl, new INT(1), new INT(0), F, F, F, null, null, T, T };
            Assert.Equal(-3, SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Match", "findMark", args).Code);
        }

        static readonly BOOL T = new BOOL(true), F = new BOOL(false);

        // A bar-and-leg shape with a disc, 48 x 48, on a background of 90.
        static int Mark(double u, double v)
        {
            if (u < 0 || v < 0 || u >= 48 || v >= 48)
                return 90;
            if ((u >= 6 && u < 42 && v >= 6 && v < 18) || (u >= 6 && u < 16 && v >= 6 && v < 42))
                return 220;
            return (u - 32) * (u - 32) + (v - 32) * (v - 32) < 49 ? 150 : 40;
        }

        static int Texture(int x, int y)
        {
            return (x * 37 + y * 91 + x * y * 13) % 200;
        }

        static Picture Pic(Bitmap bmp)
        {
            var p = new Picture();
            p.setBitmap(bmp);
            return p;
        }

        static object[] Run(string method, params object[] args)
        {
            ReturnMessage rm = SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Match", method, args);
            Assert.True(rm.Success, method + ": " + rm.Message);
            return args;
        }
    }
}
