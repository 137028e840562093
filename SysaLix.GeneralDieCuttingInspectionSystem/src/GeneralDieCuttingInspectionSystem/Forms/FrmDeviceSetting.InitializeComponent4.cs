/*
 * Designer-style layout code for a settings form: it places captioned editors for serial scanner,
 * data-center upload and laser-galvanometer point calibration on DevExpress tab pages.
 */
using DevExpress.XtraEditors;
using SysaLix.Common;
using SysaLix.EVSLib;
using SysaLix.GeneralDieCuttingInspectionSystem.Properties;
using SysaLix.Geometry;
using SysaLix.ZMotion;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmDeviceSetting : XtraForm
    {
        /// <summary>
        /// Calibration open/close buttons share two click handlers, and each button's Tag ("1",
        /// "2", "3") marks its table row.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.layoutControlItem44.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem44.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem44.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem44.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem44.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem44.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem44.Text = "剥料终点高度Z(mm)";
            this.layoutControlItem44.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem44.TextToControlDistance = 5;
            // 
            // layoutControlItem45
            // 
            this.layoutControlItem45.Control = this.rgNgDisposalType;
            this.layoutControlItem45.Location = new System.Drawing.Point(0, 352);
            this.layoutControlItem45.MinSize = new System.Drawing.Size(336, 32);
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem45.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem45.Text = "机台类型";
            this.layoutControlItem45.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem45.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem45.TextToControlDistance = 5;
            // 
            // layoutControlItem46
            // 
            this.layoutControlItem46.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem46.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem46.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem46.AppearanceItemCaptionDisabled.Options.UseFont = true;
            this.layoutControlItem46.Control = this.tbRulerCanvasYMm;
            this.layoutControlItem46.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem46.CustomizationFormText = "相机视野高度（mm）";
            this.layoutControlItem46.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem46.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem46.MinSize = new System.Drawing.Size(265, 32);
            this.layoutControlItem46.Name = "layoutControlItem46";
            this.layoutControlItem46.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem46.OptionsPrint.AppearanceItem.Options.UseFont = true;
            this.layoutControlItem46.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem46.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem46.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem46.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem46.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem46.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem46.Text = "视野顶部到陶瓷片顶部物理距离（mm）";
            this.layoutControlItem46.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem46.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem46.TextToControlDistance = 5;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem23.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem23.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem23.AppearanceItemCaptionDisabled.Options.UseFont = true;
            this.layoutControlItem23.Control = this.spLaserY;
            this.layoutControlItem23.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem23.CustomizationFormText = "相机视野高度（mm）";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 384);
            this.layoutControlItem23.MinSize = new System.Drawing.Size(265, 32);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem23.OptionsPrint.AppearanceItem.Options.UseFont = true;
            this.layoutControlItem23.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem23.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem23.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem23.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem23.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem23.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem23.Text = "激光头与剥料头Y轴方向偏移";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(277, 16);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 416);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(527, 70);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.layoutControl6);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(547, 506);
            this.xtraTabPage6.Text = "员工码参数";
            // 
            // layoutControl6
            // 
            this.layoutControl6.Controls.Add(this.ckUserCodeEnable);
            this.layoutControl6.Controls.Add(this.btnUserCodeTest);
            this.layoutControl6.Controls.Add(this.cbeUserCodeParity);
            this.layoutControl6.Controls.Add(this.cbeUserCodeBaudRate);
            this.layoutControl6.Controls.Add(this.cbeUserCodeDataBit);
            this.layoutControl6.Controls.Add(this.cbeUserCodeStopBit);
            this.layoutControl6.Controls.Add(this.cbeUserCodePort);
            this.layoutControl6.Controls.Add(this.cbeUserCodeKeywords);
            this.layoutControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl6.Location = new System.Drawing.Point(0, 0);
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(505, 71, 650, 400);
            this.layoutControl6.Root = this.layoutControlGroup6;
            this.layoutControl6.Size = new System.Drawing.Size(547, 506);
            this.layoutControl6.TabIndex = 5;
            this.layoutControl6.Text = "layoutControl6";
            // 
            // ckUserCodeEnable
            // 
            this.ckUserCodeEnable.Location = new System.Drawing.Point(12, 12);
            this.ckUserCodeEnable.MinimumSize = new System.Drawing.Size(0, 30);
            this.ckUserCodeEnable.Name = "ckUserCodeEnable";
            this.ckUserCodeEnable.Properties.AutoHeight = false;
            this.ckUserCodeEnable.Properties.Caption = "启用员工码";
            this.ckUserCodeEnable.Size = new System.Drawing.Size(523, 32);
            this.ckUserCodeEnable.StyleController = this.layoutControl6;
            this.ckUserCodeEnable.TabIndex = 11;
            // 
            // btnUserCodeTest
            // 
            this.btnUserCodeTest.Location = new System.Drawing.Point(487, 48);
            this.btnUserCodeTest.MinimumSize = new System.Drawing.Size(0, 28);
            this.btnUserCodeTest.Name = "btnUserCodeTest";
            this.btnUserCodeTest.Size = new System.Drawing.Size(48, 28);
            this.btnUserCodeTest.StyleController = this.layoutControl6;
            this.btnUserCodeTest.TabIndex = 9;
            this.btnUserCodeTest.Text = "测试";
            this.btnUserCodeTest.Click += new System.EventHandler(this.btnUserCodeTest_Click);
            // 
            // cbeUserCodeParity
            // 
            this.cbeUserCodeParity.Location = new System.Drawing.Point(294, 110);
            this.cbeUserCodeParity.Name = "cbeUserCodeParity";
            this.cbeUserCodeParity.Properties.AutoHeight = false;
            this.cbeUserCodeParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeUserCodeParity.Size = new System.Drawing.Size(241, 26);
            this.cbeUserCodeParity.StyleController = this.layoutControl6;
            this.cbeUserCodeParity.TabIndex = 12;
            // 
            // cbeUserCodeBaudRate
            // 
            this.cbeUserCodeBaudRate.Location = new System.Drawing.Point(294, 80);
            this.cbeUserCodeBaudRate.Name = "cbeUserCodeBaudRate";
            this.cbeUserCodeBaudRate.Properties.AutoHeight = false;
            this.cbeUserCodeBaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeUserCodeBaudRate.Size = new System.Drawing.Size(241, 26);
            this.cbeUserCodeBaudRate.StyleController = this.layoutControl6;
            this.cbeUserCodeBaudRate.TabIndex = 12;
            // 
            // cbeUserCodeDataBit
            // 
            this.cbeUserCodeDataBit.Location = new System.Drawing.Point(294, 140);
            this.cbeUserCodeDataBit.Name = "cbeUserCodeDataBit";
            this.cbeUserCodeDataBit.Properties.AutoHeight = false;
            this.cbeUserCodeDataBit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeUserCodeDataBit.Size = new System.Drawing.Size(241, 26);
            this.cbeUserCodeDataBit.StyleController = this.layoutControl6;
            this.cbeUserCodeDataBit.TabIndex = 12;
            // 
            // cbeUserCodeStopBit
            // 
            this.cbeUserCodeStopBit.Location = new System.Drawing.Point(294, 170);
            this.cbeUserCodeStopBit.Name = "cbeUserCodeStopBit";
            this.cbeUserCodeStopBit.Properties.AutoHeight = false;
            this.cbeUserCodeStopBit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeUserCodeStopBit.Size = new System.Drawing.Size(241, 26);
            this.cbeUserCodeStopBit.StyleController = this.layoutControl6;
            this.cbeUserCodeStopBit.TabIndex = 12;
            // 
            // cbeUserCodePort
            // 
            this.cbeUserCodePort.EditValue = "";
            this.cbeUserCodePort.Location = new System.Drawing.Point(294, 48);
            this.cbeUserCodePort.Name = "cbeUserCodePort";
            this.cbeUserCodePort.Properties.AutoHeight = false;
            this.cbeUserCodePort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeUserCodePort.Properties.NullValuePrompt = "请输入IP地址";
            this.cbeUserCodePort.Size = new System.Drawing.Size(189, 28);
            this.cbeUserCodePort.StyleController = this.layoutControl6;
            this.cbeUserCodePort.TabIndex = 10;
            // 
            // cbeUserCodeKeywords
            // 
            this.cbeUserCodeKeywords.Location = new System.Drawing.Point(294, 200);
            this.cbeUserCodeKeywords.Name = "cbeUserCodeKeywords";
            this.cbeUserCodeKeywords.Properties.AutoHeight = false;
            this.cbeUserCodeKeywords.Size = new System.Drawing.Size(241, 26);
            this.cbeUserCodeKeywords.StyleController = this.layoutControl6;
            this.cbeUserCodeKeywords.TabIndex = 12;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem7,
            this.layoutControlItem49,
            this.layoutControlItem50,
            this.layoutControlItem51,
            this.layoutControlItem62,
            this.layoutControlItem55,
            this.layoutControlItem56,
            this.layoutControlItem57,
            this.layoutControlItem58});
            this.layoutControlGroup6.Name = "Root";
            this.layoutControlGroup6.Size = new System.Drawing.Size(547, 506);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 218);
            this.emptySpaceItem7.Name = "emptySpaceItem1";
            this.emptySpaceItem7.Size = new System.Drawing.Size(527, 268);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem49
            // 
            this.layoutControlItem49.Control = this.btnUserCodeTest;
            this.layoutControlItem49.Location = new System.Drawing.Point(475, 36);
            this.layoutControlItem49.Name = "layoutControlItem7";
            this.layoutControlItem49.Size = new System.Drawing.Size(52, 32);
            this.layoutControlItem49.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem49.TextVisible = false;
            // 
            // layoutControlItem50
            // 
            this.layoutControlItem50.Control = this.cbeUserCodePort;
            this.layoutControlItem50.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItem50.MinSize = new System.Drawing.Size(50, 30);
            this.layoutControlItem50.Name = "layoutControlItem8";
            this.layoutControlItem50.Size = new System.Drawing.Size(475, 32);
            this.layoutControlItem50.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem50.Text = "扫码枪串口";
            this.layoutControlItem50.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem50.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem50.TextToControlDistance = 5;
            // 
            // layoutControlItem51
            // 
            this.layoutControlItem51.Control = this.ckUserCodeEnable;
            this.layoutControlItem51.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem51.Name = "layoutControlItem48";
            this.layoutControlItem51.Size = new System.Drawing.Size(527, 36);
            this.layoutControlItem51.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem51.TextVisible = false;
            // 
            // layoutControlItem62
            // 
            this.layoutControlItem62.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem62.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem62.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem62.AppearanceItemCaptionDisabled.Options.UseFont = true;
            this.layoutControlItem62.Control = this.cbeUserCodeKeywords;
            this.layoutControlItem62.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem62.CustomizationFormText = "波特率";
            this.layoutControlItem62.Location = new System.Drawing.Point(0, 188);
            this.layoutControlItem62.MinSize = new System.Drawing.Size(50, 30);
            this.layoutControlItem62.Name = "layoutControlItem62";
            this.layoutControlItem62.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem62.OptionsPrint.AppearanceItem.Options.UseFont = true;
            this.layoutControlItem62.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem62.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem62.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem62.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem62.Size = new System.Drawing.Size(527, 30);
            this.layoutControlItem62.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem62.Text = "关键字";
            this.layoutControlItem62.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem62.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem62.TextToControlDistance = 5;
            // 
            // layoutControlItem55
            // 
            this.layoutControlItem55.Control = this.cbeUserCodeBaudRate;
            this.layoutControlItem55.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItem55.MinSize = new System.Drawing.Size(50, 30);
            this.layoutControlItem55.Name = "layoutControlItem54";
            this.layoutControlItem55.Size = new System.Drawing.Size(527, 30);
            this.layoutControlItem55.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem55.Text = "波特率";
            this.layoutControlItem55.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem55.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem55.TextToControlDistance = 5;
            // 
            // layoutControlItem56
            // 
            this.layoutControlItem56.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem56.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem56.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem56.AppearanceItemCaptionDisabled.Options.UseFont = true;
            this.layoutControlItem56.Control = this.cbeUserCodeParity;
            this.layoutControlItem56.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem56.CustomizationFormText = "扫码枪串口";
            this.layoutControlItem56.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItem56.MinSize = new System.Drawing.Size(50, 30);
            this.layoutControlItem56.Name = "layoutControlItem56";
            this.layoutControlItem56.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem56.OptionsPrint.AppearanceItem.Options.UseFont = true;
            this.layoutControlItem56.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem56.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem56.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem56.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem56.Size = new System.Drawing.Size(527, 30);
            this.layoutControlItem56.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem56.Text = "奇偶校验位";
            this.layoutControlItem56.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem56.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem56.TextToControlDistance = 5;
            // 
            // layoutControlItem57
            // 
            this.layoutControlItem57.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem57.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem57.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem57.AppearanceItemCaptionDisabled.Options.UseFont = true;
            this.layoutControlItem57.Control = this.cbeUserCodeDataBit;
            this.layoutControlItem57.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem57.CustomizationFormText = "扫码枪串口";
            this.layoutControlItem57.Location = new System.Drawing.Point(0, 128);
            this.layoutControlItem57.MinSize = new System.Drawing.Size(50, 30);
            this.layoutControlItem57.Name = "layoutControlItem57";
            this.layoutControlItem57.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem57.OptionsPrint.AppearanceItem.Options.UseFont = true;
            this.layoutControlItem57.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem57.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem57.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem57.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem57.Size = new System.Drawing.Size(527, 30);
            this.layoutControlItem57.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem57.Text = "数据位";
            this.layoutControlItem57.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem57.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem57.TextToControlDistance = 5;
            // 
            // layoutControlItem58
            // 
            this.layoutControlItem58.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem58.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem58.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem58.AppearanceItemCaptionDisabled.Options.UseFont = true;
            this.layoutControlItem58.Control = this.cbeUserCodeStopBit;
            this.layoutControlItem58.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem58.CustomizationFormText = "扫码枪串口";
            this.layoutControlItem58.Location = new System.Drawing.Point(0, 158);
            this.layoutControlItem58.MinSize = new System.Drawing.Size(50, 30);
            this.layoutControlItem58.Name = "layoutControlItem58";
            this.layoutControlItem58.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem58.OptionsPrint.AppearanceItem.Options.UseFont = true;
            this.layoutControlItem58.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem58.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem58.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem58.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem58.Size = new System.Drawing.Size(527, 30);
            this.layoutControlItem58.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem58.Text = "停止位";
            this.layoutControlItem58.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem58.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem58.TextToControlDistance = 5;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.layoutControl5);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(547, 506);
            this.xtraTabPage5.Text = "数据中心";
            // 
            // layoutControl5
            // 
            this.layoutControl5.Controls.Add(this.txtDeviceName);
            this.layoutControl5.Controls.Add(this.chkUploadDataToDataCenter);
            this.layoutControl5.Controls.Add(this.txtDataCenterServer);
            this.layoutControl5.Controls.Add(this.btnTestDataCenter);
            this.layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl5.Location = new System.Drawing.Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(505, 71, 650, 400);
            this.layoutControl5.Root = this.layoutControlGroup5;
            this.layoutControl5.Size = new System.Drawing.Size(547, 506);
            this.layoutControl5.TabIndex = 4;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(294, 69);
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Properties.AutoHeight = false;
            this.txtDeviceName.Size = new System.Drawing.Size(241, 28);
            this.txtDeviceName.StyleController = this.layoutControl5;
            this.txtDeviceName.TabIndex = 12;
            // 
            // chkUploadDataToDataCenter
            // 
            this.chkUploadDataToDataCenter.Location = new System.Drawing.Point(12, 12);
            this.chkUploadDataToDataCenter.MinimumSize = new System.Drawing.Size(0, 32);
            this.chkUploadDataToDataCenter.Name = "chkUploadDataToDataCenter";
            this.chkUploadDataToDataCenter.Properties.AutoHeight = false;
            this.chkUploadDataToDataCenter.Properties.Caption = "上传数据到数据中心";
            this.chkUploadDataToDataCenter.Size = new System.Drawing.Size(523, 53);
            this.chkUploadDataToDataCenter.StyleController = this.layoutControl5;
            this.chkUploadDataToDataCenter.TabIndex = 11;
            // 
            // txtDataCenterServer
            // 
            this.txtDataCenterServer.EditValue = "";
            this.txtDataCenterServer.Location = new System.Drawing.Point(294, 101);
            this.txtDataCenterServer.Name = "txtDataCenterServer";
            this.txtDataCenterServer.Properties.AutoHeight = false;
            this.txtDataCenterServer.Size = new System.Drawing.Size(189, 28);
            this.txtDataCenterServer.StyleController = this.layoutControl5;
            this.txtDataCenterServer.TabIndex = 10;
            // 
            // btnTestDataCenter
            // 
            this.btnTestDataCenter.Location = new System.Drawing.Point(487, 101);
            this.btnTestDataCenter.MinimumSize = new System.Drawing.Size(0, 28);
            this.btnTestDataCenter.Name = "btnTestDataCenter";
            this.btnTestDataCenter.Size = new System.Drawing.Size(48, 28);
            this.btnTestDataCenter.StyleController = this.layoutControl5;
            this.btnTestDataCenter.TabIndex = 9;
            this.btnTestDataCenter.Text = "测试";
            this.btnTestDataCenter.Click += new System.EventHandler(this.btnTestDataCenter_Click);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem6,
            this.layoutControlItem52,
            this.layoutControlItem53,
            this.layoutControlItem48,
            this.layoutControlItem54});
            this.layoutControlGroup5.Name = "Root";
            this.layoutControlGroup5.Size = new System.Drawing.Size(547, 506);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 121);
            this.emptySpaceItem6.Name = "emptySpaceItem1";
            this.emptySpaceItem6.Size = new System.Drawing.Size(527, 365);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.Control = this.btnTestDataCenter;
            this.layoutControlItem52.Location = new System.Drawing.Point(475, 89);
            this.layoutControlItem52.Name = "layoutControlItem7";
            this.layoutControlItem52.Size = new System.Drawing.Size(52, 32);
            this.layoutControlItem52.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem52.TextVisible = false;
            // 
            // layoutControlItem53
            // 
            this.layoutControlItem53.Control = this.txtDataCenterServer;
            this.layoutControlItem53.Location = new System.Drawing.Point(0, 89);
            this.layoutControlItem53.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem53.MinSize = new System.Drawing.Size(162, 32);
            this.layoutControlItem53.Name = "layoutControlItem8";
            this.layoutControlItem53.Size = new System.Drawing.Size(475, 32);
            this.layoutControlItem53.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem53.Text = "数据中心地址";
            this.layoutControlItem53.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem53.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem53.TextToControlDistance = 5;
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.Control = this.chkUploadDataToDataCenter;
            this.layoutControlItem48.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(527, 57);
            this.layoutControlItem48.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem48.TextVisible = false;
            // 
            // layoutControlItem54
            // 
            this.layoutControlItem54.Control = this.txtDeviceName;
            this.layoutControlItem54.Location = new System.Drawing.Point(0, 57);
            this.layoutControlItem54.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem54.MinSize = new System.Drawing.Size(175, 32);
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.Size = new System.Drawing.Size(527, 32);
            this.layoutControlItem54.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem54.Text = "设备名称（不能包含除空格外的特殊字符 ）";
            this.layoutControlItem54.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem54.TextSize = new System.Drawing.Size(277, 15);
            this.layoutControlItem54.TextToControlDistance = 5;
            // 
            // tpgGalvanometerSetting
            // 
            this.tpgGalvanometerSetting.Controls.Add(this.btnSetGalvanoCalibrationPoints);
            this.tpgGalvanometerSetting.Controls.Add(this.groupBox2);
            this.tpgGalvanometerSetting.Controls.Add(this.groupBox1);
            this.tpgGalvanometerSetting.Name = "tpgGalvanometerSetting";
            this.tpgGalvanometerSetting.Size = new System.Drawing.Size(547, 506);
            this.tpgGalvanometerSetting.Text = "激光振镜设置";
            // 
            // btnSetGalvanoCalibrationPoints
            // 
            this.btnSetGalvanoCalibrationPoints.Location = new System.Drawing.Point(16, 331);
            this.btnSetGalvanoCalibrationPoints.Name = "btnSetGalvanoCalibrationPoints";
            this.btnSetGalvanoCalibrationPoints.Size = new System.Drawing.Size(75, 23);
            this.btnSetGalvanoCalibrationPoints.TabIndex = 7;
            this.btnSetGalvanoCalibrationPoints.Text = "标定";
            this.btnSetGalvanoCalibrationPoints.Click += new System.EventHandler(this.btnSetGalvanoCalibrationPoints_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel);
            this.groupBox2.Location = new System.Drawing.Point(10, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(525, 164);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "激光点标定";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 6;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel.Controls.Add(this.panel10, 5, 4);
            this.tableLayoutPanel.Controls.Add(this.panel9, 5, 3);
            this.tableLayoutPanel.Controls.Add(this.panel8, 5, 2);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPointTestSrcY, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPointTestSrcX, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint2SrcX, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint2SrcY, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel2, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.spnCoordOriginDstX, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.spnCoordOriginDstY, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.spnCoordOriginSrcX, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.spnCoordOriginSrcY, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panel5, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint1DstY, 4, 2);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint2DstX, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint2DstY, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint1DstX, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint1SrcX, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPoint1SrcY, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.panel6, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPointTestDstX, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.spnCoordPointTestDstY, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.panel7, 5, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(519, 144);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.btnCoordPointTestClose);
            this.panel10.Controls.Add(this.btnCoordPointTestOpen);
            this.panel10.Location = new System.Drawing.Point(407, 121);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(109, 20);
            this.panel10.TabIndex = 24;
            // 
            // btnCoordPointTestClose
            // 
            this.btnCoordPointTestClose.Location = new System.Drawing.Point(57, 0);
            this.btnCoordPointTestClose.Name = "btnCoordPointTestClose";
            this.btnCoordPointTestClose.Size = new System.Drawing.Size(46, 20);
            this.btnCoordPointTestClose.TabIndex = 25;
            this.btnCoordPointTestClose.Tag = "3";
            this.btnCoordPointTestClose.Text = "关";
            this.btnCoordPointTestClose.Click += new System.EventHandler(this.btnGalvnoTestClose_Click);
            // 
            // btnCoordPointTestOpen
            // 
            this.btnCoordPointTestOpen.Location = new System.Drawing.Point(5, 0);
            this.btnCoordPointTestOpen.Name = "btnCoordPointTestOpen";
            this.btnCoordPointTestOpen.Size = new System.Drawing.Size(46, 20);
            this.btnCoordPointTestOpen.TabIndex = 24;
            this.btnCoordPointTestOpen.Tag = "3";
            this.btnCoordPointTestOpen.Text = "开";
            this.btnCoordPointTestOpen.Click += new System.EventHandler(this.btnCoordOriginOpen_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btnCoordPoint2Close);
            this.panel9.Controls.Add(this.btnCoordPoint2Open);
            this.panel9.Location = new System.Drawing.Point(407, 95);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(109, 20);
            this.panel9.TabIndex = 23;
            // 
            // btnCoordPoint2Close
            // 
            this.btnCoordPoint2Close.Location = new System.Drawing.Point(57, 0);
            this.btnCoordPoint2Close.Name = "btnCoordPoint2Close";
            this.btnCoordPoint2Close.Size = new System.Drawing.Size(46, 20);
            this.btnCoordPoint2Close.TabIndex = 25;
            this.btnCoordPoint2Close.Tag = "2";
            this.btnCoordPoint2Close.Text = "关";
            this.btnCoordPoint2Close.Click += new System.EventHandler(this.btnGalvnoTestClose_Click);
            // 
            // btnCoordPoint2Open
            // 
            this.btnCoordPoint2Open.Location = new System.Drawing.Point(5, 0);
            this.btnCoordPoint2Open.Name = "btnCoordPoint2Open";
            this.btnCoordPoint2Open.Size = new System.Drawing.Size(46, 20);
            this.btnCoordPoint2Open.TabIndex = 24;
            this.btnCoordPoint2Open.Tag = "2";
            this.btnCoordPoint2Open.Text = "开";
            this.btnCoordPoint2Open.Click += new System.EventHandler(this.btnCoordOriginOpen_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnCoordPoint1Close);
            this.panel8.Controls.Add(this.btnCoordPoint1Open);
            this.panel8.Location = new System.Drawing.Point(407, 69);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(109, 20);
            this.panel8.TabIndex = 23;
            // 
            // btnCoordPoint1Close
            // 
            this.btnCoordPoint1Close.Location = new System.Drawing.Point(57, 0);
            this.btnCoordPoint1Close.Name = "btnCoordPoint1Close";
            this.btnCoordPoint1Close.Size = new System.Drawing.Size(46, 20);
            this.btnCoordPoint1Close.TabIndex = 25;
            this.btnCoordPoint1Close.Tag = "1";
            this.btnCoordPoint1Close.Text = "关";
            this.btnCoordPoint1Close.Click += new System.EventHandler(this.btnGalvnoTestClose_Click);
            // 
            // btnCoordPoint1Open
            // 
            this.btnCoordPoint1Open.Location = new System.Drawing.Point(5, 0);
            this.btnCoordPoint1Open.Name = "btnCoordPoint1Open";
            this.btnCoordPoint1Open.Size = new System.Drawing.Size(46, 20);
            this.btnCoordPoint1Open.TabIndex = 24;
            this.btnCoordPoint1Open.Tag = "1";
            this.btnCoordPoint1Open.Text = "开";
            this.btnCoordPoint1Open.Click += new System.EventHandler(this.btnCoordOriginOpen_Click);
            // 
            // spnCoordPointTestSrcY
            // 
            this.spnCoordPointTestSrcY.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnCoordPointTestSrcY.Location = new System.Drawing.Point(149, 121);
            this.spnCoordPointTestSrcY.Name = "spnCoordPointTestSrcY";
            this.spnCoordPointTestSrcY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnCoordPointTestSrcY.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spnCoordPointTestSrcY.Size = new System.Drawing.Size(80, 22);
            this.spnCoordPointTestSrcY.TabIndex = 20;
            // 
            // spnCoordPointTestSrcX
            // 
            this.spnCoordPointTestSrcX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnCoordPointTestSrcX.Location = new System.Drawing.Point(63, 121);
            this.spnCoordPointTestSrcX.Name = "spnCoordPointTestSrcX";
            this.spnCoordPointTestSrcX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnCoordPointTestSrcX.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spnCoordPointTestSrcX.Size = new System.Drawing.Size(80, 22);
            this.spnCoordPointTestSrcX.TabIndex = 18;
            this.spnCoordPointTestSrcX.EditValueChanged += new System.EventHandler(this.spnCoordPointTestSrcX_EditValueChanged);
            // 
            // spnCoordPoint2SrcX
            // 
            this.spnCoordPoint2SrcX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnCoordPoint2SrcX.Location = new System.Drawing.Point(63, 95);
            this.spnCoordPoint2SrcX.Name = "spnCoordPoint2SrcX";
            this.spnCoordPoint2SrcX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnCoordPoint2SrcX.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spnCoordPoint2SrcX.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spnCoordPoint2SrcX.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.spnCoordPoint2SrcX.Size = new System.Drawing.Size(80, 22);
            this.spnCoordPoint2SrcX.TabIndex = 14;
            // 
            // spnCoordPoint2SrcY
            // 
            this.spnCoordPoint2SrcY.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnCoordPoint2SrcY.Location = new System.Drawing.Point(149, 95);
            this.spnCoordPoint2SrcY.Name = "spnCoordPoint2SrcY";
            this.spnCoordPoint2SrcY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnCoordPoint2SrcY.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spnCoordPoint2SrcY.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spnCoordPoint2SrcY.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.spnCoordPoint2SrcY.Size = new System.Drawing.Size(80, 22);
            this.spnCoordPoint2SrcY.TabIndex = 16;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 43);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(54, 20);
            this.panel3.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 15);
            this.label5.TabIndex = 5;
            this.label5.Text = "原点";
            // 
            // panel1
            // 
            this.tableLayoutPanel.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(226, 34);
            this.panel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(85, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "物料坐标";
            // 
            // panel2
            // 
            this.tableLayoutPanel.SetColumnSpan(this.panel2, 3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(235, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(281, 34);
            this.panel2.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(102, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "电压坐标";
            // 
            // spnCoordOriginDstX
            // 
            this.spnCoordOriginDstX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnCoordOriginDstX.Location = new System.Drawing.Point(235, 43);
        }
    }
}
