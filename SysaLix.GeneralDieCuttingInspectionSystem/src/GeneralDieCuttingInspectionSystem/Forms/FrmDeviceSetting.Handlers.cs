using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SysaLix.EVSCore.Light;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Plugins.LightController;
using SysaLix.ZMotion;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    /// <summary>
    /// The device setting (SettingManager.DeviceSetting) shown in the controls on load and taken
    /// back from them by OK, which saves it with the app setting.
    /// </summary>
    public partial class FrmDeviceSetting : XtraForm
    {
        /// <summary>
        /// The laser pointer of the galvanometer tab, opened by its first 开 button.
        /// </summary>
        private readonly Galvanometer _galvanometer = new Galvanometer();
        private bool _galvanometerOpened;
        /// <summary>
        /// Set by 标定: the points in the controls, not the saved ones, steer the laser.
        /// </summary>
        private bool _calibrated;

        public FrmDeviceSetting()
        {
            InitializeComponent();
        }

        private void FrmDeviceSetting_Load(object sender, EventArgs e)
        {
            var setting = SettingManager.DeviceSetting;
            // 设备参数
            seCameraViewHeight.EditValue = setting.CameraViewHeight;
            seCameraImageHeight.EditValue = setting.CameraImageHeight;
            seCameraImageWidth.EditValue = setting.CameraImageWidth;
            seDistance4MarkPoint.EditValue = setting.Distance4MarkPoint;
            seDistance4HasMaterial.EditValue = setting.Distance4HasMaterial;
            sePushDownVoltage.EditValue = setting.PushDownVoltage;
            sePullUpVoltage.EditValue = setting.PullUpVoltage;
            chkResetStatisticsInfo.Checked = setting.ResetStatisticInfoAfterStartingDetection;
            txtMotionCardIp.Text = setting.MotionCardIp;
            ckbEnableMonitoringYieldRate.Checked = setting.EnableMonitoringYieldRate;
            seYieldRateLowerLimit.EditValue = setting.YieldRateLowerLimit;
            seYieldRateLowerLimit.Enabled = setting.EnableMonitoringYieldRate;

            // 数据目录: CSV results and logs go where FileDirectory and NLog.config put them.
            beImageDir.Text = AppSetting.Instance.BaseDir4Image2Save;
            beOutputDir.Text = FileDirectory.SavedDetectResultFolder;
            beLogDir.Text = FileDirectory.LogFolder;
            beOutputDir.Enabled = false;
            beLogDir.Enabled = false;
            beMesDir.Text = setting.MESDataFolder;
            hlImageDir.Text = FileDirectory.SavedImageFolder;
            hlMesDir.Text = setting.MESDataRealFolder;

            // 剥料区域
            seScreenResolutionX.EditValue = Screen.PrimaryScreen.Bounds.Width;
            seScreenWidthMm.EditValue = setting.ScreenWidthMm;
            tbWorkpieceShowWidthMm.EditValue = setting.RulerWidthMm;
            tbRulerCanvasYMm.EditValue = setting.RulerCanvasPosYMm;
            seRulerOriginXAxis.EditValue = setting.RulerTopRightXAxis;
            seRulerOriginYAxis.EditValue = setting.RulerTopRightYAxis;
            spAvoidX.EditValue = setting.XAxisAvoidancePosition;
            spAvoidY.EditValue = setting.YAxisAvoidancePosition;
            spXYSpeed.EditValue = setting.XYAxisSpeed;
            spZSpeed.EditValue = setting.ZAxisSpeed;
            spStartZ.EditValue = setting.ZAxisStartPositoin;
            spEndZ.EditValue = setting.ZAxisEndPosition;
            // Items in NgDisposalType order: 人工, 墨盒, 剥料.
            rgNgDisposalType.SelectedIndex = (int)setting.NgDisposalType;
            spLaserY.EditValue = setting.LaserY;

            // 员工码参数, with the choices of the project form's COM settings.
            ckUserCodeEnable.Checked = setting.EnableUserCode;
            var portNames = SerialPort.GetPortNames().OrderBy(x => x).ToList();
            portNames.Insert(0, "");
            cbeUserCodePort.Properties.Items.AddRange(portNames);
            cbeUserCodeBaudRate.Properties.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            // Parity None, Odd, Even, Mark, Space and StopBits One, Two, OnePointFive in enum order.
            cbeUserCodeParity.Properties.Items.AddRange(new object[] { "无", "奇校验", "偶校验", "Mark校验", "空格校验" });
            cbeUserCodeDataBit.Properties.Items.AddRange(new object[] { "5", "6", "7", "8" });
            cbeUserCodeStopBit.Properties.Items.AddRange(new object[] { "1", "2", "1.5" });
            var com = setting.ComSetting4UserCode;
            cbeUserCodePort.Text = com.COMPort ?? string.Empty;
            cbeUserCodeBaudRate.Text = com.BaudRate.ToString();
            cbeUserCodeParity.SelectedIndex = (int)com.Parity;
            cbeUserCodeDataBit.Text = com.DataBits.ToString();
            cbeUserCodeStopBit.SelectedIndex = (int)com.StopBits - 1;
            cbeUserCodeKeywords.Text = setting.UserCodeKeyswords;

            // 数据中心
            txtDeviceName.Text = setting.DataCenterUploadSetting.DeviceName;
            chkUploadDataToDataCenter.Checked = setting.DataCenterUploadSetting.EnableUpload;
            txtDataCenterServer.Text = setting.DataCenterUploadSetting.Server;

            // 激光振镜: Origins are [material, voltage], CalibrationPoints [material 1, voltage 1,
            // material 2, voltage 2].
            var galvanometer = setting.GalvanometerSetting;
            SetPoint(spnCoordOriginSrcX, spnCoordOriginSrcY, galvanometer.Origins[0]);
            SetPoint(spnCoordOriginDstX, spnCoordOriginDstY, galvanometer.Origins[1]);
            SetPoint(spnCoordPoint1SrcX, spnCoordPoint1SrcY, galvanometer.CalibrationPoints[0]);
            SetPoint(spnCoordPoint1DstX, spnCoordPoint1DstY, galvanometer.CalibrationPoints[1]);
            SetPoint(spnCoordPoint2SrcX, spnCoordPoint2SrcY, galvanometer.CalibrationPoints[2]);
            SetPoint(spnCoordPoint2DstX, spnCoordPoint2DstY, galvanometer.CalibrationPoints[3]);
        }

        private static void SetPoint(SpinEdit x, SpinEdit y, PointF point)
        {
            x.EditValue = point.X;
            y.EditValue = point.Y;
        }

        private static PointF GetPoint(SpinEdit x, SpinEdit y) => new PointF((float)x.Value, (float)y.Value);

        private PointF[] GetOrigins() => new[] { GetPoint(spnCoordOriginSrcX, spnCoordOriginSrcY), GetPoint(spnCoordOriginDstX, spnCoordOriginDstY) };

        private PointF[] GetCalibrationPoints() => new[]
        {
            GetPoint(spnCoordPoint1SrcX, spnCoordPoint1SrcY), GetPoint(spnCoordPoint1DstX, spnCoordPoint1DstY),
            GetPoint(spnCoordPoint2SrcX, spnCoordPoint2SrcY), GetPoint(spnCoordPoint2DstX, spnCoordPoint2DstY),
        };

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtMotionCardIp.Text))
            {
                XtraMessageBox.Show("请输入IP地址", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMotionCardIp.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            var setting = SettingManager.DeviceSetting;
            setting.Distance4MarkPoint = (float)seDistance4MarkPoint.Value;
            setting.Distance4HasMaterial = (int)seDistance4HasMaterial.Value;
            setting.PushDownVoltage = (float)sePushDownVoltage.Value;
            setting.PullUpVoltage = (float)sePullUpVoltage.Value;
            setting.ResetStatisticInfoAfterStartingDetection = chkResetStatisticsInfo.Checked;
            setting.MotionCardIp = txtMotionCardIp.Text.Trim();
            setting.EnableMonitoringYieldRate = ckbEnableMonitoringYieldRate.Checked;
            setting.YieldRateLowerLimit = (float)seYieldRateLowerLimit.Value;

            AppSetting.Instance.BaseDir4Image2Save = beImageDir.Text.Trim();
            setting.MESDataFolder = beMesDir.Text.Trim();

            setting.ScreenWidthMm = (float)seScreenWidthMm.Value;
            setting.RulerWidthMm = (float)tbWorkpieceShowWidthMm.Value;
            setting.RulerCanvasPosYMm = (float)tbRulerCanvasYMm.Value;
            setting.RulerTopRightXAxis = (float)seRulerOriginXAxis.Value;
            setting.RulerTopRightYAxis = (float)seRulerOriginYAxis.Value;
            setting.XAxisAvoidancePosition = (float)spAvoidX.Value;
            setting.YAxisAvoidancePosition = (float)spAvoidY.Value;
            setting.XYAxisSpeed = (float)spXYSpeed.Value;
            setting.ZAxisSpeed = (float)spZSpeed.Value;
            setting.ZAxisStartPositoin = (float)spStartZ.Value;
            setting.ZAxisEndPosition = (float)spEndZ.Value;
            setting.NgDisposalType = (NgDisposalType)rgNgDisposalType.SelectedIndex;
            setting.LaserY = (float)spLaserY.Value;

            setting.EnableUserCode = ckUserCodeEnable.Checked;
            setting.ComSetting4UserCode.COMPort = cbeUserCodePort.Text;
            setting.ComSetting4UserCode.BaudRate = Convert.ToInt32(cbeUserCodeBaudRate.Text);
            setting.ComSetting4UserCode.Parity = (Parity)cbeUserCodeParity.SelectedIndex;
            setting.ComSetting4UserCode.DataBits = Convert.ToInt32(cbeUserCodeDataBit.Text);
            setting.ComSetting4UserCode.StopBits = (StopBits)(cbeUserCodeStopBit.SelectedIndex + 1);
            setting.UserCodeKeyswords = cbeUserCodeKeywords.Text;

            setting.DataCenterUploadSetting.DeviceName = txtDeviceName.Text.Trim();
            setting.DataCenterUploadSetting.EnableUpload = chkUploadDataToDataCenter.Checked;
            setting.DataCenterUploadSetting.Server = txtDataCenterServer.Text.Trim();

            setting.GalvanometerSetting.Origins = GetOrigins();
            setting.GalvanometerSetting.CalibrationPoints = GetCalibrationPoints();

            SettingManager.SaveDeviceSetting();
        }

        /// <summary>
        /// Mono closes a modal form as soon as 确定 sets its DialogResult, before btnOk_Click can
        /// refuse; the same check keeps the form open, and btnOk_Click then says why.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && string.IsNullOrWhiteSpace(txtMotionCardIp.Text))
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Opens the card at the address typed and closes it again.
        /// </summary>
        private void btnTestMotionCard_Click(object sender, EventArgs e)
        {
            string ip = txtMotionCardIp.Text.Trim();
            if (ZMCAux.ZAux_OpenEth(ip, out IntPtr handle) != 0)
            {
                XtraMessageBox.Show($"运动控制卡连接失败：{ip}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ZMCAux.ZAux_Close(handle);
            XtraMessageBox.Show($"运动控制卡连接成功：{ip}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ckbEnableMonitoringYieldRate_CheckedChanged(object sender, EventArgs e)
        {
            seYieldRateLowerLimit.Enabled = ckbEnableMonitoringYieldRate.Checked;
        }

        /// <summary>
        /// Each row's trigger delay to its channel (1–4) of the light controller of the app setting.
        /// </summary>
        private void btnSetLightParams_Click(object sender, EventArgs e)
        {
            var lightController = PluginCore.Plugin.PluginManager.Instance.GetFactory<ILightControllerFactory>()
                .GetController(AppSetting.Instance.LightControlSetting.Id) as IStroboscopicLightController;
            lightController?.Config(AppSetting.Instance.LightControlSetting);
            if (lightController == null || !lightController.Init())
            {
                XtraMessageBox.Show("光源控制器连接失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var rows = new[]
            {
                (spnedtChannel1, spnedtTriggerDelay1), (spnedtChannel11, spnedtTriggerDelay2),
                (spnedtChannel12, spnedtTriggerDelay3), (spnedtChannel13, spnedtTriggerDelay4),
            };
            bool ok = rows.All(x => lightController.SetTriggerDelay((int)x.Item1.Value - 1, (int)x.Item2.Value));
            lightController.Uninit();
            if (ok)
            {
                XtraMessageBox.Show("光源参数设置成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show("光源参数设置失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the uploader's heartbeat to the data-center address typed in; the server must
        /// answer it with success.
        /// </summary>
        private void btnTestDataCenter_Click(object sender, EventArgs e)
        {
            string server = txtDataCenterServer.Text.Trim();
            try
            {
                DataCenterUploader.Instance.HeartBeat(server);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show($"数据中心连接失败：{ex.GetBaseException().Message}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            XtraMessageBox.Show($"数据中心连接成功：{server}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Opens the user-code port with the settings chosen and closes it again.
        /// </summary>
        private void btnUserCodeTest_Click(object sender, EventArgs e)
        {
            var com = new COMCommication();
            if (!com.OpenComPort(cbeUserCodePort.Text, Convert.ToInt32(cbeUserCodeBaudRate.Text), (Parity)cbeUserCodeParity.SelectedIndex,
                    Convert.ToInt32(cbeUserCodeDataBit.Text), (StopBits)(cbeUserCodeStopBit.SelectedIndex + 1)))
            {
                XtraMessageBox.Show($"串口打开失败：{com.LastError}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            com.CloseComPort();
            XtraMessageBox.Show("串口连接成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region 激光振镜
        /// <summary>
        /// Opens the galvanometer's port (GalvanometerSetting.ComSetting) once.
        /// </summary>
        private bool OpenGalvanometer()
        {
            if (!_galvanometerOpened)
            {
                _galvanometerOpened = _galvanometer.Init(SettingManager.DeviceSetting.GalvanometerSetting);
                if (!_galvanometerOpened)
                {
                    XtraMessageBox.Show("振镜串口打开失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Init takes the saved calibration; one made here since stays in force.
                if (_calibrated)
                {
                    btnSetGalvanoCalibrationPoints_Click(this, EventArgs.Empty);
                }
            }
            return true;
        }

        /// <summary>
        /// The test voltages straight to the laser; a change of either voltage moves the point
        /// once the laser is open.
        /// </summary>
        private void btnGalvnoTestOpen_Click(object sender, EventArgs e)
        {
            if (sender is SpinEdit && !_galvanometerOpened)
            {
                return;
            }
            if (OpenGalvanometer())
            {
                _galvanometer.DirectMark(GetPoint(spnVoltageTestX, spnVoltageTestY));
            }
        }

        private void btnGalvnoTestClose_Click(object sender, EventArgs e)
        {
            _galvanometer.HideMark();
        }

        /// <summary>
        /// 开 of a calibration row (Tag 0 origin, 1 and 2 the points) shows the row's voltage; of
        /// the test row (Tag 3) the test point's material position through the calibration.
        /// </summary>
        private void btnCoordOriginOpen_Click(object sender, EventArgs e)
        {
            if (!OpenGalvanometer())
            {
                return;
            }
            switch (Convert.ToInt32(((Control)sender).Tag))
            {
                case 0:
                    _galvanometer.DirectMark(GetPoint(spnCoordOriginDstX, spnCoordOriginDstY));
                    break;
                case 1:
                    _galvanometer.DirectMark(GetPoint(spnCoordPoint1DstX, spnCoordPoint1DstY));
                    break;
                case 2:
                    _galvanometer.DirectMark(GetPoint(spnCoordPoint2DstX, spnCoordPoint2DstY));
                    break;
                default:
                    if (!TransformTestPoint(out PointF dst))
                    {
                        XtraMessageBox.Show("标定点无效，请重新标定", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _galvanometer.DirectMark(dst);
                    break;
            }
        }

        /// <summary>
        /// The origins and points of the table become the laser's calibration; OK saves them.
        /// </summary>
        private void btnSetGalvanoCalibrationPoints_Click(object sender, EventArgs e)
        {
            LinearCoordinateTransformer.Instance.SetOrigins(GetOrigins());
            LinearCoordinateTransformer.Instance.SetCalibrationPoints(GetCalibrationPoints());
            _calibrated = true;
            TransformTestPoint(out _);
        }

        private void spnCoordPointTestSrcX_EditValueChanged(object sender, EventArgs e) => TransformTestPoint(out _);

        /// <summary>
        /// The test point's voltage through the calibration; false, and none shown, while the
        /// calibration points do not span a plane.
        /// </summary>
        private bool TransformTestPoint(out PointF dst)
        {
            dst = LinearCoordinateTransformer.Instance.TransformSrc2Dst(GetPoint(spnCoordPointTestSrcX, spnCoordPointTestSrcY));
            if (float.IsNaN(dst.X) || float.IsNaN(dst.Y) || float.IsInfinity(dst.X) || float.IsInfinity(dst.Y))
            {
                return false;
            }
            SetPoint(spnCoordPointTestDstX, spnCoordPointTestDstY, dst);
            return true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_galvanometerOpened)
            {
                _galvanometer.HideMark();
                _galvanometer.Uninit();
            }
            base.OnFormClosed(e);
        }
        #endregion

        private void btnAxis_Click(object sender, EventArgs e)
        {
            using (FrmAxisMove frm = new FrmAxisMove())
            {
                frm.Owner = this;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The ruler is drawn on the screen, so it is at most as wide as the screen.
        /// </summary>
        private void tbWorkpieceShowWidthMm_EditValueChanged(object sender, EventArgs e)
        {
            if (tbWorkpieceShowWidthMm.Value > seScreenWidthMm.Value)
            {
                tbWorkpieceShowWidthMm.EditValue = seScreenWidthMm.Value;
            }
        }

        #region 数据目录
        /// <summary>
        /// The folder picker of the folder boxes.
        /// </summary>
        private void beImageDir_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var buttonEdit = (ButtonEdit)sender;
            folderBrowserDialog.SelectedPath = buttonEdit.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                buttonEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void beMesDir_ButtonClick(object sender, ButtonPressedEventArgs e) => beImageDir_ButtonClick(sender, e);

        /// <summary>
        /// The link shows where images go: the folder typed, or Data/Images without one.
        /// </summary>
        private void beImageDir_EditValueChanged(object sender, EventArgs e)
        {
            hlImageDir.Text = string.IsNullOrWhiteSpace(beImageDir.Text) ? Path.Combine(FileDirectory.DataFolder, "Images") : beImageDir.Text.Trim();
        }

        private void beOutputDir_EditValueChanged(object sender, EventArgs e) => hlOutputDir.Text = beOutputDir.Text;

        private void beLogDir_EditValueChanged(object sender, EventArgs e) => hlLogDir.Text = beLogDir.Text;

        /// <summary>
        /// MES files go into the MES subfolder (DeviceSetting.MESDataRealFolder).
        /// </summary>
        private void beMesDir_EditValueChanged(object sender, EventArgs e) => hlMesDir.Text = Path.Combine(beMesDir.Text.Trim(), "MES");

        private void beImageDir_Leave(object sender, EventArgs e) => beImageDir.Text = beImageDir.Text.Trim();

        private void beOutputDir_Leave(object sender, EventArgs e) => beOutputDir.Text = beOutputDir.Text.Trim();

        private void beLogDir_Leave(object sender, EventArgs e) => beLogDir.Text = beLogDir.Text.Trim();

        /// <summary>
        /// A folder link opens only a folder that is there.
        /// </summary>
        private void hlImageDir_TextChanged(object sender, EventArgs e)
        {
            var link = (HyperlinkLabelControl)sender;
            link.Enabled = Directory.Exists(link.Text);
        }

        /// <summary>
        /// Opens the folder with the shell's default handler.
        /// </summary>
        private void hlImageDir_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            if (Directory.Exists(e.Link))
            {
                Process.Start(e.Link);
            }
        }

        private void hlMesDir_HyperlinkClick(object sender, HyperlinkClickEventArgs e) => hlImageDir_HyperlinkClick(sender, e);
        #endregion
    }
}
