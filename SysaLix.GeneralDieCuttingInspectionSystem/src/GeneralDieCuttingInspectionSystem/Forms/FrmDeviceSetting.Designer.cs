using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SysaLix.GeneralDieCuttingInspectionSystem.Properties;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    partial class FrmDeviceSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeviceSetting));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.seYieldRateLowerLimit = new DevExpress.XtraEditors.SpinEdit();
            this.ckbEnableMonitoringYieldRate = new DevExpress.XtraEditors.CheckEdit();
            this.txtMotionCardIp = new DevExpress.XtraEditors.TextEdit();
            this.seDistance4MarkPoint = new DevExpress.XtraEditors.SpinEdit();
            this.seCameraImageWidth = new DevExpress.XtraEditors.SpinEdit();
            this.seCameraViewHeight = new DevExpress.XtraEditors.SpinEdit();
            this.seCameraImageHeight = new DevExpress.XtraEditors.SpinEdit();
            this.btnTestMotionCard = new DevExpress.XtraEditors.SimpleButton();
            this.seDistance4HasMaterial = new DevExpress.XtraEditors.SpinEdit();
            this.sePushDownVoltage = new DevExpress.XtraEditors.SpinEdit();
            this.chkResetStatisticsInfo = new DevExpress.XtraEditors.CheckEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem47 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlLight = new DevExpress.XtraLayout.LayoutControl();
            this.spnedtChannel1 = new DevExpress.XtraEditors.SpinEdit();
            this.spnedtTriggerDelay1 = new DevExpress.XtraEditors.SpinEdit();
            this.spnedtTriggerDelay2 = new DevExpress.XtraEditors.SpinEdit();
            this.spnedtChannel11 = new DevExpress.XtraEditors.SpinEdit();
            this.spnedtTriggerDelay3 = new DevExpress.XtraEditors.SpinEdit();
            this.spnedtChannel12 = new DevExpress.XtraEditors.SpinEdit();
            this.spnedtTriggerDelay4 = new DevExpress.XtraEditors.SpinEdit();
            this.spnedtChannel13 = new DevExpress.XtraEditors.SpinEdit();
            this.btnSetLightParams = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.hlImageDir = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.beImageDir = new DevExpress.XtraEditors.ButtonEdit();
            this.beOutputDir = new DevExpress.XtraEditors.ButtonEdit();
            this.beLogDir = new DevExpress.XtraEditors.ButtonEdit();
            this.hlOutputDir = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.hlLogDir = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.beMesDir = new DevExpress.XtraEditors.ButtonEdit();
            this.hlMesDir = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem59 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem61 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem60 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tbpAxis = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.rgNgDisposalType = new DevExpress.XtraEditors.RadioGroup();
            this.btnAxis = new DevExpress.XtraEditors.SimpleButton();
            this.tbWorkpieceShowWidthMm = new DevExpress.XtraEditors.SpinEdit();
            this.seScreenWidthMm = new DevExpress.XtraEditors.SpinEdit();
            this.seScreenResolutionX = new DevExpress.XtraEditors.SpinEdit();
            this.seRulerOriginXAxis = new DevExpress.XtraEditors.SpinEdit();
            this.seRulerOriginYAxis = new DevExpress.XtraEditors.SpinEdit();
            this.spAvoidX = new DevExpress.XtraEditors.SpinEdit();
            this.spAvoidY = new DevExpress.XtraEditors.SpinEdit();
            this.spXYSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.spZSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.spStartZ = new DevExpress.XtraEditors.SpinEdit();
            this.spEndZ = new DevExpress.XtraEditors.SpinEdit();
            this.tbRulerCanvasYMm = new DevExpress.XtraEditors.SpinEdit();
            this.spLaserY = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem41 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem42 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem43 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem44 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem45 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem46 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl6 = new DevExpress.XtraLayout.LayoutControl();
            this.ckUserCodeEnable = new DevExpress.XtraEditors.CheckEdit();
            this.btnUserCodeTest = new DevExpress.XtraEditors.SimpleButton();
            this.cbeUserCodeParity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeUserCodeBaudRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeUserCodeDataBit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeUserCodeStopBit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeUserCodePort = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeUserCodeKeywords = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem49 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem51 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem62 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem55 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem56 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem57 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem58 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.txtDeviceName = new DevExpress.XtraEditors.TextEdit();
            this.chkUploadDataToDataCenter = new DevExpress.XtraEditors.CheckEdit();
            this.txtDataCenterServer = new DevExpress.XtraEditors.TextEdit();
            this.btnTestDataCenter = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem52 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem53 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem48 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem54 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpgGalvanometerSetting = new DevExpress.XtraTab.XtraTabPage();
            this.btnSetGalvanoCalibrationPoints = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.btnCoordPointTestClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnCoordPointTestOpen = new DevExpress.XtraEditors.SimpleButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.btnCoordPoint2Close = new DevExpress.XtraEditors.SimpleButton();
            this.btnCoordPoint2Open = new DevExpress.XtraEditors.SimpleButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnCoordPoint1Close = new DevExpress.XtraEditors.SimpleButton();
            this.btnCoordPoint1Open = new DevExpress.XtraEditors.SimpleButton();
            this.spnCoordPointTestSrcY = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPointTestSrcX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPoint2SrcX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPoint2SrcY = new DevExpress.XtraEditors.SpinEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.spnCoordOriginDstX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordOriginDstY = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordOriginSrcX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordOriginSrcY = new DevExpress.XtraEditors.SpinEdit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.spnCoordPoint1DstY = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPoint2DstX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPoint2DstY = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPoint1DstX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPoint1SrcX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPoint1SrcY = new DevExpress.XtraEditors.SpinEdit();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.spnCoordPointTestDstX = new DevExpress.XtraEditors.SpinEdit();
            this.spnCoordPointTestDstY = new DevExpress.XtraEditors.SpinEdit();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnCoordOriginClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnCoordOriginOpen = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGalvnoTestClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnGalvnoTestOpen = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.spnVoltageTestY = new DevExpress.XtraEditors.SpinEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.spnVoltageTestX = new DevExpress.XtraEditors.SpinEdit();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.lblSaveNgResolution = new DevExpress.XtraEditors.LabelControl();
            this.seScreenResolutionX21 = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.sePullUpVoltage = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seYieldRateLowerLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbEnableMonitoringYieldRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotionCardIp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDistance4MarkPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCameraImageWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCameraViewHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCameraImageHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDistance4HasMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePushDownVoltage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResetStatisticsInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLight)).BeginInit();
            this.layoutControlLight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtChannel1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtTriggerDelay1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtTriggerDelay2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtChannel11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtTriggerDelay3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtChannel12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtTriggerDelay4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnedtChannel13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beImageDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beOutputDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beLogDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beMesDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem59)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem61)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem60)).BeginInit();
            this.tbpAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgNgDisposalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWorkpieceShowWidthMm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seScreenWidthMm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seScreenResolutionX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRulerOriginXAxis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRulerOriginYAxis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spAvoidX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spAvoidY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spXYSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spZSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spStartZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEndZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRulerCanvasYMm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLaserY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).BeginInit();
            this.layoutControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckUserCodeEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeUserCodeParity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeUserCodeBaudRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeUserCodeDataBit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeUserCodeStopBit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeUserCodePort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeUserCodeKeywords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem62)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem55)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem56)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem57)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem58)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUploadDataToDataCenter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataCenterServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem53)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).BeginInit();
            this.tpgGalvanometerSetting.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPointTestSrcY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPointTestSrcX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint2SrcX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint2SrcY.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordOriginDstX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordOriginDstY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordOriginSrcX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordOriginSrcY.Properties)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint1DstY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint2DstX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint2DstY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint1DstX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint1SrcX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPoint1SrcY.Properties)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPointTestDstX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCoordPointTestDstY.Properties)).BeginInit();
            this.panel7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnVoltageTestY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnVoltageTestX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seScreenResolutionX21.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePullUpVoltage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btnOk);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 531);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(549, 58);
            this.panelControl1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancel.ImageOptions.SvgImage")));
            this.btnCancel.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnCancel.Location = new System.Drawing.Point(461, 18);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOk.ImageOptions.SvgImage")));
            this.btnOk.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btnOk.Location = new System.Drawing.Point(370, 18);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl.Size = new System.Drawing.Size(549, 531);
            this.xtraTabControl.TabIndex = 1;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.tbpAxis,
            this.xtraTabPage6,
            this.xtraTabPage5,
            this.tpgGalvanometerSetting});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.layoutControl1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(547, 506);
            this.xtraTabPage1.Text = "设备参数";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.seYieldRateLowerLimit);
            this.layoutControl1.Controls.Add(this.ckbEnableMonitoringYieldRate);
            this.layoutControl1.Controls.Add(this.txtMotionCardIp);
            this.layoutControl1.Controls.Add(this.seDistance4MarkPoint);
            this.layoutControl1.Controls.Add(this.seCameraImageWidth);
            this.layoutControl1.Controls.Add(this.seCameraViewHeight);
            this.layoutControl1.Controls.Add(this.seCameraImageHeight);
            this.layoutControl1.Controls.Add(this.btnTestMotionCard);
            this.layoutControl1.Controls.Add(this.seDistance4HasMaterial);
            this.layoutControl1.Controls.Add(this.sePushDownVoltage);
            this.layoutControl1.Controls.Add(this.chkResetStatisticsInfo);
            this.layoutControl1.Controls.Add(this.sePullUpVoltage);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(505, 71, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(547, 506);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // seYieldRateLowerLimit
            // 
            this.seYieldRateLowerLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seYieldRateLowerLimit.Location = new System.Drawing.Point(294, 303);
            this.seYieldRateLowerLimit.MinimumSize = new System.Drawing.Size(161, 0);
            this.seYieldRateLowerLimit.Name = "seYieldRateLowerLimit";
            this.seYieldRateLowerLimit.Properties.AutoHeight = false;
            this.seYieldRateLowerLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seYieldRateLowerLimit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seYieldRateLowerLimit.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.seYieldRateLowerLimit.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seYieldRateLowerLimit.Size = new System.Drawing.Size(241, 28);
            this.seYieldRateLowerLimit.StyleController = this.layoutControl1;
            this.seYieldRateLowerLimit.TabIndex = 12;
            // 
            // ckbEnableMonitoringYieldRate
            // 
            this.ckbEnableMonitoringYieldRate.Location = new System.Drawing.Point(12, 303);
            this.ckbEnableMonitoringYieldRate.MaximumSize = new System.Drawing.Size(66, 0);
            this.ckbEnableMonitoringYieldRate.Name = "ckbEnableMonitoringYieldRate";
            this.ckbEnableMonitoringYieldRate.Properties.AutoHeight = false;
            this.ckbEnableMonitoringYieldRate.Properties.Caption = "良率监测";
            this.ckbEnableMonitoringYieldRate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckbEnableMonitoringYieldRate.Size = new System.Drawing.Size(66, 28);
            this.ckbEnableMonitoringYieldRate.StyleController = this.layoutControl1;
            this.ckbEnableMonitoringYieldRate.TabIndex = 11;
            this.ckbEnableMonitoringYieldRate.CheckedChanged += ckbEnableMonitoringYieldRate_CheckedChanged;
            // 
            // txtMotionCardIp
            // 
            this.txtMotionCardIp.EditValue = "192.168.100.100";
            this.txtMotionCardIp.Location = new System.Drawing.Point(294, 271);
            this.txtMotionCardIp.Name = "txtMotionCardIp";
            this.txtMotionCardIp.Properties.AutoHeight = false;
            this.txtMotionCardIp.Properties.Mask.EditMask = "((2(5[0-5]|[0-4]\\d))|[0-1]?\\d{1,2})(\\.((2(5[0-5]|[0-4]\\d))|[0-1]?\\d{1,2})){3}";
            this.txtMotionCardIp.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtMotionCardIp.Properties.NullValuePrompt = "请输入IP地址";
            this.txtMotionCardIp.Size = new System.Drawing.Size(189, 28);
            this.txtMotionCardIp.StyleController = this.layoutControl1;
            this.txtMotionCardIp.TabIndex = 10;
            // 
            // seDistance4MarkPoint
            // 
            this.seDistance4MarkPoint.EditValue = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.seDistance4MarkPoint.Location = new System.Drawing.Point(294, 108);
            this.seDistance4MarkPoint.Name = "seDistance4MarkPoint";
            this.seDistance4MarkPoint.Properties.AutoHeight = false;
            this.seDistance4MarkPoint.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seDistance4MarkPoint.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seDistance4MarkPoint.Properties.IsFloatValue = false;
            this.seDistance4MarkPoint.Properties.Mask.EditMask = "N00";
            this.seDistance4MarkPoint.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.seDistance4MarkPoint.Size = new System.Drawing.Size(241, 28);
            this.seDistance4MarkPoint.StyleController = this.layoutControl1;
            this.seDistance4MarkPoint.TabIndex = 7;
            // 
            // seCameraImageWidth
            // 
            this.seCameraImageWidth.EditValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.seCameraImageWidth.Location = new System.Drawing.Point(294, 76);
            this.seCameraImageWidth.Name = "seCameraImageWidth";
            this.seCameraImageWidth.Properties.AutoHeight = false;
            this.seCameraImageWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seCameraImageWidth.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seCameraImageWidth.Properties.IsFloatValue = false;
            this.seCameraImageWidth.Properties.Mask.EditMask = "N00";
            this.seCameraImageWidth.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.seCameraImageWidth.Properties.ReadOnly = true;
            this.seCameraImageWidth.Size = new System.Drawing.Size(241, 28);
            this.seCameraImageWidth.StyleController = this.layoutControl1;
            this.seCameraImageWidth.TabIndex = 7;
            // 
            // seCameraViewHeight
            // 
            this.seCameraViewHeight.EditValue = new decimal(new int[] {
            77,
            0,
            0,
            0});
            this.seCameraViewHeight.Location = new System.Drawing.Point(294, 12);
            this.seCameraViewHeight.Name = "seCameraViewHeight";
            this.seCameraViewHeight.Properties.AutoHeight = false;
            this.seCameraViewHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seCameraViewHeight.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seCameraViewHeight.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.seCameraViewHeight.Properties.ReadOnly = true;
            this.seCameraViewHeight.Size = new System.Drawing.Size(241, 28);
            this.seCameraViewHeight.StyleController = this.layoutControl1;
            this.seCameraViewHeight.TabIndex = 7;
            // 
            // seCameraImageHeight
            // 
            this.seCameraImageHeight.EditValue = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.seCameraImageHeight.Location = new System.Drawing.Point(294, 44);
            this.seCameraImageHeight.Name = "seCameraImageHeight";
            this.seCameraImageHeight.Properties.AutoHeight = false;
            this.seCameraImageHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seCameraImageHeight.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seCameraImageHeight.Properties.IsFloatValue = false;
            this.seCameraImageHeight.Properties.Mask.EditMask = "N00";
            this.seCameraImageHeight.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.seCameraImageHeight.Properties.ReadOnly = true;
            this.seCameraImageHeight.Size = new System.Drawing.Size(241, 28);
            this.seCameraImageHeight.StyleController = this.layoutControl1;
            this.seCameraImageHeight.TabIndex = 7;
            // 
            // btnTestMotionCard
            // 
            this.btnTestMotionCard.Location = new System.Drawing.Point(487, 271);
            this.btnTestMotionCard.MinimumSize = new System.Drawing.Size(0, 28);
            this.btnTestMotionCard.Name = "btnTestMotionCard";
            this.btnTestMotionCard.Size = new System.Drawing.Size(48, 28);
            this.btnTestMotionCard.StyleController = this.layoutControl1;
            this.btnTestMotionCard.TabIndex = 9;
            this.btnTestMotionCard.Text = "测试";
            this.btnTestMotionCard.Click += btnTestMotionCard_Click;
            // 
            // seDistance4HasMaterial
            // 
            this.seDistance4HasMaterial.EditValue = new decimal(new int[] {
            215,
            0,
            0,
            0});
            this.seDistance4HasMaterial.Location = new System.Drawing.Point(294, 140);
            this.seDistance4HasMaterial.Name = "seDistance4HasMaterial";
            this.seDistance4HasMaterial.Properties.AutoHeight = false;
            this.seDistance4HasMaterial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seDistance4HasMaterial.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seDistance4HasMaterial.Properties.IsFloatValue = false;
            this.seDistance4HasMaterial.Properties.MaskSettings.Set("mask", "N00");
            this.seDistance4HasMaterial.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.seDistance4HasMaterial.Size = new System.Drawing.Size(241, 28);
            this.seDistance4HasMaterial.StyleController = this.layoutControl1;
            this.seDistance4HasMaterial.TabIndex = 7;
            // 
            // sePushDownVoltage
            // 
            this.sePushDownVoltage.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.sePushDownVoltage.Location = new System.Drawing.Point(294, 172);
            this.sePushDownVoltage.Name = "sePushDownVoltage";
            this.sePushDownVoltage.Properties.AutoHeight = false;
            this.sePushDownVoltage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sePushDownVoltage.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sePushDownVoltage.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.sePushDownVoltage.Properties.MaskSettings.Set("mask", "");
            this.sePushDownVoltage.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sePushDownVoltage.Size = new System.Drawing.Size(241, 28);
            this.sePushDownVoltage.StyleController = this.layoutControl1;
            this.sePushDownVoltage.TabIndex = 7;
            // 
            // chkResetStatisticsInfo
            // 
            this.chkResetStatisticsInfo.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.chkResetStatisticsInfo.Location = new System.Drawing.Point(12, 236);
            this.chkResetStatisticsInfo.Name = "chkResetStatisticsInfo";
            this.chkResetStatisticsInfo.Properties.AutoHeight = false;
            this.chkResetStatisticsInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.chkResetStatisticsInfo.Properties.Caption = "每次启动检测清除统计信息";
            this.chkResetStatisticsInfo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.chkResetStatisticsInfo.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.chkResetStatisticsInfo.Size = new System.Drawing.Size(523, 21);
            this.chkResetStatisticsInfo.StyleController = this.layoutControl1;
            this.chkResetStatisticsInfo.TabIndex = 7;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.emptySpaceItem1, this.layoutControlItem5, this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem4, this.emptySpaceItem2, this.layoutControlItem7, this.layoutControlItem8, this.layoutControlItem26, this.layoutControlItem27, this.layoutControlItem47, this.layoutControlItem25, this.layoutControlItem28, this.layoutControlItem29 });
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(547, 506);
            this.Root.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 323);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(527, 163);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.seCameraImageWidth;
            this.layoutControlItem5.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem5.CustomizationFormText = "相机视野宽度分辨率（像素）";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 64);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(265, 32);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "相机视野宽度分辨率（像素）";
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.seDistance4MarkPoint;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(265, 32);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "视野最左边到白板最右侧距离（mm）";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.seCameraViewHeight;
            this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem2.CustomizationFormText = "相机视野高度（mm）";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(265, 32);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "相机视野高度（mm，物料行进方向）";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.seCameraImageHeight;
            this.layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem4.CustomizationFormText = "相机视野高度分辨率（像素）";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(265, 32);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "相机视野高度分辨率（像素，物料行进方向）";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 249);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(527, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.btnTestMotionCard;
            this.layoutControlItem7.Location = new System.Drawing.Point(475, 259);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(52, 32);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.txtMotionCardIp;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
        #endregion
    }
}
