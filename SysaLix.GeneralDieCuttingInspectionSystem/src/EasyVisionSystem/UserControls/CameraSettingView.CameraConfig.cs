/*
 * Moves camera settings between this view's editors and CameraConfig, and applies them to the live
 * Camera. The Set methods copy stored values into the trigger, lighting and zoom-lens editors, and
 * the Update methods read the editors back into CameraConfig. Each Update method returns early
 * until _initialized is true. UpdateCameraConfig runs the four Update steps in a fixed order, then
 * gives Camera its own clone of the configuration. Editor handlers refresh the configuration
 * through UpdateCameraBase and then push just the changed value to the device. Choosing a brand
 * fills the model list, and choosing a model fills the ID list and switches between the 2D and 3D
 * layout items.
 */
using DevExpress.XtraEditors.Controls;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.ZoomLens;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Cameras;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.Message;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore.Preprocessor;

namespace SysaLix.EasyVisionSystem.UserControls
{
    public partial class CameraSettingView : XtraUserControl
    {
        /// <summary>
        /// 更新相机配置
        /// </summary>
        public void UpdateCameraConfig()
        {
            // Nothing is read or applied before initialization, so events raised while the form is
            // being filled cannot overwrite CameraConfig.
            if (!_initialized)
            {
                return;
            }

            int startTime = Environment.TickCount;

            // UpdateCameraBase comes first because it may resolve a new Camera from the brand,
            // model and ID editors, and UpdateCameraTrigger then sends trigger mode and source to
            // that Camera.
            UpdateCameraBase();
            UpdateCameraTrigger();
            UpdateCameraLight();
            UpdateZoomLens();

            // Camera.Config is set to a clone rather than to CameraConfig itself, and the clone's
            // Id gets a suffix, so "Cam1" becomes "Cam1-Clone".
            ICameraConfig configClone = CameraConfig.SerializingClone();
            configClone.Id = configClone.Id + "-Clone";
            Camera.Config = configClone;

            // Elapsed time is the difference of two Environment.TickCount readings in
            // milliseconds.
            LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} UpdateCameraConfig Trigger Finished,{Environment.TickCount - startTime}ms");
        }

        #region Set Parameter

        /// <summary>
        /// 设置相机触发的参数
        /// </summary>
        private void SetCameraTrigger()
        {
            int startTime = Environment.TickCount;
            Control groupTrigger = xtraTabPageTrigger.Controls[0];
            // The trigger group is enabled while its editors are filled. At the end its enabled
            // state follows IsFirstConfig.
            groupTrigger.Enabled = true;
            SysaLix.EVSCore.Camera.Trigger trigger = CameraConfig.TriggerInfo;

            radioTriggerMode.EditValue = trigger.IsTriggerMode;
            cmbTriggerSource.Text = trigger.TriggerSource;
            lookUpInputChannel.EditValue = trigger.InputChannel;
            lookUpOutputChannel.EditValue = trigger.OutputChannelAfterFetchingImage;
            txtFetchTimeoutInMs.EditValue = trigger.FetchTimeoutInMs;
            lookUpOutputChannelBeforeFetchingImage.EditValue = trigger.OutputChannelBeforeFetchingImage;
            lookUpOutputChannelAfterCameraReady.EditValue = trigger.OutputChannelAfterCameraReady;
            spnedtSingalNeglectCount.EditValue = CameraConfig.TriggerInfo.IgnoreSingalCount;

            groupTrigger.Enabled = IsFirstConfig;
            LoggerHelper.Debug(
                $"CCD{CcdIndex}-{CameraConfig.Index} SetTrigger Trigger Finished {Environment.TickCount - startTime}ms");
        }

        private void SetCameraLight()
        {
            int startTime = Environment.TickCount;
            _lightingControl.InitFormData(CameraConfig.LightSettings);
            LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} SetLight Trigger Finished {Environment.TickCount - startTime}ms");
        }

        private void SetZoomLens()
        {
            int startTime = Environment.TickCount;
            ZoomLensSetting setting = CameraConfig.ZoomLensSetting;

            // The brand list is searched by the stored model Id. If it is not found (-1), the
            // current selection is left as it is, and the same applies to the COM port below.
            int brandIndex = cmbZoomLensControllerBrand.Properties.Items.IndexOf(setting.Model.Id);
            if (brandIndex >= 0)
            {
                cmbZoomLensControllerBrand.SelectedIndex = brandIndex;
            }

            int portIndex = cmbZoomLensControllerPort.Properties.Items.IndexOf(setting.COMPort);
            if (portIndex >= 0)
            {
                cmbZoomLensControllerPort.SelectedIndex = portIndex;
            }

            spinZoomLensTimeoutMs.EditValue = setting.TimeoutInMs;
            spnZoomLensPosition.EditValue = setting.Position;
            LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} SetZoomLens Trigger Finished {Environment.TickCount - startTime}ms");
        }


        #endregion

        #region Update Parameter

        private void UpdateCameraBase()
        {
            if (!_initialized)
            {
                return;
            }

            // The camera object is only re-resolved when an ID is entered and both brand and model
            // are selected. The parameter copy further down runs in every case after
            // initialization.
            if (!string.IsNullOrWhiteSpace(cmbID.Text) && cmbBrand.SelectedIndex != -1 && cmbModel.SelectedIndex != -1)
            {
                ICameraControllerFactory factory = PluginManager.Instance.GetFactory<ICameraControllerFactory>();
                // The controller is found by the Id of a CameraModel built from the brand and
                // model texts.
                ICameraController cameraController = factory.GetController(new CameraModel(cmbBrand.Text, cmbModel.Text).Id);
                // A model counts as a real 3D camera only if it is flagged 3D and its brand is not
                // the local-file 3D camera brand.
                bool has3DCamera = ((CameraModel)cameraController.Model).Is3DCamera &&
                                   cameraController.Model.Brand != LocalFileCamera3DController.Brand;
                if (has3DCamera)
                {
                    // For a 3D model the ID combo is hidden, so the camera ID is taken from the
                    // txtId editor instead.
                    cmbID.Text = txtId.Text;
                }

                // Camera is replaced on every pass through here by the peripheral the factory
                // returns for this model and ID.
                Camera = (BaseCamera)factory.GetPeripheral(cameraController.Model, cmbID.Text);
                if (Camera != null)
                {
                    // An existing Config on the returned camera is kept; only a camera with none
                    // receives CameraConfig.
                    if (Camera.Config == null)
                    {
                        Camera.Config = CameraConfig;
                    }

                    Camera.Id = cmbID.Text;
                    Camera.Model = cameraController.Model;
                    // Init runs after Id and Model are assigned so the camera starts with the
                    // selected identity.
                    Camera.Init();
                }
                else
                {
                    // If the factory returns no camera, the error is both logged and shown in a
                    // message box, and Camera stays null.
                    string message = "获取相机对象出错,无效的相机配置,ID:" + cmbID.Text + ",Model:" + cmbBrand.Text + " - " + cmbModel.Text;
                    LoggerHelper.Error($"CCD{CcdIndex}-{CameraConfig.Index} {message}");
                    MessageCenter.Instance.Error(message, SysaLix.EVSLib.Message.MessageMode.MessageBox);
                }
            }

            // With no pixel format selected, PixelFormat becomes null.
            CameraConfig.CameraParamInfo.PixelFormat = cmbPixelFormat.EditValue?.ToString();
            // Width and height that do not parse become 0.
            CameraConfig.CameraParamInfo.ROI.Width = txtImageWidth.EditValue.ParseInt(0);
            CameraConfig.CameraParamInfo.ROI.Height = txtImageHeight.EditValue.ParseInt(0);
            CameraConfig.CameraParamInfo.ExposureInUs = (int)spnedtExposure.Value;
            CameraConfig.CameraParamInfo.Gain = (float)spnedtGain.Value;
            // Gamma is stored as three values: the spinner value first, then two fixed 1f entries.
            CameraConfig.CameraParamInfo.Gamma = new float[] { (float)spnedtGamma.Value, 1f, 1f };
            CameraConfig.TriggerInfo.TriggerDelayInUs = (int)spnedtDelay.Value;
            // An unparsable length-per-pixel text falls back to 1.
            CameraConfig.LengthPerPixel = SystemExtension.ParseFloat(txtLengthPerPixel.Text, 1f);
            if (Camera != null && Camera.Config == null)
            {
                Camera.Config = CameraConfig;
            }
        }

        private void UpdateCameraTrigger()
        {
            if (!_initialized)
            {
                return;
            }

            // The radio value falls back to false (free run) when it cannot be parsed as a bool.
            CameraConfig.TriggerInfo.IsTriggerMode = radioTriggerMode.EditValue.ParseBool(false);
            CameraConfig.TriggerInfo.TriggerSource = cmbTriggerSource.EditValue.ToString();
            CameraConfig.TriggerInfo.InputChannel = lookUpInputChannel.EditValue.ParseInt(0);
            CameraConfig.TriggerInfo.OutputChannelAfterFetchingImage = lookUpOutputChannel.EditValue.ParseInt(0);
            // A fetch timeout that does not parse becomes 300 ms. The channel and ignore-count
            // fields fall back to 0.
            CameraConfig.TriggerInfo.FetchTimeoutInMs = txtFetchTimeoutInMs.EditValue.ParseInt(300);
            CameraConfig.TriggerInfo.OutputChannelBeforeFetchingImage = lookUpOutputChannelBeforeFetchingImage.EditValue.ParseInt(0);
            CameraConfig.TriggerInfo.OutputChannelAfterCameraReady = lookUpOutputChannelAfterCameraReady.EditValue.ParseInt(0);
            CameraConfig.TriggerInfo.IgnoreSingalCount = spnedtSingalNeglectCount.EditValue.ParseInt(0);
            // Trigger mode and source are applied to the device at once, not only stored.
            Camera.SetTriggerMode(CameraConfig.TriggerInfo.IsTriggerMode);
            Camera.SetTriggerSource(CameraConfig.TriggerInfo.TriggerSource);
        }

        private void UpdateCameraLight()
        {
            if (!_initialized)
            {
                return;
            }

            CameraConfig.LightSettings = _lightingControl.GetConfigData();
        }

        private void UpdateZoomLens()
        {
            if (!_initialized)
            {
                return;
            }

            // The zoom lens model is built from the brand text, and the lens Id is set to the same
            // string as its COM port.
            CameraConfig.ZoomLensSetting.Model = new PeripheralModel(cmbZoomLensControllerBrand.Text);
            CameraConfig.ZoomLensSetting.COMPort = cmbZoomLensControllerPort.EditValue?.ToString();
            CameraConfig.ZoomLensSetting.Id = CameraConfig.ZoomLensSetting.COMPort;
            CameraConfig.ZoomLensSetting.Position = spnZoomLensPosition.EditValue.ParseInt(0);
            CameraConfig.ZoomLensSetting.TimeoutInMs = spinZoomLensTimeoutMs.EditValue.ParseInt(0);
        }

        #endregion

        #region UI events

        private void cmbBrand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The model list is rebuilt from the models the camera factory supports for the
            // selected brand.
            cmbModel.Properties.Items.Clear();
            cmbModel.SelectedIndex = -1;
            string[] availableModels = PluginManager.Instance.GetFactory<ICameraControllerFactory>().GetSupportedModels(cmbBrand.Text);
            cmbModel.Properties.Items.AddRange(availableModels);
            // The first model is only auto-selected after initialization; before that the index
            // stays at -1.
            if (_initialized)
            {
                cmbModel.SelectedIndex = cmbModel.Properties.Items.Count > 0 ? 0 : -1;
            }
            // The virtual-camera settings item is shown only when the selected brand text contains
            // "Virtual".
            this.lycVirtualCameraConfig.Visibility = this.cmbBrand.SelectedItem.ToString().Contains("Virtual")
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int startTime = Environment.TickCount;
            ICameraController cameraController = PluginManager.Instance.GetFactory<ICameraControllerFactory>()
                .GetController(new CameraModel(cmbBrand.Text, cmbModel.Text).Id);
            bool has3DCamera =
                ((CameraModel)cameraController.Model).Is3DCamera &&
                cameraController.Model.Brand != LocalFileCamera3DController.Brand;

            // Two opposite visibilities are computed: one for 3D-only items and one for items used
            // by 2D cameras.
            DevExpress.XtraLayout.Utils.LayoutVisibility visibleWith3DCamera = has3DCamera
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            DevExpress.XtraLayout.Utils.LayoutVisibility visibleWithoutDCamera = has3DCamera
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            // ID, pixel format, image size, exposure, gain, gamma and delay items are hidden for
            // 3D models.
            ctrlItemId.Visibility = visibleWithoutDCamera;
            ctrlItemPixelFormat.Visibility = visibleWithoutDCamera;
            ctrlItemImageSize.Visibility = visibleWithoutDCamera;
            ctrlItemWidth.Visibility = visibleWithoutDCamera;
            ctrlItemHeight.Visibility = visibleWithoutDCamera;
            ctrlItemExposure.Visibility = visibleWithoutDCamera;
            ctrlItemExposureDigital.Visibility = visibleWithoutDCamera;
            spcItemGain.Visibility = visibleWithoutDCamera;
            ctrlItemGain.Visibility = visibleWithoutDCamera;
            ctrlItemGainDigital.Visibility = visibleWithoutDCamera;
            spcItemGain.Visibility = visibleWithoutDCamera;
            ctrlItemGamma.Visibility = visibleWithoutDCamera;
            ctrlItemGammaDigital.Visibility = visibleWithoutDCamera;
            spcItemGamma.Visibility = visibleWithoutDCamera;
            ctrlItemDelay.Visibility = visibleWithoutDCamera;
            ctrlItemDelayDigital.Visibility = visibleWithoutDCamera;
            spcItemDelay.Visibility = visibleWithoutDCamera;

            // IP and connect items appear only for 3D models.
            ctrlItemIp.Visibility = visibleWith3DCamera;
            ctrlItemConnect.Visibility = visibleWith3DCamera;

            // For 2D models the ID list is refilled with the IDs of cameras the controller reports
            // as connected.
            cmbID.Properties.Items.Clear();
            if (!has3DCamera)
            {
                ICamera[] availableCameras =
                    PluginManager.Instance.GetFactory<ICameraControllerFactory>()
                        .GetController(new CameraModel(cmbBrand.Text, cmbModel.Text).Id).GetConnectedCameras();
                foreach (ICamera camera in availableCameras)
                {
                    cmbID.Properties.Items.Add(camera.Id);
                }
            }
            else
            {
                // For a 3D model txtId is cleared, and UpdateCameraBase then runs. If its
                // ID/brand/model check passes, that copies the empty txtId into cmbID before
                // resolving the camera.
                this.txtId.Text = string.Empty;
                UpdateCameraBase();
            }

            LoggerHelper.Debug(
                $"CCD{CcdIndex}-{CameraConfig.Index} cmbModel_SelectedIndexChanged Trigger To GetConnectedCameras Finished,{Environment.TickCount - startTime}ms");
            if (_initialized)
            {
                // After initialization the first connected ID is selected. When the index changes,
                // this raises cmbID_SelectedIndexChanged and so ChangeCameraSN.
                cmbID.SelectedIndex = cmbID.Properties.Items.Count > 0 ? 0 : -1;
            }
        }

        private void cmbID_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeCameraSN();
        }

        private void cmbPixelFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            int startTime = Environment.TickCount;
            // The configuration is refreshed first so PixelFormat holds the newly selected format
            // before it is sent to the camera.
            UpdateCameraBase();

            //需重新启动相机
            Camera.Stop();
            Camera.SetPixelFormat(CameraConfig.CameraParamInfo.PixelFormat);
            Camera.Start();
            LoggerHelper.Debug(
                $"CCD{CcdIndex}-{CameraConfig.Index} cmbPixelFormat_SelectedIndexChanged Trigger To SetPixelFormat Finished,{Environment.TickCount - startTime}ms");
        }

        /// <summary>
        /// 曝光值选项改变,曝光参数及控件同步更新
        /// </summary>
        private void cmbExposure_SelectedIndexChanged(object sender, EventArgs e)
        {
            int startTime = Environment.TickCount;
            // A preset such as "1/500" is split into numerator and denominator. Text without
            // exactly one '/' is ignored.
            string[] fracValues = cmbExposure.Text.Split('/');
            if (fracValues.Length == 2)
            {
                // The fraction of a second becomes microseconds with integer division: 1 * 1000000
                // / 500 = 2000 µs.
                int nExpsoure = Convert.ToInt32(fracValues[0]) * 1000000 / Convert.ToInt32(fracValues[1]);
                // Setting the spinner raises spnedtExposure_EditValueChanged, which stores the
                // value and sends it to the camera.
                this.spnedtExposure.Value = nExpsoure;
                LoggerHelper.Debug(
                    $"CCD{CcdIndex}-{CameraConfig.Index} cmbExposure_SelectedIndexChanged Trigger Finished,{Environment.TickCount - startTime}ms");
            }
        }

        private void spnedtExposure_EditValueChanged(object sender, EventArgs e)
        {
            int startTime = Environment.TickCount;
            UpdateCameraBase();
            // ExposureInUs was just copied from the spinner by UpdateCameraBase, so the device
            // gets the edited value.
            Camera.SetExposure(CameraConfig.CameraParamInfo.ExposureInUs);
            LoggerHelper.Debug(
                $"CCD{CcdIndex}-{CameraConfig.Index} spnedtExposure_EditValueChanged Trigger To SetExposure Finished,{Environment.TickCount - startTime}ms");
        }

        private void trackBarGain_EditValueChanged(object sender, EventArgs e)
        {
            // The comparison stops the spinner and track bar from setting each other back and
            // forth. For example, a gain of 3.7 puts the bar at 3, and since (int)3.7 equals 3 the
            // spinner keeps 3.7.
            if ((int)spnedtGain.Value != trackBarGain.Value)
            {
                spnedtGain.Value = trackBarGain.Value;
            }
        }

        private void spnedtGain_EditValueChanged(object sender, EventArgs e)
        {
            int startTime = Environment.TickCount;
            UpdateCameraBase();
            // The track bar holds whole numbers, so the float gain is truncated for display only.
            trackBarGain.Value = (int)CameraConfig.CameraParamInfo.Gain;
            Camera.SetGain(CameraConfig.CameraParamInfo.Gain);
            LoggerHelper.Debug(
                $"CCD{CcdIndex}-{CameraConfig.Index} spnedtGain_EditValueChanged Trigger To SetGain Finished,{Environment.TickCount - startTime}ms");
        }

        private void trackBarGamma_EditValueChanged(object sender, EventArgs e)
        {
            // The gamma track bar works in tenths: a bar value of 15 sets the spinner to 1.5.
            spnedtGamma.Value = (decimal) trackBarGamma.Value / 10;
        }

        private void spnedtGamma_EditValueChanged(object sender, EventArgs e)
        {
            int startTime = Environment.TickCount;
            UpdateCameraBase();
            // The first gamma entry times 10 gives the bar position, so 1.5 maps back to 15.
            trackBarGamma.Value = (CameraConfig.CameraParamInfo.Gamma[0] * 10).ParseInt();
            Camera.SetGamma(CameraConfig.CameraParamInfo.Gamma[0]);
            LoggerHelper.Debug(
                $"CCD{CcdIndex}-{CameraConfig.Index} spnedtGamma_EditValueChanged Trigger To SetGamma Finished,{Environment.TickCount - startTime}ms");
        }

        private void trackBarDelay_EditValueChanged(object sender, EventArgs e)
        {
            // The delay track bar and spinner share the same microsecond units, so the value is
            // copied directly.
            spnedtDelay.Value = trackBarDelay.Value;
        }

        private void spnedtDelay_EditValueChanged(object sender, EventArgs e)
        {
            int startTime = Environment.TickCount;
            UpdateCameraBase();
            // The stored trigger delay is mirrored to the track bar, then sent to the camera.
            trackBarDelay.Value = CameraConfig.TriggerInfo.TriggerDelayInUs;
            Camera.SetTriggerDelay(CameraConfig.TriggerInfo.TriggerDelayInUs);
            LoggerHelper.Debug(
                $"CCD{CcdIndex}-{CameraConfig.Index} spnedtDelay_EditValueChanged Trigger To SetTriggerDelay Finished,{Environment.TickCount - startTime}ms");
        }

        private void LookupMonitorFeedPort_EditValueChanged(object sender, EventArgs e)
        {
            // The monitor feed port and the detection thread count editors both report through
            // OnCameraBaseInfoChangedHandler.
            OnCameraBaseInfoChangedHandler();
        }

        private void SpinDetectThreadCount_EditValueChanged(object sender, EventArgs e)
        {
            OnCameraBaseInfoChangedHandler();
        }

        private void btnLengthPerPixelDetection_Click(object sender, EventArgs e)
        {
            // One image is fetched from the current camera with the current configuration to
            // measure pixel length.
            OperationResult<ICapturedImage> result = CameraCaptureImageMgr.FetchSingleImage(
                new FetchSingleImageParam(CcdIndex, CameraConfig.Index, true, true), Camera,
                CameraConfig);

            // Detection needs a successful fetch and an 8-bit or 24-bit bitmap. Otherwise the
            // fetch result's message is shown and nothing changes.
            if (!result.Success || !((IImage)result.Data).BitmapImage.Is8Or24Bitmap())
            {
                XtraMessageBox.Show(result.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //解决对话框在被EVSArithmCaller挡住
            ParentForm.TopMost = false;
            // The button stays disabled until the waiting dialog returns, which stops a second
            // detection from starting during the first.
            btnLengthPerPixelDetection.Enabled = false;

            UiExtentions.ShowWaiting(() =>
            {
                int startTime = Environment.TickCount;
                // An unparsable detection timeout falls back to 1000 ms.
                int timeout = spinDetectLegthTimeout.EditValue.ParseInt(1000);

                // The measured length is applied through SetLengthPerPixel only when the result
                // reports success; otherwise its message is logged and shown.
                GetPixelLengthResult pixelLengthResult = EVSArithmCallerUtility.GetPixelLenAsync(((IImage)result.Data).BitmapImage, timeout);
                if (pixelLengthResult.sucess)
                {
                    float pixelLength = pixelLengthResult.pixelLength;
                    SetLengthPerPixel(pixelLength);
                    LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index}  LengthPerPixelDetection Trigger Sucess,LengthPerPixel:{pixelLength}");
                    MessageCenter.Instance.Success($"检测完成，单位像素长度:{pixelLength}", SysaLix.EVSLib.Message.MessageMode.MessageBox);
                }
                else
                {
                    LoggerHelper.Error($"CCD{CcdIndex}-{CameraConfig.Index}  LengthPerPixelDetection Trigger Error:{pixelLengthResult.message}");
                    MessageCenter.Instance.Error($"检测出错:{pixelLengthResult.message}", SysaLix.EVSLib.Message.MessageMode.MessageBox);
                }
                LoggerHelper.Debug(
                    $"CCD{CcdIndex}-{CameraConfig.Index}  LengthPerPixelDetection Trigger Finised, 耗时:{Environment.TickCount - startTime} ms");
            }, ParentForm, "检测中，请稍后");

            btnLengthPerPixelDetection.Enabled = true;
            // TopMost is set back to true on the parent form once detection has finished.
            ParentForm.TopMost = true;
        }

        /// <summary>
        /// 打开前处理方案编辑器
        /// </summary>
        private void xtraTabControlCamera_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The preprocessor tab acts as a launcher: selecting it opens a popup over the tab's
            // screen area, loaded with the current processors.
            if (xtraTabControlCamera.SelectedTabPage == this.tbpgPreProcessors)
            {
                Point pt = this.tbpgPreProcessors.PointToScreen(Point.Empty);
                Size sz = this.tbpgPreProcessors.Size;
                FrmPopupPreprocessor frm = new FrmPopupPreprocessor(this.tbpgPreProcessors) { Preprocessors = CameraConfig.Preprocessors.Processors, TopMost = true };
                frm.ShowPopup(pt, sz.Width, sz.Height);
                // Only an OK result replaces the configured processors: the list is cleared, then
                // the edited ones are added.
                if (frm.DialogResult == DialogResult.OK)
                {
                    CameraConfig.Preprocessors.Clear();
                    CameraConfig.Preprocessors.AddPreprocessors(frm.Preprocessors);
                }

                // The view switches back to the last other tab, so the preprocessor tab is not
                // left selected.
                xtraTabControlCamera.SelectedTabPageIndex = _lastSelectedTabIndex;
            }
            else
            {
                // The index of every other tab is remembered as the target for that switch back.
                _lastSelectedTabIndex = xtraTabControlCamera.SelectedTabPageIndex;
            }
        }


        private void CameraZoomLensProperty_EditValueChanged(object sender, EventArgs e)
        {
            // Each zoom lens editor change rewrites ZoomLensSetting from all the zoom lens
            // editors.
            UpdateZoomLens();
        }

        private void btnZoomLensGoHome_Click(object sender, EventArgs e)
        {
            // After the homing call, the position read back from the lens is shown on the track
            // bar.
            _zoomLens.GoHome(false);
            trkbZoomLensPosition.EditValue = _zoomLens.GetPosition();
        }

        #endregion
    }
}
