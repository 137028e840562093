/*
 * Splits each camera frame into one sub-image per part. The cutting camera finds part boxes,
 * either by AI detection or by area segmentation, and can refine each box by position correction
 * against the template. It stores the boxes under the trigger sequence. Every other camera waits
 * for those boxes and cuts the same regions from its own frame, so the cutting camera's call for a
 * sequence must come first. Each sub-image gets a Tag string with its box and size/layout checks,
 * which rely on per-row positions kept across calls. Slow cutting raises runtime errors, a reduced
 * preview is published in the background, and optional saving goes through ImageSaveQueue.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    using static AnalyseArea.Environment;
    using SysaLix.EVSCore.AlgorithmTools;
    using SysaLix.EVSCore.Common;
    using SysaLix.EVSCore.Notification;
    using SysaLix.EVSLib;
    using SysaLix.EVSLib.Output;
    using SysaLix.EVSLib.Project;
    using SysaLix.EVSLib.Settings;
    using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
    using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
    using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
    using SysaLix.Geometry;
    using SysaLix.Log;
    using SysaLix.PluginCore.Json;
    using ML.Model.Utils;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Environment = AnalyseArea.Environment;

    public partial class DeviceManager
    {
        /*!
         * @brief 根据原始图像进行产品分离
         * @param[in] originalImage 原始图像
         * @param[in] ccdIndex 切图所用旳相机名序号
         * @param[in] triggerSequence 触发序列号
         * @param[in] captureTriggerTime 该帧的触发时间（取图时间的 Ticks），记入各产品框
         * @return 分离出的产品图像
         */
        public List<Bitmap> GetWorkpieceImages(Bitmap originalImage, int ccdIndex, long triggerSequence, long captureTriggerTime)
        {
            List<Bitmap> retList = new List<Bitmap>();
            ImageProcessFlowConfig imageProcessor = ProjectManager.CurrentProject.GetImageProcessFlow(ccdIndex);
            // Without an image process flow for this camera, nothing is cut and an empty list is
            // returned.
            if (imageProcessor == null)
            {
                return retList;
            }

            WorkpieceSetting setting = SettingManager.ProjectSetting.WorkpieceSetting;

            string ccdName = Enum.GetName(typeof(CCDName), ccdIndex);
            LoggerHelper.Debug($"Trigger Sequence: {triggerSequence} CCD{ccdIndex}-{ccdName} 开始切图");

            Profiler profiler = new Profiler();
            try
            {
                // Only the configured cutting camera computes boxes; every other camera reuses the
                // boxes stored for the same trigger sequence.
                if (ccdIndex == SettingManager.ProjectSetting.Camera4ImageCutting)
                {
                    int tolerance = setting.Tolerance;
                    bool isReverse = setting.IsReverse;
                    float beltHeight = SettingManager.ProjectSetting.BeltHeightMm;
                    int depolishedDegree = setting.DepolishedDegree;
                    int minAreaSize = setting.WorkpieceAreaSize;
                    float ratio4MinAreaSize = setting.Ratio4MinAreaSize;
                    float ratio4MinAreaSizeAtBoarder = setting.Ratio4MinAreaSizeAtBoarder;
                    int width = (int)setting.AreaInfo.width;
                    int height = (int)setting.AreaInfo.height;
                    // With MultiDirection enabled, INVALID_ANGLE is passed in place of the
                    // configured box angle.
                    float angle = setting.MultiDirection ? INVALID_ANGLE : setting.AreaInfo.angle;
                    float adjustAngle = setting.AdjustAngle;
                    int fillHoleMaxSize = 0;

                    AreaInfo[] areaInfos = null;
                    if (SettingManager.ProjectSetting.ImageCuttingByAI)
                    {
                        // The AI path gets zero margins, so without a template each box is exactly
                        // the detected rectangle.
                        areaInfos = GetWorkpieceImagesByAI(retList, triggerSequence, captureTriggerTime, originalImage, 0, 0, _referenceImage);

                    }
                    else
                    {
                        areaInfos = GetWorkpieceImages(ccdIndex, retList, triggerSequence, captureTriggerTime, originalImage, tolerance, isReverse, beltHeight, depolishedDegree,
                        minAreaSize, ratio4MinAreaSize, ratio4MinAreaSizeAtBoarder, _referenceImage, width, height, false, angle, adjustAngle, fillHoleMaxSize,
                        out int retMaxAreaSize, out int retMinAreaSize);

                    }

                    profiler.Stop();
                    LoggerHelper.Info($"Trigger Sequence: {triggerSequence} CCD{ccdIndex}-{ccdName} GetWorkpieces()耗时(ms)：{profiler.GetTotalElapsedTime()}");

                    // Publishes this frame's boxes for the other cameras, which look them up by
                    // triggerSequence in the else branch below.
                    _referenceImageAreaInfos.TryAdd(triggerSequence, areaInfos);

                    // An empty result on a big-part line is checked further: if the background
                    // measurement finds an area of at least 80% of the minimum part size, a part
                    // is taken to be only partly in view.
                    if (areaInfos.Length == 0 && IsBigWorkpiece && SettingManager.ProjectSetting.UseBigWorkpiecePolicy)
                    {
                        if (Environment.Instance.getBackAreaSize(originalImage, tolerance, out int backAreaSize))
                        {
                            if (backAreaSize >= minAreaSize * 0.8)
                            {
                                int newTriggerSequence = GetTriggerImageIndex();
                                // Frames elapsed since this trigger times the travel per frame;
                                // for example 5 frames at 12.5 mm per frame gives 62.5 mm.
                                float distance = (newTriggerSequence - triggerSequence) * MoveDistancePerFrame;
                                string remark = $"大料策略走料不稳，最后的 {newTriggerSequence - triggerSequence} 图片没有拍到完整的产品，长度为 {distance:F1} mm";

                                RuntimeError runtimeError = new RuntimeError
                                {
                                    Type = RuntimeErrorType.BigWorkpieceOutOfView,
                                    Sequence = triggerSequence,
                                    Distance = distance,
                                    Remark = remark,
                                };
                                PulishRuntimeError(runtimeError);
                            }
                        }
                    }

                    // The background task gets its own copies of the frame and boxes, so it does
                    // not depend on originalImage or areaInfos after this method returns.
                    Bitmap lastImage = ImageUtility.CloneBitmap(originalImage);
                    AreaInfo[] lastAreaInfos = areaInfos.SerializingClone();
                    Task.Run(() =>
                    {
                        // DrawCuttingResult returns a new reduced bitmap, so the cloned frame is
                        // no longer needed and is disposed at once.
                        Bitmap image = DrawCuttingResult(lastImage, lastAreaInfos, setting);
                        lastImage.Dispose();

                        if (SettingManager.ProjectSetting.SaveCuttingImage)
                        {
                            // The published preview goes to subscribers, so the save queue gets
                            // its own clone, which it disposes through AutoDispose.
                            lastImage = ImageUtility.CloneBitmap(image);
                        }
                        EventNotificationCenter.Publish(new CuttingImageFinished
                        {
                            TriggerSequence = triggerSequence,
                            Image = image,
                        });
                        LoggerHelper.Info($"TriggerSequence={triggerSequence} 发布完成");
                        if (SettingManager.ProjectSetting.SaveCuttingImage)
                        {
                            {
                                ImageSaveParam param = new ImageSaveParam();
                                ImageFormat saveFormat = ImageFormat.Jpeg;
                                // The file name carries the box count, including boxes zeroed as
                                // duplicates.
                                string fileName4Image = $"{triggerSequence}-{areaInfos.Length}.{saveFormat.ToString().ToLower()}";
                                string fileName = Path.Combine(FileDirectory.SavedImageFolder, GetImageSaveFolder(), $"{GetInitSequenceString()}-{CuttingImageDir}", fileName4Image);
                                param.FileName = fileName;
                                param.SaveFormat = saveFormat;
                                param.Image = lastImage;
                                param.AutoDispose = true;
                                ImageSaveQueue.Enqueue(param);
                            }
                        }
                    });
                }
                else
                {
                    AreaInfo[] areaInfos = null;
                    int tryCount = 0;
                    // Waits at most 20 × 100 ms, about 2 s, for the cutting camera to store boxes
                    // for this sequence; after that, the frame yields no sub-images.
                    while (tryCount < 20)
                    {
                        if (_referenceImageAreaInfos.TryGetValue(triggerSequence, out areaInfos))
                        {
                            break;
                        }

                        ++tryCount;
                        Thread.Sleep(100);
                    }

                    if (areaInfos != null)
                    {
                        // tryCount is the number of 100 ms waits before the boxes appeared, so 0
                        // means they were already stored.
                        LoggerHelper.Debug($"triggerSequence: {triggerSequence}, CCD{ccdIndex}-{ccdName} 第{tryCount}次获取背光切图参数成功");
                        for (int i = 0; i < areaInfos.Length; ++i)
                        {
                            AreaInfo subAreaInfo = areaInfos[i];
                            // A box with zero width or height marks a duplicate part found by the
                            // cutting camera, so it is skipped here too.
                            if (subAreaInfo.width == 0 || subAreaInfo.height == 0)
                            {
                                continue;
                            }

                            Environment.Instance.getArea(originalImage, subAreaInfo, out Bitmap subBmp, PointF.Empty, SettingManager.DeviceSetting.BackgroundGrayValue);
                            // The array index i, not the position in retList, goes into the tag,
                            // so every camera labels a given part with the same index even when
                            // duplicates are skipped.
                            subBmp.Tag = GetImageTag(triggerSequence, i, subAreaInfo);
                            retList.Add(subBmp);
                        }
                    }
                    else
                    {
                        // Boxes that never arrive leave retList empty for this frame.
                        LoggerHelper.Error($"Trigger Sequence: {triggerSequence} CCD{ccdIndex}-{ccdName} 未找到对应的背光图片切割信息，可能背光丢帧");
                    }

                    profiler.Stop();
                    LoggerHelper.Info($"Trigger Sequence: {triggerSequence} CCD{ccdIndex}-{ccdName} GetWorkpieces()耗时(ms)：{profiler.GetTotalElapsedTime()}");
                }

                // The time covers only the synchronous cutting or waiting; the background preview
                // task is not included.
                long elapsedTime = profiler.GetTotalElapsedTime();
                int maxSec = 3;
                // Anything above 3000 ms raises a timing error that carries this camera's time and
                // the belt travel since the trigger.
                if (elapsedTime > maxSec * 1000)
                {
                    RuntimeError runtimeError = new RuntimeError
                    {
                        Type = RuntimeErrorType.GetWorkpieceTakeTooMuchTime,
                        Sequence = triggerSequence,
                    };
                    // Every camera's slot is reset to 0 so that only the slow camera shows a time.
                    foreach (CCDName key in Enum.GetValues(typeof(CCDName)))
                    {
                        runtimeError.Time4GetWorkpiece[(int)key] = 0;
                    }
                    runtimeError.Time4GetWorkpiece[ccdIndex] = profiler.GetTotalElapsedTime();

                    float triggerPosition = 0f;
                    float moveDistance = 0f;
                    // Without a recorded trigger position, the reported travel stays 0.
                    if (TriggerPositions.TryGetValue(triggerSequence, out triggerPosition))
                    {
                        moveDistance = GetCurrentPosition() - triggerPosition;
                    }
                    string remark = $"{ccdName}切图耗时 {elapsedTime / 1000:F1} 秒大于 {maxSec} 秒，在此过程中料带已前进 {moveDistance:F1} mm";
                    runtimeError.Remark = remark;
                    PulishRuntimeError(runtimeError);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so whatever sub-images were cut before the
                // failure are still returned and saved.
                LoggerHelper.Error($"Trigger Sequence: {triggerSequence} CCD{ccdIndex}-{ccdName} GetWorkpieces()出错", ex);
            }

            // Each sub-image is cloned into the save queue so the bitmaps in retList stay with the
            // caller.
            if (SettingManager.DeviceSetting.ImageSavingSetting.SaveCutImage[ccdIndex])
            {
                for (int i = 0; i < retList.Count; ++i)
                {
                    ImageSaveParam param = new ImageSaveParam();
                    ImageFormat saveFormat = _rawImageFormat;
                    string fileName4Image = $"{triggerSequence}-{i + 1}.{saveFormat.ToString().ToLower()}";
                    string fileName = Path.Combine(new string[] { FileDirectory.SavedImageFolder, GetImageSaveFolder(), $"{GetInitSequenceString()}-RawImages", $"CCD{ccdIndex}-{ccdName}-SubImage", fileName4Image });
                    param.FileName = fileName;
                    param.SaveFormat = saveFormat;
                    param.Image = ImageUtility.CloneBitmap(retList[i]);
                    param.AutoDispose = true;
                    ImageSaveQueue.Enqueue(param);
                }
            }

            return retList;
        }

        /// <summary>
        /// Builds a preview at one tenth of the frame size with each box outlined at its rotated
        /// position; the caller owns the returned bitmap.
        /// </summary>
        private Bitmap DrawCuttingResult(Bitmap originalImage, AreaInfo[] areaInfos, WorkpieceSetting setting)
        {
            // Every coordinate and size is divided by this factor; for example, a 5000 × 4000
            // frame becomes 500 × 400, and a box centred at (2000, 1500) is drawn around (200,
            // 150).
            int imageCompressSize = 10;
            ProjectSetting projectSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>();
            using (Pen pen = new Pen(AppSetting.Instance.Color4ROI, projectSetting.PenWidth / imageCompressSize))
            {
                Bitmap cuttingResultImage = new Bitmap(originalImage.Width / imageCompressSize, originalImage.Height / imageCompressSize, PixelFormat.Format24bppRgb);
                Graphics graphics = Graphics.FromImage(cuttingResultImage);
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.DrawImage(
                    originalImage,
                    0,
                    0,
                    originalImage.Width / imageCompressSize,
                    originalImage.Height / imageCompressSize
                    );
                foreach (AreaInfo areaInfo in areaInfos)
                {
                    // Moves the origin to the box centre and rotates by the box angle, so the
                    // rectangle can be drawn centred on the origin; the two inverse calls
                    // afterwards undo this in reverse order before the next box.
                    graphics.TranslateTransform(areaInfo.center.X / imageCompressSize, areaInfo.center.Y / imageCompressSize);
                    graphics.RotateTransform(areaInfo.angle);
                    graphics.DrawRectangle(pen, -areaInfo.width / imageCompressSize / 2, -areaInfo.height / imageCompressSize / 2, areaInfo.width / imageCompressSize, areaInfo.height / imageCompressSize);
                    graphics.RotateTransform(-areaInfo.angle);
                    graphics.TranslateTransform(-areaInfo.center.X / imageCompressSize, -areaInfo.center.Y / imageCompressSize);
                }

                return cuttingResultImage;
            }
        }

        /*!
         * @brief 根据原始图像进行产品分离
         * @param[in] ccdIndex CCD 的序号
         * @param[in] bmpList 返回分离产品结果
         * @param[in] triggerSequence 触发序列号
         * @param[in] captureTriggerTime 该帧的触发时间（取图时间的 Ticks），记入各产品框
         * @param[in] originalImage 原始图像
         * @param[in] tolerance 消除料条上方形插孔的容差
         * @param[in] isReverse 料子颜色比料条颜色浅
         * @param[in] beltHeight 料带高度
         * @param[in] minAreaSize 最小产品像素数
         * @param[in] ratio4MinAreaSize 最小面积的比率
         * @param[in] ratio4MinAreaSizeAtBoarder 最小面积的边界比率
         * @param[in] template 模板图像
         * @param[in] width 水平方向两边增减像素数
         * @param[in] height 垂直方向两边增减像素数
         * @param[in] beMargin 是否已经添加 pad
         * @param[in] angle 料片的角度
         * @param[in] adjustAngle 料片角度的修正量
         * @param[in] fillHoleMaxSize 填补产品洞的最大值
         * @param[out] retMaxAreaSize 最大面积
         * @param[out] retMinAreaSize 最小面积
         * @return 产品框集合
         */
        public AreaInfo[] GetWorkpieceImages(int ccdIndex, List<Bitmap> bmpList, long triggerSequence, long captureTriggerTime,
            Bitmap originalImage, int tolerance, bool isReverse, float beltHeight, int depolishedDegree,
            int minAreaSize, float ratio4MinAreaSize, float ratio4MinAreaSizeAtBoarder, Bitmap template, int width, int height, bool beMargin, float angle, float adjustAngle, int fillHoleMaxSize,
            out int retMaxAreaSize, out int retMinAreaSize)
        {
            string ccdName = Enum.GetName(typeof(CCDName), ccdIndex);

            // A finer pixel (PixelLength below 0.016) doubles the erode count; for example,
            // ErodeTimes 3 at PixelLength 0.01 gives 6.
            int erodeTimes = (SettingManager.DeviceSetting.PixelLength < 0.016 ? SettingManager.DeviceSetting.ErodeTimes * 2 : SettingManager.DeviceSetting.ErodeTimes);

            Profiler profiler = new Profiler();
            profiler.Start("GetAreaInfos");
            // If beMargin is set, the width and height arguments are the margins and each box
            // grows by twice them. Otherwise the project margins are used and every box takes the
            // template's size, so all part images have the same dimensions; without a template a
            // box keeps its own size.
            int margin4H = beMargin ? width : SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4H;
            int margin4V = beMargin ? height : SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4V;
            // maxAreaSize and minAreaSize2 are only handed back through the out parameters.
            AreaInfo[] areaInfoList = GetAreaInfos(string.Format("CCD{0}-{1}", ccdIndex, ccdName), triggerSequence, captureTriggerTime, originalImage, tolerance, isReverse, beltHeight, depolishedDegree,
                minAreaSize, ratio4MinAreaSize, ratio4MinAreaSizeAtBoarder, template, margin4H, margin4V, angle, fillHoleMaxSize, erodeTimes,
                out int maxAreaSize, out int minAreaSize2);
            retMaxAreaSize = maxAreaSize;
            retMinAreaSize = minAreaSize2;
            // Sets the final box size before any cutting: the found size plus two margins when
            // beMargin is set, otherwise the template size.
            for (int i = 0; i < areaInfoList.Length; ++i)
            {
                AreaInfo info = areaInfoList[i];
                info.width = beMargin ? info.width + width * 2 : (template == null ? info.width : template.Width);
                info.height = beMargin ? info.height + height * 2 : (template == null ? info.height : template.Height);
                areaInfoList[i] = info;
            }

            AreaInfo[] refinedAreaInfoList = areaInfoList;
            profiler.Start("GetPositionCorrectionInfo");
            for (int i = 0; i < refinedAreaInfoList.Length; ++i)
            {
                AreaInfo info = refinedAreaInfoList[i];
                // The angle correction is applied to every box, duplicates included, before the
                // duplicate test sees it.
                info.angle += adjustAngle;

                // A duplicate keeps its slot in the returned array with zero size, so array
                // indexes stay aligned across cameras; no sub-image is added for it.
                if (IsDuplicatedWorkpiece(triggerSequence, i, info))
                {
                    info.width = 0;
                    info.height = 0;
                    refinedAreaInfoList[i] = info;
                    continue;
                }

                // Cuts the (possibly rotated) box from the full frame, filling any area outside
                // the frame with BackgroundGrayValue.
                Environment.Instance.getArea(originalImage, info, out Bitmap subBmp, PointF.Empty, SettingManager.DeviceSetting.BackgroundGrayValue);

                // A clone of the uncorrected cut is saved into a separate folder with the -BPC
                // suffix, so it can be compared with the corrected result.
                if (SettingManager.ProjectSetting.SaveCutImageBeforePositionCorreciton)
                {
                    ImageSaveParam param = new ImageSaveParam();
                    ImageFormat saveFormat = _rawImageFormat;
                    string fileName4Image = $"{triggerSequence}-{i + 1}.{saveFormat.ToString().ToLower()}";
                    string fileName = Path.Combine(new string[] { FileDirectory.SavedImageFolder, GetImageSaveFolder(), $"{GetInitSequenceString()}-RawImages", $"CCD{ccdIndex}-{ccdName}-{SubImage}-BPC", fileName4Image });
                    param.FileName = fileName;
                    param.SaveFormat = saveFormat;
                    param.Image = ImageUtility.CloneBitmap(subBmp);
                    param.AutoDispose = true;
                    ImageSaveQueue.Enqueue(param);
                }

                // 图像修正
                if (template != null)
                {
                    // On success, the box centre and angle have been moved, so the part is cut
                    // again from the full frame and the first cut is disposed.
                    if (DoPositionCorrection4WorkpieceImage(ref info, subBmp))
                    {
                        Environment.Instance.getArea(originalImage, info, out Bitmap newBmp, PointF.Empty, SettingManager.DeviceSetting.BackgroundGrayValue);
                        subBmp.Dispose();
                        subBmp = newBmp;
                    }
                }

                subBmp.Tag = GetImageTag(triggerSequence, i, info);
                bmpList.Add(subBmp);
                // The corrected box is written back, so the cutting camera stores corrected boxes
                // for the other cameras.
                refinedAreaInfoList[i] = info;
            }
            profiler.Stop();
            LoggerHelper.Info($"TriggerSequence: {triggerSequence}, GetAreaInfos: {profiler.GetElapsedTime(0)}, GetPositionCorrectionInfo: {profiler.GetElapsedTime(1)}");

            return refinedAreaInfoList;
        }

        /// <summary>
        /// Same flow as the segmentation overload, but the boxes come from the AI detector and the
        /// cutting camera index comes from the project setting.
        /// </summary>
        public AreaInfo[] GetWorkpieceImagesByAI(List<Bitmap> bmpList, long triggerSequence, long captureTriggerTime, Bitmap originalImage, int width, int height, Bitmap template)
        {
            int ccdIndex = SettingManager.ProjectSetting.Camera4ImageCutting;
            string ccdName = Enum.GetName(typeof(CCDName), ccdIndex);
            Profiler profiler = new Profiler();
            profiler.Start("AI Cut Images");
            // The detector returns axis-aligned rectangles in frame pixels, and each one becomes
            // one box.
            List<RectangleF> rectangles = ImageCutTool.Instance.DetectImage(originalImage);
            AreaInfo[] areaInfoList = new AreaInfo[rectangles.Count];
            profiler.Start("GetPositionCorrectionInfo");
            for (int i = 0; i < rectangles.Count; ++i)
            {
                AreaInfo info = new AreaInfo();
                info.captureTriggerTime = captureTriggerTime;
                // Converts the rectangle corner to a centre; for example, X=100, Y=200, W=50, H=40
                // gives centre (125, 220).
                info.center.X = rectangles[i].X + (rectangles[i].Width / 2f);
                info.center.Y = rectangles[i].Y + (rectangles[i].Height / 2f);
                // The template size, when present, overrides the detected size, so every corrected
                // cut has the template's dimensions.
                info.width = template == null ? rectangles[i].Width + width * 2 : template.Width;
                info.height = template == null ? rectangles[i].Height + height * 2 : template.Height;

                // As in the segmentation path, a duplicate is kept with zero size and gets no
                // sub-image.
                if (IsDuplicatedWorkpiece(triggerSequence, i, info))
                {
                    info.width = 0;
                    info.height = 0;
                    areaInfoList[i] = info;
                    continue;
                }

                Environment.Instance.getArea(originalImage, info, out Bitmap subBmp, PointF.Empty, SettingManager.DeviceSetting.BackgroundGrayValue);

                if (SettingManager.ProjectSetting.SaveCutImageBeforePositionCorreciton)
                {
                    ImageSaveParam param = new ImageSaveParam();
                    ImageFormat saveFormat = _rawImageFormat;
                    string fileName4Image = $"{triggerSequence}-{i + 1}.{saveFormat.ToString().ToLower()}";
                    string fileName = Path.Combine(new string[] { FileDirectory.SavedImageFolder, GetImageSaveFolder(), $"{GetInitSequenceString()}-RawImages", $"CCD{ccdIndex}-{ccdName}-{SubImage}-BPC", fileName4Image });
                    param.FileName = fileName;
                    param.SaveFormat = saveFormat;
                    param.Image = ImageUtility.CloneBitmap(subBmp);
                    param.AutoDispose = true;
                    ImageSaveQueue.Enqueue(param);
                }

                // 图像修正
                if (template != null)
                {
                    if (DoPositionCorrection4WorkpieceImage(ref info, subBmp))
                    {
                        Environment.Instance.getArea(originalImage, info, out Bitmap newBmp, PointF.Empty, SettingManager.DeviceSetting.BackgroundGrayValue);
                        subBmp.Dispose();
                        subBmp = newBmp;
                    }
                }

                subBmp.Tag = GetImageTag(triggerSequence, i, info);
                bmpList.Add(subBmp);
                areaInfoList[i] = info;
            }
            profiler.Stop();
            LoggerHelper.Info(profiler.GetElapsedTimeString());
            return areaInfoList;
        }

        /// <summary>
        /// 将序列号、产品的编号、产品所在的区域信息以及是否是尺寸异常，水平位置异常，垂直位置异常，角度异常编码成字符串存入图片的 Tag 属性 
        /// </summary>
        /// <param name="triggerSequence">序列号</param>
        /// <param name="index">产品的编号</param>
        /// <param name="areaInfo">产品所在的区域信息</param>
        /// <returns>编码后的字符串</returns>
        public string GetImageTag(long triggerSequence, int index, AreaInfo areaInfo)
        {
            // 产品异常判断逻辑
            // 尺寸方面判断大或小
            // 位置方面判断三种异常
            //      1、H 方向位置异常
            //      2、V 方向位置异常
            //      3、角度异常判断
            DieCuttingProjectSetting projectSetting = SettingManager.ProjectSetting;
            // Relative deviation from the configured part area; for example, an expected 10000
            // against a measured 10600 gives 0.06, which is above 0.05 and flags the size.
            bool isAreaSizeOutOfTolerance = Math.Abs(areaInfo.size - projectSetting.WorkpieceSetting.WorkpieceAreaSize) * 1.0f / projectSetting.WorkpieceSetting.WorkpieceAreaSize > 0.05;
            bool isOutOfAngleTolerance = false;
            bool isHInvalid = false;
            bool isVInvalid = false;

            // Layout checks run only when the size is acceptable, layout detection is on and the
            // belt position of this trigger is known; otherwise all three position flags stay
            // false.
            if (!isAreaSizeOutOfTolerance && projectSetting.LayoutSetting.EnableLayoutDetection && TriggerPositions.TryGetValue(triggerSequence, out float position))
            {
                float settingAngle = projectSetting.WorkpieceSetting.AreaInfo.angle;
                if (!projectSetting.WorkpieceSetting.MultiDirection)
                {
                    isOutOfAngleTolerance = Math.Abs(areaInfo.angle - settingAngle) > projectSetting.LayoutSetting.Tolerance4Angle;
                }
                else
                {
                    // A part may lie either way round, so it is compared with whichever of the
                    // setting angle and its 180° opposite is nearer; for example, setting 30 gives
                    // opposite -150, and a part at -148 is checked against -150 and differs by 2.
                    float oppositeAngel = settingAngle > 0 ? settingAngle - 180 : settingAngle + 180;
                    if (Math.Abs(Math.Abs(areaInfo.angle) - Math.Abs(settingAngle)) < Math.Abs(Math.Abs(areaInfo.angle) - Math.Abs(oppositeAngel)))
                    {
                        isOutOfAngleTolerance = Math.Abs(areaInfo.angle - settingAngle) > projectSetting.LayoutSetting.Tolerance4Angle;
                    }
                    else
                    {
                        isOutOfAngleTolerance = Math.Abs(areaInfo.angle - oppositeAngel) > projectSetting.LayoutSetting.Tolerance4Angle;
                    }
                }

                if (!isOutOfAngleTolerance)
                {
                    int bandLeftEdge = projectSetting.WorkpieceSetting.BandLeftEdge;
                    int bandRightEdge = projectSetting.WorkpieceSetting.BandRightEdge;
                    // Maps centre Y within the band to a row number; for example, edges 100 and
                    // 1100 with 4 rows and Y = 600 give 500 × 4 / 1000 = 2.
                    int array_index = (int)(areaInfo.center.Y - bandLeftEdge) * projectSetting.WorkpieceSetting.Rows / (bandRightEdge - bandLeftEdge);

                    // 处理方向的偏差
                    float offset4H = (float)((SettingManager.DeviceSetting.CameraImageWidth - areaInfo.center.X) * SettingManager.DeviceSetting.PixelLength);
                    float offset4V = (float)(areaInfo.center.Y * SettingManager.DeviceSetting.PixelLength);
                    // Positions are in mm: H adds the belt position of the trigger to the distance
                    // from the part centre to the image's right edge, and V is the distance from
                    // the top.
                    float hPosition = position + offset4H;
                    float vPosition = offset4V;
                    // The first part seen in a row seeds that row's reference, so it always
                    // passes.
                    if (!_lastValidHPositon.ContainsKey(array_index))
                    {
                        _lastValidHPositon[array_index] = hPosition;
                    }
                    if (!_lastValidVPositon.ContainsKey(array_index))
                    {
                        _lastValidVPositon[array_index] = vPosition;
                    }
                    float lastValidHPositon = _lastValidHPositon[array_index];
                    // The distance to the last valid position is reduced modulo the pitch and
                    // folded into 0…pitch/2; for example, with a 20 mm pitch, 141 against 100
                    // gives 1 mm, and 117 against 100 gives 17, folded to 3.
                    float positionOffset4H = Math.Abs(hPosition - lastValidHPositon) % projectSetting.WorkpieceSetting.HDistanceBetweenTwoWorkpieces;
                    if (positionOffset4H > projectSetting.WorkpieceSetting.HDistanceBetweenTwoWorkpieces / 2f)
                    {
                        positionOffset4H = projectSetting.WorkpieceSetting.HDistanceBetweenTwoWorkpieces - positionOffset4H;
                    }
                    isHInvalid = positionOffset4H > projectSetting.LayoutSetting.Tolerance4HInMm;
                    // Only a valid part moves the reference, so one misplaced part does not shift
                    // the baseline for the parts after it.
                    if (!isHInvalid)
                    {
                        _lastValidHPositon[array_index] = hPosition;
                    }

                    float lastValidVPosition = _lastValidVPositon[array_index];
                    float positionOffset4V = Math.Abs(vPosition - lastValidVPosition) % projectSetting.WorkpieceSetting.VDistanceBetweenTwoWorkpieces;
                    if (positionOffset4V > projectSetting.WorkpieceSetting.VDistanceBetweenTwoWorkpieces / 2f)
                    {
                        positionOffset4V = projectSetting.WorkpieceSetting.VDistanceBetweenTwoWorkpieces - positionOffset4V;
                    }
                    isVInvalid = positionOffset4V > projectSetting.LayoutSetting.Tolerance4VInMm;
                    if (!isVInvalid)
                    {
                        _lastValidVPositon[array_index] = vPosition;
                    }
                }
            }

            // The fields are the sequence, index, centre X and Y, width and height (rounded),
            // angle to one decimal, area size, then the size, H, V and angle flags, all separated
            // by ImageTagSeparator.
            return $"{triggerSequence}{ImageTagSeparator}{index}{ImageTagSeparator}{areaInfo.center.X:F0}{ImageTagSeparator}{areaInfo.center.Y:F0}{ImageTagSeparator}{areaInfo.width:F0}{ImageTagSeparator}{areaInfo.height:F0}{ImageTagSeparator}{areaInfo.angle:F1}{ImageTagSeparator}{areaInfo.size}{ImageTagSeparator}{isAreaSizeOutOfTolerance}{ImageTagSeparator}{isHInvalid}{ImageTagSeparator}{isVInvalid}{ImageTagSeparator}{isOutOfAngleTolerance}";
        }

        /// <summary>
        /// 对分离出的产品图像进行修正
        /// </summary>
        /// <param name="info">产品框信息</param>
        /// <param name="workpieceImage">产品图像</param>
        public bool DoPositionCorrection4WorkpieceImage(ref AreaInfo info, Bitmap workpieceImage)
        {
            // Uses the position correction tool held in the project setting; without one, the box
            // is left unchanged and false is returned.
            AbstractPositionCorrectionAlgorithmTool positionCorrectionAlgorithmTool = (AbstractPositionCorrectionAlgorithmTool)(SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool);
            if (positionCorrectionAlgorithmTool == null)
            {
                return false;
            }

            // The tool gets its own clone, so workpieceImage stays with the caller.
            positionCorrectionAlgorithmTool.SetImage(SysaLix.EVSCore.Common.ImageUtility.CloneBitmap(workpieceImage), false);
            OperationResult operationResult = positionCorrectionAlgorithmTool.Run(false);

            if (operationResult.Success)
            {
                float x = workpieceImage.Width / 2f;
                float y = workpieceImage.Height / 2f;
                // Maps the sub-image centre through the found transform; the shift of the centre
                // is the part's offset in sub-image axes.
                EVSArithmCaller.PositionCorrection.transform(positionCorrectionAlgorithmTool.PositionCorrectionInfo.TransformMatrix, ref x, ref y);
                Vector2D dir = new Vector2D(x - workpieceImage.Width / 2, y - workpieceImage.Height / 2);
                // Rotating by the box angle turns that offset from sub-image axes into frame axes
                // before it is added to the box centre.
                dir = VectorUtility.RotateVector(dir, info.angle);
                info.center.X = info.center.X + (float)dir.X;
                info.center.Y = info.center.Y + (float)dir.Y;
                // The found rotation is added to the box angle, so the re-cut aligns with the
                // template.
                info.angle += positionCorrectionAlgorithmTool.PositionCorrectionInfo.Angle;
            }

            // Clears the tool's image after each run, as the tool comes from the shared project
            // setting.
            positionCorrectionAlgorithmTool.Image = null;

            return operationResult.Success;
        }

        /// <summary>
        /// Uses the given tool and, on success, moves the image itself back by the found shift and
        /// angle, about the transformed reference point; the box is not changed.
        /// </summary>
        public bool DoPositionCorrection4WorkpieceImage(Bitmap workpieceImage, AbstractPositionCorrectionAlgorithmTool positionCorrectionAlgorithmTool)
        {
            if (positionCorrectionAlgorithmTool == null)
            {
                return false;
            }

            positionCorrectionAlgorithmTool.SetImage(SysaLix.EVSCore.Common.ImageUtility.CloneBitmap(workpieceImage), false);
            OperationResult operationResult = positionCorrectionAlgorithmTool.Run(false);

            if (operationResult.Success)
            {
                // The reference point is mapped through the transform; its difference from the
                // original point is the shift to undo.
                float x = positionCorrectionAlgorithmTool.PositionCorrectionInfo.ReferencePoint.X;
                float y = positionCorrectionAlgorithmTool.PositionCorrectionInfo.ReferencePoint.Y;
                EVSArithmCaller.PositionCorrection.transform(positionCorrectionAlgorithmTool.PositionCorrectionInfo.TransformMatrix, ref x, ref y);
                PictureProcessCaller.PictureProcessArithm.rotateAndMove(
                    workpieceImage,
                    new PointF(x, y),
                    -positionCorrectionAlgorithmTool.PositionCorrectionInfo.Angle,
                    -(x - positionCorrectionAlgorithmTool.PositionCorrectionInfo.ReferencePoint.X),
                    -(y - positionCorrectionAlgorithmTool.PositionCorrectionInfo.ReferencePoint.Y)
                    );
            }

            return operationResult.Success;
        }
    }
}
