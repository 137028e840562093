/*
 * Start checks the current project, starts its cameras, and gives every flow that has tools a
 * fresh BlockingCollection queue. It then starts that flow's detect threads, plus a capture thread
 * for each hard-trigger camera. Captured images get a per-flow sequence number in Receive and pass
 * through those queues to Detect. Detect runs cloned tools and files the result under that
 * sequence in DetectionInProcess. When a piece has all its flow results, Finish moves it to the
 * Finished cache; DiscardOverflow and Stop drop pieces that wait too long. Only Start and Stop
 * take Locker, while the detection threads share state through concurrent collections and the
 * volatile _isDetecting flag.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Project;
using SysaLix.EVSCore.ScriptLua;
using SysaLix.EVSLib.Cameras;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Notification;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 检测引擎：每个有算法工具的图像处理流程从其检测队列取图（相机取到的图或程序 Enqueue 的子图），
    /// 在 DetectThreadCount 个线程上按顺序运行算法工具；同一序号在各流程的结果合成一个工件（ProjectDetection），
    /// 完成后统计、输出（CSV、IO、PLC）、按设置存图并发布 ObjectDetectionEventNotificationData。
    /// </summary>
    public static class MainDetectMgr
    {
        /// <summary>
        /// Only Start and Stop lock on this; detection and capture threads never take it.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>
        /// Completed pieces by sequence; EvictFinished and ClearDetectionFinished dispose whatever
        /// they remove from here.
        /// </summary>
        private static readonly ConcurrentDictionary<long, ProjectDetection> Finished = new ConcurrentDictionary<long, ProjectDetection>();
        /// <summary>
        /// Overwritten by every Detect call, so an entry may belong to a piece that is still in
        /// process or was later discarded.
        /// </summary>
        private static readonly ConcurrentDictionary<int, ImageProcessFlowDetection> LastFlowDetections = new ConcurrentDictionary<int, ImageProcessFlowDetection>();
        /// <summary>
        /// Filled by Start, then joined and cleared by Stop.
        /// </summary>
        private static readonly List<Thread> Threads = new List<Thread>();
        /// <summary>
        /// Per-flow image counters, cleared on Start; the nth image of every flow gets sequence n,
        /// which is what groups images from different flows into one piece.
        /// </summary>
        private static readonly ConcurrentDictionary<int, long> CameraSequences = new ConcurrentDictionary<int, long>();
        private static ProjectDetection _lastProjectDetection;
        /// <summary>
        /// Flows with at least one enabled tool; the array length is the number of flow results
        /// each new ProjectDetection is created to expect.
        /// </summary>
        private static ImageProcessFlowConfig[] _detectFlows = new ImageProcessFlowConfig[0];
        /// <summary>
        /// Flows whose camera started, including flows without tools; AutoRunDetect triggers these.
        /// </summary>
        private static ImageProcessFlowConfig[] _cameraFlows = new ImageProcessFlowConfig[0];
        private static DetectionOutputWriter _outputWriter;
        private static ProjectSetting _projectSetting;
        /// <summary>
        /// Changed only through Interlocked, so it can be read from any thread without tearing.
        /// </summary>
        private static long _discardedNumber;
        /// <summary>
        /// Stop clears this before anything else, so capture loops and AutoRunDetect stop feeding
        /// images while the queues drain.
        /// </summary>
        private static volatile bool _isDetecting;

        /// <summary>
        /// The Before handlers can set Cancel to abort; the After handlers run only after a change
        /// has actually been made.
        /// </summary>
        public static event CancelEventHandler BeforeDetectionStartHandler;
        public static event EventHandler AfterDetectionStartHandler;
        public static event CancelEventHandler BeforeDetectionStopHandler;
        public static event EventHandler AfterDetectionStopHandler;

        /// <summary>
        /// True from a successful Start until Stop has joined its threads and discarded unfinished
        /// pieces.
        /// </summary>
        public static bool IsStarted { get; private set; }

        /// <summary>
        /// 检测中（已开始且未在停止）
        /// </summary>
        public static bool IsDetecting => IsStarted && _isDetecting;

        /// <summary>
        /// 工件良率统计
        /// </summary>
        public static Statistics YieldStatistics { get; set; } = new Statistics();

        /// <summary>
        /// 放弃（未等到全部流程结果）的工件数量
        /// </summary>
        public static long DiscardedNumber => Interlocked.Read(ref _discardedNumber);

        /// <summary>
        /// 检测中的工件，按序号
        /// </summary>
        public static ConcurrentDictionary<long, ProjectDetection> DetectionInProcess { get; } = new ConcurrentDictionary<long, ProjectDetection>();

        /// <summary>
        /// 待检测的图像数量
        /// </summary>
        public static int Images2Detect => CameraCaptureImageMgr.CapturedImageQueues.Values.Sum(x => x.Count);

        /// <summary>
        /// 检测开始（序号初始化）的时间
        /// </summary>
        public static DateTime InitSequenceTime { get; private set; } = DateTime.Now;

        #region 路径表达式
        /// <summary>
        /// 图像保存目录的表达式（相对图像根目录），变量见 GetFilePathByExpression
        /// </summary>
        public static string ImageFilePathExpression { get; set; } = @"$Date\$ProjectName\$InitSequenceTime";

        /// <summary>
        /// 检测数据（CSV）文件的表达式（相对检测结果目录）
        /// </summary>
        public static string DataFilePathExpression { get; set; } = @"$Date\$ProjectName-$InitSequenceTime.csv";

        /// <summary>
        /// 指定的图像保存目录，不为空时代替 ImageFilePathExpression
        /// </summary>
        public static string CustomizedImageFolder { get; set; }

        /// <summary>
        /// These four values feed the path variables; GetFilePathByExpression treats null as empty.
        /// </summary>
        public static string FactoryArea { get; set; } = string.Empty;

        public static string WorkOrder { get; set; } = string.Empty;

        public static string UserCode { get; set; } = string.Empty;

        /// <summary>
        /// When this is empty, Start fills it from the project setting's LastLotNo.
        /// </summary>
        public static string LotNo { get; set; } = string.Empty;

        /// <summary>
        /// 按表达式得到基目录下的路径。表达式以 \ 或 / 分段，变量：$Date（yyyy-MM-dd）、$Time（HHmmss）、$ProjectName、
        /// $InitSequenceTime（yyyyMMddHHmmss）、$LotNo、$WorkOrder、$FactoryArea、$UserCode；值里不能做文件名的字符换成 _
        /// </summary>
        public static string GetFilePathByExpression(string baseFolder, string expression)
        {
            // Taken once, so $Date and $Time in one path come from the same moment.
            var now = DateTime.Now;
            var variables = new Dictionary<string, string>
            {
                { "$InitSequenceTime", InitSequenceTime.ToString("yyyyMMddHHmmss") },
                { "$ProjectName", ProjectManager.CurrentProject?.Name ?? string.Empty },
                { "$FactoryArea", FactoryArea ?? string.Empty },
                { "$WorkOrder", WorkOrder ?? string.Empty },
                { "$UserCode", UserCode ?? string.Empty },
                { "$LotNo", LotNo ?? string.Empty },
                { "$Date", now.ToString("yyyy-MM-dd") },
                { "$Time", now.ToString("HHmmss") },
            };
            // A null base folder makes the result relative.
            var path = baseFolder ?? string.Empty;
            // Separators are dropped and segments rejoined with Path.Combine; RemoveEmptyEntries
            // skips doubled or leading separators.
            foreach (var part in (expression ?? string.Empty).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var segment = part;
                foreach (var variable in variables)
                {
                    // Only substituted values are cleaned, so a slash inside LotNo becomes _ and
                    // cannot add a directory level, while the expression's own separators still
                    // split it.
                    var value = new string(variable.Value.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
                    segment = segment.Replace(variable.Key, value);
                }
                // A segment made only of variables that are empty, such as a lone $LotNo with no
                // lot, adds no directory level.
                if (segment.Length > 0)
                {
                    path = Path.Combine(path, segment);
                }
            }
            return path;
        }
        #endregion

        #region 开始、停止
        /// <summary>
        /// 开始检测当前项目；缺少项目、算法工具或相机时拒绝（消息经 MessageCenter），BeforeDetectionStartHandler 可取消
        /// </summary>
        public static bool Start()
        {
            // The whole startup runs under the lock, so a concurrent Stop waits until Start has
            // finished or refused.
            lock (Locker)
            {
                // A repeated Start succeeds at once without running the handlers again.
                if (IsStarted)
                {
                    return true;
                }
                var cancel = new CancelEventArgs();
                BeforeDetectionStartHandler?.Invoke(null, cancel);
                if (cancel.Cancel)
                {
                    return false;
                }
                var project = ProjectManager.CurrentProject;
                if (project == null)
                {
                    return Refuse("没有加载项目，不能开始检测");
                }
                // A flow counts for detection only if some tool is non-null and not disabled.
                var detectFlows = project.ImageProcessFlows.Where(x => x.AlgorithmTools.Values.Any(t => t != null && !t.IsDisabled)).ToArray();
                if (detectFlows.Length == 0)
                {
                    return Refuse($"项目 {project.Name} 没有算法工具，不能开始检测");
                }
                // Only flows that detect must have a camera; flows without tools may have none.
                var noCamera = detectFlows.FirstOrDefault(x => x.Camera == null);
                if (noCamera != null)
                {
                    return Refuse($"CCD{noCamera.Index}（{noCamera.Name}）没有相机，不能开始检测");
                }
                var cameraFlows = new List<ImageProcessFlowConfig>();
                // Every flow with a camera is started. A failure aborts Start only for a detection
                // flow, and is merely logged for a flow that has no tools.
                foreach (var flow in project.ImageProcessFlows.Where(x => x.Camera != null))
                {
                    var result = StartCamera(flow);
                    if (result.Success)
                    {
                        cameraFlows.Add(flow);
                    }
                    else if (detectFlows.Contains(flow))
                    {
                        return Refuse($"CCD{flow.Index}（{flow.Name}）相机{flow.Camera.Id}启动失败: {result.Message}");
                    }
                    else
                    {
                        LoggerHelper.Warn($"CCD{flow.Index} 相机{flow.Camera.Id}启动失败，不取图: {result.Message}");
                    }
                }

                // A missing general setting falls back to defaults, so _projectSetting is never
                // null after a successful Start.
                _projectSetting = project.LoadSetting<ProjectSetting>(ProjectSettingType.GenernalSetting) ?? new ProjectSetting();
                _detectFlows = detectFlows;
                _cameraFlows = cameraFlows.ToArray();
                // A new start time means the default image and CSV expressions point to new
                // folders and files for each run.
                InitSequenceTime = DateTime.Now;
                CameraSequences.Clear();
                DetectionInProcess.Clear();
                DetectionRuntimeUtility.Instance.Clear();
                AlgorithmToolRuntimeUtility.Instance.Clear();
                LotNo = string.IsNullOrEmpty(LotNo) ? _projectSetting.LastLotNo : LotNo;
                _outputWriter = new DetectionOutputWriter(project);
                // Old queues are replaced, so images left over from a previous run never reach the
                // new threads.
                CameraCaptureImageMgr.CapturedImageQueues.Clear();
                foreach (var flow in detectFlows)
                {
                    CameraCaptureImageMgr.CapturedImageQueues[flow.Index] = new BlockingCollection<ICapturedImage>();
                }
                // Set before any thread starts, because CaptureLoop exits at once while
                // IsDetecting is false.
                _isDetecting = true;
                IsStarted = true;
                Threads.Clear();
                foreach (var flow in detectFlows)
                {
                    // A flow always gets at least one thread, even if DetectThreadCount is 0 or
                    // negative. With several threads, one flow's images may finish out of order.
                    for (int i = 0; i < Math.Max(flow.DetectThreadCount, 1); i++)
                    {
                        Threads.Add(StartThread($"Detect-CCD{flow.Index}-{i}", () => DetectLoop(flow)));
                    }
                }
                // Only the first camera config decides the trigger mode; soft-trigger flows get
                // images only through AutoRunDetect.
                foreach (var flow in cameraFlows.Where(x => x.CameraConfigs.FirstOrDefault()?.TriggerInfo?.IsHardTrigger == true))
                {
                    Threads.Add(StartThread($"Capture-CCD{flow.Index}", () => CaptureLoop(flow)));
                }
                EventNotificationCenter.Publish(new AlgorithmToolResultClearNotificationData());
                EventNotificationCenter.Publish(new ObjectDetectionEventNotificationData { EventType = ObjectDetectionEventNotificationType.Start });
                LoggerHelper.Info($"检测开始：项目 {project.Name}，流程 {string.Join(",", detectFlows.Select(x => x.Index))}");
            }
            // Runs after the lock has been released.
            AfterDetectionStartHandler?.Invoke(null, EventArgs.Empty);
            return true;
        }

        private static bool Refuse(string message)
        {
            MessageCenter.Instance.Error(message, MessageMode.MessageBox);
            return false;
        }

        private static OperationResult StartCamera(ImageProcessFlowConfig flow)
        {
            var camera = flow.Camera;
            // Init is called only for a camera that is not connected, and its failure is returned
            // without calling Start.
            if (!camera.Connected)
            {
                var init = camera.Init();
                if (!init.Success)
                {
                    return init;
                }
            }
            return camera.Start();
        }

        private static Thread StartThread(string name, ThreadStart start)
        {
            // Background threads do not keep the process alive if Stop is never called.
            var thread = new Thread(start) { IsBackground = true, Name = name };
            thread.Start();
            return thread;
        }

        /// <summary>
        /// 停止检测：不再收图，已收到的图像检测完（waitForFinishing 为 false 时丢弃队列中的图像），未完成的工件放弃
        /// </summary>
        public static bool Stop(bool waitForFinishing = true)
        {
            var cancel = new CancelEventArgs();
            // Unlike Start, the Before handlers run outside the lock.
            BeforeDetectionStopHandler?.Invoke(null, cancel);
            if (cancel.Cancel)
            {
                return false;
            }
            lock (Locker)
            {
                if (!IsStarted)
                {
                    return true;
                }
                _isDetecting = false;
                foreach (var queue in CameraCaptureImageMgr.CapturedImageQueues.Values)
                {
                    // CompleteAdding lets GetConsumingEnumerable end once the queue is empty. With
                    // waitForFinishing false, the waiting images are disposed, so each DetectLoop
                    // ends after its current image.
                    queue.CompleteAdding();
                    if (!waitForFinishing)
                    {
                        while (queue.TryTake(out var image))
                        {
                            image.Dispose();
                        }
                    }
                }
                foreach (var thread in Threads)
                {
                    // Each thread gets up to 10000 ms; one still running after that is dropped
                    // from the list but not stopped.
                    thread.Join(10000);
                }
                Threads.Clear();
                // Runs after the joins, so pieces that still lack some flow's result are discarded
                // rather than left waiting.
                foreach (var detection in DetectionInProcess.Values.ToArray())
                {
                    Discard(detection);
                }
                IsStarted = false;
                CameraCaptureImageMgr.CapturedImageQueues.Clear();
                _outputWriter?.Dispose();
                _outputWriter = null;
                var project = ProjectManager.CurrentProject;
                if (project != null && _projectSetting != null)
                {
                    // A clone is stored so later changes to YieldStatistics do not alter the saved
                    // setting.
                    _projectSetting.StatisticsInfo = (Statistics)YieldStatistics.Clone();
                    project.SaveSetting(ProjectSettingType.GenernalSetting, _projectSetting);
                }
                EventNotificationCenter.Publish(new ObjectDetectionEventNotificationData { EventType = ObjectDetectionEventNotificationType.Stop });
                LoggerHelper.Info($"检测停止：工件 {YieldStatistics.Total}，NG {YieldStatistics.NgCount}，放弃 {DiscardedNumber}");
            }
            AfterDetectionStopHandler?.Invoke(null, EventArgs.Empty);
            return true;
        }
        #endregion

        #region 取图
        /// <summary>
        /// 本地图像检测：软触发各流程的相机（图像目录相机）取一幅图；continuous 为 true 时在后台反复触发直到停止检测。
        /// 每轮之后等待 intervalInMs 毫秒。
        /// </summary>
        public static void AutoRunDetect(bool continuous, int intervalInMs)
        {
            // Returns at once, and a background thread repeats single rounds until IsDetecting
            // turns false; each round still ends with the interval sleep.
            if (continuous)
            {
                StartThread("AutoRunDetect", () =>
                {
                    while (IsDetecting)
                    {
                        AutoRunDetect(false, intervalInMs);
                    }
                });
                return;
            }
            foreach (var flow in _cameraFlows)
            {
                if (!IsDetecting)
                {
                    return;
                }
                var config = flow.CameraConfigs.FirstOrDefault();
                // Flows with hard triggers are skipped, since CaptureLoop serves them, and so are
                // flows whose SoftTrigger returns false.
                if (config?.TriggerInfo?.IsHardTrigger == true || !flow.Camera.SoftTrigger())
                {
                    continue;
                }
                // A missing config gives 1000; the value is raised to at least 1 before the cast,
                // so 0 becomes 1.
                var timeout = (uint)Math.Max(config?.TriggerInfo?.FetchTimeoutInMs ?? 1000, 1);
                var fetched = flow.Camera.FetchImage(timeout);
                // A failed fetch is reported through Receive's warning and uses no sequence
                // number.
                Receive(flow, fetched);
            }
            if (intervalInMs > 0)
            {
                Thread.Sleep(intervalInMs);
            }
        }

        private static void CaptureLoop(ImageProcessFlowConfig flow)
        {
            while (IsDetecting)
            {
                // The short wait lets the loop recheck IsDetecting regularly; failed fetches here
                // are skipped without a message.
                var fetched = flow.Camera.FetchImage(200);
                if (fetched.Success)
                {
                    Receive(flow, fetched);
                }
            }
        }

        /// <summary>
        /// 相机取到的一幅图：交给 BeforeEnqueuingImage，没有时进入检测队列（没有算法工具的流程丢弃）
        /// </summary>
        private static void Receive(ImageProcessFlowConfig flow, OperationResult<System.Drawing.Bitmap> fetched)
        {
            if (!fetched.Success || fetched.Data == null)
            {
                MessageCenter.Instance.Warn($"CCD{flow.Index} 相机{flow.Camera.Id}取图失败: {fetched.Message}", MessageMode.RuntimeState);
                return;
            }
            // The first image of a flow gets 1 and each later one adds 1, so the third image of
            // CCD1 and the third of CCD2 both get 3 and join the same piece.
            long sequence = CameraSequences.AddOrUpdate(flow.Index, 1, (k, v) => v + 1);
            var config = flow.CameraConfigs.FirstOrDefault();
            var image = new CapturedImage(flow.Camera.Id, flow.Index, 0, fetched.Data, sequence)
            {
                Preprocessors = config?.Preprocessors,
                CapturedTime = DateTime.Now,
            };
            // Read once into a local so the check and the call see the same delegate; when set, it
            // gets the image instead of the queue.
            var handler = CameraCaptureImageMgr.BeforeEnqueuingImage;
            if (handler != null)
            {
                handler(image);
            }
            else
            {
                CameraCaptureImageMgr.Enqueue(image);
            }
        }
        #endregion

        #region 检测
        private static void DetectLoop(ImageProcessFlowConfig flow)
        {
            // A flow with no queue ends its threads at once.
            if (!CameraCaptureImageMgr.CapturedImageQueues.TryGetValue(flow.Index, out var queue))
            {
                return;
            }
            foreach (var image in queue.GetConsumingEnumerable())
            {
                try
                {
                    Detect(flow, image);
                }
                catch (Exception ex)
                {
                    // The loop goes on after an error, but this flow never reports for that
                    // sequence, so the piece waits until DiscardOverflow or Stop discards it.
                    LoggerHelper.Error($"CCD{flow.Index} 图像{image.Sequence}检测出错: {ex.Message}", ex);
                }
            }
        }

        /// <summary>
        /// 一个流程检测一幅图：工具（副本）按顺序运行，遵循执行条件、位置修正、源图、遮罩的关联
        /// </summary>
        private static void Detect(ImageProcessFlowConfig flow, ICapturedImage image)
        {
            // Measures preprocessing and tool runs only, not time spent waiting in the queue.
            var stopwatch = Stopwatch.StartNew();
            // The first flow to reach a sequence creates the piece, and later flows with the same
            // sequence add to it.
            var projectDetection = DetectionInProcess.GetOrAdd(image.Sequence, x => new ProjectDetection(x, _detectFlows.Length));
            image.RunPreprocess();
            var tools = CloneTools(flow);
            var detection = new ImageProcessFlowDetection(flow.Index, image.Sequence);
            detection.Images.Add(image);
            // 0 when there is no config, and only a positive value overrides the tool's own
            // LengthPerPixel.
            var lengthPerPixel = flow.CameraConfigs.FirstOrDefault()?.LengthPerPixel ?? 0;
            // Tools that actually ran in this pass, by Id. A relation to a tool that was skipped,
            // or comes later in the order, counts as absent.
            var ran = new Dictionary<string, IAlgorithmTool>();
            foreach (var tool in tools)
            {
                // Skipped tools are still listed in the result, with IsCancelExecute set when the
                // tool is an AbstractAlgorithmTool.
                detection.AlgorithmTools.Add(tool);
                if (!CanExecute(tool, ran))
                {
                    if (tool is AbstractAlgorithmTool abstractTool) abstractTool.IsCancelExecute = true;
                    continue;
                }
                // The source tool's preprocessed image is used first, then its Image. If the
                // source tool has not run, the captured image is used instead.
                var source = tool.SourceImageAlgorithmTool != null && ran.ContainsKey(tool.SourceImageAlgorithmTool.Id)
                    ? tool.SourceImageAlgorithmTool.PreprocessedImage ?? tool.SourceImageAlgorithmTool.Image
                    : image.BitmapImage;
                if (source == null)
                {
                    if (tool is AbstractAlgorithmTool abstractTool) abstractTool.IsCancelExecute = true;
                    continue;
                }
                // ROI correction is applied only when the correcting tool ran and its
                // OperationResult reports success.
                if (tool.PositionCorrectionAlgorithmTool != null && ran.ContainsKey(tool.PositionCorrectionAlgorithmTool.Id) && tool.PositionCorrectionAlgorithmTool.OperationResult?.Success == true)
                {
                    tool.TransformRoi(tool.PositionCorrectionAlgorithmTool.PositionCorrectionInfo);
                }
                // Otherwise the tool keeps the mask copied from its original in CloneTools.
                if (tool.SupportMaskImage && tool.MaskImageAlgorithmTool != null && ran.ContainsKey(tool.MaskImageAlgorithmTool.Id))
                {
                    tool.DetectionMaskImage = tool.MaskImageAlgorithmTool.PreprocessedImage ?? tool.MaskImageAlgorithmTool.Image;
                }
                if (lengthPerPixel > 0)
                {
                    tool.LengthPerPixel = lengthPerPixel;
                }
                // The tool receives ImageUtility.CloneBitmap's result, not the source bitmap
                // itself.
                tool.SetImage(ImageUtility.CloneBitmap(source));
                tool.Run();
                ran[tool.Id] = tool;
                AlgorithmToolRuntimeUtility.Instance.Record(tool);
                // Counts go to the configured tool looked up by Id, because the clone goes away
                // with the piece.
                flow.GetAlgorithmTool(tool.Id)?.YieldStatistics.IncreaseNg(tool.IsNg);
                // The piece's sequence keys the script variables of its tools.
                tool.Sequence = image.Sequence;
                EVSDataMgr.SetAlgorithmToolLuaVariable(tool);
            }
            detection.TimeElapsed = (int)stopwatch.ElapsedMilliseconds;
            DetectionRuntimeUtility.Instance.Record(flow.Index, detection.TimeElapsed);
            EVSDataMgr.SetCcdLuaVariable(image.Sequence.ToString(), flow.Index, detection.IsNG, detection.TimeElapsed);
            // Updated before the piece is joined, so it changes even when the result is later
            // rejected as a duplicate.
            LastFlowDetections[flow.Index] = detection;
            var finishedTools = detection.AlgorithmTools.ToArray();
            // All three notifications share one array snapshot of this flow's tools.
            EventNotificationCenter.Publish(new AlgorithmToolAppearanceRefreshNotificationData { AlgorithmTools = finishedTools, CcdIndex = flow.Index, Sequence = image.Sequence });
            EventNotificationCenter.Publish(new AlgorithmToolResultRefreshNotificationData { AlgorithmTools = finishedTools, CcdIndex = flow.Index, Sequence = image.Sequence });
            EventNotificationCenter.Publish(new AlgorithmToolDetectRoiNotificationData { AlgorithmTools = finishedTools, CcdIndex = flow.Index, Sequence = image.Sequence });

            // A second result from the same flow for the same sequence is rejected and disposed,
            // and the first one stays.
            if (!projectDetection.DetectionResult.TryAdd(flow.Index, detection))
            {
                LoggerHelper.Warn($"CCD{flow.Index} 序号{image.Sequence}的图像重复，丢弃");
                detection.Dispose();
                return;
            }
            // Only the thread whose TryRemove succeeds calls Finish, so two flows finishing
            // together cannot finish a piece twice.
            if (projectDetection.IsFinished && DetectionInProcess.TryRemove(projectDetection.Sequence, out _))
            {
                Finish(projectDetection);
            }
            // Checked after every image, whether or not a piece was finished.
            DiscardOverflow();
        }

        /// <summary>
        /// 流程工具的副本（每个工件一份，结果留在工件上），按显示顺序；关联在副本间重建，基准图与遮罩图沿用
        /// </summary>
        private static List<IAlgorithmTool> CloneTools(ImageProcessFlowConfig flow)
        {
            // Ties in DisplaySequence are broken by ordinal Id, so the run order is fixed.
            var originals = flow.AlgorithmTools.Values.Where(x => x != null && !x.IsDisabled)
                .OrderBy(x => x.DisplaySequence).ThenBy(x => x.Id, StringComparer.Ordinal).ToList();
            var clones = originals.Select(x => (IAlgorithmTool)x.Clone()).ToList();
            for (int i = 0; i < clones.Count; i++)
            {
                clones[i].Init(clones, false);
                // An original without its own reference image falls back to the flow's image for
                // its DetectionReferenceImageCode.
                clones[i].DetectionReferenceImage = originals[i].DetectionReferenceImage ?? flow.GetReferenceImage(originals[i].DetectionReferenceImageCode);
                clones[i].DetectionMaskImage = originals[i].DetectionMaskImage;
            }
            return clones;
        }

        /// <summary>
        /// 执行条件：None 总执行；All 全部、Any 任一条件成立：所依赖的工具已运行且结果为 OK（ExecuteIfOk）或 NG
        /// </summary>
        private static bool CanExecute(IAlgorithmTool tool, Dictionary<string, IAlgorithmTool> ran)
        {
            var condition = tool.ExecutionCondition;
            if (condition == null || condition.Type == ExecutionType.None || condition.Conditions == null || condition.Conditions.Count == 0)
            {
                return true;
            }
            // With ExecuteIfOk true, the dependency must have run and be OK; with false, it must
            // have run and be NG. With an OK-only condition met and an NG-only one unmet, All is
            // false and Any is true.
            bool Met(AlgorithmToolDependentItem item) => ran.TryGetValue(item.AlgorithmToolId ?? string.Empty, out var other) && other.IsNg != item.ExecuteIfOk;
            return condition.Type == ExecutionType.All ? condition.Conditions.All(Met) : condition.Conditions.Any(Met);
        }

        /// <summary>
        /// 工件的全部流程完成：统计、脚本变量、输出、存图、通知
        /// </summary>
        private static void Finish(ProjectDetection detection)
        {
            // In-process time runs from the piece's StartTime to this moment, including queue
            // waits, unlike the summed flow times recorded under index -1.
            detection.FinishTime = DateTime.Now;
            bool isNg = detection.IsNG;
            YieldStatistics.IncreaseNg(isNg);
            var inProcess = (int)(detection.FinishTime - detection.StartTime).TotalMilliseconds;
            DetectionRuntimeUtility.Instance.Record(-1, detection.DetectionResult.Values.Sum(x => x.TimeElapsed));
            DetectionRuntimeUtility.Instance.RecordDetectionInProcess(inProcess);
            EVSDataMgr.SetProjectLuaVariable(detection.Sequence.ToString(), isNg, inProcess, YieldStatistics);
            // The writer is null once Stop has run.
            _outputWriter?.Write(detection);
            SaveImages(detection);
            // Stored before EvictFinished so the newest piece sorts first and is always kept.
            Finished[detection.Sequence] = detection;
            _lastProjectDetection = detection;
            EvictFinished();
            EventNotificationCenter.Publish(new ObjectDetectionEventNotificationData { EventType = ObjectDetectionEventNotificationType.ImageProcess, Sequence = detection.Sequence, IsNg = isNg });
            // Runs after output, images and the notification, so handlers see a piece that is
            // fully handled.
            EventCenter.OnProjectDetectionFinished();
        }

        /// <summary>
        /// 按项目设置存图：NG/OK 工件的原图与结果图（各在 NG、OK 子目录），全部工件的原图（Raw 子目录）
        /// </summary>
        private static void SaveImages(ProjectDetection detection)
        {
            var setting = _projectSetting;
            if (setting == null)
            {
                return;
            }
            bool isNg = detection.IsNG;
            // Worked out once per piece, so all of a piece's images go to one folder.
            var folder = string.IsNullOrWhiteSpace(CustomizedImageFolder) ? GetFilePathByExpression(FileDirectory.SavedImageFolder, ImageFilePathExpression) : CustomizedImageFolder;
            foreach (var flow in detection.DetectionResult.Values)
            {
                for (int i = 0; i < flow.Images.Count; i++)
                {
                    var bitmap = flow.Images[i].BitmapImage;
                    if (bitmap == null)
                    {
                        continue;
                    }
                    // For example, piece 12, CCD2 and image 0 give "12-CCD2-0".
                    var name = $"{detection.Sequence}-CCD{flow.CCDIndex}-{i}";
                    if (setting.SaveRawImage)
                    {
                        // Raw images are saved for every piece, whether OK or NG, and use their
                        // own format and resolution.
                        Save(ImageUtility.CloneBitmap(bitmap), Path.Combine(folder, "Raw"), $"{name}-{ImageSaveDataType.Raw}", setting.SaveRawImageFormat, setting.SaveRawImageResolution);
                    }
                    // The piece result picks the folder, so a flow that passed inside an NG piece
                    // is saved under NG.
                    if (isNg ? setting.SaveNGImage : setting.SaveOKImage)
                    {
                        var format = isNg ? setting.SaveNgImageFormat : setting.SaveOkImageFormat;
                        var sub = Path.Combine(folder, isNg ? "NG" : "OK");
                        // The raw copy in NG or OK uses the result-image resolution, not
                        // SaveRawImageResolution.
                        Save(ImageUtility.CloneBitmap(bitmap), sub, $"{name}-{ImageSaveDataType.Raw}", format, setting.SaveResultImageResolution);
                        var rendered = ImageSaveQueue.RenderDetecionResult(bitmap, flow.AlgorithmTools, setting.PenWidth, setting.FontSize, setting.DisplayResultAlgorithmIds,
                            setting.SaveResultImageOkAlgorithmRoi, setting.SaveResultImageNgAlgorithmRoi, setting.SaveResultImageOkAlgorithmResult, setting.SaveResultImageNgAlgorithmResult);
                        // Each Save call gets its own bitmap, because Save may dispose it and the
                        // queue owns what it receives.
                        Save(rendered, sub, $"{name}-{ImageSaveDataType.Result}", format, setting.SaveResultImageResolution);
                    }
                }
            }
        }

        private static void Save(System.Drawing.Bitmap bitmap, string folder, string name, string format, int resolution)
        {
            // resolution n: width and height each 1/2^n of the original (the project form's 0–9).
            if (resolution > 0)
            {
                // For example, 4000×3000 with resolution 2 gives 1000×750; the shift rounds down,
                // and Math.Max keeps each side at least 1 pixel.
                var scaled = new System.Drawing.Bitmap(bitmap, Math.Max(1, bitmap.Width >> resolution), Math.Max(1, bitmap.Height >> resolution));
                bitmap.Dispose();
                bitmap = scaled;
            }
            var imageFormat = ImageSaveQueue.GetImageFormat(format);
            // Jpeg is named "jpg", and other formats use their lowercased ImageFormat name, such
            // as "png".
            var ext = imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg) ? "jpg" : imageFormat.ToString().ToLowerInvariant();
            // From here the save queue owns the bitmap, and AutoDispose is set on the request.
            ImageSaveQueue.Enqueue(new ImageSaveParam { FileName = Path.Combine(folder, $"{name}.{ext}"), SaveFormat = imageFormat, Image = bitmap, AutoDispose = true });
        }

        /// <summary>
        /// 检测中的工件超过 MaxQueueSize4DetectionInProgress 时，放弃最早的
        /// </summary>
        private static void DiscardOverflow()
        {
            // The default is 100 without a setting, and 0 or less turns the limit off.
            int max = _projectSetting?.MaxQueueSize4DetectionInProgress ?? 100;
            if (max <= 0)
            {
                return;
            }
            // For example, with 103 pieces in process and a maximum of 100, the three lowest
            // sequences are discarded from a snapshot.
            foreach (var detection in DetectionInProcess.Values.OrderBy(x => x.Sequence).Take(Math.Max(DetectionInProcess.Count - max, 0)).ToArray())
            {
                Discard(detection);
            }
        }

        private static void Discard(ProjectDetection detection)
        {
            // Only the caller that removes the piece counts and disposes it, so Stop,
            // DiscardOverflow and a finishing thread cannot discard it twice.
            if (!DetectionInProcess.TryRemove(detection.Sequence, out _))
            {
                return;
            }
            detection.IsDiscarded = true;
            Interlocked.Increment(ref _discardedNumber);
            LoggerHelper.Warn($"工件{detection.Sequence}未等到全部流程的结果，放弃（已有 CCD{string.Join(",", detection.DetectionResult.Keys)}）");
            foreach (var ccd in detection.DetectionResult.Keys)
            {
                // Sends one notification per flow that had already delivered a result.
                EventNotificationCenter.Publish(new ProjectDetectionDiscardEventNotificationData { CCDIndex = ccd, Sequence = detection.Sequence });
            }
            detection.Dispose();
        }

        /// <summary>
        /// 完成的工件保留 FinishedProjectDetectionCacheTime 秒、至多 DetectionObjectPoolSize 个（最近一个总保留）
        /// </summary>
        private static void EvictFinished()
        {
            var seconds = AppSetting.Instance.FinishedProjectDetectionCacheTime;
            // The default is 50 without a setting, and the size is never below 1.
            var poolSize = Math.Max(_projectSetting?.DetectionObjectPoolSize ?? 50, 1);
            var now = DateTime.Now;
            var ordered = Finished.Values.OrderByDescending(x => x.FinishTime).ToArray();
            // Starting at 1 always keeps the newest piece. For example, with pool size 50 and 60
            // pieces, indexes 50 to 59 go, along with any older than the cache time.
            for (int i = 1; i < ordered.Length; i++)
            {
                if (i >= poolSize || (now - ordered[i].FinishTime).TotalSeconds > seconds)
                {
                    if (Finished.TryRemove(ordered[i].Sequence, out var removed))
                    {
                        removed.Dispose();
                    }
                }
            }
        }
        #endregion

        #region 结果
        /// <summary>
        /// 序号对应的工件（检测中或已完成且仍在缓存中），没有时为 null
        /// </summary>
        public static ProjectDetection GetProjectDetection(long sequence)
        {
            // The finished cache is checked before the pieces in process.
            if (Finished.TryGetValue(sequence, out var detection) || DetectionInProcess.TryGetValue(sequence, out detection))
            {
                return detection;
            }
            return null;
        }

        /// <summary>
        /// 最近完成的工件
        /// </summary>
        public static ProjectDetection GetLastProjectDetection() => _lastProjectDetection;

        /// <summary>
        /// 流程最近一次的检测结果
        /// </summary>
        public static ImageProcessFlowDetection GetLastImageProcessFlowDetection(int ccdIndex)
        {
            return LastFlowDetections.TryGetValue(ccdIndex, out var detection) ? detection : null;
        }

        /// <summary>
        /// 清除已完成工件的缓存与最近结果；clearStatistics 为 true 时也清零良率统计与放弃数量
        /// </summary>
        public static void ClearDetectionFinished(bool clearStatistics)
        {
            // Only finished pieces are disposed; pieces in process are left alone.
            foreach (var key in Finished.Keys.ToArray())
            {
                if (Finished.TryRemove(key, out var detection))
                {
                    detection.Dispose();
                }
            }
            LastFlowDetections.Clear();
            _lastProjectDetection = null;
            if (clearStatistics)
            {
                // A new instance replaces the old one, so Stop later saves the zeroed counts.
                YieldStatistics = new Statistics();
                Interlocked.Exchange(ref _discardedNumber, 0);
            }
        }
        #endregion
    }
}
