/*
 * Handles the camera-to-detection side of the device: it cuts each frame into workpiece areas,
 * removes template-sized areas and workpieces already seen at the same belt position, and loads
 * the per-project calibration, blank images, template and AI model. It also counts detections so
 * it can pause after a configured number, drives the tower light and laser outputs through the
 * motion card, and records runtime errors. Cut areas go through the belt-height filter inside
 * GetAreaInfos, and callers pass them to IsDuplicatedWorkpiece, which keeps per-column position
 * lists shared across calls. LoadConfig must size BlankImages and the filename array before
 * LoadBlankImages indexes them.
 */
#pragma warning disable IDE1006

using AnalyseArea;
using DevExpress.XtraEditors;
using SysaLix.EasyCanvas;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Log;
using SysaLix.ZMotion;
using ML.Model;
using ML.Model.Utils;
using Newtonsoft.Json;
using Rectify;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static AnalyseArea.Environment;
using Environment = AnalyseArea.Environment;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class DeviceManager
    {
        /// <summary>
        /// Returns the areas found in one frame, or an empty array with both out sizes at 0 when
        /// cutting throws. The caller keeps ownership of originalImage; it is never changed,
        /// because any preprocessing works on a copy.
        /// </summary>
        public AreaInfo[] GetAreaInfos(string ccdName, long triggerSequence, long captureTriggerTime, Bitmap originalImage, int tolerance, bool isReverse,
            float beltHeight, int depolishedDegree, int minAreaSize,
            float ratio4MinArea, float ratio4MinAreaAtBoarder, Bitmap template, int marginH, int maringV, float angle, int fillHoleMaxSize, int erodeTimes,
            out int retMaxAreaSize, out int retMinAreaSize)
        {
            // Border areas use a scaled minimum; e.g. minAreaSize 1000 with ratio4MinAreaAtBoarder
            // 0.5 gives 500.
            var minAreaSizeAtBoarder = (int)(minAreaSize * ratio4MinAreaAtBoarder);

            retMaxAreaSize = 0;
            retMinAreaSize = 0;

            // Folds a real angle into [-180, 180] (370 becomes 10, -200 becomes 160); the
            // INVALID_ANGLE sentinel is left untouched so it still reads as "no angle".
            if (angle != INVALID_ANGLE)
            {
                while (angle > 180)
                {
                    angle -= 360;
                }
                while (angle < -180)
                {
                    angle += 360;
                }
            }

            try
            {
                AreaInfo[] areaInfos = null;

                // clone stays an alias of the original unless a preprocessing step needs to write
                // pixels.
                Bitmap clone = originalImage;
                if (depolishedDegree > 0)
                {
                    clone = ImageUtility.CloneBitmap(originalImage);
                    Environment.Instance.processFrostedBack(clone, depolishedDegree);
                }

                if (isReverse)
                {
                    // Reuses the frosted copy if one exists, otherwise copies now so inversion
                    // never writes into the caller's bitmap.
                    clone = clone == originalImage ? ImageUtility.CloneBitmap(originalImage) : clone;

                    PictureProcessCaller.PictureProcessArithm.inverseGray(clone);
                }

                int maxAreaSize = 0, minAreaSize_ = 0;
                // Without a template the angle is replaced by INVALID_ANGLE, so a supplied angle
                // only takes effect together with a template.
                Environment.Instance.analyseAreaWithWhiteBack(clone, tolerance, minAreaSize, out maxAreaSize, out minAreaSize_,
                    ratio4MinArea, minAreaSizeAtBoarder, marginH, maringV, template == null ? INVALID_ANGLE : angle, fillHoleMaxSize, erodeTimes,
                        false, out areaInfos, template, null);
                // Each area carries the trigger time of the frame it was cut from.
                for (int i = 0; i < areaInfos.Length; i++)
                {
                    areaInfos[i].captureTriggerTime = captureTriggerTime;
                }

                retMaxAreaSize = maxAreaSize;
                retMinAreaSize = minAreaSize_;

                #region 丢弃负坐标数据

                // Areas whose centre has a negative X or Y are dropped.
                List<AreaInfo> finalAreaInfos = new List<AreaInfo>();
                foreach (var areaInfo in areaInfos)
                {
                    if (areaInfo.center.X >= 0 && areaInfo.center.Y >= 0)
                    {
                        finalAreaInfos.Add(areaInfo);
                    }
                }
                areaInfos = finalAreaInfos.ToArray();

                #endregion

                #region 规避OpenCV返回数据中不同相机取图的切图数据可能在触发时间轴上有交叉的问题

                // Disposes only a copy made above; the original bitmap belongs to the caller.
                if (depolishedDegree > 0 || isReverse)
                {
                    clone.Dispose();
                }

                if (areaInfos.Length != 0)
                {
                    // The final Where keeps only areas for which FilterByBeltHeight returns true,
                    // i.e. drops those judged to be template-sized.
                    areaInfos = areaInfos.GroupBy(a => a.captureTriggerTime.GetHashCode())
                        .OrderByDescending(g => g.Key)
                        .SelectMany(g => g)
                        .Where(i => FilterByBeltHeight(i, beltHeight))
                        .ToArray();
                }

                #endregion

                return areaInfos;
            }
            catch (Exception ex)
            {
                // Logs the camera name and trigger sequence so a failed cut can be matched to its
                // frame.
                LoggerHelper.Error(string.Format("MainDetectMgr.IsDetecting={0}, {1} TriggerSequence:{2} 切图失败", MainDetectMgr.IsDetecting, ccdName, triggerSequence), ex);
                try
                {
                    LoggerHelper.Error(string.Format("MainDetectMgr.IsDetecting={0}, analyseAreaWithWhiteBack错误, 尝试获取图像属性，template==null:{1}", MainDetectMgr.IsDetecting, template == null), null);
                    LoggerHelper.Error(string.Format("MainDetectMgr.IsDetecting={0}, analyseAreaWithWhiteBack错误, 尝试获取图像属性，template.Width ={1}", MainDetectMgr.IsDetecting, template?.Width ?? 0), null);
                }
                catch (Exception ex2)
                {
                    LoggerHelper.Error(string.Format("MainDetectMgr.IsDetecting={0}, LoggerHelper.Error(analyseAreaWithWhiteBack错误)出错, {1}", MainDetectMgr.IsDetecting, ex2.Message), ex2);
                }
                // A dump is written only while detection is running.
                if (MainDetectMgr.IsDetecting)
                {
                    Dump("analyseAreaWithWhiteBack");
                }

            }
            // Reached only through the catch block.
            return new AreaInfo[0];
        }

        /// <summary>
        /// 通过皮带高度（毫米）过滤识别出的ROI
        /// </summary>
        /// <param name="beltHeightMm"></param>
        /// <returns>false是面积较大的物体（取图区域较大），认为是模板图像，过滤掉</returns>
        bool FilterByBeltHeight(AreaInfo areaInfo, float beltHeightMm)
        {
            // f marks the area for discarding; the method returns its negation, so true means
            // keep.
            bool f = false;

            // A belt height of zero or less turns the filter off and every area is kept.
            if (beltHeightMm > 0)
            {
                var width = (int)areaInfo.width;
                var height = (int)areaInfo.height;

                // Rotates the angle into [-45, 45] in 90 degree steps, swapping width and height
                // at each step; e.g. 60 becomes -30 with the two sides exchanged.
                while (areaInfo.angle > 45)
                {
                    areaInfo.angle -= 90;
                    var tmp = width;
                    width = height;
                    height = tmp;
                }

                while (areaInfo.angle < -45)
                {
                    areaInfo.angle += 90;
                    var tmp = width;
                    width = height;
                    height = tmp;
                }

                var realHeight = height;
                var realWidth = (int)areaInfo.width;
                // Discards an area whose rotated height reaches (beltHeightMm - 2) converted to
                // pixels and whose size fills at least 90% of its unrotated width times height.
                // Example: beltHeight 52 and PixelLength 0.1 give 500 px; height 520, width 300
                // and size 150000 (at least 0.9 × 156000 = 140400) is discarded.
                if (realHeight >= (beltHeightMm - 2) / SettingManager.DeviceSetting.PixelLength
                    && areaInfo.size >= realWidth * (int)areaInfo.height * 0.9)
                {
                    f = true;
                }
            }

            return !f;
        }

        /// <summary>
        /// 当前各个相机已经接收到的图像的个数
        /// </summary>
        public int[] ImageReceivedNumber
        {
            get
            {
                // With nothing received yet every camera reads 0; otherwise cameras missing from
                // the map also read 0.
                if (_imageReceivedNumberMap.Count == 0)
                {
                    return new int[CameraCount];
                }

                return Enumerable.Range(0, CameraCount).Select(x => _imageReceivedNumberMap.TryGetValue(x, out int number) ? number : 0).ToArray();
            }
        }

        /// <summary>
        /// 剔废、气压降低报警后，暂停检测
        /// </summary>
        public bool PauseAfterNgDisposal { get; set; }

        /// <summary>
        /// 是否提早找人工确认报警
        /// </summary>
        public bool EarlyManualConfirmation { get; set; }

        /// <summary>
        /// Builds the rectification from the stored device settings.
        /// </summary>
        public bool InitRectifyAndCalibration()
        {
            return this.InitRectifyAndCalibration(SettingManager.DeviceSetting.CalibrationStrings, new PointF(SettingManager.DeviceSetting.CalibrationX, SettingManager.DeviceSetting.CalibrationY), SettingManager.DeviceSetting.PixelLength);
        }

        public bool InitRectifyAndCalibration(List<string> calibrationStrings, PointF point, double pixelLength)
        {
            // Needs at least as many calibration strings as CCDName members minus one, otherwise
            // nothing is built and false is returned.
            if (calibrationStrings.Count < Enum.GetValues(typeof(CCDName)).Length - 1)
            {
                return false;
            }

            var cameraSize = new Size(SettingManager.DeviceSetting.CameraImageWidth, SettingManager.DeviceSetting.CameraImageHeight);
            var cameraSize4BuildEnv = new Size(SettingManager.DeviceSetting.CameraImageWidth, SettingManager.DeviceSetting.CameraImageHeight);

            for (int i = 0; i < calibrationStrings.Count; i++)
            {
                string ccdName = Enum.GetName(typeof(CCDName), i);

                Bitmap bitmap = new Bitmap(cameraSize.Width, cameraSize.Height, PixelFormat.Format8bppIndexed);

                // Each index i builds Rectify instance i. The first failure shows a message box
                // and returns false, so later cameras are left unbuilt.
                if (!Rectify.Rectify.getInstance(i).buildEnvForRectifyWithQRDotBoardFast(calibrationStrings[i], cameraSize, cameraSize4BuildEnv, point, false, pixelLength))
                {
                    XtraMessageBox.Show(string.Format("CCD{0}-{1}初始化标定矩阵失败：{2}", i, ccdName, Rectify.Rectify.LastError), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bitmap.Dispose();
                    return false;
                }
                else
                {
                    bitmap.Dispose();
                }
            }

            return true;
        }

        public void LoadBlankImages()
        {
            // Disposes the previous images before the slots are overwritten; null slots are
            // skipped.
            foreach (var blankImage in BlankImages)
            {
                blankImage?.Dispose();
            }

            // Loops over the configured filenames, so BlankImages needs at least that many slots.
            // A slot stays null when its name is blank or its file does not exist.
            for (int i = 0; i < SettingManager.ProjectSetting.BlankImageFilenames.Length; i++)
            {
                BlankImages[i] = null;
                var blankImageFileName = SettingManager.ProjectSetting.BlankImageFilenames[i];
                if (!string.IsNullOrWhiteSpace(blankImageFileName))
                {
                    // Blank images are read from the blank-image folder under the current
                    // project's base directory.
                    string path = Path.Combine(ProjectManager.CurrentProject.BaseDir, Instance.BlankImageFolderName, blankImageFileName);
                    if (File.Exists(path))
                    {
                        BlankImages[i] = ImageUtility.LoadBitmapFromFile(path);
                    }
                }
            }
        }

        public void LoadConfig()
        {
            // Both arrays are created here because LoadBlankImages indexes them; a newly created
            // filename array is saved to the project setting at once.
            if (BlankImages == null)
            {
                BlankImages = new Bitmap[CameraCount];
            }
            if (SettingManager.ProjectSetting.BlankImageFilenames == null)
            {
                SettingManager.ProjectSetting.BlankImageFilenames = new string[CameraCount];
                SettingManager.SaveProjectSetting();
            }
            LoadBlankImages();

            //通常切图的模板图像都是在主相机拍摄的，加载模板图像制作检测框时，有可能主相机还没有工作
            LoadTemplateImage(SettingManager.ProjectSetting.Camera4ImageCutting);

            // The model loads only when AI cutting is enabled.
            LoadAIModel();


        }

        public void LoadAIModel()
        {
            if (SettingManager.ProjectSetting.ImageCuttingByAI)
            {
                var path = Path.Combine(ProjectManager.CurrentProject.BaseDir, ImageCutTool.ModelFilename);

                // The model file is read from the current project's base directory.
                ImageCutTool.Instance.InitModel(path);
            }
        }

        public void LoadTemplateImage(int ccdIndex)
        {
            // Returns without doing anything when no position-correction tool is configured.
            if (SettingManager.ProjectSetting == null || SettingManager.ProjectSetting.PositionCorrectionInfo == null || SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool == null)
            {
                return;
            }

            var imageProcessFlowConfig = ProjectManager.CurrentProject.GetImageProcessFlow(ccdIndex);

            // Takes the reference image from the given camera's process flow, hands it to the
            // position-correction tool, then has the tool load its template from it.
            var referenceImage = imageProcessFlowConfig.GetReferenceImage(SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool.DetectionReferenceImageCode);
            SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool.DetectionReferenceImage = referenceImage;
            (SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool as ITemplateAlgorithmTool).LoadTemplate();
        }

        /// <summary>
        /// Returns true when the area should be skipped, either as a repeat of a workpiece already
        /// cut or because its position cannot be resolved.
        /// </summary>
        bool IsDuplicatedWorkpiece(long triggerSequence, int index, AreaInfo areaInfo)
        {
            // Offline mode, a stopped detector and single-field view never report duplicates.
            if (SettingManager.DeviceSetting.IsOffline || !MainDetectMgr.IsStarted || this.DetectSingleFieldView)
            {
                return false;
            }

            {
                // A trigger with no recorded encoder position is treated as a duplicate so that
                // its area is skipped.
                if (!TriggerPositions.TryGetValue(triggerSequence, out var currentPos))
                {
                    LoggerHelper.Error(string.Format("检测重复物料时未找到Trigger Sequence为{0}的编码器触发位置，不应该出现此错误", triggerSequence), null);
                    return true;
                }

                var band_left_edge = SettingManager.ProjectSetting.WorkpieceSetting.BandLeftEdge;
                var band_right_edge = SettingManager.ProjectSetting.WorkpieceSetting.BandRightEdge;

                // X is mirrored against the image width and converted to belt units with
                // PixelLength.
                float realX = (float)((SettingManager.DeviceSetting.CameraImageWidth - areaInfo.center.X) * SettingManager.DeviceSetting.PixelLength);
                // The column comes from centre Y across the band; e.g. left 100, right 1100, Rows
                // 4 and Y 600 give (500 × 4) / 1000 = 2.
                var columIndex = (int)((areaInfo.center.Y - band_left_edge) * SettingManager.ProjectSetting.WorkpieceSetting.Rows
                        / (band_right_edge - band_left_edge));

                if (columIndex < 0)
                {
                    LoggerHelper.Warn(string.Format("检测重复物料时图片错误，columIndex < 0, Trigger Sequecne: {0}, Index={1}, rowIndex={2}, centerX={3:F0}, Rows={4}, BandLeftEdge={5}, BandRightEdge={6}", triggerSequence, index, columIndex, areaInfo.center.Y, SettingManager.ProjectSetting.WorkpieceSetting.Rows, SettingManager.ProjectSetting.WorkpieceSetting.BandLeftEdge, SettingManager.ProjectSetting.WorkpieceSetting.BandRightEdge));
                    return true;
                }

                // The upper bound is the largest key in MarkItems; columns at or beyond it are
                // skipped.
                if (columIndex >= SettingManager.ProjectSetting.MarkSetting.MarkItems.Keys.Max())
                {
                    LoggerHelper.Warn(string.Format("检测重复物料时图片错误，columIndex >= Rows.Length，Trigger Sequecne: {0}, Index={1}, columIndex={2}, centerX={3:F0}, Rows={4}, BandLeftEdge={5}, BandRightEdge={6}", triggerSequence, index, columIndex, areaInfo.center.Y, SettingManager.ProjectSetting.WorkpieceSetting.Rows, SettingManager.ProjectSetting.WorkpieceSetting.BandLeftEdge, SettingManager.ProjectSetting.WorkpieceSetting.BandRightEdge));
                    return true;
                }

                if (!this._workpiecePositionMap.ContainsKey(columIndex))
                {
                    LoggerHelper.Error(string.Format("检测重复物料时，_workpiecePositionMap[{0}]=null", columIndex), null);
                    return true;
                }
                // Locks the column's own list so that concurrent checks on one column run one at a
                // time, while other columns are not blocked.
                lock (this._workpiecePositionMap[columIndex])
                {
                    // The absolute position is the encoder position at the trigger plus the
                    // mirrored X offset.
                    var position = (float)(currentPos + (realX));

                    LoggerHelper.Info(string.Format("行列：{0}, Pos：{1}", columIndex, position));

                    var detectedPositions = this._workpiecePositionMap[columIndex];
                    const int duplicatedCheckNumber = 50;
                    // Only the last 50 recorded positions in the column are compared; one within 2
                    // units counts as a duplicate, is counted, and is not added again.
                    for (var i = detectedPositions.Count - 1; i >= detectedPositions.Count - duplicatedCheckNumber && i >= 0; i--)
                    {
                        if (Math.Abs(detectedPositions[i] - position) < 2)
                        {
                            {
                                _duplicatedNumber++;
                                LoggerHelper.Info($"Trigger Sequecne: {triggerSequence}, Index:{index} 此料已经被切过一次，本次忽略，忽略物料个数:{_duplicatedNumber}");
                            }
                            return true;
                        }
                    }

                    // A new position is appended, so later frames of the same workpiece match it.
                    this._workpiecePositionMap[columIndex].Add(position);
                }
            }
            return false;
        }

        public void OnObjectDetectionEventHandler(ObjectDetectionEventNotificationData eventData)
        {
            // Only ImageProcess events are handled, and none while offline.
            if (eventData.EventType != ObjectDetectionEventNotificationType.ImageProcess)
            {
                return;
            }

            if (SettingManager.DeviceSetting.IsOffline)
            {
                return;
            }

            ProcessMark(eventData);

            // A pause count of zero or less turns the periodic pause off and also keeps the
            // divisions in ProcessNumber4PausingDetection away from zero.
            if (SettingManager.DeviceSetting.IsOffline || SettingManager.ProjectSetting.Number4PausingDetection <= 0)
            {
                return;
            }

            ProcessNumber4PausingDetection();
        }


        void ProcessNumber4PausingDetection()
        {
            // Locks so that concurrent events compare and update NumberDetected together.
            lock (_obj4NumberDetected)
            {
                // Pauses when Total has crossed a multiple of N since the last recorded count;
                // e.g. N 100, NumberDetected 195 and Total 203 give 1 < 2, so it pauses. While
                // NumberDetected is 0 no pause happens.
                if (NumberDetected > 0 && NumberDetected / SettingManager.ProjectSetting.Number4PausingDetection < MainDetectMgr.YieldStatistics.Total / SettingManager.ProjectSetting.Number4PausingDetection)
                {
                    PauseDetection();

                    EventNotificationCenter.Publish(new DetectionPauseNotification()
                    {
                        Number = SettingManager.ProjectSetting.Number4PausingDetection
                    });
                }

                // NumberDetected only moves forward, to the latest Total.
                if (NumberDetected < MainDetectMgr.YieldStatistics.Total)
                {
                    NumberDetected = MainDetectMgr.YieldStatistics.Total;
                }
            }
        }

        public void PauseDetection()
        {
            // Writes the paused state to the motion card, clears the green button output, shows
            // yellow, turns the membrane off, stops the stopwatch and schedules clearing of
            // capture times.
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, VarDeviceState, (float)DeviceState.Paused);
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4GreenLightButton, 0);
            SetThreeLightYellowOn();
            TurnOnMembrane(false);
            StopWatch.Stop();
            ClearLatestCaptureImageTimes();
        }

        public void SetThreeLightRedOn()
        {
            // All three lamp outputs are cleared before one is set, so just one lamp is lit
            // afterwards; the yellow and green setters follow the same order.
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightRed, 0);
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightYellow, 0);
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightGreen, 0);

            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightRed, 1);
        }

        public void SetThreeLightYellowOn()
        {
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightRed, 0);
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightYellow, 0);
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightGreen, 0);

            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightYellow, 1);
        }

        public void SetThreeLightGreenOn()
        {
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightRed, 0);
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightYellow, 0);
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightGreen, 0);

            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ThreeLightGreen, 1);
        }

        public void SetGalvanometerLaserOn(bool on)
        {
            // Writes 1 or 0 to the laser output.
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4GalvanometerLaserput4Laser, (uint)(on ? 1 : 0));
        }

        public void ClearLatestCaptureImageTimes()
        {
            // Runs on a background task, so the caller is not blocked by the wait.
            Task.Run(() =>
            {
                var timespanList = Instance.GetMaxLatestCaptureImageTimes();
                // Waits 1.5 times the largest capture interval; e.g. a 200 ms maximum gives a 300
                // ms delay.
                var delay = (int)(timespanList.Max() * 1.5);
                LoggerHelper.Info($"相机取图时间间隔最大值分别为：（{string.Join(",", timespanList)}），等待 {delay} ms后清空相机取图时间间隔队列");
                Thread.Sleep(delay);
                this.ClearLatestCaptureTimeQueuesRightNow();
            });
        }

        public void PulishRuntimeError(RuntimeError error)
        {
            // Stops the conveyor belt before publishing the error.
            TurnOnConveyBelt(false, true);
            EventNotificationCenter.Publish(error);
            if (!string.IsNullOrWhiteSpace(error.Remark))
            {
                LoggerHelper.Error(error.Remark, null);
            }
            // Reloads the project setting so that the saved error carries the current lot number
            // along with the user and project name.
            var projectSetting = ProjectManager.CurrentProject.LoadSetting<SysaLix.EVSLib.Settings.ProjectSetting>(EVSCore.Project.ProjectSettingType.Setting, false);
            SysaLix.Authority.Tool.DBHelper.SaveRuntimeError(error, SysaLix.Authority.SessionManager.User.ToString(), ProjectManager.CurrentProject.Name, projectSetting.LastLotNo);
        }
    }
}
