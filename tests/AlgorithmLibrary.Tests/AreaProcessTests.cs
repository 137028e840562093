/*
 * Runs AreaProcess methods by name on gray images that the test draws itself. The shapes are drawn
 * into the picture and their areas read back, and a colour picture is refused. Out values come
 * back through slots of the args array.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib.DataType;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// 001's AreaProcess (AreaProcess.dll stand-in) run by name through the Executor on drawn flag
    /// images: drawing and listing areas.
    /// </summary>
    public class AreaProcessTests
    {
        /// <summary>
        /// params passes the caller's own array unchanged, so whatever the method writes back into
        /// args reaches the caller.
        /// </summary>
        internal static ReturnMessage Run(string cls, string method, params object[] args)
        {
            return AlgorithmLib.Executor.Executor.Instance.ExecuteMethod(cls, method, args);
        }

        internal static Picture Pic(Bitmap bmp)
        {
            var p = new Picture();
            p.setBitmap(bmp);
            return p;
        }

        [Fact]
        public void DrawnBlobsAreListedWithTheirAreasAndBoxesLargestFirst()
        {
            // A black 60 × 40 picture onto which white shapes are drawn.
            Picture flag = Pic(Images.Gray(60, 40, (x, y) => 0));
            var rect = new Rect { x = 5, y = 5, width = 10, height = 6 };
            var circle = new Circle { center = new PointLF { x = 40, y = 20 }, radius = 8 };
            Assert.True(Run("AreaProcess", "drawRect", flag, new[] { rect }, new INT(255), new BOOL(true)).Success);
            Assert.True(Run("AreaProcess", "drawCircle", flag, new[] { circle }, new INT(255), new BOOL(true)).Success);

            // Slots 1, 7 and 8 start as null; after the call, slot 7 holds the boxes and slot 8
            // the sizes.
            object[] args = { flag, null, new INT(1), new INT(0), new INT(255), new INT(1), new INT(10), null, null, new BOOL(true), new BOOL(true) };
            Assert.True(Run("AreaProcess", "getAreas", args).Success);
            var boxes = (Rect[])args[7];
            int[] sizes = ((INTs)args[8]).v;
            Assert.Equal(2, boxes.Length);
            // The circle, area π · 8² ≈ 201, comes before the rectangle's 60; the ±8 allows for
            // edge pixels.
            Assert.InRange(sizes[0], Math.PI * 64 - 8, Math.PI * 64 + 8);
            // 32 = 40 − 8 and 12 = 20 − 8; 17 = 2 · 8 + 1 pixels across.
            Assert.Equal(new double[] { 32, 12, 17, 17 }, new[] { boxes[0].x, boxes[0].y, boxes[0].width, boxes[0].height });
            Assert.Equal(60, sizes[1]);
            Assert.Equal(new double[] { 5, 5, 10, 6 }, new[] { boxes[1].x, boxes[1].y, boxes[1].width, boxes[1].height });
        }

        [Fact]
        public void AColourPictureIsRefusedAndNoAreasComeBack()
        {
            Picture colour = Pic(new Bitmap(8, 8, PixelFormat.Format24bppRgb));
            object[] args = { colour, null, new INT(1), new INT(0), new INT(255), new INT(0), new INT(10), null, null, new BOOL(true), new BOOL(true) };
            ReturnMessage rm = Run("AreaProcess", "getAreas", args);
            // A 24-bit colour picture yields Code -3, and slot 7 still receives an empty array.
            Assert.Equal(-3, rm.Code);
            Assert.Empty((Rect[])args[7]);
        }
    }
}
