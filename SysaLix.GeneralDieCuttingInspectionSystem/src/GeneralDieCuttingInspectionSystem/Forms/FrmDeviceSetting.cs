/*
 * Builds part of the settings form's layout: the light-controller spinners on a hidden tab, and
 * the directory editors wired to their change handlers.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using SysaLix.Plugin.Cameras.VirtualCamera;
using SysaLix.ZMotion;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmDeviceSetting : XtraForm
    {
        /// <summary>
        /// The image, CSV and log directory editors share one browse-button handler, while the MES
        /// directory editor has its own.
        /// </summary>
        private void InitializeComponentPart2()
        {
            layoutControlItem8.Location = new System.Drawing.Point(0, 259);
            layoutControlItem8.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem8.MinSize = new System.Drawing.Size(162, 32);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(475, 32);
            layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem8.Text = "运动控制卡IP地址";
            layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem8.TextSize = new System.Drawing.Size(277, 15);
            layoutControlItem8.TextToControlDistance = 5;

            layoutControlItem26.Control = ckbEnableMonitoringYieldRate;
            layoutControlItem26.Location = new System.Drawing.Point(0, 291);
            layoutControlItem26.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem26.MinSize = new System.Drawing.Size(85, 30);
            layoutControlItem26.Name = "layoutControlItem26";
            layoutControlItem26.Size = new System.Drawing.Size(103, 32);
            layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem26.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem26.TextToControlDistance = 0;
            layoutControlItem26.TextVisible = false;

            layoutControlItem27.Control = seYieldRateLowerLimit;
            layoutControlItem27.Location = new System.Drawing.Point(103, 291);
            layoutControlItem27.MinSize = new System.Drawing.Size(360, 32);
            layoutControlItem27.Name = "layoutControlItem27";
            layoutControlItem27.Size = new System.Drawing.Size(424, 32);
            layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem27.Text = "良率下限";
            layoutControlItem27.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem27.TextSize = new System.Drawing.Size(174, 15);
            layoutControlItem27.TextToControlDistance = 5;

            layoutControlItem47.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem47.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem47.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem47.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem47.Control = seDistance4HasMaterial;
            layoutControlItem47.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem47.CustomizationFormText = "视野最左边到白板最右侧距离（mm）";
            layoutControlItem47.Location = new System.Drawing.Point(0, 128);
            layoutControlItem47.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem47.MinSize = new System.Drawing.Size(265, 32);
            layoutControlItem47.Name = "layoutControlItem47";
            layoutControlItem47.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem47.OptionsPrint.AppearanceItem.Options.UseFont = true;
            layoutControlItem47.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem47.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            layoutControlItem47.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem47.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            layoutControlItem47.Size = new System.Drawing.Size(527, 32);
            layoutControlItem47.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem47.Text = "料带感应器到视野最左边距离（mm）";
            layoutControlItem47.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem47.TextSize = new System.Drawing.Size(277, 15);
            layoutControlItem47.TextToControlDistance = 5;

            layoutControlItem25.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem25.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem25.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem25.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem25.Control = sePushDownVoltage;
            layoutControlItem25.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem25.Location = new System.Drawing.Point(0, 160);
            layoutControlItem25.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem25.MinSize = new System.Drawing.Size(265, 32);
            layoutControlItem25.Name = "layoutControlItem25";
            layoutControlItem25.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem25.OptionsPrint.AppearanceItem.Options.UseFont = true;
            layoutControlItem25.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem25.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            layoutControlItem25.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem25.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            layoutControlItem25.Size = new System.Drawing.Size(527, 32);
            layoutControlItem25.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem25.Text = "下压电压（V）";
            layoutControlItem25.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem25.TextSize = new System.Drawing.Size(277, 15);
            layoutControlItem25.TextToControlDistance = 5;
            layoutControlItem28.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem28.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem28.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem28.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem28.Control = chkResetStatisticsInfo;
            layoutControlItem28.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem28.CustomizationFormText = "视野最左边到白板最右侧距离（mm）";
            layoutControlItem28.Location = new System.Drawing.Point(0, 224);
            layoutControlItem28.MinSize = new System.Drawing.Size(50, 25);
            layoutControlItem28.Name = "layoutControlItem28";
            layoutControlItem28.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem28.OptionsPrint.AppearanceItem.Options.UseFont = true;
            layoutControlItem28.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem28.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            layoutControlItem28.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem28.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            layoutControlItem28.Size = new System.Drawing.Size(527, 25);
            layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem28.Text = "压轮电压（V）";
            layoutControlItem28.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem28.TextToControlDistance = 0;
            layoutControlItem28.TextVisible = false;
            xtraTabPage2.Controls.Add(layoutControlLight);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.PageVisible = false;
            xtraTabPage2.Size = new System.Drawing.Size(547, 506);
            xtraTabPage2.Text = "光源控制器";
            layoutControlLight.Controls.Add(spnedtChannel1);
            layoutControlLight.Controls.Add(spnedtTriggerDelay1);
            layoutControlLight.Controls.Add(spnedtTriggerDelay2);
            layoutControlLight.Controls.Add(spnedtChannel11);
            layoutControlLight.Controls.Add(spnedtTriggerDelay3);
            layoutControlLight.Controls.Add(spnedtChannel12);
            layoutControlLight.Controls.Add(spnedtTriggerDelay4);
            layoutControlLight.Controls.Add(spnedtChannel13);
            layoutControlLight.Controls.Add(btnSetLightParams);
            layoutControlLight.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControlLight.Location = new System.Drawing.Point(0, 0);
            layoutControlLight.Name = "layoutControlLight";
            layoutControlLight.Root = layoutControlGroup2;
            layoutControlLight.Size = new System.Drawing.Size(547, 506);
            layoutControlLight.TabIndex = 0;
            layoutControlLight.Text = "layoutControl3";
            spnedtChannel1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            spnedtChannel1.Location = new System.Drawing.Point(97, 12);
            spnedtChannel1.Name = "spnedtChannel1";
            spnedtChannel1.Properties.AutoHeight = false;
            spnedtChannel1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtChannel1.Properties.IsFloatValue = false;
            spnedtChannel1.Properties.Mask.EditMask = "N00";
            spnedtChannel1.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            spnedtChannel1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            spnedtChannel1.Size = new System.Drawing.Size(88, 28);
            spnedtChannel1.StyleController = layoutControlLight;
            spnedtChannel1.TabIndex = 12;
            spnedtChannel1.Tag = "1";
            spnedtTriggerDelay1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            spnedtTriggerDelay1.Location = new System.Drawing.Point(350, 12);
            spnedtTriggerDelay1.Name = "spnedtTriggerDelay1";
            spnedtTriggerDelay1.Properties.AutoHeight = false;
            spnedtTriggerDelay1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtTriggerDelay1.Properties.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            spnedtTriggerDelay1.Properties.IsFloatValue = false;
            spnedtTriggerDelay1.Properties.Mask.EditMask = "N00";
            spnedtTriggerDelay1.Properties.MaxLength = 1;
            spnedtTriggerDelay1.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            spnedtTriggerDelay1.Properties.NullText = "0";
            spnedtTriggerDelay1.Size = new System.Drawing.Size(185, 28);
            spnedtTriggerDelay1.StyleController = layoutControlLight;
            spnedtTriggerDelay1.TabIndex = 11;
            spnedtTriggerDelay1.Tag = "101";
            spnedtTriggerDelay2.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            spnedtTriggerDelay2.Location = new System.Drawing.Point(350, 44);
            spnedtTriggerDelay2.Name = "spnedtTriggerDelay2";
            spnedtTriggerDelay2.Properties.AutoHeight = false;
            spnedtTriggerDelay2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtTriggerDelay2.Properties.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            spnedtTriggerDelay2.Properties.IsFloatValue = false;
            spnedtTriggerDelay2.Properties.Mask.EditMask = "N00";
            spnedtTriggerDelay2.Properties.MaxLength = 1;
            spnedtTriggerDelay2.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            spnedtTriggerDelay2.Properties.NullText = "0";
            spnedtTriggerDelay2.Size = new System.Drawing.Size(185, 28);
            spnedtTriggerDelay2.StyleController = layoutControlLight;
            spnedtTriggerDelay2.TabIndex = 11;
            spnedtTriggerDelay2.Tag = "102";
            spnedtChannel11.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            spnedtChannel11.Location = new System.Drawing.Point(97, 44);
            spnedtChannel11.Name = "spnedtChannel11";
            spnedtChannel11.Properties.AutoHeight = false;
            spnedtChannel11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtChannel11.Properties.IsFloatValue = false;
            spnedtChannel11.Properties.Mask.EditMask = "N00";
            spnedtChannel11.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            spnedtChannel11.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            spnedtChannel11.Size = new System.Drawing.Size(88, 28);
            spnedtChannel11.StyleController = layoutControlLight;
            spnedtChannel11.TabIndex = 12;
            spnedtChannel11.Tag = "2";
            spnedtTriggerDelay3.EditValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            spnedtTriggerDelay3.Location = new System.Drawing.Point(350, 76);
            spnedtTriggerDelay3.Name = "spnedtTriggerDelay3";
            spnedtTriggerDelay3.Properties.AutoHeight = false;
            spnedtTriggerDelay3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtTriggerDelay3.Properties.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            spnedtTriggerDelay3.Properties.IsFloatValue = false;
            spnedtTriggerDelay3.Properties.Mask.EditMask = "N00";
            spnedtTriggerDelay3.Properties.MaxLength = 1;
            spnedtTriggerDelay3.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            spnedtTriggerDelay3.Properties.NullText = "0";
            spnedtTriggerDelay3.Size = new System.Drawing.Size(185, 28);
            spnedtTriggerDelay3.StyleController = layoutControlLight;
            spnedtTriggerDelay3.TabIndex = 11;
            spnedtTriggerDelay3.Tag = "103";
            spnedtChannel12.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            spnedtChannel12.Location = new System.Drawing.Point(97, 76);
            spnedtChannel12.Name = "spnedtChannel12";
            spnedtChannel12.Properties.AutoHeight = false;
            spnedtChannel12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtChannel12.Properties.IsFloatValue = false;
            spnedtChannel12.Properties.Mask.EditMask = "N00";
            spnedtChannel12.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            spnedtChannel12.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            spnedtChannel12.Size = new System.Drawing.Size(88, 28);
            spnedtChannel12.StyleController = layoutControlLight;
            spnedtChannel12.TabIndex = 12;
            spnedtChannel12.Tag = "3";
            spnedtTriggerDelay4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            spnedtTriggerDelay4.Location = new System.Drawing.Point(350, 108);
            spnedtTriggerDelay4.Name = "spnedtTriggerDelay4";
            spnedtTriggerDelay4.Properties.AutoHeight = false;
            spnedtTriggerDelay4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtTriggerDelay4.Properties.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            spnedtTriggerDelay4.Properties.IsFloatValue = false;
            spnedtTriggerDelay4.Properties.Mask.EditMask = "N00";
            spnedtTriggerDelay4.Properties.MaxLength = 1;
            spnedtTriggerDelay4.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            spnedtTriggerDelay4.Properties.NullText = "0";
            spnedtTriggerDelay4.Size = new System.Drawing.Size(185, 28);
            spnedtTriggerDelay4.StyleController = layoutControlLight;
            spnedtTriggerDelay4.TabIndex = 11;
            spnedtTriggerDelay4.Tag = "104";
            spnedtChannel13.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            spnedtChannel13.Location = new System.Drawing.Point(97, 108);
            spnedtChannel13.Name = "spnedtChannel13";
            spnedtChannel13.Properties.AutoHeight = false;
            spnedtChannel13.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnedtChannel13.Properties.IsFloatValue = false;
            spnedtChannel13.Properties.Mask.EditMask = "N00";
            spnedtChannel13.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            spnedtChannel13.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            spnedtChannel13.Size = new System.Drawing.Size(88, 28);
            spnedtChannel13.StyleController = layoutControlLight;
            spnedtChannel13.TabIndex = 12;
            spnedtChannel13.Tag = "4";
            btnSetLightParams.Location = new System.Drawing.Point(190, 155);
            btnSetLightParams.MinimumSize = new System.Drawing.Size(0, 28);
            btnSetLightParams.Name = "btnSetLightParams";
            btnSetLightParams.Size = new System.Drawing.Size(167, 28);
            btnSetLightParams.StyleController = layoutControlLight;
            btnSetLightParams.TabIndex = 23;
            btnSetLightParams.Text = "设置";
            btnSetLightParams.Click += new System.EventHandler(this.btnSetLightParams_Click);
            layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem35,
            layoutControlItem9,
            layoutControlItem6,
            layoutControlItem17,
            layoutControlItem18,
            layoutControlItem19,
            layoutControlItem20,
            layoutControlItem21,
            layoutControlItem24,
            emptySpaceItem3});
            layoutControlGroup2.Name = "Root";
            layoutControlGroup2.Size = new System.Drawing.Size(547, 506);
            layoutControlGroup2.TextVisible = false;
            layoutControlItem35.Control = spnedtTriggerDelay1;
            layoutControlItem35.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem35.CustomizationFormText = "layoutControlItem35";
            layoutControlItem35.Location = new System.Drawing.Point(215, 0);
            layoutControlItem35.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem35.MinSize = new System.Drawing.Size(179, 32);
            layoutControlItem35.Name = "layoutControlItem35";
            layoutControlItem35.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 2, 2, 2);
            layoutControlItem35.Size = new System.Drawing.Size(312, 32);
            layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem35.Text = "触发延迟（ms）";
            layoutControlItem35.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem35.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem35.TextToControlDistance = 5;
            layoutControlItem9.Control = spnedtChannel1;
            layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 40, 2, 2);
            layoutControlItem9.Size = new System.Drawing.Size(215, 32);
            layoutControlItem9.Text = "通道";
            layoutControlItem9.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem9.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem9.TextToControlDistance = 5;
            layoutControlItem6.Control = spnedtTriggerDelay2;
            layoutControlItem6.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem6.CustomizationFormText = "layoutControlItem35";
            layoutControlItem6.Location = new System.Drawing.Point(215, 32);
            layoutControlItem6.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem6.MinSize = new System.Drawing.Size(179, 32);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 2, 2, 2);
            layoutControlItem6.Size = new System.Drawing.Size(312, 32);
            layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem6.Text = "触发延迟（ms）";
            layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem6.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem6.TextToControlDistance = 5;
            layoutControlItem17.Control = spnedtChannel11;
            layoutControlItem17.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem17.CustomizationFormText = "通道";
            layoutControlItem17.Location = new System.Drawing.Point(0, 32);
            layoutControlItem17.Name = "layoutControlItem17";
            layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 40, 2, 2);
            layoutControlItem17.Size = new System.Drawing.Size(215, 32);
            layoutControlItem17.Text = "通道";
            layoutControlItem17.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem17.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem17.TextToControlDistance = 5;
            layoutControlItem18.Control = spnedtTriggerDelay3;
            layoutControlItem18.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem18.CustomizationFormText = "layoutControlItem35";
            layoutControlItem18.Location = new System.Drawing.Point(215, 64);
            layoutControlItem18.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem18.MinSize = new System.Drawing.Size(179, 32);
            layoutControlItem18.Name = "layoutControlItem18";
            layoutControlItem18.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 2, 2, 2);
            layoutControlItem18.Size = new System.Drawing.Size(312, 32);
            layoutControlItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem18.Text = "触发延迟（ms）";
            layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem18.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem18.TextToControlDistance = 5;
            layoutControlItem19.Control = spnedtChannel12;
            layoutControlItem19.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem19.CustomizationFormText = "通道";
            layoutControlItem19.Location = new System.Drawing.Point(0, 64);
            layoutControlItem19.Name = "layoutControlItem19";
            layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 40, 2, 2);
            layoutControlItem19.Size = new System.Drawing.Size(215, 32);
            layoutControlItem19.Text = "通道";
            layoutControlItem19.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem19.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem19.TextToControlDistance = 5;
            layoutControlItem20.Control = spnedtTriggerDelay4;
            layoutControlItem20.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem20.CustomizationFormText = "layoutControlItem35";
            layoutControlItem20.Location = new System.Drawing.Point(215, 96);
            layoutControlItem20.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem20.MinSize = new System.Drawing.Size(179, 32);
            layoutControlItem20.Name = "layoutControlItem20";
            layoutControlItem20.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 2, 2, 2);
            layoutControlItem20.Size = new System.Drawing.Size(312, 32);
            layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem20.Text = "触发延迟（ms）";
            layoutControlItem20.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem20.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem20.TextToControlDistance = 5;
            layoutControlItem21.Control = spnedtChannel13;
            layoutControlItem21.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem21.CustomizationFormText = "通道";
            layoutControlItem21.Location = new System.Drawing.Point(0, 96);
            layoutControlItem21.Name = "layoutControlItem21";
            layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 40, 2, 2);
            layoutControlItem21.Size = new System.Drawing.Size(215, 32);
            layoutControlItem21.Text = "通道";
            layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem21.TextSize = new System.Drawing.Size(80, 15);
            layoutControlItem21.TextToControlDistance = 5;
            layoutControlItem24.Control = btnSetLightParams;
            layoutControlItem24.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem24.CustomizationFormText = "layoutControlItem24";
            layoutControlItem24.Location = new System.Drawing.Point(0, 128);
            layoutControlItem24.Name = "layoutControlItem24";
            layoutControlItem24.Padding = new DevExpress.XtraLayout.Utils.Padding(180, 180, 17, 17);
            layoutControlItem24.Size = new System.Drawing.Size(527, 62);
            layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem24.TextVisible = false;
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(0, 190);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(527, 296);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            xtraTabPage3.Controls.Add(layoutControl2);
            xtraTabPage3.Name = "xtraTabPage3";
            xtraTabPage3.Size = new System.Drawing.Size(547, 506);
            xtraTabPage3.Text = "数据目录";
            layoutControl2.Controls.Add(labelControl5);
            layoutControl2.Controls.Add(labelControl3);
            layoutControl2.Controls.Add(labelControl2);
            layoutControl2.Controls.Add(hlImageDir);
            layoutControl2.Controls.Add(labelControl1);
            layoutControl2.Controls.Add(beImageDir);
            layoutControl2.Controls.Add(beOutputDir);
            layoutControl2.Controls.Add(beLogDir);
            layoutControl2.Controls.Add(hlOutputDir);
            layoutControl2.Controls.Add(hlLogDir);
            layoutControl2.Controls.Add(beMesDir);
            layoutControl2.Controls.Add(hlMesDir);
            layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl2.Location = new System.Drawing.Point(0, 0);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(505, 71, 650, 400);
            layoutControl2.Root = layoutControlGroup1;
            layoutControl2.Size = new System.Drawing.Size(547, 506);
            layoutControl2.TabIndex = 4;
            layoutControl2.Text = "layoutControl2";
            labelControl5.Location = new System.Drawing.Point(12, 248);
            labelControl5.MaximumSize = new System.Drawing.Size(204, 0);
            labelControl5.MinimumSize = new System.Drawing.Size(0, 32);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(204, 32);
            labelControl5.StyleController = layoutControl2;
            labelControl5.TabIndex = 13;
            labelControl3.Location = new System.Drawing.Point(12, 180);
            labelControl3.MaximumSize = new System.Drawing.Size(204, 0);
            labelControl3.MinimumSize = new System.Drawing.Size(0, 32);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(204, 32);
            labelControl3.StyleController = layoutControl2;
            labelControl3.TabIndex = 12;
            labelControl2.Location = new System.Drawing.Point(12, 112);
            labelControl2.MaximumSize = new System.Drawing.Size(204, 0);
            labelControl2.MinimumSize = new System.Drawing.Size(0, 32);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(204, 32);
            labelControl2.StyleController = layoutControl2;
            labelControl2.TabIndex = 11;
            hlImageDir.Location = new System.Drawing.Point(220, 44);
            hlImageDir.MinimumSize = new System.Drawing.Size(0, 32);
            hlImageDir.Name = "hlImageDir";
            hlImageDir.Size = new System.Drawing.Size(126, 32);
            hlImageDir.StyleController = layoutControl2;
            hlImageDir.TabIndex = 10;
            hlImageDir.Text = "hyperlinkLabelControl1";
            hlImageDir.HyperlinkClick += new HyperlinkClickEventHandler(this.hlImageDir_HyperlinkClick);
            hlImageDir.TextChanged += new System.EventHandler(this.hlImageDir_TextChanged);
            labelControl1.Location = new System.Drawing.Point(12, 44);
            labelControl1.MaximumSize = new System.Drawing.Size(204, 0);
            labelControl1.MinimumSize = new System.Drawing.Size(0, 32);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(204, 32);
            labelControl1.StyleController = layoutControl2;
            labelControl1.TabIndex = 9;
            beImageDir.Location = new System.Drawing.Point(217, 12);
            beImageDir.Name = "beImageDir";
            beImageDir.Properties.AutoHeight = false;
            beImageDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            beImageDir.Size = new System.Drawing.Size(318, 28);
            beImageDir.StyleController = layoutControl2;
            beImageDir.TabIndex = 8;
            beImageDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beImageDir_ButtonClick);
            beImageDir.EditValueChanged += new System.EventHandler(this.beImageDir_EditValueChanged);
            beImageDir.Leave += new System.EventHandler(this.beImageDir_Leave);
            beOutputDir.Location = new System.Drawing.Point(217, 80);
            beOutputDir.Name = "beOutputDir";
            beOutputDir.Properties.AutoHeight = false;
            beOutputDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            beOutputDir.Size = new System.Drawing.Size(318, 28);
            beOutputDir.StyleController = layoutControl2;
            beOutputDir.TabIndex = 8;
            beOutputDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beImageDir_ButtonClick);
            beOutputDir.EditValueChanged += new System.EventHandler(this.beOutputDir_EditValueChanged);
            beOutputDir.Leave += new System.EventHandler(this.beOutputDir_Leave);
            beLogDir.Location = new System.Drawing.Point(217, 148);
            beLogDir.Name = "beLogDir";
            beLogDir.Properties.AutoHeight = false;
            beLogDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            beLogDir.Size = new System.Drawing.Size(318, 28);
            beLogDir.StyleController = layoutControl2;
            beLogDir.TabIndex = 8;
            beLogDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beImageDir_ButtonClick);
            beLogDir.EditValueChanged += new System.EventHandler(this.beLogDir_EditValueChanged);
            beLogDir.Leave += new System.EventHandler(this.beLogDir_Leave);
            hlOutputDir.Location = new System.Drawing.Point(220, 112);
            hlOutputDir.MinimumSize = new System.Drawing.Size(0, 32);
            hlOutputDir.Name = "hlOutputDir";
            hlOutputDir.Size = new System.Drawing.Size(126, 32);
            hlOutputDir.StyleController = layoutControl2;
            hlOutputDir.TabIndex = 10;
            hlOutputDir.Text = "hyperlinkLabelControl1";
            hlOutputDir.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.hlImageDir_HyperlinkClick);
            hlOutputDir.TextChanged += new System.EventHandler(this.hlImageDir_TextChanged);
            hlLogDir.Location = new System.Drawing.Point(220, 180);
            hlLogDir.MinimumSize = new System.Drawing.Size(0, 32);
            hlLogDir.Name = "hlLogDir";
            hlLogDir.Size = new System.Drawing.Size(126, 32);
            hlLogDir.StyleController = layoutControl2;
            hlLogDir.TabIndex = 10;
            hlLogDir.Text = "hyperlinkLabelControl1";
            hlLogDir.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.hlImageDir_HyperlinkClick);
            hlLogDir.TextChanged += new System.EventHandler(this.hlImageDir_TextChanged);

            beMesDir.Location = new System.Drawing.Point(217, 216);
            beMesDir.Name = "beMesDir";
            beMesDir.Properties.AutoHeight = false;
            beMesDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            beMesDir.Size = new System.Drawing.Size(318, 28);
            beMesDir.StyleController = layoutControl2;
            beMesDir.TabIndex = 8;
            beMesDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beMesDir_ButtonClick);
            beMesDir.EditValueChanged += new System.EventHandler(this.beMesDir_EditValueChanged);
            hlMesDir.Location = new System.Drawing.Point(220, 248);
            hlMesDir.MinimumSize = new System.Drawing.Size(0, 32);
            hlMesDir.Name = "hlMesDir";
            hlMesDir.Size = new System.Drawing.Size(126, 32);
            hlMesDir.StyleController = layoutControl2;
            hlMesDir.TabIndex = 10;
            hlMesDir.Text = "hyperlinkLabelControl1";
            hlMesDir.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.hlMesDir_HyperlinkClick);
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            emptySpaceItem4,
            layoutControlItem10,
            layoutControlItem3,
            layoutControlItem11,
            layoutControlItem12,
            layoutControlItem13,
            layoutControlItem14,
            layoutControlItem15,
            layoutControlItem16,
            layoutControlItem22,
            layoutControlItem59,
            layoutControlItem61,
            layoutControlItem60});
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(547, 506);
            layoutControlGroup1.TextVisible = false;
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 272);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(527, 214);
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem10.Control = beImageDir;
            layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            layoutControlItem10.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem10.MinSize = new System.Drawing.Size(169, 32);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(527, 32);
            layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem10.Text = "图片保存目录";
            layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem10.TextSize = new System.Drawing.Size(200, 15);
            layoutControlItem10.TextToControlDistance = 5;
            layoutControlItem3.Control = beOutputDir;
            layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem3.CustomizationFormText = "图片保存目录";
            layoutControlItem3.Location = new System.Drawing.Point(0, 68);
            layoutControlItem3.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem3.MinSize = new System.Drawing.Size(169, 32);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(527, 32);
            layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem3.Text = "CSV保存目录";
            layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem3.TextSize = new System.Drawing.Size(200, 15);
            layoutControlItem3.TextToControlDistance = 5;
            layoutControlItem11.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem11.Control = beLogDir;
            layoutControlItem11.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem11.CustomizationFormText = "图片保存目录";
            layoutControlItem11.Location = new System.Drawing.Point(0, 136);
            layoutControlItem11.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem11.MinSize = new System.Drawing.Size(169, 32);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(527, 32);
            layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem11.Text = "日志保存目录";
            layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem11.TextSize = new System.Drawing.Size(200, 15);
            layoutControlItem11.TextToControlDistance = 5;
            layoutControlItem12.Control = labelControl1;
            layoutControlItem12.Location = new System.Drawing.Point(0, 32);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new System.Drawing.Size(208, 36);
            layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem12.TextVisible = false;
            layoutControlItem13.Control = hlImageDir;
            layoutControlItem13.Location = new System.Drawing.Point(208, 32);
            layoutControlItem13.Name = "layoutControlItem13";
        }
    }
}
