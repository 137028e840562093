/*
 * A camera settings panel. At construction it fills its lookup lists from the current project's IO
 * setting, the zoom-lens controller plugin and the local serial ports, and it subscribes to CCD
 * setting notifications. InitData then loads one camera and its config into the controls.
 * SetCameraBase selects brand, model, id, pixel format and exposure, and calls UpdateCameraParams
 * to set the gain, gamma and delay ranges from the camera. The subscriptions gathered in
 * _eventSubcribes are removed when the window handle is destroyed.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using SysaLix.EasyVisionSystem.Dtos;
using SysaLix.EasyVisionSystem.Notification;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Project;
using SysaLix.EVSCore.ZoomLens;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.Log;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.UserControls
{
    public partial class CameraSettingView : XtraUserControl
    {
        /// <summary>
        /// Cleared at the start of InitData and set again only after every Set step has run, so it
        /// is false for the whole time the controls are being filled.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Created by InitLightControl. Each LightConfigChangedHandler event it raises calls
        /// UpdateCameraLight.
        /// </summary>
        private LightingControl _lightingControl;
        private int _lastSelectedTabIndex;
        private IZoomLens _zoomLens;

        private IContainer components;
        private XtraTabControl xtraTabControlCamera;
        private XtraTabPage xtraTabPageCCD;
        private XtraTabPage xtraTabPageTrigger;
        private XtraTabPage tbpgLight;
        private XtraScrollableControl lightingConfigContaner;
        private LayoutControl layoutControl1;
        private ComboBoxEdit cmbExposure;
        private ComboBoxEdit cmbID;
        private ComboBoxEdit cmbModel;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem ctrlItemId;
        private LayoutControlItem ctrlItemExposure;
        private TrackBarControl trackBarGain;
        private LayoutControlItem ctrlItemGain;
        private SpinEdit spnedtDelay;
        private SpinEdit spnedtGamma;
        private TrackBarControl trackBarGamma;
        private TrackBarControl trackBarDelay;
        private LayoutControlItem ctrlItemDelay;
        private LayoutControlItem ctrlItemGamma;
        private ComboBoxEdit cmbBrand;
        private LayoutControlItem layoutControlItem11;
        private SimpleButton btnLengthPerPixelDetection;
        private TextEdit txtLengthPerPixel;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem12;
        private EmptySpaceItem emptySpaceItem3;
        private SpinEdit spnedtExposure;
        private LayoutControlItem ctrlItemExposureDigital;
        private EmptySpaceItem spcItemGain;
        private LayoutControlItem ctrlItemGammaDigital;
        private LayoutControlItem ctrlItemDelayDigital;
        private SpinEdit spnedtGain;
        private LayoutControlItem ctrlItemGainDigital;
        private EmptySpaceItem spcItemGamma;
        private EmptySpaceItem spcItemDelay;
        private ComboBoxEdit cmbPixelFormat;
        private LayoutControlItem ctrlItemPixelFormat;
        private XtraTabPage tbpgPreProcessors;
        private LayoutControl layoutControlCCDTrigger;
        private LayoutControlGroup layoutControlGroup2;
        private ComboBoxEdit cmbTriggerSource;
        private LayoutControlGroup layoutControlGroupTrigger;
        private LayoutControlItem layoutControlItem13;
        private EmptySpaceItem emptySpaceItem1;
        private RadioGroup radioTriggerMode;
        private LayoutControlItem layoutControlItem19;
        private LookUpEdit lookUpInputChannel;
        private LayoutControlItem layoutControlItem20;
        private LookUpEdit lookUpOutputChannel;
        private LayoutControlItem layoutControlItem21;
        private LookUpEdit lookupMonitorFeedPort;
        private LayoutControlItem layoutControlItem10;
        private XtraTabPage tbpgZoomLens;
        private SimpleButton btnZoomLensGoHome;
        private LayoutControl layoutControlZoomLens;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlGroup layoutControlGroupZoomLens;
        private ComboBoxEdit cmbZoomLensControllerBrand;
        private LayoutControlItem layoutControlItem25;
        private ComboBoxEdit cmbZoomLensControllerPort;
        private LayoutControlItem layoutControlItem26;
        private SpinEdit spinZoomLensTimeoutMs;
        private LayoutControlItem layoutControlItem28;
        private LayoutControlItem layoutControlItem31;
        private EmptySpaceItem emptySpaceItem4;
        private EmptySpaceItem ctrlItemImageSize;
        private TextEdit txtFetchTimeoutInMs;
        private LayoutControlItem layoutControlItem36;
        private SpinEdit spinDetectLegthTimeout;
        private LayoutControlItem layoutControlItem23;
        private SpinEdit spinDetectThreadCount;
        private LayoutControlItem layoutControlItem24;
        private TrackBarControl trkbZoomLensPosition;
        private LayoutControlItem layoutControlItem27;
        private SpinEdit spnZoomLensPosition;
        private LayoutControlItem layoutControlItem37;
        private EmptySpaceItem emptySpaceItem12;
        private EmptySpaceItem emptySpaceItem8;
        private EmptySpaceItem emptySpaceItem9;
        private EmptySpaceItem emptySpaceItem10;
        private EmptySpaceItem emptySpaceItem11;
        private LookUpEdit lookUpOutputChannelBeforeFetchingImage;
        private LayoutControlItem layoutControlItem17;
        private TextEdit txtImageWidth;
        private EmptySpaceItem emptySpaceItem13;
        private LayoutControlItem ctrlItemWidth;
        private TextEdit txtImageHeight;
        private LayoutControlItem ctrlItemHeight;
        private SpinEdit spnedtSingalNeglectCount;
        private LayoutControlItem layoutControlItem22;
        private TextEdit txtId;
        private LayoutControlItem ctrlItemIp;
        private SimpleButton btnConnect;
        private LayoutControlItem ctrlItemConnect;
        private LookUpEdit lookUpOutputChannelAfterCameraReady;
        private LayoutControlItem layoutControlItem3;
        private SimpleButton btnVirtualCameraConfig;
        private LayoutControlItem lycVirtualCameraConfig;

        /// <summary>
        /// True only when the loaded config has Index 0. SetCameraBase uses it to enable brand,
        /// model, id, pixel format, monitor port, thread count and the id text box.
        /// </summary>
        public bool IsFirstConfig { get; private set; }
        /// <summary>
        /// Taken from the image process flow's Index and written into the log messages as
        /// CCD{CcdIndex}-{config index}.
        /// </summary>
        public int CcdIndex { get; private set; }
        public ICamera Camera { get; private set; }
        public ICameraConfig CameraConfig { get; private set; }
        public event EventHandler CameraBaseInfoChangedHandler;
        /// <summary>
        /// Parsed from the text box on every read rather than cached, so it reflects whatever the
        /// user has typed.
        /// </summary>
        public double LengthPerPixel => txtLengthPerPixel.Text.ParseDouble();
        /// <summary>
        /// Reads the lookup's edit value. The "无" entry added in BindIOSetting carries -1.
        /// </summary>
        public int MonitorPort => lookupMonitorFeedPort.EditValue.ParseInt();
        public int DetectThreadCount => spinDetectThreadCount.EditValue.ParseInt();
        public int SingalNeglectCount => spnedtSingalNeglectCount.EditValue.ParseInt();


        #region 初始化

        /// <summary>
        /// InitializeComponent must run first, because InitializeMyComponent binds data to the
        /// controls it creates.
        /// </summary>
        public CameraSettingView()
        {
            InitializeComponent();
            InitializeMyComponent();
        }

        /// <summary>
        /// 初始化自定义组件
        /// </summary>
        private void InitializeMyComponent()
        {
            // The subscription response is added to _eventSubcribes through ref, and
            // OnHandleDestroyed later unsubscribes it. The field initializer for that list runs
            // before the constructor body, so the list already exists here.
            EventNotificationCenter.Subcribe<CcdSettingChangedEventNotificationData>(OnCcdSettingChangedHandler, ref _eventSubcribes, true);

            InitLightControl();
            BindIOSetting();
            BindZoomLens();
            // The upper limit is twice the logical processor count; for example, 8 processors give
            // a maximum of 16 detect threads.
            spinDetectThreadCount.Properties.MaxValue = Environment.ProcessorCount * 2;
        }

        private void InitLightControl()
        {
            // Layout is suspended while the old lighting control is cleared and a new one is
            // docked in, so the container is laid out once. ResumeLayout(false) does not force an
            // immediate layout pass.
            lightingConfigContaner.SuspendLayout();
            lightingConfigContaner.Controls.Clear();
            _lightingControl = new LightingControl {Dock = DockStyle.Fill};
            // Any lighting change made in the child control is pushed back through
            // UpdateCameraLight.
            _lightingControl.LightConfigChangedHandler += (sender, args) =>
            {
                UpdateCameraLight();
            };
            lightingConfigContaner.Controls.Add(_lightingControl);
            lightingConfigContaner.ResumeLayout(false);
        }

        /// <summary>
        /// 绑定输入输出设置
        /// </summary>
        private void BindIOSetting()
        {
            // Requires ProjectManager.CurrentProject to be set before this control is constructed,
            // because the lists are built from its IO setting.
            var ioSetting = ProjectManager.CurrentProject.LoadSetting<IOControlSetting>(ProjectSettingType.IO, false);
            // Input entries come from both single ports and group ports whose EventType is Input.
            // Each entry pairs the port name with the port number cast to int.
            var inputControls = ioSetting.Ports.Where(x => x.EventType == IOPortEventType.Input)
                .Select<IOPortSetting, NameValueDto>(x => new NameValueDto(x.Name, (int)x.Port))
                .Concat(ioSetting.GroupPorts.Where(x => x.EventType == IOPortEventType.Input)
                .Select(x => new NameValueDto(x.Name, (int)x.Port)))
                .ToList();
            // The "无" entry with value -1 is put at index 0 so the user can choose no port.
            inputControls.Insert(0, new NameValueDto("无", -1));
            lookupMonitorFeedPort.Properties.DataSource = inputControls;
            // DisplayMember and ValueMember are both Value, so the dropdown shows the port number
            // and EditValue holds that same number.
            lookupMonitorFeedPort.Properties.DisplayMember = nameof(NameValueDto.Value);
            lookupMonitorFeedPort.Properties.ValueMember = nameof(NameValueDto.Value);
            lookupMonitorFeedPort.Refresh();

            // Built the same way as the input list but from Output ports, single and group. The
            // result is bound to lookUpInputChannel.
            var allOutputControls = ioSetting.Ports.Where(x => x.EventType == IOPortEventType.Output)
                .Select<IOPortSetting, NameValueDto>(x => new NameValueDto(x.Name, (int)x.Port))
                .Concat(ioSetting.GroupPorts.Where(x => x.EventType == IOPortEventType.Output)
                .Select(x => new NameValueDto(x.Name, (int)x.Port)))
                .ToList();
            allOutputControls.Insert(0, new NameValueDto("无", -1));
            lookUpInputChannel.Properties.DataSource = allOutputControls;
            lookUpInputChannel.Properties.DisplayMember = nameof(NameValueDto.Value);
            lookUpInputChannel.Properties.ValueMember = nameof(NameValueDto.Value);
            lookUpInputChannel.Refresh();

            // Only single ports with Output event type and Mode 1 are taken here; group ports are
            // left out.
            var outputControls = ioSetting.Ports.Where(x => x.EventType == IOPortEventType.Output && x.Mode == 1)
               .Select<IOPortSetting, NameValueDto>(x => new NameValueDto(x.Name, (int)x.Port))
               .ToList();
            outputControls.Insert(0, new NameValueDto("无", -1));
            // The same list instance is the data source of all three output lookups, which
            // therefore offer the same choices.
            lookUpOutputChannel.Properties.DataSource = outputControls;
            lookUpOutputChannel.Properties.DisplayMember = nameof(NameValueDto.Value);
            lookUpOutputChannel.Properties.ValueMember = nameof(NameValueDto.Value);
            lookUpOutputChannel.Refresh();
            lookUpOutputChannelBeforeFetchingImage.Properties.DataSource = outputControls;
            lookUpOutputChannelBeforeFetchingImage.Properties.DisplayMember = nameof(NameValueDto.Value);
            lookUpOutputChannelBeforeFetchingImage.Properties.ValueMember = nameof(NameValueDto.Value);
            lookUpOutputChannelBeforeFetchingImage.Refresh();
            lookUpOutputChannelAfterCameraReady.Properties.DataSource = outputControls;
            lookUpOutputChannelAfterCameraReady.Properties.DisplayMember = nameof(NameValueDto.Value);
            lookUpOutputChannelAfterCameraReady.Properties.ValueMember = nameof(NameValueDto.Value);
            lookUpOutputChannelAfterCameraReady.Refresh();
        }

        private void BindZoomLens()
        {
            cmbZoomLensControllerBrand.Properties.Items.Clear();
            // The leading empty string lets the user select no zoom-lens brand; the port list
            // below starts with an empty entry for the same reason.
            cmbZoomLensControllerBrand.Properties.Items.Add(string.Empty);
            var brands = PluginManager.Instance.GetFactory<IZoomLensControllerFactory>().SupportedBrandModels;
            cmbZoomLensControllerBrand.Properties.Items.AddRange(brands);

            var ports = SerialPort.GetPortNames();
            // Array.Sort compares the names as strings, so "COM10" is placed before "COM2".
            Array.Sort(ports);
            cmbZoomLensControllerPort.Properties.Items.Clear();
            cmbZoomLensControllerPort.Properties.Items.Add(string.Empty);
            cmbZoomLensControllerPort.Properties.Items.AddRange(ports);
        }
        #endregion 初始化

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }


        private List<EventSubscribeResponse> _eventSubcribes = new List<EventSubscribeResponse>();
        /// <summary>
        /// Every stored subscription is released when the handle goes away, so no notification
        /// reaches a disposed control. ToArray passes a separate array of the responses.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventNotificationCenter.UnSubscribe(_eventSubcribes.ToArray());
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The monitor port and thread count are assigned before SetCameraBase, which then enables
        /// or disables those same controls according to IsFirstConfig.
        /// </summary>
        public void InitData(ImageProcessFlowConfig imageProcessFlow, ICamera camera, ICameraConfig cameraConfig)
        {
            _initialized = false;
            Camera = camera;
            CameraConfig = cameraConfig;
            IsFirstConfig = cameraConfig.Index == 0;
            CcdIndex = imageProcessFlow.Index;
            lookupMonitorFeedPort.EditValue = imageProcessFlow.MonitorPort;
            spinDetectThreadCount.EditValue = imageProcessFlow.DetectThreadCount;
            SetLengthPerPixel(CameraConfig.LengthPerPixel);
            SetCameraBase();
            SetCameraTrigger();
            SetCameraLight();
            SetZoomLens();
            _initialized = true;
        }

        /// <summary>设置相机基本信息</summary>
        private void SetCameraBase()
        {
            // The start tick is taken so that the finally block can log the elapsed milliseconds.
            var current = Environment.TickCount;
            try
            {
                // The brand list is cleared and reloaded on every InitData call, so calling it
                // again does not duplicate entries.
                var brands = PluginManager.Instance.GetFactory<ICameraControllerFactory>().SupportedBrands;
                cmbBrand.Properties.Items.Clear();
                cmbBrand.Properties.Items.AddRange(brands);

                // IndexOf returns -1 for a brand that is not in the list, and the current
                // selection is then left as it was. The model, id and pixel format lookups below
                // follow the same pattern.
                var brandIndex = cmbBrand.Properties.Items.IndexOf(Camera.Model.Brand);
                if (brandIndex >= 0) cmbBrand.SelectedIndex = brandIndex;

                var modelIndex = cmbModel.Properties.Items.IndexOf(Camera.Model.ModelNumber);
                if (modelIndex >= 0) cmbModel.SelectedIndex = modelIndex;

                var idIndex = cmbID.Properties.Items.IndexOf(Camera.Id);
                if (idIndex >= 0) cmbID.SelectedIndex = idIndex;

                var pixelFormatIndex = cmbPixelFormat.Properties.Items.IndexOf(CameraConfig.CameraParamInfo.PixelFormat);
                if (pixelFormatIndex >= 0) cmbPixelFormat.SelectedIndex = pixelFormatIndex;

                txtImageWidth.EditValue = CameraConfig.CameraParamInfo.ROI.Width;
                txtImageHeight.EditValue = CameraConfig.CameraParamInfo.ROI.Height;

                // When the selected exposure is the last item in the list, the exact ExposureInUs
                // value is copied into spnedtExposure as well.
                var exposureIndex = GetExposureIndex(CameraConfig.CameraParamInfo.ExposureInUs);
                if (exposureIndex >= 0) cmbExposure.SelectedIndex = exposureIndex;
                if (cmbExposure.SelectedIndex == cmbExposure.Properties.Items.Count - 1)
                {
                    spnedtExposure.Value = (decimal)CameraConfig.CameraParamInfo.ExposureInUs;
                }

                txtId.Text = Camera.Id;
                // For a 3D camera the id text is written straight into cmbID, even if it is not
                // one of its items.
                if (Camera.Is3DCamera) cmbID.Text = txtId.Text;

                cmbBrand.Enabled = IsFirstConfig;
                cmbModel.Enabled = IsFirstConfig;
                cmbID.Enabled = IsFirstConfig;
                cmbPixelFormat.Enabled = IsFirstConfig;
                lookupMonitorFeedPort.Enabled = IsFirstConfig;
                spinDetectThreadCount.Enabled = IsFirstConfig;
                txtId.Enabled = IsFirstConfig;
                // The CameraConfig property is passed as the argument, and inside
                // UpdateCameraParams the parameter of the same name hides the property.
                UpdateCameraParams(CameraConfig);
            }
            catch (Exception ex)
            {
                // Any exception here skips the rest of the camera base setup and is only logged.
                // InitData still goes on to the trigger, light and zoom-lens steps.
                LoggerHelper.Error($"CCD{CcdIndex}-{CameraConfig.Index} SetCamera Error", ex);
            }
            finally
            {
                // Runs on both success and failure, so the elapsed time is always logged at debug
                // level.
                LoggerHelper.Debug($"CCD{CcdIndex}-{CameraConfig.Index} SetCamera Trigger Finished {Environment.TickCount - current}ms");
            }
        }

        /// <summary>更新相机参数界面项范围</summary>
        private void UpdateCameraParams(ICameraConfig CameraConfig)
        {
            // Limits are read only from a connected camera. Otherwise the ranges already on the
            // controls stay in place, and the config values below are still written.
            if (Camera.Connected)
            {
                // The limit array holds six values in pairs: [0] and [1] are the gain minimum and
                // maximum, [2] and [3] the gamma limits, and [4] and [5] the delay limits.
                var arr = Camera.GetParamLimit();
                trackBarGain.Properties.Minimum = (int)arr[0];
                trackBarGain.Properties.Maximum = (int)arr[1];
                trackBarGain.EditValue = Camera.GetGain();
                // Labels[0] and Labels[1] are expected to exist on the track bar; they are set to
                // show its minimum and maximum as text.
                trackBarGain.Properties.Labels[0].Value = trackBarGain.Properties.Minimum;
                trackBarGain.Properties.Labels[0].Label = trackBarGain.Properties.Labels[0].Value.ToString();
                trackBarGain.Properties.Labels[1].Value = trackBarGain.Properties.Maximum;
                trackBarGain.Properties.Labels[1].Label = trackBarGain.Properties.Labels[1].Value.ToString();
                spnedtGain.Properties.MinValue = (decimal)arr[0];
                spnedtGain.Properties.MaxValue = (decimal)arr[1];

                // The gamma track bar works in tenths because track bar values are integers. For
                // example, limits of 0.25 and 3.75 give Round(2.5) = 2, since Round goes to the
                // even number, and Ceiling(37.5) = 38, while the spin edit keeps the unscaled
                // limits.
                trackBarGamma.Properties.Minimum = (int)Math.Round(arr[2] * 10);
                trackBarGamma.Properties.Maximum = (int)Math.Ceiling(arr[3] * 10);
                // The camera's gamma is also multiplied by 10 so that it matches the track bar's
                // scale.
                trackBarGamma.EditValue = Camera.GetGamma() * 10;
                trackBarGamma.Properties.Labels[0].Value = trackBarGamma.Properties.Minimum;
                trackBarGamma.Properties.Labels[0].Label = trackBarGamma.Properties.Labels[0].Value.ToString();
                trackBarGamma.Properties.Labels[1].Value = trackBarGamma.Properties.Maximum;
                trackBarGamma.Properties.Labels[1].Label = trackBarGamma.Properties.Labels[1].Value.ToString();
                spnedtGamma.Properties.MinValue = (decimal)arr[2];
                spnedtGamma.Properties.MaxValue = (decimal)arr[3];

                var minDelay = (int)arr[4];
                var maxDelay = (int)arr[5];
                trackBarDelay.Properties.Minimum = minDelay;
                trackBarDelay.Properties.Maximum = maxDelay;
                trackBarDelay.Properties.Labels[0].Value = minDelay;
                trackBarDelay.Properties.Labels[0].Label = minDelay.ToString();
                trackBarDelay.Properties.Labels[1].Value = maxDelay;
                trackBarDelay.Properties.Labels[1].Label = maxDelay.ToString();
                spnedtDelay.Properties.MinValue = minDelay;
                spnedtDelay.Properties.MaxValue = maxDelay;
            }

            // Only the first gamma entry of the config is shown. The trigger delay in microseconds
            // is cut to an int for the track bar.
            spnedtGain.Value = (decimal)CameraConfig.CameraParamInfo.Gain;
            spnedtGamma.Value = (decimal)CameraConfig.CameraParamInfo.Gamma[0];
            trackBarDelay.Value = (int)CameraConfig.TriggerInfo.TriggerDelayInUs;

            // Gain and gamma editing depend on what the camera reports, and each spin edit follows
            // the enabled state of its track bar.
            trackBarGain.Enabled = Camera.IsGainEnabled();
            spnedtGain.Enabled = trackBarGain.Enabled;
            trackBarGamma.Enabled = Camera.IsGammaEnabled();
            spnedtGamma.Enabled = trackBarGamma.Enabled;
            // This overwrites the width and height that SetCameraBase set earlier. A zero ROI size
            // falls back to the camera's full size; for example, an ROI width of 0 with
            // Camera.Width 2448 shows 2448.
            txtImageWidth.EditValue = CameraConfig.CameraParamInfo.ROI.Width == 0 ? (int)Camera.Width : CameraConfig.CameraParamInfo.ROI.Width;
            txtImageHeight.EditValue = CameraConfig.CameraParamInfo.ROI.Height == 0 ? (int)Camera.Height : CameraConfig.CameraParamInfo.ROI.Height;
        }
    }
}
