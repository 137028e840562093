/*
 * Corrects position by template matching. LoadTemplate cuts a grey template from the reference
 * image inside the first canvas rectangle and records its centre. DoRun cuts the second, search
 * rectangle from the current image, finds the template in it with a small-angle search, and passes
 * the reference centre, the found centre and the angle to SetCorrection. The template is cached in
 * _template, so DoRun loads it only while none is held; after the reference image or template
 * region changes, LoadTemplate must be called again. Offsets, angle and score also go to the
 * outputs.
 */
using EVSArithmCaller;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.PluginCore.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.PositionAdjustment
{
    /// <summary>
    /// 模板补正：在搜索区域中查找基准图像上模板区域的图形（带小角度旋转），按找到的位置和角度补正
    /// </summary>
    [JsonSerializeFlag("a29675d2-2532-4fe8-8ff1-7b45149e6e14")]
    [AlgorithmTool("PositionAdjustment", "PositionCorrectionByAllAngleTemplateMatch", "模板补正", "在图像中查找基准图像上的模板，按其位置和角度补正", 999, false)]
    public class PositionCorrectionByAllAngleTemplateMatch : AbstractPositionCorrectionAlgorithmTool, ITemplateAlgorithmTool
    {
        /// <summary>
        /// Matched against the match reliability in DoRun, which reads it with 0.5 as its fallback.
        /// </summary>
        static readonly InputProperty[] InputList =
        {
            new InputProperty { Code = "MinScore", Name = "最小匹配度", Description = "匹配度(0~1)低于此值时补正失败", ValueType = PropertyValueType.Double, DefaultValue = 0.5 },
        };

        static readonly OutputProperty[] OutputList =
        {
            new OutputProperty { Code = "OffsetX", Name = "偏移 X", Description = "模板中心的水平偏移（像素）", ValueType = PropertyValueType.Float },
            new OutputProperty { Code = "OffsetY", Name = "偏移 Y", Description = "模板中心的垂直偏移（像素）", ValueType = PropertyValueType.Float },
            new OutputProperty { Code = "Angle", Name = "角度", Description = "模板的旋转角度", ValueType = PropertyValueType.Float },
            new OutputProperty { Code = "Score", Name = "匹配度", Description = "模板的匹配度", ValueType = PropertyValueType.Float },
        };

        private Bitmap _template;
        /// <summary>
        /// In reference-image pixels: the centre of the box the template was cut from.
        /// </summary>
        private PointF _templateCenter;

        public override InputProperty[] GetInputProperties() => InputList;
        public override OutputProperty[] GetOutputProperties() => OutputList;
        public override List<CanvasToolInfo> CanvasTools { get; set; } = new List<CanvasToolInfo>
        {
            new CanvasToolInfo { CanvasToolType = CanvasToolType.Rect, RoiData = new SetRectRoi(), Name = "模板区域", RoiMode = CanvasToolMode.Roi },
            new CanvasToolInfo { CanvasToolType = CanvasToolType.Rect, RoiData = new SetRectRoi(), Name = "搜索区域", RoiMode = CanvasToolMode.Roi },
        };

        /// <summary>
        /// The template cut from the reference image in the template region's box; a region not
        /// inside the image becomes the whole image, searched for a quarter of its size around.
        /// </summary>
        public OperationResult LoadTemplate()
        {
            var reference = DetectionReferenceImage?.BitmapImage;
            if (reference == null) return new OperationResult(false, "缺少基准图像");
            RoiData roi = (RoiData)CanvasTools[0].RoiData, search = (RoiData)CanvasTools[1].RoiData;
            // A template region that reaches outside the reference image is reset. Both regions
            // are centred on the image with no rotation, the template covers the whole image and
            // the search region covers 1.5 times its size. For a 640 x 480 image, both are centred
            // at (320, 240), the template is 640 x 480 and the search region is 960 x 720.
            if (!new RectangleF(0, 0, reference.Width, reference.Height).Contains(roi.BoundingBox))
            {
                roi.Location = search.Location = new PointF(reference.Width / 2f, reference.Height / 2f);
                roi.Width = reference.Width;
                roi.Height = reference.Height;
                search.Width = reference.Width * 1.5f;
                search.Height = reference.Height * 1.5f;
                roi.Angle = search.Angle = 0;
            }
            // Only the rounded bounding box is cut; the region's angle is not applied to the
            // template.
            var box = Rectangle.Round(roi.BoundingBox);
            Bitmap template = null;
            // Reading holds a lock on the bitmap object, the same lock GrayImage.From takes.
            lock (reference)
            {
                if (!EVSArithm.Instance.getSub(Gray(reference), box.X, box.Y, box.Width, box.Height, ref template))
                {
                    return new OperationResult(false, EVSArithm.Instance.LastError);
                }
            }
            _template = template;
            // (size - 1) / 2 lands on the middle pixel. For example, a box at x = 10 with width 21
            // has its centre at 10 + 10 = 20.
            _templateCenter = new PointF(box.X + (box.Width - 1) / 2f, box.Y + (box.Height - 1) / 2f);
            return new OperationResult(true);
        }

        protected override OperationResult DoRun(bool editMode = false)
        {
            if (_template == null && !LoadTemplate().Success) return new OperationResult(false, "模板未加载");
            // The search box is in current-image coordinates, so match offsets inside the cut part
            // are relative to box.X and box.Y.
            var box = Rectangle.Round(CanvasTools[1].AutoRoiData.BoundingBox);
            Bitmap part = null;
            if (!EVSArithm.Instance.getSub(Gray(Image), box.X, box.Y, box.Width, box.Height, ref part)) return new OperationResult(false, EVSArithm.Instance.LastError);
            var match = EVSArithm.Instance.findMarkWithSmallAngle(part, _template, 3, 1, false, false, false);
            // Only the match result is used after this point, so the part is released here.
            part.Dispose();
            // A null match also fails, and its message then shows an empty score because
            // match?.Reliability is null.
            if (match == null || match.Reliability < InputProperties["MinScore"].Value.ParseDouble(0.5))
            {
                return new OperationResult(false, $"模板匹配失败，匹配度 {match?.Reliability:F2}");
            }
            // The found centre is the search box origin plus the template offset in the part plus
            // the template half-size. For example, box.X 100, OffX 35 and template width 41 give
            // 100 + 35 + 20 = 155.
            var found = new PointF(box.X + match.OffX + (_template.Width - 1) / 2f, box.Y + match.OffY + (_template.Height - 1) / 2f);
            SetCorrection(_templateCenter, found, match.Angle);
            OutputProperties["OffsetX"].Value = found.X - _templateCenter.X;
            OutputProperties["OffsetY"].Value = found.Y - _templateCenter.Y;
            OutputProperties["Angle"].Value = match.Angle;
            OutputProperties["Score"].Value = match.Reliability;
            return new OperationResult(true);
        }

        /// <summary>
        /// 8-bit indexed images pass through unchanged; other formats go through DIB2Gray.
        /// </summary>
        private static Bitmap Gray(Bitmap image) => image.PixelFormat == PixelFormat.Format8bppIndexed ? image : EVSArithm.Instance.DIB2Gray(image);
    }
}
