/*
 * Loads the application, project, light, FTP, PLC, serial, barcode and variable settings into this
 * settings form's editors, and handles edits to the global algorithm-variable grid. InitFormData
 * copies each setting into its editor. It makes sure four default barcode variables are present,
 * wraps the variable list in the BindingList `_algorithmVariables`, and binds the grid through
 * BindVariableGrid. The grid handlers all work on that shared list: defaults cannot be deleted or
 * have their Code edited, and a Code edit gets a "$" prefix and is checked for duplicates.
 * CellValueChanging saves the Code into `_gridViewCellOldValue` so that CellValueChanged can
 * restore it when it rejects a duplicate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SysaLix.BarCodeScanner;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSLib.Settings;
using SysaLix.Log;
using SysaLix.Multilanguage;
using SysaLix.PluginCore.Plugin;
 
namespace SysaLix.EasyVisionSystem
{
    public partial class FrmGlobalSetting : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 事件处理
        /// <summary>
        /// Removes the chosen variable from `_algorithmVariables` and shows a message box for a
        /// refused delete or any exception instead of letting it escape.
        /// </summary>
        private void btnDeleteVariable_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list stops here, which also avoids using a handle of DataRowCount - 1 =
                // -1 below.
                if (this._algorithmVariables.Count == 0)
                {
                    return;
                }
 
                int rowHandler = gridGlobalVariableView.FocusedRowHandle;
                // With no focused row the handle is negative, so the last row is used instead. The
                // variable is then taken from the grid row for that handle.
                rowHandler = rowHandler < 0 ? gridGlobalVariableView.DataRowCount - 1 : rowHandler;
                AlgorithmVariable variable = gridGlobalVariableView.GetRow(rowHandler) as AlgorithmVariable;
                if (variable == null)
                {
                    return;
                }
                // Default variables, such as the four barcode entries InitFormData adds with
                // IsDefault set, are refused with an error message and stay in the list.
                if (variable.IsDefault)
                {
                    XtraMessageBox.Show("无法删除默认检测参数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
 
                // The grid's DataSource is this BindingList, so removing the item from the list
                // also removes it from the grid without calling BindVariableGrid.
                this._algorithmVariables.Remove(variable);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Stops the in-cell editor from opening on the Code column of default variables; the other
        /// columns of those rows stay editable.
        /// </summary>
        private void GridGlobalVariableView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
 
            // Only the "Code" column is guarded; any other field name returns and leaves e.Cancel
            // as it was.
            string focusedColumn = view.FocusedColumn.FieldName;
            if (!focusedColumn.Equals("Code"))
            {
                return;
            }
 
            int rowHandler = view.FocusedRowHandle;
            AlgorithmVariable variable = view.GetRow(rowHandler) as AlgorithmVariable;
            if (variable == null)
            {
                return;
            }
 
            // Setting e.Cancel to true for a default variable keeps its editor closed, so its Code
            // cannot be typed over.
            e.Cancel = variable.IsDefault;
        }
 
        /// <summary>
        /// Saves the row's current Code while the Code cell is being edited, so CellValueChanged
        /// can put it back if the new Code is a duplicate.
        /// </summary>
        private void GridGlobalVariableView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
 
            string focusedColumn = view.FocusedColumn.FieldName;
            if (!focusedColumn.Equals("Code"))
            {
                return;
            }
 
            object val = e.Value;
            // The row comes from e.RowHandle here, while CellValueChanged uses FocusedRowHandle.
            AlgorithmVariable variable = view.GetRow(e.RowHandle) as AlgorithmVariable;
            if (variable == null)
            {
                return;
            }
 
            this._gridViewCellOldValue = variable.Code;
        }
 
        /// <summary>
        /// Runs after a Code cell is committed: it adds the "$" prefix to the new Code and checks
        /// it against every other variable.
        /// </summary>
        private void GridGlobalVariableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
 
            string focusedColumn = view.FocusedColumn.FieldName;
            if (!focusedColumn.Equals("Code"))
            {
                return;
            }
 
            int rowHandler = view.FocusedRowHandle;
            AlgorithmVariable variable = view.GetRow(rowHandler) as AlgorithmVariable;
            if (variable == null)
            {
                return;
            }
 
            // A Code entered as "Width" is stored as "$Width", and "$Width" is left unchanged. The
            // duplicate check below therefore compares prefixed codes.
            if (!variable.Code.StartsWith("$"))
            {
                variable.Code = "$" + variable.Code;
            }

            for (int i = 0; i < this._algorithmVariables.Count; i++)
            {
                // Every other row is compared, ignoring case under the current culture, so
                // "$Width" and "$WIDTH" count as the same Code. The edited row itself is skipped
                // by reference.
                if (!ReferenceEquals(this._algorithmVariables[i], variable) && string.Equals(this._algorithmVariables[i].Code, variable.Code, StringComparison.CurrentCultureIgnoreCase))
                {
                    // At the first clash the saved Code is restored, or null if none was saved.
                    // The message box then shows and the loop stops, so later rows are not
                    // checked.
                    variable.Code = _gridViewCellOldValue?.ToString();
                    XtraMessageBox.Show("检测变量Code重复", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
        #endregion
        #region 私有方法


        /// <summary>
        /// Fills every editor from AppSetting.Instance and the current project and caches the
        /// setting objects in fields. `_defaultSetting` must be set before the variable list is
        /// built from its Variables, and btnRefreshBarCodeScanners_Click must run before the
        /// scanner list is searched.
        /// </summary>
        private void InitFormData()
        {
            this.cmbFontSize.EditValue = AppSetting.Instance.FontSize;
            this.colorPicEditOK.Color = AppSetting.Instance.Color4OK;
            this.colorPicEditNG.Color = AppSetting.Instance.Color4NG;
            this.colorPicEditDetectionRegion.Color = AppSetting.Instance.Color4DetectionRegion;
            this.colorPicEditMaskRegion.Color = AppSetting.Instance.Color4MaskRegion;
            this.speFinishedProjectDetectionCacheTime.EditValue = AppSetting.Instance.FinishedProjectDetectionCacheTime;
            this.spnRetryTimes.EditValue = AppSetting.Instance.RetryTimes4CameraCapturingImage;
            this.spinWorkerThread.EditValue = AppSetting.Instance.WorkerThreadCount;
            this.rdoStarupFullScreen.EditValue = AppSetting.Instance.ApplicationStarupFullScreen;
            this.rdoResetStatisticsInfoAfterStartingApplication.EditValue = AppSetting.Instance.ResetStatisticInfoAfterStartingApplication;
            this.seMinDiskFreeSpace4RawImage.EditValue = AppSetting.Instance.MinDiskFreeSpace4RawImageInGB;
            this.seMinDiskFreeSpace4NgImage.EditValue = AppSetting.Instance.MinDiskFreeSpace4NgImageInGB;
            this.colorTileItemForce.Color = AppSetting.Instance.ColorTileItemForce;
            this.colorPickTileBorder.Color = AppSetting.Instance.ColorTileItemFocuesdBorder;
            this.spinRenderImageScale.EditValue = AppSetting.Instance.CanvasRenderImageScale;
            this.rdoStarupStartListening.EditValue = AppSetting.Instance.ApplicationStarupListening;
 
            //加载语言列表
            this.cmbLanguages.Text = string.Empty;
            // Clearing first keeps the language list from growing each time the form data is
            // loaded.
            this.cmbLanguages.Properties.Items.Clear();
 
            var languages = MultilanguageManager.EntryInstance.GetSupportedLanguages();
            this.cmbLanguages.Properties.Items.AddRange(languages);
            // When CurrentLanguage is null or not in the supported list, IndexOf returns -1 and no
            // language is selected.
            this.cmbLanguages.SelectedIndex =
                this.cmbLanguages.Properties.Items.IndexOf(MultilanguageManager.EntryInstance.CurrentLanguage?.ToString());
            //加载管理员权限
            this.ckbEnablePassword.Checked = AppSetting.Instance.PasswordEnabled;
            this.spnInterval.Value = AppSetting.Instance.EnterPasswordIntervalInMinute;
            // The security panel can only be used while the password option is checked.
            this.lytctrlSecuritySetting.Enabled = this.ckbEnablePassword.Checked;
 
            //加载项目配置
            this._ioControlSetting = ProjectManager.CurrentProject.LoadSetting<IOControlSetting>(ProjectSettingType.InputOutput, false);
 
            this._defaultSetting = AppSetting.Instance.ProjectSetting;
 
            this.spnEdtPenWidth.EditValue = this._defaultSetting.PenWidth;
            this.spnEdtFontSize.EditValue = this._defaultSetting.FontSize;
            // Index 1 stands for physical units and index 0 for the other unit mode.
            this.UnitType.SelectedIndex = this._defaultSetting.DisplayWithPhysicalUnit ? 1 : 0; //照搬旧版本功能
 
            this.rdoSaveRawImage.EditValue = this._defaultSetting.SaveRawImage;
            this.cmbSaveRawFormat.EditValue = this._defaultSetting.SaveRawImageFormat;
            this.spinSaveRawResolution.Value = this._defaultSetting.SaveRawImageResolution;
 
            this.rdoSaveNgImage.EditValue = this._defaultSetting.SaveNGImage;
            this.cmbSaveNgFormat.EditValue = this._defaultSetting.SaveNgImageFormat;
            this.spinSaveNgResolution.Value = this._defaultSetting.SaveResultImageResolution;
            this.rdoSaveNgRoi.EditValue = this._defaultSetting.SaveResultImageNgAlgorithmRoi;
 
            this.rdgrpDisplayNgAlogrithmToolIds.EditValue = this._defaultSetting.DisplayResultAlgorithmIds;
            this.txtX4NgAlgorithmToolId.EditValue = this._defaultSetting.ResultAlgorithmToolIdsStringLocation.X;
            this.txtY4NgAlgorithmToolId.EditValue = this._defaultSetting.ResultAlgorithmToolIdsStringLocation.Y;
 
            // The radio group's value is DetectionMode as an int.
            this.radioDetectMode.EditValue = (int)_defaultSetting.DetectionMode;
            this.radioDetectRefreshMode.EditValue = _defaultSetting.DetectRefreshMode;
            this.spinUiRefreshInterval.EditValue = _defaultSetting.DetectRefreshInterval;
            this.chkIsOnlyNGRoi.Checked = _defaultSetting.IsOnlyRenderNgRoi;
            this.spinRenderCameraInterval.EditValue = _defaultSetting.CameraRefreshInterval;
            this.chkIsEnableRenderCamera.Checked = _defaultSetting.IsEnableCameraRefresh;
 
            this.rdoDetectFeedMode.EditValue = _defaultSetting.DetectionFeedMode;
            this.txtDetectionObjectPoolSize.Value = _defaultSetting.DetectionObjectPoolSize;
            this.chkAutoResetSequence.Checked = _defaultSetting.DetectAutoResetSequence;
            //////光源
            var lightBrands = PluginManager.Instance.GetFactory<ILightControllerFactory>().SupportedBrandModels.ToList();
            // The blank first entry lets the user choose no light controller brand. A saved Id
            // that is not in the list gives -1, which leaves no entry selected.
            lightBrands.Insert(0, "");
            this.cmbLightControllerBrand.Properties.Items.Clear();
            this.cmbLightControllerBrand.Properties.Items.AddRange(lightBrands);
            // DropDownRows is set to the item count so every brand shows at once, the blank entry
            // included.
            this.cmbLightControllerBrand.Properties.DropDownRows = lightBrands.Count;
 
            var ioBrands = PluginManager.Instance.GetFactory<IIOControllerFactory>().SupportedBrandModels.ToList();
            ioBrands.Insert(0, "");
            this.cmbIOBrand.Properties.Items.Clear();
            this.cmbIOBrand.Properties.Items.AddRange(ioBrands);
            this.cmbIOBrand.Properties.DropDownRows = ioBrands.Count;
 
            var comPorts = SerialPort.GetPortNames().ToList();
            // Port names are sorted as strings, so "COM10" comes before "COM3". A blank entry is
            // then put first, as for the brand lists.
            comPorts.Sort();
            comPorts.Insert(0, "");
            this.cmbLightControllerPort.Properties.Items.Clear();
            this.cmbLightControllerPort.Properties.Items.AddRange(comPorts);
            this.cmbLightControllerPort.Properties.DropDownRows = comPorts.Count;
 
            this._lightSetting = AppSetting.Instance.LightControlSetting;
            // The light controller brand and port are selected by matching the saved Id and
            // COMPort against the lists built above.
            this.cmbLightControllerBrand.SelectedIndex = this.cmbLightControllerBrand.Properties.Items.IndexOf(this._lightSetting.Id);
            this.spnLightControllerChannels.EditValue = this._lightSetting.Channels;
            this.cmbLightControllerPort.SelectedIndex = this.cmbLightControllerPort.Properties.Items.IndexOf(this._lightSetting.COMPort);
            // The IO brand comes from the IOModel inside the light control setting, not from a
            // separate IO setting.
            this.cmbIOBrand.SelectedIndex = this.cmbIOBrand.Properties.Items.IndexOf(this._lightSetting.IOModel.Id);
 
            /////// FTP
            this._ftpSetting = AppSetting.Instance.FTPSetting;
            this.txtHost.Text = this._ftpSetting.Host;
            this.txtPort.Text = this._ftpSetting.Port.ToString();
            this.txtUserName.Text = this._ftpSetting.Username;
            this.txtPwd.Text = this._ftpSetting.Password;
            this.txtDir.Text = this._ftpSetting.Dir;
 
            /////////// PLC
            this._plcSetting = AppSetting.Instance.PLCSetting;
            this.cmbPLCBrand.EditValue = this._plcSetting.Brand;
            this.txtPLCTimeOut.EditValue = this._plcSetting.TimeOutInMs;
 
            /////// 串口控制器
            this._comSetting = AppSetting.Instance.ComSetting;
            this.cmbComControllerPort.Properties.Items.Clear();
            // The serial controller reuses the same sorted port list, blank first entry included.
            this.cmbComControllerPort.Properties.Items.AddRange(comPorts);
            this.cmbComControllerPort.SelectedIndex = this.cmbComControllerPort.Properties.Items.IndexOf(_comSetting.COMPort);
            this.cmbComControllerBaudRate.Text = this._comSetting.BaudRate.ToString();
            // Parity is selected by its numeric value, so the combo entries must be in the enum's
            // order.
            this.cmbComControllerParity.SelectedIndex = (int)this._comSetting.Parity;
            this.cmbComControllerDataBits.Text = this._comSetting.DataBits.ToString();
            // The stop-bits index is the stored value minus one, so a stored value of 1 selects
            // the first entry.
            this.cmbComControllerStopBits.SelectedIndex = (int)this._comSetting.StopBits - 1;
            // Each end char is shown as two hex digits taken from its low byte, so '\r' followed
            // by '\n' (13, 10) is shown as "0D0A".
            if (this._comSetting.EndChars.Length > 0)
            {
                foreach (var c in this._comSetting.EndChars)
                {
                    this.txtCOMEndChars.Text += ((byte)c).ToString("X2");
                }
            }
 
            /////// 条码枪/读码器
            this._barCodeSetting = AppSetting.Instance.BarCodeSetting;
            // These radio groups are inverted: index 0 means the option is on and index 1 means it
            // is off.
            this.rgpEnable2KeyInBarCode.SelectedIndex = !this._barCodeSetting.Enable2KeyInBarCode ? 1 : 0;
            this.rgpNeed2VerifyLotBarCode.SelectedIndex = !this._barCodeSetting.NeedToVerifyLotBarCode ? 1 : 0;
            this.rgpNeed2VerifyWorkpieceBarCode.SelectedIndex = !this._barCodeSetting.NeedToVerifyWorkpieceBarCode ? 1 : 0;
            this.rgpContinueDetectionForInvalidBarCode.SelectedIndex = !this._barCodeSetting.ContinueDetectionForInvalidBarCode ? 1 : 0;
            // Filling the scanner list first lets the loop below index `_barCodeScanners` by the
            // combo item position. This assumes both hold the same scanners in the same order.
            this.btnRefreshBarCodeScanners_Click(this, EventArgs.Empty);
            for (int i = 0; i < this.cmbBarCodeScanners.Properties.Items.Count; i++)
            {
                var item = this._barCodeScanners[i];
                // A scanner matches only on both VendorId and ProductId, and the first match wins.
                // With no match the selection is left as the refresh left it.
                if (item.VendorId == this._barCodeSetting.Scanner.VenderId
                    && item.ProductId == this._barCodeSetting.Scanner.ProductId)
                {
                    this.cmbBarCodeScanners.SelectedIndex = i;
                    break;
                }
            }
 
            // Only the first rule is read. It is cast to LengthRule to get its min and max
            // lengths, and when there are no rules both text boxes are left unchanged.
            if (this._barCodeSetting.Rules.Length > 0)
            {
                this.txtBarCodeMinLength.Text = ((LengthRule)this._barCodeSetting.Rules[0]).MinLength.ToString();
                this.txtBarCodeMaxLength.Text = ((LengthRule)this._barCodeSetting.Rules[0]).MaxLength.ToString();
            }
 
            this.txtBarCodeTimeout.EditValue = this._barCodeSetting.Timeout4DetectionInMs;
 
            // A null Variables list is replaced by a new list. Otherwise the defaults below are
            // added to the same list object that `_defaultSetting.Variables` holds.
            var defSysVariable = this._defaultSetting.Variables ?? new List<AlgorithmVariable>();
            // Each default is added only when no variable has exactly that code, compared
            // case-sensitively, so loading the form again adds nothing twice.
            if (defSysVariable.All(x => x.Code != "$LotBarCode"))
            {
                defSysVariable.Add(new AlgorithmVariable
                {
                    Code = "$LotBarCode",
                    Name = "Lot条码",
                    Value = "",
                    IsDefault = true
                });
            }
            if (defSysVariable.All(x => x.Code != "$LotBarCodeValid"))
            {
                defSysVariable.Add(new AlgorithmVariable
                {
                    Code = "$LotBarCodeValid",
                    Name = "Lot条码有效性",
                    Value = true,
                    IsDefault = true
                });
            }
           
            if (defSysVariable.All(x => x.Code != "$WorkPieceBarCode"))
            {
                defSysVariable.Add(new AlgorithmVariable
                {
                    Code = "$WorkPieceBarCode",
                    Name = "工件条码",
                    Value = "",
                    IsDefault = true
                });
            }
            if (defSysVariable.All(x => x.Code != "$WorkPieceBarCodeValid"))
            {
                defSysVariable.Add(new AlgorithmVariable
                {
                    Code = "$WorkPieceBarCodeValid",
                    Name = "工件条码有效性",
                    Value = true,
                    IsDefault = true
                });
            }
 
            // The BindingList wraps defSysVariable rather than copying it. Adding, removing or
            // editing variables in the grid therefore changes that same list.
            this._algorithmVariables = new BindingList<AlgorithmVariable>(defSysVariable);
            BindVariableGrid();
            //加载管理员权限
            this.ckbEnablePassword.Checked = AppSetting.Instance.PasswordEnabled;
            this.spnInterval.Value = AppSetting.Instance.EnterPasswordIntervalInMinute;
            this.lytctrlSecuritySetting.Enabled = ckbEnablePassword.Checked;
        }
 
        /// <summary>
        /// Binds the grid to the current `_algorithmVariables` and sizes its columns to fit the
        /// content. It must be called again whenever that field is given a new list.
        /// </summary>
        private void BindVariableGrid()
        {
            this.gridGlobalVariable.DataSource = this._algorithmVariables;
            this.gridGlobalVariableView.RefreshData();
            this.gridGlobalVariableView.BestFitColumns();
        }
        #endregion
    }
}
