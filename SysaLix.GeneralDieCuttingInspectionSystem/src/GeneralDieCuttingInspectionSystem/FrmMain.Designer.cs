using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The engine's events are static: a closed window no longer answers them.
            SysaLix.EVSLib.MainDetectMgr.BeforeDetectionStartHandler -= BeforeDetectionStart;
            SysaLix.EVSLib.MainDetectMgr.AfterDetectionStartHandler -= AfterDetectionStart;
            SysaLix.EVSLib.MainDetectMgr.BeforeDetectionStopHandler -= BeforeDetectionStop;
            SysaLix.EVSLib.MainDetectMgr.AfterDetectionStopHandler -= AfterDetectionStop;
            SysaLix.EVSLib.BarCodeManager.BarCodeEventHandler -= BarCodeManager_BarCodeEventHandler;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.pmStartDetection = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pmRecord = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pmAlgorithmTool = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pmProjects = new DevExpress.XtraBars.PopupMenu(this.components);
            this.biOpenProject = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewProject = new DevExpress.XtraBars.BarButtonItem();
            this.ambiProjectSetting = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAsProject = new DevExpress.XtraBars.BarButtonItem();
            this.biCuttingImageSetup = new DevExpress.XtraBars.BarButtonItem();
            this.biBackLightImageSetup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBackImageCutByAI = new DevExpress.XtraBars.BarButtonItem();
            this.biCoaxialLightImageSetup = new DevExpress.XtraBars.BarButtonItem();
            this.biFrontLightImageSetup = new DevExpress.XtraBars.BarButtonItem();
            this.biBottomImageSetup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBottomImageCutByAI = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlgorithmToolDependency = new DevExpress.XtraBars.BarButtonItem();
            this.biExportToCSV = new DevExpress.XtraBars.BarButtonItem();
            this.biStartDetection = new DevExpress.XtraBars.BarButtonItem();
            this.biStopDetection = new DevExpress.XtraBars.BarButtonItem();
            this.btnTry = new DevExpress.XtraBars.BarButtonItem();
            this.btnDetectLocalImage = new DevExpress.XtraBars.BarButtonItem();
            this.beiBarCode = new DevExpress.XtraBars.BarEditItem();
            this.bbiBarCode = new DevExpress.XtraBars.BarButtonItem();
            this.barUserCode = new DevExpress.XtraBars.BarEditItem();
            this.cmbDeviceType = new DevExpress.XtraBars.BarEditItem();
            this.btsiNeedManualConfirmation = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.btsAutoStop = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.btsiIsMarkCheck = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.btnMarkCheck = new DevExpress.XtraBars.BarButtonItem();
            this.btnAxis = new DevExpress.XtraBars.BarButtonItem();
            this.biSaveBackLightCutImageBPC = new DevExpress.XtraBars.BarButtonItem();
            this.tsForward = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.tsBackward = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.tsGoMaterial = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.tsMembrane = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.btnTestDistance = new DevExpress.XtraBars.BarButtonItem();
            this.biRuntimeInfo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiStatistics = new DevExpress.XtraBars.BarButtonItem();
            this.biClearStatisticsInfoLink = new DevExpress.XtraBars.BarButtonItem();
            this.biNgImages = new DevExpress.XtraBars.BarButtonItem();
            this.ambiGlobalSetting = new DevExpress.XtraBars.BarButtonItem();
            this.ambiDeviceSetting = new DevExpress.XtraBars.BarButtonItem();
            this.ambiCameraSetup = new DevExpress.XtraBars.BarButtonItem();
            this.ambiCameraCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.ambiBlankImage = new DevExpress.XtraBars.BarButtonItem();
            this.ambiChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.ambiUserManagement = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLogout = new DevExpress.XtraBars.BarButtonItem();
            this.ambiBackup = new DevExpress.XtraBars.BarButtonItem();
            this.ambiDataConsistency = new DevExpress.XtraBars.BarButtonItem();
            this.btnLog = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLogDir = new DevExpress.XtraBars.BarButtonItem();
            this.biVersion = new DevExpress.XtraBars.BarButtonItem();
            this.biCompany = new DevExpress.XtraBars.BarStaticItem();
            this.bsiLoginUser = new DevExpress.XtraBars.BarStaticItem();
            this.bsiDeviceError = new DevExpress.XtraBars.BarStaticItem();
            this.barOfflineMode = new DevExpress.XtraBars.BarStaticItem();
            this.pmbiStartDetection = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiDetectionWithoutMark = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiDetectionWithAlwaryMark = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiDetectionWithAlwaryMark5 = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiDetectionWithSingle = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiDetectionTest = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiDetectionWithTry = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiStatistics = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiRuntimeError = new DevExpress.XtraBars.BarButtonItem();
            this.pmbiOperationLog = new DevExpress.XtraBars.BarButtonItem();
            this.bbAlgorithmToolEdit = new DevExpress.XtraBars.BarButtonItem();
            this.bbAlgorithmToolCopy = new DevExpress.XtraBars.BarButtonItem();
            this.bbAlgorithmToolPaste = new DevExpress.XtraBars.BarButtonItem();
            this.bbAlgorithmToolDelete = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEditBarCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEditUserCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBoxDeviceType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.rpProject = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgProject = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReferenceImageSetup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgAlgorithmTool = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpDetection = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgDetection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgBarCode = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgStatistics = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpDevice = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgNgDisposal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpSystem = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgSetting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgUser = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pcTopView = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage0 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl0 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnAddAlgorithmTool0 = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlgorithmToolSetting0 = new DevExpress.XtraEditors.SimpleButton();
            this.tileControl0 = new DevExpress.XtraEditors.TileControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnAddAlgorithmTool1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlgorithmToolSetting1 = new DevExpress.XtraEditors.SimpleButton();
            this.tileControl1 = new DevExpress.XtraEditors.TileControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnAddAlgorithmTool2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlgorithmToolSetting2 = new DevExpress.XtraEditors.SimpleButton();
            this.tileControl2 = new DevExpress.XtraEditors.TileControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl3 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnAddAlgorithmTool3 = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlgorithmToolSetting3 = new DevExpress.XtraEditors.SimpleButton();
            this.tileControl3 = new DevExpress.XtraEditors.TileControl();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl4 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnAddAlgorithmTool4 = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlgorithmToolSetting4 = new DevExpress.XtraEditors.SimpleButton();
            this.tileControl4 = new DevExpress.XtraEditors.TileControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl5 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnAddAlgorithmTool5 = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlgorithmToolSetting5 = new DevExpress.XtraEditors.SimpleButton();
            this.tileControl5 = new DevExpress.XtraEditors.TileControl();
            this.xtraTabPage99 = new DevExpress.XtraTab.XtraTabPage();
            this.tileControl99 = new DevExpress.XtraEditors.TileControl();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tmrRefreshStatistics = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcTopView)).BeginInit();
            this.pcTopView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.biOpenProject,
                this.bbiNewProject,
                this.ambiProjectSetting,
                this.bbiSaveAsProject,
                this.biCuttingImageSetup,
                this.biBackLightImageSetup,
                this.bbiBackImageCutByAI,
                this.biCoaxialLightImageSetup,
                this.biFrontLightImageSetup,
                this.biBottomImageSetup,
                this.bbiBottomImageCutByAI,
                this.btnAlgorithmToolDependency,
                this.biExportToCSV,
                this.biStartDetection,
                this.biStopDetection,
                this.btnTry,
                this.btnDetectLocalImage,
                this.beiBarCode,
                this.bbiBarCode,
                this.barUserCode,
                this.cmbDeviceType,
                this.btsiNeedManualConfirmation,
                this.btsAutoStop,
                this.btsiIsMarkCheck,
                this.btnMarkCheck,
                this.btnAxis,
                this.biSaveBackLightCutImageBPC,
                this.tsForward,
                this.tsBackward,
                this.tsGoMaterial,
                this.tsMembrane,
                this.btnTestDistance,
                this.biRuntimeInfo,
                this.bbiStatistics,
                this.biClearStatisticsInfoLink,
                this.biNgImages,
                this.ambiGlobalSetting,
                this.ambiDeviceSetting,
                this.ambiCameraSetup,
                this.ambiCameraCalibration,
                this.ambiBlankImage,
                this.ambiChangePassword,
                this.ambiUserManagement,
                this.bbiLogout,
                this.ambiBackup,
                this.ambiDataConsistency,
                this.btnLog,
                this.bbiLogDir,
                this.biVersion,
                this.biCompany,
                this.bsiLoginUser,
                this.bsiDeviceError,
                this.barOfflineMode,
                this.pmbiStartDetection,
                this.pmbiDetectionWithoutMark,
                this.pmbiDetectionWithAlwaryMark,
                this.pmbiDetectionWithAlwaryMark5,
                this.pmbiDetectionWithSingle,
                this.pmbiDetectionTest,
                this.pmbiDetectionWithTry,
                this.pmbiStatistics,
                this.pmbiRuntimeError,
                this.pmbiOperationLog,
                this.bbAlgorithmToolEdit,
                this.bbAlgorithmToolCopy,
                this.bbAlgorithmToolPaste,
                this.bbAlgorithmToolDelete});
            this.ribbon.Pages.Add(this.rpProject);
            this.ribbon.Pages.Add(this.rpDetection);
            this.ribbon.Pages.Add(this.rpDevice);
            this.ribbon.Pages.Add(this.rpSystem);
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Name = "ribbon";
            this.ribbon.Size = new System.Drawing.Size(1280, 96);
            this.ribbon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ribbon_MouseDown);
            // 
            // rpProject
            // 
            this.rpProject.Groups.Add(this.rpgProject);
            this.rpProject.Groups.Add(this.rpgReferenceImageSetup);
            this.rpProject.Groups.Add(this.rpgAlgorithmTool);
            this.rpProject.Name = "rpProject";
            this.rpProject.Text = "项目";
            // 
            // rpgProject
            // 
            this.rpgProject.ItemLinks.Add(this.biOpenProject);
            this.rpgProject.ItemLinks.Add(this.bbiNewProject);
            this.rpgProject.ItemLinks.Add(this.ambiProjectSetting);
            this.rpgProject.ItemLinks.Add(this.bbiSaveAsProject);
            this.rpgProject.Name = "rpgProject";
            this.rpgProject.Text = "物料";
            // 
            // rpgReferenceImageSetup
            // 
            this.rpgReferenceImageSetup.ItemLinks.Add(this.biCuttingImageSetup);
            this.rpgReferenceImageSetup.ItemLinks.Add(this.biBackLightImageSetup);
            this.rpgReferenceImageSetup.ItemLinks.Add(this.bbiBackImageCutByAI);
            this.rpgReferenceImageSetup.ItemLinks.Add(this.biCoaxialLightImageSetup);
            this.rpgReferenceImageSetup.ItemLinks.Add(this.biFrontLightImageSetup);
            this.rpgReferenceImageSetup.ItemLinks.Add(this.biBottomImageSetup);
            this.rpgReferenceImageSetup.ItemLinks.Add(this.bbiBottomImageCutByAI);
            this.rpgReferenceImageSetup.Name = "rpgReferenceImageSetup";
            this.rpgReferenceImageSetup.Text = "基准图像";
            // 
            // rpgAlgorithmTool
            // 
            this.rpgAlgorithmTool.ItemLinks.Add(this.btnAlgorithmToolDependency);
            this.rpgAlgorithmTool.ItemLinks.Add(this.biExportToCSV);
            this.rpgAlgorithmTool.Name = "rpgAlgorithmTool";
            this.rpgAlgorithmTool.Text = "算法工具";
            // 
            // rpDetection
            // 
            this.rpDetection.Groups.Add(this.rpgDetection);
            this.rpDetection.Groups.Add(this.rpgBarCode);
            this.rpDetection.Groups.Add(this.rpgStatistics);
            this.rpDetection.Name = "rpDetection";
            this.rpDetection.Text = "检测";
            // 
            // rpgDetection
            // 
            this.rpgDetection.ItemLinks.Add(this.biStartDetection);
            this.rpgDetection.ItemLinks.Add(this.biStopDetection);
            this.rpgDetection.ItemLinks.Add(this.btnTry);
            this.rpgDetection.ItemLinks.Add(this.btnDetectLocalImage);
            this.rpgDetection.Name = "rpgDetection";
            this.rpgDetection.Text = "检测";
            // 
            // rpgBarCode
            // 
            this.rpgBarCode.ItemLinks.Add(this.beiBarCode);
            this.rpgBarCode.ItemLinks.Add(this.bbiBarCode);
            this.rpgBarCode.ItemLinks.Add(this.barUserCode);
            this.rpgBarCode.Name = "rpgBarCode";
            this.rpgBarCode.Text = "条码";
            // 
            // rpgStatistics
            // 
            this.rpgStatistics.ItemLinks.Add(this.biRuntimeInfo);
            this.rpgStatistics.ItemLinks.Add(this.bbiStatistics);
            this.rpgStatistics.ItemLinks.Add(this.biClearStatisticsInfoLink);
            this.rpgStatistics.ItemLinks.Add(this.biNgImages);
            this.rpgStatistics.Name = "rpgStatistics";
            this.rpgStatistics.Text = "统计";
            // 
            // rpDevice
            // 
            this.rpDevice.Groups.Add(this.rpgNgDisposal);
            this.rpDevice.Groups.Add(this.ribbonPageGroup2);
            this.rpDevice.Name = "rpDevice";
            this.rpDevice.Text = "设备";
            // 
            // rpgNgDisposal
            // 
            this.rpgNgDisposal.ItemLinks.Add(this.cmbDeviceType);
            this.rpgNgDisposal.ItemLinks.Add(this.btsiNeedManualConfirmation);
            this.rpgNgDisposal.ItemLinks.Add(this.btsAutoStop);
            this.rpgNgDisposal.ItemLinks.Add(this.btsiIsMarkCheck);
            this.rpgNgDisposal.ItemLinks.Add(this.btnMarkCheck);
            this.rpgNgDisposal.ItemLinks.Add(this.btnAxis);
            this.rpgNgDisposal.ItemLinks.Add(this.biSaveBackLightCutImageBPC);
            this.rpgNgDisposal.Name = "rpgNgDisposal";
            this.rpgNgDisposal.Text = "NG处理";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.tsForward);
            this.ribbonPageGroup2.ItemLinks.Add(this.tsBackward);
            this.ribbonPageGroup2.ItemLinks.Add(this.tsGoMaterial);
            this.ribbonPageGroup2.ItemLinks.Add(this.tsMembrane);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnTestDistance);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "输送";
            // 
            // rpSystem
            // 
            this.rpSystem.Groups.Add(this.rpgSetting);
            this.rpSystem.Groups.Add(this.rpgUser);
            this.rpSystem.Groups.Add(this.rpgData);
            this.rpSystem.Groups.Add(this.rpgHelp);
            this.rpSystem.Name = "rpSystem";
            this.rpSystem.Text = "系统";
            // 
            // rpgSetting
            // 
            this.rpgSetting.ItemLinks.Add(this.ambiGlobalSetting);
            this.rpgSetting.ItemLinks.Add(this.ambiDeviceSetting);
            this.rpgSetting.ItemLinks.Add(this.ambiCameraSetup);
            this.rpgSetting.ItemLinks.Add(this.ambiCameraCalibration);
            this.rpgSetting.ItemLinks.Add(this.ambiBlankImage);
            this.rpgSetting.Name = "rpgSetting";
            this.rpgSetting.Text = "设置";
            // 
            // rpgUser
            // 
            this.rpgUser.ItemLinks.Add(this.ambiChangePassword);
            this.rpgUser.ItemLinks.Add(this.ambiUserManagement);
            this.rpgUser.ItemLinks.Add(this.bbiLogout);
            this.rpgUser.Name = "rpgUser";
            this.rpgUser.Text = "用户";
            // 
            // rpgData
            // 
            this.rpgData.ItemLinks.Add(this.ambiBackup);
            this.rpgData.ItemLinks.Add(this.ambiDataConsistency);
            this.rpgData.Name = "rpgData";
            this.rpgData.Text = "数据";
            // 
            // rpgHelp
            // 
            this.rpgHelp.ItemLinks.Add(this.btnLog);
            this.rpgHelp.ItemLinks.Add(this.bbiLogDir);
            this.rpgHelp.ItemLinks.Add(this.biVersion);
            this.rpgHelp.ItemLinks.Add(this.biCompany);
            this.rpgHelp.Name = "rpgHelp";
            this.rpgHelp.Text = "帮助";
            // 
            // pmStartDetection
            // 
            this.pmStartDetection.ItemLinks.Add(this.pmbiStartDetection);
            this.pmStartDetection.ItemLinks.Add(this.pmbiDetectionWithoutMark);
            this.pmStartDetection.ItemLinks.Add(this.pmbiDetectionWithAlwaryMark);
            this.pmStartDetection.ItemLinks.Add(this.pmbiDetectionWithAlwaryMark5);
            this.pmStartDetection.ItemLinks.Add(this.pmbiDetectionWithSingle);
            this.pmStartDetection.ItemLinks.Add(this.pmbiDetectionTest);
            this.pmStartDetection.ItemLinks.Add(this.pmbiDetectionWithTry);
            this.pmStartDetection.Name = "pmStartDetection";
            // 
            // pmRecord
            // 
            this.pmRecord.ItemLinks.Add(this.pmbiStatistics);
            this.pmRecord.ItemLinks.Add(this.pmbiRuntimeError);
            this.pmRecord.ItemLinks.Add(this.pmbiOperationLog);
            this.pmRecord.Name = "pmRecord";
            // 
            // pmAlgorithmTool
            // 
            this.pmAlgorithmTool.ItemLinks.Add(this.bbAlgorithmToolEdit);
            this.pmAlgorithmTool.ItemLinks.Add(this.bbAlgorithmToolCopy);
            this.pmAlgorithmTool.ItemLinks.Add(this.bbAlgorithmToolPaste);
            this.pmAlgorithmTool.ItemLinks.Add(this.bbAlgorithmToolDelete);
            this.pmAlgorithmTool.Name = "pmAlgorithmTool";
            // 
            // pmProjects
            // 
            this.pmProjects.Name = "pmProjects";
            // 
            // biOpenProject
            // 
            this.biOpenProject.Caption = "打开物料";
            this.biOpenProject.Id = 1;
            this.biOpenProject.Name = "biOpenProject";
            this.biOpenProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biOpenProject_ItemClick);
            // 
            // bbiNewProject
            // 
            this.bbiNewProject.Caption = "新建物料";
            this.bbiNewProject.Id = 2;
            this.bbiNewProject.Name = "bbiNewProject";
            this.bbiNewProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewProject_ItemClick);
            // 
            // ambiProjectSetting
            // 
            this.ambiProjectSetting.Caption = "物料设置";
            this.ambiProjectSetting.Id = 3;
            this.ambiProjectSetting.Name = "ambiProjectSetting";
            this.ambiProjectSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiProjectSetting_ItemClick);
            // 
            // bbiSaveAsProject
            // 
            this.bbiSaveAsProject.Caption = "物料另存为";
            this.bbiSaveAsProject.Id = 4;
            this.bbiSaveAsProject.Name = "bbiSaveAsProject";
            this.bbiSaveAsProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveAsProject_ItemClick);
            // 
            // biCuttingImageSetup
            // 
            this.biCuttingImageSetup.Caption = "切料图像";
            this.biCuttingImageSetup.Id = 5;
            this.biCuttingImageSetup.Name = "biCuttingImageSetup";
            this.biCuttingImageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCuttingImageSetup_ItemClick);
            // 
            // biBackLightImageSetup
            // 
            this.biBackLightImageSetup.Caption = "背光图像";
            this.biBackLightImageSetup.Id = 6;
            this.biBackLightImageSetup.Name = "biBackLightImageSetup";
            this.biBackLightImageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biBackLightImageSetup_ItemClick);
            // 
            // bbiBackImageCutByAI
            // 
            this.bbiBackImageCutByAI.Caption = "背光AI切料";
            this.bbiBackImageCutByAI.Id = 7;
            this.bbiBackImageCutByAI.Name = "bbiBackImageCutByAI";
            this.bbiBackImageCutByAI.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBackImageCutByAI_ItemClick);
            // 
            // biCoaxialLightImageSetup
            // 
            this.biCoaxialLightImageSetup.Caption = "同轴图像";
            this.biCoaxialLightImageSetup.Id = 8;
            this.biCoaxialLightImageSetup.Name = "biCoaxialLightImageSetup";
            this.biCoaxialLightImageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCoaxialLightImageSetup_ItemClick);
            // 
            // biFrontLightImageSetup
            // 
            this.biFrontLightImageSetup.Caption = "面光图像";
            this.biFrontLightImageSetup.Id = 9;
            this.biFrontLightImageSetup.Name = "biFrontLightImageSetup";
            this.biFrontLightImageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFrontLightImageSetup_ItemClick);
            // 
            // biBottomImageSetup
            // 
            this.biBottomImageSetup.Caption = "底面图像";
            this.biBottomImageSetup.Id = 10;
            this.biBottomImageSetup.Name = "biBottomImageSetup";
            this.biBottomImageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biBottomImageSetup_ItemClick);
            // 
            // bbiBottomImageCutByAI
            // 
            this.bbiBottomImageCutByAI.Caption = "底面AI切料";
            this.bbiBottomImageCutByAI.Id = 11;
            this.bbiBottomImageCutByAI.Name = "bbiBottomImageCutByAI";
            this.bbiBottomImageCutByAI.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBottomImageCutByAI_ItemClick);
            // 
            // btnAlgorithmToolDependency
            // 
            this.btnAlgorithmToolDependency.Caption = "执行条件";
            this.btnAlgorithmToolDependency.Id = 12;
            this.btnAlgorithmToolDependency.Name = "btnAlgorithmToolDependency";
            this.btnAlgorithmToolDependency.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlgorithmToolDependency_ItemClick);
            // 
            // biExportToCSV
            // 
            this.biExportToCSV.Caption = "输出设置";
            this.biExportToCSV.Id = 13;
            this.biExportToCSV.Name = "biExportToCSV";
            this.biExportToCSV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExportToCSV_ItemClick);
            // 
            // biStartDetection
            // 
            this.biStartDetection.Caption = "开始检测";
            this.biStartDetection.Id = 14;
            this.biStartDetection.Name = "biStartDetection";
            this.biStartDetection.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.biStartDetection.DropDownControl = this.pmStartDetection;
            this.biStartDetection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biStartDetection_ItemClick);
            // 
            // biStopDetection
            // 
            this.biStopDetection.Caption = "停止检测";
            this.biStopDetection.Id = 15;
            this.biStopDetection.Name = "biStopDetection";
            this.biStopDetection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biStopDetection_ItemClick);
            // 
            // btnTry
            // 
            this.btnTry.Caption = "试料检测";
            this.btnTry.Id = 16;
            this.btnTry.Name = "btnTry";
            this.btnTry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTry_ItemClick);
            // 
            // btnDetectLocalImage
            // 
            this.btnDetectLocalImage.Caption = "本地图片检测";
            this.btnDetectLocalImage.Id = 17;
            this.btnDetectLocalImage.Name = "btnDetectLocalImage";
            this.btnDetectLocalImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDetectLocalImage_ItemClick);
            // 
            // beiBarCode
            // 
            this.beiBarCode.Caption = "Lot条码";
            this.beiBarCode.Id = 18;
            this.beiBarCode.Name = "beiBarCode";
            this.beiBarCode.Edit = this.repositoryItemTextEditBarCode;
            this.beiBarCode.EditWidth = 160;
            this.beiBarCode.EditValueChanged += new System.EventHandler(this.beiBarCode_EditValueChanged);
            // 
            // bbiBarCode
            // 
            this.bbiBarCode.Caption = "生成条码";
            this.bbiBarCode.Id = 19;
            this.bbiBarCode.Name = "bbiBarCode";
            this.bbiBarCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBarCode_ItemClick);
            // 
            // barUserCode
            // 
            this.barUserCode.Caption = "员工码";
            this.barUserCode.Id = 20;
            this.barUserCode.Name = "barUserCode";
            this.barUserCode.Edit = this.repositoryItemTextEditUserCode;
            this.barUserCode.EditWidth = 120;
            this.barUserCode.EditValueChanged += new System.EventHandler(this.barUserCode_EditValueChanged);
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.Caption = "处理方式";
            this.cmbDeviceType.Id = 21;
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Edit = this.repositoryItemComboBoxDeviceType;
            this.cmbDeviceType.EditValueChanged += new System.EventHandler(this.cmbDeviceType_EditValueChanged);
            // 
            // btsiNeedManualConfirmation
            // 
            this.btsiNeedManualConfirmation.Caption = "人工确认";
            this.btsiNeedManualConfirmation.Id = 22;
            this.btsiNeedManualConfirmation.Name = "btsiNeedManualConfirmation";
            this.btsiNeedManualConfirmation.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btsiNeedManualConfirmation_CheckedChanged);
            // 
            // btsAutoStop
            // 
            this.btsAutoStop.Caption = "剔废后暂停";
            this.btsAutoStop.Id = 23;
            this.btsAutoStop.Name = "btsAutoStop";
            this.btsAutoStop.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btsAutoStop_CheckedChanged);
            // 
            // btsiIsMarkCheck
            // 
            this.btsiIsMarkCheck.Caption = "剥料免确认";
            this.btsiIsMarkCheck.Id = 24;
            this.btsiIsMarkCheck.Name = "btsiIsMarkCheck";
            this.btsiIsMarkCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btsiIsMarkCheck_CheckedChanged);
            // 
            // btnMarkCheck
            // 
            this.btnMarkCheck.Caption = "剥料检查";
            this.btnMarkCheck.Id = 25;
            this.btnMarkCheck.Name = "btnMarkCheck";
            this.btnMarkCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMarkCheck_ItemClick);
            // 
            // btnAxis
            // 
            this.btnAxis.Caption = "轴控制";
            this.btnAxis.Id = 26;
            this.btnAxis.Name = "btnAxis";
            this.btnAxis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAxis_ItemClick);
            // 
            // biSaveBackLightCutImageBPC
            // 
            this.biSaveBackLightCutImageBPC.Caption = "保存补正前切图";
            this.biSaveBackLightCutImageBPC.Id = 27;
            this.biSaveBackLightCutImageBPC.Name = "biSaveBackLightCutImageBPC";
            this.biSaveBackLightCutImageBPC.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.biSaveBackLightCutImageBPC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSaveBackLightCutImageBPC_ItemClick);
            // 
            // tsForward
            // 
            this.tsForward.Caption = "进料";
            this.tsForward.Id = 28;
            this.tsForward.Name = "tsForward";
            this.tsForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsForward_ItemClick);
            // 
            // tsBackward
            // 
            this.tsBackward.Caption = "退料";
            this.tsBackward.Id = 29;
            this.tsBackward.Name = "tsBackward";
            this.tsBackward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsBackward_ItemClick);
            // 
            // tsGoMaterial
            // 
            this.tsGoMaterial.Caption = "走料";
            this.tsGoMaterial.Id = 30;
            this.tsGoMaterial.Name = "tsGoMaterial";
            this.tsGoMaterial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsGoMaterial_ItemClick);
            // 
            // tsMembrane
            // 
            this.tsMembrane.Caption = "覆膜";
            this.tsMembrane.Id = 31;
            this.tsMembrane.Name = "tsMembrane";
            this.tsMembrane.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsMembrane_ItemClick);
            // 
            // btnTestDistance
            // 
            this.btnTestDistance.Caption = "走料200mm";
            this.btnTestDistance.Id = 32;
            this.btnTestDistance.Name = "btnTestDistance";
            this.btnTestDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTestDistance_ItemClick);
            // 
            // biRuntimeInfo
            // 
            this.biRuntimeInfo.Caption = "运行信息";
            this.biRuntimeInfo.Id = 33;
            this.biRuntimeInfo.Name = "biRuntimeInfo";
            this.biRuntimeInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRuntimeInfo_ItemClick);
            // 
            // bbiStatistics
            // 
            this.bbiStatistics.Caption = "检测记录";
            this.bbiStatistics.Id = 34;
            this.bbiStatistics.Name = "bbiStatistics";
            this.bbiStatistics.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiStatistics.DropDownControl = this.pmRecord;
            this.bbiStatistics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiStatistics_ItemClick);
            // 
            // biClearStatisticsInfoLink
            // 
            this.biClearStatisticsInfoLink.Caption = "统计清零";
            this.biClearStatisticsInfoLink.Id = 35;
            this.biClearStatisticsInfoLink.Name = "biClearStatisticsInfoLink";
            this.biClearStatisticsInfoLink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearStatisticsInfoLink_ItemClick);
            // 
            // biNgImages
            // 
            this.biNgImages.Caption = "NG图像";
            this.biNgImages.Id = 36;
            this.biNgImages.Name = "biNgImages";
            this.biNgImages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biNgImages_ItemClick);
            // 
            // ambiGlobalSetting
            // 
            this.ambiGlobalSetting.Caption = "全局设置";
            this.ambiGlobalSetting.Id = 37;
            this.ambiGlobalSetting.Name = "ambiGlobalSetting";
            this.ambiGlobalSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiGlobalSetting_ItemClick);
            // 
            // ambiDeviceSetting
            // 
            this.ambiDeviceSetting.Caption = "设备设置";
            this.ambiDeviceSetting.Id = 38;
            this.ambiDeviceSetting.Name = "ambiDeviceSetting";
            this.ambiDeviceSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiDeviceSetting_ItemClick);
            // 
            // ambiCameraSetup
            // 
            this.ambiCameraSetup.Caption = "相机设置";
            this.ambiCameraSetup.Id = 39;
            this.ambiCameraSetup.Name = "ambiCameraSetup";
            this.ambiCameraSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiCameraSetup_ItemClick);
            // 
            // ambiCameraCalibration
            // 
            this.ambiCameraCalibration.Caption = "相机标定";
            this.ambiCameraCalibration.Id = 40;
            this.ambiCameraCalibration.Name = "ambiCameraCalibration";
            this.ambiCameraCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiCameraCalibration_ItemClick);
            // 
            // ambiBlankImage
            // 
            this.ambiBlankImage.Caption = "空白图像";
            this.ambiBlankImage.Id = 41;
            this.ambiBlankImage.Name = "ambiBlankImage";
            this.ambiBlankImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiBlankImage_ItemClick);
            // 
            // ambiChangePassword
            // 
            this.ambiChangePassword.Caption = "修改密码";
            this.ambiChangePassword.Id = 42;
            this.ambiChangePassword.Name = "ambiChangePassword";
            this.ambiChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiChangePassword_ItemClick);
            // 
            // ambiUserManagement
            // 
            this.ambiUserManagement.Caption = "用户管理";
            this.ambiUserManagement.Id = 43;
            this.ambiUserManagement.Name = "ambiUserManagement";
            this.ambiUserManagement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiUserManagement_ItemClick);
            // 
            // bbiLogout
            // 
            this.bbiLogout.Caption = "退出登录";
            this.bbiLogout.Id = 44;
            this.bbiLogout.Name = "bbiLogout";
            this.bbiLogout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLogout_ItemClick);
            // 
            // ambiBackup
            // 
            this.ambiBackup.Caption = "备份数据";
            this.ambiBackup.Id = 45;
            this.ambiBackup.Name = "ambiBackup";
            this.ambiBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiBackup_ItemClick);
            // 
            // ambiDataConsistency
            // 
            this.ambiDataConsistency.Caption = "数据一致性";
            this.ambiDataConsistency.Id = 46;
            this.ambiDataConsistency.Name = "ambiDataConsistency";
            this.ambiDataConsistency.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ambiDataConsistency_ItemClick);
            // 
            // btnLog
            // 
            this.btnLog.Caption = "日志";
            this.btnLog.Id = 47;
            this.btnLog.Name = "btnLog";
            this.btnLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLog_ItemClick);
            // 
            // bbiLogDir
            // 
            this.bbiLogDir.Caption = "日志目录";
            this.bbiLogDir.Id = 48;
            this.bbiLogDir.Name = "bbiLogDir";
            this.bbiLogDir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLogDir_ItemClick);
            // 
            // biVersion
            // 
            this.biVersion.Caption = "版本";
            this.biVersion.Id = 49;
            this.biVersion.Name = "biVersion";
            this.biVersion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biVersion_ItemClick);
            // 
            // biCompany
            // 
            this.biCompany.Caption = "技术支持";
            this.biCompany.Id = 50;
            this.biCompany.Name = "biCompany";
            this.biCompany.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.biCompany_HyperlinkClick);
            // 
            // bsiLoginUser
            // 
            this.bsiLoginUser.Caption = "当前用户：";
            this.bsiLoginUser.Id = 51;
            this.bsiLoginUser.Name = "bsiLoginUser";
            // 
            // bsiDeviceError
            // 
            this.bsiDeviceError.Caption = "";
            this.bsiDeviceError.Id = 52;
            this.bsiDeviceError.Name = "bsiDeviceError";
            // 
            // barOfflineMode
            // 
            this.barOfflineMode.Caption = "离线模式";
            this.barOfflineMode.Id = 53;
            this.barOfflineMode.Name = "barOfflineMode";
            this.barOfflineMode.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOfflineMode_ItemDoubleClick);
            // 
            // pmbiStartDetection
            // 
            this.pmbiStartDetection.Caption = "正常检测";
            this.pmbiStartDetection.Id = 54;
            this.pmbiStartDetection.Name = "pmbiStartDetection";
            this.pmbiStartDetection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiStartDetection_ItemClick);
            // 
            // pmbiDetectionWithoutMark
            // 
            this.pmbiDetectionWithoutMark.Caption = "不剥料检测";
            this.pmbiDetectionWithoutMark.Id = 55;
            this.pmbiDetectionWithoutMark.Name = "pmbiDetectionWithoutMark";
            this.pmbiDetectionWithoutMark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiDetectionWithoutMark_ItemClick);
            // 
            // pmbiDetectionWithAlwaryMark
            // 
            this.pmbiDetectionWithAlwaryMark.Caption = "总是剥料检测";
            this.pmbiDetectionWithAlwaryMark.Id = 56;
            this.pmbiDetectionWithAlwaryMark.Name = "pmbiDetectionWithAlwaryMark";
            this.pmbiDetectionWithAlwaryMark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiDetectionWithAlwaryMark_ItemClick);
            // 
            // pmbiDetectionWithAlwaryMark5
            // 
            this.pmbiDetectionWithAlwaryMark5.Caption = "剥料5次检测";
            this.pmbiDetectionWithAlwaryMark5.Id = 57;
            this.pmbiDetectionWithAlwaryMark5.Name = "pmbiDetectionWithAlwaryMark5";
            this.pmbiDetectionWithAlwaryMark5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiDetectionWithAlwaryMark5_ItemClick);
            // 
            // pmbiDetectionWithSingle
            // 
            this.pmbiDetectionWithSingle.Caption = "单视野检测";
            this.pmbiDetectionWithSingle.Id = 58;
            this.pmbiDetectionWithSingle.Name = "pmbiDetectionWithSingle";
            this.pmbiDetectionWithSingle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiDetectionWithSingle_ItemClick);
            // 
            // pmbiDetectionTest
            // 
            this.pmbiDetectionTest.Caption = "测试检测";
            this.pmbiDetectionTest.Id = 59;
            this.pmbiDetectionTest.Name = "pmbiDetectionTest";
            this.pmbiDetectionTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiDetectionTest_ItemClick);
            // 
            // pmbiDetectionWithTry
            // 
            this.pmbiDetectionWithTry.Caption = "试料检测";
            this.pmbiDetectionWithTry.Id = 60;
            this.pmbiDetectionWithTry.Name = "pmbiDetectionWithTry";
            this.pmbiDetectionWithTry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiDetectionWithTry_ItemClick);
            // 
            // pmbiStatistics
            // 
            this.pmbiStatistics.Caption = "检测记录";
            this.pmbiStatistics.Id = 61;
            this.pmbiStatistics.Name = "pmbiStatistics";
            this.pmbiStatistics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiStatistics_ItemClick);
            // 
            // pmbiRuntimeError
            // 
            this.pmbiRuntimeError.Caption = "运行异常记录";
            this.pmbiRuntimeError.Id = 62;
            this.pmbiRuntimeError.Name = "pmbiRuntimeError";
            this.pmbiRuntimeError.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiRuntimeError_ItemClick);
            // 
            // pmbiOperationLog
            // 
            this.pmbiOperationLog.Caption = "操作日志";
            this.pmbiOperationLog.Id = 63;
            this.pmbiOperationLog.Name = "pmbiOperationLog";
            this.pmbiOperationLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pmbiOperationLog_ItemClick);
            // 
            // bbAlgorithmToolEdit
            // 
            this.bbAlgorithmToolEdit.Caption = "编辑";
            this.bbAlgorithmToolEdit.Id = 64;
            this.bbAlgorithmToolEdit.Name = "bbAlgorithmToolEdit";
            this.bbAlgorithmToolEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAlgorithmToolEdit_ItemClick);
            // 
            // bbAlgorithmToolCopy
            // 
            this.bbAlgorithmToolCopy.Caption = "复制";
            this.bbAlgorithmToolCopy.Id = 65;
            this.bbAlgorithmToolCopy.Name = "bbAlgorithmToolCopy";
            this.bbAlgorithmToolCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAlgorithmToolCopy_ItemClick);
            // 
            // bbAlgorithmToolPaste
            // 
            this.bbAlgorithmToolPaste.Caption = "粘贴";
            this.bbAlgorithmToolPaste.Id = 66;
            this.bbAlgorithmToolPaste.Name = "bbAlgorithmToolPaste";
            this.bbAlgorithmToolPaste.Enabled = false;
            this.bbAlgorithmToolPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAlgorithmToolPaste_ItemClick);
            // 
            // bbAlgorithmToolDelete
            // 
            this.bbAlgorithmToolDelete.Caption = "删除";
            this.bbAlgorithmToolDelete.Id = 67;
            this.bbAlgorithmToolDelete.Name = "bbAlgorithmToolDelete";
            this.bbAlgorithmToolDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAlgorithmToolDelete_ItemClick);
            // 
            // repositoryItemTextEditBarCode
            // 
            this.repositoryItemTextEditBarCode.Name = "repositoryItemTextEditBarCode";
            // 
            // repositoryItemTextEditUserCode
            // 
            this.repositoryItemTextEditUserCode.Name = "repositoryItemTextEditUserCode";
            // 
            // repositoryItemComboBoxDeviceType
            // 
            this.repositoryItemComboBoxDeviceType.Items.AddRange(new object[] {
                "人工处理",
                "墨盒打点",
                "自动剥料"});
            this.repositoryItemComboBoxDeviceType.Name = "repositoryItemComboBoxDeviceType";
            this.repositoryItemComboBoxDeviceType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.bsiLoginUser);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiDeviceError);
            this.ribbonStatusBar.ItemLinks.Add(this.barOfflineMode);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 874);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1280, 26);
            // 
            // pcTopView
            // 
            this.pcTopView.Controls.Add(this.xtraTabControl);
            this.pcTopView.Controls.Add(this.picLogo);
            this.pcTopView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pcTopView.Location = new System.Drawing.Point(0, 96);
            this.pcTopView.Name = "pcTopView";
            this.pcTopView.Size = new System.Drawing.Size(1280, 150);
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.Size = new System.Drawing.Size(1080, 150);
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.xtraTabPage0,
                this.xtraTabPage1,
                this.xtraTabPage2,
                this.xtraTabPage3,
                this.xtraTabPage4,
                this.xtraTabPage5,
                this.xtraTabPage99});
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_SelectedPageChanged);
            // 
            // xtraTabPage0
            // 
            this.xtraTabPage0.Controls.Add(this.splitContainerControl0);
            this.xtraTabPage0.Name = "xtraTabPage0";
            this.xtraTabPage0.Tag = "0";
            this.xtraTabPage0.Text = "CCD0";
            // 
            // splitContainerControl0
            // 
            this.splitContainerControl0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl0.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerControl0.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl0.Name = "splitContainerControl0";
            this.splitContainerControl0.Panel1.Controls.Add(this.btnAddAlgorithmTool0);
            this.splitContainerControl0.Panel1.Controls.Add(this.btnAlgorithmToolSetting0);
            this.splitContainerControl0.Panel2.Controls.Add(this.tileControl0);
            this.splitContainerControl0.Size = new System.Drawing.Size(1072, 122);
            this.splitContainerControl0.SplitterDistance = 72;
            // 
            // btnAddAlgorithmTool0
            // 
            this.btnAddAlgorithmTool0.Location = new System.Drawing.Point(4, 6);
            this.btnAddAlgorithmTool0.Name = "btnAddAlgorithmTool0";
            this.btnAddAlgorithmTool0.Size = new System.Drawing.Size(64, 30);
            this.btnAddAlgorithmTool0.Text = "添加";
            // 
            // btnAlgorithmToolSetting0
            // 
            this.btnAlgorithmToolSetting0.Location = new System.Drawing.Point(4, 42);
            this.btnAlgorithmToolSetting0.Name = "btnAlgorithmToolSetting0";
            this.btnAlgorithmToolSetting0.Size = new System.Drawing.Size(64, 30);
            this.btnAlgorithmToolSetting0.Text = "设置";
            // 
            // tileControl0
            // 
            this.tileControl0.Name = "tileControl0";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.splitContainerControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Tag = "1";
            this.xtraTabPage1.Text = "CCD1";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.btnAddAlgorithmTool1);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnAlgorithmToolSetting1);
            this.splitContainerControl1.Panel2.Controls.Add(this.tileControl1);
            this.splitContainerControl1.Size = new System.Drawing.Size(1072, 122);
            this.splitContainerControl1.SplitterDistance = 72;
            // 
            // btnAddAlgorithmTool1
            // 
            this.btnAddAlgorithmTool1.Location = new System.Drawing.Point(4, 6);
            this.btnAddAlgorithmTool1.Name = "btnAddAlgorithmTool1";
            this.btnAddAlgorithmTool1.Size = new System.Drawing.Size(64, 30);
            this.btnAddAlgorithmTool1.Text = "添加";
            // 
            // btnAlgorithmToolSetting1
            // 
            this.btnAlgorithmToolSetting1.Location = new System.Drawing.Point(4, 42);
            this.btnAlgorithmToolSetting1.Name = "btnAlgorithmToolSetting1";
            this.btnAlgorithmToolSetting1.Size = new System.Drawing.Size(64, 30);
            this.btnAlgorithmToolSetting1.Text = "设置";
            // 
            // tileControl1
            // 
            this.tileControl1.Name = "tileControl1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.splitContainerControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Tag = "2";
            this.xtraTabPage2.Text = "CCD2";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.btnAddAlgorithmTool2);
            this.splitContainerControl2.Panel1.Controls.Add(this.btnAlgorithmToolSetting2);
            this.splitContainerControl2.Panel2.Controls.Add(this.tileControl2);
            this.splitContainerControl2.Size = new System.Drawing.Size(1072, 122);
            this.splitContainerControl2.SplitterDistance = 72;
            // 
            // btnAddAlgorithmTool2
            // 
            this.btnAddAlgorithmTool2.Location = new System.Drawing.Point(4, 6);
            this.btnAddAlgorithmTool2.Name = "btnAddAlgorithmTool2";
            this.btnAddAlgorithmTool2.Size = new System.Drawing.Size(64, 30);
            this.btnAddAlgorithmTool2.Text = "添加";
            // 
            // btnAlgorithmToolSetting2
            // 
            this.btnAlgorithmToolSetting2.Location = new System.Drawing.Point(4, 42);
            this.btnAlgorithmToolSetting2.Name = "btnAlgorithmToolSetting2";
            this.btnAlgorithmToolSetting2.Size = new System.Drawing.Size(64, 30);
            this.btnAlgorithmToolSetting2.Text = "设置";
            // 
            // tileControl2
            // 
            this.tileControl2.Name = "tileControl2";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.splitContainerControl3);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Tag = "3";
            this.xtraTabPage3.Text = "CCD3";
            // 
            // splitContainerControl3
            // 
            this.splitContainerControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl3.Name = "splitContainerControl3";
            this.splitContainerControl3.Panel1.Controls.Add(this.btnAddAlgorithmTool3);
            this.splitContainerControl3.Panel1.Controls.Add(this.btnAlgorithmToolSetting3);
            this.splitContainerControl3.Panel2.Controls.Add(this.tileControl3);
            this.splitContainerControl3.Size = new System.Drawing.Size(1072, 122);
            this.splitContainerControl3.SplitterDistance = 72;
            // 
            // btnAddAlgorithmTool3
            // 
            this.btnAddAlgorithmTool3.Location = new System.Drawing.Point(4, 6);
            this.btnAddAlgorithmTool3.Name = "btnAddAlgorithmTool3";
            this.btnAddAlgorithmTool3.Size = new System.Drawing.Size(64, 30);
            this.btnAddAlgorithmTool3.Text = "添加";
            // 
            // btnAlgorithmToolSetting3
            // 
            this.btnAlgorithmToolSetting3.Location = new System.Drawing.Point(4, 42);
            this.btnAlgorithmToolSetting3.Name = "btnAlgorithmToolSetting3";
            this.btnAlgorithmToolSetting3.Size = new System.Drawing.Size(64, 30);
            this.btnAlgorithmToolSetting3.Text = "设置";
            // 
            // tileControl3
            // 
            this.tileControl3.Name = "tileControl3";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.splitContainerControl4);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Tag = "4";
            this.xtraTabPage4.Text = "CCD4";
            // 
            // splitContainerControl4
            // 
            this.splitContainerControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerControl4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl4.Name = "splitContainerControl4";
            this.splitContainerControl4.Panel1.Controls.Add(this.btnAddAlgorithmTool4);
            this.splitContainerControl4.Panel1.Controls.Add(this.btnAlgorithmToolSetting4);
            this.splitContainerControl4.Panel2.Controls.Add(this.tileControl4);
            this.splitContainerControl4.Size = new System.Drawing.Size(1072, 122);
            this.splitContainerControl4.SplitterDistance = 72;
            // 
            // btnAddAlgorithmTool4
            // 
            this.btnAddAlgorithmTool4.Location = new System.Drawing.Point(4, 6);
            this.btnAddAlgorithmTool4.Name = "btnAddAlgorithmTool4";
            this.btnAddAlgorithmTool4.Size = new System.Drawing.Size(64, 30);
            this.btnAddAlgorithmTool4.Text = "添加";
            // 
            // btnAlgorithmToolSetting4
            // 
            this.btnAlgorithmToolSetting4.Location = new System.Drawing.Point(4, 42);
            this.btnAlgorithmToolSetting4.Name = "btnAlgorithmToolSetting4";
            this.btnAlgorithmToolSetting4.Size = new System.Drawing.Size(64, 30);
            this.btnAlgorithmToolSetting4.Text = "设置";
            // 
            // tileControl4
            // 
            this.tileControl4.Name = "tileControl4";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.splitContainerControl5);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Tag = "5";
            this.xtraTabPage5.Text = "CCD5";
            // 
            // splitContainerControl5
            // 
            this.splitContainerControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerControl5.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl5.Name = "splitContainerControl5";
            this.splitContainerControl5.Panel1.Controls.Add(this.btnAddAlgorithmTool5);
            this.splitContainerControl5.Panel1.Controls.Add(this.btnAlgorithmToolSetting5);
            this.splitContainerControl5.Panel2.Controls.Add(this.tileControl5);
            this.splitContainerControl5.Size = new System.Drawing.Size(1072, 122);
            this.splitContainerControl5.SplitterDistance = 72;
            // 
            // btnAddAlgorithmTool5
            // 
            this.btnAddAlgorithmTool5.Location = new System.Drawing.Point(4, 6);
            this.btnAddAlgorithmTool5.Name = "btnAddAlgorithmTool5";
            this.btnAddAlgorithmTool5.Size = new System.Drawing.Size(64, 30);
            this.btnAddAlgorithmTool5.Text = "添加";
            // 
            // btnAlgorithmToolSetting5
            // 
            this.btnAlgorithmToolSetting5.Location = new System.Drawing.Point(4, 42);
            this.btnAlgorithmToolSetting5.Name = "btnAlgorithmToolSetting5";
            this.btnAlgorithmToolSetting5.Size = new System.Drawing.Size(64, 30);
            this.btnAlgorithmToolSetting5.Text = "设置";
            // 
            // tileControl5
            // 
            this.tileControl5.Name = "tileControl5";
            // 
            // xtraTabPage99
            // 
            this.xtraTabPage99.Controls.Add(this.tileControl99);
            this.xtraTabPage99.Name = "xtraTabPage99";
            this.xtraTabPage99.Tag = "99";
            this.xtraTabPage99.Text = "全部";
            // 
            // tileControl99
            // 
            this.tileControl99.Name = "tileControl99";
            // 
            // picLogo
            // 
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(1080, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(200, 150);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 246);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1280, 628);
            // 
            // tmrRefreshStatistics
            // 
            this.tmrRefreshStatistics.Interval = 1000;
            this.tmrRefreshStatistics.Tick += new System.EventHandler(this.tmrRefreshStatistics_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 900);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pcTopView);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "FrmMain";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模切检测系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcTopView)).EndInit();
            this.pcTopView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.PopupMenu pmStartDetection;
        private DevExpress.XtraBars.PopupMenu pmRecord;
        private DevExpress.XtraBars.PopupMenu pmAlgorithmTool;
        private DevExpress.XtraBars.PopupMenu pmProjects;
        private DevExpress.XtraBars.BarButtonItem biOpenProject;
        private DevExpress.XtraBars.BarButtonItem bbiNewProject;
        private DevExpress.XtraBars.BarButtonItem ambiProjectSetting;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAsProject;
        private DevExpress.XtraBars.BarButtonItem biCuttingImageSetup;
        private DevExpress.XtraBars.BarButtonItem biBackLightImageSetup;
        private DevExpress.XtraBars.BarButtonItem bbiBackImageCutByAI;
        private DevExpress.XtraBars.BarButtonItem biCoaxialLightImageSetup;
        private DevExpress.XtraBars.BarButtonItem biFrontLightImageSetup;
        private DevExpress.XtraBars.BarButtonItem biBottomImageSetup;
        private DevExpress.XtraBars.BarButtonItem bbiBottomImageCutByAI;
        private DevExpress.XtraBars.BarButtonItem btnAlgorithmToolDependency;
        private DevExpress.XtraBars.BarButtonItem biExportToCSV;
        private DevExpress.XtraBars.BarButtonItem biStartDetection;
        private DevExpress.XtraBars.BarButtonItem biStopDetection;
        private DevExpress.XtraBars.BarButtonItem btnTry;
        private DevExpress.XtraBars.BarButtonItem btnDetectLocalImage;
        private DevExpress.XtraBars.BarEditItem beiBarCode;
        private DevExpress.XtraBars.BarButtonItem bbiBarCode;
        private DevExpress.XtraBars.BarEditItem barUserCode;
        private DevExpress.XtraBars.BarEditItem cmbDeviceType;
        private DevExpress.XtraBars.BarToggleSwitchItem btsiNeedManualConfirmation;
        private DevExpress.XtraBars.BarToggleSwitchItem btsAutoStop;
        private DevExpress.XtraBars.BarToggleSwitchItem btsiIsMarkCheck;
        private DevExpress.XtraBars.BarButtonItem btnMarkCheck;
        private DevExpress.XtraBars.BarButtonItem btnAxis;
        private DevExpress.XtraBars.BarButtonItem biSaveBackLightCutImageBPC;
        private DevExpress.XtraBars.BarToggleSwitchItem tsForward;
        private DevExpress.XtraBars.BarToggleSwitchItem tsBackward;
        private DevExpress.XtraBars.BarToggleSwitchItem tsGoMaterial;
        private DevExpress.XtraBars.BarToggleSwitchItem tsMembrane;
        private DevExpress.XtraBars.BarButtonItem btnTestDistance;
        private DevExpress.XtraBars.BarButtonItem biRuntimeInfo;
        private DevExpress.XtraBars.BarButtonItem bbiStatistics;
        private DevExpress.XtraBars.BarButtonItem biClearStatisticsInfoLink;
        private DevExpress.XtraBars.BarButtonItem biNgImages;
        private DevExpress.XtraBars.BarButtonItem ambiGlobalSetting;
        private DevExpress.XtraBars.BarButtonItem ambiDeviceSetting;
        private DevExpress.XtraBars.BarButtonItem ambiCameraSetup;
        private DevExpress.XtraBars.BarButtonItem ambiCameraCalibration;
        private DevExpress.XtraBars.BarButtonItem ambiBlankImage;
        private DevExpress.XtraBars.BarButtonItem ambiChangePassword;
        private DevExpress.XtraBars.BarButtonItem ambiUserManagement;
        private DevExpress.XtraBars.BarButtonItem bbiLogout;
        private DevExpress.XtraBars.BarButtonItem ambiBackup;
        private DevExpress.XtraBars.BarButtonItem ambiDataConsistency;
        private DevExpress.XtraBars.BarButtonItem btnLog;
        private DevExpress.XtraBars.BarButtonItem bbiLogDir;
        private DevExpress.XtraBars.BarButtonItem biVersion;
        private DevExpress.XtraBars.BarStaticItem biCompany;
        private DevExpress.XtraBars.BarStaticItem bsiLoginUser;
        private DevExpress.XtraBars.BarStaticItem bsiDeviceError;
        private DevExpress.XtraBars.BarStaticItem barOfflineMode;
        private DevExpress.XtraBars.BarButtonItem pmbiStartDetection;
        private DevExpress.XtraBars.BarButtonItem pmbiDetectionWithoutMark;
        private DevExpress.XtraBars.BarButtonItem pmbiDetectionWithAlwaryMark;
        private DevExpress.XtraBars.BarButtonItem pmbiDetectionWithAlwaryMark5;
        private DevExpress.XtraBars.BarButtonItem pmbiDetectionWithSingle;
        private DevExpress.XtraBars.BarButtonItem pmbiDetectionTest;
        private DevExpress.XtraBars.BarButtonItem pmbiDetectionWithTry;
        private DevExpress.XtraBars.BarButtonItem pmbiStatistics;
        private DevExpress.XtraBars.BarButtonItem pmbiRuntimeError;
        private DevExpress.XtraBars.BarButtonItem pmbiOperationLog;
        private DevExpress.XtraBars.BarButtonItem bbAlgorithmToolEdit;
        private DevExpress.XtraBars.BarButtonItem bbAlgorithmToolCopy;
        private DevExpress.XtraBars.BarButtonItem bbAlgorithmToolPaste;
        private DevExpress.XtraBars.BarButtonItem bbAlgorithmToolDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditBarCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditUserCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxDeviceType;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpProject;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProject;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReferenceImageSetup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAlgorithmTool;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpDetection;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDetection;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgBarCode;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgStatistics;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpDevice;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgNgDisposal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpSystem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSetting;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUser;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgHelp;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl pcTopView;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage0;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl0;
        private DevExpress.XtraEditors.SimpleButton btnAddAlgorithmTool0;
        private DevExpress.XtraEditors.SimpleButton btnAlgorithmToolSetting0;
        private DevExpress.XtraEditors.TileControl tileControl0;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SimpleButton btnAddAlgorithmTool1;
        private DevExpress.XtraEditors.SimpleButton btnAlgorithmToolSetting1;
        private DevExpress.XtraEditors.TileControl tileControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.SimpleButton btnAddAlgorithmTool2;
        private DevExpress.XtraEditors.SimpleButton btnAlgorithmToolSetting2;
        private DevExpress.XtraEditors.TileControl tileControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        private DevExpress.XtraEditors.SimpleButton btnAddAlgorithmTool3;
        private DevExpress.XtraEditors.SimpleButton btnAlgorithmToolSetting3;
        private DevExpress.XtraEditors.TileControl tileControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl4;
        private DevExpress.XtraEditors.SimpleButton btnAddAlgorithmTool4;
        private DevExpress.XtraEditors.SimpleButton btnAlgorithmToolSetting4;
        private DevExpress.XtraEditors.TileControl tileControl4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl5;
        private DevExpress.XtraEditors.SimpleButton btnAddAlgorithmTool5;
        private DevExpress.XtraEditors.SimpleButton btnAlgorithmToolSetting5;
        private DevExpress.XtraEditors.TileControl tileControl5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage99;
        private DevExpress.XtraEditors.TileControl tileControl99;
        private System.Windows.Forms.PictureBox picLogo;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Timer tmrRefreshStatistics;
    }
}
