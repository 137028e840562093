/*
 * Provides a dialog for creating or editing a project's settings: image saving, detection and
 * refresh modes, FTP, lighting, PLC, IO, serial port, bar-code scanner and global algorithm
 * variables. The constructor records the action, builds the designer controls, then wires extra
 * handlers and fills the format and IO-port lists. On load the form is populated and PLCs are
 * scanned. The OK path validates the inputs, copies control values into the settings objects,
 * saves them and, when editing an existing project, reloads it through ProjectManager. The light
 * test buttons open a short-lived controller connection that uses the shared _lightSetting field,
 * so that field must already be populated before the user clicks them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using System.Drawing.Printing;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;

using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.AppUtils;
using SysaLix.PluginCore.Plugin;

using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib.Project;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSLib.Output;
using SysaLix.EasyVisionSystem.Dtos;
using SysaLix.Log;
using SysaLix.EVSCore;
using DevExpress.XtraEditors.Repository;
using SysaLix.EVSLib;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.BarCodeScanner;
using SysaLix.EVSLib.Settings;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Project form.
    /// </summary>
    public partial class FrmProject : RibbonForm
    {
        /// <summary>
        /// Set once in the constructor and read by BtnOK_Click, where any value other than New
        /// causes the saved project to be reloaded after a successful save.
        /// </summary>
        public FormActionType FormAction { get; private set; }

        /// <summary>
        /// Supplies the name passed to ProjectManager.Load after saving; nothing shown here assigns
        /// it, so it must be set before OK is pressed on an edit.
        /// </summary>
        public ProjectConfig Project { get; private set; }
        ProjectSetting _defaultSetting = null;

        /// <summary>
        /// Starts null and is written directly by the light test buttons and by the brand change
        /// handler (COMPort, ControlByIO), so those handlers need it populated first.
        /// </summary>
        LightControllerSetting _lightSetting = null;

        FTPInfo _ftpSetting = null;

        PLCSetting _plcSetting = null;

        /// <summary>
        /// Read by the light brand handler as the fallback source of the IO model id when the light
        /// setting does not name one.
        /// </summary>
        IOControlSetting _ioControlSetting = null;

        PeripheralComSetting _comSetting = null;

        BarCodeSetting _barCodeSetting = null;

        SysaLix.BarCodeScanner.BarCodeScanner _barCodeScanner = null;

        HidDevice[] _barCodeScanners = null;

        BindingList<AlgorithmVariable> _algorithmVariables = null;

        /// <summary>
        /// Declared to hold a grid cell's value between the grid's editing events; none of the
        /// methods shown here read or write it.
        /// </summary>
        object _gridViewCellOldValue = null;

        private IContainer components;
        private PanelControl pnlBottomButtons;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private GroupControl groupMainContainer;
        private XtraTabControl mainXtraTabControl;
        private XtraTabPage xtraTabPageBase;
        private XtraTabPage xtraTabPageSetting1;
        private XtraTabPage xtraTabPageSetting2;
        private XtraTabPage xtraTabPageSetting3;
        private LayoutControl layoutControlDefault;
        private CheckEdit chkIsOnlyNGRoi;
        private CheckEdit chkIsEnableRenderCamera;
        private SpinEdit spinRenderCameraInterval;
        private RadioGroup radioDetectRefreshMode;
        private SpinEdit spinUiRefreshInterval;
        private RadioGroup radioDetectMode;
        private RadioGroup rdoSaveRawImage;
        private SpinEdit spinSaveRawResolution;
        private LabelControl lblSaveRawResolution;
        private RadioGroup UnitType;
        private System.Windows.Forms.TextBox textBox1;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem15;
        private LayoutControl layoutControlBase;
        private LayoutControlGroup layoutControlGroup2;
        private MemoEdit mmeDesc;
        private TextEdit txtName;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControl layoutControlFTP;
        private LayoutControlGroup layoutControlGroup3;
        private TextEdit txtHost;
        private LayoutControlItem layoutControlItem14;
        private TextEdit txtPort;
        private LayoutControlItem layoutControlItem16;
        private EmptySpaceItem emptySpaceItem3;
        private TextEdit txtPwd;
        private TextEdit txtUserName;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem18;
        private TextEdit txtDir;
        private LayoutControlItem layoutControlItem19;
        private LayoutControl layoutControlLighting;
        private LayoutControlGroup layoutControlGroup4;
        private ComboBoxEdit cmbLightControllerBrand;
        private SpinEdit spnLightControllerChannels;
        private ComboBoxEdit cmbLightControllerPort;
        private SpinEdit spnLightChannel;
        private SimpleButton btnFTPTest;
        private LayoutControlItem layoutControlItem25;
        private SpinEdit spnLightValue;
        private XtraTabPage xtraTabPageSetting4;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup6;
        private ComboBoxEdit cmbPLCBrand;
        private LayoutControlItem layoutControlItem28;
        private TextEdit txtPLCTimeOut;
        private LayoutControlItem layoutControlItem29;
        private SimpleButton btnConfigPLCOutput;
        private LayoutControlItem layoutControlItem30;
        private SimpleButton btnLightOpen;
        private SimpleButton bntLightClose;
        private RadioGroup rdoSaveNgImage;
        private LayoutControlItem layoutControlItem31;
        private LabelControl labelControl1;
        private LayoutControlItem layoutTitleItem;
        private EmptySpaceItem emptySpaceItem4;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItemLightControllerPort;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControlItem layoutControlItem23;
        private LayoutControlItem layoutControlItem26;
        private LayoutControlItem layoutControlItem24;
        private LayoutControlItem layoutControlItem27;
        private SimpleLabelItem simpleLabelItem1;
        private EmptySpaceItem emptySpaceItem6;
        private SimpleLabelItem simpleLabelItem2;
        private SimpleSeparator simpleSeparator1;
        private ComboBoxEdit cmbIOBrand;
        private LayoutControlItem layoutControlItemIoBrand;
        private ComboBoxEdit cmbSaveRawFormat;
        private LayoutControlItem layoutControlItem32;
        private LookUpEdit lookupPort;
        private LayoutControlItem layoutControlItem34;
        private SpinEdit spinSaveNgResolution;
        private LayoutControlItem layoutControlItem35;
        private LabelControl lblSaveNgResolution;
        private LayoutControlItem layoutControlItem36;
        private RadioGroup rdoSaveOkAlgorithmRoi;
        private LayoutControlItem layoutControlItem37;
        private RadioGroup rdoDetectFeedMode;
        private LayoutControlItem layoutControlItem10;
        private XtraTabPage tbpComSetting;
        private LayoutControl layoutControl2;
        private LayoutControlGroup layoutControlGroup7;
        private ComboBoxEdit cmbComControllerPort;
        private LayoutControlItem layoutControlItem39;
        private ComboBoxEdit cmbComControllerDataBits;
        private ComboBoxEdit cmbComControllerParity;
        private ComboBoxEdit cmbComControllerBaudRate;
        private LayoutControlItem layoutControlItem38;
        private LayoutControlItem layoutControlItem41;
        private LayoutControlItem layoutControlItem42;
        private ComboBoxEdit cmbComControllerStopBits;
        private LayoutControlItem layoutControlItem43;
        private SimpleButton btnComTest;
        private LayoutControlItem layoutControlItem44;
        private EmptySpaceItem emptySpaceItem7;
        private TextEdit txtComData;
        private LayoutControlItem layoutControlItem40;
        private TextEdit txtCOMEndChars;
        private LayoutControlItem layoutControlItem45;
        private RadioGroup rdgrpDisplayNgAlogrithmToolIds;
        private LayoutControlItem layoutControlItem46;
        private SpinEdit spnEdtPenWidth;
        private LayoutControlItem 图像线宽;
        private SpinEdit spnEdtFontSize;
        private LayoutControlItem layoutControlItem47;
        private TextEdit txtY4NgAlgorithmToolId;
        private TextEdit txtX4NgAlgorithmToolId;
        private SimpleLabelItem simpleLabelItem4;
        private LayoutControlItem layoutControlItem49;
        private LayoutControlItem layoutControlItem50;
        private XtraTabPage tbpBarCodeScanner;
        private LayoutControl layoutControl3;
        private LayoutControlGroup layoutControlGroup8;
        private RadioGroup rgpNeed2VerifyWorkpieceBarCode;
        private ComboBoxEdit cmbBarCodeScanners;
        private LayoutControlItem layoutControlItem51;
        private LayoutControlItem layoutControlItem52;
        private EmptySpaceItem emptySpaceItem5;
        private SimpleButton btnScanBarCode;
        private TextEdit txtBarCode;
        private LayoutControlGroup layoutControlGroup9;
        private LayoutControlItem layoutControlItem48;
        private LayoutControlItem layoutControlItem53;
        private SimpleButton btnRefreshBarCodeScanners;
        private LayoutControlItem layoutControlItem55;
        private RadioGroup rgpContinueDetectionForInvalidBarCode;
        private LayoutControlItem layoutControlItem56;
        private LabelControl labelControl3;
        private TextEdit txtBarCodeMinLength;
        private LayoutControlGroup layoutControlGroup10;
        private LayoutControlItem layoutControlItem60;
        private LayoutControlItem layoutControlItem59;
        private TextEdit txtBarCodeMaxLength;
        private LayoutControlItem layoutControlItem57;
        private RadioGroup rgpBarCodeValidOrNot;
        private LayoutControlItem layoutControlItem58;
        private XtraTabPage xtraTabPageVariables;
        private LayoutControl layoutControlVariables;
        private XtraScrollableControl xtraScrollableControlVariables;
        private GridControl gridGlobalVariable;
        private GridView gridGlobalVariableView;
        private GridColumn ocrName;
        private RepositoryItemTextEdit repositoryItemTxtEditor;
        private GridColumn ocrValue;
        private GridColumn ocrCode;
        private PanelControl pnlTopVariableBar;
        private System.Windows.Forms.Label tipMessage;
        private SimpleButton btnDeleteVariable;
        private LayoutControlGroup layoutControlGroupVariable;
        private LayoutControlGroup layoutControlGroupVariableT;
        private LayoutControlItem layoutControlItemValues;
        private DevExpress.Utils.ImageCollection smallIcoList;
        private TextEdit txtBarCodeTimeout;
        private LayoutControlItem layoutControlItem54;
        private RepositoryItemTextEdit repositoryItemCodeEditor;
        private SpinEdit txtDetectionObjectPoolSize;
        private LayoutControlItem layoutControlItem61;
        private CheckEdit chkAutoResetSequence;
        private LayoutControlItem layoutControlItem62;
        private SimpleButton btnAddVariable;
        private RadioGroup rdoUsingBarCodeAsImageFileName;
        private LayoutControlItem layoutControlItem20;
        private RadioGroup rgpEnable2KeyInBarCode;
        private RadioGroup rgpNeed2VerifyLotBarCode;
        private LayoutControlItem layoutControlItem63;
        private LayoutControlItem layoutControlItem64;
        private SpinEdit seMaxQueueSize4DetectionInProcess;
        private LayoutControlItem layoutControlItem65;
        private RadioGroup rdoSaveOkImage;
        private LayoutControlItem layoutControlItem66;
        private ComboBoxEdit cmbSaveOkImageFormat;
        private LayoutControlItem layoutControlItem33;
        private ComboBoxEdit cmbSaveNgImageFormat;
        private LayoutControlItem layoutControlItem67;
        private RadioGroup rdoSaveNgAlgorithmRoi;
        private LayoutControlItem layoutControlItem68;
        private RadioGroup rdoSaveOkAlgorithmResult;
        private RadioGroup rdoSaveNgAlgorithmResult;
        private LayoutControlItem layoutControlItem70;
        private LayoutControlItem layoutControlItem69;

        /// <summary>
        /// Keyed by a string and holding one PLCSetting per entry; it starts empty for each form
        /// instance.
        /// </summary>
        private Dictionary<string, PLCSetting> plcServers = new Dictionary<string, PLCSetting>();

        /// <summary>
        /// 初始化 <see cref="FrmProject"/>
        /// </summary>
        public FrmProject(FormActionType action)
        {
            // Assigned before the designer code runs, so anything that reads FormAction during
            // control setup already sees the requested action.
            FormAction = action;
            // Designer-generated controls must exist before InitializeMyComponent, which fills and
            // subscribes to them.
            InitializeComponent();
            InitializeMyComponent();
        }

        /// <summary>
        /// Performs setup that the designer cannot express: window dragging, image-format lists,
        /// the IO-port lookup source and the grid's editing events.
        /// </summary>
        private void InitializeMyComponent()
        {
            // Pressing the mouse on the main group box lets the user drag the window by its client
            // area, which WinFormUtil handles using the form's Handle.
            groupMainContainer.MouseDown += (sender, args) =>
            {
                WinFormUtil.DragMoveEventHandler(Handle, args);
            };

            // All three format combos are filled from the same ImageSaveQueue list, so raw, OK and
            // NG images offer identical choices; clearing first stops the designer's items from
            // being kept alongside them.
            var saveImageFormats = ImageSaveQueue.SaveImageFormats;
            cmbSaveRawFormat.Properties.Items.Clear();
            cmbSaveRawFormat.Properties.Items.AddRange(saveImageFormats);
            cmbSaveOkImageFormat.Properties.Items.Clear();
            cmbSaveOkImageFormat.Properties.Items.AddRange(saveImageFormats);
            cmbSaveNgImageFormat.Properties.Items.Clear();
            cmbSaveNgImageFormat.Properties.Items.AddRange(saveImageFormats);

            // Reads the IO port setting of the project that is currently open, not of the project
            // being edited, so a new project lists the open project's ports.
            var ioSetting = ProjectManager.CurrentProject.LoadSetting<IOControlSetting>(ProjectSettingType.IOPortSetting, false);
            // Only ports whose event type is InputAndOutput are offered; each becomes a
            // NameValueDto built from the port name and its numeric port value.
            var inputOutputPorts = ioSetting.Ports
                .Where(x => x.EventType == IOPortEventType.InputAndOutput)
                .Select(x => new NameValueDto(x.Name, (int)x.Port));
            // Group ports pass through the same filter, so both single and grouped bidirectional
            // ports appear in one list.
            var inputOutputGroupPorts = ioSetting.GroupPorts
                .Where(x => x.EventType == IOPortEventType.InputAndOutput)
                .Select(x => new NameValueDto(x.Name, (int)x.Port));
            // ToList materialises the deferred queries so the placeholder can be inserted;
            // individual ports come first, followed by group ports.
            var inputOutputAllPorts = inputOutputPorts.Concat(inputOutputGroupPorts).ToList();
            // A placeholder at index 0 with value -1 gives a "no port" choice. For example, with
            // ports 3 and 5 the list becomes -1, 3, 5.
            inputOutputAllPorts.Insert(0, new NameValueDto("无", -1));

            // The list is bound as the lookup's data source, with the same "Value" member set for
            // both display and value, so what is shown and what is stored come from one property.
            lookupPort.Properties.DataSource = inputOutputAllPorts;
            lookupPort.Properties.DisplayMember = "Value";
            lookupPort.Properties.ValueMember = "Value";
            // The grid's editing events are wired here, after the designer code, so every cell
            // edit in the global-variable grid goes through these handlers.
            this.gridGlobalVariableView.ShowingEditor += GridGlobalVariableView_ShowingEditor;
            this.gridGlobalVariableView.CellValueChanging += GridGlobalVariableView_CellValueChanging;
            this.gridGlobalVariableView.CellValueChanged += GridGlobalVariableView_CellValueChanged;
        }

        /// <summary>
        /// Runs before base.OnLoad so the controls are filled and the PLCs are scanned before any
        /// Load event subscribers run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            InitFormData();
            this.ScanPLCs();
            base.OnLoad(e);
        }

        /// <summary>
        /// Runs in a fixed order: validate, copy UI values into the settings, save, then optionally
        /// reload. The dialog closes only when the save succeeds.
        /// </summary>
        private void BtnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A failed check returns with the dialog still open, so the user can correct the
                // input; nothing has been copied or saved at that point.
                if (!CheckFormData())
                {
                    return;
                }

                // Control values must be moved into the settings objects before SaveFormData,
                // which persists those objects.
                GetDataFromUI();

                if (SaveFormData())
                {
                    // Only an edit reloads the project, passing true, so the running system picks
                    // up the newly saved values; a new project is not loaded here.
                    if (FormAction != FormActionType.New)
                    {
                        ProjectManager.Load(Project.Name, true);
                    }
                    // Setting DialogResult to OK tells the caller that the save succeeded; every
                    // failure path leaves it unchanged and keeps the form open.
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                else
                {
                    // SaveFormData returning false produces only this message, and the dialog
                    // stays open for another attempt.
                    XtraMessageBox.Show("保存数据失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation, copying, saving or reloading is shown with its
                // message instead of reaching the caller. A failure during the reload can
                // therefore occur after the data is already saved.
                XtraMessageBox.Show("保存数据出错:" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes with DialogResult Cancel without copying or saving anything, so the settings
        /// files are left as they were.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnFTPTest_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends a single light-on command to test the selected controller and then releases the
        /// connection, so no connection stays open after the click.
        /// </summary>
        private void btnLightOpen_Click(object sender, EventArgs e)
        {
            // The controller is looked up by the brand text shown in the combo; an unknown or
            // empty brand yields null, which is handled below.
            var linghtController = PluginManager.Instance.GetFactory<ILightControllerFactory>().GetController(cmbLightControllerBrand.Text);
            if (linghtController == null)
            {
                XtraMessageBox.Show("请先选择光源控制器", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The chosen COM port is written into the shared _lightSetting before Init, so the
            // test uses the on-screen port. The change also remains in the field afterwards.
            _lightSetting.COMPort = cmbLightControllerPort.Text;
            linghtController.Setting = _lightSetting;
            // If Init fails, the method returns without calling Uninit.
            if (!linghtController.Init())
            {
                XtraMessageBox.Show("光源控制器连接错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The channel spinner is 1-based while the controller takes a 0-based index: spinner
            // value 1 drives channel 0. The brightness is passed through as an integer.
            linghtController.OpenLight((int)spnLightChannel.Value - 1, (int)spnLightValue.Value);
            linghtController.Uninit();
        }

        /// <summary>
        /// Mirrors the light-on test but sends a close command, again connecting, acting and
        /// releasing within the one click.
        /// </summary>
        private void bntLightClose_Click(object sender, EventArgs e)
        {
            var linghtController = PluginManager.Instance.GetFactory<ILightControllerFactory>().GetController(cmbLightControllerBrand.Text);
            if (linghtController == null)
            {
                XtraMessageBox.Show("请先选择光源控制器", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _lightSetting.COMPort = cmbLightControllerPort.Text;
            linghtController.Setting = _lightSetting;
            if (!linghtController.Init())
            {
                XtraMessageBox.Show("光源控制器连接错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Uses the same 1-based to 0-based conversion as the open test, so spinner value 2
            // turns off channel 1.
            linghtController.CloseLight((int)spnLightChannel.Value - 1);
            linghtController.Uninit();
        }

        /// <summary>
        /// Shows a warning and nothing else; no PLC is contacted and no settings change.
        /// </summary>
        private void btnConfigPLCOutput_Click(object sender, EventArgs e)
        {
            XtraMessageBox.Show("PLC暂时无法测试!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shared by the raw and NG resolution spinners, which are told apart by their Tag text.
        /// Tags other than "Raw" or "Ng", a null Tag or a sender that is not a SpinEdit leave both
        /// labels unchanged.
        /// </summary>
        private void ImageResolution2Save_EditValueChanged(object sender, EventArgs e)
        {
            var control = sender as SpinEdit;
            if (control == null || control.Tag == null)
            {
                return;
            }
            var type = control.Tag.ToString();

            // The spinner value is treated as a power of two that divides each dimension. For
            // example, 2 gives 2^2 = 4, so the label reads 1/4, and 0 gives 1/1, the full size.
            var resolution2Save = control.Value.ParseInt();
            if (type == "Raw")
            {
                // Math.Pow returns a double, so the value is concatenated in its default string
                // form; for whole exponents it prints as an integer such as 4 or 8.
                lblSaveRawResolution.Text = "保存后的图像宽高各为原图的1/" + Math.Pow(2, resolution2Save);
            }
            else if (type == "Ng")
            {
                lblSaveNgResolution.Text = "保存后的图像宽高各为原图的1/" + Math.Pow(2, resolution2Save);
            }
        }

        /// <summary>
        /// Switches the lighting layout between IO-driven and port-driven controllers and records
        /// the mode in _lightSetting. EditValue must be non-null, because ToString is called on it
        /// directly.
        /// </summary>
        private void CmbLightControllerBrand_EditValueChanged(object sender, EventArgs e)
        {
            var brandName = cmbLightControllerBrand.EditValue.ToString();
            var lightController = PluginManager.Instance.GetFactory<ILightControllerFactory>().GetController(brandName);
            // IO-based controllers show the IO brand picker and hide the COM port item; every
            // other result, including null for an unknown brand, takes the else branch.
            if (lightController is BaseIOLightController)
            {
                layoutControlItemIoBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlItemLightControllerPort.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                // The light setting's own IO model id is preferred; if it is null, empty or
                // whitespace, the project's IO control model id is used instead.
                var ioType = string.IsNullOrWhiteSpace(_lightSetting.IOModel.Id) ? _ioControlSetting.Model.Id : _lightSetting.IOModel.Id;
                // IndexOf returns -1 when the id is not in the combo's items, and assigning -1
                // leaves the IO brand combo with nothing selected.
                var index = cmbIOBrand.Properties.Items.IndexOf(ioType);
                cmbIOBrand.SelectedIndex = index;
                // ControlByIO records which branch was taken, so the saved light setting matches
                // the layout that is shown.
                _lightSetting.ControlByIO = true;
            }
            else
            {
                layoutControlItemIoBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemLightControllerPort.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                // Clearing the IO brand selection keeps a non-IO controller from showing a stale
                // IO model.
                cmbIOBrand.SelectedIndex = -1;
                _lightSetting.ControlByIO = false;
            }
        }
    }
}
