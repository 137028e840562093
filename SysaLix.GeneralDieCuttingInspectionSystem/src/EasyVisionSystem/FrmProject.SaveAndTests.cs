/*
 * Copies the project form's controls into the Project and its per-project setting objects,
 * validates the form, and saves everything. It also fills the PLC brand list from server
 * executables, tests a serial port, and listens to a HID barcode scanner. Shared state links the
 * steps: plcServers is filled by ScanPLCs and read when the PLC brand is copied. _barCodeScanners
 * is filled by the refresh button and indexed by the scanner combo's selection. btnScanBarCode.Tag
 * records whether a scanner listener is active. SaveFormData writes the setting objects as
 * GetDataFromUI left them.
 */
using DevExpress.XtraEditors;
using SysaLix.AppUtils;
using SysaLix.BarCodeScanner;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSLib.Settings;
using SysaLix.Plugins.LightController;
using SysaLix.ZMotion;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 工程管理窗口
    /// </summary>
    public partial class FrmProject : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 数据绑定
        /// <summary>
        /// Copies every editor into Project and the _default, _light, _ftp, _plc, _com and _barCode
        /// setting objects without validating them. Convert.ToInt32 throws FormatException on
        /// non-numeric text, so port, timeout, baud rate, data bits and barcode length fields must
        /// hold digits when this runs.
        /// </summary>
        private void GetDataFromUI()
        {
            // Project--------------------------------
            Project.Name = txtName.Text.Trim();
            // Runs right after Name is assigned, so whatever it derives from the name sees the new
            // value rather than the old one.
            Project.ChangeBaseDirByName();
            Project.Description = mmeDesc.Text.Trim();
            Project.IoPort = lookupPort.EditValue.ParseInt();

            #region 工程设置------------------------------------
            // 显示模式， 像素 或 物理单位
            _defaultSetting.DisplayWithPhysicalUnit = (UnitType.SelectedIndex == 1);
            // 画笔宽度
            _defaultSetting.PenWidth = spnEdtPenWidth.Value.ParseInt();
            // 字体大小
            _defaultSetting.FontSize = spnEdtFontSize.Value.ParseInt();

            // 保存原图
            _defaultSetting.SaveRawImage = rdoSaveRawImage.EditValue.ParseBool();
            _defaultSetting.SaveRawImageFormat = cmbSaveRawFormat.EditValue.ToString();
            _defaultSetting.SaveRawImageResolution = spinSaveRawResolution.Value.ParseInt();

            // 使用条码作为图像文件名
            _defaultSetting.UsingBarCodeAsImageFileName = rdoUsingBarCodeAsImageFileName.EditValue.ParseBool();

            // 保存OK结果图
            _defaultSetting.SaveOKImage = rdoSaveOkImage.EditValue.ParseBool();
            // 保存NG结果图
            _defaultSetting.SaveNGImage = rdoSaveNgImage.EditValue.ParseBool();
            // 保存OK图像格式
            _defaultSetting.SaveOkImageFormat = cmbSaveOkImageFormat.EditValue.ToString();
            // 保存NG图像格式
            _defaultSetting.SaveNgImageFormat = cmbSaveNgImageFormat.EditValue.ToString();
            // 保存结果图像分辨率
            _defaultSetting.SaveResultImageResolution = spinSaveNgResolution.Value.ParseInt();
            // 保存OK图像ROI
            _defaultSetting.SaveResultImageOkAlgorithmRoi = rdoSaveOkAlgorithmRoi.EditValue.ParseBool();
            // 保存NG图像ROI
            _defaultSetting.SaveResultImageNgAlgorithmRoi = rdoSaveNgAlgorithmRoi.EditValue.ParseBool();
            // 保存OK图像算法结果
            _defaultSetting.SaveResultImageOkAlgorithmResult = rdoSaveOkAlgorithmResult.EditValue.ParseBool();
            // 保存NG图像算法结果
            _defaultSetting.SaveResultImageNgAlgorithmResult = rdoSaveNgAlgorithmResult.EditValue.ParseBool();

            // 执行PLC时显示NG算法工具ID字符串
            _defaultSetting.DisplayResultAlgorithmIds = rdgrpDisplayNgAlogrithmToolIds.EditValue.ParseBool();
            // The X and Y editors are checked only for blank text in CheckFormData, so the parse
            // here is the only place their numeric content is handled.
            _defaultSetting.ResultAlgorithmToolIdsStringLocation = new Point(txtX4NgAlgorithmToolId.EditValue.ParseInt(), txtY4NgAlgorithmToolId.EditValue.ParseInt());

            // 检测模式  相机/离线
            _defaultSetting.DetectionMode = (DetectionMode)Enum.Parse(typeof(DetectionMode), radioDetectMode.EditValue.ToString());

            _defaultSetting.DetectRefreshMode = radioDetectRefreshMode.EditValue.ParseInt();
            // 检测刷新界面间隔
            _defaultSetting.DetectRefreshInterval = spinUiRefreshInterval.EditValue.ParseInt();
            // 只显示NG ROI
            _defaultSetting.IsOnlyRenderNgRoi = chkIsOnlyNGRoi.Checked;

            // 相机刷新时间间隔
            _defaultSetting.CameraRefreshInterval = spinRenderCameraInterval.EditValue.ParseInt();
            // 启用相机显示
            _defaultSetting.IsEnableCameraRefresh = chkIsEnableRenderCamera.Checked;

            _defaultSetting.DetectionFeedMode = rdoDetectFeedMode.EditValue.ParseInt();
            // 检测结果序列队列大小
            _defaultSetting.DetectionObjectPoolSize = Convert.ToInt32(txtDetectionObjectPoolSize.Value);

            // 自动获取检测料序号
            _defaultSetting.DetectAutoResetSequence = chkAutoResetSequence.Checked;

            //最大检测中队列大小
            _defaultSetting.MaxQueueSize4DetectionInProgress = (int)seMaxQueueSize4DetectionInProcess.Value;
            #endregion--------------------------------

            #region 光源控制器设置
            // Brand uses ToString without a null check, so a brand must be selected. The port uses
            // ?. and stores null when none is chosen.
            _lightSetting.Model = new PeripheralModel(cmbLightControllerBrand.EditValue.ToString());
            _lightSetting.COMPort = cmbLightControllerPort.EditValue?.ToString();
            // Must follow the Model assignment above, because the Id is read from the newly built
            // model.
            _lightSetting.Id = _lightSetting.Model.Id;
            _lightSetting.Channels = Convert.ToInt32(spnLightControllerChannels.EditValue);
            _lightSetting.IOModel = new PeripheralModel(cmbIOBrand.Text);
            #endregion

            #region FTP======================================
            _ftpSetting.Host = txtHost.Text.Trim();
            _ftpSetting.Port = Convert.ToInt32(txtPort.Text);
            _ftpSetting.Username = txtUserName.Text.Trim();
            _ftpSetting.Password = txtPwd.Text.Trim();
            _ftpSetting.Dir = txtDir.Text.Trim();
            #endregion

            // plcServers is keyed by the full product name that ScanPLCs put in the combo. For a
            // name "A - B", the stored Brand is "A" and the Model is "B". Only Brand and Model are
            // copied from the match, not ExeFilePath or Port. With no match, the raw combo text
            // becomes the Brand and Model keeps its previous value.
            string plcName = cmbPLCBrand.EditValue?.ToString();
            if (plcName != null && plcServers.TryGetValue(plcName, out PLCSetting plcServer))
            {
                _plcSetting.Brand = plcServer.Brand;
                _plcSetting.Model = plcServer.Model;
            }
            else
            {
                _plcSetting.Brand = plcName;
            }
            _plcSetting.TimeOutInMs = Convert.ToInt32(txtPLCTimeOut.EditValue);

            #region COM通讯================
            _comSetting.COMPort = cmbComControllerPort.Text;
            _comSetting.BaudRate = Convert.ToInt32(cmbComControllerBaudRate.Text);
            // The cast depends on the parity list being ordered like the Parity enum: None, Odd,
            // Even, Mark, Space.
            _comSetting.Parity = (Parity)cmbComControllerParity.SelectedIndex;
            _comSetting.DataBits = Convert.ToInt32(cmbComControllerDataBits.Text);
            // StopBits.None is 0, so the +1 maps list index 0 to One, 1 to Two and 2 to
            // OnePointFive.
            _comSetting.StopBits = (StopBits)(cmbComControllerStopBits.SelectedIndex + 1);
            // When the end-character box is empty, EndChars is not touched and keeps the value it
            // had before.
            if (txtCOMEndChars.Text.Length > 0)
            {
                // The typed text becomes a byte array, and each byte becomes one char. If the
                // conversion yields the single byte 0x0D, EndChars is "\r".
                _comSetting.EndChars = string.Join("", Util.StringToByteArray(txtCOMEndChars.Text).Select(x => (char)x).ToArray());
            }
            #endregion

            // 工程参数
            _defaultSetting.Variables = _algorithmVariables.Where(x => !string.IsNullOrWhiteSpace(x.Code)).ToList();

            #region 扫码枪设置
            // In these radio groups, index 0 means yes; any other index, including no selection,
            // means no.
            _barCodeSetting.Enable2KeyInBarCode = rgpEnable2KeyInBarCode.SelectedIndex == 0;
            _barCodeSetting.NeedToVerifyLotBarCode = rgpNeed2VerifyLotBarCode.SelectedIndex == 0;
            _barCodeSetting.NeedToVerifyWorkpieceBarCode = rgpNeed2VerifyWorkpieceBarCode.SelectedIndex == 0;
            _barCodeSetting.ContinueDetectionForInvalidBarCode = rgpContinueDetectionForInvalidBarCode.SelectedIndex == 0;
            _barCodeSetting.Timeout4DetectionInMs = Convert.ToInt32(txtBarCodeTimeout.Text);

            // The combo index is used directly on _barCodeScanners, which relies on the refresh
            // handler adding items in list order. With no selection, empty strings and zero ids
            // are stored.
            var hidDevice = cmbBarCodeScanners.SelectedIndex < 0 ? null : _barCodeScanners[cmbBarCodeScanners.SelectedIndex];
            _barCodeSetting.Scanner.Manufacturer = hidDevice?.Manufacturer ?? string.Empty;
            _barCodeSetting.Scanner.Product = hidDevice?.Product ?? string.Empty;
            _barCodeSetting.Scanner.VenderId = hidDevice?.VendorId ?? 0;
            _barCodeSetting.Scanner.ProductId = hidDevice?.ProductId ?? 0;

            // Replaces any previous rules with a single length rule built from the two length
            // boxes.
            _barCodeSetting.Rules = new IRule[]
            {
                new LengthRule
                {
                    MinLength = Convert.ToInt32(txtBarCodeMinLength.Text),
                    MaxLength = Convert.ToInt32(txtBarCodeMaxLength.Text),
                }
            };

            // Clears the remembered lot and workpiece numbers when their verification is switched
            // off.
            if (!_barCodeSetting.NeedToVerifyLotBarCode)
            {
                _defaultSetting.LastLotNo = string.Empty;
            }

            if (!_barCodeSetting.NeedToVerifyWorkpieceBarCode)
            {
                _defaultSetting.LastWorkpieceNo = string.Empty;
            }
            #endregion
        }

        /// <summary>
        /// Shows a message, focuses the offending editor and returns false at the first failed
        /// check; returns true only when every check passes.
        /// </summary>
        private bool CheckFormData()
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                XtraMessageBox.Show("请输入物料名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }

            // An Edit skips the existence check. New and SaveAs must not reuse the name of an
            // existing project.
            if (FormAction == FormActionType.New || FormAction == FormActionType.SaveAs)
            {
                if (ProjectManager.IsExist(txtName.Text))
                {
                    XtraMessageBox.Show("同样名称的物料已经存在，请修改名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtName.Focus();
                    return false;
                }
            }

            // 继电器通讯
            if (txtCOMEndChars.Text.Length > 0)
            {
                // The conversion is run only to see whether it throws; the result is discarded.
                // GetDataFromUI and the COM test repeat it for real.
                try
                {
                    Util.StringToByteArray(txtCOMEndChars.Text);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show("请填入合法的结束符，如0x0D", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Switches to the COM tab first, so the focused editor is on screen.
                    mainXtraTabControl.SelectedTabPage = tbpComSetting;
                    txtCOMEndChars.Focus();
                    return false;
                }
            }

            // 判断NG的X，Y是否为空
            if (string.IsNullOrWhiteSpace(txtX4NgAlgorithmToolId.Text))
            {
                XtraMessageBox.Show("X不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtX4NgAlgorithmToolId.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(txtY4NgAlgorithmToolId.Text))
            {
                XtraMessageBox.Show("Y不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtY4NgAlgorithmToolId.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Edit updates the existing project and every other action adds it. When that fails, false
        /// is returned and no setting is written. On success, each setting object is saved under
        /// its own type before Project.Save and the Lua variable refresh.
        /// </summary>
        private bool SaveFormData()
        {
            bool ok = FormAction == FormActionType.Edit ? ProjectManager.Update(Project) : ProjectManager.Add(Project);
            if (ok)
            {
                #region 保存工程参数
                if (!_barCodeSetting.NeedToVerifyLotBarCode)
                {
                    _defaultSetting.LastLotNo = string.Empty;
                }

                if (!_barCodeSetting.NeedToVerifyWorkpieceBarCode)
                {
                    _defaultSetting.LastWorkpieceNo = string.Empty;
                }

                Project.SaveSetting(ProjectSettingType.GenernalSetting, _defaultSetting);
                Project.SaveSetting(ProjectSettingType.LightController, _lightSetting);
                Project.SaveSetting(ProjectSettingType.FTP, _ftpSetting);
                Project.SaveSetting(ProjectSettingType.PLC, _plcSetting);
                Project.SaveSetting(ProjectSettingType.PluginCommunication, _comSetting);
                Project.SaveSetting(ProjectSettingType.BarCode, _barCodeSetting);
                Project.Save();
                ProjectManager.InitLuaVariable();
                #endregion

                #region------------另存为文件处理，复制AlgorithmToolThumbnail等文件夹
                // SaveAs copies these two folders from ProjectManager.CurrentProject into the new
                // project's folder. This relies on CurrentProject still being the project the copy
                // was made from.
                if (FormAction == FormActionType.SaveAs)
                {
                    string srcFolder = Path.Combine(FileDirectory.ProjectFolder, ProjectManager.CurrentProject.Name, "AlgorithmToolThumbnail");
                    string destFolder = Path.Combine(FileDirectory.ProjectFolder, Project.Name, "AlgorithmToolThumbnail");
                    FileUtility.CopyDirectory(srcFolder, destFolder, true, true);

                    // Blocks the calling UI thread for one second between the two folder copies.
                    Thread.Sleep(1000);
                    srcFolder = Path.Combine(FileDirectory.ProjectFolder, ProjectManager.CurrentProject.Name, "ReferenceImage");
                    destFolder = Path.Combine(FileDirectory.ProjectFolder, Project.Name, "ReferenceImage");
                    FileUtility.CopyDirectory(srcFolder, destFolder, true, true);
                }
                #endregion
            }
            return ok;
        }

        /// <summary>
        /// 扫描检测到的PLC服务端程序
        /// </summary>
        private void ScanPLCs()
        {
            // Searches the PLCs folder under the application base directory, including every
            // subfolder.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PLCs");

            // 有些局部项目通讯部分放到子级目录，此处遍历所有目录下的通讯程序
            if (Directory.Exists(folder))
            {
                foreach (string exeFile in Directory.GetFiles(folder, "*.exe", System.IO.SearchOption.AllDirectories))
                {
                    FileVersionInfo verInfo = FileVersionInfo.GetVersionInfo(exeFile);

                    //如 ProductName = Yamachi - BHF09_V1.en，通讯参数格式 Port:1024
                    cmbPLCBrand.Properties.Items.Add(verInfo.ProductName); // 品牌
                    // Assumes ProductName contains a '-'. Part 0 is the brand and part 1 the
                    // model, both trimmed. Fewer than two parts makes index 1 throw
                    // IndexOutOfRangeException.
                    string[] nameInFo = verInfo.ProductName.Split('-').Select(it => it.Trim()).ToArray();
                    // The version Comments are read as "key:value". For "Port:1024", comments[1]
                    // is "1024" and is parsed as a UInt16 port.
                    string[] comments = verInfo.Comments.Split(':').Select(it => it.Trim()).ToArray();

                    PLCSetting ps = new PLCSetting();
                    // Skips past the last "PLCs" and the following separator, so
                    // "...\PLCs\Sub\Plc.exe" stores the relative path "Sub\Plc.exe".
                    int fileBaseIndex = exeFile.LastIndexOf("PLCs") + "PLCs".Length + 1;
                    ps.Brand = nameInFo[0];
                    ps.Model = nameInFo[1];
                    ps.ExeFilePath = exeFile.Substring(fileBaseIndex);
                    ps.Port = Convert.ToUInt16(comments[1]); // 端口号
                    // ProductName must be unique: Dictionary.Add throws on a second executable
                    // with the same product name, after its name has already been added to the
                    // combo.
                    plcServers.Add(verInfo.ProductName, ps);
                }
            }

            // Rebuilds the key as "Brand - Model" to reselect the saved PLC. IndexOf returns -1
            // when it is absent, which leaves the combo with no selection.
            cmbPLCBrand.SelectedIndex = cmbPLCBrand.Properties.Items.IndexOf($"{_plcSetting.Brand} - {_plcSetting.Model}");
        }
        #endregion

        #region COM端口测试
        /// <summary>
        /// Checks the port, baud rate, data bits and end characters in turn. It then opens the port
        /// with the form's settings, sends the test text with the end characters appended if any
        /// was typed, and closes the port. This is independent of the saved _comSetting.
        /// </summary>
        private void btnComTest_Click(object sender, EventArgs e)
        {
            if (cmbComControllerPort.Text.Length == 0)
            {
                XtraMessageBox.Show("请选择COM端口", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbComControllerPort.Focus();
                return;
            }

            if (cmbComControllerBaudRate.Text.Length == 0)
            {
                XtraMessageBox.Show("请填写波特率", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbComControllerBaudRate.Focus();
                return;
            }

            try
            {
                // Parsed only to see whether it throws; the value is converted again below.
                Convert.ToInt32(cmbComControllerBaudRate.Text);
            }
            catch (Exception)
            {
                XtraMessageBox.Show("请填入合法的波特率", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbComControllerBaudRate.Focus();
                return;
            }

            if (cmbComControllerDataBits.Text.Length == 0)
            {
                XtraMessageBox.Show("请填写数据位", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbComControllerDataBits.Focus();
                return;
            }

            try
            {
                Convert.ToInt32(cmbComControllerDataBits.Text);
            }
            catch (Exception)
            {
                XtraMessageBox.Show("请填入合法的数据位", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbComControllerDataBits.Focus();
                return;
            }

            if (txtCOMEndChars.Text.Length > 0)
            {
                try
                {
                    Util.StringToByteArray(txtCOMEndChars.Text);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show("请填入合法的结束符，如0x0D", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCOMEndChars.Focus();
                    return;
                }
            }

            string comPort = cmbComControllerPort.Text;
            int baudRate = Convert.ToInt32(cmbComControllerBaudRate.Text);
            Parity parity = (Parity)cmbComControllerParity.SelectedIndex;
            int dataBits = Convert.ToInt32(cmbComControllerDataBits.Text);
            StopBits stopBits = (StopBits)(cmbComControllerStopBits.SelectedIndex + 1);

            COMCommication com = new COMCommication();
            // On an open failure, the error text from the communication object is shown and the
            // method returns before the close call.
            if (!com.OpenComPort(comPort, baudRate, parity, dataBits, stopBits))
            {
                XtraMessageBox.Show($"COM打开失败：{com.LastError}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (txtComData.Text.Length > 0)
            {
                string data = txtComData.Text;
                if (txtCOMEndChars.Text.Length > 0)
                {
                    // Same byte-to-char conversion as when the settings are saved, so the test
                    // frame ends exactly as configured.
                    data += string.Join("", Util.StringToByteArray(txtCOMEndChars.Text).Select(x => (char)x).ToArray());
                }

                com.Send(data);
                XtraMessageBox.Show("测试数据发送成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show("连接成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            com.CloseComPort();
        }
        #endregion

        #region 扫码枪
        /// <summary>
        /// Replaces the device list and rebuilds the combo in the same order, keeping each combo
        /// index equal to its index in _barCodeScanners. When any device is found, the first one is
        /// selected.
        /// </summary>
        private void btnRefreshBarCodeScanners_Click(object sender, EventArgs e)
        {
            _barCodeScanners = HidDevice.GetKeyboardDeviceList();
            cmbBarCodeScanners.Text = string.Empty;
            cmbBarCodeScanners.Properties.Items.Clear();
            cmbBarCodeScanners.Properties.Items.AddRange(_barCodeScanners.Select(x => $"{x.Name}, {x.Manufacturer}").ToArray());
            if (cmbBarCodeScanners.Properties.Items.Count > 0)
            {
                cmbBarCodeScanners.SelectedIndex = 0;
            }
        }
        private void btnScanBarCode_Click(object sender, EventArgs e)
        {
            // Convert.ToBoolean returns false for a null Tag, so the first click always starts
            // listening.
            if (!Convert.ToBoolean(btnScanBarCode.Tag))
            {
                if (cmbBarCodeScanners.SelectedIndex == -1)
                {
                    XtraMessageBox.Show("请选择扫码枪", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                StartMonitorBarCodeScanner();
            }
            else
            {
                StopMonitorBarCodeScanner();
            }
        }

        private void StartMonitorBarCodeScanner()
        {
            rgpBarCodeValidOrNot.Focus();
            // The listener is bound to the form's window handle and the selected device, and the
            // current selection is read again here.
            _barCodeScanner = new SysaLix.BarCodeScanner.BarCodeScanner(Handle, _barCodeScanners[cmbBarCodeScanners.SelectedIndex], false);
            _barCodeScanner.ScanEvent += DisplayBarCode;
            btnScanBarCode.Tag = true;
            btnScanBarCode.Text = "停止监听";
        }

        /// <summary>
        /// The scanner block runs only when a listener exists, so this can also run from FormClosed
        /// when none was started. It unsubscribes before disposing and resets the button text and
        /// Tag.
        /// </summary>
        private void StopMonitorBarCodeScanner()
        {
            if (_barCodeScanner != null)
            {
                _barCodeScanner.ScanEvent -= DisplayBarCode;
                _barCodeScanner.Dispose();
                _barCodeScanner = null;
            }
            txtBarCode.Text = string.Empty;
            btnScanBarCode.Tag = false;
            btnScanBarCode.Text = "开始监听";
        }

        private void DisplayBarCode(object sender, string barcode)
        {
            // BeginInvoke runs the update on the form's thread without waiting. The length limits
            // are read from the text boxes at scan time, so edits apply to the next scan;
            // non-numeric limits throw inside the delegate.
            BeginInvoke(new Action(() =>
            {
                txtBarCode.Text = barcode;
                int minLength = Convert.ToInt32(txtBarCodeMinLength.Text);
                int maxLength = Convert.ToInt32(txtBarCodeMaxLength.Text);
                bool ok = new LengthRule { MinLength = minLength, MaxLength = maxLength }.Validate(barcode);
                // Index 0 marks the code valid and 1 invalid, the same yes/no order the radio
                // groups use elsewhere.
                rgpBarCodeValidOrNot.SelectedIndex = ok ? 0 : 1;
            }));
        }
        #endregion

        private void mainXtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // No AcceptButton on the scanner tab, so an Enter key pressed there does not click OK.
            // Other tabs restore OK as the accept button.
            AcceptButton = e.Page == tbpBarCodeScanner ? null : btnOK;
        }

        private void FrmProject_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops any scanner listener when the form closes.
            StopMonitorBarCodeScanner();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only when called from Dispose, not from a
            // finalizer, then lets the base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
