/*
 * Fits two circles and one line from grasp regions on the current image, then measures the
 * distance from the midpoint of the two circle centres to the fitted line and reports the foot of
 * that perpendicular. DoRun runs the grasps in a fixed order, serial 0, 1 and then 2. After each
 * grasp it writes that shape's values into OutputProperties by code and adds its fitted points and
 * shapes to _outputRoiDatas for drawing. A failed grasp ends the run with that grasp's message,
 * and later steps do not run. The input and output property tables are static, so they are built
 * once and shared by every instance.
 */
using SysaLix.Geometry;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.EVSCore.Shape;
using SysaLix.PluginCore.Json;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.Measurement
{
    [JsonSerializeFlag("07981dc8-0568-46b7-9c32-7f2a765455e3")]
    [AlgorithmTool("GeometricMeasurementDistance", "Distance4CircleCenters2Line", "两圆心中心到直线的距离", sequence: 999)]
    public class Distance4CircleCenters2Line : AbstractAlgorithmCanvasTool
    {
        /// <summary>
        /// Built once in the static constructor. GetInputProperties returns this same array, not a
        /// copy, so changing an element through any instance changes it for all of them.
        /// </summary>
        private static readonly InputProperty[] InputList;

        /// <summary>
        /// Shared in the same way as InputList. Its Code values are the keys DoRun uses with
        /// OutputProperties, so renaming a code here means changing the matching indexer string.
        /// </summary>
        private static readonly OutputProperty[] OutputList;

        static Distance4CircleCenters2Line()
        {
            // Only Distance sets IsJudgeCondition. Distance and the two radii use the
            // physical-length output type, while the coordinates are plain doubles.
            OutputList = new OutputProperty[]
            {
                new PhysicalLengthUnitOutputProperty()
                {
                    Code = "Distance",
                    Name = "距离",
                    Description = "两直线的距离",
                    ValueType = PropertyValueType.Double,
                    IsJudgeCondition = true
                },
                new OutputProperty()
                {
                    Code = "CenterX",
                    Name = "圆心坐标1 X",
                    Description = "圆心坐标1 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "CenterY",
                    Name = "圆心坐标1 Y",
                    Description = "圆心坐标1 Y",
                    ValueType = PropertyValueType.Double
                },
                new PhysicalLengthUnitOutputProperty()
                {
                    Code = "Radius",
                    Name = "半径1",
                    Description = "半径1",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "S_CenterX",
                    Name = "圆心坐标2 X",
                    Description = "圆心坐标2 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "S_CenterY",
                    Name = "圆心坐标2 Y",
                    Description = "圆心坐标2 Y",
                    ValueType = PropertyValueType.Double
                },
                new PhysicalLengthUnitOutputProperty()
                {
                    Code = "S_Radius",
                    Name = "半径2",
                    Description = "半径2",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Middle_Center_X",
                    Name = "两圆心中点坐标 X",
                    Description = "两圆心中点坐标 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Middle_Center_Y",
                    Name = "两圆心中点坐标 Y",
                    Description = "两圆心中点坐标 Y",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Line_Point1_X",
                    Name = "直线起点坐标 X",
                    Description = "直线起点坐标 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Line_Point1_Y",
                    Name = "直线起点坐标 Y",
                    Description = "直线起点坐标 Y",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Line_Point2_X",
                    Name = "直线终点坐标 X",
                    Description = "直线终点坐标 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Line_Point2_Y",
                    Name = "直线终点坐标 Y",
                    Description = "直线终点坐标 Y",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Pedal_X",
                    Name = "垂足坐标 X",
                    Description = "垂足坐标 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty()
                {
                    Code = "Pedal_Y",
                    Name = "垂足坐标 Y",
                    Description = "垂足坐标 Y",
                    ValueType = PropertyValueType.Double
                }
            };

            // Each entry's first argument matches the serial that DoRun passes to its grasp call:
            // 0 and 1 for the two circles and 2 for the line. Reordering these entries without
            // changing DoRun would mismatch each grasp region with its inputs.
            var inputList = new InputProperty[][]
            {
                GetSmartRoiProperties<GraspCircleRoi>(0,1),
                GetSmartRoiProperties<GraspCircleRoi>(1,2),
                GetSmartRoiProperties<GraspLineRoi>(2),
            };

            // SelectMany flattens the three per-region arrays into one. Union with the empty array
            // adds nothing, but it still removes duplicates under InputProperty's default
            // equality.
            InputList = inputList.SelectMany(array => array).Union(new InputProperty[]
            {
            }).ToArray();
        }

        public override InputProperty[] GetInputProperties()
        {
            return InputList;
        }

        public override OutputProperty[] GetOutputProperties()
        {
            return OutputList;
        }
        public override List<CanvasToolInfo> CanvasTools { get; set; }
        /// <summary>
        /// Each grasp step follows the same pattern. It checks the result, copies the fitted values
        /// to the outputs, and appends render shapes. Because outputs are written step by step, a
        /// failure on a later grasp leaves the earlier outputs already assigned.
        /// </summary>
        protected override OperationResult DoRun(bool editMode = false)
        {
            var serial = 0;
             PointF center;
             PointF center1;
            float radius = 0;
            serial = 0;
            // Serial 0 selects the first circle region. The result's Data is read only after
            // Success is checked.
            var result = GraspCircle(Image, serial);
            if (!result.Success)
            {
                return new OperationResult()
                {
                    Success = false,
                    Message = result.Message
                };
            }
            center = result.Data.Center;
            radius = result.Data.Radius;

            var pt3Array = result.Data.Points;

            OutputProperties["Radius"].Value = radius;
            OutputProperties["CenterX"].Value = center.X;
            OutputProperties["CenterY"].Value = center.Y;
            // Fitted edge points are drawn as small blue dots, and the fitted circle is drawn
            // after them.
            _outputRoiDatas.AddRange(pt3Array.Select(point => new RenderPoint(point)
            {
                Radius = 2F,
                Color = Color.RoyalBlue
            }));    
            _outputRoiDatas.Add(new SysaLix.EVSCore.Shape.RenderCircle(center, radius));
             float radius1 = 0;
            serial = 1;
            // Serial 1 selects the second circle region. Its values go to the S_-prefixed outputs
            // so they do not overwrite the first circle's values.
            var result1 = GraspCircle(Image, serial);
            if (!result1.Success)
            {
                return new OperationResult()
                {
                    Success = false,
                    Message = result1.Message
                };
            }
            center1 = result1.Data.Center;
            radius1 = result1.Data.Radius;
            var pt3Array1 = result1.Data.Points;
            OutputProperties["S_Radius"].Value = radius1;
            OutputProperties["S_CenterX"].Value = center1.X;
            OutputProperties["S_CenterY"].Value = center1.Y;
            _outputRoiDatas.AddRange(pt3Array1.Select(point => new RenderPoint(point)
            {
                Radius = 2F,
                Color = Color.RoyalBlue
            }));
            _outputRoiDatas.Add(new SysaLix.EVSCore.Shape.RenderCircle(center1, radius1));

            // Draws the segment joining the two centres. The midpoint of this segment is what gets
            // measured.
            _outputRoiDatas.Add(new SysaLix.EVSCore.Shape.RenderLine(center,center1) {StrokeWidth = 2,});

            // For example, centres (10, 20) and (30, 40) give a midpoint of (20, 30).
            PointF outCenter = new PointF((center.X+center1.X)/2f,(center.Y+center1.Y)/2f);
            OutputProperties["Middle_Center_X"].Value =  outCenter.X;
            OutputProperties["Middle_Center_Y"].Value =  outCenter.Y;
            // Placeholder so pt2Array always has two elements. It is replaced by the fitted line
            // endpoints when the grasp returns data.
            var pt2Array = new PointF[2]; 
            serial = 2;
            // Serial 2 selects the line region.
            var result2 = GraspLine(Image, serial, 0);
            // Data is checked separately from Success. As a result, fitted points are queued for
            // drawing even when the grasp then reports failure, so a failed line fit still shows
            // its points.
            if (result2.Data != null)
            {
                pt2Array = result2.Data.Line;
                var pt1Array = result2.Data.Points;
                _outputRoiDatas.AddRange(pt1Array.Select(point => new RenderPoint(point)
                {
                    Radius = 2F,
                    Color = Color.RoyalBlue
                }));
            }

            // The failure check comes after the point rendering above. Moving it earlier would
            // drop those points from the display on failure.
            if (!result2.Success)
            {
                return new OperationResult { Success = false, Message = result2.Message };
            }

            // pt2Array[0] and pt2Array[1] are the two endpoints of the fitted line, reported as
            // its start and end.
            OutputProperties["Line_Point1_X"].Value = pt2Array[0].X;
            OutputProperties["Line_Point1_Y"].Value = pt2Array[0].Y;
            OutputProperties["Line_Point2_X"].Value = pt2Array[1].X;
            OutputProperties["Line_Point2_Y"].Value = pt2Array[1].Y;
            // Measures from the midpoint to the line through the two fitted endpoints. The foot of
            // the perpendicular is returned through pedal.
            OutputProperties["Distance"].Value =
                DistanceUtility.GetDistanceAndPedal4Point2Line(outCenter, pt2Array[0], pt2Array[1],out PointF pedal);
            OutputProperties["Pedal_X"].Value = pedal.X; 
            OutputProperties["Pedal_Y"].Value = pedal.Y;  
            // Draws the fitted line, and after it the perpendicular from the foot back to the
            // midpoint. This lets the displayed segment match the reported Distance.
            _outputRoiDatas.Add(new SysaLix.EVSCore.Shape.RenderLine(pt2Array[0],pt2Array[1]) {StrokeWidth = 2,});
            _outputRoiDatas.Add(new SysaLix.EVSCore.Shape.RenderLine(pedal,outCenter) {StrokeWidth = 2,});

            // Success carries no message. All outputs have been assigned by this point.
            return new OperationResult()
            {
                Success = true,
            };
        }
    }
}
