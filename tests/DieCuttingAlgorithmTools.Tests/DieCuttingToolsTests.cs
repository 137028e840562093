/*
 * Die-cut measuring tools are created by code through the plug-in algorithm factory and run on
 * gray shapes drawn here, whose sizes are known. Their line or circle regions are placed over the
 * drawn edges, and their outputs are checked against the drawn geometry to within about a pixel.
 * Calls go in a fixed order: Create, then Line or Circle on that tool's regions, then Run, which
 * hands in the image before running. The mathematical-operation test clones its tools, binds each
 * clone to the whole list, and runs them in list order.
 */
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.PluginCore;
using SysaLix.PluginCore.Plugin;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace SysaLix.DieCuttingAlgorithmTools.Tests
{
    /// <summary>
    /// The die-cut tools (008), created by code through the algorithm controller factory after the
    /// plug-in loader has loaded the dll, measure shapes drawn here (edges anti-aliased by pixel
    /// coverage, so a drawn edge lies exactly where it is drawn).
    /// </summary>
    public class DieCuttingToolsTests
    {
        /// <summary>
        /// Built on first use, so plug-in start-up happens once for the class however many tests
        /// ask for a tool.
        /// </summary>
        private static readonly Lazy<IAlgorithmControllerFactory> _factory = new Lazy<IAlgorithmControllerFactory>(() =>
        {
            // Plug-ins are started for the two tool interfaces before the manager is asked for
            // their factory.
            Startup.Init(new[] { typeof(IAlgorithmControllerFactory), typeof(IAlgorithmController) });
            return PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>();
        });

        /// <summary>
        /// Background and shape gray levels; a half-covered pixel gets 30 + 190 * 8 / 16 = 125.
        /// </summary>
        private const byte Dark = 30, Bright = 220;

        /// <summary>
        /// 8-bit gray image; each pixel gets the part of it (4 x 4 samples) that inside() covers.
        /// </summary>
        private static Bitmap Draw(int width, int height, Func<double, double, bool> inside)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            bmp.SetGray8Palette();
            var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            var row = new byte[width];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int n = 0;
                    // Samples fall at offsets -0.375, -0.125, 0.125 and 0.375 from the pixel
                    // centre, the centres of a 4 x 4 grid over the square x ± 0.5, y ± 0.5.
                    for (int j = 0; j < 4; j++)
                        for (int i = 0; i < 4; i++)
                            if (inside(x - 0.375 + i * 0.25, y - 0.375 + j * 0.25)) n++;
                    // Integer division truncates: n = 16 gives 220, n = 0 gives 30, and n = 5
                    // gives 30 + 950 / 16 = 30 + 59 = 89.
                    row[x] = (byte)(Dark + (Bright - Dark) * n / 16);
                }
                // The row buffer is width bytes, but rows may be padded to a wider stride, so each
                // row is copied to its own offset Scan0 + y * Stride.
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, width);
            }
            bmp.UnlockBits(data);
            return bmp;
        }

        /// <summary>
        /// Points on the circle count as inside.
        /// </summary>
        private static bool InCircle(double x, double y, double cx, double cy, double r) => (x - cx) * (x - cx) + (y - cy) * (y - cy) <= r * r;

        /// <summary>
        /// Fails the test when the factory has no tool for the code; every tool starts with Id 101,
        /// which the mathematical-operation test overrides.
        /// </summary>
        private static IAlgorithmTool Create(string code)
        {
            var tool = _factory.Value.GetAlgorithm(code);
            Assert.NotNull(tool);
            tool.Id = "101";
            return tool;
        }

        private static void Line(IAlgorithmTool tool, int index, float x, float y, float angle, float width, float height)
        {
            // The type check makes a wrong index fail plainly instead of setting some other kind
            // of region.
            var roi = ((ICanvasToolRequired)tool).CanvasTools[index].RoiData;
            Assert.IsType<GraspLineRoi>(roi);
            roi.Location = new PointF(x, y);
            roi.Angle = angle;
            roi.Width = width;
            roi.Height = height;
        }

        private static void Circle(IAlgorithmTool tool, int index, float x, float y, float innerRadius, float outerRadius)
        {
            var roi = (GraspCircleRoi)((ICanvasToolRequired)tool).CanvasTools[index].RoiData;
            roi.Location = new PointF(x, y);
            roi.InnerRadius = innerRadius;
            // The outer radius is given through the region's width and height, both twice the
            // radius.
            roi.Width = roi.Height = 2 * outerRadius;
        }

        /// <summary>
        /// Outputs are read by code and converted, so any numeric type the tool stores compares as
        /// a double.
        /// </summary>
        private static double Out(IAlgorithmTool tool, string code) => Convert.ToDouble(tool.OutputProperties[code].Value);

        private static void Run(IAlgorithmTool tool, Bitmap image)
        {
            tool.SetImage(image);
            var result = tool.Run();
            Assert.True(result.Success, result.Message);
        }

        [Fact]
        public void CurveTipsGivesTheDistanceOfTwoArcTips()
        {
            // Two arcs: the top of a disk (tip y = 60) and the bottom of another (tip y = 280).
            var image = Draw(300, 320, (x, y) => InCircle(x, y, 150, 120, 60) || InCircle(x, y, 150, 230, 50));
            var tool = Create("Distance4CurveTips");
            tool.InputProperties["Roi0.ScanCount"].Value = 41;
            tool.InputProperties["Roi1.ScanCount"].Value = 41;
            // The regions sit 10 pixels inside each tip: the top of the disk of radius 60 about y
            // 120 is at 60, and the bottom of the disk of radius 50 about y 230 is at 280, which
            // gives 280 - 60 = 220.
            Line(tool, 0, 150, 70, 90, 60, 100);
            Line(tool, 1, 150, 270, 90, 60, 100);
            Run(tool, image);
            Assert.InRange(Out(tool, "Distance"), 219, 221);
            Assert.InRange(Out(tool, "Y1"), 59, 61);
            Assert.InRange(Out(tool, "Y2"), 279, 281);
        }

        [Fact]
        public void RingRadiusGivesBothRadiiAndTheThickness()
        {
            // A ring from radius 40 to 70 around (150, 150).
            var image = Draw(300, 300, (x, y) => InCircle(x, y, 150, 150, 70) && !InCircle(x, y, 150, 150, 40));
            var tool = Create("RingRadius");
            // Both regions are centred (2, -1) off the ring's centre, so the fitted centres must
            // come from the edges. The inner annulus 20..50 holds the edge at 40, the outer 55..85
            // the edge at 70, and the thickness is 70 - 40 = 30.
            Circle(tool, 0, 152, 149, 20, 50);
            Circle(tool, 1, 152, 149, 55, 85);
            Run(tool, image);
            Assert.InRange(Out(tool, "InnerRadius"), 39, 41);
            Assert.InRange(Out(tool, "OuterRadius"), 69, 71);
            Assert.InRange(Out(tool, "MinCircularRadius"), 29, 31);
            Assert.InRange(Out(tool, "MaxCircularRadius"), 29, 31);
            Assert.InRange(Out(tool, "InnerCenterX"), 149, 151);
            Assert.InRange(Out(tool, "OuterCenterY"), 149, 151);
        }

        [Fact]
        public void CircleCentersToLineGivesTheDistanceOfTheMidpoint()
        {
            // Disks of radius 30 at (80, 100) and (220, 100); a bright part below y = 250.
            var image = Draw(300, 300, (x, y) => InCircle(x, y, 80, 100, 30) || InCircle(x, y, 220, 100, 30) || y >= 250);
            var tool = Create("Distance4CircleCenters2Line");
            Circle(tool, 0, 80, 100, 10, 45);
            Circle(tool, 1, 220, 100, 10, 45);
            // The line region lies on the bright part's top edge at y 250; the midpoint of the two
            // centres, (150, 100), is 250 - 100 = 150 from it.
            Line(tool, 2, 150, 250, 90, 40, 200);
            Run(tool, image);
            Assert.InRange(Out(tool, "Radius"), 29, 31);
            Assert.InRange(Out(tool, "S_Radius"), 29, 31);
            Assert.InRange(Out(tool, "Middle_Center_X"), 149, 151);
            Assert.InRange(Out(tool, "Distance"), 149, 151);
        }

        [Fact]
        public void LineToLineGivesThePerpendicularDistance()
        {
            // A bright band from x = 100 to x = 180, its edges slightly slanted.
            var image = Draw(300, 300, (x, y) => x >= 100 + 0.05 * y && x <= 180 + 0.05 * y);
            var tool = Create("Distance4Line2LineSpecial");
            tool.InputProperties["DistanceType"].Value = 1;
            // At y 150 the band's edges are at 100 + 7.5 = 107.5 and 187.5, under the two regions.
            Line(tool, 0, 107, 150, 0, 40, 200);
            Line(tool, 1, 187, 150, 0, 40, 200);
            Run(tool, image);
            // The edges drift 0.05 in x per pixel of y, so their perpendicular gap is 80 / sqrt(1
            // + 0.05²) ≈ 79.90 rather than the horizontal 80.
            Assert.InRange(Out(tool, "Distance"), 80 / Math.Sqrt(1.0025) - 1, 80 / Math.Sqrt(1.0025) + 1);
        }

        [Fact]
        public void MathematicalOperationComputesItsScriptFromThePieceResultsOfTheToolsItNames()
        {
            // Bright bands 80 (x 40 to 120) and 40 (x 180 to 220) wide, measured by two width tools.
            var image = Draw(300, 200, (x, y) => x >= 40 && x <= 120 || x >= 180 && x <= 220);
            // The query is deferred, so its two tools are created only when the clone list is
            // built, which is the one place it is enumerated.
            var widths = new[] { (Id: "101", Left: 40f, Right: 120f), (Id: "102", Left: 180f, Right: 220f) }.Select(band =>
            {
                var tool = Create("Distance4Line2LineSpecial");
                // The ids are the ones the script names as T101 and T102.
                tool.Id = band.Id;
                Line(tool, 0, band.Left, 100, 0, 40, 150);
                Line(tool, 1, band.Right, 100, 0, 40, 150);
                return tool;
            });
            var math = Create("MathematicalOperationTool");
            math.Id = "103";
            // The script and dependencies as the mathematical-operation form saves them.
            ((IMathematicalOperationTool)math).Script = "T101.Distance.Value - T102.Distance.Value";
            // The dependencies are derived from the script, so they must be set after it.
            math.Ids4AlgorithmToolsToDependOn = ((IMathematicalOperationTool)math).GetDependAlgorithmToolIDs();
            // As the engine runs a piece: clones bound to each other, run in order.
            var clones = widths.Concat(new[] { math }).Select(x => (IAlgorithmTool)x.Clone()).ToList();
            foreach (var clone in clones)
            {
                clone.Init(clones, false);
                // Each run gets its own copy of the drawing.
                Run(clone, (Bitmap)image.Clone());
            }
            // clones[2] is the math clone: 80 - 40 = 40.
            Assert.InRange(Out(clones[2], "Result"), 39, 41);
        }

        [Fact]
        public void BubbleDetectionKeepsOnlyTheAreaWithADarkCore()
        {
            // A bubble (bright disk of radius 12 with a dark core) and a plain bright disk.
            var image = Draw(300, 200, (x, y) => (InCircle(x, y, 80, 80, 12) && !InCircle(x, y, 80, 80, 4)) || InCircle(x, y, 200, 80, 12));
            var tool = Create("BubbleDetection");
            var roi = ((ICanvasToolRequired)tool).CanvasTools[0].RoiData;
            // Centred on the 300 x 200 image and 280 x 180 in size, the region holds both disks.
            roi.Location = new PointF(150, 100);
            roi.Width = 280;
            roi.Height = 180;
            Run(tool, image);
            Assert.Equal(1, Convert.ToInt32(tool.OutputProperties["Count"].Value));
            Assert.InRange(Out(tool, "BiggestAreaWidth"), 23, 25);
            Assert.InRange(Out(tool, "BiggestAreaHeight"), 23, 25);
        }

        /// <summary>
        /// A 60 x 100 piece with a notch in one corner, turned by angle degrees about (cx, cy).
        /// </summary>
        private static Bitmap Piece(int width, int height, double cx, double cy, double angle) => Draw(width, height, (x, y) =>
        {
            // u and v are the point's coordinates in the piece's frame, turned back by the angle
            // about (cx, cy). The piece is |u| < 30, |v| < 50, less the corner u < -10, v < -30,
            // and that notch breaks the rectangle's symmetry.
            double a = angle * Math.PI / 180, u = (x - cx) * Math.Cos(a) + (y - cy) * Math.Sin(a), v = -(x - cx) * Math.Sin(a) + (y - cy) * Math.Cos(a);
            return Math.Abs(u) < 30 && Math.Abs(v) < 50 && !(u < -10 && v < -30);
        });

        [Theory]
        [InlineData("PositionCorrectionByAllAngleTemplateMatch")]
        [InlineData("PositionCorrectionByEdgeAndAngle")]
        public void PositionCorrectionFindsTheShiftAndTurnOfThePiece(string code)
        {
            var tool = Create(code);
            // The reference piece spans x 30..90 and y 30..130, with its notch at x < 50, y < 50.
            // The region at (78, 25) crosses the top edge y 30 right of the notch, and the one at
            // (95, 80) crosses the right edge x 90.
            if (code == "PositionCorrectionByEdgeAndAngle")
            {
                // The piece's top edge (scanned downwards) and its right edge (scanned leftwards).
                Line(tool, 0, 78, 25, 90, 30, 20);
                Line(tool, 1, 95, 80, 180, 30, 60);
            }
            tool.DetectionReferenceImage = new ReferenceImage(0, 0, 1, Piece(120, 160, 60, 80, 0));
            // The template is loaded from the reference image set just above, so the two steps
            // must come in this order.
            Assert.True(((ITemplateAlgorithmTool)tool).LoadTemplate().Success);
            // Shifted by (6, -4) and turned 4 degrees about its own centre.
            Run(tool, Piece(120, 160, 66, 76, 4));
            var info = ((AbstractPositionCorrectionAlgorithmTool)tool).PositionCorrectionInfo;
            Assert.InRange(info.Angle, 3.5, 4.5);
            // The reference piece's centre maps to the turned piece's centre.
            float x = 60, y = 80;
            // Turning about the centre leaves the centre in place, so the matrix must carry (60,
            // 80) to (66, 76).
            EVSArithmCaller.PositionCorrection.transform(info.TransformMatrix, ref x, ref y);
            Assert.InRange(x, 65, 67);
            Assert.InRange(y, 75, 77);
        }
    }
}
