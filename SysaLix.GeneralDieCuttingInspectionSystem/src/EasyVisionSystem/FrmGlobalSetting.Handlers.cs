/*
 * Edits machine-wide settings in one tabbed dialog: general display and startup options, security,
 * defaults for new projects, light controller, FTP, PLC, COM port, barcode scanner and detection
 * variables. The constructor builds the controls, fills the image format lists, hooks the variable
 * grid's events and then loads the current settings into the controls. On OK, CheckFormData
 * validates the few fields that could throw, GetDataFromUI copies every tab into
 * AppSetting.Instance and the setting objects held in fields, and SaveFormData persists them and
 * pushes the device settings into the current project. The test buttons for light, FTP, COM and
 * scanner use the on-screen values without saving them. Scanner listening is shared state that the
 * scan button, the tab change and form closing all start or stop.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SysaLix.AppUtils;
using SysaLix.Authority;
using SysaLix.Authority.AppService;
using SysaLix.BarCodeScanner;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSLib.Settings;
using SysaLix.Multilanguage;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.Plugins.LightController;
using SysaLix.PluginCore.Plugin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 全局设定: the controls, the constructor, the save path and the handlers the designer wires.
    /// </summary>
    public partial class FrmGlobalSetting : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // The machine's settings, as AppSetting.Instance holds them: the form edits these objects
        // themselves and writes them back on OK.
        ProjectSetting _defaultSetting = null;

        /// <summary>
        /// Light controller setting, stored into the current project on save; the light test and
        /// the brand change already write COMPort and ControlByIO into it before OK.
        /// </summary>
        LightControllerSetting _lightSetting = null;

        /// <summary>
        /// FTP connection setting, filled from the FTP tab on OK and stored into the current
        /// project.
        /// </summary>
        FTPInfo _ftpSetting = null;

        /// <summary>
        /// PLC brand and timeout, filled on OK and stored into the current project.
        /// </summary>
        PLCSetting _plcSetting = null;

        // Read from the current project; only the light controller's IO model falls back to it.
        IOControlSetting _ioControlSetting = null;

        /// <summary>
        /// Serial port setting, filled from the COM tab on OK and stored into the current project
        /// under PluginCommunication.
        /// </summary>
        PeripheralComSetting _comSetting = null;

        /// <summary>
        /// Barcode options, scanner identity and rules, filled on OK and stored into the current
        /// project.
        /// </summary>
        BarCodeSetting _barCodeSetting = null;

        /// <summary>
        /// Non-null only while listening: StartMonitorBarCodeScanner creates it,
        /// StopMonitorBarCodeScanner disposes it and sets it back to null.
        /// </summary>
        SysaLix.BarCodeScanner.BarCodeScanner _barCodeScanner = null;

        /// <summary>
        /// Keyboard-type HID devices found by the last refresh; cmbBarCodeScanners lists them in
        /// the same order, so a combo index is also an index into this array.
        /// </summary>
        HidDevice[] _barCodeScanners = null;

        /// <summary>
        /// Rows bound to the variables grid; btnAddVariable appends blank rows, and GetDataFromUI
        /// keeps only those with a Code.
        /// </summary>
        BindingList<AlgorithmVariable> _algorithmVariables = null;

        object _gridViewCellOldValue = null;

        /// <summary>
        /// Holds the designer components; Dispose at the end of this class releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnlBottomButtons;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupMainContainer;
        /// <summary>
        /// ShowInvalid switches it to the page of a rejected field, and its page-changing handler
        /// stops the scanner and diverts the IO tab.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage tbpgGeneral;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraEditors.SpinEdit seMinDiskFreeSpace4NgImage;
        private DevExpress.XtraEditors.SpinEdit seMinDiskFreeSpace4RawImage;
        private DevExpress.XtraEditors.RadioGroup rdoResetStatisticsInfoAfterStartingApplication;
        private DevExpress.XtraEditors.ComboBoxEdit cmbLanguages;
        private DevExpress.XtraEditors.ColorPickEdit colorPicEditNG;
        private DevExpress.XtraEditors.ColorPickEdit colorPicEditOK;
        private DevExpress.XtraEditors.ColorPickEdit colorPicEditDetectionRegion;
        private DevExpress.XtraEditors.ColorPickEdit colorPicEditMaskRegion;
        private DevExpress.XtraEditors.SpinEdit speFinishedProjectDetectionCacheTime;
        private DevExpress.XtraEditors.SpinEdit spnRetryTimes;
        private DevExpress.XtraEditors.SpinEdit spinWorkerThread;
        private DevExpress.XtraEditors.RadioGroup rdoStarupFullScreen;
        private DevExpress.XtraEditors.ColorPickEdit colorPickTileBorder;
        private DevExpress.XtraEditors.ColorPickEdit colorTileItemForce;
        private DevExpress.XtraEditors.SpinEdit spinRenderImageScale;
        private DevExpress.XtraEditors.RadioGroup rdoStarupStartListening;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFontSize;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lLanguage;
        private DevExpress.XtraLayout.LayoutControlItem lColor4Ng;
        private DevExpress.XtraLayout.LayoutControlItem lColor4Ok;
        private DevExpress.XtraLayout.LayoutControlItem lColor4DetectionArea;
        private DevExpress.XtraLayout.LayoutControlItem lColor4MaskArea;
        private DevExpress.XtraLayout.LayoutControlItem lFinishedProjectDetectionCacheTime;
        private DevExpress.XtraLayout.LayoutControlItem lCameraImageRetryTimes;
        private DevExpress.XtraLayout.LayoutControlItem lThreadPoolMinimumSize;
        private DevExpress.XtraLayout.LayoutControlItem lFullScreenWhenStarted;
        private DevExpress.XtraLayout.LayoutControlItem lColor4SelectedAlgorithmTool;
        private DevExpress.XtraLayout.LayoutControlItem lColor4AlgorithmToolFont;
        private DevExpress.XtraLayout.LayoutControlItem lImageRatio4UI;
        private DevExpress.XtraLayout.LayoutControlItem lStartMonitoringWhenStarted;
        private DevExpress.XtraLayout.LayoutControlItem lFontSize;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraTab.XtraTabPage tbpgSecurity;
        private DevExpress.XtraLayout.LayoutControl lytctrlSecuritySetting;
        private DevExpress.XtraEditors.TextEdit txtNewPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
        private DevExpress.XtraEditors.SpinEdit spnInterval;
        private DevExpress.XtraEditors.TextEdit txtOldPassword;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem66;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem67;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem68;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem65;
        private DevExpress.XtraEditors.SimpleButton btnSaveSecuritySetting;
        private DevExpress.XtraEditors.CheckEdit ckbEnablePassword;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSetting1;
        private DevExpress.XtraLayout.LayoutControl layoutControlDefault;
        private DevExpress.XtraEditors.CheckEdit chkAutoResetSequence;
        private DevExpress.XtraEditors.SpinEdit txtDetectionObjectPoolSize;
        private DevExpress.XtraEditors.TextEdit txtY4NgAlgorithmToolId;
        private DevExpress.XtraEditors.TextEdit txtX4NgAlgorithmToolId;
        private DevExpress.XtraEditors.SpinEdit spnEdtFontSize;
        private DevExpress.XtraEditors.SpinEdit spnEdtPenWidth;
        private DevExpress.XtraEditors.RadioGroup rdgrpDisplayNgAlogrithmToolIds;
        private DevExpress.XtraEditors.RadioGroup rdoDetectFeedMode;
        private DevExpress.XtraEditors.RadioGroup rdoSaveNgRoi;
        private DevExpress.XtraEditors.LabelControl lblSaveNgResolution;
        private DevExpress.XtraEditors.SpinEdit spinSaveNgResolution;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSaveNgFormat;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSaveRawFormat;
        private DevExpress.XtraEditors.RadioGroup rdoSaveNgImage;
        private DevExpress.XtraEditors.CheckEdit chkIsOnlyNGRoi;
        private DevExpress.XtraEditors.CheckEdit chkIsEnableRenderCamera;
        private DevExpress.XtraEditors.SpinEdit spinRenderCameraInterval;
        private DevExpress.XtraEditors.RadioGroup radioDetectRefreshMode;
        private DevExpress.XtraEditors.SpinEdit spinUiRefreshInterval;
        private DevExpress.XtraEditors.RadioGroup radioDetectMode;
        private DevExpress.XtraEditors.RadioGroup rdoSaveRawImage;
        private DevExpress.XtraEditors.SpinEdit spinSaveRawResolution;
        private DevExpress.XtraEditors.LabelControl lblSaveRawResolution;
        /// <summary>
        /// Index 1 means physical units and any other index means pixels when GetDataFromUI sets
        /// DisplayWithPhysicalUnit.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup UnitType;
        private System.Windows.Forms.TextBox textBox1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem46;
        private DevExpress.XtraLayout.LayoutControlItem 图像线宽;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem49;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem50;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem61;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem62;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSetting2;
        private DevExpress.XtraLayout.LayoutControl layoutControlLighting;
        /// <summary>
        /// Its items are IO model ids: the brand handler selects one by IndexOf, and GetDataFromUI
        /// builds IOModel from its Text, which is empty when nothing is selected.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbIOBrand;
        private DevExpress.XtraEditors.SimpleButton bntLightClose;
        private DevExpress.XtraEditors.SimpleButton btnLightOpen;
        private DevExpress.XtraEditors.SpinEdit spnLightValue;
        private DevExpress.XtraEditors.SpinEdit spnLightChannel;
        /// <summary>
        /// Hidden for IO-driven brands; its Text is written into _lightSetting.COMPort both by the
        /// light test and on OK.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbLightControllerPort;
        private DevExpress.XtraEditors.SpinEdit spnLightControllerChannels;
        private DevExpress.XtraEditors.ComboBoxEdit cmbLightControllerBrand;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        /// <summary>
        /// Shown for serial light controllers and hidden for IO-driven ones;
        /// layoutControlItemIoBrand does the opposite.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLightControllerPort;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIoBrand;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSetting3;
        private DevExpress.XtraLayout.LayoutControl layoutControlFTP;
        private DevExpress.XtraEditors.SimpleButton btnFTPTest;
        private DevExpress.XtraEditors.TextEdit txtDir;
        private DevExpress.XtraEditors.TextEdit txtPwd;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.TextEdit txtPort;
        private DevExpress.XtraEditors.TextEdit txtHost;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSetting4;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton btnConfigPLCOutput;
        private DevExpress.XtraEditors.TextEdit txtPLCTimeOut;
        private DevExpress.XtraEditors.ComboBoxEdit cmbPLCBrand;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraTab.XtraTabPage tbpComSetting;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.TextEdit txtCOMEndChars;
        private DevExpress.XtraEditors.TextEdit txtComData;
        private DevExpress.XtraEditors.SimpleButton btnComTest;
        /// <summary>
        /// Index is offset by one to form StopBits, so index 0 saves StopBits.One.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbComControllerStopBits;
        private DevExpress.XtraEditors.ComboBoxEdit cmbComControllerDataBits;
        /// <summary>
        /// The selected index is cast straight to Parity, so the item order must follow the enum.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbComControllerParity;
        /// <summary>
        /// Its Text is parsed as an integer both on OK and in the COM test.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbComControllerBaudRate;
        private DevExpress.XtraEditors.ComboBoxEdit cmbComControllerPort;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;
        private DevExpress.XtraTab.XtraTabPage tbpBarCodeScanner;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraEditors.TextEdit txtBarCodeTimeout;
        /// <summary>
        /// Shows the last scanned code's length check: index 0 valid, index 1 invalid.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgpBarCodeValidOrNot;
        private DevExpress.XtraEditors.TextEdit txtBarCodeMaxLength;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtBarCodeMinLength;
        private DevExpress.XtraEditors.RadioGroup rgpContinueDetectionForInvalidBarCode;
        private DevExpress.XtraEditors.SimpleButton btnRefreshBarCodeScanners;
        /// <summary>
        /// Its Tag stores whether the scanner is listening, and its text switches between start and
        /// stop.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnScanBarCode;
        private DevExpress.XtraEditors.TextEdit txtBarCode;
        private DevExpress.XtraEditors.RadioGroup rgpNeed2VerifyWorkpieceBarCode;
        /// <summary>
        /// Indexes line up with _barCodeScanners because both are rebuilt together on refresh.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbBarCodeScanners;
        private DevExpress.XtraEditors.RadioGroup rgpEnable2KeyInBarCode;
        private DevExpress.XtraEditors.RadioGroup rgpNeed2VerifyLotBarCode;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem51;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem52;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem53;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem58;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem55;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem56;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem60;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem59;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem57;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem54;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem63;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem64;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageVariables;
        private DevExpress.XtraLayout.LayoutControl layoutControlVariables;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlVariables;
        private DevExpress.XtraGrid.GridControl gridGlobalVariable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridGlobalVariableView;
        private DevExpress.XtraGrid.Columns.GridColumn ocrName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTxtEditor;
        private DevExpress.XtraGrid.Columns.GridColumn ocrCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemCodeEditor;
        private DevExpress.XtraGrid.Columns.GridColumn ocrValue;
        private DevExpress.XtraEditors.PanelControl pnlTopVariableBar;
        private DevExpress.XtraEditors.SimpleButton btnAddVariable;
        private DevExpress.Utils.ImageCollection smallIcoList;
        private System.Windows.Forms.Label tipMessage;
        private DevExpress.XtraEditors.SimpleButton btnDeleteVariable;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupVariable;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupVariableT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemValues;
        /// <summary>
        /// Never stays selected: choosing it opens FrmIOControlSetting and the change is cancelled.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tbpIOSetting;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;

        /// <summary>
        /// 初始化 <see cref="FrmGlobalSetting"/>; a current project must be loaded, since the IO
        /// setting is read from it.
        /// </summary>
        public FrmGlobalSetting()
        {
            // Creates every control; everything after it relies on them existing.
            InitializeComponent();
            // This must follow InitializeComponent, since it fills and hooks controls the designer
            // creates; InitFormData needs the format lists it fills.
            InitializeMyComponent();
            // Loads the current settings into the controls, after the format lists and grid events
            // are in place.
            InitFormData();
        }

        /// <summary>
        /// Adds what the designer does not: window dragging, the image format lists and the
        /// variable grid's editing events.
        /// </summary>
        private void InitializeMyComponent()
        {
            // Pressing the mouse on the main group box moves the whole window through
            // WinFormUtil.DragMoveEventHandler with this form's handle.
            groupMainContainer.MouseDown += (sender, args) =>
            {
                WinFormUtil.DragMoveEventHandler(Handle, args);
            };

            // Raw and NG images get the same formats, the ones the image save queue writes.
            cmbSaveRawFormat.Properties.Items.Clear();
            // The list is cleared before adding, so the combo holds each format only once.
            cmbSaveRawFormat.Properties.Items.AddRange(ImageSaveQueue.SaveImageFormats);
            cmbSaveNgFormat.Properties.Items.Clear();
            cmbSaveNgFormat.Properties.Items.AddRange(ImageSaveQueue.SaveImageFormats);

            // ShowingEditor, CellValueChanging and CellValueChanged on the variable grid are
            // routed to this form's handlers.
            this.gridGlobalVariableView.ShowingEditor += GridGlobalVariableView_ShowingEditor;
            this.gridGlobalVariableView.CellValueChanging += GridGlobalVariableView_CellValueChanging;
            this.gridGlobalVariableView.CellValueChanged += GridGlobalVariableView_CellValueChanged;
        }

        /// <summary>
        /// Ends initialization and resumes layout for the tabs Part5 leaves open (the project
        /// defaults, devices, COM, barcode and variables tabs) and for the form, so call it last.
        /// </summary>
        private void InitializeComponentPart6()
        {
            this.xtraTabPageSetting1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDefault)).EndInit();
            this.layoutControlDefault.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoResetSequence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionObjectPoolSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtY4NgAlgorithmToolId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtX4NgAlgorithmToolId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtPenWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgrpDisplayNgAlogrithmToolIds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoDetectFeedMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveNgRoi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveNgResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSaveNgFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSaveRawFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveNgImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsOnlyNGRoi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEnableRenderCamera.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRenderCameraInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDetectRefreshMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUiRefreshInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDetectMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveRawImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveRawResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.图像线宽)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem61)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem62)).EndInit();
            this.xtraTabPageSetting2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLighting)).EndInit();
            this.layoutControlLighting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbIOBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLightControllerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightControllerChannels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLightControllerBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLightControllerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIoBrand)).EndInit();
            this.xtraTabPageSetting3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlFTP)).EndInit();
            this.layoutControlFTP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            this.xtraTabPageSetting4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPLCTimeOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPLCBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            this.tbpComSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCOMEndChars.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerStopBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerDataBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerParity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerBaudRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).EndInit();
            this.tbpBarCodeScanner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpBarCodeValidOrNot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeMaxLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeMinLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpContinueDetectionForInvalidBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpNeed2VerifyWorkpieceBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBarCodeScanners.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpEnable2KeyInBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpNeed2VerifyLotBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem58)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem59)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem57)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem63)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem64)).EndInit();
            this.xtraTabPageVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlVariables)).EndInit();
            this.layoutControlVariables.ResumeLayout(false);
            this.xtraScrollableControlVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalVariableView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTxtEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCodeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopVariableBar)).EndInit();
            this.pnlTopVariableBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smallIcoList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVariableT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            this.ResumeLayout(false);
        }

        #region 保存
        /// <summary>
        /// OK runs validate, copy, save, in that order, and closes only when all three succeed.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Any exception from the copy or save is shown and the dialog stays open; values
            // already copied remain in the in-memory settings.
            try
            {
                // On a failed check the dialog stays open, and nothing has been copied into the
                // settings yet.
                if (!CheckFormData())
                {
                    return;
                }

                // Must come before SaveFormData, which persists only what has been copied into the
                // setting objects.
                GetDataFromUI();
                // Persists AppSetting and writes the device settings into the current project.
                SaveFormData();
                // DialogResult is set before Close so the caller of ShowDialog receives OK.
                DialogResult = DialogResult.OK;
                // Closing after DialogResult is set lets ShowDialog return OK to the caller.
                Close();
            }
            catch (Exception ex)
            {
                // The exception's message is appended to the error text.
                XtraMessageBox.Show("保存数据出错:" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Changes applied as soon as they are made, such as the language, the open forms' font, a
        /// separately saved security tab or the light port written by a test, are not rolled back.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Cancel only closes the dialog; it saves nothing itself.
            DialogResult = DialogResult.Cancel;
            // Ends the modal dialog with Cancel.
            Close();
        }

        /// <summary>
        /// Checks what GetDataFromUI would otherwise throw on halfway, since it writes into the
        /// live AppSetting objects.
        /// </summary>
        private bool CheckFormData()
        {
            // 继电器通讯
            if (txtCOMEndChars.Text.Length > 0)
            {
                try
                {
                    // The result is discarded; the call only checks that the text parses, since
                    // StringToByteArray throws on text it cannot read.
                    Util.StringToByteArray(txtCOMEndChars.Text);
                }
                catch (Exception)
                {
                    // ShowInvalid shows the hint, selects the COM tab, focuses the box and returns
                    // false.
                    return ShowInvalid(txtCOMEndChars, "请填入合法的结束符，如0x0D");
                }
            }

            // 判断NG的X，Y是否为空
            if (string.IsNullOrWhiteSpace(txtX4NgAlgorithmToolId.Text))
            {
                // A blank X would leave the NG tool id position without a value in GetDataFromUI.
                return ShowInvalid(txtX4NgAlgorithmToolId, "X不能为空");
            }
            if (string.IsNullOrWhiteSpace(txtY4NgAlgorithmToolId.Text))
            {
                // Same check for Y; both are needed before the Point can be built.
                return ShowInvalid(txtY4NgAlgorithmToolId, "Y不能为空");
            }

            // Reached only when every check above passed.
            return true;
        }

        /// <summary>
        /// Shows the message and brings the control's tab and the control forward; always false.
        /// </summary>
        private bool ShowInvalid(Control control, string message)
        {
            // The message is shown before switching tabs, so the user reads it first and then
            // lands on the field.
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Walks up the parent chain to the nearest tab page, for example from the end-char box
            // through its layout control to the COM page.
            Control page = control.Parent;
            while (page != null && !(page is XtraTabPage))
            {
                page = page.Parent;
            }
            // Selecting the page makes the control visible, so the Focus call below can reach it.
            xtraTabControl.SelectedTabPage = page as XtraTabPage;
            // The cursor lands in the rejected field.
            control.Focus();
            return false;
        }

        /// <summary>
        /// Copies every tab into AppSetting.Instance and its setting objects. Call it after
        /// CheckFormData.
        /// </summary>
        private void GetDataFromUI()
        {
            #region 常规
            // The live singleton: every assignment below changes the running application's setting
            // at once, before anything is saved.
            var appSetting = AppSetting.Instance;
            // The font combo's EditValue is converted to a float point size.
            appSetting.FontSize = Convert.ToSingle(cmbFontSize.EditValue);
            appSetting.Color4OK = colorPicEditOK.Color;
            appSetting.Color4NG = colorPicEditNG.Color;
            appSetting.Color4DetectionRegion = colorPicEditDetectionRegion.Color;
            appSetting.Color4MaskRegion = colorPicEditMaskRegion.Color;
            // Spin values are decimals, so Convert.ToInt32 rounds them to whole numbers.
            appSetting.FinishedProjectDetectionCacheTime = Convert.ToInt32(speFinishedProjectDetectionCacheTime.Value);
            appSetting.RetryTimes4CameraCapturingImage = Convert.ToInt32(spnRetryTimes.Value);
            appSetting.WorkerThreadCount = Convert.ToInt32(spinWorkerThread.Value);
            // The radio groups' EditValue is turned into a bool with ParseBool.
            appSetting.ApplicationStarupFullScreen = rdoStarupFullScreen.EditValue.ParseBool();
            appSetting.ResetStatisticInfoAfterStartingApplication = rdoResetStatisticsInfoAfterStartingApplication.EditValue.ParseBool();
            // Both disk space thresholds are whole gigabytes.
            appSetting.MinDiskFreeSpace4RawImageInGB = Convert.ToInt32(seMinDiskFreeSpace4RawImage.Value);
            appSetting.MinDiskFreeSpace4NgImageInGB = Convert.ToInt32(seMinDiskFreeSpace4NgImage.Value);
            appSetting.ColorTileItemForce = colorTileItemForce.Color;
            appSetting.ColorTileItemFocuesdBorder = colorPickTileBorder.Color;
            // The image scale stays fractional, unlike the integer spinners above.
            appSetting.CanvasRenderImageScale = Convert.ToSingle(spinRenderImageScale.Value);
            appSetting.ApplicationStarupListening = rdoStarupStartListening.EditValue.ParseBool();
            #endregion

            #region 安全
            // Security values are copied here too, so OK saves them even if the security tab's own
            // save button was never pressed.
            appSetting.PasswordEnabled = ckbEnablePassword.Checked;
            appSetting.EnterPasswordIntervalInMinute = Convert.ToInt32(spnInterval.Value);
            #endregion

            #region 新建项目的默认设置
            // 显示模式， 像素 或 物理单位
            _defaultSetting.DisplayWithPhysicalUnit = (UnitType.SelectedIndex == 1);
            // Pen width and font size keep their fractional part.
            _defaultSetting.PenWidth = Convert.ToSingle(spnEdtPenWidth.Value);
            _defaultSetting.FontSize = Convert.ToSingle(spnEdtFontSize.Value);

            _defaultSetting.SaveRawImage = rdoSaveRawImage.EditValue.ParseBool();
            // An empty format combo stores null rather than an empty string.
            _defaultSetting.SaveRawImageFormat = cmbSaveRawFormat.EditValue?.ToString();
            // This is the halving step shown by ImageResolution2Save_EditValueChanged, not a pixel
            // count.
            _defaultSetting.SaveRawImageResolution = spinSaveRawResolution.Value.ParseInt();

            _defaultSetting.SaveNGImage = rdoSaveNgImage.EditValue.ParseBool();
            _defaultSetting.SaveNgImageFormat = cmbSaveNgFormat.EditValue?.ToString();
            _defaultSetting.SaveResultImageResolution = spinSaveNgResolution.Value.ParseInt();
            // Whether saved NG result images include the NG algorithm region.
            _defaultSetting.SaveResultImageNgAlgorithmRoi = rdoSaveNgRoi.EditValue.ParseBool();

            _defaultSetting.DisplayResultAlgorithmIds = rdgrpDisplayNgAlogrithmToolIds.EditValue.ParseBool();
            // The NG tool id text is placed at this point; CheckFormData has ensured neither box
            // is blank.
            _defaultSetting.ResultAlgorithmToolIdsStringLocation = new Point(txtX4NgAlgorithmToolId.EditValue.ParseInt(), txtY4NgAlgorithmToolId.EditValue.ParseInt());

            // The radio group's value is cast straight to the DetectionMode enum, so its item
            // values must match the enum values.
            _defaultSetting.DetectionMode = (DetectionMode)radioDetectMode.EditValue.ParseInt();
            _defaultSetting.DetectRefreshMode = radioDetectRefreshMode.EditValue.ParseInt();
            // Refresh mode and interval are stored as plain integers.
            _defaultSetting.DetectRefreshInterval = spinUiRefreshInterval.EditValue.ParseInt();
            _defaultSetting.IsOnlyRenderNgRoi = chkIsOnlyNGRoi.Checked;
            // The camera view refresh interval, used together with IsEnableCameraRefresh.
            _defaultSetting.CameraRefreshInterval = spinRenderCameraInterval.EditValue.ParseInt();
            _defaultSetting.IsEnableCameraRefresh = chkIsEnableRenderCamera.Checked;

            _defaultSetting.DetectionFeedMode = rdoDetectFeedMode.EditValue.ParseInt();
            // Size of the detection object pool for new projects.
            _defaultSetting.DetectionObjectPoolSize = Convert.ToInt32(txtDetectionObjectPoolSize.Value);
            _defaultSetting.DetectAutoResetSequence = chkAutoResetSequence.Checked;

            // 检测变量: rows left without a Code are dropped.
            _defaultSetting.Variables = _algorithmVariables.Where(x => !string.IsNullOrWhiteSpace(x.Code)).ToList();
            #endregion

            #region 光源控制器设置
            // The brand text becomes the light controller's model; a blank combo passes null.
            _lightSetting.Model = new PeripheralModel(cmbLightControllerBrand.EditValue?.ToString());
            _lightSetting.COMPort = cmbLightControllerPort.EditValue?.ToString();
            // The light controller Id is taken from the model just built, so Model has to be set
            // first.
            _lightSetting.Id = _lightSetting.Model.Id;
            // Number of channels the controller drives, from the channel count spinner.
            _lightSetting.Channels = Convert.ToInt32(spnLightControllerChannels.EditValue);
            // Built from Text, so for serial brands, where the brand handler clears the IO combo,
            // the IO model is made from an empty string.
            _lightSetting.IOModel = new PeripheralModel(cmbIOBrand.Text);
            #endregion

            #region FTP
            // Host, user, password and folder are trimmed; the port is not.
            _ftpSetting.Host = txtHost.Text.Trim();
            // A non-numeric port throws here and BtnOK_Click reports it, after the general and
            // default settings above have already been copied.
            _ftpSetting.Port = Convert.ToInt32(txtPort.Text);
            _ftpSetting.Username = txtUserName.Text.Trim();
            _ftpSetting.Password = txtPwd.Text.Trim();
            _ftpSetting.Dir = txtDir.Text.Trim();
            #endregion

            // PLC brand from the combo; the timeout below is in milliseconds.
            _plcSetting.Brand = cmbPLCBrand.EditValue?.ToString();
            _plcSetting.TimeOutInMs = Convert.ToInt32(txtPLCTimeOut.Text);

            #region COM通讯
            // The port is read from the combo's Text, so a typed port name is accepted as well.
            _comSetting.COMPort = cmbComControllerPort.Text;
            // Baud rate and data bits are parsed from the combos' text.
            _comSetting.BaudRate = Convert.ToInt32(cmbComControllerBaudRate.Text);
            // The combo index is cast straight to Parity (None, Odd, Even, Mark, Space = 0..4), and
            // StopBits has None at 0, so combo index 0 is One; InitFormData reads them back the same
            // way.
            _comSetting.Parity = (Parity)cmbComControllerParity.SelectedIndex;
            _comSetting.DataBits = Convert.ToInt32(cmbComControllerDataBits.Text);
            _comSetting.StopBits = (StopBits)(cmbComControllerStopBits.SelectedIndex + 1);
            // Each parsed byte becomes one char with the same code, so 0D0A is stored as "\r\n";
            // an empty box stores no end chars.
            _comSetting.EndChars = txtCOMEndChars.Text.Length > 0 ? string.Join("", Util.StringToByteArray(txtCOMEndChars.Text).Select(x => (char)x).ToArray()) : string.Empty;
            #endregion

            #region 扫码枪设置
            // Index 0 of each of these radio groups means yes.
            _barCodeSetting.Enable2KeyInBarCode = rgpEnable2KeyInBarCode.SelectedIndex == 0;
            // Whether lot barcodes are verified; index 0 means yes.
            _barCodeSetting.NeedToVerifyLotBarCode = rgpNeed2VerifyLotBarCode.SelectedIndex == 0;
            // Whether each workpiece barcode is verified.
            _barCodeSetting.NeedToVerifyWorkpieceBarCode = rgpNeed2VerifyWorkpieceBarCode.SelectedIndex == 0;
            // Whether detection goes on after an invalid barcode.
            _barCodeSetting.ContinueDetectionForInvalidBarCode = rgpContinueDetectionForInvalidBarCode.SelectedIndex == 0;
            // The barcode wait time, in milliseconds.
            _barCodeSetting.Timeout4DetectionInMs = Convert.ToInt32(txtBarCodeTimeout.Text);

            // The combo items are built from _barCodeScanners in the same order. With no
            // selection, the scanner identity is stored as empty strings and zero ids.
            var hidDevice = cmbBarCodeScanners.SelectedIndex < 0 ? null : _barCodeScanners[cmbBarCodeScanners.SelectedIndex];
            // A missing device gives empty strings and zero ids, not null.
            _barCodeSetting.Scanner.Manufacturer = hidDevice?.Manufacturer ?? string.Empty;
            _barCodeSetting.Scanner.Product = hidDevice?.Product ?? string.Empty;
            _barCodeSetting.Scanner.VenderId = hidDevice?.VendorId ?? 0;
            _barCodeSetting.Scanner.ProductId = hidDevice?.ProductId ?? 0;

            // The rule list is replaced each time by a single length rule.
            _barCodeSetting.Rules = new IRule[]
            {
                new LengthRule
                {
                    // Both lengths are parsed here; text that is not a number throws, and
                    // BtnOK_Click reports it.
                    MinLength = Convert.ToInt32(txtBarCodeMinLength.Text),
                    MaxLength = Convert.ToInt32(txtBarCodeMaxLength.Text),
                }
            };
            #endregion
        }

        /// <summary>
        /// Writes the app setting, and gives the current project the machine's device settings at
        /// once, as FrmMain does when it loads a project.
        /// </summary>
        private void SaveFormData()
        {
            // Writes AppSetting.Instance, including the new-project defaults and the security
            // values copied above.
            AppSetting.Save();
            // The current project must exist; the constructor's summary states the same
            // requirement.
            var project = ProjectManager.CurrentProject;
            // Each setting object is stored under its own ProjectSettingType, so the project picks
            // up the machine's devices without being reopened.
            project.SaveSetting(ProjectSettingType.LightController, _lightSetting);
            project.SaveSetting(ProjectSettingType.FTP, _ftpSetting);
            project.SaveSetting(ProjectSettingType.PLC, _plcSetting);
            project.SaveSetting(ProjectSettingType.PluginCommunication, _comSetting);
            project.SaveSetting(ProjectSettingType.BarCode, _barCodeSetting);
        }
        #endregion

        #region 常规、安全
        /// <summary>
        /// Runs after the form is first shown, once all controls exist.
        /// </summary>
        private void FrmGlobalSetting_Shown(object sender, EventArgs e)
        {
            // A language switch reloads only the forms open at that moment, so this form takes
            // the current language's texts itself when it opens.
            MultilanguageManager.EntryInstance.LoadForm(this);
        }

        /// <summary>
        /// Changes the language as soon as a new one is chosen, not on OK.
        /// </summary>
        private void cmbLanguages_SelectedValueChanged(object sender, EventArgs e)
        {
            // The items are the languages' ToString ("LocaleName (Code)"); clearing the list
            // raises this with no selection.
            var language = MultilanguageManager.EntryInstance.Languages.FirstOrDefault(x => x.ToString() == cmbLanguages.SelectedItem?.ToString());
            // No match, such as an empty selection, leaves the language unchanged.
            if (language == null)
            {
                return;
            }

            // Every open form, this one included, is reloaded in the new language; switching to
            // the current language changes nothing.
            MultilanguageManager.ChangeLanguage(language);
        }

        /// <summary>
        /// Applies a new font size to the open forms as soon as it is chosen.
        /// </summary>
        private void cmbFontSize_SelectedValueChanged(object sender, EventArgs e)
        {
            // Loading the form sets the size too; only a choice on the shown form changes the open
            // forms. AppSetting.FontSize is written on OK.
            if (!Visible || cmbFontSize.SelectedIndex < 0)
            {
                return;
            }

            // Keeps this form's font family and changes only the size, for example to 12 when "12"
            // is chosen.
            DevExpressLanguageFormProvider.ChangeFormFont(new Font(Font.FontFamily, Convert.ToSingle(cmbFontSize.SelectedItem)));
        }

        /// <summary>
        /// Runs on each toggle of the password checkbox.
        /// </summary>
        private void ckbEnablePassword_CheckedChanged(object sender, EventArgs e)
        {
            // The security fields can only be edited while a password is enabled.
            lytctrlSecuritySetting.Enabled = ckbEnablePassword.Checked;
        }

        /// <summary>
        /// Saves the security tab on its own: the password switch and interval into the app
        /// setting, and, when a new password is typed, the signed-in user's new password.
        /// </summary>
        private void btnSaveSecuritySetting_Click(object sender, EventArgs e)
        {
            // Any exception, including a failed save, is shown instead of being thrown.
            try
            {
                // The password is changed only when passwords are enabled and a new one was typed;
                // if the change fails, nothing below is saved.
                if (ckbEnablePassword.Checked && txtNewPassword.Text.Trim().Length > 0 && !ChangePassword())
                {
                    return;
                }

                // These values are saved right away, not on OK, so Cancel does not undo them.
                AppSetting.Instance.PasswordEnabled = ckbEnablePassword.Checked;
                AppSetting.Instance.EnterPasswordIntervalInMinute = Convert.ToInt32(spnInterval.Value);
                // Saves the whole AppSetting, so anything GetDataFromUI had already copied is
                // written too.
                AppSetting.Save();
                // Confirms the save; the dialog stays open.
                XtraMessageBox.Show("安全设置已保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("保存数据出错:" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The same checks as the change-password form: a signed-in user, the old password, and a
        /// new password equal to its confirmation.
        /// </summary>
        private bool ChangePassword()
        {
            // Spaces around all three password boxes are trimmed before comparing.
            string oldPassword = txtOldPassword.Text.Trim();
            string newPassword = txtNewPassword.Text.Trim();
            // The user signed in to this session; the password cannot change without one.
            var user = SessionManager.User;
            if (user == null)
            {
                XtraMessageBox.Show("没有登录的用户", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The confirmation is checked before the old password, so a mismatch is reported
            // first.
            if (newPassword != txtConfirmPassword.Text.Trim())
            {
                XtraMessageBox.Show("新密码和确认密码不一致", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNewPassword.Focus();
                return false;
            }
            // The stored password is compared directly with the typed old one.
            if (user.Password != oldPassword)
            {
                XtraMessageBox.Show("旧密码输入错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOldPassword.Focus();
                return false;
            }

            // The new password and modification details are set on the session's user object
            // before it is stored.
            user.Password = newPassword;
            user.ModifyTime = DateTime.Now;
            // The user is recorded as having changed their own record.
            user.ModifyUser = user.Id;
            // The repository is disposed as soon as the update is done.
            using (var userRepository = new UserRepository())
            {
                userRepository.Update(user);
            }
            // Clearing all three boxes keeps a second save from trying the change again.
            txtOldPassword.Text = txtNewPassword.Text = txtConfirmPassword.Text = string.Empty;
            return true;
        }
        #endregion

        #region 默认设置
        /// <summary>
        /// Shared by both resolution spinners; each spinner's Tag picks which label it updates.
        /// </summary>
        private void ImageResolution2Save_EditValueChanged(object sender, EventArgs e)
        {
            // A sender that is not a SpinEdit gives null and is ignored.
            var control = sender as SpinEdit;
            // The spinner's Tag picks which label is updated, "Raw" or "Ng".
            if (control == null || control.Tag == null)
            {
                return;
            }

            // Each step of the spinner halves width and height again: 2 gives 1/4 of each side.
            var text = "保存后的图像宽高各为原图的1/" + Math.Pow(2, control.Value.ParseInt());
            // Value 0 gives "1/1" (full size), value 3 gives "1/8".
            if (control.Tag.ToString() == "Raw")
            {
                lblSaveRawResolution.Text = text;
            }
            else if (control.Tag.ToString() == "Ng")
            {
                // Other Tag values update no label.
                lblSaveNgResolution.Text = text;
            }
        }
        #endregion

        #region 光源、FTP、PLC
        /// <summary>
        /// Runs when the brand changes, including when the form loads its values.
        /// </summary>
        private void CmbLightControllerBrand_EditValueChanged(object sender, EventArgs e)
        {
            // The plugin factory creates a controller for the brand; a null result goes to the
            // serial branch below.
            var lightController = PluginManager.Instance.GetFactory<ILightControllerFactory>().GetController(cmbLightControllerBrand.EditValue?.ToString());
            // A controller driven through IO outputs needs an IO model instead of a serial port.
            // The two layout items swap visibility, and ControlByIO is kept in step with the
            // chosen brand.
            if (lightController is BaseIOLightController)
            {
                layoutControlItemIoBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlItemLightControllerPort.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                // A light setting with no IO model id of its own falls back to the project's IO
                // control model.
                var ioType = string.IsNullOrWhiteSpace(_lightSetting.IOModel.Id) ? _ioControlSetting?.Model.Id : _lightSetting.IOModel.Id;
                // IndexOf returns -1 for an id not in the list, which leaves the IO combo empty.
                cmbIOBrand.SelectedIndex = cmbIOBrand.Properties.Items.IndexOf(ioType);
                // Written straight into _lightSetting, not held until OK.
                _lightSetting.ControlByIO = true;
            }
            else
            {
                layoutControlItemIoBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemLightControllerPort.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                // Serial brands have no IO model, so the selection is cleared.
                cmbIOBrand.SelectedIndex = -1;
                _lightSetting.ControlByIO = false;
            }
        }

        /// <summary>
        /// This builds a controller for the chosen brand, connects with the on-screen port, lights
        /// one channel at the spinner's brightness and disconnects.
        /// </summary>
        private void btnLightOpen_Click(object sender, EventArgs e)
        {
            // Null means the message box has already explained why.
            var lightController = GetTestLightController();
            if (lightController == null)
            {
                return;
            }
            // The channel spinner counts from 1 and the controller from 0.
            lightController.OpenLight((int)spnLightChannel.Value - 1, (int)spnLightValue.Value);
            // Each test connects again and releases the controller right away, so nothing stays
            // connected between clicks.
            lightController.Uninit();
        }

        /// <summary>
        /// Turns the same channel off, with the same connect and release steps as the open test.
        /// </summary>
        private void bntLightClose_Click(object sender, EventArgs e)
        {
            var lightController = GetTestLightController();
            if (lightController == null)
            {
                return;
            }
            // Same 1-based to 0-based channel shift as the open test.
            lightController.CloseLight((int)spnLightChannel.Value - 1);
            lightController.Uninit();
        }

        /// <summary>
        /// The chosen brand's controller, connected with the on-screen port, or null after saying
        /// why not. The port is written into _lightSetting, as the project form does.
        /// </summary>
        private ILightController GetTestLightController()
        {
            // Reads the brand's Text rather than its EditValue.
            var lightController = PluginManager.Instance.GetFactory<ILightControllerFactory>().GetController(cmbLightControllerBrand.Text);
            if (lightController == null)
            {
                XtraMessageBox.Show("请先选择光源控制器", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            // Changes the shared setting, so the tested port is also what OK saves.
            _lightSetting.COMPort = cmbLightControllerPort.Text;
            // The controller gets the form's own setting object, not a copy made here.
            lightController.Setting = _lightSetting;
            // Init connects to the controller; false means it failed and the user is told.
            if (!lightController.Init())
            {
                XtraMessageBox.Show("光源控制器连接错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return lightController;
        }

        /// <summary>
        /// Lists the on-screen folder on the on-screen FTP server with the on-screen account.
        /// </summary>
        private void btnFTPTest_Click(object sender, EventArgs e)
        {
            // Blank host or a port that is not an integer stops the test before any request.
            if (txtHost.Text.Trim().Length == 0 || !int.TryParse(txtPort.Text, out int port))
            {
                XtraMessageBox.Show("请填写FTP地址和端口", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                var request = (FtpWebRequest)WebRequest.Create(new UriBuilder("ftp", txtHost.Text.Trim(), port, txtDir.Text.Trim()).Uri);
                // Listing the folder checks the address, the account and the folder in one
                // request.
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(txtUserName.Text.Trim(), txtPwd.Text.Trim());
                // Gives up after 5000 ms.
                request.Timeout = 5000;
                // Success means the server accepted the listing request; the response is disposed
                // without being read.
                using (request.GetResponse())
                {
                }
                XtraMessageBox.Show("连接成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Timeouts, login and path errors all arrive as exceptions and are shown with
                // their message.
                XtraMessageBox.Show("FTP连接失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only shows a warning; nothing is sent to the PLC.
        /// </summary>
        private void btnConfigPLCOutput_Click(object sender, EventArgs e)
        {
            // PLC output cannot be tested from this dialog; the button only shows a warning.
            XtraMessageBox.Show("PLC暂时无法测试!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region COM端口测试
        private void btnComTest_Click(object sender, EventArgs e)
        {
            // The port, baud rate, data bits and end chars are checked here, since this test does
            // not go through CheckFormData.
            if (cmbComControllerPort.Text.Length == 0)
            {
                XtraMessageBox.Show("请选择COM端口", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbComControllerPort.Focus();
                return;
            }
            // The baud rate must parse as an integer, for example "9600".
            if (!int.TryParse(cmbComControllerBaudRate.Text, out int baudRate))
            {
                XtraMessageBox.Show("请填入合法的波特率", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbComControllerBaudRate.Focus();
                return;
            }
            // The data bits value must also parse as an integer.
            if (!int.TryParse(cmbComControllerDataBits.Text, out int dataBits))
            {
                XtraMessageBox.Show("请填入合法的数据位", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbComControllerDataBits.Focus();
                return;
            }
            // Stays empty when no end chars are given.
            string endChars = string.Empty;
            try
            {
                if (txtCOMEndChars.Text.Length > 0)
                {
                    // Each parsed byte becomes one char, as in GetDataFromUI.
                    endChars = string.Join("", Util.StringToByteArray(txtCOMEndChars.Text).Select(x => (char)x).ToArray());
                }
            }
            catch (Exception)
            {
                // Same hint that CheckFormData shows for this box.
                XtraMessageBox.Show("请填入合法的结束符，如0x0D", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtCOMEndChars.Focus();
                return;
            }

            // The same conversions as GetDataFromUI, so the test uses the settings that get saved.
            COMCommication com = new COMCommication();
            // OpenComPort returns false rather than throwing, and the reason is read from
            // LastError.
            if (!com.OpenComPort(cmbComControllerPort.Text, baudRate, (Parity)cmbComControllerParity.SelectedIndex, dataBits, (StopBits)(cmbComControllerStopBits.SelectedIndex + 1)))
            {
                XtraMessageBox.Show($"COM打开失败：{com.LastError}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (txtComData.Text.Length > 0)
            {
                // The end chars are appended to the test text, for example "ABC" with 0x0D is sent
                // as "ABC\r".
                com.Send(txtComData.Text + endChars);
                XtraMessageBox.Show("测试数据发送成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // No test data: opening the port is the whole test.
                XtraMessageBox.Show("连接成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The port stays open until the message box is dismissed.
            com.CloseComPort();
        }
        #endregion

        #region 扫码枪
        /// <summary>
        /// Fills the scanner combo with the keyboard-type HID devices currently attached.
        /// </summary>
        private void btnRefreshBarCodeScanners_Click(object sender, EventArgs e)
        {
            // The list is replaced and the combo rebuilt from it, keeping the two indexes aligned.
            _barCodeScanners = HidDevice.GetKeyboardDeviceList();
            // The old text is cleared so nothing from the previous list stays shown.
            cmbBarCodeScanners.Text = string.Empty;
            cmbBarCodeScanners.Properties.Items.Clear();
            // Each item reads "Name, Manufacturer" for the device at the same index.
            cmbBarCodeScanners.Properties.Items.AddRange(_barCodeScanners.Select(x => $"{x.Name}, {x.Manufacturer}").ToArray());
            if (cmbBarCodeScanners.Properties.Items.Count > 0)
            {
                // The first device is selected when any were found; an empty list leaves no
                // selection.
                cmbBarCodeScanners.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Toggles listening on or off with one button.
        /// </summary>
        private void btnScanBarCode_Click(object sender, EventArgs e)
        {
            // Tag holds the listening state; an unset Tag converts to false.
            if (!Convert.ToBoolean(btnScanBarCode.Tag))
            {
                // Listening needs a selected device.
                if (cmbBarCodeScanners.SelectedIndex == -1)
                {
                    XtraMessageBox.Show("请选择扫码枪", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Starts listening on the selected device.
                StartMonitorBarCodeScanner();
            }
            else
            {
                // Stops listening and releases the scanner.
                StopMonitorBarCodeScanner();
            }
        }

        private void StartMonitorBarCodeScanner()
        {
            // Moves focus onto the result radio group before listening starts.
            rgpBarCodeValidOrNot.Focus();
            // The scanner is bound to this form's window handle and the chosen device.
            _barCodeScanner = new SysaLix.BarCodeScanner.BarCodeScanner(Handle, _barCodeScanners[cmbBarCodeScanners.SelectedIndex], false);
            // Every scan is sent to DisplayBarCode.
            _barCodeScanner.ScanEvent += DisplayBarCode;
            // The next click now stops listening.
            btnScanBarCode.Tag = true;
            btnScanBarCode.Text = "停止监听";
        }

        private void StopMonitorBarCodeScanner()
        {
            if (_barCodeScanner != null)
            {
                // The field is cleared, so a second call (leaving the tab, then closing) does
                // nothing.
                _barCodeScanner.ScanEvent -= DisplayBarCode;
                // Disposing releases the scanner's hold on the device and the window.
                _barCodeScanner.Dispose();
                _barCodeScanner = null;
            }
            // The last code shown is cleared and the button returns to start.
            txtBarCode.Text = string.Empty;
            btnScanBarCode.Tag = false;
            btnScanBarCode.Text = "开始监听";
        }

        /// <summary>
        /// Shows the scanned code and checks it against the length boxes.
        /// </summary>
        private void DisplayBarCode(object sender, string barcode)
        {
            // BeginInvoke queues the update on the form's UI thread without blocking the code that
            // raised the event.
            BeginInvoke(new Action(() =>
            {
                txtBarCode.Text = barcode;
                // The current, unsaved length boxes are used, so the test reflects edits before
                // OK. Index 0 means valid and 1 means invalid.
                int.TryParse(txtBarCodeMinLength.Text, out int minLength);
                // A box that does not parse gives 0 here, so that bound becomes 0.
                int.TryParse(txtBarCodeMaxLength.Text, out int maxLength);
                // The same LengthRule that GetDataFromUI saves, built from the unsaved values.
                bool ok = new LengthRule { MinLength = minLength, MaxLength = maxLength }.Validate(barcode);
                rgpBarCodeValidOrNot.SelectedIndex = ok ? 0 : 1;
            }));
        }
        #endregion

        #region 检测变量
        /// <summary>
        /// Adds an empty variable row to the grid.
        /// </summary>
        private void btnAddVariable_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid shows the new row through its binding list; a row still without a Code
                // when OK is pressed is dropped.
                _algorithmVariables.Add(new AlgorithmVariable());
            }
            catch (Exception ex)
            {
                // Any exception is shown rather than thrown.
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Runs before the page changes, so the change can still be cancelled.
        /// </summary>
        private void xtraTabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // The scanner listens only while its page is shown: leaving the page stops it.
            if (xtraTabControl.SelectedTabPage == tbpBarCodeScanner && e.Page != tbpBarCodeScanner)
            {
                // Stopped before the page changes, so no scanner listens unseen.
                StopMonitorBarCodeScanner();
            }
            // The IO tab is empty in the designer: the IO card and port setting opens in its own
            // form instead, and this form stays on its page.
            if (e.Page == tbpIOSetting)
            {
                // Cancelling keeps the current page selected.
                e.Cancel = true;
                using (var frmIOControlSetting = new FrmIOControlSetting())
                {
                    // The IO dialog is modal to this form and disposed once it closes.
                    frmIOControlSetting.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Runs after the page has changed.
        /// </summary>
        private void xtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The scanner page has no default button, so pressing Enter there does not trigger OK
            // and close the form.
            AcceptButton = e.Page == tbpBarCodeScanner ? null : btnOK;
        }

        /// <summary>
        /// Runs whether the form was closed by OK, by Cancel or by the window.
        /// </summary>
        private void FrmGlobalSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Listening stops when the form closes, so the scanner is released.
            StopMonitorBarCodeScanner();
        }

        /// <summary>
        /// Releases the designer components, then the base form's resources.
        /// </summary>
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
