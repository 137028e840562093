/*
 * Finds bright or dark regions inside the active search region, then keeps only those that look
 * like bubbles on a closer second look. The first EVSArithm.getAreas pass uses the user threshold,
 * the size limits, the mask regions and the mask image. Each candidate is then cropped with a
 * small margin, adjusted with fitHistogram and searched for the opposite polarity at a fixed
 * threshold. Only candidates whose crop yields at least one such sub-region survive. Survivors are
 * sorted by size to fill count, total area and largest/smallest region outputs. Any exception
 * becomes a failed result with code "99".
 */
using EVSArithmCaller;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.PluginCore.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Shape = SysaLix.EVSCore.Shape;

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.Stain_Flaw
{
    /// <summary>
    /// 气泡检测（膜与膜之间的气泡）
    /// </summary>
    [JsonSerializeFlag("e64e4709-bcd2-4ee5-b073-8ed7e7ef2739")]
    [AlgorithmTool("StainFlaw", "BubbleDetection", "气泡检测", "寻找膜与胶之间的气泡", 999, visible: true)]
    public class BubbleDetection : AbstractAlgorithmCanvasTool
    {
        /// <summary>
        /// Built once in the static constructor and shared by all instances; the getters return
        /// these same arrays.
        /// </summary>
        private static readonly InputProperty[] InputList;
        private static readonly OutputProperty[] OutputList;
        static BubbleDetection()
        {
            // All eight outputs are judge conditions and are written only when at least one bubble
            // survives the second check.
            OutputList = new OutputProperty[]
            {
                new OutputProperty
                {
                    Code = "Count",
                    Name = "分组数",
                    Description = "分组数",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "Size",
                    Name = "面积总数",
                    Description = "面积总数",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "BiggestAreaSize",
                    Name = "最大面积",
                    Description = "最大面积",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "BiggestAreaWidth",
                    Name = "最大面积宽度",
                    Description = "最大面积宽度",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "BiggestAreaHeight",
                    Name = "最大面积高度",
                    Description = "最大面积高度",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "SmallestAreaSize",
                    Name = "最小面积",
                    Description = "最小面积",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "SmallestAreaWidth",
                    Name = "最小面积宽度",
                    Description = "最小面积宽度",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
                new OutputProperty
                {
                    Code = "SmallestAreaHeight",
                    Name = "最小面积高度",
                    Description = "最小面积高度",
                    ValueType = PropertyValueType.Int32,
                    IsJudgeCondition = true
                },
            };

            // The empty array stands where search-box property groups would go, so the list holds
            // only the five properties that follow.
            InputList = new[]
                            {
                                new InputProperty[0]
                            }.SelectMany(array => array)
                            .Union(new[]
                            {
                                new InputProperty
                                {
                                    Code = "DetectType",
                                    Name = "检查类型",
                                    Description = "检测白色面积还是黑色面积",
                                    ValueType = PropertyValueType.Enum,
                                    EnumItems = new[]
                                    {
                                        new EnumItem { Name = "白色",Value = 0},
                                        new EnumItem{ Name = "黑色",Value = 1}
                                    },
                                    DefaultValue = 0
                                },
                                new InputProperty
                                {
                                    Code = "MinSize",
                                    Name = "最小瑕疵面积",
                                        ValueType = PropertyValueType.Int32,
                                    Description = "最小瑕疵面积，单个瑕疵检测结果小于此值就忽略不作为瑕疵",
                                    DefaultValue = 50,
                                    MinValue=0,
                                    MaxValue = int.MaxValue
                                },
                                new InputProperty
                                {
                                    Code = "MaxSize",
                                    Name = "最大瑕疵面积",
                                        ValueType = PropertyValueType.Int32,
                                    Description = "最大瑕疵面积，单个瑕疵检测结果大于此值就忽略不作为瑕疵",
                                    DefaultValue = 1000000,
                                    MinValue=1,
                                    MaxValue = int.MaxValue
                                },
                                new InputProperty
                                {
                                    Code = "Threshold",
                                    Name = "阈值",
                                    Description = "像素灰度值大于阈值的为白色，小于阈值的为黑色",
                                        ValueType = PropertyValueType.Int32,
                                    DefaultValue = 128,
                                    MinValue=0,
                                    MaxValue = 255
                                },
                                new InputProperty
                                {
                                    Code = "IncludeBoundaryArea",
                                    Name = "包括边界上的区域",
                                    Description = "边界上的区域是否需要统计在内",
                                    ValueType = PropertyValueType.Boolean,
                                    DefaultValue = false
                                }
                            }).ToArray();
        }
        /// <summary>
        /// 获取输入参数列表
        /// </summary>
        public override InputProperty[] GetInputProperties()
        {
            return InputList;
        }

        /// <summary>
        /// 获取输出参数列表
        /// </summary>
        public override OutputProperty[] GetOutputProperties()
        {
            return OutputList;
        }

        /// <summary>
        /// 执行工具图像处理，返回检测结果
        /// </summary>
        /// <param name="editMode">编辑模式标记。当处于编辑模式时为True。处于编辑模式时，算法工具只做参数编辑及临时计算，不做检测统计。当处于非编辑模式时为False。</param>
        protected override OperationResult DoRun(bool editMode = false)
        {
            try
            {
                // Only the first active canvas tool defines the search area; the whole canvas tool
                // list is still passed below through GetNgRoiPoints.
                var roiData = CanvasTools.FirstOrDefault(x => x.IsActived)?.AutoRoiData;
                if (roiData == null)
                {
                    return new OperationResult
                    {
                        Success = false,
                        Message = "搜索区域为空"
                    };
                }
                var searchRect = roiData.GetRoiPoints(true);
                var exRects = CanvasTools.GetNgRoiPoints();

                // True means white regions (enum value 0) and false means black; the second pass
                // searches for the opposite of this.
                var detectType = InputProperties["DetectType"].Value.ParseInt() == 0;
                var minSize = InputProperties["MinSize"].Value.ParseInt();
                var maxSize = InputProperties["MaxSize"].Value.ParseInt();
                var threshold = InputProperties["Threshold"].Value.ParseInt();
                var includeBoundaryArea = InputProperties["IncludeBoundaryArea"].Value.ParseBool();
                // Boundary handling is passed negated, so the default IncludeBoundaryArea of false
                // sends true. A false return from the call ends the run with the library's
                // LastError.
                if (!EVSArithm.Instance.getAreas(
                    Image,
                    threshold,
                    detectType,
                    minSize,
                    maxSize,
                    0,
                    out var infos,
                    !includeBoundaryArea,
                    searchRect,
                    exRects,
                    9999,
                    DetectionMaskImage,
                    0))
                {
                    return new OperationResult
                    {
                        Success = false,
                        Message = EVSArithm.Instance.LastError
                    };
                }

                // Collects first-pass regions that pass the per-region check; the rest are dropped
                // from every output.
                var remainInfos = new List<EVSArithm.AreaInfo>();
                foreach (var info in infos)
                {
                    //逐个验证是否为气泡
                    var area = default(EVSArithm.AreaInfo);
                    // Pads the box by 2 pixels on each side. For example, x=100, y=50, w=10, h=8
                    // becomes x=98, y=48, w=14, h=12.
                    var step = 2;
                    area.x = info.x - step;
                    area.y = info.y - step;
                    area.w = info.w + step * 2;
                    area.h = info.h + step * 2;
                    var subImg = Image.GetSubBitmap(new System.Drawing.Rectangle(area.x, area.y, area.w, area.h));
                    // The crop is processed in place by fitHistogram before the fixed-threshold
                    // search below.
                    PictureProcessCaller.PictureProcessArithm.fitHistogram(subImg, 0.1f, 0.1f);
                    var subThreshold = 200;
                    // White detection uses 200 and black detection uses 255 - 200 = 55, so the
                    // second pass compares the crop against a fixed level instead of the user
                    // threshold.
                    subThreshold = detectType ? subThreshold : 255 - subThreshold;
                    // Opposite polarity with a minimum size of 1; the result flag is not checked,
                    // so only the count of found sub-regions decides whether the candidate stays.
                    EVSArithm.Instance.getAreas(subImg, subThreshold, !detectType, 1, maxSize, 0, out var infos2, true, null,
                        null, 1000, null, 0);
                    // Sub-region boxes are shifted by the crop origin into full-image coordinates
                    // and drawn as centre-based rectangles for every candidate, kept or not.
                    // Integer halving means w=5 gives a centre offset of 2.
                    _outputRoiDatas.AddRange(infos2.Select(a => new Shape.RenderRectangle(area.x + a.x + a.w / 2,
                        area.y + a.y + a.h / 2, a.w, a.h, 0)));
                    if (infos2.Length > 0)
                    {
                        remainInfos.Add(info);
                    }
                    // Each crop is disposed once its sub-regions have been read and drawn, so one
                    // bitmap is alive per loop pass.
                    subImg.Dispose();
                }

                // Descending size puts the largest region at index 0 and the smallest at the end;
                // with a single survivor both slots describe the same region.
                infos = remainInfos.OrderByDescending(x => x.size).ToArray();

                // With no survivors the outputs are left unassigned by this run and no final
                // rectangles are drawn, but the result is still a success.
                if (infos.Length > 0)
                {
                    OutputProperties["Count"].Value = infos.Length;

                    // Total area is the sum of survivor sizes only, not of all first-pass regions.
                    OutputProperties["Size"].Value = infos.Sum(a => a.size);
                    OutputProperties["BiggestAreaSize"].Value = infos[0].size;
                    OutputProperties["BiggestAreaWidth"].Value = infos[0].w;
                    OutputProperties["BiggestAreaHeight"].Value = infos[0].h;
                    OutputProperties["SmallestAreaSize"].Value = infos[infos.Length - 1].size;
                    OutputProperties["SmallestAreaWidth"].Value = infos[infos.Length - 1].w;
                    OutputProperties["SmallestAreaHeight"].Value = infos[infos.Length - 1].h;

                    // Survivors are drawn again as centre-based rectangles at their first-pass
                    // positions.
                    _outputRoiDatas.AddRange(infos.Select(a => new Shape.RenderRectangle(a.x + a.w / 2, a.y + a.h / 2, a.w, a.h, 0)));
                }
                return new OperationResult
                {
                    Success = true,
                    Code = "0",
                    Message = "SUCCESS"
                };
            }
            catch (Exception e)
            {
                // Exceptions anywhere above, including during cropping or property parsing, are
                // reported through the message with code "99" and are not rethrown.
                return new OperationResult
                {
                    Success = false,
                    Code = "99",
                    Message = "Error:" + e.Message
                };
            }
        }

        /// <summary>
        /// Starts from GetRoiToolInfos; DoRun reads the active entry's ROI and passes the whole
        /// list to GetNgRoiPoints.
        /// </summary>
        public override List<CanvasToolInfo> CanvasTools { get; set; } = GetRoiToolInfos();
        public override bool CanChangeRoi { get; } = true;
        public override bool SupportMaskRoi { get; } = true;
        /// <summary>
        /// Goes with DetectionMaskImage, which the first getAreas pass receives; the second pass
        /// passes null for it.
        /// </summary>
        public override bool SupportMaskImage { get; } = true;
    }
}
