/*
 * Builds the tabbed global-settings dialog, then continues setup through five further part
 * methods.
 */
using DevExpress.XtraBars.Ribbon;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 全局设定
    /// </summary>
    public partial class FrmGlobalSetting : RibbonForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottomButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupMainContainer = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tbpgGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.seMinDiskFreeSpace4NgImage = new DevExpress.XtraEditors.SpinEdit();
            this.seMinDiskFreeSpace4RawImage = new DevExpress.XtraEditors.SpinEdit();
            this.rdoResetStatisticsInfoAfterStartingApplication = new DevExpress.XtraEditors.RadioGroup();
            this.cmbLanguages = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colorPicEditNG = new DevExpress.XtraEditors.ColorPickEdit();
            this.colorPicEditOK = new DevExpress.XtraEditors.ColorPickEdit();
            this.colorPicEditDetectionRegion = new DevExpress.XtraEditors.ColorPickEdit();
            this.colorPicEditMaskRegion = new DevExpress.XtraEditors.ColorPickEdit();
            this.speFinishedProjectDetectionCacheTime = new DevExpress.XtraEditors.SpinEdit();
            this.spnRetryTimes = new DevExpress.XtraEditors.SpinEdit();
            this.spinWorkerThread = new DevExpress.XtraEditors.SpinEdit();
            this.rdoStarupFullScreen = new DevExpress.XtraEditors.RadioGroup();
            this.colorPickTileBorder = new DevExpress.XtraEditors.ColorPickEdit();
            this.colorTileItemForce = new DevExpress.XtraEditors.ColorPickEdit();
            this.spinRenderImageScale = new DevExpress.XtraEditors.SpinEdit();
            this.rdoStarupStartListening = new DevExpress.XtraEditors.RadioGroup();
            this.cmbFontSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lColor4Ng = new DevExpress.XtraLayout.LayoutControlItem();
            this.lColor4Ok = new DevExpress.XtraLayout.LayoutControlItem();
            this.lColor4DetectionArea = new DevExpress.XtraLayout.LayoutControlItem();
            this.lColor4MaskArea = new DevExpress.XtraLayout.LayoutControlItem();
            this.lFinishedProjectDetectionCacheTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lCameraImageRetryTimes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lThreadPoolMinimumSize = new DevExpress.XtraLayout.LayoutControlItem();
            this.lFullScreenWhenStarted = new DevExpress.XtraLayout.LayoutControlItem();
            this.lColor4SelectedAlgorithmTool = new DevExpress.XtraLayout.LayoutControlItem();
            this.lColor4AlgorithmToolFont = new DevExpress.XtraLayout.LayoutControlItem();
            this.lImageRatio4UI = new DevExpress.XtraLayout.LayoutControlItem();
            this.lStartMonitoringWhenStarted = new DevExpress.XtraLayout.LayoutControlItem();
            this.lFontSize = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tbpgSecurity = new DevExpress.XtraTab.XtraTabPage();
            this.lytctrlSecuritySetting = new DevExpress.XtraLayout.LayoutControl();
            this.txtNewPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.spnInterval = new DevExpress.XtraEditors.SpinEdit();
            this.txtOldPassword = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup11 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem66 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem67 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem68 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem65 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnSaveSecuritySetting = new DevExpress.XtraEditors.SimpleButton();
            this.ckbEnablePassword = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPageSetting1 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlDefault = new DevExpress.XtraLayout.LayoutControl();
            this.chkAutoResetSequence = new DevExpress.XtraEditors.CheckEdit();
            this.txtDetectionObjectPoolSize = new DevExpress.XtraEditors.SpinEdit();
            this.txtY4NgAlgorithmToolId = new DevExpress.XtraEditors.TextEdit();
            this.txtX4NgAlgorithmToolId = new DevExpress.XtraEditors.TextEdit();
            this.spnEdtFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.spnEdtPenWidth = new DevExpress.XtraEditors.SpinEdit();
            this.rdgrpDisplayNgAlogrithmToolIds = new DevExpress.XtraEditors.RadioGroup();
            this.rdoDetectFeedMode = new DevExpress.XtraEditors.RadioGroup();
            this.rdoSaveNgRoi = new DevExpress.XtraEditors.RadioGroup();
            this.lblSaveNgResolution = new DevExpress.XtraEditors.LabelControl();
            this.spinSaveNgResolution = new DevExpress.XtraEditors.SpinEdit();
            this.cmbSaveNgFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbSaveRawFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rdoSaveNgImage = new DevExpress.XtraEditors.RadioGroup();
            this.chkIsOnlyNGRoi = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsEnableRenderCamera = new DevExpress.XtraEditors.CheckEdit();
            this.spinRenderCameraInterval = new DevExpress.XtraEditors.SpinEdit();
            this.radioDetectRefreshMode = new DevExpress.XtraEditors.RadioGroup();
            this.spinUiRefreshInterval = new DevExpress.XtraEditors.SpinEdit();
            this.radioDetectMode = new DevExpress.XtraEditors.RadioGroup();
            this.rdoSaveRawImage = new DevExpress.XtraEditors.RadioGroup();
            this.spinSaveRawResolution = new DevExpress.XtraEditors.SpinEdit();
            this.lblSaveRawResolution = new DevExpress.XtraEditors.LabelControl();
            this.UnitType = new DevExpress.XtraEditors.RadioGroup();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem46 = new DevExpress.XtraLayout.LayoutControlItem();
            this.图像线宽 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem47 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItem4 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem49 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem61 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem62 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageSetting2 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlLighting = new DevExpress.XtraLayout.LayoutControl();
            this.cmbIOBrand = new DevExpress.XtraEditors.ComboBoxEdit();
            this.bntLightClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnLightOpen = new DevExpress.XtraEditors.SimpleButton();
            this.spnLightValue = new DevExpress.XtraEditors.SpinEdit();
            this.spnLightChannel = new DevExpress.XtraEditors.SpinEdit();
            this.cmbLightControllerPort = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spnLightControllerChannels = new DevExpress.XtraEditors.SpinEdit();
            this.cmbLightControllerBrand = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLightControllerPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemIoBrand = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageSetting3 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlFTP = new DevExpress.XtraLayout.LayoutControl();
            this.btnFTPTest = new DevExpress.XtraEditors.SimpleButton();
            this.txtDir = new DevExpress.XtraEditors.TextEdit();
            this.txtPwd = new DevExpress.XtraEditors.TextEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.txtPort = new DevExpress.XtraEditors.TextEdit();
            this.txtHost = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageSetting4 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnConfigPLCOutput = new DevExpress.XtraEditors.SimpleButton();
            this.txtPLCTimeOut = new DevExpress.XtraEditors.TextEdit();
            this.cmbPLCBrand = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tbpComSetting = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.txtCOMEndChars = new DevExpress.XtraEditors.TextEdit();
            this.txtComData = new DevExpress.XtraEditors.TextEdit();
            this.btnComTest = new DevExpress.XtraEditors.SimpleButton();
            this.cmbComControllerStopBits = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbComControllerDataBits = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbComControllerParity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbComControllerBaudRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbComControllerPort = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem41 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem42 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem43 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem44 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem45 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tbpBarCodeScanner = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.txtBarCodeTimeout = new DevExpress.XtraEditors.TextEdit();
            this.rgpBarCodeValidOrNot = new DevExpress.XtraEditors.RadioGroup();
            this.txtBarCodeMaxLength = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtBarCodeMinLength = new DevExpress.XtraEditors.TextEdit();
            this.rgpContinueDetectionForInvalidBarCode = new DevExpress.XtraEditors.RadioGroup();
            this.btnRefreshBarCodeScanners = new DevExpress.XtraEditors.SimpleButton();
            this.btnScanBarCode = new DevExpress.XtraEditors.SimpleButton();
            this.txtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.rgpNeed2VerifyWorkpieceBarCode = new DevExpress.XtraEditors.RadioGroup();
            this.cmbBarCodeScanners = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rgpEnable2KeyInBarCode = new DevExpress.XtraEditors.RadioGroup();
            this.rgpNeed2VerifyLotBarCode = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem51 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem52 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem48 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem53 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem58 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem55 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem56 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup10 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem60 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem59 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem57 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem54 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem63 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem64 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageVariables = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlVariables = new DevExpress.XtraLayout.LayoutControl();
            this.xtraScrollableControlVariables = new DevExpress.XtraEditors.XtraScrollableControl();
            this.gridGlobalVariable = new DevExpress.XtraGrid.GridControl();
            this.gridGlobalVariableView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ocrName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTxtEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ocrCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCodeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ocrValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlTopVariableBar = new DevExpress.XtraEditors.PanelControl();
            this.btnAddVariable = new DevExpress.XtraEditors.SimpleButton();
            this.smallIcoList = new DevExpress.Utils.ImageCollection(this.components);
            this.tipMessage = new System.Windows.Forms.Label();
            this.btnDeleteVariable = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupVariable = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupVariableT = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemValues = new DevExpress.XtraLayout.LayoutControlItem();
            this.tbpIOSetting = new DevExpress.XtraTab.XtraTabPage();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).BeginInit();
            this.pnlBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).BeginInit();
            this.groupMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.tbpgGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMinDiskFreeSpace4NgImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMinDiskFreeSpace4RawImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoResetStatisticsInfoAfterStartingApplication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicEditNG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicEditOK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicEditDetectionRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicEditMaskRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speFinishedProjectDetectionCacheTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRetryTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinWorkerThread.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoStarupFullScreen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickTileBorder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorTileItemForce.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRenderImageScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoStarupStartListening.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor4Ng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor4Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor4DetectionArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor4MaskArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFinishedProjectDetectionCacheTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCameraImageRetryTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lThreadPoolMinimumSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFullScreenWhenStarted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor4SelectedAlgorithmTool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColor4AlgorithmToolFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lImageRatio4UI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lStartMonitoringWhenStarted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            this.tbpgSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lytctrlSecuritySetting)).BeginInit();
            this.lytctrlSecuritySetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem66)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem67)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem68)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem65)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbEnablePassword.Properties)).BeginInit();
            this.xtraTabPageSetting1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDefault)).BeginInit();
            this.layoutControlDefault.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoResetSequence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionObjectPoolSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtY4NgAlgorithmToolId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtX4NgAlgorithmToolId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtPenWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgrpDisplayNgAlogrithmToolIds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoDetectFeedMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveNgRoi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveNgResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSaveNgFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSaveRawFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveNgImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsOnlyNGRoi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEnableRenderCamera.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRenderCameraInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDetectRefreshMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUiRefreshInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDetectMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveRawImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveRawResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.图像线宽)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem61)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem62)).BeginInit();
            this.xtraTabPageSetting2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLighting)).BeginInit();
            this.layoutControlLighting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIOBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightChannel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLightControllerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightControllerChannels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLightControllerBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLightControllerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIoBrand)).BeginInit();
            this.xtraTabPageSetting3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlFTP)).BeginInit();
            this.layoutControlFTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            this.xtraTabPageSetting4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPLCTimeOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPLCBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            this.tbpComSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCOMEndChars.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerStopBits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerDataBits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerParity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerBaudRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).BeginInit();
            this.tbpBarCodeScanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpBarCodeValidOrNot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeMaxLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeMinLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpContinueDetectionForInvalidBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpNeed2VerifyWorkpieceBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBarCodeScanners.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpEnable2KeyInBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpNeed2VerifyLotBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem53)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem58)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem55)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem56)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem60)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem59)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem57)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem63)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem64)).BeginInit();
            this.xtraTabPageVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlVariables)).BeginInit();
            this.layoutControlVariables.SuspendLayout();
            this.xtraScrollableControlVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalVariableView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTxtEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCodeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopVariableBar)).BeginInit();
            this.pnlTopVariableBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallIcoList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVariableT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottomButtons.Controls.Add(this.btnOK);
            this.pnlBottomButtons.Controls.Add(this.btnCancel);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButtons.Location = new System.Drawing.Point(0, 659);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            this.pnlBottomButtons.Padding = new System.Windows.Forms.Padding(5);
            this.pnlBottomButtons.Size = new System.Drawing.Size(515, 51);
            this.pnlBottomButtons.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.Firebrick;
            this.btnOK.Appearance.BackColor2 = System.Drawing.Color.Brown;
            this.btnOK.Appearance.BorderColor = System.Drawing.Color.Brown;
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseBorderColor = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOK.Location = new System.Drawing.Point(298, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 41);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.Firebrick;
            this.btnCancel.Appearance.BackColor2 = System.Drawing.Color.Brown;
            this.btnCancel.Appearance.BorderColor = System.Drawing.Color.Brown;
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.Appearance.Options.UseBorderColor = true;
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(404, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 41);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // groupMainContainer
            // 
            this.groupMainContainer.CaptionImageOptions.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.SysaLix32;
            this.groupMainContainer.CaptionImageOptions.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.groupMainContainer.Controls.Add(this.xtraTabControl);
            this.groupMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMainContainer.Location = new System.Drawing.Point(0, 0);
            this.groupMainContainer.Name = "groupMainContainer";
            this.groupMainContainer.Padding = new System.Windows.Forms.Padding(6);
            this.groupMainContainer.Size = new System.Drawing.Size(515, 659);
            this.groupMainContainer.TabIndex = 3;
            this.groupMainContainer.Text = "全局设定";
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(8, 39);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.tbpgGeneral;
            this.xtraTabControl.Size = new System.Drawing.Size(499, 612);
            this.xtraTabControl.TabIndex = 1;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tbpgGeneral,
            this.tbpgSecurity,
            this.xtraTabPageSetting1,
            this.xtraTabPageSetting2,
            this.xtraTabPageSetting3,
            this.xtraTabPageSetting4,
            this.tbpComSetting,
            this.tbpBarCodeScanner,
            this.xtraTabPageVariables,
            this.tbpIOSetting});
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_SelectedPageChanged);
            this.xtraTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl_SelectedPageChanging);
            // 
            // tbpgGeneral
            // 
            this.tbpgGeneral.Controls.Add(this.layoutControl4);
            this.tbpgGeneral.Name = "tbpgGeneral";
            this.tbpgGeneral.Size = new System.Drawing.Size(497, 587);
            this.tbpgGeneral.Text = "常规";
            // 
            // layoutControl4
            // 
            this.layoutControl4.AllowCustomization = false;
            this.layoutControl4.Controls.Add(this.seMinDiskFreeSpace4NgImage);
            this.layoutControl4.Controls.Add(this.seMinDiskFreeSpace4RawImage);
            this.layoutControl4.Controls.Add(this.rdoResetStatisticsInfoAfterStartingApplication);
            this.layoutControl4.Controls.Add(this.cmbLanguages);
            this.layoutControl4.Controls.Add(this.colorPicEditNG);
            this.layoutControl4.Controls.Add(this.colorPicEditOK);
            this.layoutControl4.Controls.Add(this.colorPicEditDetectionRegion);
            this.layoutControl4.Controls.Add(this.colorPicEditMaskRegion);
            this.layoutControl4.Controls.Add(this.speFinishedProjectDetectionCacheTime);
            this.layoutControl4.Controls.Add(this.spnRetryTimes);
            this.layoutControl4.Controls.Add(this.spinWorkerThread);
            this.layoutControl4.Controls.Add(this.rdoStarupFullScreen);
            this.layoutControl4.Controls.Add(this.colorPickTileBorder);
            this.layoutControl4.Controls.Add(this.colorTileItemForce);
            this.layoutControl4.Controls.Add(this.spinRenderImageScale);
            this.layoutControl4.Controls.Add(this.rdoStarupStartListening);
            this.layoutControl4.Controls.Add(this.cmbFontSize);
            this.layoutControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl4.Location = new System.Drawing.Point(0, 0);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.Root;
            this.layoutControl4.Size = new System.Drawing.Size(497, 587);
            this.layoutControl4.TabIndex = 0;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // seMinDiskFreeSpace4NgImage
            // 
            this.seMinDiskFreeSpace4NgImage.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seMinDiskFreeSpace4NgImage.Location = new System.Drawing.Point(209, 532);
            this.seMinDiskFreeSpace4NgImage.Name = "seMinDiskFreeSpace4NgImage";
            this.seMinDiskFreeSpace4NgImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.seMinDiskFreeSpace4NgImage.Properties.AutoHeight = false;
            this.seMinDiskFreeSpace4NgImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMinDiskFreeSpace4NgImage.Properties.IsFloatValue = false;
            this.seMinDiskFreeSpace4NgImage.Properties.Mask.EditMask = "N00";
            this.seMinDiskFreeSpace4NgImage.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seMinDiskFreeSpace4NgImage.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seMinDiskFreeSpace4NgImage.Size = new System.Drawing.Size(276, 29);
            this.seMinDiskFreeSpace4NgImage.StyleController = this.layoutControl4;
            this.seMinDiskFreeSpace4NgImage.TabIndex = 25;
            // 
            // seMinDiskFreeSpace4RawImage
            // 
            this.seMinDiskFreeSpace4RawImage.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seMinDiskFreeSpace4RawImage.Location = new System.Drawing.Point(209, 500);
            this.seMinDiskFreeSpace4RawImage.Name = "seMinDiskFreeSpace4RawImage";
            this.seMinDiskFreeSpace4RawImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.seMinDiskFreeSpace4RawImage.Properties.AutoHeight = false;
            this.seMinDiskFreeSpace4RawImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMinDiskFreeSpace4RawImage.Properties.IsFloatValue = false;
            this.seMinDiskFreeSpace4RawImage.Properties.Mask.EditMask = "N00";
            this.seMinDiskFreeSpace4RawImage.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seMinDiskFreeSpace4RawImage.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seMinDiskFreeSpace4RawImage.Size = new System.Drawing.Size(276, 28);
            this.seMinDiskFreeSpace4RawImage.StyleController = this.layoutControl4;
            this.seMinDiskFreeSpace4RawImage.TabIndex = 24;
            // 
            // rdoResetStatisticsInfoAfterStartingApplication
            // 
            this.rdoResetStatisticsInfoAfterStartingApplication.EditValue = true;
            this.rdoResetStatisticsInfoAfterStartingApplication.Location = new System.Drawing.Point(209, 397);
            this.rdoResetStatisticsInfoAfterStartingApplication.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rdoResetStatisticsInfoAfterStartingApplication.Name = "rdoResetStatisticsInfoAfterStartingApplication";
            this.rdoResetStatisticsInfoAfterStartingApplication.Properties.ColumnIndent = 2;
            this.rdoResetStatisticsInfoAfterStartingApplication.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否 (False)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是 (True)")});
            this.rdoResetStatisticsInfoAfterStartingApplication.Size = new System.Drawing.Size(276, 35);
            this.rdoResetStatisticsInfoAfterStartingApplication.StyleController = this.layoutControl4;
            this.rdoResetStatisticsInfoAfterStartingApplication.TabIndex = 23;
            // 
            // cmbLanguages
            // 
            this.cmbLanguages.EditValue = "Chinese-中文";
            this.cmbLanguages.Location = new System.Drawing.Point(209, 13);
            this.cmbLanguages.Name = "cmbLanguages";
            this.cmbLanguages.Properties.AutoHeight = false;
            this.cmbLanguages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbLanguages.Properties.Items.AddRange(new object[] {
            "Chinese-中文",
            "English-英文"});
            this.cmbLanguages.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLanguages.Size = new System.Drawing.Size(276, 28);
            this.cmbLanguages.StyleController = this.layoutControl4;
            this.cmbLanguages.TabIndex = 20;
            this.cmbLanguages.SelectedValueChanged += new System.EventHandler(this.cmbLanguages_SelectedValueChanged);
            // 
            // colorPicEditNG
            // 
            this.colorPicEditNG.EditValue = System.Drawing.Color.Brown;
            this.colorPicEditNG.Location = new System.Drawing.Point(209, 109);
            this.colorPicEditNG.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.colorPicEditNG.Name = "colorPicEditNG";
            this.colorPicEditNG.Properties.AutoHeight = false;
            this.colorPicEditNG.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPicEditNG.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPicEditNG.Properties.NullColor = System.Drawing.Color.Empty;
            this.colorPicEditNG.Size = new System.Drawing.Size(276, 28);
            this.colorPicEditNG.StyleController = this.layoutControl4;
            this.colorPicEditNG.TabIndex = 9;
            // 
            // colorPicEditOK
            // 
            this.colorPicEditOK.EditValue = System.Drawing.Color.DarkGreen;
            this.colorPicEditOK.Location = new System.Drawing.Point(209, 77);
            this.colorPicEditOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.colorPicEditOK.Name = "colorPicEditOK";
            this.colorPicEditOK.Properties.AutoHeight = false;
            this.colorPicEditOK.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPicEditOK.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPicEditOK.Properties.NullColor = System.Drawing.Color.Empty;
            this.colorPicEditOK.Size = new System.Drawing.Size(276, 28);
            this.colorPicEditOK.StyleController = this.layoutControl4;
            this.colorPicEditOK.TabIndex = 10;
            // 
            // colorPicEditDetectionRegion
            // 
            this.colorPicEditDetectionRegion.EditValue = System.Drawing.Color.DarkGreen;
            this.colorPicEditDetectionRegion.Location = new System.Drawing.Point(209, 141);
            this.colorPicEditDetectionRegion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.colorPicEditDetectionRegion.Name = "colorPicEditDetectionRegion";
            this.colorPicEditDetectionRegion.Properties.AutoHeight = false;
            this.colorPicEditDetectionRegion.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPicEditDetectionRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPicEditDetectionRegion.Properties.NullColor = System.Drawing.Color.Empty;
            this.colorPicEditDetectionRegion.Size = new System.Drawing.Size(276, 28);
            this.colorPicEditDetectionRegion.StyleController = this.layoutControl4;
            this.colorPicEditDetectionRegion.TabIndex = 11;
            // 
            // colorPicEditMaskRegion
            // 
            this.colorPicEditMaskRegion.EditValue = System.Drawing.Color.Purple;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}
