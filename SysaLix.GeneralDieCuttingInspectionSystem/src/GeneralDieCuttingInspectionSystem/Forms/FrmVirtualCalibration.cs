/*
 * Runs a calibration dialog for two virtual cameras, taken from process flows 0 and 5, whose
 * sub-cameras each get a viewer in a grid with one column per virtual camera and one row per
 * sub-camera. The steps run in order: Fetch grabs images, Calibrate turns each raw sub-image into
 * a calibration string, and Adjust stitches each camera's sub-images into one 8-bit image shown in
 * its first viewer. State carries results between steps: _calibrationString comes from Calibrate,
 * _phyPerPix from Adjust, and _subImagesUnderStitch lets later steps still read raw sub-images. OK
 * saves pixel size, image size and per-camera JSON records; the exposure buttons search each
 * sub-camera's exposure toward mean gray 128.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using SysaLix.EasyVisionSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Light;
using SysaLix.PluginCore.Plugin;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSLib.Project;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using Newtonsoft.Json;
using PictureProcessCaller;
using StitchCaller;
using Environment = SysaLix.CameraAdjustAssistant.Environment;
using System.Diagnostics;
using SysaLix.Log;
using SysaLix.Plugin.Cameras.VirtualCamera;
using SysaLix.EVSCore.Camera;
using System.IO;
using SysaLix.EVSCore.Storage;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    /// <summary>
    /// 虚拟相机标定
    /// </summary>
    public partial class FrmVirtualCalibration : XtraForm
    {
        /// <summary>
        /// Built from the light control setting; stays null when there is no setting or the
        /// factory's controller is not stroboscopic.
        /// </summary>
        private IStroboscopicLightController _lightController;
        /// <summary>
        /// Key is the position in _virtualFlows (0 or 1), and list index is the sub-camera index,
        /// the same i and j used for grid column and row.
        /// </summary>
        private Dictionary<int, List<CameraViewer>> _cameraViewers = new Dictionary<int, List<CameraViewer>>();
        private List<ImageProcessFlowConfig> _virtualFlows;
        /// <summary>
        /// One string per sub-camera as [virtual camera][sub-camera]; null until Calibrate runs,
        /// and both Adjust and OK depend on it.
        /// </summary>
        private string[][] _calibrationString;
        /// <summary>
        /// Read by Adjust from the first calibration string; stays 0 until Adjust runs, and OK
        /// saves whatever it holds.
        /// </summary>
        private double _phyPerPix;
        /// <summary>
        /// The sub-camera image that a stitched result replaced in its viewer, by that result.
        /// </summary>
        private Dictionary<Bitmap, Bitmap> _subImagesUnderStitch = new Dictionary<Bitmap, Bitmap>();
        /// <summary>
        /// Light index fired by the before-fetch handler: Fetch and the second exposure button set
        /// 0, and the first exposure button sets 1.
        /// </summary>
        private int _triggerLight;
        public FrmVirtualCalibration()
        {
            InitializeComponent();
            InitComponent();
        }

        /// <summary>
        /// Loads both flows, fills the region editors, creates a viewer per sub-camera with its
        /// handlers and starting exposure, then connects the light controller.
        /// </summary>
        private void InitComponent()
        {
            _virtualFlows = new List<ImageProcessFlowConfig>();
            _virtualFlows.Add(ProjectManager.CurrentProject.GetImageProcessFlow(0));
            _virtualFlows.Add(ProjectManager.CurrentProject.GetImageProcessFlow(5));

            // The X/Y/W/H editors start from the first virtual camera's rectangle only, while OK
            // writes that one rectangle to both cameras.
            RectangleF rectF = (_virtualFlows[0].Camera as VirtualCamera).RectF;
            seX.EditValue = rectF.X;
            seY.EditValue = rectF.Y;
            seW.EditValue = rectF.Width;
            seH.EditValue = rectF.Height;
            
            for (int i = 0; i < _virtualFlows.Count; i++)
            {
                var virtualFlow = _virtualFlows[i];
                VirtualCamera virtualCamera = virtualFlow.Camera as VirtualCamera;
                var imageProcessFlowConfigs = virtualCamera.ImageProcessFlowConfigs;
                for (int j = 0; j < imageProcessFlowConfigs.Count; j++)
                {
                    var t = imageProcessFlowConfigs[j];
                    CameraViewer cameraViewer = new CameraViewer()
                    {
                        Caption = $"{virtualCamera.Id}-{j}-{t.Name}",
                        CCDIndex = -1,
                        Dock = DockStyle.Fill,
                        ExposureEnabled = true,
                        ExposureVisible = true,
                        Location = new Point(3, 3),
                        Name = $"{i * imageProcessFlowConfigs.Count + j}",
                        Size = new Size(421, 268),
                        TabIndex = 0,
                    };
                    // Column i is the virtual camera and row j its sub-camera; the viewer's Name
                    // holds the flat index i * count + j.
                    tableLayoutPanel1.Controls.Add(cameraViewer, i, j);
                    cameraViewer.CCDIndex = virtualFlow.Index;
                    cameraViewer.SetCameraInfo(t.Camera, t.CameraConfigs[0]);
                    cameraViewer.BeforeFetchingImageHandler += CameraViewer_BeforeFetchingImageHandler;
                    cameraViewer.AfterFetchingImageHandler += CameraViewer_AfterFetchingImageHandler;
                    // Each sub-camera starts at exposure 4000, gain 0 and gamma 1 for calibration;
                    // closing the form restores the flow's stored values.
                    SetupCameraParams(cameraViewer, 4000);
                    if (!_cameraViewers.ContainsKey(i))
                    {
                        _cameraViewers.Add(i, new List<CameraViewer>());                        
                    }
                    _cameraViewers[i].Add(cameraViewer);
                }
            }

            if (AppSetting.Instance.LightControlSetting != null)
            {
                _lightController = PluginManager.Instance.GetFactory<ILightControllerFactory>()
                    .GetController(AppSetting.Instance.LightControlSetting.Id) as IStroboscopicLightController;
                _lightController?.Config(AppSetting.Instance.LightControlSetting);
            }

            // Warns both when no controller was made and when Init fails; the form still opens,
            // and fetches still call TriggerLight.
            if (_lightController == null || !_lightController.Init())
            {
                XtraMessageBox.Show("光影控制器连接失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes exposure, gain and gamma to both the viewer's config and the camera, then updates
        /// the viewer's exposure display, so all three agree.
        /// </summary>
        private void SetupCameraParams(CameraViewer cameraViewer, int exposureTime)
        {
            if (cameraViewer == null)
                return;
            cameraViewer.CameraConfig.CameraParamInfo.ExposureInUs = exposureTime;
            cameraViewer.CameraConfig.CameraParamInfo.Gain = 0;
            cameraViewer.CameraConfig.CameraParamInfo.Gamma[0] = 1;
            cameraViewer.Camera.SetExposure(exposureTime);
            cameraViewer.Camera.SetGain(0);
            cameraViewer.Camera.SetGamma(1);
            cameraViewer.SetExpousreTime(exposureTime);
        }

        /// <summary>
        /// Restores trigger source, exposure, gain and gamma from the given config; a null camera
        /// is skipped.
        /// </summary>
        private void ResetCameraParams(ICamera camera, ICameraConfig cameraConfig)
        {
            if (camera == null)
                return;
            camera.SetTriggerSource(cameraConfig.TriggerInfo.TriggerSource);
            camera.SetExposure(cameraConfig.CameraParamInfo.ExposureInUs);
            camera.SetGain(cameraConfig.CameraParamInfo.Gain);
            camera.SetGamma(cameraConfig.CameraParamInfo.Gamma[0]);
        }

        /// <summary>
        /// Fires the light chosen by _triggerLight for the device setting's hard-trigger duration
        /// before every fetch.
        /// </summary>
        private void CameraViewer_BeforeFetchingImageHandler(object sender, FetchImageEventArgs e)
        {
            DeviceManager.Instance.TriggerLight(_triggerLight, SettingManager.DeviceSetting.HardTriggerDurationInMS);
        }

        /// <summary>
        /// Appends a clarity score to the viewer caption after each fetch; a null image scores 0.
        /// </summary>
        private void CameraViewer_AfterFetchingImageHandler(object sender, FetchImageEventArgs e)
        {
            float clarity = 0;
            if (e.Image != null)
                clarity = Environment.Instance.getClarity(e.Image, 2);
            string caption = (sender as CameraViewer).Caption;
            // Strips the earlier score so captions don't grow, e.g. "3-0-Top - 12.5" becomes
            // "3-0-Top" before the new score is added.
            int index = caption.IndexOf(" - ");
            if (index > 0)
            {
                caption = caption.Substring(0, index);
            }
            // Posts the caption change to the UI thread without blocking the thread that raised
            // the event.
            this.BeginInvoke(new Action(() =>
            {
                (sender as CameraViewer).Caption = $"{caption} - {clarity:F1}";
            }));
        }

        /// <summary>
        /// Restores each virtual camera from its flow's first config, then disposes every viewer
        /// created in InitComponent.
        /// </summary>
        private void FrmCalibration_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < _virtualFlows.Count; i++)
            {
                var virtualFlow = _virtualFlows[i];
                var virtualCamera = virtualFlow.Camera as VirtualCamera;
                ResetCameraParams(virtualCamera, virtualFlow.CameraConfigs[0]);
            }

            foreach (var item in _cameraViewers)
            {
                item.Value.ForEach(x => x.Dispose());
            }
        }

        /// <summary>
        /// Uses light 0 and one task per virtual camera, so the two cameras fetch at once while
        /// each camera's sub-cameras fetch in order; the UI thread blocks in WaitAll.
        /// </summary>
        private void btnFetchImage_Click(object sender, EventArgs e)
        {
            _triggerLight = 0;
            List<Task> tasks = new List<Task>();
            foreach (var item in _cameraViewers)
            {
                tasks.Add(Task.Run(() =>
                {
                    item.Value.ForEach(x => x.FetchImage());
                }));
            }
            Task.WaitAll(tasks.ToArray());
        }

        /// <summary>
        /// Turns each sub-camera's raw image into a calibration string and reports one pass/fail
        /// flag per sub-camera. Fetch must have run, since SubImage returns null for an empty
        /// viewer.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            SplashScreenManager.ShowForm(this, typeof(FrmWaiting), true, true, false);

            _calibrationString = new string[_virtualFlows.Count][];
            // One slot per sub-camera at i * count + j; with two virtual cameras of two
            // sub-cameras each, i=1 and j=1 gives slot 3, the last.
            var flags = new bool[4];

            for (int i = 0; i < _virtualFlows.Count; i++)
            {
                var virtualFlow = _virtualFlows[i];
                VirtualCamera virtualCamera = virtualFlow.Camera as VirtualCamera;
                var imageProcessFlowConfigs = virtualCamera.ImageProcessFlowConfigs;
                _calibrationString[i] = new string[imageProcessFlowConfigs.Count];
                for (int j = 0; j < imageProcessFlowConfigs.Count; j++)
                {
                    // SubImage yields the raw sub-image even where Adjust shows a stitch, and a
                    // clone is passed so changes made while calibrating, such as the gray
                    // inversion for the second camera (i != 0), stay off the viewer's image.
                    flags[i * imageProcessFlowConfigs.Count + j]=GetStitch((Bitmap)SubImage(_cameraViewers[i][j]).Clone(), out _calibrationString[i][j], i!=0);
                }
            }

            SplashScreenManager.CloseForm();
            // Reports success only if every flag is true, followed by the flags as JSON, e.g.
            // [true,true,false,true].
            XtraMessageBox.Show($"标定{(flags.All(x=>x)?"成功":"失败")},{JsonConvert.SerializeObject(flags,Formatting.None)}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 获取拼图字符串
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="calibrationString"></param>
        /// <param name="isBlack"></param>
        /// <returns></returns>
        public bool GetStitch(Bitmap bmp, out string calibrationString, bool isBlack = false)
        {
            // Inverts the gray values first when isBlack is set, then asks the stitch library for
            // a calibration string; on failure it logs the library's last error and returns false.
            bool result = false;
            StitchArithm arithm = StitchArithm.Instance;
            if (isBlack) PictureProcessArithm.inverseGray(bmp);
            if (!arithm.getCalibrationString(bmp, out calibrationString, 0))
            {
                LoggerHelper.Error(arithm.LastError ?? "");
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The viewer's sub-camera image, also where Adjust shows a stitched result in its place.
        /// </summary>
        private Bitmap SubImage(CameraViewer viewer)
        {
            // Bitmap compares by reference, so only the exact stitched Bitmap now shown maps back
            // to its sub-image; any other image, or null, is returned as is.
            return viewer.Image != null && _subImagesUnderStitch.TryGetValue(viewer.Image, out Bitmap subImage) ? subImage : viewer.Image;
        }

        private void btnAdjust_Click(object sender, EventArgs e)
        {
            // Adjust needs calibration strings, so it stops here with a warning until Calibrate
            // has run.
            if (_calibrationString == null)
            {
                XtraMessageBox.Show("请先标定", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SplashScreenManager.ShowForm(this, typeof(FrmWaiting), true, true, false);
            var bmps = new Bitmap[_virtualFlows.Count][];
            for (int i = 0; i < _virtualFlows.Count; i++)
            {
                var virtualFlow = _virtualFlows[i];
                VirtualCamera virtualCamera = virtualFlow.Camera as VirtualCamera;
                var imageProcessFlowConfigs = virtualCamera.ImageProcessFlowConfigs;
                bmps[i] = new Bitmap[imageProcessFlowConfigs.Count];
                for (int j = 0; j < imageProcessFlowConfigs.Count; j++)
                {
                    // Copies are taken on the UI thread before any stitching starts, and the tasks
                    // below read only these copies.
                    bmps[i][j] = ImageUtility.CloneBitmap(SubImage(_cameraViewers[i][j]));
                }
            }
            // The pixel size comes from the first sub-camera of the first virtual camera only. The
            // same value is used to stitch both virtual cameras and is saved on OK.
            StitchArithm.Instance.getResolution(_calibrationString[0][0], out _phyPerPix);
            for (int j = 0; j < _virtualFlows.Count; j++)
            {
                // Own copy of the loop variable, so the task lambdas capture this camera's index
                // and not a later value.
                int c = j;
                var virtualFlow = _virtualFlows[j];
                VirtualCamera virtualCamera = virtualFlow.Camera as VirtualCamera;
                var imageProcessFlowConfigs = virtualCamera.ImageProcessFlowConfigs;
                // Computes the global image size and start position from this camera's calibration
                // strings and sub-images.
                StitchHelper.Instance.GetGlobalInfo(_calibrationString[j], bmps[j].ToList(), out int width, out int height, out PointF startPos);
                // The canvas is the computed size plus the W and H editors, e.g. 4000 x 3000 with
                // W=100 and H=0 gives 4100 x 3000.
                Bitmap globalGray8Bmp = new Bitmap(width + (int)seW.Value, height + (int)seH.Value, PixelFormat.Format8bppIndexed);
                StitchArithm.Instance.preprocessForStitch(globalGray8Bmp);

                System.Threading.Tasks.Task[] tasks = new System.Threading.Tasks.Task[_calibrationString[j].Length];
                // Locked once for all tasks; every sub-image is written into this one buffer at
                // startPos shifted by the X and Y editors.
                var globalGray8Data = globalGray8Bmp.LockBits(new Rectangle(0, 0, globalGray8Bmp.Width, globalGray8Bmp.Height), ImageLockMode.ReadWrite, globalGray8Bmp.PixelFormat);
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Restart();
                for (int k = 0; k < _calibrationString[j].Length; k++)
                {
                    // A for loop shares one variable across iterations, so each task needs this
                    // copy of k.
                    int i = k;
                    tasks[i] = Task.Run(() =>
                    {
                        string calibrationString = _calibrationString[c][i];
                        StitchArithm.Instance.stitchGray2GlobalGray(globalGray8Data.Scan0, globalGray8Data.Width, globalGray8Data.Stride, globalGray8Data.Height, startPos.X + (float)seX.Value, startPos.Y + (float)seY.Value, _phyPerPix, true, bmps[c][i], calibrationString);
                    });
                }
                // Every write must finish before UnlockBits, and the palette is set only after the
                // bits are unlocked.
                Task.WaitAll(tasks);
                globalGray8Bmp.UnlockBits(globalGray8Data);
                ImageUtility.SetGray8Palette(globalGray8Bmp);
                // The stitched result replaces the image in the first viewer of each column (OK
                // takes the image size from it); a later Calibrate or Adjust reads the sub-camera
                // image under it. The entry of the stitch it replaces is dropped, so only the
                // stitch shown is kept.
                if (_cameraViewers[j][0].Image != null) _subImagesUnderStitch.Remove(_cameraViewers[j][0].Image);
                // Maps the new stitch to the first raw sub-image, so SubImage can still find it
                // after the viewer's image is replaced.
                _subImagesUnderStitch[globalGray8Bmp] = bmps[j][0];
                _cameraViewers[j][0].SetImage(globalGray8Bmp);
            }
            
            SplashScreenManager.CloseForm();
            XtraMessageBox.Show("调整完成", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Binary-searches exposure between start and end until the mean gray is within 5 of
        /// destGray or cancel is requested, and returns the last exposure tried, or 0 when no image
        /// is available. E.g. start 10 and end 1000000 try 500005 first; a darker mean moves start
        /// up, and the next try is 750002.
        /// </summary>
        private int CalibrateExposure(int ccdIndex,int subIndex, int start, int end, int destGray, int width = 0, int height = 0)
        {
            const int errorLimit = 5;
            int midExposureValue = (start + end) / 2;
            SetExpousreTime(midExposureValue,ccdIndex,subIndex);
            try
            {
                _cameraViewers[ccdIndex][subIndex].FetchImage();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("图像采集出错：" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            System.Threading.Thread.Sleep(2000);
            Bitmap origin = _cameraViewers[ccdIndex][subIndex].Image;
            if (origin == null)
            {
                return 0;
            }
            // A positive width and height cut the image to that size, with the image's center
            // coordinates passed as position; zero keeps the whole image.
            if (width > 0 && height > 0)
            {
                PictureProcessArithm.getSub(ref origin, width, height, origin.Width / 2, origin.Height / 2);
            }
            // A non-8-bit image is cloned and the clone converted to gray before averaging, so the
            // viewer's bitmap is not the one converted.
            if (origin.PixelFormat != PixelFormat.Format8bppIndexed)
                origin = PictureProcessArithm.DIB2Gray((Bitmap)origin.Clone());
            float avg = PictureProcessArithm.getAverage(origin);
            // Invoke is needed because this runs on a pool task; the gray label shows the latest
            // mean.
            Invoke(new Action(() =>
            {
                labelControl1.Text = avg.ToString();
            }));

            while (!_cancellationTokenSource.IsCancellationRequested && Math.Abs(avg - destGray) > errorLimit)
            {
                LoggerHelper.Info($"中值曝光：{midExposureValue}，平均灰度：{avg}，");
                // A mean below target means too dark, so the lower bound moves up; otherwise the
                // upper bound moves down.
                if (avg < destGray)
                {
                    start = midExposureValue;
                }
                else
                {
                    end = midExposureValue;
                }
                midExposureValue = (start + end) / 2;
                LoggerHelper.Info($"最小值：{start}，最大：{end}");
                SetExpousreTime(midExposureValue, ccdIndex, subIndex);
                LoggerHelper.Info($"更新曝光：{midExposureValue}");
                try
                {
                    _cameraViewers[ccdIndex][subIndex].FetchImage();
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("图像采集出错：" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                System.Threading.Thread.Sleep(1000);
                origin = _cameraViewers[ccdIndex][subIndex].Image;
                if (origin == null)
                {
                    return 0;
                }
                if (width > 0 && height > 0)
                {
                    PictureProcessArithm.getSub(ref origin, width, height, origin.Width / 2, origin.Height / 2);
                }
                if (origin.PixelFormat != PixelFormat.Format8bppIndexed)
                    origin = PictureProcessArithm.DIB2Gray((Bitmap)origin.Clone());
                avg = PictureProcessArithm.getAverage(origin);
                Invoke(new Action(() =>
                {
                    labelControl1.Text = avg.ToString();
                }));
                LoggerHelper.Info($"更新后灰度：{avg}");
                System.Threading.Thread.Sleep(2000);
            }
            return midExposureValue;
        }

        /// <summary>
        /// Sets exposure on one sub-camera of the virtual camera at position ccdIndex in
        /// _virtualFlows.
        /// </summary>
        private void SetExpousreTime(int exposure, int ccdIndex, int subIndex)
        {
            var flow = _virtualFlows[ccdIndex];
            var virtualCamera = flow.Camera as VirtualCamera;
            virtualCamera.SetExposure(exposure, subIndex);
        }

        /// <summary>
        /// The search loops read this field on every pass, so Cancel acts on the source most
        /// recently created by StartExpoRatio.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource=new CancellationTokenSource();
        private void btnCancelExpo_Click(object sender, EventArgs e)
        {
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Searches both sub-cameras of the first virtual camera at once, with light 1.
        /// </summary>
        private async void btnExpoRatio1_Click(object sender, EventArgs e)
        {
            _triggerLight = 1;
            List<Task> tasks = new List<Task>()
            {
                Task.Run(()=>StartExpoRatio(0,0)),
                Task.Run(()=>StartExpoRatio(0,1)),
            };
            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Searches both sub-cameras of the second virtual camera at once, with light 0.
        /// </summary>
        private async void btnExpoRatio2_Click(object sender, EventArgs e)
        {
            _triggerLight = 0;
            List<Task> tasks = new List<Task>()
            {
                Task.Run(()=>StartExpoRatio(1,0)),
                Task.Run(()=>StartExpoRatio(1,1)),
            };
            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Shows the waiting form, starts the search on a pool task and returns at once, so the
        /// callers' awaits end before the search does. A coarse pass covers 10..1000000, then a
        /// fine pass runs from exposure/1.5 to exposure*1.5, e.g. 300000 gives 200000..450000, both
        /// aiming at gray 128.
        /// </summary>
        private void StartExpoRatio(int ccdIndex, int subIndex)
        {
            SplashScreenManager.ShowForm(this, typeof(FrmWaiting), true, true, false);
            _cancellationTokenSource = new CancellationTokenSource();
            Task.Run(() =>
            {
                int exposureTime = CalibrateExposure(ccdIndex,subIndex, 10, 1000000, 128);
                exposureTime = CalibrateExposure(ccdIndex,subIndex, (int)(exposureTime / 1.5), (int)(exposureTime * 1.5), 128, 0, 0);
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show($"当前相机校正完成 {exposureTime}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }, _cancellationTokenSource.Token);
        }

        /// <summary>
        /// Saves pixel length and the first viewer's image size, which is the stitched image after
        /// Adjust, then stores each camera's calibration strings, region and pixel size as JSON
        /// named by the flow index under VirtualCameras. Calibrate must have run first.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SettingManager.DeviceSetting.PixelLength = _phyPerPix;
            SettingManager.DeviceSetting.CameraImageWidth = _cameraViewers[0][0].Image.Width;
            SettingManager.DeviceSetting.CameraImageHeight = _cameraViewers[0][0].Image.Height;
            SettingManager.SaveDeviceSetting();
            DirectoryInfo virtualCameraDir = Directory.CreateDirectory(Path.Combine(Application.StartupPath, "VirtualCameras"));
            for (int i = 0; i < _virtualFlows.Count; i++)
            {
                var virtualFlow = _virtualFlows[i];
                VirtualCamera virtualCamera = virtualFlow.Camera as VirtualCamera;
                virtualCamera.CalibrationString = _calibrationString[i];

                // Loads the existing record and changes only these fields before saving it back
                // under the same name.
                var virtualCameraInfo = new JsonStorage(virtualCameraDir.FullName).Load<VirtualCameraInfo>(virtualFlow.Index.ToString());
                virtualCameraInfo.CalibrationString=_calibrationString[i];
                virtualCameraInfo.RectF = new RectangleF((float)seX.Value, (float)seY.Value, (float)seW.Value, (float)seH.Value);
                virtualCameraInfo.PhyPerPix = Convert.ToSingle(_phyPerPix);
                new JsonStorage(virtualCameraDir.FullName).Save(virtualFlow.Index.ToString(), virtualCameraInfo);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without saving; FormClosing still restores the camera settings and disposes the
        /// viewers.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
