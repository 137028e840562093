using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.Project;
using SysaLix.PluginCore.Json;
using Castle.Windsor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 图像检测算法处理器
    /// </summary>
    public interface IAlgorithmTool : ICloneable
    {
        /// <summary>
        /// CCD编号（只针对多CCD）
        /// 如果CCD编号为NONDEVICE相机算法，忽略输入
        /// </summary>
        int CcdIndex { get; }

        /// <summary>
        /// 算法的唯一ID，用于区分重复出现的算法实例
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// 算法代码
        /// </summary>
        string Code { get; }

        /// <summary>
        /// 算法名称，用于UI显示
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// UI显示算法的序号，大于或等于0，数字越小排在越前
        /// </summary>
        int DisplaySequence { get; set; }

        /// <summary>
        /// 禁用算法
        /// </summary>
        bool IsDisabled { get; set; }

        /// <summary>
        /// 饱和度拾取算法
        /// </summary>
        IColorPickUpInfo ColorPickUpInfo { get; set; }

        /// <summary>
        /// 预处理之处理器
        /// </summary>
        PreprocessorChain Preprocessors { get; set; }

        /// <summary>
        /// 流程中算法检测项的顺序。
        /// 每运行一项算法，其顺序值都会增加1。
        /// 比如：
        /// 算法1第一次运行时Sequence为1；
        /// 接着执行算法2，则算法2的Sequence为2
        /// 算法2之后再执行算法1，则算法1的Sequence为3。
        /// 用于引导结果条件逐级取得上一项算法的结果值。
        /// </summary>
        [JsonIgnore]
        long Sequence { get; set; }

        /// <summary>
        /// 不通过
        /// </summary>
        [JsonIgnore]
        bool IsNg { get; }

        /// <summary>
        /// 算法分类代码
        /// </summary>
        string CategoryCode { get; }

        /// <summary>
        /// 原始图像
        /// </summary>
        [JsonIgnore]
        Bitmap Image { get; set; }
        /// <summary>
        /// With autoProcess true, setting the image may also run the tool.
        /// </summary>
        OperationResult SetImage(Bitmap image, bool autoProcess = false);
        #region 当前算法可能需要的属性，仅作声明，使用时，转换为相应的类型即可

        InputProperty[] GetInputProperties();

        /// <summary>
        /// 获取输出属性
        /// </summary>
        OutputProperty[] GetOutputProperties();

        /// <summary>
        /// 输入属性
        /// </summary>
        PropertyValueCollection InputProperties { get; }

        /// <summary>
        /// 输出属性
        /// </summary>
        OutputPropertyCollection OutputProperties { get; }

        /// <summary>
        /// editMode marks a run started while editing rather than during production.
        /// </summary>
        OperationResult Run(bool editMode = false);
        #endregion

        /// <summary>
        /// 算法运行的时间(ms)
        /// </summary>
        [JsonIgnore]
        int TimeElapsed { get; }

        /// <summary>
        /// 算法运行之前已用的时间(ms)
        /// </summary>
        [JsonIgnore]
        int TimeElapsedBeforeRun { get; }

        /// <summary>
        /// 算法已完成
        /// </summary>
        [JsonIgnore]
        bool IsFinished { get; }

        /// <summary>
        /// 算法是否取消执行
        /// </summary>
        [JsonIgnore]
        bool IsCancelExecute { get; }

        /// <summary>
        /// 检测算法提供的工具信息
        /// </summary>
        AlgorithmToolInfo ToolInfo { get; }

        /// <summary>
        /// 运行结果
        /// </summary>
        [JsonIgnore]
        OperationResult OperationResult { get; }

        /// <summary>
        /// 检测时使用的基准图像代码
        /// </summary>
        string DetectionReferenceImageCode { get; set; }
        /// <summary>
        /// Resolved at runtime from DetectionReferenceImageCode and not serialised.
        /// </summary>
        [JsonIgnore]
        IReferenceImage DetectionReferenceImage { get; set; }

        /// <summary>
        /// 原始图像来源的算法ToolId
        /// </summary>
        string SourceImageAlgorithmToolId { get; set; }

        /// <summary>
        /// 原始图像来源的算法
        /// </summary>
        [JsonIgnore]
        IAlgorithmTool SourceImageAlgorithmTool { get; set; }

        /// <summary>
        /// 位置校正算法ToolId
        /// </summary>
        string PositionCorrectionAlgorithmToolId { get; set; }

        /// <summary>
        /// 位置校正算法
        /// </summary>
        [JsonIgnore]
        AbstractPositionCorrectionAlgorithmTool PositionCorrectionAlgorithmTool { get; set; }

        /// <summary>
        /// 坐标系算法ToolId
        /// 指定用于相对于某一坐标系进行测量的算法实例Id
        /// </summary>
        string CoordinateSystemAlgorithmToolId { get; set; }

        /// <summary>
        /// 坐标系算法
        /// </summary>
        [JsonIgnore]
        AbstractCoordinateSystemAlgorithmTool CoordinateSystemAlgorithmTool { get; set; }

        /// <summary>
        /// 屏蔽图像
        /// 运行时，屏蔽图像中的255值将被屏蔽，屏蔽的区域不会对结果产生影响
        /// </summary>
        [JsonIgnore]
        Bitmap DetectionMaskImage { get; set; }

        /// <summary>
        /// 屏蔽图像算法ToolId
        /// 指定使用哪个经图像处理算法产生的屏蔽图像数据
        /// </summary>
        string MaskImageAlgorithmToolId { get; set; }

        /// <summary>
        /// 屏蔽图像算法
        /// </summary>
        [JsonIgnore]
        IAlgorithmTool MaskImageAlgorithmTool { get; set; }

        /// <summary>
        /// 是否支持屏蔽图像
        /// </summary>
        bool SupportMaskImage { get; }

        #region 计量

        /// <summary>
        /// 坐标转换比例（一个像素的毫米长度）
        /// </summary>
        [JsonIgnore]
        double LengthPerPixel { get; set; }

        #endregion

        #region IRelatedTool

        /// <summary>
        /// 依赖的算法ID
        /// </summary>
        List<string> Ids4AlgorithmToolsToDependOn { get; set; }

        /// <summary>
        /// 依赖的算法
        /// </summary>
        List<IAlgorithmTool> AlgorithmToolsToDependOn { get; }

        /// <summary>
        /// 设置依赖的算法
        /// </summary>
        /// <param name="algorithmTools"></param>
        void SetAlgorithmToolsToDependOn(List<IAlgorithmTool> algorithmTools);

        #endregion

        /// <summary>
        /// 构造一个检测算法操作器
        /// </summary>
        void Init(IEnumerable<IAlgorithmTool> algorithmTools, bool editMode = true);

        /// <summary>
        /// 根据矩阵旋转、平移Roi
        /// </summary>
        /// <param name="positionCorrectionInfo"></param>
        void TransformRoi(PositionCorrectionInfo positionCorrectionInfo);

        /// <summary>
        /// 预处理算法处理后的图像
        /// </summary>
        Bitmap PreprocessedImage { get; }

        /// <summary>
        /// Raised after the preprocessing chain updates its image.
        /// </summary>
        event EventHandler PreprocessedImageUpdated;

        /// <summary>
        /// Raised when the tool's processed result image changes.
        /// </summary>
        event EventHandler ProcessedImageUpdated;

        /// <summary>
        /// 图像拾取像素点
        /// </summary>
        event EventHandler ImagePickedColorUpdated;

        /// <summary>
        /// 合格率统计实例
        /// </summary>
        [JsonIgnore]
        Statistics YieldStatistics { get; }

        /// <summary>
        /// 缩略图
        /// </summary>
        [JsonIgnore]
        Image ThumbIcon { get; set; }

        /// <summary>
        /// 算法执行完毕事件
        /// </summary>
        [JsonIgnore]
        ManualResetEvent ProcessFinishedEvent { get; }

        /// <summary>
        /// 指定执行条件
        /// </summary>
        AlgorithmToolExecutionCondition ExecutionCondition { get; set; }

        #region 3D Set
        /// <summary>
        /// 局部3D的算法入口函数是传入Bitmap类型的，但某些3D算法需要传入Image3D类型，
        /// 所以传入3D图像，并释放2D图像
        /// </summary>
        [JsonIgnore]
        Image3D Image3D { get; set; }
        /// <summary>
        /// The 3D counterpart of SetImage(Bitmap).
        /// </summary>
        OperationResult SetImage(Image3D image3D, bool autoProcess = false);
        /// <summary>
        /// 释放图像
        /// </summary>
        void DisposeImage();
        /// <summary>
        /// 传入基面数据算法ToolId
        /// </summary>
        string DatumPlaneAlgorithmToolId { get; set; }
        /// <summary>
        /// 3D算法需要传入的基面数据，指定基准平面
        /// </summary>
        [JsonIgnore]
        AbstractDatumPlaneAlgorithmTool DatumPlaneAlgorithmTool { get; set; }
        #endregion

        /// <summary>
        /// Clears per-run state before the next run.
        /// </summary>
        void Reset();
    }
}
