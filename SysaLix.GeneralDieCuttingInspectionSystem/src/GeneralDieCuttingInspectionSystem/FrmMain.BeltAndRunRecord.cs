/*
 * These handlers drive the material transport and detection start-up through the DeviceManager
 * singleton, and build an end-of-run record. Forward jog, backward jog and conveyor run are kept
 * mutually exclusive: a new toggle is reverted while another is on. SaveRuntimeInfo gathers a
 * snapshot into a DetectionInfo, logs a formatted summary and returns it. Its sources are
 * DeviceManager, MarkUtility, DetectionRuntimeUtility, AlgorithmToolRuntimeUtility, MainDetectMgr
 * and the project settings. The popup-menu handlers set the mark mode and mark count on
 * DeviceManager before calling MainDetectMgr.Start, and one of them defers to the ribbon start
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SysaLix.Authority;
using SysaLix.CAD;
using SysaLix.CameraAdjustAssistant;
using SysaLix.Common;
using SysaLix.EasyCanvas.Base;
using SysaLix.EasyCanvas.DataStructure;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.Geometry;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Log;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.Plugin.Cameras.VirtualCamera;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm, IComponentForm
    {
        /// <summary>
        /// Forward jog toggle. The code treats Checked as the state the user just chose, so the
        /// same handler both starts (true) and stops (false) forward motion. Turning the switch off
        /// always gets past the two exclusivity guards, because neither other motion switch can be
        /// on while this one is. It then reaches TurnOnForwardMaterial(false), unless the motion
        /// card is disconnected and cannot reconnect.
        /// </summary>
        private void tsForward_ItemClick(object sender, ItemClickEventArgs e)
        {
            var item = e.Item as BarToggleSwitchItem;

            // Refusing sets the switch back to off, so the ribbon never shows forward as running
            // when no command was sent to the device.
            if (tsBackward.Checked)
            {
                item.Checked = false;
                XtraMessageBox.Show($"请先停止{tsBackward.Caption}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (tsGoMaterial.Checked)
            {
                item.Checked = false;
                XtraMessageBox.Show($"请先停止{tsGoMaterial.Caption}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Connects lazily. ConnectMotionCard is called only when MotionCardConnected is false,
            // thanks to short-circuit evaluation. If that connect attempt fails, the switch is
            // reverted and no motion command is issued.
            if (!DeviceManager.Instance.MotionCardConnected && !DeviceManager.Instance.ConnectMotionCard())
            {
                item.Checked = false;
                return;
            }
            // Forwards the switch's current state, so a checked switch turns forward feed on and
            // an unchecked one turns it off.
            DeviceManager.Instance.TurnOnForwardMaterial(tsForward.Checked);
        }

        /// <summary>
        /// Backward jog toggle, built the same way as the forward handler. It blocks while forward
        /// jog or conveyor run is on, reverts itself on refusal, and connects the motion card on
        /// demand before passing its Checked state to TurnOnBackwardMaterial.
        /// </summary>
        private void tsBackward_ItemClick(object sender, ItemClickEventArgs e)
        {
            var item = e.Item as BarToggleSwitchItem;

            if (tsForward.Checked)
            {
                item.Checked = false;
                XtraMessageBox.Show($"请先停止{tsForward.Caption}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (tsGoMaterial.Checked)
            {
                item.Checked = false;
                XtraMessageBox.Show($"请先停止{tsGoMaterial.Caption}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The same lazy-connect rule as the forward handler: a failed connect leaves the
            // switch off and the device untouched.
            if (!DeviceManager.Instance.MotionCardConnected && !DeviceManager.Instance.ConnectMotionCard())
            {
                item.Checked = false;
                return;
            }
            DeviceManager.Instance.TurnOnBackwardMaterial(tsBackward.Checked);
        }

        /// <summary>
        /// Conveyor run toggle. Like the jog handlers, it refuses while either jog switch is on.
        /// Unlike them, its readiness check is DeviceManager.IsReady(true) instead of a plain
        /// motion-card connection test.
        /// </summary>
        private void tsGoMaterial_ItemClick(object sender, ItemClickEventArgs e)
        {
            var item = e.Item as BarToggleSwitchItem;

            if (tsForward.Checked)
            {
                item.Checked = false;
                XtraMessageBox.Show($"请先停止{tsForward.Caption}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (tsBackward.Checked)
            {
                item.Checked = false;
                XtraMessageBox.Show($"请先停止{tsBackward.Caption}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // When the device is not ready, the switch is forced off and the belt call is skipped.
            // This happens whether the user was turning the belt on or off.
            if (!DeviceManager.Instance.IsReady(true))
            {
                item.Checked = false;
                return;
            }
            // The belt command runs on the thread pool, so the UI thread is not blocked while the
            // conveyor is switched. The second argument, true, is passed on every call from this
            // handler.
            Task.Run(() =>
            {
                DeviceManager.Instance.TurnOnConveyBelt(tsGoMaterial.Checked, true);
            });
        }

        /// <summary>
        /// The membrane switch has no exclusivity or connection checks. Its state goes straight to
        /// TurnOnMembrane and is independent of the three motion toggles.
        /// </summary>
        private void tsMembrane_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.TurnOnMembrane(tsMembrane.Checked);
        }

        /// <summary>
        /// Builds a snapshot of the current run and returns it to the caller. The record covers who
        /// ran it, start and stop times, the lot, image counts per light channel, thread settings,
        /// yield, marking counters, belt speed and distance, and timing percentiles. The only side
        /// effect here is writing the summary to the log. StartTime comes from _lastDetectionTime
        /// and StopTime is the moment of the call.
        /// </summary>
        private DetectionInfo SaveRuntimeInfo()
        {
            // Run duration comes from DeviceManager's StopWatch, so the record measures whatever
            // interval that stopwatch has accumulated.
            var ts = DeviceManager.Instance.StopWatch.Elapsed;
            // For example, a Distance of 12500 becomes 12.5 here.
            var distance = DeviceManager.Instance.Distance / 1000.0; //单位：米
            // Average speed is in metres per minute. Runs shorter than 0.05 minutes (3 seconds)
            // report 0, which avoids dividing by zero or a near-zero time. For example, 12.5 m
            // over 2.5 minutes gives 5.0; a 2-second run gives 0.
            var average = ts.TotalMinutes < 0.05 ? 0 : (distance / ts.TotalMinutes);

            //未来要剥的料带数  
            MarkUtility.Instance.GetCount(DeviceManager.Instance.GetCurrentPosition(), out int markCount, out int toMarkCount);

            // markCount and toMarkCount from the GetCount call above feed the log lines further
            // down; toMarkCount also goes into ToMarkCount. The belt speeds arrive as floats. They
            // are truncated to int in the record but logged unrounded.
            DeviceManager.Instance.GetConveyBeltSpeed(out float lowSpeed, out float highSpeed);

            // The project setting is loaded once and supplies LastLotNo both to the record and to
            // the error message below.
            var projSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>();

            // The channel indexes are consistent across all arrays: 0 back, 1 coaxial, 2 front 1,
            // 3 front 2, 4 merged front, 5 bottom. ImageReceivedNumber[4] is not read, so there is
            // no merged-front image count. Index -1 in the timing calls selects the overall
            // object-detection figures. GetImageProcessFlow is dereferenced for all six indexes,
            // so the current project must provide a flow for each. IgnoreMarkCount is always
            // written as 0.
            var detectionInfo = new DetectionInfo
            {
                Username = SessionManager.User.ToString(),
                StartTime = _lastDetectionTime,
                StopTime = DateTime.Now,
                Project = ProjectManager.CurrentProject.Name,
                LotNo = projSetting.LastLotNo,
                InitSequence = DeviceManager.Instance.GetInitSequenceString(),
                TriggerTimes = DeviceManager.Instance.GetTriggerImageIndex(),
                BackImages = DeviceManager.Instance.ImageReceivedNumber[0],
                CoaxialImages = DeviceManager.Instance.ImageReceivedNumber[1],
                Front1Images = DeviceManager.Instance.ImageReceivedNumber[2],
                Front2Images = DeviceManager.Instance.ImageReceivedNumber[3],
                BottomImages = DeviceManager.Instance.ImageReceivedNumber[5],
                MaxBackImage2Process = DeviceManager.Instance.MaxImage2Process[0],
                MaxCoaxialImage2Process = DeviceManager.Instance.MaxImage2Process[1],
                MaxFront1Image2Process = DeviceManager.Instance.MaxImage2Process[2],
                MaxFront2Image2Process = DeviceManager.Instance.MaxImage2Process[3],
                MaxFrontImage2Process = DeviceManager.Instance.MaxImage2Process[4],
                MaxBottomImage2Process = DeviceManager.Instance.MaxImage2Process[5],
                MaxSubBackImage2Process = DetectionRuntimeUtility.Instance.MaxImage2Process(0),
                MaxSubCoaxialImage2Process = DetectionRuntimeUtility.Instance.MaxImage2Process(1),
                MaxSubFront1Image2Process = DetectionRuntimeUtility.Instance.MaxImage2Process(2),
                MaxSubFront2Image2Process = DetectionRuntimeUtility.Instance.MaxImage2Process(3),
                MaxSubFrontImage2Process = DetectionRuntimeUtility.Instance.MaxImage2Process(4),
                MaxSubBottomImage2Process = DetectionRuntimeUtility.Instance.MaxImage2Process(5),
                BackImageThreads = SettingManager.ProjectSetting.ImageThreads[0],
                CoaxialImageThreads = SettingManager.ProjectSetting.ImageThreads[1],
                Front1ImageThreads = SettingManager.ProjectSetting.ImageThreads[2],
                Front2ImageThreads = SettingManager.ProjectSetting.ImageThreads[3],
                FrontImageThreads = SettingManager.ProjectSetting.ImageThreads[4],
                BottomImageThreads = SettingManager.ProjectSetting.ImageThreads[5],
                SubBackImageThreads = ProjectManager.CurrentProject.GetImageProcessFlow(0).DetectThreadCount,
                SubCoaxialImageThreads = ProjectManager.CurrentProject.GetImageProcessFlow(1).DetectThreadCount,
                SubFront1ImageThreads = ProjectManager.CurrentProject.GetImageProcessFlow(2).DetectThreadCount,
                SubFront2ImageThreads = ProjectManager.CurrentProject.GetImageProcessFlow(3).DetectThreadCount,
                SubFrontImageThreads = ProjectManager.CurrentProject.GetImageProcessFlow(4).DetectThreadCount,
                SubBottomImageThreads = ProjectManager.CurrentProject.GetImageProcessFlow(5).DetectThreadCount,
                Total = MainDetectMgr.YieldStatistics.Total,
                DiscardedCount = MainDetectMgr.DiscardedNumber,
                NgCount = MainDetectMgr.YieldStatistics.NgCount,
                MarkType = (int)DeviceManager.Instance.MarkType,
                MarkTimes = DeviceManager.Instance.MarkTimes,
                MarkCount = MarkUtility.Instance.MarkedCount,
                MarkingCount = MarkUtility.Instance.MarkingCount,
                ToMarkCount = toMarkCount,
                IgnoreMarkCount = 0,
                UnmarkCount = MarkUtility.Instance.MarkMissingCount,
                LowSpeed = (int)lowSpeed,
                HighSpeed = (int)highSpeed,
                Distance = (float)distance,
                SecondsElapsed = (long)ts.TotalSeconds,
                AverageSpeed = (float)average,
                DetectionInProcessMin = DetectionRuntimeUtility.Instance.DetectionInProcessMin(),
                DetectionInProcessP99 = DetectionRuntimeUtility.Instance.DetectionInProcessP99(),
                DetectionInProcessP999 = DetectionRuntimeUtility.Instance.DetectionInProcessP999(),
                DetectionInProcessMax = DetectionRuntimeUtility.Instance.DetectionInProcessMax(),
                ObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(-1),
                ObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(-1),
                ObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(-1),
                ObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(-1),
                BackImageObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(0),
                BackImageObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(0),
                BackImageObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(0),
                BackImageObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(0),
                CoaxialImageObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(1),
                CoaxialImageObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(1),
                CoaxialImageObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(1),
                CoaxialImageObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(1),
                Front1ImageObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(2),
                Front1ImageObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(2),
                Front1ImageObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(2),
                Front1ImageObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(2),
                Front2ImageObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(3),
                Front2ImageObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(3),
                Front2ImageObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(3),
                Front2ImageObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(3),
                FrontImageObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(4),
                FrontImageObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(4),
                FrontImageObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(4),
                FrontImageObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(4),
                BottomImageObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(5),
                BottomImageObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(5),
                BottomImageObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(5),
                BottomImageObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(5)
            };

            // Resolving the image path expression may throw. When it does, the failure is logged
            // with every input that feeds the expression, and SaveImageDir keeps its default. A
            // null exception is passed to the logger, so no stack trace is recorded.
            try
            {
                detectionInfo.SaveImageDir = MainDetectMgr.GetFilePathByExpression(FileDirectory.SavedImageFolder, MainDetectMgr.ImageFilePathExpression);
            }
            catch (Exception)
            {
                LoggerHelper.Error($"detectionInfo.SaveImageDir={detectionInfo.SaveImageDir}，FileDirectory.SavedImageFolder={FileDirectory.SavedImageFolder}" +
                                   $", MainDetectMgr.ImageFilePathExpression={MainDetectMgr.ImageFilePathExpression}, MainDetectMgr.FactoryArea={MainDetectMgr.FactoryArea}" +
                                   $",MainDetectMgr.WorkOrder={MainDetectMgr.WorkOrder},MainDetectMgr.UserCode={MainDetectMgr.UserCode}, MainDetectMgr.LotNo={projSetting.LastLotNo}", (Exception)null);
            }

            // A non-blank customized folder takes precedence and overwrites the path resolved from
            // the expression, even if that resolution succeeded.
            if (!string.IsNullOrWhiteSpace(MainDetectMgr.CustomizedImageFolder))
            {
                detectionInfo.SaveImageDir = MainDetectMgr.CustomizedImageFolder;
            }

            // Collects one line per algorithm tool across every image process flow, in the form
            // "T{Id},min,p99,p999,max". The list is later printed line by line. The StringBuilder
            // joins the same entries into a single comma-separated field.
            var algorithmToolsPerformances = new List<string>();
            var sb = new StringBuilder();
            var algorithmTools = ProjectManager.CurrentProject.ImageProcessFlows
                .SelectMany(x => x.AlgorithmTools.Values).ToArray();
            foreach (var algorithmTool in algorithmTools)
            {
                var str =
                    $"T{algorithmTool.Id},{AlgorithmToolRuntimeUtility.Instance.MinTime(algorithmTool.Id)},{AlgorithmToolRuntimeUtility.Instance.P99Time(algorithmTool.Id)},{AlgorithmToolRuntimeUtility.Instance.P999Time(algorithmTool.Id)},{AlgorithmToolRuntimeUtility.Instance.MaxTime(algorithmTool.Id)}";
                algorithmToolsPerformances.Add(str);
                // Each entry is preceded by a comma. With tools 3 and 7 the builder holds
                // ",T3,…,T7,…", and the leading comma is dropped below.
                sb.Append(",");
                sb.Append(str);
            }

            // With no algorithm tools the builder is empty, and AlgorithmToolsPerformance keeps
            // its default instead of calling ToString(1, -1).
            if (sb.Length > 0)
            {
                detectionInfo.AlgorithmToolsPerformance = sb.ToString(1, sb.Length - 1);
            }

            //记录运行数据  
            LoggerHelper.Info("========运行数据========");
            // The summary below reads its values from the finished record, so the log and the
            // returned DetectionInfo agree. The only extras are the MarkUtility display counters
            // and markCount, which are not stored in the record.
            LoggerHelper.Info($"Lot No: {detectionInfo.LotNo}");
            LoggerHelper.Info("    信息概览");
            LoggerHelper.Info($"相机触发：{detectionInfo.TriggerTimes}");
            LoggerHelper.Info($"背光图片：{detectionInfo.BackImages}");
            LoggerHelper.Info($"面光1图片：{detectionInfo.Front1Images}");
            LoggerHelper.Info($"面光2图片：{detectionInfo.Front2Images}");
            LoggerHelper.Info($"底面图片：{detectionInfo.BottomImages}");
            LoggerHelper.Info($"物料数量：{detectionInfo.Total}");
            LoggerHelper.Info($"未测数量：{detectionInfo.DiscardedCount}");
            LoggerHelper.Info($"NG数量：{detectionInfo.NgCount}");
            // MarkType is stored as an int and cast back to DetectionType4Mark, only to print its
            // description.
            LoggerHelper.Info($"剥料类型：{((DetectionType4Mark)detectionInfo.MarkType).GetDescription()}，剥料次数：{detectionInfo.MarkTimes}");
            LoggerHelper.Info($"MarkDisplayCount：{MarkUtility.Instance.MarkDisplayCount}");
            LoggerHelper.Info($"MarkDisplayPointCount：{MarkUtility.Instance.MarkPointCount}");
            LoggerHelper.Info($"MarkDisplayNgPointCount：{MarkUtility.Instance.MarkNgPointCount}");
            LoggerHelper.Info($"MarkedCount：{MarkUtility.Instance.MarkedCount}");
            LoggerHelper.Info($"MarkingCount：{MarkUtility.Instance.MarkingCount}");
            LoggerHelper.Info($"MarkMissingCount：{MarkUtility.Instance.MarkMissingCount}");
            LoggerHelper.Info($"剥料数量：{detectionInfo.MarkCount}");
            LoggerHelper.Info($"马上要打数量（剥料位置已发给控制卡）：{markCount}");
            LoggerHelper.Info($"未来要打数量（剥料位置未发给控制卡）：{toMarkCount}");
            LoggerHelper.Info($"运动控制卡忽略数量：{detectionInfo.IgnoreMarkCount}");
            LoggerHelper.Info($"错过剥料时机数量：{detectionInfo.UnmarkCount}");
            // lowSpeed and highSpeed are printed as the original floats, not the int values kept
            // in the record.
            LoggerHelper.Info($"传送带最低速度（mm/s）：{lowSpeed}，最高速度（mm/s）：{highSpeed} mm/s");
            // Whole hours use TotalHours, so a run longer than a day does not wrap. For example, 1
            // day 3 h 5 min 9 s prints as 27:05:09, with minutes and seconds taken from their
            // components.
            LoggerHelper.Info($"运行时间：{(int)ts.TotalHours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2}"); //格式化运行时间
            // Distance and average speed are printed with one decimal, while the record keeps them
            // as float.
            LoggerHelper.Info($"走料距离（m）：{distance:F1}");
            LoggerHelper.Info($"平均速度（m/min）：{average:F1}");
            LoggerHelper.Info("    图像对象");
            // The coaxial channel is left out of the thread and queue lines, though its values are
            // in the record.
            LoggerHelper.Info($"背光图片线程数：{detectionInfo.BackImageThreads}");
            LoggerHelper.Info($"面光图片1线程数：{detectionInfo.Front1ImageThreads}");
            LoggerHelper.Info($"面光图片2线程数：{detectionInfo.Front2ImageThreads}");
            LoggerHelper.Info($"合并面光图片线程数：{detectionInfo.FrontImageThreads}");
            LoggerHelper.Info($"底面图片线程数：{detectionInfo.BottomImageThreads}");

            LoggerHelper.Info($"背光图片最大待处理：{detectionInfo.MaxBackImage2Process}");
            LoggerHelper.Info($"面光1图片最大待处理：{detectionInfo.MaxFront1Image2Process}");
            LoggerHelper.Info($"面光2图片最大待处理：{detectionInfo.MaxFront2Image2Process}");
            LoggerHelper.Info($"合并面光图片最大待处理：{detectionInfo.MaxFrontImage2Process}");
            LoggerHelper.Info($"底面图片最大待处理：{detectionInfo.MaxBottomImage2Process}");

            LoggerHelper.Info($"背光子图线程数：{detectionInfo.SubBackImageThreads}");
            LoggerHelper.Info($"面光子图1线程数：{detectionInfo.SubFront1ImageThreads}");
            LoggerHelper.Info($"面光子图2线程数：{detectionInfo.SubFront2ImageThreads}");
            LoggerHelper.Info($"合并面光子图线程数：{detectionInfo.SubFrontImageThreads}");
            LoggerHelper.Info($"底面子图线程数：{detectionInfo.SubBottomImageThreads}");

            LoggerHelper.Info($"背光子图最大待处理：{detectionInfo.MaxSubBackImage2Process}");
            LoggerHelper.Info($"面光1子图最大待处理：{detectionInfo.MaxSubFront1Image2Process}");
            LoggerHelper.Info($"面光2子图最大待处理：{detectionInfo.MaxSubFront2Image2Process}");
            LoggerHelper.Info($"合并面光子图最大待处理：{detectionInfo.MaxSubFrontImage2Process}");
            LoggerHelper.Info($"底面子图最大待处理：{detectionInfo.MaxSubBottomImage2Process}");

            #region 算法性能统计
            // The header matches the column order of every row that follows, including the
            // per-tool lines printed at the end of this region: item name, minimum, 99th
            // percentile, 99.9th percentile, maximum.
            LoggerHelper.Info("    算法性能(ms)");
            LoggerHelper.Info("项目,最小,99%,99.9%,最大");
            LoggerHelper.Info($"待检对象,{detectionInfo.DetectionInProcessMin},{detectionInfo.DetectionInProcessP99}," +
                     $"{detectionInfo.DetectionInProcessP999},{detectionInfo.DetectionInProcessMax}");
            LoggerHelper.Info($"物料检测,{detectionInfo.ObjectDetectionMin},{detectionInfo.ObjectDetectionP99}," +
                     $"{detectionInfo.ObjectDetectionP999},{detectionInfo.ObjectDetectionMax}");
            LoggerHelper.Info($"背光检测,{detectionInfo.BackImageObjectDetectionMin},{detectionInfo.BackImageObjectDetectionP99}," +
                     $"{detectionInfo.BackImageObjectDetectionP999},{detectionInfo.BackImageObjectDetectionMax}");
            LoggerHelper.Info($"面光1检测,{detectionInfo.Front1ImageObjectDetectionMin},{detectionInfo.Front1ImageObjectDetectionP99}," +
                     $"{detectionInfo.Front1ImageObjectDetectionP999},{detectionInfo.Front1ImageObjectDetectionMax}");
            LoggerHelper.Info($"面光2检测,{detectionInfo.Front2ImageObjectDetectionMin},{detectionInfo.Front2ImageObjectDetectionP99}," +
                     $"{detectionInfo.Front2ImageObjectDetectionP999},{detectionInfo.Front2ImageObjectDetectionMax}");
            LoggerHelper.Info($"面光检测,{detectionInfo.FrontImageObjectDetectionMin},{detectionInfo.FrontImageObjectDetectionP99}," +
                     $"{detectionInfo.FrontImageObjectDetectionP999},{detectionInfo.FrontImageObjectDetectionMax}");
            LoggerHelper.Info($"底光检测,{detectionInfo.BottomImageObjectDetectionMin},{detectionInfo.BottomImageObjectDetectionP99}," +
                     $"{detectionInfo.BottomImageObjectDetectionP999},{detectionInfo.BottomImageObjectDetectionMax}");

            // The per-tool lines reuse the strings built earlier, so each tool is printed with the
            // same figures stored in AlgorithmToolsPerformance.
            foreach (var algorithmToolsPerformance in algorithmToolsPerformances)
            {
                LoggerHelper.Info(algorithmToolsPerformance);
            }
            #endregion

            // The marking delay figures are read from the record with one decimal. This method
            // assigns none of them, so they print whatever DetectionInfo holds for them.
            LoggerHelper.Info("    剥料效率(ms)");
            LoggerHelper.Info($"最小延迟：{detectionInfo.MarkDelayMin:F1}");
            LoggerHelper.Info($"99%延迟：{detectionInfo.MarkDelayP99:F1}");
            LoggerHelper.Info($"最大延迟：{detectionInfo.MarkDelayMax:F1}");

            LoggerHelper.Info("====================");

            return detectionInfo;
        }

        /// <summary>
        /// The popup-menu start entry reuses the ribbon start handler with the same sender and
        /// arguments, so both entry points behave the same.
        /// </summary>
        private void pmbiStartDetection_ItemClick(object sender, ItemClickEventArgs e)
        {
            biStartDetection_ItemClick(sender, e);
        }

        /// <summary>
        /// Each popup detection mode writes MarkTimes and MarkType on DeviceManager before
        /// MainDetectMgr.Start is called. This handler selects NoMark with a count of -1.
        /// </summary>
        private void pmbiDetectionWithoutMark_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.MarkTimes = -1;
            DeviceManager.Instance.MarkType = DetectionType4Mark.NoMark;
            MainDetectMgr.Start();
        }

        /// <summary>
        /// AlwaysMark with a count of -1.
        /// </summary>
        private void pmbiDetectionWithAlwaryMark_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.MarkTimes = -1;
            DeviceManager.Instance.MarkType = DetectionType4Mark.AlwaysMark;
            MainDetectMgr.Start();
        }

        /// <summary>
        /// The same AlwaysMark mode, but with MarkTimes set to 5. This is the only handler here
        /// that gives a positive count.
        /// </summary>
        private void pmbiDetectionWithAlwaryMark5_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.MarkTimes = 5;
            DeviceManager.Instance.MarkType = DetectionType4Mark.AlwaysMark;
            MainDetectMgr.Start();
        }

        /// <summary>
        /// The single-field-view mode is the only handler that sets DetectSingleFieldView, and none
        /// of the other handlers shown here clears it. It combines that flag with NormalMark and a
        /// count of -1.
        /// </summary>
        private void pmbiDetectionWithSingle_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.DetectSingleFieldView = true;
            DeviceManager.Instance.MarkTimes = -1;
            DeviceManager.Instance.MarkType = DetectionType4Mark.NormalMark;
            MainDetectMgr.Start();
        }
    }
}
