/*
 * Keeps the camera settings control in step with its camera, zoom lens and virtual camera, and
 * reports changes to listeners. UpdateCameraUi copies another view's camera, monitor port, thread
 * count, scale and trigger settings into this view's editors. Selecting a zoom lens port releases
 * any previous lens, connects a new one from a copy of the stored lens settings, and sizes the
 * position track bar to its travel. The track bar and the spin editor mirror each other, and only
 * the spin editor moves the lens. Most handlers share Camera, CameraConfig, _zoomLens,
 * _initialized and IsFirstConfig.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.ZoomLens;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.Geometry;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.UserControls
{
    public partial class CameraSettingView : XtraUserControl
    {
        /// <summary>
        /// Copies another view's settings into this one; a null view or camera changes nothing. A
        /// new peripheral is created and initialised only when the camera ids differ. Brand, model
        /// and id are read from this view's Camera after any swap, and pixel format and ROI from
        /// this view's CameraConfig. Each combo is set only when its value is already in the item
        /// list, so a missing value leaves the old selection in place.
        /// </summary>
        public void UpdateCameraUi(CameraSettingView cameraSetting)
        {
            if (cameraSetting?.Camera == null)
            {
                return;
            }
            // The tick count is taken here so the debug log at the end reports how many
            // milliseconds the update took.
            int tc = Environment.TickCount;
            var camera = cameraSetting.Camera;
            var config = cameraSetting.CameraConfig;
            if (camera.Id != Camera.Id)
            {
                Camera = PluginManager.Instance.GetFactory<ICameraControllerFactory>().GetPeripheral(new CameraModel(camera.Model.Brand, camera.Model.ModelNumber), camera.Id);
                Camera.Init();
            }
            int xIndex = cmbBrand.Properties.Items.IndexOf(Camera.Model.Brand);
            if (xIndex >= 0)
            {
                cmbBrand.SelectedIndex = xIndex;
            }
            int index = cmbModel.Properties.Items.IndexOf(Camera.Model.ModelNumber);
            if (index >= 0)
            {
                cmbModel.SelectedIndex = index;
            }
            // The editor is enabled around the assignment, then left enabled only when
            // IsFirstConfig is true; the pixel format, monitor port and thread count editors below
            // follow the same pattern.
            cmbID.Enabled = true;
            int idIndex = cmbID.Properties.Items.IndexOf(Camera.Id);
            if (idIndex >= 0)
            {
                cmbID.SelectedIndex = idIndex;
            }
            cmbID.Enabled = IsFirstConfig;
            cmbPixelFormat.Enabled = true;
            int pixelIndex = cmbPixelFormat.Properties.Items.IndexOf(CameraConfig.CameraParamInfo.PixelFormat);
            if (pixelIndex >= 0)
            {
                cmbPixelFormat.SelectedIndex = pixelIndex;
            }
            cmbPixelFormat.Enabled = IsFirstConfig;
            txtImageWidth.EditValue = CameraConfig.CameraParamInfo.ROI.Width;
            txtImageHeight.EditValue = CameraConfig.CameraParamInfo.ROI.Height;
            lookupMonitorFeedPort.Enabled = true;
            lookupMonitorFeedPort.EditValue = cameraSetting.MonitorPort;
            lookupMonitorFeedPort.Enabled = IsFirstConfig;
            spinDetectThreadCount.Enabled = true;
            spinDetectThreadCount.EditValue = cameraSetting.DetectThreadCount;
            spinDetectThreadCount.Enabled = IsFirstConfig;

            SetLengthPerPixel(cameraSetting.LengthPerPixel);
            // The trigger settings become a SerializingClone of the source view's, but this view's
            // own fetch timeout is kept. For example, a local 500 ms and a source 1000 ms leave
            // 500 ms.
            int fetchTimeoutInMs = CameraConfig.TriggerInfo.FetchTimeoutInMs;
            CameraConfig.TriggerInfo = config.TriggerInfo.SerializingClone();
            CameraConfig.TriggerInfo.FetchTimeoutInMs = fetchTimeoutInMs;
            SetCameraTrigger();
            LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} UpdateCameraUi Trigger Finished,{Environment.TickCount - tc}ms");
        }

        public void SetLengthPerPixel(double length)
        {
            // Calls from a worker thread are marshalled onto the UI thread. Before the handle
            // exists, the text is set directly on the calling thread.
            if (txtLengthPerPixel.IsHandleCreated && txtLengthPerPixel.InvokeRequired)
            {
                txtLengthPerPixel.Invoke(new Action<double>(SetLengthPerPixel), length);
                return;
            }
            txtLengthPerPixel.Enabled = true;
            // G6 keeps six significant digits, so 0.0123456789 is shown as 0.0123457.
            txtLengthPerPixel.Text = $"{length:G6}";
        }
        #region 相机参数

        /// <summary>
        /// Finds the exposure list entry that matches a value. An item such as "1/1000" becomes 1 *
        /// 1000000 / 1000 = 1000. Integer division truncates, so "1/3" becomes 333333. Items
        /// without exactly one slash are skipped. With no match, the last index is returned, or -1
        /// for an empty list. Non-numeric parts make Convert.ToInt32 throw.
        /// </summary>
        private int GetExposureIndex(int exposure)
        {
            int index = cmbExposure.Properties.Items.Count - 1;
            for (int i = 0; i < cmbExposure.Properties.Items.Count; i++)
            {
                string strexpo = cmbExposure.Properties.Items[i].ToString();
                string[] strexpos = strexpo.Split('/');
                if (strexpos.Length == 2)
                {
                    int expo = Convert.ToInt32((strexpos[0])) * 1000000 / Convert.ToInt32((strexpos[1]));
                    if (expo == exposure)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        private void txtFetchTimeoutInMs_EditValueChanged(object sender, EventArgs e)
        {
            UpdateCameraTrigger();
        }

        /// <summary>
        /// Unlike the fetch timeout handler, a trigger property change also raises the base info
        /// notification.
        /// </summary>
        private void CameraTriggerProperty_EditValueChanged(object sender, EventArgs e)
        {
            var txtBox = sender as BaseEdit;
            UpdateCameraTrigger();
            OnCameraBaseInfoChangedHandler();
        }
        #endregion

        #region 通知
        private void OnCcdSettingChangedHandler(SysaLix.EasyVisionSystem.Notification.CcdSettingChangedEventNotificationData e)
        {//相机参数的更改统一在ccdsetting中操作
            // Ignores notifications before initialisation and any change mode other than
            // OnlyApply. Then it rebinds the IO, zoom lens and light settings.
            if (!this._initialized || e.ChangeMode != WhichConfig.OnlyApply)
            {
                return;
            }
            int tc = Environment.TickCount;
            BindIOSetting();
            BindZoomLens();
            SetCameraLight();


            LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} OnCcdSettingChangedHandler Trigger Finished,{Environment.TickCount - tc}ms");
        }

        protected virtual void OnCameraBaseInfoChangedHandler()
        {
            // Listeners hear of base info changes only after initialisation and only on the first
            // configuration.
            if (!this._initialized || !IsFirstConfig)
            {
                return;
            }
            CameraBaseInfoChangedHandler?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region 变焦镜头
        private void cmbZoomLensControllerBrand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the port raises the port handler when a port was selected, which releases
            // the current lens until a port is chosen again.
            this.cmbZoomLensControllerPort.SelectedIndex = -1;
        }

        private void cmbZoomLensControllerPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old lens is released and the controls disabled before anything else. If the
            // brand or port is empty, or Init fails, the controls stay off with position 0.
            this._zoomLens?.Uninit();
            SetZoomLensOperationEnabled(false);
            var brand = cmbZoomLensControllerBrand.Text;
            var port = cmbZoomLensControllerPort.Text;
            if (!string.IsNullOrEmpty(brand) && !string.IsNullOrEmpty(port))
            {
                this._zoomLens = PluginManager.Instance.GetFactory<IZoomLensControllerFactory>().GetController(brand)?.GetPeripheral(port);
                if (this._zoomLens != null)
                {
                    // The stored lens settings are cloned, so brand and port are applied only to
                    // the copy handed to the controller. The port text serves as both COM port and
                    // id.
                    ZoomLensSetting zoomLensSetting = this.CameraConfig.ZoomLensSetting.SerializingClone();
                    zoomLensSetting.Model = new PeripheralModel(brand);
                    zoomLensSetting.COMPort = cmbZoomLensControllerPort.Text;
                    zoomLensSetting.Id = cmbZoomLensControllerPort.Text;
                    this._zoomLens.Config(zoomLensSetting);
                    if (this._zoomLens.Init())
                    {
                        this.trkbZoomLensPosition.Properties.Minimum = this._zoomLens.MinLength;
                        this.trkbZoomLensPosition.Properties.Maximum = this._zoomLens.MaxLength;
                        // SmallChange is one percent of the maximum by integer division: a maximum
                        // of 25000 gives 250, and a maximum under 100 gives 0.
                        this.trkbZoomLensPosition.Properties.SmallChange = this.trkbZoomLensPosition.Properties.Maximum / 100;
                        this.trkbZoomLensPosition.Properties.Labels.Clear();
                        this.trkbZoomLensPosition.Properties.Labels.Add(new TrackBarLabel("0", 0));
                        this.trkbZoomLensPosition.Properties.Labels.Add(new TrackBarLabel(this.trkbZoomLensPosition.Properties.Maximum.ToString(), this.trkbZoomLensPosition.Properties.Maximum));
                        // Labels always mark 0 and the maximum; the minimum gets a label only when
                        // it is negative.
                        if (this.trkbZoomLensPosition.Properties.Minimum < 0)
                        {
                            this.trkbZoomLensPosition.Properties.Labels.Add(new TrackBarLabel(this.trkbZoomLensPosition.Properties.Minimum.ToString(), this.trkbZoomLensPosition.Properties.Minimum));
                        }
                        // Setting the spin editor runs its change handler, which sends the lens to
                        // that position and syncs the track bar.
                        this.spnZoomLensPosition.EditValue = this._zoomLens.GetPosition();
                        this.SetZoomLensOperationEnabled(true);
                    }
                }
            }
        }

        private void SetZoomLensOperationEnabled(bool enabled)
        {
            this.btnZoomLensGoHome.Enabled = enabled;
            this.trkbZoomLensPosition.Enabled = enabled;
            this.spnZoomLensPosition.Enabled = enabled;
            if (!enabled)
            {
                // Disabled controls are reset to 0 so no stale position remains shown.
                this.trkbZoomLensPosition.EditValue = 0;
                this.spnZoomLensPosition.EditValue = 0;
            }
        }

        private void trkbZoomLensPosition_EditValueChanged(object sender, EventArgs e)
        {
            // The track bar only feeds the spin editor, whose handler moves the lens.
            this.spnZoomLensPosition.EditValue = this.trkbZoomLensPosition.EditValue;
        }

        private void spnZoomLensPosition_EditValueChanged(object sender, EventArgs e)
        {
            if (this._zoomLens != null)
            {
                // Convert.ToInt32 rounds the decimal value to the nearest integer, with ties going
                // to the even one.
                this._zoomLens.GoTo(Convert.ToInt32(this.spnZoomLensPosition.Value), false);
                this.trkbZoomLensPosition.EditValue = this.spnZoomLensPosition.EditValue;
                CameraZoomLensProperty_EditValueChanged(sender, e);
            }
        }
        #endregion
        #region 图像参数
        private void txtImageWidth_EditValueChanged(object sender, EventArgs e)
        {
            UpdateCameraBase();
        }
        #endregion
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The controller is found by the id of a model built from the brand and model texts.
            // The peripheral uses that controller's model and the id typed in txtId. The message
            // boxes report a connected camera, a failed Init, or no camera obtained.
            var controller = PluginManager.Instance.GetFactory<ICameraControllerFactory>().GetController(new CameraModel(cmbBrand.Text, cmbModel.Text).Id);
            Camera = PluginManager.Instance.GetFactory<ICameraControllerFactory>().GetPeripheral(controller.Model, txtId.Text);
            if (Camera != null)
            {
                var result = Camera.Init();
                if (result.Success)
                {
                    XtraMessageBox.Show("3D相机连接成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    XtraMessageBox.Show("3D相机连接失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                XtraMessageBox.Show("3D相机获取失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtId_EditValueChanged(object sender, EventArgs e)
        {
            UpdateCameraBase();
        }

        private void btnVirtualCameraConfig_Click(object sender, EventArgs e)
        {
            // The current camera is reused only if it is already a VirtualCamera configured for
            // this CCD index; otherwise a fresh VirtualCamera replaces it.
            if (Camera.GetType() != typeof(Plugin.Cameras.VirtualCamera.VirtualCamera) || ((Plugin.Cameras.VirtualCamera.VirtualCamera)(object)Camera).Config.Index != CcdIndex)
            {
                Camera = new Plugin.Cameras.VirtualCamera.VirtualCamera();
            }

            using (FrmVirtualConfig frmVirtualConfig = new FrmVirtualConfig(this.CcdIndex, this.Camera))
            {
                // The light trigger hook is attached only while the dialog is open and is removed
                // before the form is disposed.
                frmVirtualConfig.BeforeFetchingImageHandler += FrmVirtualCameraConfig_BeforeFetchingImageHandler;

                if (frmVirtualConfig.ShowDialog() == DialogResult.OK)
                {
                    int tc = Environment.TickCount;
                    cmbID.Properties.Items.Clear();

                    var controller = PluginManager.Instance.GetFactory<ICameraControllerFactory>().GetController(new CameraModel(cmbBrand.Text, cmbModel.Text).Id);
                    // A 3D model of any brand other than the local file 3D brand counts as a 3D
                    // virtual camera. It has no id list, so its id is cleared and the base info is
                    // re-applied instead.
                    var Is3DVirtual = ((CameraModel)controller.Model).Is3DCamera && controller.Model.Brand != LocalFileCamera3DController.Brand;
                    Console.WriteLine(1);

                    if (!Is3DVirtual)
                    {
                        var cameras = (PluginManager.Instance.GetFactory<ICameraControllerFactory>().GetController(new CameraModel(cmbBrand.Text, cmbModel.Text).Id)).GetConnectedCameras();

                        foreach (var camera in cameras)
                        {
                            cmbID.Properties.Items.Add(camera.Id);
                        }
                    }
                    else
                    {
                        txtId.Text = String.Empty;
                        this.UpdateCameraBase();
                    }
                    LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} cmbModel_SelectedIndexChanged Trigger To GetConnectedCameras Finished,{Environment.TickCount - tc}ms");
                    if (_initialized)
                    {
                        // After initialisation, the first listed id is selected, or none when the
                        // list is empty.
                        cmbID.SelectedIndex = cmbID.Properties.Items.Count > 0 ? 0 : -1;
                    }
                }

                frmVirtualConfig.BeforeFetchingImageHandler -= FrmVirtualCameraConfig_BeforeFetchingImageHandler;
            }
        }

        private void FrmVirtualCameraConfig_BeforeFetchingImageHandler(object sender, FetchImageEventArgs e)
        {
            // Requests for CCD 0 with config 1 are redirected to CCD 1 before the light is
            // triggered; every other pair passes through unchanged.
            if (e.CCDIndex == 0 && e.ConfigIndex == 1)
            {
                e.CCDIndex = 1;
            }
            DeviceManager.Instance.TriggerLightByCCD(e);
        }

        /// <summary>
        /// Applies a new camera id. Base info is updated and announced only when an id is selected.
        /// The pixel format list is then refilled from the camera and the parameters re-applied.
        /// </summary>
        private void ChangeCameraSN()
        {
            int tc = Environment.TickCount;
            if (cmbID.SelectedIndex >= 0)
            {
                UpdateCameraBase();
                OnCameraBaseInfoChangedHandler();
            }

            cmbPixelFormat.Properties.Items.Clear();
            // The selection is cleared before the new formats are added, so no old index points
            // into the new list; the first format is selected only after initialisation.
            cmbPixelFormat.SelectedIndex = -1;
            cmbPixelFormat.Properties.Items.AddRange(Camera.GetSupportedPixelFormats());
            if (this._initialized)
            {
                cmbPixelFormat.SelectedIndex = this.cmbPixelFormat.Properties.Items.Count > 0 ? 0 : -1;
            }
            LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} cmbID_SelectedIndexChanged Trigger To InitCamera And GetSupportedPixelFormat Finished,{Environment.TickCount - tc}ms");
            this.UpdateCameraParams(this.CameraConfig);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
