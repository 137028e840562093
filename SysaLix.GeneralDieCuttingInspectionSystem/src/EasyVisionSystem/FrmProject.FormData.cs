/*
 * Loads a project's stored settings into the project form and manages the grid of detection
 * variables, plus a folder check for OCR dictionaries. InitFormData chooses the project from
 * FormAction: a new one, the current one, or a clone of the current one. It then loads each
 * setting group and copies its values into the editors, filling drop-downs from plugin factories
 * and the serial ports present. Finally it adds any missing built-in bar code variables and wraps
 * the list in _algorithmVariables, which BindVariableGrid binds to the grid. The grid handlers
 * share _gridViewCellOldValue: CellValueChanging records a Code before an edit, and
 * CellValueChanged puts it back when the new Code clashes with another row.
 */
using DevExpress.XtraEditors;
using SysaLix.BarCodeScanner;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSLib.Settings;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    public partial class FrmProject : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// OCR字典文件路径按钮单击事件
        /// </summary>
        private void btnBrowserOcr_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is created per click and disposed by the using block when the handler
                // leaves.
                using (FolderBrowserDialog folderBrowser = new FolderBrowserDialog())
                {
                    folderBrowser.ShowNewFolderButton = false;
                    folderBrowser.Description = "选择OCR字典文件的路径";
                    // Browsing starts at the application base directory, where dictionary folders
                    // are expected to sit.
                    folderBrowser.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;
                    #region # 选择路径
                    if (folderBrowser.ShowDialog() == DialogResult.OK)
                    {
                        string folderPath = folderBrowser.SelectedPath;
                        // Only files directly in the chosen folder are matched; subfolders are not
                        // searched, so a folder holding dictionaries only in subfolders counts as
                        // empty.
                        string[] files = Directory.GetFiles(folderPath, "*.traineddata");
                        // An empty match set is reported as an error and the handler stops;
                        // cancelling the dialog skips the check entirely.
                        if (files.Length == 0)
                        {
                            XtraMessageBox.Show("当前选择的目录下没有字典文件(.traineddata)", "出错", MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            return;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any failure, for example an unreadable folder, is shown in a message box instead
                // of propagating out of the event handler.
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 变量属性

        /// <summary>
        /// 新增变量单击事件
        /// </summary>
        private void btnAddVariable_Click(object sender, EventArgs e)
        {
            try
            {
                // Because _algorithmVariables is the BindingList bound to the grid, the new row
                // shows up without rebinding.
                _algorithmVariables.Add(new AlgorithmVariable());
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 删除变量单击事件
        /// </summary>
        private void btnDeleteVariable_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list has nothing to delete, and indexing it below would throw.
                if (_algorithmVariables.Count == 0)
                {
                    return;
                }

                // The focused row handle is used directly as the list index; with no focused row
                // (a negative handle) the last row is taken, e.g. 6 rows and no focus gives index
                // 5.
                int rowHandle = gridGlobalVariableView.FocusedRowHandle;
                rowHandle = rowHandle < 0 ? gridGlobalVariableView.DataRowCount - 1 : rowHandle;
                AlgorithmVariable algorithmVariable = _algorithmVariables[rowHandle];
                // Built-in variables, such as the bar code ones added by InitFormData, are flagged
                // IsDefault and cannot be removed.
                if (algorithmVariable.IsDefault)
                {
                    XtraMessageBox.Show("无法删除默认检测参数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Removing from the BindingList updates the bound grid immediately.
                _algorithmVariables.Remove(algorithmVariable);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// 参数变量GridView显示编辑器事件
        /// </summary>
        private void GridGlobalVariableView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The handler only acts when raised by a GridView; other senders are ignored.
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }

            string fieldName = view.FocusedColumn.FieldName;
            // Only the Code column is guarded; other columns of default variables stay editable.
            if (!fieldName.Equals("Code"))
            {
                return;
            }

            int rowHandle = view.FocusedRowHandle;
            AlgorithmVariable algorithmVariable = view.GetRow(rowHandle) as AlgorithmVariable;
            if (algorithmVariable == null)
            {
                return;
            }

            // Cancelling the editor keeps a default variable's Code fixed. If it were renamed,
            // InitFormData would not find it by exact Code on the next load and would add another
            // copy.
            e.Cancel = algorithmVariable.IsDefault;
        }
        
        /// <summary>
        /// 参数变量GridView单元格值正在改变事件
        /// </summary>
        private void GridGlobalVariableView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }

            string fieldName = view.FocusedColumn.FieldName;
            if (!fieldName.Equals("Code"))
            {
                return;
            }

            object newValue = e.Value;
            AlgorithmVariable algorithmVariable = view.GetRow(e.RowHandle) as AlgorithmVariable;
            if (algorithmVariable == null)
            {
                return;
            }

            // During CellValueChanging the row object still holds the committed Code, so this
            // captures the pre-edit value that CellValueChanged restores on a duplicate.
            _gridViewCellOldValue = algorithmVariable.Code;

        }
        /// <summary>
        /// 参数变量GridView单元格值改变事件
        /// </summary>
        private void GridGlobalVariableView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }

            string fieldName = view.FocusedColumn.FieldName;
            if (!fieldName.Equals("Code"))
            {
                return;
            }

            // The focused row handle is also used as the list index in the duplicate loop below.
            int rowHandle = view.FocusedRowHandle;
            AlgorithmVariable algorithmVariable = view.GetRow(rowHandle) as AlgorithmVariable;
            if (algorithmVariable == null)
            {
                return;
            }

            // Codes are normalised to start with "$", so typing "Speed" stores "$Speed".
            if (!algorithmVariable.Code.StartsWith("$"))
            {
                algorithmVariable.Code="$"+algorithmVariable.Code;  
            }

            // The comparison ignores case under the current culture, so "$speed" clashes with an
            // existing "$Speed". The row being edited is skipped by comparing the loop index with
            // its handle.
            for (int i = 0; i < _algorithmVariables.Count; i++)
            {
                if (rowHandle != i && string.Equals(_algorithmVariables[i].Code, algorithmVariable.Code, StringComparison.CurrentCultureIgnoreCase))
                {
                    // The restored value is the Code captured before the edit, so the "$" prefix
                    // added above is discarded along with the rejected value. A null old value
                    // restores null.
                    algorithmVariable.Code = _gridViewCellOldValue?.ToString();
                    XtraMessageBox.Show("检测变量Code重复", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        #endregion

        /// <summary>
        /// 初始化窗口数据
        /// </summary>
        private void InitFormData()
        {
            // FormAction decides which project object the whole form edits. Edit works on the
            // current project itself, while SaveAs works on the result of Clone(), so the current
            // project is not the object changed here.
            switch (FormAction)
            {
                case FormActionType.New:
                    groupMainContainer.Text = "新增物料";
                    Project = ProjectManager.Create();
                    break;
                case FormActionType.Edit:
                    groupMainContainer.Text = "编辑物料";
                    Project = ProjectManager.CurrentProject;
                    break;
                case FormActionType.SaveAs:
                    groupMainContainer.Text = "物料另存为";
                    Project = ProjectManager.CurrentProject.Clone();
                    break;
                default:
                    // Any other action value throws. The single-string constructor treats the
                    // message as the parameter name.
                    throw new ArgumentOutOfRangeException($"Unkonwn FormActionType: {FormAction}");
            }
            _ioControlSetting = Project.LoadSetting<IOControlSetting>(ProjectSettingType.IOControl, false);

            // The title row is hidden in Edit mode, and on the next line the name is made
            // read-only in that mode, so an existing project keeps its name.
            layoutTitleItem.Visibility = FormAction == FormActionType.Edit
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            //基本设置
            txtName.Enabled = FormAction != FormActionType.Edit;
            txtName.Text = Project.Name;
            mmeDesc.Text = Project.Description;
            lookupPort.EditValue = Project.IoPort;
            // This setting also supplies the variable list used at the end of the method.
            _defaultSetting = Project.LoadSetting<ProjectSetting>(ProjectSettingType.Default);
            spnEdtPenWidth.EditValue = _defaultSetting.PenWidth;
            spnEdtFontSize.EditValue = _defaultSetting.FontSize;
            //结果显示
            UnitType.SelectedIndex = _defaultSetting.DisplayWithPhysicalUnit == false ? 0 : 1;
            rdoSaveRawImage.EditValue = _defaultSetting.SaveRawImage;
            cmbSaveRawFormat.EditValue = _defaultSetting.SaveRawImageFormat;
            // SpinEdit.Value is decimal, hence the casts on the numeric settings.
            spinSaveRawResolution.Value = (decimal)_defaultSetting.SaveRawImageResolution;
            rdoUsingBarCodeAsImageFileName.EditValue = _defaultSetting.UsingBarCodeAsImageFileName;
            rdoSaveOkImage.EditValue = _defaultSetting.SaveOKImage;
            rdoSaveNgImage.EditValue = _defaultSetting.SaveNGImage;
            cmbSaveOkImageFormat.EditValue = _defaultSetting.SaveOkImageFormat;
            cmbSaveNgImageFormat.EditValue = _defaultSetting.SaveNgImageFormat;
            spinSaveNgResolution.Value = (decimal)_defaultSetting.SaveResultImageResolution;
            rdoSaveOkAlgorithmRoi.EditValue = _defaultSetting.SaveResultImageOkAlgorithmRoi;
            rdoSaveNgAlgorithmRoi.EditValue = _defaultSetting.SaveResultImageNgAlgorithmRoi;
            rdoSaveOkAlgorithmResult.EditValue = _defaultSetting.SaveResultImageOkAlgorithmResult;
            rdoSaveNgAlgorithmResult.EditValue = _defaultSetting.SaveResultImageNgAlgorithmResult;
            rdgrpDisplayNgAlogrithmToolIds.EditValue = _defaultSetting.DisplayResultAlgorithmIds;
            txtX4NgAlgorithmToolId.EditValue = _defaultSetting.ResultAlgorithmToolIdsStringLocation.X;
            txtY4NgAlgorithmToolId.EditValue = _defaultSetting.ResultAlgorithmToolIdsStringLocation.Y;
            // The detection mode enum is stored in the radio group as its int value.
            radioDetectMode.EditValue = (int)_defaultSetting.DetectionMode;
            radioDetectRefreshMode.EditValue = _defaultSetting.DetectRefreshMode;
            spinUiRefreshInterval.EditValue = _defaultSetting.DetectRefreshInterval;
            chkIsOnlyNGRoi.Checked = _defaultSetting.IsOnlyRenderNgRoi;
            spinRenderCameraInterval.EditValue = _defaultSetting.CameraRefreshInterval;
            chkIsEnableRenderCamera.Checked = _defaultSetting.IsEnableCameraRefresh;
            rdoDetectFeedMode.EditValue = _defaultSetting.DetectionFeedMode;
            txtDetectionObjectPoolSize.Value = (decimal)_defaultSetting.DetectionObjectPoolSize;
            chkAutoResetSequence.Checked = _defaultSetting.DetectAutoResetSequence;
            seMaxQueueSize4DetectionInProcess.EditValue = _defaultSetting.MaxQueueSize4DetectionInProgress;
            // 光源控制器
       
            var lightControllerBrandModels = PluginManager.Instance.GetFactory<ILightControllerFactory>()
                .SupportedBrandModels.ToList();
            // An empty entry at index 0 gives a "none" choice. DropDownRows is set to the item
            // count so the whole list opens without scrolling.
            lightControllerBrandModels.Insert(0, "");
            cmbLightControllerBrand.Properties.Items.Clear();
            cmbLightControllerBrand.Properties.Items.AddRange(lightControllerBrandModels);
            cmbLightControllerBrand.Properties.DropDownRows = lightControllerBrandModels.Count;
            // IO控制器
         
            var ioControllerBrandModels = PluginManager.Instance.GetFactory<IIOControllerFactory>()
                .SupportedBrandModels.ToList();
            ioControllerBrandModels.Insert(0, "");
            cmbIOBrand.Properties.Items.Clear();
            cmbIOBrand.Properties.Items.AddRange(ioControllerBrandModels);
            cmbIOBrand.Properties.DropDownRows = ioControllerBrandModels.Count;
            // 串口
            List<string> portNames = SerialPort.GetPortNames().ToList();
            // Port names are sorted before the blank entry is inserted, so the blank stays first.
            // This same list, blank included, also feeds the communication port combo further
            // down.
            portNames.Sort();
            portNames.Insert(0, "");
            cmbLightControllerPort.Properties.Items.Clear();
            cmbLightControllerPort.Properties.Items.AddRange(portNames);
            cmbLightControllerPort.Properties.DropDownRows = portNames.Count;

            _lightSetting = Project.LoadSetting<LightControllerSetting>(ProjectSettingType.LightController);
            // IndexOf returns -1 when the stored Id is not among the plugin brand models, which
            // leaves the combo with no selection.
            cmbLightControllerBrand.SelectedIndex = cmbLightControllerBrand.Properties.Items
                .IndexOf(_lightSetting.Id);
            spnLightControllerChannels.EditValue = _lightSetting.Channels;
            cmbLightControllerPort.SelectedIndex = cmbLightControllerPort.Properties.Items
                    .IndexOf(_lightSetting.COMPort);

            // The IO controller brand is taken from the light controller setting's IOModel, not
            // from _ioControlSetting.
            cmbIOBrand.SelectedIndex = cmbIOBrand.Properties.Items
                .IndexOf(_lightSetting.IOModel.Id);

            // A missing FTP setting falls back to a new FTPInfo so the fields below can be read.
            // The light controller and default settings above have no such fallback.
            _ftpSetting =  Project.LoadSetting<FTPInfo>(ProjectSettingType.FTP)??new FTPInfo();
            #region # 加载FTP数据
            txtHost.Text = _ftpSetting.Host;
            txtPort.Text = _ftpSetting.Port.ToString();
            txtUserName.Text = _ftpSetting.Username;
            txtPwd.Text = _ftpSetting.Password;
            txtDir.Text = _ftpSetting.Dir;
            #endregion


            // The PLC setting uses the same fallback pattern, as do the communication and bar code
            // settings below.
            _plcSetting = Project.LoadSetting<PLCSetting>(ProjectSettingType.PLC)??new PLCSetting();
            //PLC
            cmbPLCBrand.EditValue = _plcSetting.Brand;
            txtPLCTimeOut.EditValue = _plcSetting.TimeOutInMs;

            //通信设置
            _comSetting = Project.LoadSetting<PeripheralComSetting>(ProjectSettingType.PluginCommunication) ??
                          new PeripheralComSetting();
            cmbComControllerPort.Properties.Items.Clear();
            cmbComControllerPort.Properties.Items.AddRange(portNames);       
            cmbComControllerPort.SelectedIndex = cmbComControllerPort.Properties.Items
               .IndexOf(_comSetting.COMPort);
            cmbComControllerBaudRate.Text = _comSetting.BaudRate.ToString();
            // The Parity enum value (None=0, Odd, Even, Mark, Space) is used directly as the
            // index, so the combo items must follow that order.
            cmbComControllerParity.SelectedIndex = (int)_comSetting.Parity;  
            cmbComControllerDataBits.Text = _comSetting.DataBits.ToString();
            // StopBits has None=0, One=1, Two=2 and OnePointFive=3. Subtracting 1 makes One index
            // 0, so the combo lists One, Two, OnePointFive.
            cmbComControllerStopBits.SelectedIndex = (int)_comSetting.StopBits - 1;

            // Each end character is appended as two hex digits, e.g. end chars "\r\n" give "0D0A".
            if (_comSetting.EndChars.Length > 0)
            {
                foreach (char c in _comSetting.EndChars)
                {
                    txtCOMEndChars.Text += ((byte)c).ToString("X2");
                }
            }

            //条码设置
            _barCodeSetting = Project.LoadSetting<BarCodeSetting>(ProjectSettingType.BarCode)??new BarCodeSetting();

            // For these radio groups index 0 means enabled and index 1 means disabled.
            rgpEnable2KeyInBarCode.SelectedIndex = _barCodeSetting.Enable2KeyInBarCode ? 0 : 1;
            rgpNeed2VerifyLotBarCode.SelectedIndex = _barCodeSetting.NeedToVerifyLotBarCode ? 0 : 1;
            rgpNeed2VerifyWorkpieceBarCode.SelectedIndex = _barCodeSetting.NeedToVerifyWorkpieceBarCode ? 0 : 1;
            rgpContinueDetectionForInvalidBarCode.SelectedIndex = _barCodeSetting.ContinueDetectionForInvalidBarCode ? 0 : 1;
            // Refreshing first fills both the scanner combo and _barCodeScanners. The loop below
            // indexes _barCodeScanners by combo position, relying on both holding the same devices
            // in the same order.
            btnRefreshBarCodeScanners_Click(this, EventArgs.Empty);
            for (int i = 0; i < cmbBarCodeScanners.Properties.Items.Count; i++)
            {
                var hidDevice = this._barCodeScanners[i];
                // A scanner matches only when both vendor and product IDs agree. If none matches,
                // the combo selection is left as the refresh set it.
                if (hidDevice.VendorId == _barCodeSetting.Scanner.VenderId
                    && hidDevice.ProductId == _barCodeSetting.Scanner.ProductId)
                {
                    cmbBarCodeScanners.SelectedIndex = i;
                    break;
                }
            }
            if (_barCodeSetting.Rules.Length > 0)
            {
                // The first rule is cast to LengthRule and supplies the min/max length fields; any
                // further rules are not shown here.
                LengthRule rule4Length = (LengthRule)_barCodeSetting.Rules[0];
                txtBarCodeMinLength.Text = rule4Length.MinLength.ToString();
                txtBarCodeMaxLength.Text = rule4Length.MaxLength.ToString();
            }
            txtBarCodeTimeout.EditValue = _barCodeSetting.Timeout4DetectionInMs;

            // When the setting already has a list, that same list object is used, so the built-in
            // variables added below also land in _defaultSetting.Variables.
            List<AlgorithmVariable> variables =  _defaultSetting.Variables == null ?
                new List<AlgorithmVariable>() : _defaultSetting.Variables;

            // Each built-in variable is added only when its exact Code is absent, so reloading a
            // saved project does not duplicate it. Bar code values start empty and validity flags
            // start true.
            if (!variables.Any((x => x.Code == "$LotBarCode")))
            {
                variables.Add(new AlgorithmVariable()
                {
                    Code = "$LotBarCode",
                    Name = "Lot条码",
                    Value = "",
                    IsDefault = true
                });
            }
            if (!variables.Any((x) => x.Code == "$LotBarCodeValid"))
            {
                variables.Add(new AlgorithmVariable()
                {
                    Code = "$LotBarCodeValid",
                    Name = "Lot条码有效性",
                    Value = true,
                    IsDefault = true
                });
            }
            if (!variables.Any((x) => x.Code == "$WorkPieceBarCode"))
            {
                variables.Add(new AlgorithmVariable()
                {
                    Code = "$WorkPieceBarCode",
                    Name = "工件条码",
                    Value = "",
                    IsDefault = true
                });
            }
            if (!variables.Any((x) => x.Code == "$WorkPieceBarCodeValid"))
            {
                variables.Add(new AlgorithmVariable()
                {
                    Code = "$WorkPieceBarCodeValid",
                    Name = "工件条码有效性",
                    Value = true,
                    IsDefault = true
                });
            }

            // BindingList wraps the given list without copying. Grid adds and removes therefore
            // change variables directly, and with it _defaultSetting.Variables when that was not
            // null.
            _algorithmVariables = new BindingList<AlgorithmVariable>(variables);
            BindVariableGrid();
      
        }

        /// <summary>
        /// The grid is bound to the current _algorithmVariables instance, then refreshed and its
        /// columns fitted to the loaded content.
        /// </summary>
        private void BindVariableGrid()
        {
           this.gridGlobalVariable.DataSource = _algorithmVariables;
           this.gridGlobalVariableView.RefreshData();
           this.gridGlobalVariableView.BestFitColumns();
        }
    }
}
