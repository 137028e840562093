/*
 * Presents several physical cameras as one camera. The constructor loads a saved JSON description
 * by id, and InitCameras resolves each listed sub-camera through the plugin factory, copies its
 * first config, scales its exposure and initializes it. Most getters read only the first
 * sub-camera, while setters fan out to the sub-cameras. FetchImage grabs from all sub-cameras in
 * parallel, then either stitches the frames onto one 8-bit canvas using the loaded calibration
 * strings or stacks them vertically and converts the result to gray. Every control method works
 * through ImageProcessFlowConfigs, which InitCameras fills; while that list is empty, the getters
 * that index the first sub-camera throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using System.IO;
using System.Drawing;
using SysaLix.EVSCore.Common;
using SysaLix.Log;
using SysaLix.EVSLib.Project;
using SysaLix.PluginCore.Plugin;
using SysaLix.PluginCore.Json;
using SysaLix.EVSCore.Storage;
using System.Windows.Forms;
using System.Drawing.Imaging;
using StitchCaller;
using System.Diagnostics;
using SysaLix.EVSLib.Message;

namespace SysaLix.Plugin.Cameras.VirtualCamera
{
    [JsonSerializeFlag("AFD05D71-8EF1-435B-BBC9-01D2E2FFBC22")]
    public class VirtualCamera : BaseCamera
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used. FetchImage checks it to choose
        /// between stitching and stacking.
        /// </summary>
        private readonly EasyVisionSystem.VirtualCameraInfo _cameraInfo;

        /// <summary>
        /// The same VirtualCameras folder that VirtualCameraController scans for ids.
        /// </summary>
        private string _baseDir = Path.Combine(Application.StartupPath, "VirtualCameras");
        public List<ImageProcessFlowConfig> ImageProcessFlowConfigs = new List<ImageProcessFlowConfig>();

        /// <summary>
        /// Rebuilt from ImageProcessFlowConfigs on every access, in config order, so index i lines
        /// up with ExposureRatio[i] and CalibrationString[i].
        /// </summary>
        private List<ICamera> _cameras => ImageProcessFlowConfigs.Select(x => x.Camera).ToList();
        /// <summary>
        /// Per-sub-camera multipliers applied to a base exposure; ExposureRatioExt is a second
        /// factor that InitCameras fills with 1.0.
        /// </summary>
        public float[] ExposureRatio;
        public float[] ExposureRatioExt;
        public string[] CalibrationString;
        public RectangleF RectF;
        /// <summary>
        /// Passed unchanged to every stitch call in FetchImage.
        /// </summary>
        public double PhyPerPix;


        public VirtualCamera() { }

        public VirtualCamera(ICameraModel camera, string id) : base(camera, id)
        {
            // The id without the text "Virtual" is the storage key, so an id such as "VirtualCam1"
            // loads the entry "Cam1".
            _cameraInfo = new JsonStorage(_baseDir).Load<EasyVisionSystem.VirtualCameraInfo>(id.Replace("Virtual", ""));


            // With no listed sub-cameras, initialization is skipped and ImageProcessFlowConfigs
            // stays empty.
            if (_cameraInfo != null && _cameraInfo.Cameras != null && _cameraInfo.Cameras.Count > 0)
            {
                InitCameras(_cameraInfo);
            }

        }

        /// <summary>
        /// Per-camera problems are logged and collected rather than thrown, and the camera is
        /// skipped so the rest still initialize. Any exception ends the loop for all remaining
        /// cameras. Collected messages are shown once at the end.
        /// </summary>
        public void InitCameras(EasyVisionSystem.VirtualCameraInfo virtualCameraInfo)
        {
            Profiler profiler = new Profiler();
            StringBuilder sb = new StringBuilder();
            try
            {
                PhyPerPix = virtualCameraInfo.PhyPerPix;
                // Assigns the info's own list, so replacing Camera below also changes the entries
                // inside virtualCameraInfo.
                ImageProcessFlowConfigs = virtualCameraInfo.Cameras;
                // A null ExposureRatio throws at the next line and is caught below.
                ExposureRatio = virtualCameraInfo.ExposureRatio;
                // With every extra factor at 1.0, the effective ratio for camera i is just
                // ExposureRatio[i].
                ExposureRatioExt = new float[ExposureRatio.Length];
                for (int i = 0; i < ExposureRatio.Length; i++)
                {
                    ExposureRatioExt[i] = 1.0f;
                }
                CalibrationString = virtualCameraInfo.CalibrationString;
                RectF = virtualCameraInfo.RectF;

                for (int i = 0; i < ImageProcessFlowConfigs.Count; i++)
                {
                    ImageProcessFlowConfig camFlowConfig = ImageProcessFlowConfigs[i];

                    if (camFlowConfig.Camera == null)
                    {
                        string str = string.Format("CCD_{0} 相机初始化失败，Camera为null", camFlowConfig.Index);
                        LoggerHelper.Error(str);
                        sb.Append(str).Append(" ").Append(Environment.NewLine);
                        continue;
                    }
                    // The stored Camera only supplies a model and an id; the live object comes
                    // from the camera controller factory.
                    var Camera = PluginManager.Instance.GetFactory<ICameraControllerFactory>().GetPeripheral(camFlowConfig.Camera.Model, camFlowConfig.Camera.Id);

                    if (Camera == null)
                    {
                        string str = string.Format("CCD_{0} 相机初始化失败，CameraId:{1},对象未找到!", camFlowConfig.Index, camFlowConfig.Camera.Id);
                        LoggerHelper.Error(str);
                        sb.Append(str).Append(" ").Append(Environment.NewLine);
                        continue;
                    }
                    bool isfromLocalCamera = false;
                    // For file-backed cameras the configured BaseDir is carried over, and the flag
                    // suppresses the test grab further down.
                    if (Camera is LocalFileCamera localFileCamera)
                    {
                        localFileCamera.BaseDir = ((LocalFileCamera)camFlowConfig.Camera).BaseDir;
                        isfromLocalCamera = true;
                    }
                    if (Camera is LocalFileCamera3D localFileCamera3D)
                    {
                        localFileCamera3D.BaseDir = ((LocalFileCamera3D)camFlowConfig.Camera).BaseDir;
                        isfromLocalCamera = true;
                    }
                    // From here on the config holds the live camera, which is what _cameras
                    // returns.
                    var camera = camFlowConfig.Camera = Camera;
                    // Only the first config entry is used; an empty CameraConfigs list throws and
                    // ends the loop through the catch.
                    var cameraConfig = camFlowConfig.CameraConfigs[0];                 
                    camera.Config = cameraConfig.SerializingClone();
                    // Supplies a zeroed parameter block so the exposure scaling below always has a
                    // target.
                    if (camera.Config.CameraParamInfo == null)
                    {
                        camera.Config.CameraParamInfo = new EVSCore.Camera.CameraParams
                        {
                            ExposureInUs = 0,
                            Gain = 0
                        };
                    }
                    // Exposure is derived from the first sub-camera's configured exposure. For
                    // example, 10000 µs with a ratio of 0.333 and an extra factor of 1.0 gives
                    // (int)3330. For i = 0, the first camera's own value is scaled by its ratio.
                    if (ExposureRatio != null && ExposureRatio.Length > i)
                    {
                        camera.Config.CameraParamInfo.ExposureInUs = (int)((ImageProcessFlowConfigs[0]).Camera.Config.CameraParamInfo.ExposureInUs * ExposureRatio[i] * ExposureRatioExt[i]);
                    }
                    // Each Init and StoreCameraParam call is timed, and the totals are logged
                    // after the loop.
                    profiler.Start(camFlowConfig.Name + ".Camera.Init()");

                    OperationResult result = camera.Init();
                    profiler.Stop();
                    // A failed Init skips parameter storing and the test grab for this camera
                    // only.
                    if (result == null || !result.Success)
                    {
                        string str = string.Format("CCD_{0} 相机初始化失败，CameraId:{1}，{2}!", camFlowConfig.Index, camera?.Id, result?.Message);
                        LoggerHelper.Error(str);
                        sb.Append(str).Append(" ").Append(Environment.NewLine);
                        continue;
                    }
                    profiler.Start(camFlowConfig.Name + ".Camera.StoreCameraParam()");
                    camera.StoreCameraParam();
                    profiler.Stop();
                    var trigger = cameraConfig.TriggerInfo;
                    bool istrigger = trigger != null && trigger.IsHardTrigger;
                    // Only real cameras that are not on a hardware trigger get a background test
                    // grab. The task is not awaited, its image is disposed at once, and only the
                    // outcome is logged. 3D cameras are fetched without a soft trigger.
                    if (!isfromLocalCamera && !istrigger)
                    {
                        Task.Run(() =>
                        {
                            if (!camera.Is3DCamera)
                                camera.SoftTrigger();
                            var capResult = camera.FetchImage((uint)(cameraConfig.TriggerInfo.FetchTimeoutInMs));
                            if (capResult.Success)
                            {
                                capResult.Data?.Dispose();
                            }
                            LoggerHelper.Debug($"CCD{camFlowConfig.Index}-{cameraConfig.Index} 初始化尝试取图:{capResult.Success} {capResult.Message}");
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                sb.Append("初始化相机出错:" + ex.Message).Append(" ").Append(Environment.NewLine);
            }

            // All collected errors go out as a single message.
            if (sb.Length > 0)
                MessageCenter.Instance.Error(sb.ToString(), MessageMode.Both);


            LoggerHelper.Info(profiler.GetElapsedTimeString());

        }

        /// <summary>
        /// Returns success without touching the sub-cameras when already connected. Every
        /// sub-camera is tried even after one fails, and Connected becomes true only if all
        /// succeed.
        /// </summary>
        public override OperationResult Connect()
        {
            OperationResult result = new OperationResult(true);
            if (Connected)
                return result;
            foreach (var camera in _cameras)
            {
                if (!camera.Connect().Success) result.Success = false;
            }

            Connected = result.Success;
            return result;
        }

        /// <summary>
        /// Every sub-camera is tried; if any disconnect fails, Connected stays true.
        /// </summary>
        public override OperationResult Disconnect()
        {
            OperationResult result = new OperationResult(true);
            if (!Connected)
                return result;
            foreach (var camera in _cameras)
            {
                if (!camera.Disconnect().Success) result.Success = false;
            }
            Connected = !result.Success;
            return result;
        }
        
        private void OnConnectLoss(object sender, EventArgs e)
        {
            Disconnect();
        }

        public override CameraIpInfo GetCameraIpInfo()
        {
            return _cameras[0].GetCameraIpInfo();
        }

        public override bool SetCameraIpInfo(CameraIpInfo ipInfo)
        {
            bool res = true;
            string baseIp = ipInfo.Ip;
            for (int i = 0; i < _cameras.Count; i++)
            {
                var ip = baseIp.Split('.');
                ip[3] = (int.Parse(ip[3]) + i).ToString();
                ipInfo.Ip = string.Join(".", ip);
                res &= _cameras[i].SetCameraIpInfo(ipInfo);
            }
            return res;
        }

        /// <summary>
        /// Like Connect, a failure on any sub-camera leaves Started false.
        /// </summary>
        public override OperationResult Start()
        {
            OperationResult result = new OperationResult(true);
            if (Started)
                return result;
            foreach (var camera in _cameras)
            {
                if (!camera.Start().Success) result.Success = false;
            }
            Started = result.Success;
            return result;
        }

        /// <summary>
        /// Unlike Start, there is no early return; Started stays true if any sub-camera fails to
        /// stop.
        /// </summary>
        public override OperationResult Stop()
        {
            OperationResult result = new OperationResult(true);
            foreach (var camera in _cameras)
            {
                if (!camera.Stop().Success) result.Success = false;
            }
            Started = !result.Success;
            return result;
        }

        protected override string[] GetSupportedPixelFormatsInternal()
        {
            return new string[] { "Mono8" };
        }

        public override string GetPixelFormat()
        {
            string pixelFormat = string.Empty;
            return _cameras[0].GetPixelFormat();
        }

        /// <summary>
        /// All stops at the first sub-camera that returns false, so later sub-cameras are left
        /// unchanged; the other All-based setters below behave the same way.
        /// </summary>
        public override bool SetPixelFormat(string format)
        {
            return _cameras.All(x => x.SetPixelFormat(format));
        }

        public override string[] GetSupportedTriggerSources()
        {
            return base.GetSupportedTriggerSources();
        }

        public override string GetTriggerSource()
        {
            string triggerSource = string.Empty;
            return _cameras[0].GetTriggerSource();
        }

        public override bool SetTriggerSource(string triggerSource)
        {
            bool res = false;
            res = _cameras.All(x => x.SetTriggerSource(triggerSource));
            return res;
        }
        public override bool IsTriggerMode()
        {
            return _cameras[0].IsTriggerMode();
        }

        public override bool SetTriggerMode(bool on)
        {
            return _cameras.All(x => x.SetTriggerMode(on));
        }

        /// <summary>
        /// Returns false without triggering anything unless Start has succeeded.
        /// </summary>
        public override bool SoftTrigger()
        {
            if (!Started) return false;
            return _cameras.All(x => x.SoftTrigger());
        }
        public override int GetTriggerDelay()
        {
            return _cameras[0].GetTriggerDelay();
        }
        public override bool SetTriggerDelay(int triggerDelay)
        {
            return _cameras.All(x => x.SetTriggerDelay(triggerDelay));
        }
        public override int GetExposure()
        {
            return _cameras[0].GetExposure();
        }

        /// <summary>
        /// Uses &amp;= instead of All, so every sub-camera is set even after a failure. For
        /// example, 8000 with ExposureRatio[1] = 0.5 sets camera 1 to 4000; cameras beyond the
        /// ratio array get 8000 as is.
        /// </summary>
        public override bool SetExposure(int expoValue)
        {
            bool res = true;

            for (int i = 0; i < _cameras.Count; i++)
            {
                if (ExposureRatio != null && ExposureRatio.Length > i)
                {
                    res &= _cameras[i].SetExposure((int)(expoValue * ExposureRatio[i] * ExposureRatioExt[i]));
                }
                else
                    res &= _cameras[i].SetExposure(expoValue);
            }
            return res;
        }

        /// <summary>
        /// Sets one sub-camera directly, without applying any ratio.
        /// </summary>
        public bool SetExposure(int expoValue, int subIndex)
        {
            return _cameras[subIndex].SetExposure(expoValue);
        }

        public override float GetGain()
        {
            return _cameras[0].GetGain();
        }
        public override bool SetGain(float gainValue)
        {
            return _cameras.All(x => x.SetGain(gainValue));
        }

        public override float GetGamma()
        {
            return _cameras[0].GetGamma();
        }

        public override bool SetGamma(float gammaValue)
        {
            return _cameras.All(x => x.SetGamma(gammaValue));
        }

        public override string[] GetSupportedWhiteBalanceType()
        {
            return new string[] { "None", "Continuous", "Once" };
        }

        public override string GetWhiteBalanceType()
        {
            return _cameras[0].GetWhiteBalanceType();
        }

        public override bool SetWhiteBalanceType(string type)
        {
            return _cameras.All(x => x.SetWhiteBalanceType(type));
        }

        public override float[] GetWhiteBalance()
        {
            float[] whiteBalance = new float[] { 1, 1, 1 };
            return _cameras[0].GetWhiteBalance();
        }

        public override bool SetWhiteBalance(float[] whiteBalance)
        {
            return _cameras.All(x => x.SetWhiteBalance(whiteBalance));
        }

        public override Rectangle GetROI()
        {
            return _cameras[0].GetROI();
        }

        /// <summary>
        /// Acquisition is paused around the change and resumed only if it was running. The ref
        /// values pass through the sub-cameras in order, so any adjustment one camera writes back
        /// is what the next one receives. The method returns true whatever the sub-camera calls do.
        /// </summary>
        public override bool SetROI(ref int offsetX, ref int offsetY, ref int width, ref int height)
        {
            bool bOldStarted = Started;

            if (Started)
            {
                Stop();
            }
            foreach (var camera in _cameras)
            {
                camera.SetROI(ref offsetX, ref offsetY, ref width, ref height);
            }
            if (bOldStarted)
            {
                Start();
            }
            return true;
        }

        public override float GetDigitalShift()
        {
            return _cameras[0].GetDigitalShift();
        }

        public override bool SetDigitalShift(float shiftValue)
        {
            return _cameras.All(x => x.SetDigitalShift(shiftValue));
        }

        public override OperationResult<Bitmap> FetchImage(uint nFetchTimeOutMS)
        {
            List<Bitmap> bmps;
            OperationResult<Bitmap> result = new OperationResult<Bitmap>()
            {
                Success = false
            };
            try
            {

                Stopwatch sw = new Stopwatch();
                sw.Restart();
                // One task per sub-camera; index is copied so each lambda captures its own value.
                Task<OperationResult<Bitmap>>[] tasks = new Task<OperationResult<Bitmap>>[_cameras.Count];
                for (int i = 0; i < _cameras.Count; i++)
                {
                    var index = i;
                    tasks[index] = Task.Run(() => { return _cameras[index].FetchImage(nFetchTimeOutMS); });
                }
                // Waits for every grab. If any grab fails, the result goes back with Success false
                // and no Data.
                Task.WaitAll(tasks);
                if (tasks.Any(x => !x.Result.Success))
                {
                    return result;
                }
                bmps = tasks.Select(x => x.Result.Data).ToList();

                LoggerHelper.Info($"子相机取图耗时：{sw.ElapsedMilliseconds}");

                // Stitching is chosen only when the loaded info carries calibration strings;
                // otherwise the frames are stacked.
                if ((_cameraInfo != null && _cameraInfo.CalibrationString != null && _cameraInfo.CalibrationString.Length > 0))
                {
                    sw.Restart();
                    PointF startPos;
                    int width, height;
                    // The canvas is the first tile's width by the summed heights, plus RectF. For
                    // example, three 2048x1000 tiles with RectF 100x50 give 2148x3050. Because
                    // startPos stays empty, the placement offset is just RectF.X and RectF.Y.
                    StitchHelper.Instance.GetGlobalInfo(_cameraInfo.CalibrationString, bmps, out width, out height, out startPos);
                    Bitmap stitchBmp = new Bitmap(width + (int)RectF.Width, height + (int)RectF.Height, PixelFormat.Format8bppIndexed);
                    StitchCaller.StitchArithm.Instance.preprocessForStitch(stitchBmp);
                    // Locked once for all tasks, which write into the same buffer through Scan0.
                    // It is unlocked only after WaitAll returns.
                    var stitchBmpData = stitchBmp.LockBits(new Rectangle(0, 0, stitchBmp.Width, stitchBmp.Height), ImageLockMode.ReadWrite, stitchBmp.PixelFormat);

                    // Task i pairs CalibrationString[i] with bmps[i], so there must be at least as
                    // many frames as calibration strings.
                    Task[] tasksV = new Task[_cameraInfo.CalibrationString.Length];
                    for (int i = 0; i < _cameraInfo.CalibrationString.Length; i++)
                    {
                        var index = i;
                        tasksV[index] = Task.Run(() =>
                        {
                            string calibrationStr = _cameraInfo.CalibrationString[index];
                            StitchCaller.StitchArithm.Instance.stitchGray2GlobalGray(stitchBmpData.Scan0, stitchBmpData.Width, stitchBmpData.Stride, stitchBmpData.Height, (double)(startPos.X + RectF.X), (double)(startPos.Y + RectF.Y), PhyPerPix, true, bmps[index], calibrationStr, 0);
                        });
                    }
                    Task.WaitAll(tasksV);
                    foreach (var item in bmps)
                    {
                        item?.Dispose();
                    }
                    stitchBmp.UnlockBits(stitchBmpData);
                    // The gray palette is set after unlocking so the indexed canvas displays as
                    // grayscale.
                    stitchBmp.SetGray8Palette();
                    result.Data = stitchBmp;
                    LoggerHelper.Info($"拼图耗时：{sw.ElapsedMilliseconds}");
                }
                else
                {
                    // Frames are drawn at x = 0, one under another. With heights 1000 and 1200,
                    // the second frame starts at y = 1000 on a 2200-high canvas.
                    using (var destImage = new Bitmap(bmps[0].Width, bmps.Sum(x => x.Height), PixelFormat.Format24bppRgb))
                    using (var g = Graphics.FromImage(destImage))
                    {
                        int height = 0;
                        foreach (var bmp in bmps)
                        {
                            g.DrawImage(bmp, new System.Drawing.Point(0, height));
                            height += bmp.Height;
                        }
                        result.Data = PictureProcessCaller.PictureProcessArithm.DIB2Gray(destImage);

                    }
                }
                bmps.ForEach(x =>
                {
                    x?.Dispose();
                });
                result.Success = true;
            }
            catch (Exception ex)
            {
                LoggerHelper.Error(ex.Message);
            }

            return result;
        }


        public void ShowConfig()
        {

        }

        /// <summary>
        /// The eight zeros are replaced by the first sub-camera's list, which is what the method
        /// returns.
        /// </summary>
        public override List<float> GetParamLimit()
        {
            List<float> list = new List<float>();
            for (int i = 0; i < 8; i++)
            {
                list.Add(0);
            }
            list = _cameras[0].GetParamLimit();

            return list;
        }
    }

}
