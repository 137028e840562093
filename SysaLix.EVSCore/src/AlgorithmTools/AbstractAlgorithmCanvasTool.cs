/*
 * Base for tools that work inside regions drawn on a canvas. It holds the region list CanvasTools,
 * builds that list from grasp properties when a subclass leaves it empty, moves regions by a
 * correction matrix, and collects result shapes that ClearResult empties. GraspLine and
 * GraspCircle share one path. GetRoi picks a region by list position, ReadScanParams reads its
 * Roi{index}.* properties made by GetSmartRoiProperties, GrayImage turns the bitmap into grey
 * bytes, and FindEdge walks each scan line to a subpixel edge. Lines are then fitted by FitLine
 * and circles by ShapeUtility.
 */
using Newtonsoft.Json;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 需要在画布上设置ROI的算法工具：ROI列表、结果图形，以及按ROI抓边、抓圆
    /// </summary>
    public abstract class AbstractAlgorithmCanvasTool : AbstractAlgorithmTool, ICanvasToolRequired
    {
        /// <summary>
        /// 结果图形
        /// </summary>
        protected List<IOutputRoiData> _outputRoiDatas = new List<IOutputRoiData>();

        /// <summary>
        /// Runs after subclass field initializers, so a subclass that sets a non-empty CanvasTools
        /// keeps it. Groups are ordered by RoiIndex, and their indexes must run 0, 1, 2 with no
        /// gaps so that list position, which GetRoi uses, equals the Roi{index} code, which
        /// ReadScanParams uses. Each region's type comes from the first property of its group, and
        /// any type other than GraspCircleRoi is treated as a grasp line.
        /// </summary>
        protected AbstractAlgorithmCanvasTool()
        {
            // 未给出ROI的工具按抓边/抓圆参数建立ROI
            if (CanvasTools == null || CanvasTools.Count == 0)
            {
                CanvasTools = InputProperties.Values.Select(x => x.Property).OfType<SmartRoiInputProperty>()
                    .GroupBy(x => x.RoiIndex).OrderBy(x => x.Key)
                    .Select(x => new CanvasToolInfo
                    {
                        CanvasToolType = x.First().RoiType == typeof(GraspCircleRoi) ? CanvasToolType.GraspCircle : CanvasToolType.GraspLine,
                        RoiData = (IRoiData)Activator.CreateInstance(x.First().RoiType),
                        Name = x.First().Group,
                    }).ToList();
            }
        }

        public abstract List<CanvasToolInfo> CanvasTools { get; set; }

        public virtual bool CanChangeRoi { get; } = false;

        public virtual bool SupportMaskRoi { get; } = false;

        public event EventHandler RoiDataUpdated;

        protected void OnRoiDataUpdated()
        {
            RoiDataUpdated?.Invoke(this, EventArgs.Empty);
        }

        [JsonIgnore]
        public IReadOnlyList<IOutputRoiData> OutputRoiData => _outputRoiDatas;

        protected override void ClearResult()
        {
            base.ClearResult();
            _outputRoiDatas.Clear();
        }

        /// <summary>
        /// ROI按补正矩阵平移、旋转
        /// </summary>
        public override void TransformRoi(PositionCorrectionInfo positionCorrectionInfo)
        {
            // A null region list is treated as empty.
            foreach (var item in CanvasTools ?? new List<CanvasToolInfo>())
            {
                // A missing region or correction clears the transformed copy.
                if (item.RoiData == null || positionCorrectionInfo == null)
                {
                    item.TransformedRoiData = null;
                    continue;
                }
                // A JSON round trip copies the region, so the stored RoiData stays unmoved and
                // only TransformedRoiData changes.
                var roi = (IRoiData)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(item.RoiData), item.RoiData.GetType());
                float x = roi.Location.X, y = roi.Location.Y;
                // Only the location goes through the matrix; the angle is offset by the correction
                // angle, and width and height are kept.
                EVSArithmCaller.PositionCorrection.transform(positionCorrectionInfo.TransformMatrix, ref x, ref y);
                roi.Location = new PointF(x, y);
                roi.Angle += positionCorrectionInfo.Angle;
                item.TransformedRoiData = roi;
            }
        }

        /// <summary>
        /// 默认ROI：一个矩形检测区域
        /// </summary>
        public static List<CanvasToolInfo> GetRoiToolInfos()
        {
            return new List<CanvasToolInfo>
            {
                new CanvasToolInfo { CanvasToolType = CanvasToolType.Rect, RoiData = new SetRectRoi(), Name = "检测区域", RoiMode = CanvasToolMode.Roi }
            };
        }

        /// <summary>
        /// 第 index 个抓边/抓圆ROI的参数（属性代码以 Roi{index}. 开头，分组名显示为 抓边{displayIndex}）
        /// </summary>
        public static InputProperty[] GetSmartRoiProperties<TRoi>(int index, int displayIndex = -1) where TRoi : IRoiData, new()
        {
            // A displayIndex below zero means index + 1. For example, <GraspLineRoi>(0) gives
            // group 抓边1 and codes Roi0.Threshold, Roi0.Polarity and Roi0.ScanCount.
            var group = (typeof(TRoi) == typeof(GraspCircleRoi) ? "抓圆" : "抓边") + (displayIndex < 0 ? index + 1 : displayIndex);
            SmartRoiInputProperty Create(string code, string name, string description, PropertyValueType type, object value) =>
                new SmartRoiInputProperty { RoiType = typeof(TRoi), RoiIndex = index, Code = $"Roi{index}.{code}", Name = name, Description = description, Group = group, ValueType = type, DefaultValue = value };
            var polarity = Create("Polarity", "边缘极性", "扫描方向上的灰度变化", PropertyValueType.Enum, 0);
            // These values match FindEdge's test: 1 needs a rising gradient, 2 a falling one, and
            // 0 either.
            polarity.EnumItems = new[] { new EnumItem { Name = "任意", Value = 0 }, new EnumItem { Name = "暗到亮", Value = 1 }, new EnumItem { Name = "亮到暗", Value = 2 } };
            return new InputProperty[]
            {
                Create("Threshold", "边缘阈值", "相邻像素灰度差（跨两像素）不小于此值才算边缘", PropertyValueType.Int32, 30),
                polarity,
                Create("ScanCount", "扫描线数", "扫描线的条数", PropertyValueType.Int32, 20),
            };
        }

        /// <summary>
        /// 在第 roiIndex 个ROI中抓边并拟合直线。
        /// ROI为旋转矩形，沿宽度方向扫描，每条扫描线取第 edgeIndex 个边缘点；fitLine 为 false 时直线取首尾两点。
        /// </summary>
        protected OperationResult<GraspLineResult> GraspLine(Bitmap image, int roiIndex, int edgeIndex = 0, bool fitLine = true)
        {
            var result = new OperationResult<GraspLineResult>();
            var roi = GetRoi(roiIndex, result);
            if (roi == null) return result;
            var scan = ReadScanParams(roiIndex);
            var gray = GrayImage.From(image);
            // u is the scan direction along the region's width at its angle, and v is
            // perpendicular to it along the height.
            double a = roi.Angle * Math.PI / 180;
            double ux = Math.Cos(a), uy = Math.Sin(a), vx = -uy, vy = ux;
            var points = new List<PointF>();
            for (int k = 0; k < scan.Count; k++)
            {
                // Scan lines sit at the centres of Count equal bands across the height. For
                // example, height 100 with 20 lines gives t = -47.5, -42.5, … 47.5.
                double t = -roi.Height / 2 + (k + 0.5) * roi.Height / scan.Count;
                // Each scan starts half the width behind the centre along u, shifted by t along v,
                // and runs across the whole width.
                double sx = roi.CenterX + vx * t - ux * roi.Width / 2, sy = roi.CenterY + vy * t - uy * roi.Width / 2;
                // The width is truncated to whole steps; s is the edge position in steps along u,
                // or -1 when no edge is found.
                var s = gray.FindEdge(sx, sy, ux, uy, (int)roi.Width, scan.Threshold, scan.Polarity, edgeIndex);
                if (s >= 0) points.Add(new PointF((float)(sx + ux * s), (float)(sy + uy * s)));
            }
            // Data is filled even on failure, so Points holds whatever was found and Line is two
            // default points.
            result.Data = new GraspLineResult { Points = points.ToArray(), Line = new PointF[2] };
            if (points.Count < 2)
            {
                result.Message = $"ROI {roiIndex + 1} 抓边失败，边缘点不足";
                return result;
            }
            // Without fitting, the line joins the first and last scan lines' edge points.
            result.Data.Line = fitLine ? FitLine(points) : new[] { points.First(), points.Last() };
            result.Success = true;
            return result;
        }

        /// <summary>
        /// 在第 roiIndex 个ROI（圆环）中沿径向由内向外抓边并拟合圆
        /// </summary>
        protected OperationResult<GraspCircleResult> GraspCircle(Bitmap image, int roiIndex)
        {
            var result = new OperationResult<GraspCircleResult>();
            var roi = GetRoi(roiIndex, result);
            if (roi == null) return result;
            var scan = ReadScanParams(roiIndex);
            var gray = GrayImage.From(image);
            // Without an InnerRadius, which is the case for any region that is not a
            // GraspCircleRoi, scanning starts at the centre; the outer radius is half the region
            // width.
            float inner = (roi as GraspCircleRoi)?.InnerRadius ?? 0, outer = roi.Width / 2;
            var points = new List<PointF>();
            for (int k = 0; k < scan.Count; k++)
            {
                // Rays are spaced evenly from angle 0 along +x. For example, 20 rays are 18
                // degrees apart.
                double a = 2 * Math.PI * k / scan.Count, ux = Math.Cos(a), uy = Math.Sin(a);
                double sx = roi.CenterX + ux * inner, sy = roi.CenterY + uy * inner;
                // Each ray runs outer - inner steps outward from the inner circle and takes the
                // first edge.
                var s = gray.FindEdge(sx, sy, ux, uy, (int)(outer - inner), scan.Threshold, scan.Polarity, 0);
                if (s >= 0) points.Add(new PointF((float)(sx + ux * s), (float)(sy + uy * s)));
            }
            result.Data = new GraspCircleResult { Points = points.ToArray() };
            // A circle needs at least three points; a failed fit is reported with the same
            // message.
            if (points.Count < 3 || !ShapeUtility.GetCircleByFitting(points.ToArray(), out PointF center, out double radius))
            {
                result.Message = $"ROI {roiIndex + 1} 抓圆失败，边缘点不足";
                return result;
            }
            result.Data.Center = center;
            result.Data.Radius = (float)radius;
            result.Success = true;
            return result;
        }

        private IRoiData GetRoi(int roiIndex, OperationResult result)
        {
            // An out-of-range index or a null list gives the message and null.
            var roi = CanvasTools != null && roiIndex >= 0 && roiIndex < CanvasTools.Count ? CanvasTools[roiIndex].AutoRoiData : null;
            if (roi == null) result.Message = $"ROI {roiIndex + 1} 不存在";
            return roi;
        }

        private (int Threshold, int Polarity, int Count) ReadScanParams(int roiIndex)
        {
            object Value(string code) => InputProperties.TryGetValue($"Roi{roiIndex}.{code}", out var value) ? value.Value : null;
            // The numbers given to ParseInt match the defaults in GetSmartRoiProperties. The scan
            // count is held at 2 or more, so 0 or 1 still gives two lines.
            return (Value("Threshold").ParseInt(30), Value("Polarity").ParseInt(0), Math.Max(2, Value("ScanCount").ParseInt(20)));
        }

        /// <summary>
        /// 最小二乘（主方向）拟合直线，端点为各点在直线上投影的两端
        /// </summary>
        private static PointF[] FitLine(List<PointF> points)
        {
            double mx = points.Average(p => p.X), my = points.Average(p => p.Y);
            double sxx = points.Sum(p => (p.X - mx) * (p.X - mx)), syy = points.Sum(p => (p.Y - my) * (p.Y - my)), sxy = points.Sum(p => (p.X - mx) * (p.Y - my));
            // Half of atan2(2·Sxy, Sxx−Syy) is the principal direction of the spread, which
            // minimises perpendicular squared distances, so steep lines fit as well as flat ones.
            // For (0,0), (1,1), (2,2): Sxx = Syy = Sxy = 2, and the angle is 0.5·atan2(4, 0) =
            // 45°.
            double angle = 0.5 * Math.Atan2(2 * sxy, sxx - syy), dx = Math.Cos(angle), dy = Math.Sin(angle);
            var projections = points.Select(p => (p.X - mx) * dx + (p.Y - my) * dy).ToArray();
            double min = projections.Min(), max = projections.Max();
            // The end points are the extreme projections onto the line through the mean, so the
            // segment spans the data; in the example they are (0,0) and (2,2).
            return new[] { new PointF((float)(mx + dx * min), (float)(my + dy * min)), new PointF((float)(mx + dx * max), (float)(my + dy * max)) };
        }

        /// <summary>
        /// 抓边/抓圆参数，记录所属ROI
        /// </summary>
        public class SmartRoiInputProperty : InputProperty
        {
            /// <summary>
            /// Not serialised, so it is set only on properties built in code.
            /// </summary>
            [JsonIgnore]
            public Type RoiType { get; set; }

            /// <summary>
            /// Matches the Roi{index} prefix of the code and the region's position in CanvasTools.
            /// </summary>
            public int RoiIndex { get; set; }
        }

        public class GraspLineResult
        {
            /// <summary>
            /// Two end points, left at their default values until a fit succeeds.
            /// </summary>
            public PointF[] Line { get; set; }

            public PointF[] Points { get; set; }
        }

        public class GraspCircleResult
        {
            public PointF Center { get; set; }

            public float Radius { get; set; }

            public PointF[] Points { get; set; }
        }

        /// <summary>
        /// 灰度数据，用于沿扫描线找边缘
        /// </summary>
        private class GrayImage
        {
            private byte[] _data;
            private int _width, _height;

            public static GrayImage From(Bitmap image)
            {
                var gray = new GrayImage { _width = image.Width, _height = image.Height, _data = new byte[image.Width * image.Height] };
                // Only 8-bit indexed images are read directly, with the palette index taken as the
                // grey level; every other format is locked as 24-bit RGB.
                var format = image.PixelFormat == PixelFormat.Format8bppIndexed ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
                lock (image)
                {
                    var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, format);
                    // The buffer uses the stride's absolute value because a bottom-up bitmap has a
                    // negative stride; Scan0 + y·Stride still finds row y.
                    var row = new byte[Math.Abs(data.Stride)];
                    for (int y = 0; y < image.Height; y++)
                    {
                        Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                        for (int x = 0; x < image.Width; x++)
                        {
                            // 24-bit rows are stored blue, green, red, so the weights are 114, 587
                            // and 299 per thousand. For example, pure red 255 gives 255·299/1000 =
                            // 76.
                            gray._data[y * image.Width + x] = format == PixelFormat.Format8bppIndexed ? row[x]
                                : (byte)((row[x * 3] * 114 + row[x * 3 + 1] * 587 + row[x * 3 + 2] * 299) / 1000);
                        }
                    }
                    image.UnlockBits(data);
                }
                return gray;
            }

            private int At(double x, double y)
            {
                // Nearest pixel; -1 marks a point outside the image.
                int ix = (int)Math.Round(x), iy = (int)Math.Round(y);
                return ix < 0 || iy < 0 || ix >= _width || iy >= _height ? -1 : _data[iy * _width + ix];
            }

            /// <summary>
            /// 沿 (ux, uy) 从 (sx, sy) 走 length 步，返回第 edgeIndex 个满足阈值与极性的边缘所在步数（亚像素：边缘内梯度的重心），未找到返回 -1
            /// </summary>
            public double FindEdge(double sx, double sy, double ux, double uy, int length, int threshold, int polarity, int edgeIndex)
            {
                // One nearest-pixel sample per step; a length of zero or less gives no samples.
                var values = Enumerable.Range(0, Math.Max(0, length)).Select(s => At(sx + ux * s, sy + uy * s)).ToArray();
                int found = 0;
                // The gradient spans two pixels, so the first and last samples are never tested,
                // and a sample outside the image on either side skips that step.
                for (int s = 1; s < values.Length - 1; s++)
                {
                    if (values[s - 1] < 0 || values[s + 1] < 0) continue;
                    int g = values[s + 1] - values[s - 1];
                    bool ok = polarity == 1 ? g >= threshold : polarity == 2 ? -g >= threshold : Math.Abs(g) >= threshold;
                    if (!ok) continue;
                    // 同一边缘的连续像素合为一个边缘
                    int end = s;
                    // The run grows while the gradient one step further keeps the same sign and
                    // still reaches the threshold.
                    while (end + 2 < values.Length && values[end + 2] >= 0 && Math.Sign(values[end + 2] - values[end]) == Math.Sign(g)
                        && Math.Abs(values[end + 2] - values[end]) >= threshold)
                    {
                        end++;
                    }
                    double sum = 0, weight = 0;
                    for (int i = s; i <= end; i++)
                    {
                        // The subpixel position is the gradient-weighted mean of the run. For
                        // example, gradients 10 at s = 4 and 30 at s = 5 give (40 + 150) / 40 =
                        // 4.75.
                        sum += i * Math.Abs(values[i + 1] - values[i - 1]);
                        weight += Math.Abs(values[i + 1] - values[i - 1]);
                    }
                    // Edges are counted from 0, so edgeIndex 0 returns the first.
                    if (found++ == edgeIndex) return sum / weight;
                    // Jumps to the run's end, and the loop's s++ moves past it, so one edge is
                    // never counted twice.
                    s = end;
                }
                return -1;
            }
        }
    }
}
