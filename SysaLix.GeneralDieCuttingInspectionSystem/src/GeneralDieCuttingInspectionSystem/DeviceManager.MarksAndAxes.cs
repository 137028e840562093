/*
 * Handles the per-product result step of die-cutting inspection and the motion-card I/O around it.
 * ProcessMark receives a detection event and first reports the result to the MES queue through
 * ProcessMesData. It then decodes the first image's tag, maps the product's position to a mark
 * column, and enqueues a WorkpiecePoint in MarkUtility at an index derived from the trigger
 * sequence. NG points also get rendered images queued for manual confirmation through
 * ChangeNgCheckObject. The remaining methods drive the ZMotion card through _motionCardHandle
 * (inputs, outputs, homing, absolute, relative and velocity moves), and each X/Y move method first
 * passes through CheckAxisZAndEstop. ChangeUpperCameraSetting switches one camera between the
 * settings of different flows and remembers the last applied flow in _lastCcdIndex.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SysaLix.Dump;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using SysaLix.ZMotion;
using SysaLix.Plugin.Cameras.VirtualCamera;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class DeviceManager
    {
        /// <summary>
        /// 打Mark
        /// </summary>
        /// <param name="eventData"></param>
        private void ProcessMark(ObjectDetectionEventNotificationData eventData)
        {
            // Looks up the stored detection by event sequence. A missing entry is logged only
            // while detection is running, so events that arrive after a stop return silently.
            var detection = MainDetectMgr.GetProjectDetection(eventData.Sequence);
            if (detection == null)
            {
                if (MainDetectMgr.IsStarted)
                    LoggerHelper.Error($"检测结果打Mark出错，ProjectDetection不存在，Sequence：{eventData.Sequence}");
                return;
            }

            // The MES line is enqueued before any tag parsing, so a result is reported even when
            // the mark step below exits early.
            ProcessMesData(detection);

            LoggerHelper.Info($"Sequence：{eventData.Sequence}, 检测结果为NG：{detection.IsNG}");
            // Only the first flow's first image is read for the tag, so the other flows' images
            // play no part in placing the mark.
            var imageProcessFlowDetection = detection.DetectionResult.Values.First();


            var imageTag = imageProcessFlowDetection.Images[0].BitmapImage?.Tag?.ToString();
            if (imageTag == null)
            {
                LoggerHelper.Error($"检测结果打Mark出错，ImageTag不存在，Sequence：{eventData.Sequence}");
                return;
            }

            // Tag fields used here: 0 trigger sequence, 1 index, 2-3 centre, 4-5 area, 6 angle, 7
            // area size, 8-11 the size, H, V and angle flags (8-9 read as layout). Field 0 is converted outside
            // the try, so a non-numeric value throws to the caller.
            var tags = imageTag.Split(Instance.ImageTagSeparator);

            var triggerSequence = Convert.ToInt32(tags[0]);
            // A trigger sequence with no recorded encoder position ends processing here, and no
            // point is queued.
            if (!Instance.TriggerPositions.TryGetValue(triggerSequence, out var lastAxisX))
            {
                LoggerHelper.Error($"未找到Trigger Sequence为{triggerSequence}的编码器触发位置，不应该出现此错误");
                return;
            }

            // From here on, a malformed tag is caught below and logged, and nothing is queued.
            // This covers fewer than 12 fields, a flag that is not "True" or "False" for
            // Convert.ToBoolean, or a non-numeric value.
            try
            {
                /// 图片标签
                var hasLayout = Convert.ToBoolean(tags[8]) || Convert.ToBoolean(tags[9]);
                var hasDamageHole = Convert.ToBoolean(tags[10]);
                var hasSoilingEdge = Convert.ToBoolean(tags[11]);
                // A product counts as NG for marking if the algorithm flagged it or if any of the
                // three tag flags is set. This holds even when layout detection is disabled in
                // settings.
                var isNg = detection.IsNG || hasLayout || hasDamageHole || hasSoilingEdge;


                // This is the layout-only case: the algorithm passed, but a tag flag is set and
                // layout detection is enabled. It is added to the NG yield count, and a JPEG clone
                // is queued into a "-Layout" folder for the lot, while the original bitmap stays
                // in use below.
                if (!detection.IsNG && SettingManager.ProjectSetting.LayoutSetting.EnableLayoutDetection && (hasLayout || hasDamageHole || hasSoilingEdge))
                {
                    MainDetectMgr.YieldStatistics.IncreaseNg(true, false);

                    var lotNo = GetLotNo();
                    var param = new ImageSaveParam();
                    var saveFormat = ImageFormat.Jpeg;
                    var imageName = $"{DateTime.Now:yyyy-MM-dd-HH-mm}-{triggerSequence}-Layout.{saveFormat.ToString().ToLower()}";
                    var imagePath = Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), lotNo + "-Layout", imageName);
                    param.FileName = imagePath;
                    param.SaveFormat = saveFormat;
                    param.Image = imageProcessFlowDetection.Images[0].BitmapImage.CloneBitmap();
                    param.AutoDispose = true;
                    ImageSaveQueue.Enqueue(param);
                }

                // The current trigger image index is used both to measure how far this result lags
                // behind the line and as the base for the queue index.
                var ngProductIdx = GetTriggerImageIndex();

                var distance = ngProductIdx - triggerSequence;
                // In NormalMark mode, pending missing marks raise a runtime error carrying the lag
                // distance, but processing still continues and queues this point.
                if (MarkUtility.Instance.MarkMissingCount > 0 && MarkType == DetectionType4Mark.NormalMark)
                {
                    var message = $"检测停止，超过白板还有 {MarkUtility.Instance.MarkMissingCount} 个NG产品漏剥料，请降低速度";

                    var runtimeError = new RuntimeError
                    {
                        Type = RuntimeErrorType.MissingMarkPosition,
                        Sequence = detection.Sequence,
                        Distance = distance,
                        Remark = message
                    };

                    PulishRuntimeError(runtimeError);
                }


                // This equals triggerSequence + NgImageOffsetNum, because distance cancels
                // ngProductIdx. Example: ngProductIdx 120, triggerSequence 100 and offset 5 give
                // distance 20 and idx 105.
                long idx = ngProductIdx + this.NgImageOffsetNum - distance;


                var index = Convert.ToInt32(tags[1]);

                var centerX = Convert.ToInt32(tags[2]);
                var centerY = Convert.ToInt32(tags[3]);

                var areaX = Convert.ToInt32(tags[4]);
                var areaY = Convert.ToInt32(tags[5]);
                var angle = Convert.ToSingle(tags[6]);

                /// 异常值
                var areaSize = Convert.ToInt32(tags[7]);

                var leftLineRectMachine = SettingManager.ProjectSetting.WorkpieceSetting.BandLeftEdge;
                var rightLineRectMachine = SettingManager.ProjectSetting.WorkpieceSetting.BandRightEdge;
                var bandWidth = (float)(centerX * SettingManager.DeviceSetting.PixelLength);

                // Maps the tag's Y coordinate across the band between the left and right edges
                // into Rows equal columns. Example: centerY 350, edges 100 and 600, Rows 4 give
                // (250 × 4) / 500 = 2, so the key is 3.
                var columIndex = (centerY - leftLineRectMachine) * SettingManager.ProjectSetting.WorkpieceSetting.Rows /
                    (rightLineRectMachine - leftLineRectMachine)
                    ;

                // A position left of the band edge yields a negative column; it is logged and
                // dropped.
                if (columIndex < 0)
                {
                    LoggerHelper.Warn($"图片错误，columIndex < 0, Trigger Sequecne: {triggerSequence}, Index={index}, columIndex={columIndex}, centerX={centerX:F0}, Rows={SettingManager.ProjectSetting.WorkpieceSetting.Rows}, BandLeftEdge={SettingManager.ProjectSetting.WorkpieceSetting.BandLeftEdge}, BandRightEdge={SettingManager.ProjectSetting.WorkpieceSetting.BandRightEdge}");
                    return;
                }

                // MarkItems keys are 1-based (see columnKey), so the largest accepted column is
                // the largest key minus one. An empty MarkItems makes Max() throw, which the catch
                // below logs.
                if (columIndex >= SettingManager.ProjectSetting.MarkSetting.MarkItems.Keys.Max())
                {
                    LoggerHelper.Warn($"图片错误，columIndex >= Rows.Length，Trigger Sequecne: {triggerSequence}, Index={index}, columIndex={columIndex}, centerX={centerX}, Rows={SettingManager.ProjectSetting.WorkpieceSetting.Rows}, BandLeftEdge={SettingManager.ProjectSetting.WorkpieceSetting.BandLeftEdge}, BandRightEdge={SettingManager.ProjectSetting.WorkpieceSetting.BandRightEdge}");
                    return;
                }

                var columnKey = columIndex + 1;
                // Keys need not be contiguous, so a column inside the range can still have no mark
                // entry.
                if (!SettingManager.ProjectSetting.MarkSetting.MarkItems.ContainsKey(columnKey))
                {
                    LoggerHelper.Error($"未找到剥料信息, SettingManager.ProjectSetting.MarkSetting.MarkItems.Keys=({string.Join(",", SettingManager.ProjectSetting.MarkSetting.MarkItems.Keys)}), columnKey:{columnKey}");
                    return;
                }

                var markItem = SettingManager.ProjectSetting.MarkSetting.MarkItems[columnKey];



                var XPos = columIndex;
                var YPos = markItem.OffsetX;

                // A disabled column queues no point and sends nothing to manual confirmation.
                if (!markItem.Enable) return;

                // With MarkTimes at zero or below, the point keeps the computed NG state.
                // Otherwise every point is queued as NG, but only real NG results still go to
                // confirmation.
                if (MarkTimes <= 0)
                {
                    var workpiecePoint = new WorkpiecePoint
                    {
                        IsNg = isNg,
                        Location = new Point(centerX, centerY),
                        Size = new Size(areaX, areaY),
                        AreaSize = areaSize,
                        Angle = angle,
                        Column = columIndex,
                        Sequence = eventData.Sequence,
                        IsManuallyConfirmed = false
                    };

                    // Queued under idx, the trigger sequence shifted by the configured offset, not
                    // under the event sequence.
                    MarkUtility.Instance.EnqueueNgImageIndex((long)idx, workpiecePoint);
                    if (isNg)
                    {
                        // NG products are also placed in the manual confirmation queue, with the
                        // point's ruler position in millimetres.
                        ChangeNgCheckObject(detection.DetectionResult, eventData.Sequence, idx, workpiecePoint.CenterRulerMm);
                    }
                }
                else
                {
                    var workpiecePoint = new WorkpiecePoint
                    {
                        IsNg = true,
                        Location = new Point(centerX, centerY),
                        Size = new Size(areaX, areaY),
                        AreaSize = areaSize,
                        Angle = angle,
                        Column = columIndex,
                        Sequence = eventData.Sequence,
                        IsManuallyConfirmed = false
                    };

                    MarkUtility.Instance.EnqueueNgImageIndex((long)idx, workpiecePoint);

                    if (isNg)
                    {
                        ChangeNgCheckObject(detection.DetectionResult, eventData.Sequence, idx, workpiecePoint.CenterRulerMm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the whole raw tag so the failing field can be identified. Returns inside
                // the try happen after the MES line and any layout image have already been queued.
                LoggerHelper.Error($"剥料出错，Sequence: {eventData.Sequence}, Trigger Sequecne: {triggerSequence}, Image Tag:{imageTag}", ex);
            }
        }

        /// <summary>
        /// Builds a map from CCD index to a rendered result image for every flow, then registers
        /// the workpiece for manual confirmation. The third argument is the mark queue index that
        /// ProcessMark computed.
        /// </summary>
        private void ChangeNgCheckObject(ConcurrentDictionary<int, ImageProcessFlowDetection> detectionResult, long sequence, long triggerSequence, PointF centerRulerMm)
        {
            var images = new Dictionary<int, Bitmap>();
            foreach (var ccdResult in detectionResult.Values)
            {
                foreach (var image in ccdResult.Images)
                {
                    Bitmap bitmap = null;
                    // An image without a bitmap still gets an entry, with a null value, under its
                    // CCD index.
                    if (image?.BitmapImage != null)
                    {
                        // Reloads the project setting for each image, so changes to pen, font or
                        // ROI options apply to the next render.
                        var projectSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>(ProjectSettingType.ProjectSetting);
                        var penWidth = projectSetting.PenWidth;
                        var fontSize = projectSetting.FontSize;
                        var displayResultAlgorithmIds = projectSetting.DisplayResultAlgorithmIds;
                        var saveResultImageOkAlgorithmRoi = projectSetting.SaveResultImageOkAlgorithmRoi;
                        var saveResultImageNgAlgorithmRoi = projectSetting.SaveResultImageNgAlgorithmRoi;
                        var saveResultImageOkAlgorithmResult = projectSetting.SaveResultImageOkAlgorithmResult;
                        var saveResultImageNgAlgorithmResult = projectSetting.SaveResultImageNgAlgorithmResult;

                        bitmap = ImageSaveQueue.RenderDetecionResult(image.BitmapImage, ccdResult.AlgorithmTools,
                            penWidth, fontSize, displayResultAlgorithmIds,
                            saveResultImageOkAlgorithmRoi, saveResultImageNgAlgorithmRoi,
                            saveResultImageOkAlgorithmResult, saveResultImageNgAlgorithmResult);

                        // Copies the original tag onto the rendered bitmap so consumers can parse
                        // the same fields from it.
                        bitmap.Tag = image.BitmapImage.Tag;
                    }

                    // Keyed by CCD index, so if a flow has several images, the last one processed
                    // is the one stored.
                    images[ccdResult.CCDIndex] = bitmap;
                }
            }

            LoggerHelper.Info($"加入人工确认队列：{sequence},{triggerSequence}");
            // TryAdd keeps the first entry if the sequence is already waiting for confirmation; a
            // duplicate is ignored.
            Instance.Workpieces2Confirmation.TryAdd(sequence, new Workpiece2Confirmation
            {
                Sequence = sequence,
                TriggerSequence = triggerSequence,
                Images = images,
                DetectResult = detectionResult,
                CenterRulerMm = centerRulerMm
            });
        }

        /// <summary>
        /// Builds one comma-separated MES line (sequence, OK/NG, image path, lot number) and
        /// enqueues it on _mesData. The path points to where the raw image of the relevant CCD is
        /// expected under the OK or NG folder.
        /// </summary>
        private void ProcessMesData(ProjectDetection projectDetection)
        {
            var projectSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>(ProjectSettingType.ProjectSetting);
            var lotNo = projectSetting.LastLotNo;
            /// 序号
            var sequenceNo = projectDetection.Sequence.ToString();
            /// 结果
            var result = projectDetection.IsNG ? "NG" : "OK";
            var okBaseImagePath = Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), GetInitSequenceString() + "-OKImages");
            var ngBaseImagePath = Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), GetInitSequenceString() + "-NGImages");
            var imageName = string.Empty;
            // The extension comes from the NG or OK save format setting, matching the folder
            // chosen below.
            var fileExt = projectDetection.IsNG ? projectSetting.SaveNgImageFormat : projectSetting.SaveOkImageFormat;
            if (projectDetection.IsNG)
            {
                // CCD indices are sorted so that the lowest-numbered NG flow names the image.
                // Example: sequence 57 with CCD2 as the first NG flow gives "57-CCD2-0-Raw.<ext>".
                var indeices = projectDetection.DetectionResult.Keys.ToArray();
                Array.Sort(indeices);
                for (var i = 0; i < indeices.Length; i++)
                {
                    var ccdResult = projectDetection.GetImageProcessFlowDetection(indeices[i]);
                    if (ccdResult.IsNG)
                    {
                        imageName = $"{sequenceNo}-CCD{ccdResult.CCDIndex}-0-{ImageSaveDataType.Raw}.{fileExt}";
                        break;
                    }
                }
            }
            else if (projectSetting.SaveOKImage)
            {
                // OK products name an image only when OK images are saved, taking the first flow
                // in the result.
                var ccdResult = projectDetection.DetectionResult.First().Value;
                imageName = $"{sequenceNo}-CCD{ccdResult.CCDIndex}-0-{ImageSaveDataType.Raw}.{fileExt}";
            }

            var baseImagePath = projectDetection.IsNG ? ngBaseImagePath : okBaseImagePath;
            // With no image name (OK images not saved, or no single flow flagged NG), the path
            // field is an empty string, and the line still has four fields.
            var imageFullPath = string.IsNullOrWhiteSpace(imageName) ? string.Empty : Path.Combine(baseImagePath, imageName);

            // The lot number here comes from LastLotNo in the project setting, not from GetLotNo
            // used for layout images.
            var message = sequenceNo + "," + result + "," + imageFullPath + "," + lotNo;
            _mesData.Enqueue(message);
        }

        public bool GetInputPort4HasTape()
        {
            uint val = 0;
            // Reads the configured tape-sensor input; val starts at 0, so the method returns true
            // only if the card writes 1.
            ZMCAux.ZAux_Direct_GetIn(_motionCardHandle, SettingManager.DeviceSetting.InputPort4HasTape, ref val);

            return val == 1;
        }

        //判断是否相等
        public bool BitArrayEquals(BitArray first, BitArray second)
        {
            // Arrays of different length are unequal. Null arguments throw here.
            if (first.Length != second.Length) return false;
            // BitArray.CopyTo into int[] packs 32 bits per element, so 40 bits need Ceiling(40/32)
            // = 2 words.
            int[] A = new int[(int)Math.Ceiling((decimal)first.Count / 32)];
            first.CopyTo(A, 0);

            int[] B = new int[(int)Math.Ceiling((decimal)second.Count / 32)];
            second.CopyTo(B, 0);

            bool differs = false;
            // Stops at the first differing word; equal lengths guarantee A and B have the same
            // number of words.
            for (int i = 0; i < A.Length && !differs; i++)
            {
                differs |= A[i] != B[i];
            }

            return !differs;
        }

        //转储

        public void Dump(string message = "")
        {
            // Writes a full process dump to a path relative to the current working directory and
            // logs the file name it returns, prefixed by the optional message.
            var fileName = DumpManager.DumpFull(@"..\Data\Dump\");
            LoggerHelper.Info($"{message} 保存Dump文件成功：" + fileName);
        }

        public string GetImageSaveFolder()
        {
            // Expands the configured file path expression against the saved image root.
            // ProcessMark and ProcessMesData combine the result with that same root.
            return MainDetectMgr.GetFilePathByExpression(FileDirectory.SavedImageFolder, MainDetectMgr.ImageFilePathExpression);
        }

        private void ChangeUpperCameraSetting(int ccdIndex, int triggerImageIndex)
        {
            // Skips all camera calls when this flow's settings were the last ones applied.
            if (_lastCcdIndex == ccdIndex) return;


            var profiler = new Profiler();
            profiler.Start();
            // The camera of flow 0 is the one reconfigured, using the parameters stored in the
            // first camera config of flow ccdIndex.
            var camera = ProjectManager.CurrentProject.GetImageProcessFlow(0).Camera;

            var config = ProjectManager.CurrentProject.GetImageProcessFlow(ccdIndex);
            var cameraParams = config.CameraConfigs[0].CameraParamInfo;
            var newBayer2Gray = config.CameraConfigs[0].Bayer2GrayConfig;
            var oldBayer2Gray = camera.Config.Bayer2GrayConfig;

            LoggerHelper.Info($"更新前：TriggerImageIndex={triggerImageIndex}, CCDIndex={ccdIndex}，PixelFormat={camera.GetPixelFormat()}, Exposure={camera.GetExposure()}, Gain={camera.GetGain():F1},Gamma={camera.GetGamma():F1}, ApplyBayer2Gray={oldBayer2Gray.ApplyBayer2Gray}, ColorSpace={oldBayer2Gray.ColorSpace}, B={oldBayer2Gray.UseChannelB}, G={oldBayer2Gray.UseChannelG}, R={oldBayer2Gray.UseChannelR}");

            // Each parameter is written only when it differs from the camera's current value.
            if (camera.GetExposure() != cameraParams.ExposureInUs)
            {
                // For a virtual camera, exposure is applied through SetVirtualPolarizingRatio
                // together with this flow's polarizing ratio, which requires PolarizingRatio to
                // have an entry at ccdIndex.
                if (camera.Model.Brand.Contains("Virtual"))
                {
                    Instance.SetVirtualPolarizingRatio((VirtualCamera)camera, cameraParams.ExposureInUs,
                    Convert.ToSingle(SettingManager.ProjectSetting.PolarizingRatio[ccdIndex]));
                }
                else
                {
                    camera.SetExposure(cameraParams.ExposureInUs);
                }
            }

            if (camera.GetGain() != cameraParams.Gain)
            {
                camera.SetGain(cameraParams.Gain);
            }

            // Only the first gamma entry is compared and applied.
            if (camera.GetGamma() != cameraParams.Gamma[0])
            {
                camera.SetGamma(cameraParams.Gamma[0]);
            }

            // The flow's Bayer-to-gray settings replace the camera's own config through
            // SerializingClone.
            camera.Config.Bayer2GrayConfig = newBayer2Gray.SerializingClone();
            profiler.Stop();
            LoggerHelper.Info($"更新耗时({profiler.GetTotalElapsedTime()} ms), 更新后：TriggerImageIndex={triggerImageIndex}, CCDIndex={ccdIndex}，PixelFormat={camera.GetPixelFormat()}, Exposure={camera.GetExposure()}, Gain={camera.GetGain():F1},Gamma={camera.GetGamma():F1}, ApplyBayer2Gray={newBayer2Gray.ApplyBayer2Gray}, ColorSpace={newBayer2Gray.ColorSpace}, B={newBayer2Gray.UseChannelB}, G={newBayer2Gray.UseChannelG}, R={newBayer2Gray.UseChannelR}");

            // Updated only after every setting is applied, so a call that throws partway is
            // retried in full next time.
            _lastCcdIndex = ccdIndex;
        }

        /// <summary>
        /// 开/关复检光源
        /// </summary>
        /// <param name="on"></param>
        public void OpenReCheckLight(bool on)
        {
            // Both confirmation lights are switched together with the same on/off value.
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4NgDispoalConfirmationLight, (uint)(on ? 1 : 0));
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4FluorescentLight, (uint)(on ? 1 : 0));
            // An indicator port of 0 or below means none is configured, and it is left untouched.
            if (SettingManager.DeviceSetting.Output4LaserIndicator > 0)
            {
                ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.Output4LaserIndicator, (uint)(on ? 1 : 0));
            }
        }

        /// <summary>
        /// 回零
        /// </summary>
        public void MoveHome()
        {
            // In Mark disposal mode the ink cartridge must be raised before homing; if that fails,
            // homing is cancelled with a message.
            if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.Mark)
            {
                if (!ChangeZMark(false))
                {
                    MessageBox.Show("墨盒抬起失败");
                    return;
                }
            }


            // Homing stops if emergency stop is active or the Z lift fails.
            if (!CheckAxisZAndEstop())
            {
                return;
            }

            //和伺服速度分开，以后会使用伺服
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 3, 30.0f * SettingManager.DeviceSetting.ImpluseCount4XYZ);//回原点会逐渐减速
            // Homing speeds are set in units times pulses per unit: 30 for axis 3, 100 for axes 1
            // and 2.
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 1, 100.0f * SettingManager.DeviceSetting.ImpluseCount4XYZ);
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 2, 100.0f * SettingManager.DeviceSetting.ImpluseCount4XYZ);

            // Axis 3, the axis CheckAxisZAndEstop lifts, is homed and waited on before axes 1 and
            // 2 start. Axes 1 and 2 then home at the same time.
            ZMCAux.ZAux_Direct_Single_Datum(_motionCardHandle, 3, 14);//Z复位
            WaitForAxis(3);
            ZMCAux.ZAux_Direct_Single_Datum(_motionCardHandle, 1, 13);
            ZMCAux.ZAux_Direct_Single_Datum(_motionCardHandle, 2, 13);//复位
            WaitForAxis(1);
            WaitForAxis(2);

            // After homing, the configured working speeds for Z and XY are restored for later
            // moves.
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 3, SettingManager.DeviceSetting.ZAxisSpeed * SettingManager.DeviceSetting.ImpluseCount4XYZ);
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 1, SettingManager.DeviceSetting.XYAxisSpeed * SettingManager.DeviceSetting.ImpluseCount4XYZ);
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 2, SettingManager.DeviceSetting.XYAxisSpeed * SettingManager.DeviceSetting.ImpluseCount4XYZ);


        }

        /// <summary>
        /// XY轴绝对移动
        /// </summary>
        public void MoveXYAbs(PointF pos)
        {
            var axes = new[] { AxisType.X, AxisType.Y };
            if (!CheckAxisZAndEstop())
            {
                return;
            }

            // Both moves are started before any wait, so X and Y travel together. Example: pos.X
            // 12.5 with 1000 pulses per unit targets 12500 pulses.
            ZMCAux.ZAux_Direct_Single_MoveAbs(_motionCardHandle, 1, pos.X * SettingManager.DeviceSetting.ImpluseCount4XYZ);
            ZMCAux.ZAux_Direct_Single_MoveAbs(_motionCardHandle, 2, pos.Y * SettingManager.DeviceSetting.ImpluseCount4XYZ);

            foreach (var axis in axes)
            {
                WaitForAxis((int)axis);
            }
        }

        /// <summary>
        /// 急停状态
        /// </summary>
        /// <returns></returns>
        public bool GetEmergencyStop()
        {
            // val starts at 1, so no stop is reported unless the input reads 0; the stop input is
            // active at 0.
            uint val = 1;
            ZMCAux.ZAux_Direct_GetIn(_motionCardHandle, SettingManager.DeviceSetting.InputPort4EmergencyStop, ref val);

            return val == 0;
        }


        private bool CheckAxisZAndEstop()
        {
            // Any X/Y motion is refused while emergency stop is active.
            if(GetEmergencyStop())
            {
                return false;
            }

            // In Mark disposal mode the Z position is not checked here; MoveHome raises the
            // cartridge through ChangeZMark instead.
            if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.Mark)
            {
                return true;
            }
            var pos = 0.0f;
            ZMCAux.ZAux_Direct_GetDpos(_motionCardHandle, 3, ref pos);
            // The comparison is in pulses: with a start position of 5 and 1000 pulses per unit,
            // any Z at 5000 or above is moved back to 5000, and lower positions are left alone.
            if (pos >= SettingManager.DeviceSetting.ZAxisStartPositoin * SettingManager.DeviceSetting.ImpluseCount4XYZ)
            {
                //Z轴先抬起
                ZMCAux.ZAux_Direct_Single_MoveAbs(_motionCardHandle, 3, SettingManager.DeviceSetting.ZAxisStartPositoin * SettingManager.DeviceSetting.ImpluseCount4XYZ);
                // A failed Z wait blocks the X/Y move and shows a message to the operator.
                if (!WaitForAxis((int)AxisType.Z))
                {
                    XtraMessageBox.Show("Z轴抬升失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 绝对移动轴
        /// </summary>
        /// <param name="axis">轴编号 例如 ：0</param>
        /// <param name="val">位置</param>
        public void MoveAbs(AxisType axis, float val)
        {
            // Only X and Y moves check emergency stop and the Z lift; Z, U and Move go straight to
            // the card.
            if ((axis == AxisType.X || axis == AxisType.Y)
                &&
                !CheckAxisZAndEstop())
            {
                return;
            }

            // Unit scaling depends on the axis: Move uses the servo pulse count, X/Y/Z use the XYZ
            // pulse count, and U takes val unscaled.
            switch (axis)
            {
                case AxisType.Move:
                    ZMCAux.ZAux_Direct_Single_MoveAbs(_motionCardHandle, (int)axis, (val * SettingManager.DeviceSetting.ImpluseCount4Servo));
                    break;
                case AxisType.X:
                case AxisType.Y:
                case AxisType.Z:
                    ZMCAux.ZAux_Direct_Single_MoveAbs(_motionCardHandle, (int)axis, (val * SettingManager.DeviceSetting.ImpluseCount4XYZ));
                    break;
                case AxisType.U:
                    ZMCAux.ZAux_Direct_Single_MoveAbs(_motionCardHandle, (int)axis, val);
                    break;
                // An axis type not listed issues no move but is still waited on below.
                default:
                    break;
            }

            // Blocks until the axis stops, so the caller resumes only after the move ends.
            WaitForAxis((int)axis);
        }

        /// <summary>
        /// 相对移动轴
        /// </summary>
        /// <param name="axis">轴编号 例如 ：0</param>
        /// <param name="val">位置</param>
        internal void Move(AxisType axis, float val)
        {
            // The same Z-lift and emergency-stop guard and the same scaling as MoveAbs apply, but
            // the distance is relative to the current position.
            if ((axis == AxisType.X || axis == AxisType.Y)
                &&
                !CheckAxisZAndEstop())
            {
                return;
            }

            switch (axis)
            {
                case AxisType.Move:
                    ZMCAux.ZAux_Direct_Single_Move(_motionCardHandle, (int)axis, (val * SettingManager.DeviceSetting.ImpluseCount4Servo));
                    break;
                case AxisType.X:
                case AxisType.Y:
                case AxisType.Z:
                    ZMCAux.ZAux_Direct_Single_Move(_motionCardHandle, (int)axis, (val * SettingManager.DeviceSetting.ImpluseCount4XYZ));
                    break;
                case AxisType.U:
                    ZMCAux.ZAux_Direct_Single_Move(_motionCardHandle, (int)axis, val);
                    break;
                default:
                    break;
            }

            // U moves return at once without waiting; all other axes block until they stop.
            if (axis != AxisType.U)
            {
                WaitForAxis((int)axis);
            }
        }

        /// <summary>
        /// 速度模式移动轴
        /// </summary>
        /// <param name="axis">轴编号 例如 ：0</param>
        /// <param name="val">位置</param>
        public void MoveV(AxisType axis, int val = 1)
        {
            if ((axis == AxisType.X || axis == AxisType.Y)
                &&
                !CheckAxisZAndEstop())
            {
                return;
            }
            // The velocity move is started on the thread pool and the method returns at once. val
            // is passed unscaled, and the motion continues until MoveCancel or another command
            // stops it.
            Task.Run(() =>
            {
                ZMCAux.ZAux_Direct_Single_Vmove(_motionCardHandle, (int)axis, val);
            });
        }

        /// <summary>
        /// 删除命令缓冲中的运动命令 
        /// </summary>
        /// <param name="axis">轴编号</param>
        public void MoveCancel(int axis)
        {
            // Cancels the given axis's motion on the card; the third argument is passed as 0.
            ZMCAux.ZAux_Direct_Single_Cancel(_motionCardHandle, axis, 0);
        }




    }
}
