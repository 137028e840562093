using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.EVSCore.Preprocessor;
using SysaLix.EVSCore.ScriptLua;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;
using SysaLix.Tests;

[assembly: PluginLib("EVSCore.Tests")]
[assembly: AssemblyJsonSerialize("EVSCore.Tests")]

namespace SysaLix.EVSCore.Tests
{
    /// <summary>
    /// A plug-in's tools, as a plug-in dll brings them: a controller that scans this assembly.
    /// </summary>
    public class TestToolsController : AlgorithmController
    {
    }

    /// <summary>
    /// Finds one edge with the first grasp ROI and reports its X as a physical length.
    /// </summary>
    [JsonSerializeFlag("6a0d7c55-3f1b-4b8e-9d2a-1c4e5f6a7b80")]
    [AlgorithmTool("Test", "EdgePosition", "边缘位置")]
    public class EdgePosition : AbstractAlgorithmCanvasTool
    {
        public override InputProperty[] GetInputProperties() => GetSmartRoiProperties<GraspLineRoi>(0);

        public override OutputProperty[] GetOutputProperties() => new OutputProperty[]
        {
            new PhysicalLengthUnitOutputProperty { Code = "X", Name = "X", ValueType = PropertyValueType.Double, IsJudgeCondition = true }
        };

        public override List<CanvasToolInfo> CanvasTools { get; set; }

        protected override OperationResult DoRun(bool editMode = false)
        {
            var line = GraspLine(Image, 0);
            if (!line.Success) return line;
            OutputProperties["X"].Value = (line.Data.Line[0].X + line.Data.Line[1].X) / 2;
            return new OperationResult(true);
        }
    }

    /// <summary>
    /// Inverts the gray levels it is given.
    /// </summary>
    [JsonSerializeFlag("8b2e4f61-0c9d-4a7b-b3e5-2d6f7a8c9e01")]
    [Preprocessor("Test", "Invert", "反相")]
    public class InvertPreprocessor : AbstractPreprocessor
    {
        public override InputProperty[] GetInputProperties() => new InputProperty[0];

        public override OperationResult<Bitmap> Run(Bitmap image, DetectionRegion detectionRegion = null)
        {
            var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, image.PixelFormat);
            for (int i = 0; i < data.Stride * image.Height; i++)
            {
                Marshal.WriteByte(data.Scan0, i, (byte)(255 - Marshal.ReadByte(data.Scan0, i)));
            }
            image.UnlockBits(data);
            return new OperationResult<Bitmap> { Success = true, Data = image };
        }
    }

    public class AlgorithmToolTests
    {
        /// <summary>
        /// An 8-bit gray image: dark left of x = edgeX, bright from there on.
        /// </summary>
        private static Bitmap Gray(int width, int height, Func<int, int, byte> gray)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            bmp.SetGray8Palette();
            var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(Enumerable.Range(0, width).Select(x => gray(x, y)).ToArray(), 0, data.Scan0 + y * data.Stride, width);
            }
            bmp.UnlockBits(data);
            return bmp;
        }

        private static byte At(Bitmap bmp, int x, int y)
        {
            var data = bmp.LockBits(new Rectangle(x, y, 1, 1), ImageLockMode.ReadOnly, bmp.PixelFormat);
            var value = Marshal.ReadByte(data.Scan0);
            bmp.UnlockBits(data);
            return value;
        }

        private static IAlgorithmControllerFactory Factory()
        {
            PluginStartup.EnsureStarted();
            return PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>();
        }

        [Fact]
        public void CatalogueCreatesToolThatGraspsJudgesAndRecords()
        {
            var factory = Factory();
            Assert.Contains(factory.AlgorithmToolInfos, x => x.Code == "EdgePosition" && x.Name == "边缘位置");
            var tool = factory.GetAlgorithm("EdgePosition");
            Assert.NotSame(tool, factory.GetAlgorithm("EdgePosition"));
            tool.Id = "001";
            var roi = ((ICanvasToolRequired)tool).CanvasTools.Single().RoiData;
            roi.Location = new PointF(50, 40);
            roi.Width = 60;
            roi.Height = 40;
            tool.LengthPerPixel = 0.5;
            tool.OutputProperties["X"].HighLimit = 25.0;
            tool.SetImage(Gray(100, 80, (x, y) => (byte)(x < 60 ? 20 : 220)));

            Assert.True(tool.Run().Success);
            Assert.Equal(30, (double)tool.OutputProperties["X"].Value, 0);
            Assert.True(tool.IsNg);
            tool.OutputProperties["X"].CompensationValue = -6.0;
            Assert.False(tool.IsNg);
            var firstSequence = tool.Sequence;
            AlgorithmToolRuntimeUtility.Instance.Record(tool);

            // A flat image has no edge: the run fails and counts as NG.
            tool.SetImage(Gray(100, 80, (x, y) => 128));
            Assert.False(tool.Run().Success);
            Assert.True(tool.IsNg);
            Assert.True(tool.Sequence > firstSequence);
            AlgorithmToolRuntimeUtility.Instance.Record(tool);
            Assert.Equal(1, AlgorithmToolRuntimeUtility.Instance.GetNgCount("001"));
            Assert.Equal(2, tool.YieldStatistics.Total);
        }

        [Fact]
        public void PreprocessingChangesOnlyTheRegion()
        {
            var factory = Factory();
            var chain = new PreprocessorChain();
            chain.Processors.Add(factory.GetPreprocessor("Invert"));
            var image = Gray(40, 30, (x, y) => 10);
            var region = new DetectionRegion { Region = new SetRectRoi { Location = new PointF(20, 15), Width = 10, Height = 10 } };

            var result = chain.Run(image, null, region);

            Assert.True(result.Success);
            Assert.Equal(245, At(result.Data, 20, 15));
            Assert.Equal(10, At(result.Data, 5, 5));
            Assert.NotNull(chain.ProcessedImage);
        }

        [Fact]
        public void ChangeRecordListsEditedFields()
        {
            var before = Factory().GetAlgorithm("EdgePosition");
            var after = (IAlgorithmTool)before.Clone();
            Assert.Null(AlgorithmToolChangeRecordHelper.GetChangeRecord(before, after));
            after.Name = "左边缘";
            after.InputProperties["Roi0.Threshold"].Value = 50;
            after.OutputProperties["X"].HighLimit = 3.5;

            var record = AlgorithmToolChangeRecordHelper.GetChangeRecord(before, after);

            Assert.Equal("左边缘", record.BasicInfos["Name"].ValueAfterChange);
            Assert.Equal("50", record.InputProperties["抓边1.Roi0.Threshold"].ValueAfterChange);
            Assert.Equal("3.5", record.OutputProperties["X.HighLimit"].ValueAfterChange);
        }

        [Fact]
        public void ScriptVariablesFlowBackIntoTheTool()
        {
            var tool = Factory().GetAlgorithm("EdgePosition");
            tool.Id = "007";
            tool.SetImage(Gray(100, 80, (x, y) => (byte)(x < 60 ? 20 : 220)));
            ((ICanvasToolRequired)tool).CanvasTools[0].RoiData.Location = new PointF(50, 40);
            tool.Run();
            EVSDataMgr.SetAlgorithmToolLuaVariable(tool);
            var sequence = tool.Sequence.ToString();

            Assert.True(EVSDataMgr.SetAlgorithmLuaNode("T007.X.Value", 12.345, sequence));
            Assert.True(EVSDataMgr.SetAlgorithmLuaNode("T007.X.LowerLimit", 20.0, sequence));
            Assert.True(EVSDataMgr.UpdateAlgorithmToolProperty(tool));
            Assert.Equal(12.345, tool.OutputProperties["X"].Value);
            Assert.True(tool.IsNg);
            Assert.True(EVSDataMgr.GetNodeValue(tool.Sequence, "T007.X.Value", 2, out var text));
            Assert.Equal("12.35", text);
            Assert.False(EVSDataMgr.SetAlgorithmLuaNode("T999.X.Value", 1, sequence));
        }

        [Fact]
        public void CoordinateSystemConversionsAreInverse()
        {
            // X axis along image down-right, Y axis turned a quarter from it: a rotated system.
            var system = new CoordinateSystemInfo(new PointF(100, 50), new PointF(130, 90), new PointF(60, 80), 400);
            var point = new PointF(160, 20);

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
