using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's CharactorMatch operations by name through the Executor on the CharactorMatch.dll
    /// stand-in: characters drawn with a font, loaded as templates and found in a line of text.
    /// </summary>
    public class CharactorMatchTests
    {
        [Fact]
        public void DrawnCharactersAreMatchedToTheirTemplates()
        {
            var ids = new int[3];
            for (int i = 0; i < 3; i++)
            {
                object[] load = Run("loadTemplate", new INT(-1), Text(40, 48, ("HOK"[i].ToString(), 0, 0, 0)), null, new INT(40), T, T);
                ids[i] = ((INT)load[0]).v;
            }
            Assert.Equal(3, ids.Distinct().Count());

            // "K O H" in 40 x 48 boxes at x = 10, 70, 130: the centres (template pixel (20, 24))
            // at x = 30, 90, 150 and y = 34.
            Picture line = Text(180, 68, ("K", 10, 10, 0), ("O", 70, 10, 0), ("H", 130, 10, 0));
            object[] all = Run("matchMultiTemplate", new INTs(ids), line, null, new INT(40), new FLOAT(0.95f), new FLOAT(0.6f), null, null, null, null, T, T);
            var pos = (PointLF[])all[6];
            var which = (INT[])all[9];
            Assert.Equal(3, pos.Length);
            var read = Enumerable.Range(0, 3).OrderBy(i => pos[i].x).Select(i => "HOK"[System.Array.IndexOf(ids, which[i].v)]);
            Assert.Equal("KOH", string.Concat(read));
            Assert.All(pos, p => Assert.InRange(p.y, 32, 35));
            Assert.Contains(pos, p => p.x > 28 && p.x < 31);
        }

        [Fact]
        public void ColourTemplateIsRefused()
        {
            var colour = new Picture();
            colour.setBitmap(new Bitmap(40, 48, PixelFormat.Format24bppRgb));
            object[] args = { new INT(-1), colour, null, new INT(40), T, T };
            Assert.Equal(-3, SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("CharactorMatch", "loadTemplate", args).Code);
        }

        static readonly BOOL T = new BOOL(true);

        // Black characters on white, each centred in a 40 x 48 box at (x, y), turned by angle degrees
        // (+x towards +y) about the box's centre.
        static Picture Text(int width, int height, params (string s, float x, float y, float angle)[] chars)
        {
            using (var bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 32, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.Clear(Color.White);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                foreach (var c in chars)
                {
                    g.Transform = new Matrix();
                    g.TranslateTransform(c.x + 20, c.y + 24);
                    g.RotateTransform(c.angle);
                    g.DrawString(c.s, font, Brushes.Black, new RectangleF(-20, -24, 40, 48), format);
                }
                var p = new Picture();
                p.setBitmap(Images.Gray(width, height, (x, y) => bmp.GetPixel(x, y).R));
                return p;
            }
        }

        static object[] Run(string method, params object[] args)
        {
            ReturnMessage rm = SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("CharactorMatch", method, args);
            Assert.True(rm.Success, method + ": " + rm.Message);
            return args;
        }
    }
}
