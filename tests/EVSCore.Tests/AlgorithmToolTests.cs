/*
 * Exercises the algorithm tool layer on synthetic gray images: creating the two-line distance tool
 * from the plugin catalogue, running and judging it, recording NG counts, cloning it, listing
 * edited fields, passing values through script variables, and converting points between the image
 * and a rotated coordinate system. Gray builds 8-bit images from a function of x and y, Band gives
 * a bright band from x 20 to 80, and Width places the tool's two grasp regions on the band's
 * edges. Factory starts the plugins before asking for the factory, so every test can begin from
 * it.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.ScriptLua;
using SysaLix.PluginCore.Plugin;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;
using SysaLix.Tests;

namespace SysaLix.EVSCore.Tests
{
    public class AlgorithmToolTests
    {
        /// <summary>
        /// An 8-bit gray image of the given gray levels.
        /// </summary>
        private static Bitmap Gray(int width, int height, Func<int, int, byte> gray)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            // An 8-bit indexed bitmap needs a gray palette so that index n shows as gray level n.
            bmp.SetGray8Palette();
            var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            for (int y = 0; y < height; y++)
            {
                // Each row is copied at its own Stride offset, since rows may be padded beyond
                // width bytes.
                Marshal.Copy(Enumerable.Range(0, width).Select(x => gray(x, y)).ToArray(), 0, data.Scan0 + y * data.Stride, width);
            }
            bmp.UnlockBits(data);
            return bmp;
        }

        private static IAlgorithmControllerFactory Factory()
        {
            // Plugins must be started before the factory is looked up.
            PluginStartup.EnsureStarted();
            return PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>();
        }

        /// <summary>
        /// 008's two-line distance from the catalogue: one grasp on the left edge of a bright band
        /// at x = 20, one on its right edge at x = 80, the perpendicular distance between them.
        /// </summary>
        private static IAlgorithmTool Width(IAlgorithmControllerFactory factory)
        {
            var tool = factory.GetAlgorithm("Distance4Line2LineSpecial");
            tool.InputProperties["DistanceType"].Value = 1;
            var rois = ((ICanvasToolRequired)tool).CanvasTools;
            for (int i = 0; i < 2; i++)
            {
                // The first region sits on the band's left edge at x 20, the second on its right
                // edge at x 80, both at y 40, mid height of the 80-pixel image; 16 wide, each
                // spans dark and bright on either side of its edge.
                rois[i].RoiData.Location = new PointF(i == 0 ? 20 : 80, 40);
                rois[i].RoiData.Angle = 0;
                rois[i].RoiData.Width = 16;
                rois[i].RoiData.Height = 40;
            }
            return tool;
        }

        /// <summary>
        /// Pixels with x from 20 up to 79 are 220 and the rest 20, so the edges lie 60 pixels
        /// apart.
        /// </summary>
        private static Bitmap Band() => Gray(100, 80, (x, y) => (byte)(x >= 20 && x < 80 ? 220 : 20));

        [Fact]
        public void CatalogueCreatesToolThatGraspsJudgesAndRecords()
        {
            var factory = Factory();
            Assert.Contains(factory.AlgorithmToolInfos, x => x.Code == "Distance4Line2LineSpecial" && x.Name == "两直线距离（特殊）");
            var tool = Width(factory);
            // GetAlgorithm returns a new tool on each call, so edits to one do not reach another.
            Assert.NotSame(tool, factory.GetAlgorithm("Distance4Line2LineSpecial"));
            tool.Id = "001";
            tool.LengthPerPixel = 0.5;
            tool.OutputProperties["Distance"].HighLimit = 25.0;
            tool.SetImage(Band());

            Assert.True(tool.Run().Success);
            // 60 pixels at 0.5 per pixel give 30, above the high limit 25, so the tool is NG.
            Assert.Equal(30, (double)tool.OutputProperties["Distance"].Value, 0);
            Assert.True(tool.IsNg);
            // A compensation of −6 brings 30 to 24, within the limit, and IsNg reflects it without
            // another run.
            tool.OutputProperties["Distance"].CompensationValue = -6.0;
            Assert.False(tool.IsNg);
            var firstSequence = tool.Sequence;
            AlgorithmToolRuntimeUtility.Instance.Record(tool);

            // A flat image has no edge: the run fails and counts as NG.
            tool.SetImage(Gray(100, 80, (x, y) => 128));
            Assert.False(tool.Run().Success);
            Assert.True(tool.IsNg);
            // Sequence advances with every run, a failed one included.
            Assert.True(tool.Sequence > firstSequence);
            AlgorithmToolRuntimeUtility.Instance.Record(tool);
            // Two records, one of them NG: the count for Id 001 is 1 while the tool's own
            // statistics total 2.
            Assert.Equal(1, AlgorithmToolRuntimeUtility.Instance.GetNgCount("001"));
            Assert.Equal(2, tool.YieldStatistics.Total);
        }

        /// <summary>
        /// A JSON clone of a tool, as the editor and the engine run, still gives its lengths in mm.
        /// </summary>
        [Fact]
        public void ACloneGivesLengthsInMillimetres()
        {
            // The clone runs with its own LengthPerPixel: 60 pixels × 0.1 = 6, to one decimal
            // place.
            var tool = (IAlgorithmTool)Width(Factory()).Clone();
            tool.LengthPerPixel = 0.1;
            tool.SetImage(Band());
            Assert.True(tool.Run().Success);
            Assert.Equal(6, Convert.ToDouble(tool.OutputProperties["Distance"].Value), 1);
        }

        [Fact]
        public void ChangeRecordListsEditedFields()
        {
            var before = Width(Factory());
            var after = (IAlgorithmTool)before.Clone();
            // An unchanged clone gives no record at all, null rather than an empty one.
            Assert.Null(AlgorithmToolChangeRecordHelper.GetChangeRecord(before, after));
            after.Name = "宽度";
            after.InputProperties["Roi0.Threshold"].Value = 50;
            after.OutputProperties["Distance"].HighLimit = 3.5;

            var record = AlgorithmToolChangeRecordHelper.GetChangeRecord(before, after);

            Assert.Equal("宽度", record.BasicInfos["Name"].ValueAfterChange);
            // Input keys carry the region's prefix before the property path, output limits are
            // keyed as name and limit, and values come back as strings.
            Assert.Equal("50", record.InputProperties["抓边1.Roi0.Threshold"].ValueAfterChange);
            Assert.Equal("3.5", record.OutputProperties["Distance.HighLimit"].ValueAfterChange);
        }

        [Fact]
        public void ScriptVariablesFlowBackIntoTheTool()
        {
            var tool = Width(Factory());
            tool.Id = "007";
            tool.SetImage(Band());
            tool.Run();
            // Publishes the tool's values as script variables named from T and its Id, after a run
            // so there are values to publish.
            EVSDataMgr.SetAlgorithmToolLuaVariable(tool);
            var sequence = tool.Sequence.ToString();

            Assert.True(EVSDataMgr.SetAlgorithmLuaNode("T007.Distance.Value", 12.345, sequence));
            Assert.True(EVSDataMgr.SetAlgorithmLuaNode("T007.Distance.LowerLimit", 20.0, sequence));
            // Copies the script's values back: Value 12.345 is below the new lower limit 20, so
            // the tool turns NG.
            Assert.True(EVSDataMgr.UpdateAlgorithmToolProperty(tool));
            Assert.Equal(12.345, tool.OutputProperties["Distance"].Value);
            Assert.True(tool.IsNg);
            Assert.True(EVSDataMgr.GetNodeValue(tool.Sequence, "T007.Distance.Value", 2, out var text));
            // Read back with two decimals, 12.345 shows as 12.35.
            Assert.Equal("12.35", text);
            // A variable for a tool Id that was never published is refused.
            Assert.False(EVSDataMgr.SetAlgorithmLuaNode("T999.Distance.Value", 1, sequence));
        }

        [Fact]
        public void CoordinateSystemConversionsAreInverse()
        {
            // X axis along image down-right, Y axis turned a quarter from it: a rotated system.
            var system = new CoordinateSystemInfo(new PointF(100, 50), new PointF(130, 90), new PointF(60, 80), 400);
            var point = new PointF(160, 20);

            // At 0.1 per pixel, a conversion followed by its inverse must bring the point back to
            // within two decimals.
            var inSystem = system.GetPointFromImage2CoodinateSystem(point, 0.1f);
            var back = system.GetPointFromCoodinateSystem2Image(inSystem, 0.1f);

            Assert.Equal(point.X, back.X, 2);
            Assert.Equal(point.Y, back.Y, 2);
            // The origin's X axis point lies 5 length units (50 px) along X.
            var onXAxis = system.GetPointFromImage2CoodinateSystem(new PointF(130, 90), 0.1f);
            Assert.Equal(5, onXAxis.X, 2);
            Assert.Equal(0, onXAxis.Y, 2);
        }
    }
}
