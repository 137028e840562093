/*
 * Measures a ring's thickness from two circle searches on the same image. DoRun runs GraspCircle
 * first with search index 0 and then with index 1. For each edge point of the first circle it
 * finds the distance to the nearest edge point of the second circle. The smallest and largest of
 * those distances are reported as the thickness, along with both radii and centres. The edge
 * points of both circles are then added to the output render data.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.EVSCore.Shape;
using SysaLix.PluginCore.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.Measurement
{
    /// <summary>
    /// 圆环粗细检测工具
    /// 两次找圆，计算两圆边缘点之间的最小与最大距离
    /// </summary>
    [JsonSerializeFlag("5398bbd8-4153-4b2d-980d-06eb88630d61")]
    [AlgorithmTool("GeometricMeasurementCircle", "RingRadius", "圆环粗细检测", "检测圆环的粗细", 999, true)]
    public class RingRadius : AbstractAlgorithmCanvasTool
    {
        /// <summary>
        /// 支持的输入属性
        /// </summary>
        static readonly InputProperty[] InputList = new InputProperty[][] 
        { 
            //找圆
            GetSmartRoiProperties<GraspCircleRoi>(0, 1), 
            GetSmartRoiProperties<GraspCircleRoi>(1, 2)
        }.SelectMany(array => array).ToArray();

        /// <summary>
        /// DoRun writes each value through OutputProperties using these Code strings as keys, so a
        /// code renamed here must also be renamed there. The four lengths are physical-length
        /// outputs marked as judge conditions, while the four centre coordinates are plain floats.
        /// </summary>
        static readonly OutputProperty[] OutputList = new OutputProperty[]
        {
            new PhysicalLengthUnitOutputProperty()
            {
                Code = "MinCircularRadius",
                Name = "最小粗细",
                Description = "最小粗细",
                ValueType = PropertyValueType.Float,
                IsJudgeCondition = true
            },
            new PhysicalLengthUnitOutputProperty()
            {
                Code = "MaxCircularRadius",
                Name = "最大粗细",
                Description = "最大粗细",
                ValueType = PropertyValueType.Float,
                IsJudgeCondition = true
            },
            new PhysicalLengthUnitOutputProperty()
            {
                Code = "OuterRadius",
                Name = "外圆半径",
                Description = "外圆半径",
                ValueType = PropertyValueType.Float,
                IsJudgeCondition = true
            },
            new PhysicalLengthUnitOutputProperty()
            {
                Code = "InnerRadius",
                Name = "内圆半径",
                Description = "内圆半径",
                ValueType = PropertyValueType.Float,
                IsJudgeCondition = true
            },
            new OutputProperty()
            {
                Code = "InnerCenterX",
                Name = "内圆心坐标 X",
                Description = "内圆心坐标 X",
                ValueType = PropertyValueType.Float
            },
            new OutputProperty()
            {
                Code = "InnerCenterY",
                Name = "内圆心坐标 Y",
                Description = "内圆心坐标 Y",
                ValueType = PropertyValueType.Float
            },
            new OutputProperty()
            {
                Code = "OuterCenterX",
                Name = "外圆心坐标 X",
                Description = "外圆心坐标 X",
                ValueType = PropertyValueType.Float
            },
            new OutputProperty()
            {
                Code = "OuterCenterY",
                Name = "外圆心坐标 Y",
                Description = "外圆心坐标 Y",
                ValueType = PropertyValueType.Float
            },
        };

        /// <summary>
        /// Both getters return the shared static arrays, so every instance exposes the same
        /// property definitions.
        /// </summary>
        public override InputProperty[] GetInputProperties() => InputList;
        public override OutputProperty[] GetOutputProperties() => OutputList;
        public override bool SupportMaskRoi { get; } = true;
        public override List<CanvasToolInfo> CanvasTools { get; set; } = new List<CanvasToolInfo>();
        protected override OperationResult DoRun(bool editMode = false)
        {
            // searchIndex tells GraspCircle which circle search to run: 0 for the first call, then
            // 1 for the second.
            int searchIndex = 0;
            PointF Center;
            float Radius;
            PointF[] points = { };

            //第一个找圆
            var graspCircleResult = GraspCircle(this.Image, searchIndex);
            // A failed search ends the run at once and passes its message on, so no outputs or
            // render points are set.
            if (!graspCircleResult.Success) return new OperationResult()
            {
                Success = false,
                Message = graspCircleResult.Message
            };
            // The first circle's centre and radius are reported below as the inner circle.
            Center = graspCircleResult.Data.Center;
            Radius = graspCircleResult.Data.Radius;
            points = graspCircleResult.Data.Points;

            searchIndex = 1;
            //第二个找圆
            var graspCircleResult1 = GraspCircle(this.Image, searchIndex);
            if (!graspCircleResult1.Success) return new OperationResult()
            {
                Success = false,
                Message = graspCircleResult1.Message
            };

            PointF Center1;
            float Radius1;
            PointF[] points1 = { };

            // The second circle's centre and radius are reported below as the outer circle.
            Center1 = graspCircleResult1.Data.Center;
            Radius1 = graspCircleResult1.Data.Radius;
            points1 = graspCircleResult1.Data.Points;

            // Gets one entry per first-circle edge point, so the nested loop makes points.Length ×
            // points1.Length comparisons.
            List<float> distances = new List<float>();
            foreach (var pt in points)
            {
                // Starting at float.MaxValue lets any real distance replace it. If points1 is
                // empty the value stays there, and both thickness outputs become float.MaxValue.
                float minDistance = float.MaxValue;
                foreach (PointF point1 in points1)
                {
                    float dx = pt.X - point1.X;
                    float dy = pt.Y - point1.Y;
                    // This is the Euclidean distance between the two edge points.
                    float dist = (float)Math.Sqrt(dx * dx + dy * dy);
                    if (dist < minDistance)
                        minDistance = dist;
                }
                distances.Add(minDistance);
            }
            // Example: first-circle points (0,0) and (10,0) with second-circle points (0,3) and
            // (10,5). The nearest distances are 3 and 5, so the minimum is 3 and the maximum is 5.
            // If the first circle has no edge points, distances is empty and Min throws
            // InvalidOperationException.
            OutputProperties["MinCircularRadius"].Value= distances.Min();
            OutputProperties["MaxCircularRadius"].Value = distances.Max();
            OutputProperties["InnerRadius"].Value = Radius;
            OutputProperties["OuterRadius"].Value = Radius1;

            OutputProperties["InnerCenterX"].Value = Center.X;
            OutputProperties["InnerCenterY"].Value = Center.Y;
            OutputProperties["OuterCenterX"].Value = Center1.X;
            OutputProperties["OuterCenterY"].Value = Center1.Y;

            // Both point sets are drawn as royal-blue markers of radius 2.
            _outputRoiDatas.AddRange(points
                .Select(point => new RenderPoint(point) 
                { 
                    Radius = 2.0f,
                    Color = Color.RoyalBlue,
                }));
            _outputRoiDatas.AddRange(points1
                .Select(point => new RenderPoint(point) 
                {
                    Radius = 2.0f,
                    Color = Color.RoyalBlue,
                }));


            return new OperationResult()
            {
                Success = true
            };
        }
  }
}
