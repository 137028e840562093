/*
 * Moves camera frames from capture to per-CCD processing. BeforeEnqueuingImage tags each frame
 * with the current trigger index and advances the upper-camera photo state when a frame arrives as
 * CCD 0. It records the trigger position for the cutting camera, then adds the frame to that CCD's
 * queue. ProcessCapturedImage workers drain a queue, log capture intervals, apply brightness
 * correction and rectification for non-virtual cameras, optionally save the raw frame, and cut it
 * into workpiece sub-images. Sub-images of CCDs 2 and 3 are parked by sequence for
 * SynthesizeImage, which pairs equal sequences into a CCD 4 image.
 */
using static AnalyseArea.Environment;

using DevExpress.XtraEditors;

using SysaLix.Dump;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Cameras;
using SysaLix.EVSLib.ConcurrentCollection;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Log;
using SysaLix.ZMotion;

using PictureProcessCaller;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class DeviceManager
    {
        /// <summary>
        /// 在相机采集图像后，放入到图像处理任务队列之前处理图像
        /// </summary>
        private void BeforeEnqueuingImage(ICapturedImage capturedImage)
        {
            // The timestamp is taken before the null check, so a frame that is then rejected still
            // counts as a received image for timing purposes.
            _lastImageReceivedTime = DateTime.Now;
            LoggerHelper.Info($"收到图片，CCDIndex={capturedImage.CCDIndex}，相机序号={capturedImage.Sequence}");
            try
            {
                // A null frame or bitmap is logged and returned early; it is neither queued nor
                // counted in _imageReceivedNumberMap.
                if (capturedImage == null || capturedImage.BitmapImage == null)
                {
                    LoggerHelper.Error("获取的图像为null，不应该出现此错误", null);
                    return;
                }

                Profiler profiler = new Profiler();

                //当有连带触发器的相机进行拍照时，记录当前触发过的触发器动作序号
                int triggerImageIndex = GetTriggerImageIndex();
                // FeedIo carries the trigger action index through all later stages, where it is
                // read back as the TriggerSequence key for intervals, processing times, saved file
                // names and position adjustment.
                capturedImage.FeedIo = triggerImageIndex;
                // In offline mode the photo state and the trigger positions are left untouched,
                // and the frame is queued under the CCDIndex it arrived with.
                if (!SettingManager.DeviceSetting.IsOffline)
                {
                    //只有当第一个相机图像进入后才改变切料拍照状态和上直相机参数
                    //第一个相机采集图像对应CCD 0
                    if (capturedImage.CCDIndex == 0)
                    {
                        // Inside this branch the frame's CCDIndex is rewritten from the photo
                        // state, so a frame arriving as CCD 0 can be queued under another CCD.
                        profiler.Start("GetTakingPhotoState");
                        //通过移动相机序号得到CCD Index，并且以此反推出触发箭头应该指向的下一个相机序号
                        int takingPhotoState = GetTakingPhotoState();
                        // Integer division maps the state to a CCD: state 1 gives (1-1)/2 = 0, and
                        // state 3 gives (3-1)/2 = 1. The next state is written back below as
                        // ccdIndex * 2.
                        int nextCcdIndex = (takingPhotoState - 1) / 2;
                        //为最先进来的采集相机序号赋值
                        capturedImage.CCDIndex = nextCcdIndex;

                        //当最后一个上直相机收到图像后，重新指向第一个上直相机
                        int currentIndex4Photo = _takingPhotoCcdIndexList.IndexOf(nextCcdIndex);
                        // The modulo wraps to the first list entry after the last one. With list
                        // [0, 1] and nextCcdIndex 0, currentIndex4Photo is 0, nextIndex4Photo is
                        // 1, ccdIndex is 1 and nextTakingPhotoState is 2. If nextCcdIndex is not
                        // in the list, IndexOf gives -1 and the next entry is index 0.
                        int nextIndex4Photo = (currentIndex4Photo + 1) % _takingPhotoCcdIndexList.Count;
                        int ccdIndex = _takingPhotoCcdIndexList[nextIndex4Photo];
                        int nextTakingPhotoState = ccdIndex * 2;
                        // This branch is taken when the frame belongs to the last camera in
                        // _takingPhotoCcdIndexList, so one full round of upper cameras is
                        // complete.
                        if (currentIndex4Photo == _takingPhotoCcdIndexList.Count - 1)
                        {
                            //上直相机全部拍照完毕后向运动控制卡发送上直相机拍照完毕信号
                            if (!DetectSingleFieldView)
                            {
                                // In multi-field mode the state becomes TakingPhotoState4Move, and
                                // the camera settings switch back to the first camera in the list
                                // for the next round.
                                nextTakingPhotoState = TakingPhotoState4Move;
                                profiler.Start("ChangeUpperCameraSetting");
                                ChangeUpperCameraSetting(_takingPhotoCcdIndexList[0], triggerImageIndex);
                            }
                            else
                            {
                                // In single-field mode -1 is written and the camera settings are
                                // left unchanged.
                                nextTakingPhotoState = -1;
                            }
                        }
                        else
                        {
                            //切换触发动作的输入输出口
                            profiler.Start("ChangeUpperCameraSetting");
                            // Mid-round, the trigger settings switch to the next camera in the
                            // list before the new state is written.
                            ChangeUpperCameraSetting(ccdIndex, triggerImageIndex);
                        }

                        profiler.Start("SetTakingPhotoStateValue");
                        // The state is written only after ChangeUpperCameraSetting, so the
                        // controller sees the new state once the next camera is already
                        // configured.
                        SetTakingPhotoStateValue(nextTakingPhotoState);

                        profiler.Stop();
                        // GetTriggerImageIndex is read again here for the log, so the printed
                        // value may differ from triggerImageIndex if another trigger happened
                        // meanwhile.
                        LoggerHelper.Debug($"CCDIndex={capturedImage.CCDIndex}, {GetTriggerImageIndex()}.Profiler:\n\r{profiler.GetElapsedTimeString()}");
                    }

                    int triggerSequence = triggerImageIndex;
                    // Only the cutting camera records a position, and only the first frame of each
                    // trigger sequence does so; later frames with the same sequence keep the
                    // stored value.
                    if (capturedImage.CCDIndex == SettingManager.ProjectSetting.Camera4ImageCutting &&
                        !TriggerPositions.ContainsKey(triggerSequence))
                    {
                        // The position is read when the image arrives, not when the trigger fired,
                        // and AdjustBigWorkpiecePosition and later stages look it up by trigger
                        // sequence.
                        TriggerPositions[triggerSequence] = GetLastTriggerPosition();
                        string enumName=Enum.GetName(typeof(CCDName), capturedImage.CCDIndex);
                        LoggerHelper.Info($"{enumName}记录位置信息, TriggerSequecen:{triggerSequence}, Sequecen:{capturedImage.Sequence}, TriggerPositions:{TriggerPositions[triggerSequence]}");
                    }
                }

                //图像采集过来之后则放入需要处理的队列
                if (ImageQueueMap.ContainsKey(capturedImage.CCDIndex))
                {
                    // A CCD index with no queue entry is neither queued nor counted.
                    ImageQueueMap[capturedImage.CCDIndex].Add(capturedImage);
                    _imageReceivedNumberMap[capturedImage.CCDIndex]++;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// When true, the round ends with state -1 and no camera switch, instead of sending the
        /// move state and returning to the first camera.
        /// </summary>
        public bool DetectSingleFieldView { get; set; }

        /// <summary>
        /// 处理采集图像的函数，并更新到主界面
        /// </summary>
        /// <param name="state">线程被创建时用于传入的状态参数</param>
        private void ProcessCapturedImage(object? state)
        {
            // Each worker thread receives its own queue as the thread state, so one thread serves
            // one CCD queue.
            var queue = state as SemaphoreSlimQueueWorker<ICapturedImage>;
            while (!_token4Start.IsCancellationRequested)
            {
                // When Take yields nothing within the 100 passed to it, the loop simply re-checks
                // the cancellation token.
                if (queue.Take(out ICapturedImage capturedImage,100))
                {
                    //因CCD4没有相机，此处做兼容处理
                    if (capturedImage.CCDIndex == 4)
                    {
                        // Frames arriving for CCD 4 are discarded here; CCD 4 images are produced
                        // only by SynthesizeImage.
                        capturedImage.Dispose();
                        continue;
                    }
                    // This profiler's total elapsed time is stored per CCD and trigger sequence at
                    // the end of the loop body.
                    Profiler profiler = new Profiler();

                    int TriggerSequecen = capturedImage.FeedIo;
                    // Every capture time for the CCD is appended, so this list grows for the whole
                    // run, and the interval uses its last two entries.
                    List<DateTime> dateTimes = DateTime4CapturedImages[capturedImage.CCDIndex];
                    dateTimes.Add(capturedImage.CapturedTime);
                    string enumName=Enum.GetName(typeof(CCDName), capturedImage.CCDIndex);
                    //记录采集图的拍照间隔
                    if (dateTimes.Count > 1)
                    {
                        // For captures at 0.000 s and 0.250 s the interval is 250 ms, stored under
                        // this frame's trigger sequence.
                        int inteval = (int)(dateTimes[dateTimes.Count - 1] - dateTimes[dateTimes.Count - 2]).TotalMilliseconds;
                        Inteval4CapturingImages[capturedImage.CCDIndex][TriggerSequecen] = inteval;

                        var queue4LatestTime = _queue4LatestCapturingImageTimes[capturedImage.CCDIndex];
                        // The latest-times queue keeps at most _latestTimeListCount intervals,
                        // dropping the oldest before adding the newest.
                        if (queue4LatestTime.Count >= _latestTimeListCount)
                        {
                            queue4LatestTime.Dequeue();
                        }
                        queue4LatestTime.Enqueue(inteval);
                    }

                    //检查并更新图像处理最大超前量
                    if (queue.Count > MaxImage2Process[capturedImage.CCDIndex])
                    {
                        // The peak backlog seen after taking an item is kept per CCD.
                        MaxImage2Process[capturedImage.CCDIndex] = queue.Count;
                    }

                    if (!SettingManager.DeviceSetting.IsOffline)
                    {
                        // The brand of the first image process flow's camera decides for all CCDs;
                        // a null model or a "Virtual" brand skips both correction and
                        // rectification.
                        IPeripheralModel camera = AppSetting.Instance.ImageProcessFlows[0].Camera.Model;
                        if(camera != null && !camera.Brand.Contains("Virtual"))
                        {
                            //进行标定
                            if (Instance.BlankImages[capturedImage.CCDIndex] != null)
                            {
                                // Brightness correction is applied in place to the frame, and only
                                // when a blank reference image exists for this CCD.
                                PictureProcessArithm.correctBrightnessWithWhiteBoard(capturedImage.BitmapImage, Instance.BlankImages[capturedImage.CCDIndex]);
                            }
                            Profiler profiler1 = new Profiler();
                            bool rectified = false;
                            Bitmap outBitmap = null;
                            try
                            {
                                // Rectification uses the per-CCD Rectify instance and returns a
                                // success flag plus a new bitmap through outBitmap.
                                rectified = Rectify.Rectify.getInstance(capturedImage.CCDIndex).RectifyWithQRDotBoardFast(capturedImage.BitmapImage, out outBitmap);

                            }
                            catch (Exception e)
                            {
                                LoggerHelper.Error("RectifyWithQRDotBoardFast出错：" + e.Message, e);
                                // On an exception the raw frame is saved to an ErrorImage folder
                                // as CCD<index>-<sequence>, bitmap properties are logged, a dump
                                // is taken while detecting, and the frame is disposed and skipped.
                                var imageFormat = _rawImageFormat;
                                var filder = Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), "ErrorImage");
                                var path = Path.Combine(filder, $"CCD{capturedImage.CCDIndex}-{capturedImage.Sequence}.{imageFormat.ToString().ToLower()}");
                                DirectoryInfo directory = Directory.CreateDirectory(filder);

                                if (directory.Exists)
                                {
                                    try
                                    {
                                        // Each logging and saving step has its own try, so a
                                        // failure in one still lets the frame be disposed and the
                                        // loop continue.
                                        capturedImage.BitmapImage.Save(path, imageFormat);
                                        LoggerHelper.Error($"MainDetectMgr.IsDetecting={MainDetectMgr.IsDetecting}, RectifyWithQRDotBoardFast出错, 保存图像到 {path}", null);
                                    }
                                    catch (Exception e2)
                                    {
                                        LoggerHelper.Error($"MainDetectMgr.IsDetecting={MainDetectMgr.IsDetecting}, 保存图像到ErrorImage出错：{e2.Message}", e2);
                                    }
                                    
                                }
                                try
                                {
                                    LoggerHelper.Error($"MainDetectMgr.IsDetecting={MainDetectMgr.IsDetecting}, RectifyWithQRDotBoardFast, 尝试获取图像属性，bmp==null:{capturedImage.BitmapImage == null}, bmp.Width={capturedImage.BitmapImage?.Width ?? 0}, bmp.Height={capturedImage.BitmapImage?.Height ?? 0}, bmp.Format={capturedImage.BitmapImage?.PixelFormat}", null);
                                }
                                catch (Exception e3)
                                {
                                    LoggerHelper.Error($"MainDetectMgr.IsDetecting={MainDetectMgr.IsDetecting}, LoggerHelper.Error(RectifyWithQRDotBoardFast)出错, {e3.Message}", e3);
                                }
                                if (MainDetectMgr.IsDetecting)
                                {
                                    this.Dump("RectifyWithQRDotBoardFast");
                                }
                                try
                                {
                                    capturedImage.Dispose();
                                }
                                catch (Exception e1)
                                {
                                    LoggerHelper.Error("capturedImage.Dispose()出错：" + e1.Message, e1);
                                }
                                // The rest of the pipeline is skipped for this frame, so no
                                // processing time is recorded for it.
                                continue;
                            }
                            if (rectified)
                            {
                                // The original bitmap is disposed before being replaced, since the
                                // rectified output is a separate bitmap.
                                capturedImage.BitmapImage.Dispose();
                                capturedImage.BitmapImage = outBitmap;
                            }
                            else
                            {
                                LoggerHelper.Error($"{capturedImage.CCDIndex},通过标定字符串还原图像出错：{Rectify.Rectify.LastError}");
                                // A false result also drops the frame; the reason is taken from
                                // Rectify.LastError.
                                capturedImage.Dispose();
                                continue;
                            }
                            profiler1.Stop();
                            LoggerHelper.Debug($"TriggerSequence:{TriggerSequecen}, CCD{capturedImage.CCDIndex}-{enumName}标定图片耗时(ms)：{profiler1.GetTotalElapsedTime()}");
                        }
                    }

                    // A clone is queued for saving because the save queue disposes its image
                    // (AutoDispose) while the original keeps going through processing. The path is
                    // <SavedImageFolder>/<save folder>/<init
                    // sequence>-RawImages/CCD<index>-<name>/<TriggerSequence>.<format>.
                    if (SettingManager.DeviceSetting.ImageSavingSetting.SaveCapturedImage[capturedImage.CCDIndex])
                    {
                        ImageSaveParam param = new ImageSaveParam();
                        var imageFormat = _rawImageFormat;
                        var name = $"{TriggerSequecen}.{imageFormat.ToString().ToLower()}";
                        var path = Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), GetInitSequenceString() + "-RawImages", $"CCD{capturedImage.CCDIndex}-{enumName}", name);
                        param.FileName = path;
                        param.SaveFormat = imageFormat;
                        param.Image = ImageUtility.CloneBitmap(capturedImage.BitmapImage);
                        param.AutoDispose = true;
                        ImageSaveQueue.Enqueue(param);
                    }

                    // A CCD without an image process flow in the current project is logged,
                    // disposed and skipped.
                    ImageProcessFlowConfig imageProcessFlow = ProjectManager.CurrentProject.GetImageProcessFlow(capturedImage.CCDIndex);
                    if (imageProcessFlow == null)
                    {
                        LoggerHelper.Error($"未找到ImageProcessFlowConfig, CCD Index = {capturedImage.CCDIndex}");
                        capturedImage.Dispose();
                        continue;
                    }

                    // Preprocessing runs only on full camera frames that have at least one
                    // processor and have not been preprocessed already; sub-images are excluded.
                    if (!capturedImage.IsSubImage && capturedImage.Preprocessors != null && capturedImage.Preprocessors.Processors.Count > 0 && !capturedImage.Result.IsPreProcessed)
                    {
                        capturedImage.RunPreprocess();
                        LoggerHelper.Debug($"切割前图片预处理：CCD{capturedImage.CCDIndex}, {capturedImage.Sequence}");
                    }

                    if (capturedImage.CCDIndex == SettingManager.ProjectSetting.Camera4ImageCutting)
                    {
                        // Only the cutting camera's frames can change the feed offset on the
                        // motion card.
                        AdjustBigWorkpiecePosition(capturedImage, TriggerSequecen);
                    }

                    // CCDs 2 and 3 go to the synthesis path, while every other CCD is cut and
                    // enqueued directly.
                    if (capturedImage.CCDIndex == 2 || capturedImage.CCDIndex == 3)
                    {
                        ProcessFrontLightCapturedImage(capturedImage);
                    }
                    else
                    {
                        ProcessNonFrontLigthCapturedImage(capturedImage);
                    }

                    // The total time is stored by CCD and trigger sequence, and frames dropped
                    // earlier by continue leave no entry.
                    Time4ProcessingImages[capturedImage.CCDIndex][TriggerSequecen] = (int)profiler.GetTotalElapsedTime();
                }
            }
            // After cancellation any frames still queued are logged by count and cleared without
            // processing.
            LoggerHelper.Info($"{queue.Name}队列未处理完图片数量：{queue.Count}");
            queue.Clear();
        }

        /// <summary>
        /// 调整"大工件"位置偏差
        /// </summary>
        private void AdjustBigWorkpiecePosition(ICapturedImage capturedImage, int triggerSequence)
        {
            // Adjustment needs both the big-workpiece flag and the project policy.
            if (IsBigWorkpiece && SettingManager.ProjectSetting.UseBigWorkpiecePolicy)
            {
                // An offset written at trigger sequence N is reset to 0 when sequence N+1 arrives.
                if (triggerSequence == TriggerSequence4Adjustment + 1)
                {
                    ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, ProductOffset, 0F);
                    LoggerHelper.Info($"TriggerSequence:{triggerSequence}, 恢复走料距离调整");
                }
                // The search receives one eighth of the workpiece area and the tolerance, and a
                // negative result means no position was found, so nothing is adjusted.
                int pos = global::AnalyseArea.Environment.Instance.getWorkpiecePosition(capturedImage.BitmapImage,
                    SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceAreaSize / 8,
                    SettingManager.ProjectSetting.WorkpieceSetting.Tolerance, MoveDirection.Top2Bottom, false);

                if (pos < 0)
                {
                    LoggerHelper.Info($"TriggerSequence:{triggerSequence}, Position:{pos}, 走料不调整");
                    return;
                }

                // Pixel offset from image centre becomes millimetres: height 2000, pos 1100, pixel
                // length 0.05 gives (1100-1000)*0.05 = 5 mm. With LengthHInMm 40 the result is 20
                // - 5 = 15 mm.
                float distance = (float)((pos - SettingManager.DeviceSetting.CameraImageHeight / 2) *
                                 SettingManager.DeviceSetting.PixelLength);
                distance = SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm / 2F - distance;

                LoggerHelper.Info($"TriggerSequence:{triggerSequence}, Position:{pos}, 走料距离波动（mm）：{distance:F1}，TriggerSequence4Adjustment={TriggerSequence4Adjustment}");
                // Deviations larger than a quarter of the camera view height are ignored: with a
                // view height of 100 mm the limit is 25 mm, so 15 mm passes.
                if (Math.Abs(distance) > SettingManager.DeviceSetting.CameraViewHeight / 4.0)
                {
                    LoggerHelper.Info($"TriggerSequence:{triggerSequence}, Position:{pos}, 走料距离波动过大，不做调整");
                    return;
                }

                // Because TriggerSequence4Adjustment changes only here, adjustments are at least
                // two trigger sequences apart, leaving sequence N+1 for the reset.
                if (triggerSequence >= TriggerSequence4Adjustment + 2)
                {
                    ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, ProductOffset, distance);
                    LoggerHelper.Info($"TriggerSequence:{triggerSequence}, 走料距离调整（mm）：{distance:F1}");

                    TriggerSequence4Adjustment = triggerSequence;
                }
            }
        }

        private void ProcessNonFrontLigthCapturedImage(ICapturedImage capturedImage)
        {
            // FeedIo holds the trigger sequence that BeforeEnqueuingImage assigned.
            long triggerSequence = capturedImage.FeedIo;
            var enumName=Enum.GetName(typeof(CCDName), capturedImage.CCDIndex);
            LoggerHelper.Info($"开始处理图片CCD{capturedImage.CCDIndex}-{enumName}，TriggerSequence:{triggerSequence}, CapturedImage.Sequence：{capturedImage.Sequence}, InitSequence:{InitSequence}");

            long imageSequence = 0;

            if (capturedImage.CCDIndex == SettingManager.ProjectSetting.Camera4ImageCutting)
            {
                // This shared builder collects the sequences of the cutting camera's sub-images
                // for the summary log and is cleared for each of its frames.
                _sb4WorkpieceImages.Clear();
            }

            //截取工件图像
            var bitmaps = GetWorkpieceImages(capturedImage.BitmapImage, capturedImage.CCDIndex, triggerSequence, capturedImage.CapturedTime.Ticks);

            // With no algorithm tools on this CCD, the cut bitmaps are disposed and nothing is
            // enqueued.
            if (_algorithmToolCount[capturedImage.CCDIndex] > 0)
            {
                for (int i = 0; i < bitmaps.Count; i++)
                {
                    imageSequence = _imageSequenceMap[capturedImage.CCDIndex];
                    // Each sub-image takes the next per-CCD sequence: if the map holds 10 and
                    // three bitmaps are cut, they get 11, 12 and 13, and the map ends at 13.
                    Interlocked.Increment(ref imageSequence);
                    _imageSequenceMap[capturedImage.CCDIndex] = imageSequence;
                    var subImage = new CapturedImage(capturedImage.CameraId, capturedImage.CCDIndex, capturedImage.CameraConfigIndex, bitmaps[i], imageSequence)
                    {
                        FeedIo = capturedImage.FeedIo,
                        Preprocessors = capturedImage.Preprocessors
                    }; //采集图像类
                    // IsSubImage marks the image as a cut piece rather than a camera frame.
                    subImage.IsSubImage = true;
                    CameraCaptureImageMgr.Enqueue(subImage);

                    if (capturedImage.CCDIndex == SettingManager.ProjectSetting.Camera4ImageCutting)
                    {
                        _sb4WorkpieceImages.Append($",{imageSequence}");
                    }
                }
            }
            else
            {
                for (int i = 0; i < bitmaps.Count; i++)
                {
                    bitmaps[i].Dispose();
                }
            }
            // The full frame is disposed once it is cut, since each sub-image owns its own bitmap.
            capturedImage.Dispose();

            if (capturedImage.CCDIndex == SettingManager.ProjectSetting.Camera4ImageCutting)
            {
                // boardSysNo is the first sequence of this batch: with imageSequence 13 and three
                // bitmaps it is 11, giving entries "11,T,1", "12,T,2" and "13,T,3".
                var boardSysNo = imageSequence - bitmaps.Count + 1;
                for (int i = 0; i < bitmaps.Count; i++)
                {
                    _cuttingImageInfo.Add($"{boardSysNo + i},{triggerSequence},{i + 1}");
                }
                // ToString(1, Length - 1) drops the leading comma from the collected list.
                LoggerHelper.Info($"图片CCD{capturedImage.CCDIndex}-{enumName}，TriggerSequence:{triggerSequence}，切图数量：{bitmaps.Count}({(_sb4WorkpieceImages.Length>0?_sb4WorkpieceImages.ToString(1, _sb4WorkpieceImages.Length - 1):string.Empty)})");
            }
        }

        private void ProcessFrontLightCapturedImage(ICapturedImage capturedImage)
        {
            // Unlike the non-front-light path, sub-images are always created here, whatever the
            // tool count, because synthesis needs them.
            long triggerSequence = capturedImage.FeedIo;
            var enumName=Enum.GetName(typeof(CCDName), capturedImage.CCDIndex);
            LoggerHelper.Debug($"开始处理图片CCD{capturedImage.CCDIndex}-{enumName}，TriggerSequence:{triggerSequence}, CapturedImage.Sequence：{capturedImage.Sequence}, InitSequence:{InitSequence}");

            long imageSequence = 0;

            //截取工件图像
            var bitmaps = GetWorkpieceImages(capturedImage.BitmapImage, capturedImage.CCDIndex, triggerSequence, capturedImage.CapturedTime.Ticks);
            for (int i = 0; i < bitmaps.Count; i++)
            {
                imageSequence = _imageSequenceMap[capturedImage.CCDIndex];
                Interlocked.Increment(ref imageSequence);
                _imageSequenceMap[capturedImage.CCDIndex] = imageSequence;
                var subImage = new CapturedImage(capturedImage.CameraId, capturedImage.CCDIndex, capturedImage.CameraConfigIndex, bitmaps[i], imageSequence)
                {
                    FeedIo = capturedImage.FeedIo, Preprocessors = capturedImage.Preprocessors
                }; //采集图像类
                subImage.IsSubImage = true;

                // Sub-images are parked by sequence, so CCD 2 and CCD 3 pieces pair up only when
                // their per-CCD counters run in step; a repeated sequence overwrites the earlier
                // entry.
                _frontLightSubImageListMap[subImage.CCDIndex][subImage.Sequence] = subImage;
            }
            capturedImage.Dispose();
        }

        private void SynthesizeImage()
        {
            // The CCD 4 flow is read once at thread start, and its camera Id and Index label every
            // synthesized image.
            ImageProcessFlowConfig imageProcessFlow = ProjectManager.CurrentProject.GetImageProcessFlow(4);

            LoggerHelper.Info("合成图片线程启动");
            int count = 0;

            while (!_token4Start.IsCancellationRequested)
            {
                //提取公共键（以第二容器为基准，也可以是第三容器）
                long[] keys = _frontLightSubImageListMap[2].Keys.Intersect(_frontLightSubImageListMap[3].Keys).ToArray();
                // The number of ready pairs in one pass is kept as the peak backlog for CCD 4.
                if (keys.Length > MaxImage2Process[4])
                {
                    MaxImage2Process[4] = keys.Length;
                }
                for (int i = 0; i < keys.Length; i++)
                {
                    long key = keys[i];
                    //处理公共键的元素
                    _frontLightSubImageListMap[2].TryRemove(key, out ICapturedImage outImage1);
                    _frontLightSubImageListMap[3].TryRemove(key, out ICapturedImage outImage2);

                    Profiler profiler = new Profiler();
                    profiler.Start();
                    // Clones go to the synthesizer so that the original sub-images stay intact for
                    // their own processing.
                    var bmp1 = ImageUtility.CloneBitmap(outImage1.BitmapImage);
                    var bmp2 = ImageUtility.CloneBitmap(outImage2.BitmapImage);

                    // The project setting is cast to the library's MergeType, so its stored number
                    // must match that enum.
                    var mergeType = (PictureProcessArithm.MergeType)SettingManager.ProjectSetting.WorkpieceSetting.ImageSynthesizeType;
                    Bitmap outImgae = ImageSynthesizer.SynthesizeImage(bmp1, bmp2, SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceAreaSize, mergeType);
                    if (outImgae == null)
                    {
                        LoggerHelper.Error($"合成的图片为null, 1-{outImage1.Sequence}.png + 2-{outImage2.Sequence}.png");
                        // When synthesis returns null, both clones are saved with errors ignored,
                        // and all four images are disposed so the pair is discarded.
                        try { bmp1.Save($"D:\\1-{outImage1.Sequence}.png"); } catch (Exception) { }
                        try { bmp2.Save($"D:\\2-{outImage2.Sequence}.png"); } catch (Exception) { }
                        bmp1.Dispose();
                        bmp2.Dispose();
                        outImage1.Dispose();
                        outImage2.Dispose();
                        continue;
                    }
                    bmp1.Dispose();
                    bmp2.Dispose();
                    count++;
                    profiler.Stop();
                    LoggerHelper.Info($"合成图片, Count: {count}, Sequence：{key}, 耗时：{profiler.GetTotalElapsedTime()}");

                    // The synthesized bitmap inherits the Tag of the CCD 2 bitmap.
                    outImgae.Tag = outImage1.BitmapImage.Tag;//合成新图，把tag携带过去
                    // The synthesized image takes the shared key as its sequence, so it matches
                    // the sequences of its two sources.
                    CapturedImage synthesizedImage = new CapturedImage(imageProcessFlow.Camera.Id, imageProcessFlow.Index, 0, outImgae, key)
                    {
                        FeedIo = outImage1.FeedIo,
                        Preprocessors = outImage1.Preprocessors
                    }; //合成图像类
                    synthesizedImage.IsSubImage = true;
                    var enumName=Enum.GetName(typeof(CCDName), synthesizedImage.CCDIndex);
                    if (SettingManager.DeviceSetting.ImageSavingSetting.SaveSynthesizedImage)
                    {
                        ImageSaveParam param = new ImageSaveParam();
                        var imageFormat = _rawImageFormat;
                        var name = $"{synthesizedImage.Sequence}.{imageFormat.ToString().ToLower()}";
                        var path = Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), GetInitSequenceString() + "-RawImages", $"CCD{synthesizedImage.CCDIndex}-{enumName}-SynthesizedImage", name);
                        param.FileName = path;
                        param.SaveFormat = imageFormat;
                        param.Image = ImageUtility.CloneBitmap(synthesizedImage.BitmapImage);
                        param.AutoDispose = true;
                        ImageSaveQueue.Enqueue(param);
                    }

                    // Each of the three images is enqueued only if its CCD has algorithm tools,
                    // otherwise it is disposed here.
                    if (_algorithmToolCount[2] > 0)
                    {
                        CameraCaptureImageMgr.Enqueue(outImage1);
                    }
                    else
                    {
                        outImage1.Dispose();
                    }
                    if (_algorithmToolCount[3] > 0)
                    {
                        CameraCaptureImageMgr.Enqueue(outImage2);
                    }
                    else
                    {
                        outImage2.Dispose();
                    }
                    if (_algorithmToolCount[4] > 0)
                    {
                        CameraCaptureImageMgr.Enqueue(synthesizedImage);
                    }
                    else
                    {
                        synthesizedImage.Dispose();
                    }
                }
                // The thread sleeps only when no pairs were found, so it does not spin on empty
                // maps.
                if (keys.Length == 0)
                {
                    Thread.Sleep(10);
                }
            }
            LoggerHelper.Info($"合成图片线程停止，合成图片数：{count}");
            // After stopping, any sub-images still waiting for a partner are cleared from both
            // maps.
            foreach (var item in _frontLightSubImageListMap)
            {
                item.Value.Clear();
            }
        }

    }
}
