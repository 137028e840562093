using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.EVSCore.Shape;
using SysaLix.Geometry;
using SysaLix.PluginCore.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.Measurement
{
    [JsonSerializeFlag("55a3ef50-6de3-4b6c-b1b0-cbc65af17881")]
    [AlgorithmTool("GeometricMeasurementDistance", "Distance4Line2LineSpecial", "两直线距离（特殊）", "检测从直线1到直线2的距离，直线1或直线2可能不存在", 999, true)]
    public class Distance4Line2LineSpecial : AbstractAlgorithmCanvasTool
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance, so a change to one of
        /// its elements shows up in all tools of this type.
        /// </summary>
        private static readonly InputProperty[] InputList;
        /// <summary>
        /// Shared output table. Each Code here must match a key that DoRun writes through
        /// OutputProperties.
        /// </summary>
        private static readonly OutputProperty[] OutputList;

        static Distance4Line2LineSpecial()
        {
            // Only "Distance" is marked as a judge condition and typed as a physical length. The
            // other entries are plain coordinates taken from the grasped lines and their derived
            // points.
            OutputList = new OutputProperty[] {
                new PhysicalLengthUnitOutputProperty(){ Code = "Distance", Name="距离", Description = "两直线的距离" , ValueType = PropertyValueType.Double, IsJudgeCondition = true},
                new OutputProperty(){ Code = "Line1_Point1_X", Name="直线1起点坐标 X", Description = "直线1起点坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Line1_Point1_Y", Name="直线1起点坐标 Y", Description = "直线1起点坐标 Y" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Line1_Point2_X", Name="直线1终点坐标 X", Description = "直线1终点坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Line1_Point2_Y", Name="直线1终点坐标 Y", Description = "直线1终点坐标 Y" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Line2_Point1_X", Name="直线2起点坐标 X", Description = "直线2起点坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Line2_Point1_Y", Name="直线2起点坐标 Y", Description = "直线2起点坐标 Y" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Line2_Point2_X", Name="直线2终点坐标 X", Description = "直线2终点坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Line2_Point2_Y", Name="直线2终点坐标 Y", Description = "直线2终点坐标 Y" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Center1_X", Name="直线1中心点坐标 X", Description = "直线1中心点坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Center1_Y", Name="直线1中心点坐标 Y", Description = "直线1中心点坐标 Y" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Pedal1_X", Name="垂足1坐标 X", Description = "垂足1坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Pedal1_Y", Name="垂足1坐标 Y", Description = "垂足1坐标 Y" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Center2_X", Name="直线2中心点坐标 X", Description = "直线2中心点坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Center2_Y", Name="直线2中心点坐标 Y", Description = "直线2中心点坐标 Y" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Pedal2_X", Name="垂足2坐标 X", Description = "垂足2坐标 X" , ValueType = PropertyValueType.Double },
                new OutputProperty(){ Code = "Pedal2_Y", Name="垂足2坐标 Y", Description = "垂足2坐标 Y" , ValueType = PropertyValueType.Double },
            };

            //抓边1，2的输入
            var lineInputs = new InputProperty[][] { GetSmartRoiProperties<GraspLineRoi>(0, 1), GetSmartRoiProperties<GraspLineRoi>(1, 2) }.SelectMany(array => array);
            //其他输入
            var other = new InputProperty[]
            {
                new InputProperty()
                {
                    // The numeric Values here (0, 1, 2, 3, 7, 8) are the exact cases DoRun
                    // switches on, both for the result and for the drawn guide line. Renumbering
                    // an item means changing both switches.
                    Code = "DistanceType",
                    Name = "计算方式",
                    Description = "两条线段距离的计算方式",
                    ValueType = PropertyValueType.Enum,
                    EnumItems = new EnumItem[]
                    {
                        new EnumItem(){ Name = "线段中心点距离",    Value = 0 },
                        new EnumItem(){ Name = "线1中点到线2的垂直距离", Value = 1 },
                        new EnumItem(){ Name = "线2中点到线1的垂直距离", Value = 2 },
                        new EnumItem(){ Name = "#2和#3的平均值", Value = 3 },
                        new EnumItem { Name = "线段中心点水平距离", Value = 7 },
                        new EnumItem { Name = "线段中心点垂直距离", Value = 8 }
                    },
                    DefaultValue = 0
                },

                new InputProperty()
                {
                    Code = "ConsiderROIOutside",
                    Name = "抓边ROI在图像边界外",
                    Description = "是否会有抓边ROI在图像边界外的情况",
                    ValueType = PropertyValueType.Bool,
                    DefaultValue = false,
                    IsAdvanced = true
                },

                new InputProperty()
                {
                    Code = "ROIOutsideType",
                    Name = "越界类型",
                    Description = "需要抓边的ROI在图像边界外的类型",
                    ValueType = PropertyValueType.Enum,
                    EnumItems = new EnumItem[]
                    {
                        new EnumItem() { Name = "上越界", Value = 0 },
                        new EnumItem() { Name = "下越界", Value = 1 },
                        new EnumItem() { Name = "左越界", Value = 2 },
                        new EnumItem() { Name = "右越界", Value = 3 },
                    },
                    DefaultValue = 0,
                    VisibilityDependencies = new VisibilityDependency[]
                    {
                        new VisibilityDependency()
                        {
                            // Hides the out-of-range type unless ConsiderROIOutside is enabled.
                            // The NG choice below uses the same dependency.
                            Code = "ConsiderROIOutside",
                            Value = true
                        }
                    },
                    IsAdvanced = true
                },

                new InputProperty()
                {
                    Code = "NgIfROIOutside",
                    Name = "越界是否NG",
                    Description = "如果抓边的ROI在正常图像之外，以此值作为此次检测的结果",
                    ValueType = PropertyValueType.Bool,
                    DefaultValue = false,
                    VisibilityDependencies = new VisibilityDependency[]
                    {
                        new VisibilityDependency()
                        {
                            Code = "ConsiderROIOutside",
                            Value = true
                        }
                    },
                    IsAdvanced = true
                },

                new InputProperty()
                {
                    Code = "BackgroundGrayValue",
                    Name = "图片背景填充色",
                    Description = "切图时图片越界处的填充色",
                    ValueType = PropertyValueType.Integer,
                    DefaultValue = 128,
                    MinValue = 0,
                    MaxValue = 255,
                    IsAdvanced = true
                }
            };

            // Union keeps first-seen order, so the grasp inputs for ROI 0 and ROI 1 come before
            // the general settings in the property list.
            InputList = lineInputs.Union(other).ToArray();
        }

        /// <summary>
        /// Returns the shared static array, not a copy.
        /// </summary>
        public override InputProperty[] GetInputProperties()
        {
            return InputList;
        }

        public override OutputProperty[] GetOutputProperties()
        {
            return OutputList;
        }

        public override List<CanvasToolInfo> CanvasTools { get; set; }

        protected override OperationResult DoRun(bool editMode = false)
        {
            // The fill gray is only used by the out-of-range check below.
            var bg = InputProperties["BackgroundGrayValue"].Value.ParseInt();

            var considerROIOutside = InputProperties["ConsiderROIOutside"].Value.ParseBool();
            // The enum input's value is turned into text so Enum.Parse can map it onto
            // OutRangeType, by member name or by numeric value.
            var outsideType = InputProperties["ROIOutsideType"].Value.ToString();
            if (considerROIOutside)
            {
                var outRangeType = (AnalyseArea.Environment.OutRangeType)Enum.Parse(typeof(AnalyseArea.Environment.OutRangeType), outsideType);
                // On an out-of-range ROI the run ends here. No coordinates or distance are written
                // and nothing is drawn. Success is the inverse of NgIfROIOutside, so with the
                // default false the run counts as passing.
                if (AnalyseArea.Environment.Instance.IsOutRange(Image, bg, outRangeType)) // 抓边的ROI在图像边界外
                {
                    return new OperationResult()
                    {
                        Success = !InputProperties["NgIfROIOutside"].Value.ParseBool()
                    };
                }
            }

            int roiIndex;
            // Both lines start as two default points at (0,0) and are replaced only when a grasp
            // returns data.
            PointF[] line1 = new PointF[2], line2 = new PointF[2];

            #region 抓边 1
            roiIndex = 0;
            // Grasp points are drawn whenever data comes back, even if the grasp then reports
            // failure. This lets the display show the partial points behind a failed result.
            var getLine1 = GraspLine(Image, roiIndex);
            if (getLine1.Data != null)
            {
                line1 = getLine1.Data.Line;
                var graspPoints = getLine1.Data.Points;
                _outputRoiDatas.AddRange(graspPoints.Select(point => new RenderPoint(point) { Radius = 2, Color = Color.RoyalBlue }));
            }
            // A failed first grasp returns before ROI 1 is grasped. The failure message is passed
            // through, and no output property is written.
            if (!getLine1.Success)
            {
                return new OperationResult()
                {
                    Success = false,
                    Message = getLine1.Message
                };
            }

            #endregion

            #region 抓边 2

            line2 = new PointF[2];
            roiIndex = 1;
            // The second line is grasped the same way with ROI index 1. Its points are drawn
            // before its success is checked.
            var getLine2 = GraspLine(Image, roiIndex);
            if (getLine2.Data != null)
            {
                line2 = getLine2.Data.Line;
                var graspPoints = getLine2.Data.Points;
                _outputRoiDatas.AddRange(graspPoints.Select(point => new RenderPoint(point) { Radius = 2, Color = Color.RoyalBlue }));
            }
            if (!getLine2.Success)
            {
                return new OperationResult()
                {
                    Success = false,
                    Message = getLine2.Message
                };
            }
            #endregion

            // Endpoints are written only after both grasps have succeeded, so a failed run leaves
            // these outputs untouched.
            OutputProperties["Line1_Point1_X"].Value = line1[0].X;
            OutputProperties["Line1_Point1_Y"].Value = line1[0].Y;
            OutputProperties["Line1_Point2_X"].Value = line1[1].X;
            OutputProperties["Line1_Point2_Y"].Value = line1[1].Y;
            OutputProperties["Line2_Point1_X"].Value = line2[0].X;
            OutputProperties["Line2_Point1_Y"].Value = line2[0].Y;
            OutputProperties["Line2_Point2_X"].Value = line2[1].X;
            OutputProperties["Line2_Point2_Y"].Value = line2[1].Y;
            // Midpoints are plain averages of the endpoints. For example, a line from (0,0) to
            // (10,4) gives p1 = (5,2).
            var p1 = new PointF((line1[0].X + line1[1].X) / 2, (line1[0].Y + line1[1].Y) / 2);
            var p2 = new PointF((line2[0].X + line2[1].X) / 2, (line2[0].Y + line2[1].Y) / 2);
            OutputProperties["Center1_X"].Value = p1.X;
            OutputProperties["Center1_Y"].Value = p1.Y;
            OutputProperties["Center2_X"].Value = p2.X;
            OutputProperties["Center2_Y"].Value = p2.Y;


            int distanceType = InputProperties["DistanceType"].Value.ParseInt();
            // Every measure is computed whatever DistanceType is chosen. That way the pedal
            // outputs are always filled, even when the result is the center distance.
            var distance = (float)DistanceUtility.GetDistance4Point2Point(p1, p2);
            PointF foot1, foot2;
            var vertical1 = (float)DistanceUtility.GetDistanceAndPedal4Point2Line(p1, line2[0], line2[1], out foot1);
            var vertical2 = (float)DistanceUtility.GetDistanceAndPedal4Point2Line(p2, line1[0], line1[1], out foot2);
            // The mean of the two perpendicular distances. For example, 3 and 5 give 4.
            var aver = (vertical1 + vertical2) / 2;

            OutputProperties["Pedal1_X"].Value = foot1.X;
            OutputProperties["Pedal1_Y"].Value = foot1.Y;
            OutputProperties["Pedal2_X"].Value = foot2.X;
            OutputProperties["Pedal2_Y"].Value = foot2.Y;

            var resultValue = distance; // 默认为中心点距离
            // A DistanceType not listed below keeps the center-to-center distance that resultValue
            // was initialised with.
            switch (distanceType)
            {
                case 0: resultValue = distance; break;
                case 1: resultValue = vertical1; break;
                case 2: resultValue = vertical2; break;
                case 3: resultValue = aver; break;
                // Only the X offset between the midpoints counts. For example, p1 = (5,2) and p2 =
                // (12,9) give 7, and case 8 gives |2 - 9| = 7.
                case 7: resultValue = Math.Abs(p1.X - p2.X); break; // 水平距离
                case 8: resultValue = Math.Abs(p1.Y - p2.Y); break; // 垂直距离
            }
            OutputProperties["Distance"].Value = resultValue;

            // 计算线的显示
            _outputRoiDatas.Add(new RenderLine(line1[0], line1[1]) { StrokeWidth = 2 });
            // Both grasped lines are drawn before the guide line for the chosen measure.
            _outputRoiDatas.Add(new RenderLine(line2[0], line2[1]) { StrokeWidth = 2 });
            // This switch only picks which guide segment to draw. The value itself was already
            // chosen above.
            switch (distanceType)
            {
                case 0: _outputRoiDatas.Add(new RenderLine(p1, p2) { StrokeWidth = 2 }); break;
                case 1: _outputRoiDatas.Add(new RenderLine(p1, foot1) { StrokeWidth = 2 }); break;
                case 2: _outputRoiDatas.Add(new RenderLine(p2, foot2) { StrokeWidth = 2 }); break;
                case 3: _outputRoiDatas.Add(new RenderLine(p2, foot2) { StrokeWidth = 2 }); break; // 对于#2和#3的平均值，显示垂直距离2
                case 4: _outputRoiDatas.Add(new RenderLine(p1, foot1) { StrokeWidth = 2 }); break;
                // The horizontal guide runs from p1 to the point level with p1 under p2. With p1 =
                // (5,2) and p2 = (12,9) it ends at (12,2), and its length equals the case 7
                // result.
                case 7: _outputRoiDatas.Add(new RenderLine(p1, new PointF(p2.X, p1.Y)) { StrokeWidth = 2 }); break; // 显示水平距离
                case 8: _outputRoiDatas.Add(new RenderLine(p1, new PointF(p1.X, p2.Y)) { StrokeWidth = 2 }); break; // 显示垂直距离
            }
           
            // Reaching this point only means both lines were grasped. The computed distance itself
            // does not affect Success here.
            return new OperationResult()
            {
                Success = true
            };
        }
    }
}
