/*
 * Base class for algorithm tools: it builds the property tables, runs preprocessing and the tool's
 * algorithm, and records timing and the OK/NG result. The constructor fills the input and output
 * tables from the subclass's declared properties and from AlgorithmToolAttribute. Either SetImage
 * overload stores an image and restarts the image stopwatch. Run then clears the outputs, runs any
 * active preprocessors, calls DoRun, scales physical-length outputs by LengthPerPixel, and records
 * the result. After that it signals ProcessFinishedEvent and raises ProcessedImageUpdated. Tools
 * reference each other by persisted Id strings, and Init resolves those Ids into the JSON-ignored
 * object properties after loading.
 */
using Newtonsoft.Json;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.Project;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 算法工具基类：属性、依赖、预处理、运行计时与结果判定
    /// </summary>
    public abstract class AbstractAlgorithmTool : IAlgorithmTool
    {
        /// <summary>
        /// 所有算法工具共用的运行序号
        /// </summary>
        private static long _runSequence;

        /// <summary>
        /// Measures the time from image arrival to the start of Run; both SetImage overloads
        /// restart it and Run reads it but never stops it, so a second Run on the same image
        /// reports the time since that image was set.
        /// </summary>
        private readonly Stopwatch _imageStopwatch = new Stopwatch();

        protected AbstractAlgorithmTool()
        {
            // ToolInfo, Code, Name and CategoryCode come only from AlgorithmToolAttribute; a tool
            // type without it starts with all four null.
            if (Attribute.IsDefined(GetType(), typeof(AlgorithmToolAttribute)))
            {
                ToolInfo = AlgorithmToolAttribute.GetToolInfo(GetType());
                Code = ToolInfo.Code;
                Name = ToolInfo.Name;
                CategoryCode = ToolInfo.CategoryCode;
            }
            InputProperties = new PropertyValueCollection();
            // The abstract getters run inside the base constructor, before the subclass
            // constructor body, so overrides must not rely on fields set there; a null return
            // counts as no properties.
            foreach (var item in GetInputProperties() ?? new InputProperty[0])
            {
                // Each input starts at its DefaultValue; the indexer overwrites, so with duplicate
                // Codes only the last property is kept.
                InputProperties[item.Code] = new PropertyValue() { Property = item, Value = item.DefaultValue };
            }
            OutputProperties = new OutputPropertyCollection();
            foreach (var item in GetOutputProperties() ?? new OutputProperty[0])
            {
                // Output entries start with a null Value and no limits or compensation.
                OutputProperties[item.Code] = new OutputPropertyValue() { Property = item };
            }
        }

        public int CcdIndex { get; set; }

        public string Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public int DisplaySequence { get; set; }

        public bool IsDisabled { get; set; }

        public IColorPickUpInfo ColorPickUpInfo { get; set; }

        public PreprocessorChain Preprocessors { get; set; } = new PreprocessorChain();

        [JsonIgnore]
        public long Sequence { get; set; }

        /// <summary>
        /// 运行失败或任一判定输出超出上下限即为NG；未运行、已禁用或取消执行不算NG
        /// </summary>
        [JsonIgnore]
        public bool IsNg => !IsDisabled && !IsCancelExecute && OperationResult != null
            && (!OperationResult.Success || OutputProperties.Values.Any(x => x.IsNg));

        public string CategoryCode { get; set; }

        [JsonIgnore]
        public Bitmap Image { get; set; }

        /// <summary>
        /// Only stores the reference; the previous bitmap is not disposed here, unlike the 3D
        /// overload, and with autoProcess the tool runs at once and Run's result is returned.
        /// </summary>
        public virtual OperationResult SetImage(Bitmap image, bool autoProcess = false)
        {
            Image = image;
            _imageStopwatch.Restart();
            return autoProcess ? Run() : new OperationResult(true);
        }

        public abstract InputProperty[] GetInputProperties();

        public abstract OutputProperty[] GetOutputProperties();

        public PropertyValueCollection InputProperties { get; set; }

        public OutputPropertyCollection OutputProperties { get; set; }

        /// <summary>
        /// 算法主体
        /// </summary>
        protected abstract OperationResult DoRun(bool editMode = false);

        public OperationResult Run(bool editMode = false)
        {
            // The event is reset first so that threads waiting on ProcessFinishedEvent block until
            // this run has stored its result.
            ProcessFinishedEvent.Reset();
            IsFinished = false;
            TimeElapsedBeforeRun = (int)_imageStopwatch.ElapsedMilliseconds;
            var stopwatch = Stopwatch.StartNew();
            OperationResult result;
            try
            {
                // Outputs are cleared before preprocessing, so a failed preprocess leaves null
                // values instead of the previous run's values.
                ClearResult();
                result = Preprocess();
                if (result.Success)
                {
                    // A null from DoRun counts as failure; the conversion runs after DoRun even
                    // when DoRun failed, scaling whatever values it did set.
                    result = DoRun(editMode) ?? new OperationResult(false);
                    ConvertPhysicalLengths();
                }
            }
            catch (Exception ex)
            {
                // Any exception from preprocessing, DoRun or the unit conversion becomes a failed
                // result that carries the exception message.
                LoggerHelper.Error($"算法工具({Id} {Name})运行出错", ex);
                result = new OperationResult(false, ex.Message);
            }
            TimeElapsed = (int)stopwatch.ElapsedMilliseconds;
            // The counter is static and shared by every tool, and tools may run on different
            // threads, hence Interlocked; every finished run gets a new number, failed runs
            // included.
            Sequence = Interlocked.Increment(ref _runSequence);
            OperationResult = result;
            // Edit-mode runs leave the yield statistics untouched.
            if (!editMode)
            {
                YieldStatistics.IncreaseNg(IsNg);
            }
            // IsFinished and OperationResult are set before the event is signalled, so a waiter
            // that wakes up always sees the finished state.
            IsFinished = true;
            ProcessFinishedEvent.Set();
            ProcessedImageUpdated?.Invoke(this, EventArgs.Empty);
            return result;
        }

        /// <summary>
        /// 运行活动的预处理，结果写回 Image
        /// </summary>
        private OperationResult Preprocess()
        {
            // Returns success and leaves PreprocessedImage as it was when there is no image, no
            // chain, or no active processor.
            if (Image == null || Preprocessors == null || !Preprocessors.Processors.Any(x => x.IsActive))
            {
                return new OperationResult(true);
            }
            var result = Preprocessors.Run(Image, DetectionReferenceImage?.BitmapImage, null);
            if (result.Success)
            {
                // The chain's output is cloned, so PreprocessedImage owns its bitmap; the setter
                // disposes the one it replaces.
                PreprocessedImage = ImageUtility.CloneBitmap(result.Data);
                PreprocessedImageUpdated?.Invoke(this, EventArgs.Empty);
            }
            return result;
        }

        /// <summary>
        /// 以像素计的物理长度输出换算为长度
        /// </summary>
        private void ConvertPhysicalLengths()
        {
            // Only outputs declared as PhysicalLengthUnitOutputProperty with a non-null value are
            // scaled, e.g. 250 px × 0.02 gives 5.0. The value becomes a double, and a non-numeric
            // value throws, which Run turns into a failed result.
            foreach (var item in OutputProperties.Values.Where(x => x.Property is PhysicalLengthUnitOutputProperty && x.Value != null))
            {
                item.Value = Convert.ToDouble(item.Value) * LengthPerPixel;
            }
        }

        /// <summary>
        /// Calls Reset(false), which clears only the values; limits and compensation survive
        /// between runs.
        /// </summary>
        protected virtual void ClearResult()
        {
            foreach (var item in OutputProperties.Values)
            {
                item.Reset(false);
            }
        }

        [JsonIgnore]
        public int TimeElapsed { get; private set; }

        [JsonIgnore]
        public int TimeElapsedBeforeRun { get; private set; }

        [JsonIgnore]
        public bool IsFinished { get; private set; }

        [JsonIgnore]
        public bool IsCancelExecute { get; set; }

        [JsonIgnore]
        public AlgorithmToolInfo ToolInfo { get; }

        [JsonIgnore]
        public OperationResult OperationResult { get; private set; }

        public string DetectionReferenceImageCode { get; set; }

        [JsonIgnore]
        public IReferenceImage DetectionReferenceImage { get; set; }

        public string SourceImageAlgorithmToolId { get; set; }

        [JsonIgnore]
        public IAlgorithmTool SourceImageAlgorithmTool { get; set; }

        public string PositionCorrectionAlgorithmToolId { get; set; }

        [JsonIgnore]
        public AbstractPositionCorrectionAlgorithmTool PositionCorrectionAlgorithmTool { get; set; }

        public string CoordinateSystemAlgorithmToolId { get; set; }

        [JsonIgnore]
        public AbstractCoordinateSystemAlgorithmTool CoordinateSystemAlgorithmTool { get; set; }

        [JsonIgnore]
        public Bitmap DetectionMaskImage { get; set; }

        public string MaskImageAlgorithmToolId { get; set; }

        [JsonIgnore]
        public IAlgorithmTool MaskImageAlgorithmTool { get; set; }

        /// <summary>
        /// Defaults to false; a tool that accepts a mask overrides this.
        /// </summary>
        public virtual bool SupportMaskImage { get; } = false;

        /// <summary>
        /// The default of 1 leaves physical-length outputs in pixels.
        /// </summary>
        [JsonIgnore]
        public double LengthPerPixel { get; set; } = 1;

        public List<string> Ids4AlgorithmToolsToDependOn { get; set; } = new List<string>();

        [JsonIgnore]
        public List<IAlgorithmTool> AlgorithmToolsToDependOn { get; private set; } = new List<IAlgorithmTool>();

        public void SetAlgorithmToolsToDependOn(List<IAlgorithmTool> algorithmTools)
        {
            // A null list becomes empty, and the Id list is rebuilt from the tools so the
            // persisted Ids always match the objects.
            AlgorithmToolsToDependOn = algorithmTools ?? new List<IAlgorithmTool>();
            Ids4AlgorithmToolsToDependOn = AlgorithmToolsToDependOn.Select(x => x.Id).ToList();
        }

        /// <summary>
        /// 按Id关联所引用的算法工具
        /// </summary>
        public virtual void Init(IEnumerable<IAlgorithmTool> algorithmTools, bool editMode = true)
        {
            // Null tools and tools with a null Id are skipped; ToDictionary throws on a duplicate
            // Id, so Ids must be unique.
            var tools = (algorithmTools ?? new IAlgorithmTool[0]).Where(x => x != null && x.Id != null).ToDictionary(x => x.Id);
            // Resolves to null for a null Id or for an Id that matches no tool.
            IAlgorithmTool Find(string id) => id != null && tools.TryGetValue(id, out var tool) ? tool : null;
            SourceImageAlgorithmTool = Find(SourceImageAlgorithmToolId);
            // The as-cast yields null when the tool found is not of the expected kind, so a wrong
            // reference ends up as no reference.
            PositionCorrectionAlgorithmTool = Find(PositionCorrectionAlgorithmToolId) as AbstractPositionCorrectionAlgorithmTool;
            CoordinateSystemAlgorithmTool = Find(CoordinateSystemAlgorithmToolId) as AbstractCoordinateSystemAlgorithmTool;
            MaskImageAlgorithmTool = Find(MaskImageAlgorithmToolId);
            DatumPlaneAlgorithmTool = Find(DatumPlaneAlgorithmToolId) as AbstractDatumPlaneAlgorithmTool;
            // Unresolved Ids are dropped from the object list, but Ids4AlgorithmToolsToDependOn
            // keeps them.
            AlgorithmToolsToDependOn = (Ids4AlgorithmToolsToDependOn ?? new List<string>()).Select(Find).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Does nothing by default; a tool with ROIs overrides it to move them by the correction.
        /// </summary>
        public virtual void TransformRoi(PositionCorrectionInfo positionCorrectionInfo)
        {
        }

        private Bitmap _preprocessedImage;

        [JsonIgnore]
        public Bitmap PreprocessedImage
        {
            get => _preprocessedImage;
            private set
            {
                // Disposes the old bitmap unless the same instance is assigned again, so
                // references obtained earlier become unusable after the next preprocess or
                // DisposeImage.
                if (!ReferenceEquals(_preprocessedImage, value)) _preprocessedImage?.Dispose();
                _preprocessedImage = value;
            }
        }

        public event EventHandler PreprocessedImageUpdated;

        public event EventHandler ProcessedImageUpdated;

        public event EventHandler ImagePickedColorUpdated;

        protected void OnImagePickedColorUpdated()
        {
            ImagePickedColorUpdated?.Invoke(this, EventArgs.Empty);
        }

        [JsonIgnore]
        public Statistics YieldStatistics { get; } = new Statistics();

        [JsonIgnore]
        public Image ThumbIcon { get; set; }

        /// <summary>
        /// A manual-reset event: it stays signalled after a run until the next Run or Reset.
        /// </summary>
        [JsonIgnore]
        public ManualResetEvent ProcessFinishedEvent { get; } = new ManualResetEvent(false);

        public AlgorithmToolExecutionCondition ExecutionCondition { get; set; } = new AlgorithmToolExecutionCondition();

        [JsonIgnore]
        public Image3D Image3D { get; set; }

        /// <summary>
        /// 传入3D图像，并释放2D图像
        /// </summary>
        public virtual OperationResult SetImage(Image3D image3D, bool autoProcess = false)
        {
            // The 2D image is disposed and cleared; the previous Image3D is replaced without being
            // disposed.
            Image?.Dispose();
            Image = null;
            Image3D = image3D;
            _imageStopwatch.Restart();
            return autoProcess ? Run() : new OperationResult(true);
        }

        public virtual void DisposeImage()
        {
            // Releases the 2D image and, through the setter, the preprocessed image; Image3D is
            // left as it is.
            Image?.Dispose();
            Image = null;
            PreprocessedImage = null;
        }

        public string DatumPlaneAlgorithmToolId { get; set; }

        [JsonIgnore]
        public AbstractDatumPlaneAlgorithmTool DatumPlaneAlgorithmTool { get; set; }

        public virtual void Reset()
        {
            // A null result makes IsNg false, so the tool reads as not yet run; limits and
            // compensation are kept.
            OperationResult = null;
            IsFinished = false;
            IsCancelExecute = false;
            ProcessFinishedEvent.Reset();
            ClearResult();
        }

        public virtual object Clone()
        {
            // The copy is made through JSON serialization.
            return JsonSerializeExtensions.SerializingClone(this);
        }
    }
}
