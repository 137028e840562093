/*
 * Corrects position from two grasped edges. FindCorner fits a line in each of the two edge
 * regions, intersects the lines, and takes edge 1's direction in degrees. LoadTemplate does this
 * once on the reference image and caches the crossing and the angle. DoRun repeats it on the
 * current image and passes the reference crossing, the new crossing and the wrapped angle
 * difference to SetCorrection. CanvasTools starts empty, so the base constructor, which runs after
 * this field initializer, builds the two regions from the grasp properties.
 */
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

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.PositionAdjustment
{
    /// <summary>
    /// 直线角度补正：抓两条边，以两边交点的位置和边1的角度相对基准图像上的补正
    /// </summary>
    [JsonSerializeFlag("bb69ef07-c4fb-4634-b6bc-2babb9b9ebd7")]
    [AlgorithmTool("PositionAdjustment", "PositionCorrectionByEdgeAndAngle", "直线角度", "以两条边的交点和边1的角度补正位置", 999, false)]
    public class PositionCorrectionByEdgeAndAngle : AbstractPositionCorrectionAlgorithmTool, ITemplateAlgorithmTool
    {
        /// <summary>
        /// Two grasp-line property sets, with codes Roi0.* and Roi1.* and groups numbered 1 and 2.
        /// </summary>
        static readonly InputProperty[] InputList = new[] { GetSmartRoiProperties<GraspLineRoi>(0, 1), GetSmartRoiProperties<GraspLineRoi>(1, 2) }.SelectMany(x => x).ToArray();

        static readonly OutputProperty[] OutputList =
        {
            new OutputProperty { Code = "OffsetX", Name = "偏移 X", Description = "交点的水平偏移（像素）", ValueType = PropertyValueType.Float },
            new OutputProperty { Code = "OffsetY", Name = "偏移 Y", Description = "交点的垂直偏移（像素）", ValueType = PropertyValueType.Float },
            new OutputProperty { Code = "Angle", Name = "角度", Description = "边1相对基准的角度", ValueType = PropertyValueType.Float },
        };

        /// <summary>
        /// Null until a reference crossing is found; DoRun loads the reference while it stays null.
        /// </summary>
        private PointF? _referencePoint;
        private double _referenceAngle;

        public override InputProperty[] GetInputProperties() => InputList;
        public override OutputProperty[] GetOutputProperties() => OutputList;
        public override List<CanvasToolInfo> CanvasTools { get; set; } = new List<CanvasToolInfo>();

        /// <summary>
        /// The two edges' crossing and edge 1's angle on the reference image.
        /// </summary>
        public OperationResult LoadTemplate()
        {
            // Cleared first, so a failed reload leaves no old crossing and the next run tries
            // again.
            _referencePoint = null;
            var reference = DetectionReferenceImage?.BitmapImage;
            if (reference == null) return new OperationResult(false, "缺少基准图像");
            OperationResult result;
            lock (reference)
            {
                result = FindCorner(reference, out PointF point, out _referenceAngle);
                if (result.Success) _referencePoint = point;
            }
            return result;
        }

        protected override OperationResult DoRun(bool editMode = false)
        {
            if (_referencePoint == null && !LoadTemplate().Success) return new OperationResult(false, "基准图像上抓边失败");
            var result = FindCorner(Image, out PointF point, out double angle);
            if (!result.Success) return result;
            // An edge has no direction: the turn is taken within +-90 degrees.
            double turn = angle - _referenceAngle;
            // Wraps the turn into about ±90 degrees. For example, 170 becomes 170 - 180 = -10, and
            // -95 gives Round(-0.53) = -1, so -95 + 180 = 85. Math.Round rounds halves to even, so
            // 90 stays 90 while 270 becomes -90.
            turn -= Math.Round(turn / 180) * 180;
            SetCorrection(_referencePoint.Value, point, turn);
            OutputProperties["OffsetX"].Value = point.X - _referencePoint.Value.X;
            OutputProperties["OffsetY"].Value = point.Y - _referencePoint.Value.Y;
            OutputProperties["Angle"].Value = (float)turn;
            return result;
        }

        private OperationResult FindCorner(Bitmap image, out PointF point, out double angle)
        {
            point = PointF.Empty;
            angle = 0;
            var line1 = GraspLine(image, 0);
            if (!line1.Success) return line1;
            var line2 = GraspLine(image, 1);
            if (!line2.Success) return line2;
            PointF[] a = line1.Data.Line, b = line2.Data.Line;
            // Uses the two fitted end points of each line; lines that do not cross end the search.
            if (!PointUtility.GetIntersection4Lines(a[0], a[1], b[0], b[1], out point)) return new OperationResult(false, "两条边平行");
            // Edge 1's angle runs from its first fitted point to its second and lies in -180..180;
            // which way the points are ordered is absorbed by the wrapping in DoRun.
            angle = Math.Atan2(a[1].Y - a[0].Y, a[1].X - a[0].X) * 180 / Math.PI;
            // Both lines are added as result shapes on every successful call, including the
            // reference pass made by LoadTemplate.
            _outputRoiDatas.AddRange(new[] { a, b }.Select(x => new RenderLine(x[0], x[1]) { Color = Color.RoyalBlue }));
            return new OperationResult(true);
        }
    }
}
