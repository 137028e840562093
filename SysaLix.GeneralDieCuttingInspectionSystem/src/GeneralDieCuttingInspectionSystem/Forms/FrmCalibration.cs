/*
 * Drives a two-camera calibration screen for the CCDs keyed 0 and 5, following the numbered
 * buttons: fetch images, calibrate, then adjust. Fetching triggers the light and grabs from both
 * viewers in parallel, then scores image sharpness. Calibrate snapshots both viewer images into
 * _rectifiedImages, extracts a dot-board calibration string from each and saves them to the device
 * settings. Adjust reuses that snapshot, iterates margin and offset until the reposition routine
 * reports no change, re-initialises rectification, shows the rectified images and pushes the
 * resulting pixel length into every process flow. Closing the form pushes each camera's configured
 * exposure, gain and gamma back to the camera and disposes the viewers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using SysaLix.EasyVisionSystem;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Light;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.PluginCore.Plugin;
using Rectify;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmCalibration : XtraForm
    {
        /// <summary>
        /// Viewer for CCD 0, placed in the top table row; created in code rather than in the
        /// designer.
        /// </summary>
        private CameraViewer cameraViewerBackLight;
        /// <summary>
        /// Viewer for CCD 5, placed in the bottom table row.
        /// </summary>
        private CameraViewer cameraViewerBottomImage;
        /// <summary>
        /// Stays null when no light-control setting exists or the plugin's controller is not
        /// stroboscopic; only InitComponent touches it.
        /// </summary>
        private IStroboscopicLightController _lightController;
        /// <summary>
        /// Viewers keyed by CCD index (0 and 5); every loop over cameras in this form is driven by
        /// these keys.
        /// </summary>
        private Dictionary<int, CameraViewer> _cameraViewers = new Dictionary<int, CameraViewer>();
        /// <summary>
        /// Cloned frames keyed by CCD index, filled by calibrate or adjust and reused by later
        /// adjusts; clones leave the viewers' own images untouched.
        /// </summary>
        private Dictionary<int, Bitmap> _rectifiedImages = new Dictionary<int, Bitmap>();

        public FrmCalibration()
        {
            // Designer controls must exist first, because InitComponent adds the viewers into
            // tableLayoutPanel1.
            InitializeComponent();
            InitComponent();
        }

        /// <summary>
        /// Builds both viewers, binds each to its camera and fetch handlers, applies stored
        /// exposure, then connects and configures the light controller.
        /// </summary>
        private void InitComponent()
        {
            cameraViewerBackLight = new CameraViewer()
            {
                Caption = "Caption",
                CCDIndex = -1,
                Dock = DockStyle.Fill,
                ExposureEnabled = true,
                ExposureVisible = true,
                Location = new Point(3, 3),
                Name = "cameraViewerBackLight",
                Size = new Size(421, 268),
                TabIndex = 0
            };
            tableLayoutPanel1.Controls.Add(cameraViewerBackLight, 0, 0);

            cameraViewerBottomImage = new CameraViewer()
            {
                Caption = "Caption",
                CCDIndex = -1,
                Dock = DockStyle.Fill,
                ExposureEnabled = true,
                ExposureVisible = true,
                Location = new Point(430, 277),
                Name = "cameraViewerBottomImage",
                Size = new Size(422, 269),
                TabIndex = 3,
            };
            tableLayoutPanel1.Controls.Add(cameraViewerBottomImage, 0, 1);

            _cameraViewers.Add(0, cameraViewerBackLight);
            _cameraViewers.Add(5, cameraViewerBottomImage);
            // Walks CCDName by position, so a viewer key i gets the caption of the enum member at
            // position i; keys outside the enum's length are never configured.
            var enumValues = Enum.GetValues(typeof(CCDName));
            for (int i = 0; i < enumValues.Length; i++)
            {
                if (!_cameraViewers.ContainsKey(i)) continue;
                _cameraViewers[i].CCDIndex = i;
                _cameraViewers[i].Caption = enumValues.GetValue(i).ToString();

                // Viewers backed by a LocalFileCamera get no camera info, handlers or exposure
                // setup.
                var process = ProjectManager.CurrentProject.GetImageProcessFlow(i);
                if (process.Camera is LocalFileCamera)
                {
                    continue;
                }

                // A CCD with no saved exposure gets 10000 µs, written into the shared device
                // settings.
                if (!SettingManager.DeviceSetting.ExposureTimeMap.ContainsKey(i))
                {
                    SettingManager.DeviceSetting.ExposureTimeMap[i] = 10000;
                }

                // Only the first camera config of the flow is used; SetupCameraParams below relies
                // on this binding for CameraConfig and Camera.
                _cameraViewers[i].SetCameraInfo(process.Camera, process.CameraConfigs[0]);
                _cameraViewers[i].BeforeFetchingImageHandler += CameraViewer_BeforeFetchingImageHandler;
                _cameraViewers[i].AfterFetchingImageHandler += CameraViewer_AfterFetchingImageHandler;

                SetupCameraParams(_cameraViewers[i], SettingManager.DeviceSetting.ExposureTimeMap[i]);
            }

            //初始化光影控制器
            if (AppSetting.Instance.LightControlSetting != null)
            {
                // The cast yields null when the controller is not stroboscopic, which then falls
                // into the failure message below.
                _lightController = PluginManager.Instance
                    .GetFactory<EVSCore.Light.ILightControllerFactory>()
                    .GetController(AppSetting.Instance.LightControlSetting.Id)
                    as EVSCore.Light.IStroboscopicLightController;
                _lightController?.Config(AppSetting.Instance.LightControlSetting);
            }
            // Init is only called when a controller exists, so a null controller and a failed
            // connection both end in the same error box.
            if (_lightController is null || !_lightController.Init())
            {
                XtraMessageBox.Show("光影控制器连接失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Only the backlight channel is configured here: external trigger on, ratio 1,
                // pulse width 500, internal period 10.
                _lightController.SetExternalTrigger(SettingManager.DeviceSetting.LightControllerChannel4BackLight, true);
                _lightController.SetTriggerRatio(SettingManager.DeviceSetting.LightControllerChannel4BackLight, 1);
                _lightController.SetPlusWidth(SettingManager.DeviceSetting.LightControllerChannel4BackLight, 500);
                _lightController.SetInternalTriggerPeriod(SettingManager.DeviceSetting.LightControllerChannel4BackLight, 10);
            }
        }

        /// <summary>
        /// Forces a known capture state: the given exposure, gain 0 and gamma 1 go both into the
        /// viewer's config and onto the camera, and the viewer's exposure display is updated.
        /// </summary>
        private void SetupCameraParams(CameraViewer cameraViewer, int exposureTime)
        {
            if (cameraViewer is null)
            {
                return;
            }
            cameraViewer.CameraConfig.CameraParamInfo.ExposureInUs = exposureTime;
            cameraViewer.CameraConfig.CameraParamInfo.Gain = 0;
            cameraViewer.CameraConfig.CameraParamInfo.Gamma[0] = 1;
            cameraViewer.Camera.SetExposure(exposureTime);
            cameraViewer.Camera.SetGain(0);
            cameraViewer.Camera.SetGamma(1);
            cameraViewer.SetExpousreTime(exposureTime);
        }

        /// <summary>
        /// Pushes the exposure, gain and first gamma entry held in the config to the camera; used
        /// on close.
        /// </summary>
        private void ResetCameraParams(ICamera camera, ICameraConfig cameraConfig)
        {
            if (camera is null)
            {
                return;
            }
            camera.SetExposure(cameraConfig.CameraParamInfo.ExposureInUs);
            camera.SetGain(cameraConfig.CameraParamInfo.Gain);
            camera.SetGamma(cameraConfig.CameraParamInfo.Gamma[0]);
        }

        //相机取图前操作
        private void CameraViewer_BeforeFetchingImageHandler(object sender, FetchImageEventArgs e)
        {
            // Fires the light for the CCD in the event args before the frame is grabbed.
            DeviceManager.Instance.TriggerLightByCCD(e);
        }

        //相机取图后操作
        private void CameraViewer_AfterFetchingImageHandler(object sender, FetchImageEventArgs e)
        {
            // Clarity stays 0 when no image arrived, so the caption then shows "- 0.0".
            float clarity = 0;
            if (e.Image != null)
            {
                clarity = CameraAdjustAssistant.Environment.Instance.getClarity(e.Image, 2);
            }
            var str = (sender as CameraViewer).Caption;
            // Strips any previous " - clarity" suffix so repeated fetches don't stack suffixes;
            // e.g. "X - 12.3" becomes "X" before "X - 15.0" is written.
            var idx = str.IndexOf(" - ");
            if (idx > 0)
            {
                str = str.Substring(0, idx);
            }

            // Fetching runs on pool threads from btnFetchImage_Click, so the caption update is
            // posted to the UI thread.
            this.BeginInvoke(new Action(() =>
            {
                (sender as CameraViewer).Caption = $"{str} - {clarity:F1}";
            }));

            // The designer leaves this box checked and hidden, so rectification runs on every
            // fetch unless the box is changed in code.
            if (ckbRectify.Checked)
            {
                var bitmap = e.Image != null ? ImageUtility.CloneBitmap(e.Image) : null;
                if (bitmap != null)
                {
                    // Rectifies a clone; only on success is the raw frame disposed and the clone
                    // handed on as ProcessedImage, otherwise the raw frame is kept and the clone
                    // is not used.
                    if (Rectify.Rectify.getInstance(e.CCDIndex).doRectify(bitmap, false))
                    {
                        e.Image.Dispose();
                        e.Image = null;
                        e.ProcessedImage = bitmap;
                    }
                }
            }
        }

        /// <summary>
        /// Step 2: saves exposures, snapshots both frames, extracts calibration strings and stores
        /// them with the image size.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            SplashScreenManager.ShowForm(this, typeof(FrmWaiting), true, true, false);
            // Current viewer exposures are persisted only when the device is online.
            if (!SettingManager.DeviceSetting.IsOffline)
            {
                //曝光
                var enumValues = Enum.GetValues(typeof(CCDName));
                for (int i = 0; i < enumValues.Length; i++)
                {
                    if (!_cameraViewers.ContainsKey(i)) continue;
                    {
                        SettingManager.DeviceSetting.ExposureTimeMap[i] = _cameraViewers[i].CameraConfig.CameraParamInfo.ExposureInUs;
                    }
                }
                SettingManager.SaveDeviceSetting();
            }

            // Every calibrate replaces the cache, so a later adjust works on exactly these frames.
            _rectifiedImages.Clear();
            _rectifiedImages.Add(0, cameraViewerBackLight.Image != null ? ImageUtility.CloneBitmap(cameraViewerBackLight.Image) : null);
            _rectifiedImages.Add(5, cameraViewerBottomImage.Image != null ? ImageUtility.CloneBitmap(cameraViewerBottomImage.Image) : null);

            var calibrationStrings = GetCalibrationStrings();
            // An empty list means a failure already closed the splash and showed an error, so
            // nothing is saved.
            if (calibrationStrings.Count > 0)
            {
                //标定正常（没有异常）
                //获取画面大小和计算出来的分辨率（一个像素点实际大小（毫米））
                var imageRes = _rectifiedImages[0];
                // The longer side is always stored as width; e.g. a 2048×2448 frame saves width
                // 2448, height 2048.
                if (imageRes.Width > imageRes.Height)
                {
                    SettingManager.DeviceSetting.CameraImageWidth = imageRes.Width;
                    SettingManager.DeviceSetting.CameraImageHeight = imageRes.Height;
                }
                else
                {
                    SettingManager.DeviceSetting.CameraImageWidth = imageRes.Height;
                    SettingManager.DeviceSetting.CameraImageHeight = imageRes.Width;
                }

                //临时形成划袋标定字符串
                calibrationStrings.Insert(1, calibrationStrings[0]);
                // With strings [A, B] the list becomes [A, A, A, A, A, B], so indices 0 to 5 are
                // all filled and the second extracted string ends up at index 5.
                calibrationStrings.Insert(2, calibrationStrings[0]);
                calibrationStrings.Insert(3, calibrationStrings[0]);
                calibrationStrings.Insert(4, calibrationStrings[0]);

                //保存标定字符串
                SettingManager.DeviceSetting.CalibrationStrings = calibrationStrings;
                SettingManager.SaveDeviceSetting();

                SplashScreenManager.CloseForm();
                //提示
                XtraMessageBox.Show("标定完成", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns one calibration string per cached image, or an empty list if any image is
        /// missing or fails; on failure the splash is closed and one error is shown before
        /// stopping.
        /// </summary>
        private List<string> GetCalibrationStrings()
        {
            var cbStrings = new List<string>();
            bool noException = true;
            foreach (var cur in _rectifiedImages)
            {
                var image = cur.Value;
                if (image is null)
                {
                    noException = false;
                    var ccdName = Enum.GetName(typeof(CCDName), cur.Key);
                    SplashScreenManager.CloseForm();
                    XtraMessageBox.Show($"CCD{cur.Key}-{ccdName} 标定错误：没有图像", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                if (cur.Key == 5)
                {
                    // The CCD 5 frame is gray-inverted in place before extraction; since it is the
                    // cached clone, a later adjust reuses the inverted frame.
                    PictureProcessCaller.PictureProcessArithm.inverseGray(image);
                }


                if (Rectify.Rectify.getCalibrationStringOfQRDot(image, out string result, 0))
                {
                    // A result needs at least three ';'-separated fields; "a;b" is rejected as
                    // insufficient.
                    if ((result.Split(new char[] { ';' }).Length >= 3))
                    {
                        //缓存标定字符串
                        cbStrings.Add(result);
                        continue;
                    }
                    else
                    {
                        noException = false;
                        var ccdName = Enum.GetName(typeof(CCDName), cur.Key);
                        SplashScreenManager.CloseForm();
                        XtraMessageBox.Show($"CCD{cur.Key}-{ccdName} 标定错误：得到的标定字符串数据不足，{result}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }
                else
                {
                    noException = false;
                    var ccdName = Enum.GetName(typeof(CCDName), cur.Key);
                    SplashScreenManager.CloseForm();
                    XtraMessageBox.Show($"CCD{cur.Key}-{ccdName} 标定错误：{Rectify.Rectify.LastError}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            }
            // Partial success is discarded so the caller never saves a list with fewer entries
            // than images.
            if (!noException)
            {
                //错误时要回归初始状态
                cbStrings.Clear();
            }

            return cbStrings;
        }

        /// <summary>
        /// Step 3: refines margin and offset against the stored calibration, re-initialises
        /// rectification, shows the result and persists the derived pixel length.
        /// </summary>
        private void btnAdjust_Click(object sender, EventArgs e)
        {
            SplashScreenManager.ShowForm(this, typeof(FrmWaiting), true, true, false);
            // Relies on the calibrated flag in device settings.
            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show($"请先标定", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //重复调整时可用
            if (_rectifiedImages.Count == 0 || _rectifiedImages.Values.Any(img => img is null))
            {
                //获取相机(工位)画面
                foreach (var cur in _cameraViewers)
                {
                    // Re-snapshots from the viewers only when the cache is empty or holds a
                    // missing frame; the first viewer without an image clears the cache and
                    // aborts.
                    var cloneImage = cur.Value.Image != null ? ImageUtility.CloneBitmap(cur.Value.Image) : null;
                    if (cloneImage is null)
                    {
                        _rectifiedImages.Clear();
                        var ccdName = Enum.GetName(typeof(CCDName), cur.Key);
                        SplashScreenManager.CloseForm();
                        XtraMessageBox.Show($"CCD{cur.Key}-{ccdName} 调整错误：没有图像", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        //缓存纠正图像
                        _rectifiedImages[cur.Key] = cloneImage;
                    }
                }
            }

            var imageMargin = 0;
            float offsetX = 0, offsetY = 0;
            double resAfterRecalibration = 0;

            // All four values start at zero and come back as the converged margin, offset and
            // scaled pixel length.
            AdjustMarginAndPosition(ref imageMargin, ref offsetX, ref offsetY, ref resAfterRecalibration);

            //微调后,更新标定信息
            if (!DeviceManager.Instance.InitRectifyAndCalibration(SettingManager.DeviceSetting.CalibrationStrings, new PointF(offsetX, offsetY), resAfterRecalibration))
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show("调整完成后，初始化标定信息失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // On failure the splash is already closed and the error shown, and no offsets or
                // pixel length are saved.
                if (!DisplayRectifiedImages())
                {
                    return;
                }

                SplashScreenManager.CloseForm();
                XtraMessageBox.Show("调整完成", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                //保存偏移信息
                SettingManager.DeviceSetting.CalibrationX = offsetX;
                SettingManager.DeviceSetting.CalibrationY = offsetY;
                SettingManager.DeviceSetting.CalibrationImageMargin = imageMargin;

                // Same scaling as the last adjust pass; e.g. base 0.1 mm, height 2000, margin 100
                // gives 0.1 × 1900/2000 = 0.095.
                double deviceRes = Rectify.Rectify.getResolution(SettingManager.DeviceSetting.CalibrationStrings[0]);
                deviceRes *= ((SettingManager.DeviceSetting.CameraImageHeight - SettingManager.DeviceSetting.CalibrationImageMargin) * 1.0 / SettingManager.DeviceSetting.CameraImageHeight);
                SettingManager.DeviceSetting.PixelLength = deviceRes;
                SettingManager.SaveDeviceSetting();

                // The new length per pixel goes into the first camera config of both the app-level
                // and the project-level flows, but only the project flows are saved here.
                var processFlows1 = AppSetting.Instance.ImageProcessFlows;
                foreach (var process in processFlows1)
                {
                    process.CameraConfigs[0].LengthPerPixel = (float)SettingManager.DeviceSetting.PixelLength;
                }
                var processFlows2 = ProjectManager.CurrentProject.ImageProcessFlowMap.Values;
                foreach (var process in processFlows2)
                {
                    process.CameraConfigs[0].LengthPerPixel = (float)SettingManager.DeviceSetting.PixelLength;
                }
                ProjectManager.CurrentProject.SaveProcessFlows();
            }
        }

        /// <summary>
        /// 调整Margin和点坐标，完成后参数为调整到最佳位置
        /// </summary>
        private void AdjustMarginAndPosition(ref int margin, ref float x, ref float y, ref double pixelLength)
        {
            // Repeats until the reposition routine returns zero margin and zero offset changes,
            // each pass adding the returned deltas to the running values.
            Dictionary<int, PointF[]> dicCorners = new Dictionary<int, PointF[]>();
            Dictionary<int, double[]> dicRawCorners = new Dictionary<int, double[]>();
            bool isOk = false;
            int resMargin = 0;
            float resX = 0, resY = 0;
            while (!isOk)
            {
                pixelLength = Rectify.Rectify.getResolution(SettingManager.DeviceSetting.CalibrationStrings[0]);
                // The base resolution is scaled by the share of height left after the margin, so a
                // larger margin yields a smaller pixel length.
                pixelLength = pixelLength * ((SettingManager.DeviceSetting.CameraImageHeight - margin) * 1.0 / SettingManager.DeviceSetting.CameraImageHeight);
                dicCorners.Clear();
                dicRawCorners.Clear();
                foreach (var key in _rectifiedImages.Keys.ToArray())
                {
                    dicCorners[key] = new PointF[4];
                    // The four frame corners in clockwise order from top-left, as x,y pairs, e.g.
                    // a 100×50 frame gives (0,0),(99,0),(99,49),(0,49).
                    dicRawCorners[key] = new double[] {
                        0,0,
                        _rectifiedImages[key].Width-1,0,
                        _rectifiedImages[key].Width-1,_rectifiedImages[key].Height-1,
                        0,_rectifiedImages[key].Height-1
                   };
                    for (int i = 0; i < 4; i++)
                    {
                        //这里DeviceSetting.CalibrationStrings[key]改为[0]固定
                        DotRectifyArithm.Pix2GlobalPixSpace(SettingManager.DeviceSetting.CalibrationStrings[0], pixelLength, ref dicRawCorners[key][i * 2], ref dicRawCorners[key][i * 2 + 1]);
                        // The offset is in the same unit as pixelLength, so dividing converts it
                        // to the global pixel space before adding.
                        dicRawCorners[key][i * 2] += x / pixelLength;
                        dicRawCorners[key][i * 2 + 1] += y / pixelLength;

                        //获取角点实际坐标(毫米)
                        dicCorners[key][i] = new PointF((float)dicRawCorners[key][i * 2], (float)dicRawCorners[key][i * 2 + 1]);
                    }
                }

                // The CCD 0 corners fill the first three slots and the CCD 5 corners the fourth;
                // both cache keys must exist or this indexing throws.
                AnalyseArea.Environment.Instance.getRepositionInfo(
                    dicCorners[0],
                    dicCorners[0],
                    dicCorners[0],
                    dicCorners[5],
                    SettingManager.DeviceSetting.CameraImageWidth,
                    SettingManager.DeviceSetting.CameraImageHeight,
                    (float)pixelLength,
                    out resMargin,
                    out resX,
                    out resY);
                // Deltas accumulate, so the ref arguments hold running totals rather than the last
                // pass's output.
                margin += resMargin;
                x += resX;
                y += resY;

                isOk = resMargin == 0 && resX == 0 && resY == 0;
            }

            //标定信息方向一定要对
            x = -x;
            y = -y;
        }

        /// <summary>
        /// Shows the rectified frame for each cached CCD; the first failure closes the splash,
        /// reports it and returns false, leaving earlier viewers already updated.
        /// </summary>
        private bool DisplayRectifiedImages()
        {
            //显示纠正图像，供查看
            foreach (var cur in _rectifiedImages.Keys.ToArray())
            {
                Bitmap bitmapDot;
                //由标定得到的标定数据，产生纠正图像
                if (Rectify.Rectify.getInstance(cur).RectifyWithQRDotBoardFast(_rectifiedImages[cur], out bitmapDot))
                {
                    _cameraViewers[cur].SetImage(bitmapDot, true);
                }
                else
                {
                    SplashScreenManager.CloseForm();
                    var ccdName = Enum.GetName(typeof(CCDName), cur);
                    XtraMessageBox.Show($"CCD{cur}-{ccdName}" + @"通过标定字符串还原图像出错：" + Rectify.Rectify.LastError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reverts camera settings for every live camera on close, skipping file-backed ones, then
        /// disposes each viewer.
        /// </summary>
        private void FrmCalibration_FormClosing(object sender, FormClosingEventArgs e)
        {
            var enumValues = Enum.GetValues(typeof(CCDName));
            for (int i = 0; i < enumValues.Length; i++)
            {
                if (!_cameraViewers.ContainsKey(i)) continue;
                {
                    var cameraSetting = ProjectManager.CurrentProject.GetImageProcessFlow(i);
                    if (cameraSetting.Camera is LocalFileCamera)
                    {
                        continue;
                    }

                    ResetCameraParams(cameraSetting.Camera, cameraSetting.CameraConfigs[0]);
                }
            }

            foreach(var cur in _cameraViewers)
            {
                cur.Value.Dispose();
            }
        }
        /// <summary>
        /// Grabs from all viewers in parallel and blocks until every fetch, including its before
        /// and after handlers, has finished.
        /// </summary>
        private void btnFetchImage_Click(object sender, EventArgs e)
        {
            List<Task> tasks = new List<Task>();
            foreach (var pair in _cameraViewers)
            {
                tasks.Add(Task.Run(() =>
                {
                    pair.Value.FetchImage();
                }));
            }
            Task.WaitAll(tasks.ToArray());
        }

        /// <summary>
        /// Centers the calibrate button and places the other two 120 px to each side; e.g. width
        /// 855 and button 75 give x = 384, with fetch at 264 and adjust at 504.
        /// </summary>
        private void FrmCalibration_Resize(object sender, EventArgs e)
        {
            int dis = 120;
            int y = btnCalibrate.Location.Y;
            int x = (base.Width - btnCalibrate.Width) / 2 - 6;
            btnCalibrate.Location = new Point(x, y);
            btnFetchImage.Location = new Point(x - dis, y);
            btnAdjust.Location = new Point(x + dis, y);
        }

        /// <summary>
        /// KeyPreview is on in the designer, so Escape closes the form even when a child control
        /// has focus.
        /// </summary>
        private void FrmCalibration_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
