/*
 * Measures the span between the outer tips of two curved edges found by two line-grasp search
 * boxes, either along X or along Y. DoRun grasps the two boxes in turn and stops with the grasp
 * message if either fails. It then orders the two point sets by their boxes' centres. It takes the
 * extreme coordinate of each set and writes their difference plus both points as outputs. Found
 * points, the two tips and a right-angled guide path are added to the render overlay.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.PluginCore.Json;
using System.Collections.Generic;
using System.Linq;
using Shape = SysaLix.EVSCore.Shape;

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.Measurement
{
    /// <summary>
    /// 两圆弧顶点间距离检测
    /// </summary>
    [JsonSerializeFlag("1e5b3b77-0d7c-40b7-a883-293137defd2f")]
    [AlgorithmTool("GeometricMeasurementDistance", "Distance4CurveTips", "两弧线顶点间距离", sequence: 999, visible: true)]
    public class Distance4CurveTips : AbstractAlgorithmCanvasTool
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance; the getters below
        /// hand out these same arrays.
        /// </summary>
        private static readonly InputProperty[] InputList;
        private static readonly OutputProperty[] OutputList;

        static Distance4CurveTips()
        {
            #region 输出参数

            // Distance is the judged output; X1/Y1 and X2/Y2 receive the minimum-side and
            // maximum-side tip chosen in DoRun, in that order.
            OutputList = new OutputProperty[]
            {
                new PhysicalLengthUnitOutputProperty
                {
                    Code = "Distance",
                    Name = "距离",
                    Description = "两弧线顶点间距离",
                    ValueType = PropertyValueType.Double,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "X1",
                    Name = "顶点坐标1 X",
                    Description = "顶点坐标1 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty
                {
                    Code = "Y1",
                    Name = "顶点坐标1 Y",
                    Description = "顶点坐标1 Y",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty
                {
                    Code = "X2",
                    Name = "顶点坐标2 X",
                    Description = "顶点坐标2 X",
                    ValueType = PropertyValueType.Double
                },
                new OutputProperty
                {
                    Code = "Y2",
                    Name = "顶点坐标2 Y",
                    Description = "顶点坐标2 Y",
                    ValueType = PropertyValueType.Double
                }
            };

            #endregion

            //搜索框工具的输入参数，每添加一个搜索框，自动向后面进行编号添加一组属性，用于指定不同的搜索区域
            InputList = new[]
                {
                    //GraspLine工具的搜索框工具的输入参数
                    GetSmartRoiProperties<GraspLineRoi>(0, 1),
                    GetSmartRoiProperties<GraspLineRoi>(1, 2)
                }.SelectMany(array => array)
                .Union(new[]
                {
                    new InputProperty
                    {
                        // Value 0 measures along X and 1 along Y; DoRun treats every value other
                        // than 1 as horizontal, and the default is vertical.
                        Code = "DetectionType",
                        Name = "距离类型",
                        Description = "检测水平距离还是垂直距离",
                        ValueType = PropertyValueType.Enum,
                        EnumItems = new[]
                        {
                            new EnumItem { Name = "水平距离", Value = 0},
                            new EnumItem{ Name = "垂直距离", Value = 1}
                        },
                        DefaultValue = 1
                    }
                })
                .ToArray();
        }

        public override InputProperty[] GetInputProperties()
        {
            return InputList;
        }
        public override OutputProperty[] GetOutputProperties()
        {
            return OutputList;
        }

        /// <summary>
        /// 工具所使用的搜索框工具
        /// </summary>
        public override List<CanvasToolInfo> CanvasTools { get; set; }

        /// <summary>
        /// 执行工具图像处理，返回检测结果
        /// </summary>
        /// <param name="editMode">编辑模式标记。当处于编辑模式时为True。处于编辑模式时，算法工具只做参数编辑及临时计算，不做检测统计。当处于非编辑模式时为False。</param>
        protected override OperationResult DoRun(bool editMode = false)
        {
            // Passed to GraspLine as 0 for the first search-box property group and 1 for the
            // second, matching the two GetSmartRoiProperties groups built in the static
            // constructor.
            var paramIndex = 0;
            var line1 = new System.Drawing.PointF[2];//点1直线顶点坐标对
            var points1 = new System.Drawing.PointF[0];//点1直线获取的所有原始点集

            //获取直线
            #region 获取直线1
            //获取直线1
            {
                // Data is checked before Success, so raw edge points returned by a grasp are still
                // drawn even when it then reports failure and the run returns early.
                var result = GraspLine(Image, paramIndex, 0, false);
                if (result.Data != null)
                {
                    line1 = result.Data.Line;
                    points1 = result.Data.Points;
                    _outputRoiDatas.AddRange(points1.Select(point => new Shape.RenderPoint(point) { Radius = 2f, Color = System.Drawing.Color.RoyalBlue }));
                }
                if (!result.Success)
                {
                    return new OperationResult
                    {
                        Success = false,
                        Message = result.Message
                    };
                }
            }
            #endregion

            //获取边缘直线
            var line2 = new System.Drawing.PointF[2];   //点2直线坐标对
            var points2 = new System.Drawing.PointF[0]; //点2直线获取的所有原始点集
            #region 获取直线2
            paramIndex = 1;
            {
                // The second box repeats the same sequence; failing here returns before any
                // distance or output is written.
                var result = GraspLine(Image, paramIndex, 0, false);
                if (result.Data != null)
                {
                    line2 = result.Data.Line;
                    points2 = result.Data.Points;
                    _outputRoiDatas.AddRange(points2.Select(point => new Shape.RenderPoint(point) { Radius = 2f, Color = System.Drawing.Color.RoyalBlue }));
                }
                if (!result.Success)
                {
                    return new OperationResult
                    {
                        Success = false,
                        Message = result.Message
                    };
                }
            }
            #endregion

            // Read once here and used twice: to pick which axis the extremes are searched on and
            // which coordinate difference becomes Distance.
            var isVerticalDistance = InputProperties["DetectionType"].Value.ParseInt() == 1;
            System.Drawing.PointF minPoint;
            System.Drawing.PointF maxPoint;
            if (!isVerticalDistance)
            {
                var minPoint1 = points1;
                var minPoint2 = points2;
                //根据直线的中心点坐标来判断点1获取的直线与点2获取的直线的左右关系
                if (CanvasTools[0].AutoRoiData.CenterX > CanvasTools[1].AutoRoiData.CenterX)
                {
                    minPoint1 = points2;
                    minPoint2 = points1;
                }
                //查找最小值坐标
                minPoint = minPoint1[0];
                foreach (var point in minPoint1)
                {
                    // Strict comparison keeps the earliest point when several share the smallest
                    // X.
                    if (point.X < minPoint.X)
                    {
                        minPoint = point;
                    }
                }
                // Example: left X values {10, 12, 15} and right X values {38, 40, 45} give
                // minPoint X 10, maxPoint X 45 and a Distance of 35.
                maxPoint = minPoint2[0];
                foreach (var point in minPoint2)
                {
                    if (point.X > maxPoint.X)
                    {
                        maxPoint = point;
                    }
                }
            }
            else
            {
                var minPoint1 = points1;
                var minPoint2 = points2;

                //根据直线的中心点坐标来判断点1获取的直线与点2获取的直线的上下关系
                if (CanvasTools[0].AutoRoiData.CenterY > CanvasTools[1].AutoRoiData.CenterY)
                {
                    minPoint1 = points2;
                    minPoint2 = points1;
                }

                //查找最小值坐标
                minPoint = minPoint1[0];
                foreach (var point in minPoint1)
                {
                    if (point.Y < minPoint.Y)
                    {
                        minPoint = point;
                    }
                }
                maxPoint = minPoint2[0];
                foreach (var point in minPoint2)
                {
                    if (point.Y > maxPoint.Y)
                    {
                        maxPoint = point;
                    }
                }
            }
            _outputRoiDatas.Add(new Shape.RenderPoint(minPoint) { Radius = 4f, Color = System.Drawing.Color.Green, StrokeWidth = 2 });
            _outputRoiDatas.Add(new Shape.RenderPoint(maxPoint) { Radius = 4f, Color = System.Drawing.Color.Green, StrokeWidth = 2 });
            // Corner sharing X with minPoint and Y with maxPoint, so the two lines below form a
            // right-angled path. For example, minPoint (10,20) and maxPoint (45,60) give the
            // corner (10,60).
            var endPoint = new System.Drawing.PointF(minPoint.X, maxPoint.Y);
            _outputRoiDatas.Add(new Shape.RenderLine(minPoint, endPoint) { StrokeWidth = 2 });
            _outputRoiDatas.Add(new Shape.RenderLine(endPoint, maxPoint) { StrokeWidth = 2 });

            // Difference in image coordinates along the chosen axis; box ordering makes it the
            // span from the smaller-side tip to the larger-side tip.
            OutputProperties["Distance"].Value = isVerticalDistance ? (maxPoint.Y - minPoint.Y) : (maxPoint.X - minPoint.X);
            // X1/Y1 always hold the minimum-side tip and X2/Y2 the maximum-side tip, not box 1 and
            // box 2.
            OutputProperties["X1"].Value = minPoint.X;
            OutputProperties["Y1"].Value = minPoint.Y;
            OutputProperties["X2"].Value = maxPoint.X;
            OutputProperties["Y2"].Value = maxPoint.Y;

            return new OperationResult
            {
                Success = true
            };
        }
    }
}
