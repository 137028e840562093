/*
 * Drives the motion card for NG (rejected) material handling: peeling it off with the Z and U axes
 * under vacuum, or drawing an ink mark across it, then parking the head at an avoidance position.
 * DisposeNg is the main path. It visits NG points in order and waits on pause, operator
 * confirmation and area checks. It calls PrintMarkByZmotion, or MoveXYAbs followed by Peel, and
 * then MoveAvoid. When result confirmation is on, it compares re-check camera images taken before
 * and after with DetectMarkPoint. Motion, I/O and controller user variables all go through the
 * shared _motionCardHandle, and positions in millimetres are scaled to pulses by ImpluseCount4XYZ.
 */
using DevExpress.XtraEditors;
using EVSArithmCaller;
using SysaLix.EVSCore;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Project;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Log;
using SysaLix.ZMotion;
using Newtonsoft.Json;
using PictureProcessCaller;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class DeviceManager
    {
        /// <summary>
        /// Draws one ink stroke through pt on axis 1, the axis GetPos reads as X. The stroke starts
        /// widthMm before pt.X and ends three widths after it, so it covers four widths. For
        /// example, pt.X = 100 and widthMm = 5 give a move from 95 to 115. The axis speed,
        /// acceleration and deceleration are saved, replaced for the stroke and then restored, so
        /// later moves keep their old profile.
        /// </summary>
        public void PrintMarkByZmotion(PointF pt, float widthMm, int speed, bool isFirstMark = false)
        {
            // == 标记预设 ==
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, MarkPosXValue, pt.X * SettingManager.DeviceSetting.ImpluseCount4XYZ);
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, MarkWidth, widthMm * SettingManager.DeviceSetting.ImpluseCount4XYZ);

            // The head is placed at the stroke start before the cartridge is lowered, so the ink
            // only touches down at the start point.
            MoveXYAbs(new PointF(pt.X - widthMm, pt.Y));

            // 墨盒到位
            if (!ChangeZMark(true))
            {
                MessageBox.Show("墨盒下降失败");
                // If the cartridge does not reach its down sensor, the method returns before any
                // speed values are read or changed, so nothing needs restoring.
                return;
            }

            // 打标
            float uaBakV = 0;
            float uaAccelBakV = 0;
            float uaDecelBakV = 0;
            ZMCAux.ZAux_Direct_GetSpeed(_motionCardHandle, 1, ref uaBakV);
            ZMCAux.ZAux_Direct_GetAccel(_motionCardHandle, 1, ref uaAccelBakV);
            ZMCAux.ZAux_Direct_GetDecel(_motionCardHandle, 1, ref uaDecelBakV);
            // The profile scales inversely with speed using integer division. For example, speed 2
            // gives 100 × ImpluseCount4XYZ for speed and 1000 × ImpluseCount4XYZ for acceleration
            // and deceleration.
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 1, 200 / speed * SettingManager.DeviceSetting.ImpluseCount4XYZ);
            ZMCAux.ZAux_Direct_SetAccel(_motionCardHandle, 1, 2000 / speed * SettingManager.DeviceSetting.ImpluseCount4XYZ);
            ZMCAux.ZAux_Direct_SetDecel(_motionCardHandle, 1, 2000 / speed * SettingManager.DeviceSetting.ImpluseCount4XYZ);

            // IsMarkState is raised right before the stroke move, and this method does not reset
            // it.
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, IsMarkState, (float)1);

            // 运动
            MoveXYAbs(new PointF(pt.X + widthMm * 3, pt.Y));

            // 复位为上笔的速度
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, 1, uaBakV);
            ZMCAux.ZAux_Direct_SetAccel(_motionCardHandle, 1, uaAccelBakV);
            ZMCAux.ZAux_Direct_SetDecel(_motionCardHandle, 1, uaDecelBakV);
        }

        /// <summary>
        /// 剥料
        /// </summary>
        /// <param name="isRepeat">当外部重复调用时 为true</param>
        public void Peel(bool isRepeat = false)
        {
            // Waits for axis 4 to go idle before the Z plunge. The result of the wait is not
            // checked, so a timeout or an emergency stop still continues with the moves.
            WaitForAxis(4);

            // Z goes down to the end position, dwells 200 ms, and then returns to the start
            // position. After that, U advances by one workpiece length plus 1 mm, which feeds the
            // next piece forward.
            MoveAbs(AxisType.Z, SettingManager.DeviceSetting.ZAxisEndPosition);
            Thread.Sleep(200);
            MoveAbs(AxisType.Z, SettingManager.DeviceSetting.ZAxisStartPositoin);
            Move(AxisType.U, SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm + 1);

            // Only a first-time peel (isRepeat false) adds one to the controller's InkjetTimes
            // counter. For example, a stored value of 7 becomes 8.
            if (!isRepeat)
            {
                float times = 0;
                ZMCAux.ZAux_Direct_GetUserVar(_motionCardHandle, InkjetTimes, ref times);
                ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, InkjetTimes, ++times);
            }
        }

        /// <summary>
        /// 等待轴运动结束
        /// </summary>
        /// <param name="axisIndex">轴索引</param>
        /// <param name="timeoutInMs">超时时间</param>
        public bool WaitForAxis(int axisIndex, long timeoutInMs = 20000)
        {
            // Polls the axis with no sleep between reads, so this thread is busy until the axis
            // stops, the timeout passes or an emergency stop occurs.
            DateTime now = DateTime.Now;
            double totalTimespan = 0;
            bool isStopped = false;

            do
            {
                // An emergency stop ends the wait at once and reports failure.
                if (GetEmergencyStop())
                {
                    return false;
                }

                // The starting value is int.MinValue, so a read that leaves isEnd unchanged counts
                // as still moving. Only -1 is treated as idle.
                int isEnd = int.MinValue;
                ZMCAux.ZAux_Direct_GetIfIdle(_motionCardHandle, axisIndex, ref isEnd);
                if (isEnd == -1)
                {
                    isStopped = true;
                }
                totalTimespan = (DateTime.Now - now).TotalMilliseconds;
            } while (!isStopped && totalTimespan <= timeoutInMs);

            LoggerHelper.Info($"等待轴{axisIndex}：耗时{totalTimespan}ms");


            // Success means the axis stopped within the limit. With the default of 20000 ms, a
            // stop after 350 ms returns true, and a wait that passes 20000 ms returns false.
            return totalTimespan <= timeoutInMs;
        }

        /// <summary>
        /// 剥料
        /// </summary>
        /// <returns>true-执行结束，并符合预期；false-执行出错</returns>
        public bool DisposeNg(List<WorkpiecePoint> points, long nextNgImageIndex)
        {
            // Handles every NG point in Sequence order by peeling or marking, with optional
            // operator confirmation. When result confirmation is on, changed regions between the
            // before and after re-check images are counted. Returns true when the count reaches
            // the NG count, and always when the disposal type is ManualRemove.
            var result = false;
            // Vacuum is switched on only when at least one point is NG and the type is not Mark.
            // The finally block switches it off for every non-Mark type, even when it was never
            // switched on here.
            if (points.Any(x => x.IsNg) && SettingManager.DeviceSetting.NgDisposalType != NgDisposalType.Mark)
            {
                PeelVacuum(true);
                Thread.Sleep(500);
            }

            LoggerHelper.Info($"收到剥料信息，NgImageIndex={nextNgImageIndex}, {JsonConvert.SerializeObject(points)}");
            try
            {
                ImageProcessFlowConfig flowConfig = null;
                Bitmap beforeBitmap = null;
                ICameraConfig cameraConfig = null;
                ICamera camera = null;

                // This check and every early return inside the try block still run the finally
                // block. So the vacuum is released and NgDisposalFinished is published with
                // Success false.
                if (NgDisposalResultNeedConfirmation && SettingManager.DeviceSetting.NgDisposalType != NgDisposalType.ManualRemove)
                {
                    if (SettingManager.DeviceSetting.ExtFlowConfigs == null || SettingManager.DeviceSetting.ExtFlowConfigs.Length == 0)
                    {
                        XtraMessageBox.Show("未配置复检相机");
                        return result;
                    }

                    flowConfig = SettingManager.DeviceSetting.ExtFlowConfigs.First();

                    if (flowConfig == null || flowConfig.Camera == null)
                    {
                        XtraMessageBox.Show("未配置复检相机");
                        return result;
                    }

                    camera = flowConfig.Camera;
                    // Only the first flow config and its first camera config are used for the
                    // re-check.
                    cameraConfig = flowConfig.CameraConfigs[0];

                    if (cameraConfig.TriggerInfo.IsSoftwareTrigger && camera != null)
                    {
                        camera.SoftTrigger();
                    }

                    // 提前拍摄
                    var flowFetchImageResult = flowConfig.Camera.FetchImage((uint)flowConfig.CameraConfigs[0].TriggerInfo.FetchTimeoutInMs);
                    if (flowFetchImageResult.Success)
                    {
                        beforeBitmap = flowFetchImageResult.Data;
                    }
                }

                bool isMoveAvoid = false;
                // With an upper bound of 1, the body runs once with k = 0. So isMoveAvoid stays
                // false, and each Peel call adds one to InkjetTimes.
                for (int k = 0; k < 1; k++)
                {
                    if (k > 0)
                    {
                        isMoveAvoid = true;
                    }

                    // Points are handled in ascending Sequence order. Points that are not NG are
                    // skipped.
                    foreach (var item in points.OrderBy(x => x.Sequence))
                    {
                        if (item.IsNg)
                        {
                            // Stopping detection or an emergency stop abandons the remaining
                            // points and returns false through the finally block.
                            if (!MainDetectMgr.IsStarted)
                            {
                                return result;
                            }

                            while (GetEmergencyStop())
                            {
                                return result;
                            }

                            // 设备暂停中,阻塞当前线程
                            while (GetDeviceState() == DeviceState.Paused && MainDetectMgr.IsDetecting)
                            {
                                Thread.Sleep(100);
                            }

                            if (!MainDetectMgr.IsDetecting)
                            {
                                return result;
                            }

                            // The matching EndDisposal event is published only after a peel or a
                            // mark. Points skipped for abnormal area, and all points under
                            // ManualRemove, get only BeginDisposal.
                            if (!EarlyManualConfirmation)
                            {
                                // 等待挑料完成
                                EventNotificationCenter.Publish(new NgDisposingEvent
                                {
                                    Type = NgDiposalEventType.BeginDisposal,
                                    Sequence = item.Sequence
                                });
                            }

                            // Mark items are indexed by Column + 1, so column 0 uses MarkItems[1].
                            // The target is the point centre minus OffsetX in X, plus OffsetY in
                            // Y. For example, a centre of (120, 40) with offsets 3 and 2 gives
                            // (117, 42).
                            var pointIndex = item.Column + 1;
                            var pointMark = SettingManager.ProjectSetting.MarkSetting.MarkItems[pointIndex];
                            float padding = pointMark.OffsetX;// padding, zhuyi
                            float val = pointMark.OffsetY;// padding, zhuyi
                            PointF pointf = new PointF(item.CenterAxisMm.X - padding, item.CenterAxisMm.Y + val);

                            // Changes made here to pointf.Y stay in place for the area check and
                            // the disposal move below.
                            if (SettingManager.ProjectSetting.NgDisposalNeedManualConfirmation)
                            {
                                LoggerHelper.Info($"等待人工确认物料({item.Sequence})");

                                if (item.IsNg && !item.IsManuallyConfirmed)
                                {
                                    // With manual handling (ManualRemove), the target Y is shifted by LaserY.
                                    if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.ManualRemove)
                                    {
                                        pointf.Y = pointf.Y + SettingManager.DeviceSetting.LaserY;
                                    }
                                    MoveXYAbs(pointf);
                                    // The point is passed to MarkUtility so the operator's
                                    // confirmation can refer to this item while the warning is
                                    // shown.
                                    MarkUtility.Instance.SetCurrentPoint(item);
                                    EventNotificationCenter.Publish(new WarningInfo()
                                    {
                                        Message = "剥料下方NG物料还未人工确认",
                                        Tip = "请人工复判"
                                    });
                                }

                                // This thread only sleeps here. The loop ends when another thread
                                // clears IsNg, sets IsManuallyConfirmed, or stops detection.
                                while (item.IsNg && !item.IsManuallyConfirmed && MainDetectMgr.IsDetecting)
                                {
                                    Thread.Sleep(100);
                                }

                                // The warning is hidden after the wait, whether or not the item
                                // was confirmed. If the item was confirmed by another path, it is
                                // hidden without ever having been shown.
                                EventNotificationCenter.Publish(new WarningInfo()
                                {
                                    Visiable = false
                                });
                            }

                            // 面积异常，等待人工处理后跳过
                            if (item.IsNg && item.AreaSize >= SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceAreaSize * 1.5)
                            {
                                // LaserY is added to the Y value already reached above, so in
                                // ManualRemove mode with confirmation on, this offset is applied
                                // on top of the earlier one.
                                pointf.Y = pointf.Y + SettingManager.DeviceSetting.LaserY;
                                MoveXYAbs(pointf);
                                EventNotificationCenter.Publish(new WarningInfo()
                                {
                                    Message = "当前NG料面积异常，可能是叠料状态",
                                    Tip = "请人工处理",
                                    NeedManuallyConfirmed = true,
                                    Point = item
                                });
                                while (item.IsNg && !item.IsManuallyConfirmed && MainDetectMgr.IsDetecting)
                                {
                                    Thread.Sleep(100);
                                }

                                EventNotificationCenter.Publish(new WarningInfo()
                                {
                                    Visiable = false
                                });
                                // The skipped piece still counts toward the NG total that the
                                // image check compares against.
                                continue;
                            }

                            if (!MainDetectMgr.IsDetecting)
                            {
                                // Returns false directly, and the finally block still runs.
                                return false;
                            }

                            if (item.IsNg && SettingManager.DeviceSetting.NgDisposalType != NgDisposalType.ManualRemove)
                            {
                                // PrintMarkByZmotion does its own XY positioning, so only the peel
                                // branch moves to the point first.
                                if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.Mark)
                                {
                                    // 墨盒到位
                                    // 打标
                                    PrintMarkByZmotion(pointf, SettingManager.ProjectSetting.MarkSetting.WidthMm, SettingManager.ProjectSetting.MarkSetting.Speed);
                                }
                                else
                                {
                                    MoveXYAbs(pointf);
                                    Peel(isMoveAvoid);
                                }

                                // 挑料完成
                                if (!EarlyManualConfirmation)
                                {
                                    EventNotificationCenter.Publish(new NgDisposingEvent
                                    {
                                        Type = NgDiposalEventType.EndDisposal,
                                        Sequence = item.Sequence
                                    });
                                }
                            }
                        }
                    }
                    // 剥料完成后运动到避让位置
                    MoveAvoid();

                    // Without result confirmation, or with type ManualRemove, this returns true after the
                    // avoid move, and no images are compared.
                    if (!Instance.NgDisposalResultNeedConfirmation || SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.ManualRemove)
                    {
                        result = true;
                        return true;
                    }

                    if (Instance.NgDisposalResultNeedConfirmation && SettingManager.DeviceSetting.NgDisposalType != NgDisposalType.ManualRemove)
                    {
                        // The after image comes from the same camera and timeout as the before
                        // image, taken after every point has been handled and the head has been
                        // parked.
                        if (cameraConfig.TriggerInfo.IsSoftwareTrigger && camera != null)
                        {
                            camera.SoftTrigger();
                        }

                        Bitmap flowAfterBitmap = null;
                        var flowFetchImageResult = flowConfig.Camera.FetchImage((uint)flowConfig.CameraConfigs[0].TriggerInfo.FetchTimeoutInMs);
                        if (flowFetchImageResult.Success)
                        {
                            flowAfterBitmap = flowFetchImageResult.Data;
                        }

                        // Both images are required for the comparison. If either is missing, both
                        // are released and the result stays false.
                        if (beforeBitmap == null || flowAfterBitmap == null)
                        {
                            beforeBitmap?.Dispose();
                            flowAfterBitmap?.Dispose();
                            return result;
                        }

                        #region 保存图像
                        // Clones are queued with AutoDispose set, so the save queue owns its
                        // copies, and the originals can be disposed below while saving is still
                        // pending. For example, index 12 gives 12-0Before.png and 12-1After.png in
                        // the same folder.
                        if (SettingManager.ProjectSetting.SaveNgDisposalImage)
                        {
                            string lotno = GetLotNo();
                            string sequenceString = GetInitSequenceString();
                            var paramBefore = new ImageSaveParam();
                            var format = ImageFormat.Png;
                            string fileNameBefore = $"{nextNgImageIndex}-0Before.{format.ToString().ToLower()}";
                            string fullFilePathBefore = System.IO.Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), $"{sequenceString}-{SettingManager.DeviceSetting.NgDisposalDirName}", fileNameBefore);
                            paramBefore.FileName = fullFilePathBefore;
                            paramBefore.SaveFormat = format;
                            paramBefore.Image = ImageUtility.CloneBitmap(beforeBitmap);
                            paramBefore.AutoDispose = true;
                            ImageSaveQueue.Enqueue(paramBefore);

                            string lotno2 = GetLotNo();
                            string sequenceString2 = GetInitSequenceString();
                            var paramAfter = new ImageSaveParam();
                            var format2 = ImageFormat.Png;
                            string fileNameAfter = $"{nextNgImageIndex}-1After.{format2.ToString().ToLower()}";
                            string fullFilePathAfter = System.IO.Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), $"{sequenceString2}-{SettingManager.DeviceSetting.NgDisposalDirName}", fileNameAfter);
                            paramAfter.FileName = fullFilePathAfter;
                            paramAfter.SaveFormat = format2;
                            paramAfter.Image = ImageUtility.CloneBitmap(flowAfterBitmap);
                            paramAfter.AutoDispose = true;
                            ImageSaveQueue.Enqueue(paramAfter);
                        }
                        #endregion

                        // 检测NG是否挑除
                        var srcMat = beforeBitmap.PixelFormat == PixelFormat.Format8bppIndexed ? beforeBitmap.Clone() as Bitmap : PictureProcessArithm.DIB2Gray(beforeBitmap);
                        var template = beforeBitmap.PixelFormat == PixelFormat.Format8bppIndexed ? flowAfterBitmap.Clone() as Bitmap : PictureProcessArithm.DIB2Gray(flowAfterBitmap);
                        
                        // The after image is passed as the first argument and the before image as
                        // the second, matching the parameter names of DetectMarkPoint.
                        var markPoints = DetectMarkPoint(template, srcMat,
                            SettingManager.ProjectSetting.MarkSetting.Threshold,
                            SettingManager.ProjectSetting.MarkSetting.MinSize,
                            SettingManager.ProjectSetting.MarkSetting.MaxSize
                            );

                        srcMat?.Dispose();
                        template?.Dispose();
                        beforeBitmap.Dispose();
                        flowAfterBitmap.Dispose();

                        LoggerHelper.Info($"检测个数：{markPoints.Length}, NG 个数：{points.Count(x => x.IsNg)}");
                        // Success means at least as many changed regions as NG points. For
                        // example, 3 NG points with 4 regions give true, and with 2 regions give
                        // false.
                        result = markPoints.Length >= points.Count(x => x.IsNg);

                        if (result)
                        {
                            // Ends the single pass. A false result falls through to the end of the
                            // loop and is returned as false.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and the result stays false unless the type is ManualRemove.
                LoggerHelper.Error(ex.Message);
            }
            finally
            {
                // Type ManualRemove always reports success, whatever happened above.
                if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.ManualRemove)
                {
                    result = true;
                }

                if (SettingManager.DeviceSetting.NgDisposalType != NgDisposalType.Mark)
                {
                    // Vacuum is released, followed by a 500 ms settle, on every exit path for
                    // non-Mark types.
                    PeelVacuum(false);
                    Thread.Sleep(500);
                }

                // Listeners receive NgDisposalFinished on every exit, including early returns and
                // exceptions.
                EventNotificationCenter.Publish(new NgDisposalFinished
                {
                    Success = result
                });
            }
            return result;
        }

        public void PeelVacuum(bool on)
        {
            // The same level is written to all three configured outputs, so they always switch
            // together.
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4Vacuum, (uint)(on ? 1 : 0));
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4Vocumn2, (uint)(on ? 1 : 0));
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4VentVacuum, (uint)(on ? 1 : 0));
        }

        /// <summary>
        /// Calls subtractGray with both gray images, then finds areas in afterGray that pass the
        /// threshold and lie within the given size range. A false return from getAreas or any
        /// exception gives an empty array.
        /// </summary>
        public static EVSArithm.AreaInfo[] DetectMarkPoint(Bitmap afterGray, Bitmap beforeGray, int threash, int minSize, int maxSize)
        {
            EVSArithm.AreaInfo[] result = Array.Empty<EVSArithm.AreaInfo>();
            try
            {
                // afterGray is the image passed to getAreas after this call, so callers should
                // pass an image they no longer need.
                PictureProcessArithm.subtractGray(afterGray, beforeGray);
                if (!EVSArithm.Instance.getAreas(afterGray, threash, true, minSize, maxSize, 5, out EVSArithm.AreaInfo[] ngs, false, Array.Empty<Point>(), Array.Empty<Point[]>(), 1000))
                {
                    return result;
                }

                result = ngs;
            }
            catch (Exception ex)
            {
                LoggerHelper.Error(ex.Message);
            }

            return result;
        }

        public void CancelAllAxis()
        {
            // Builds the index list from every value of AxisType, so adding an enum member also
            // adds that axis to the cancel call.
            List<int> axisIndexes = new List<int>();
            foreach (var item in Enum.GetValues(typeof(AxisType)))
            {
                axisIndexes.Add((int)item);
            }
            // One call cancels every listed axis together.
            ZMCAux.ZAux_Direct_CancelAxisList(_motionCardHandle, axisIndexes.Count, axisIndexes.ToArray(), 2);

            Console.WriteLine($"CancelLog CancelAll {DateTime.Now}");
        }

        /// <summary>
        /// Parks the head at the configured X and Y avoidance positions. In Mark mode, the
        /// cartridge is raised first. In other modes, Z returns to its start position first.
        /// </summary>
        public void MoveAvoid(bool isStart = false)
        {
            if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.Mark)
            {
                // If the cartridge does not report up, no XY move happens, so the head stays where
                // it is.
                if (!ChangeZMark(false))
                {
                    MessageBox.Show("墨盒抬起失败");
                    return;
                }
            }
            else
            {
                MoveAbs(AxisType.Z, SettingManager.DeviceSetting.ZAxisStartPositoin);
                // 开始剥料前多剥一小段，防止回拉噪点
                if (isStart && !DetectSingleFieldView && MarkType != DetectionType4Mark.NoMark)
                {
                    Move(AxisType.U, SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm + 1);

                }
            }

            MoveXYAbs(new PointF(SettingManager.DeviceSetting.XAxisAvoidancePosition, SettingManager.DeviceSetting.YAxisAvoidancePosition));
        }

        /// <summary>
        /// Drives the up and down outputs to opposite levels. It then polls the matching sensor up
        /// to 60 times, 50 ms apart, which is about 3 s, and returns true as soon as the sensor
        /// reads 1.
        /// </summary>
        bool ChangeZMark(bool isDown)
        {
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ZMarkUp, (uint)(!isDown ? 1 : 0));
            ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, SettingManager.DeviceSetting.OutPort4ZMarkDown, (uint)(isDown ? 1 : 0));

            uint state = 0;
            for (int i = 0; state == 0 && i < 60; i++)
            {
                if (isDown)
                {
                    ZMCAux.ZAux_Direct_GetIn(_motionCardHandle, SettingManager.DeviceSetting.InPort4ZMarkDownSensor, ref state);
                }
                else
                {
                    ZMCAux.ZAux_Direct_GetIn(_motionCardHandle, SettingManager.DeviceSetting.InPort4ZMarkUpSensor, ref state);
                }
                if (state == 1)
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return state == 1;
        }

        /// <summary>
        /// Reads the positions of axes 1 to 3 and converts pulses to millimetres. For example, 5000
        /// pulses at 1000 pulses per mm gives 5 mm.
        /// </summary>
        internal void GetPos(out float x, out float y, out float z)
        {
            x = 0;
            y = 0;
            z = 0;
            ZMCAux.ZAux_Direct_GetDpos(_motionCardHandle, 1, ref x);
            ZMCAux.ZAux_Direct_GetDpos(_motionCardHandle, 2, ref y);
            ZMCAux.ZAux_Direct_GetDpos(_motionCardHandle, 3, ref z);
            x = x / SettingManager.DeviceSetting.ImpluseCount4XYZ;
            y = y / SettingManager.DeviceSetting.ImpluseCount4XYZ;
            z = z / SettingManager.DeviceSetting.ImpluseCount4XYZ;
        }

        internal void SetNgImageContinue(bool on)
        {
            // Writes 1 to the controller variable for on and 0 for off.
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, NgImageConState, on ? 1 : 0);
        }

        internal void SetNgWarning()
        {
            // Only sets the flag to 1. This method never clears it.
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, NgWarning, 1);
        }

        internal void MoveTopRight()
        {
            // Moves XY to the configured top-right ruler position.
            MoveXYAbs(new PointF(SettingManager.DeviceSetting.RulerTopRightXAxis, SettingManager.DeviceSetting.RulerTopRightYAxis));
        }

        public void AddNgImageIndex(long ngIndex)
        {
            // HeadPos, TailPos and the index buffer are read only for diagnostics before the new
            // index is handed over, and only the two positions are logged.
            float headPos = 0;
            ZMCAux.ZAux_Direct_GetUserVar(_motionCardHandle, HeadPos, ref headPos);
            float tailPos = 0;
            ZMCAux.ZAux_Direct_GetUserVar(_motionCardHandle, TailPos, ref tailPos);
            float[] array = new float[NgImageBufferLength];
            ZMCAux.ZAux_Direct_GetUserArray(_motionCardHandle, NgImageIndexBuff, 0, array.Length, array);
            LoggerHelper.Info($"当前正运动记录的数据: {headPos}, {tailPos},");

            // The index value is written before AddTriggerMark is set to 1, so when the flag reads
            // 1 the variable already holds the new index.
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, NgImageIndex, (float)ngIndex);
            ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, AddTriggerMark, 1);

            LoggerHelper.Info($"NgImageIndex:{ngIndex} 加入成功");
        }
    }
}
