/*
 * Sets up the settings form's editors with defaults and ranges, places them in layout items, then
 * begins the lighting tab's controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraLayout;

namespace SysaLix.EasyVisionSystem
{
	public partial class FrmGlobalSetting : RibbonForm
	{
		/// <summary>
		/// Both resolution spinners share one change handler and are told apart by their Tag values
		/// "Raw" and "Ng".
		/// </summary>
		private void InitializeComponentPart3()
		{
			this.txtX4NgAlgorithmToolId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.txtX4NgAlgorithmToolId.Size = new System.Drawing.Size(107, 28);
			this.txtX4NgAlgorithmToolId.StyleController = this.layoutControlDefault;
			this.txtX4NgAlgorithmToolId.TabIndex = 26;
			this.spnEdtFontSize.EditValue = new decimal(new int[] {
			24,
			0,
			0,
			0});
			this.spnEdtFontSize.Location = new System.Drawing.Point(209, 77);
			this.spnEdtFontSize.Name = "spnEdtFontSize";
			this.spnEdtFontSize.Properties.AutoHeight = false;
			this.spnEdtFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnEdtFontSize.Properties.IsFloatValue = false;
			this.spnEdtFontSize.Properties.Mask.EditMask = "N00";
			this.spnEdtFontSize.Properties.MaxLength = 3;
			this.spnEdtFontSize.Properties.MaxValue = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.spnEdtFontSize.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.spnEdtFontSize.Size = new System.Drawing.Size(276, 28);
			this.spnEdtFontSize.StyleController = this.layoutControlDefault;
			this.spnEdtFontSize.TabIndex = 24;
			this.spnEdtPenWidth.EditValue = new decimal(new int[] {
			3,
			0,
			0,
			0});
			this.spnEdtPenWidth.Location = new System.Drawing.Point(209, 45);
			this.spnEdtPenWidth.Name = "spnEdtPenWidth";
			this.spnEdtPenWidth.Properties.AutoHeight = false;
			this.spnEdtPenWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnEdtPenWidth.Properties.IsFloatValue = false;
			this.spnEdtPenWidth.Properties.Mask.EditMask = "N00";
			this.spnEdtPenWidth.Properties.MaxLength = 3;
			this.spnEdtPenWidth.Properties.MaxValue = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.spnEdtPenWidth.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.spnEdtPenWidth.Size = new System.Drawing.Size(276, 28);
			this.spnEdtPenWidth.StyleController = this.layoutControlDefault;
			this.spnEdtPenWidth.TabIndex = 23;
			this.rdgrpDisplayNgAlogrithmToolIds.Location = new System.Drawing.Point(209, 269);
			this.rdgrpDisplayNgAlogrithmToolIds.Name = "rdgrpDisplayNgAlogrithmToolIds";
			this.rdgrpDisplayNgAlogrithmToolIds.Properties.Columns = 2;
			this.rdgrpDisplayNgAlogrithmToolIds.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是")});
			this.rdgrpDisplayNgAlogrithmToolIds.Size = new System.Drawing.Size(276, 28);
			this.rdgrpDisplayNgAlogrithmToolIds.StyleController = this.layoutControlDefault;
			this.rdgrpDisplayNgAlogrithmToolIds.TabIndex = 22;
			this.rdoDetectFeedMode.EditValue = 0;
			this.rdoDetectFeedMode.Location = new System.Drawing.Point(209, 333);
			this.rdoDetectFeedMode.Name = "rdoDetectFeedMode";
			this.rdoDetectFeedMode.Properties.Columns = 2;
			this.rdoDetectFeedMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "实时创建"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "对象池创建")});
			this.rdoDetectFeedMode.Size = new System.Drawing.Size(276, 28);
			this.rdoDetectFeedMode.StyleController = this.layoutControlDefault;
			this.rdoDetectFeedMode.TabIndex = 16;
			this.rdoSaveNgRoi.EditValue = false;
			this.rdoSaveNgRoi.Location = new System.Drawing.Point(209, 237);
			this.rdoSaveNgRoi.Name = "rdoSaveNgRoi";
			this.rdoSaveNgRoi.Properties.Columns = 2;
			this.rdoSaveNgRoi.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是")});
			this.rdoSaveNgRoi.Size = new System.Drawing.Size(276, 28);
			this.rdoSaveNgRoi.StyleController = this.layoutControlDefault;
			this.rdoSaveNgRoi.TabIndex = 12;
			this.lblSaveNgResolution.Location = new System.Drawing.Point(299, 205);
			this.lblSaveNgResolution.Name = "lblSaveNgResolution";
			this.lblSaveNgResolution.Size = new System.Drawing.Size(186, 28);
			this.lblSaveNgResolution.StyleController = this.layoutControlDefault;
			this.lblSaveNgResolution.TabIndex = 10;
			this.lblSaveNgResolution.Text = "保存后的图像宽高各为原图的1/1";
			this.spinSaveNgResolution.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinSaveNgResolution.Location = new System.Drawing.Point(209, 205);
			this.spinSaveNgResolution.Name = "spinSaveNgResolution";
			this.spinSaveNgResolution.Properties.AutoHeight = false;
			this.spinSaveNgResolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinSaveNgResolution.Properties.IsFloatValue = false;
			this.spinSaveNgResolution.Properties.Mask.EditMask = "N00";
			this.spinSaveNgResolution.Properties.MaxLength = 1;
			this.spinSaveNgResolution.Properties.MaxValue = new decimal(new int[] {
			9,
			0,
			0,
			0});
			this.spinSaveNgResolution.Properties.NullText = "0";
			this.spinSaveNgResolution.Size = new System.Drawing.Size(86, 28);
			this.spinSaveNgResolution.StyleController = this.layoutControlDefault;
			this.spinSaveNgResolution.TabIndex = 11;
			this.spinSaveNgResolution.Tag = "Ng";
			this.spinSaveNgResolution.EditValueChanged += new System.EventHandler(this.ImageResolution2Save_EditValueChanged);
			this.cmbSaveNgFormat.Location = new System.Drawing.Point(423, 173);
			this.cmbSaveNgFormat.Name = "cmbSaveNgFormat";
			this.cmbSaveNgFormat.Properties.AutoHeight = false;
			this.cmbSaveNgFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbSaveNgFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbSaveNgFormat.Size = new System.Drawing.Size(62, 28);
			this.cmbSaveNgFormat.StyleController = this.layoutControlDefault;
			this.cmbSaveNgFormat.TabIndex = 21;
			this.cmbSaveNgFormat.ToolTip = "保存图像格式";
			this.cmbSaveNgFormat.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.cmbSaveRawFormat.Location = new System.Drawing.Point(355, 109);
			this.cmbSaveRawFormat.Name = "cmbSaveRawFormat";
			this.cmbSaveRawFormat.Properties.AutoHeight = false;
			this.cmbSaveRawFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbSaveRawFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbSaveRawFormat.Size = new System.Drawing.Size(130, 28);
			this.cmbSaveRawFormat.StyleController = this.layoutControlDefault;
			this.cmbSaveRawFormat.TabIndex = 20;
			this.cmbSaveRawFormat.ToolTip = "保存图像格式";
			this.cmbSaveRawFormat.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.rdoSaveNgImage.Location = new System.Drawing.Point(209, 173);
			this.rdoSaveNgImage.Name = "rdoSaveNgImage";
			this.rdoSaveNgImage.Properties.Columns = 2;
			this.rdoSaveNgImage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是")});
			this.rdoSaveNgImage.Size = new System.Drawing.Size(210, 28);
			this.rdoSaveNgImage.StyleController = this.layoutControlDefault;
			this.rdoSaveNgImage.TabIndex = 12;
			this.chkIsOnlyNGRoi.Location = new System.Drawing.Point(325, 465);
			this.chkIsOnlyNGRoi.Name = "chkIsOnlyNGRoi";
			this.chkIsOnlyNGRoi.Properties.Caption = "仅绘制NG产品的ROI";
			this.chkIsOnlyNGRoi.Size = new System.Drawing.Size(160, 19);
			this.chkIsOnlyNGRoi.StyleController = this.layoutControlDefault;
			this.chkIsOnlyNGRoi.TabIndex = 19;
			this.chkIsEnableRenderCamera.Location = new System.Drawing.Point(325, 497);
			this.chkIsEnableRenderCamera.Name = "chkIsEnableRenderCamera";
			this.chkIsEnableRenderCamera.Properties.Caption = "是否启用";
			this.chkIsEnableRenderCamera.Size = new System.Drawing.Size(160, 19);
			this.chkIsEnableRenderCamera.StyleController = this.layoutControlDefault;
			this.chkIsEnableRenderCamera.TabIndex = 17;
			this.spinRenderCameraInterval.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinRenderCameraInterval.Location = new System.Drawing.Point(209, 493);
			this.spinRenderCameraInterval.Name = "spinRenderCameraInterval";
			this.spinRenderCameraInterval.Properties.AutoHeight = false;
			this.spinRenderCameraInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinRenderCameraInterval.Size = new System.Drawing.Size(112, 28);
			this.spinRenderCameraInterval.StyleController = this.layoutControlDefault;
			this.spinRenderCameraInterval.TabIndex = 16;
			this.radioDetectRefreshMode.EditValue = 0;
			this.radioDetectRefreshMode.Location = new System.Drawing.Point(209, 429);
			this.radioDetectRefreshMode.Name = "radioDetectRefreshMode";
			this.radioDetectRefreshMode.Properties.Columns = 2;
			this.radioDetectRefreshMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "实时刷新"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "定时刷新")});
			this.radioDetectRefreshMode.Size = new System.Drawing.Size(276, 28);
			this.radioDetectRefreshMode.StyleController = this.layoutControlDefault;
			this.radioDetectRefreshMode.TabIndex = 15;
			this.spinUiRefreshInterval.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinUiRefreshInterval.Location = new System.Drawing.Point(209, 461);
			this.spinUiRefreshInterval.Name = "spinUiRefreshInterval";
			this.spinUiRefreshInterval.Properties.AutoHeight = false;
			this.spinUiRefreshInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinUiRefreshInterval.Properties.IsFloatValue = false;
			this.spinUiRefreshInterval.Properties.Mask.EditMask = "N00";
			this.spinUiRefreshInterval.Size = new System.Drawing.Size(112, 28);
			this.spinUiRefreshInterval.StyleController = this.layoutControlDefault;
			this.spinUiRefreshInterval.TabIndex = 13;
			this.spinUiRefreshInterval.ToolTip = "刷新检测结果的间隔,0=即时刷新";
			this.spinUiRefreshInterval.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.radioDetectMode.EditValue = 0;
			this.radioDetectMode.Location = new System.Drawing.Point(209, 397);
			this.radioDetectMode.Name = "radioDetectMode";
			this.radioDetectMode.Properties.Columns = 3;
			this.radioDetectMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "手动模式"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "自动模式"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "转盘模式")});
			this.radioDetectMode.Size = new System.Drawing.Size(276, 28);
			this.radioDetectMode.StyleController = this.layoutControlDefault;
			this.radioDetectMode.TabIndex = 12;
			this.rdoSaveRawImage.Location = new System.Drawing.Point(209, 109);
			this.rdoSaveRawImage.Name = "rdoSaveRawImage";
			this.rdoSaveRawImage.Properties.Columns = 2;
			this.rdoSaveRawImage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是")});
			this.rdoSaveRawImage.Size = new System.Drawing.Size(142, 28);
			this.rdoSaveRawImage.StyleController = this.layoutControlDefault;
			this.rdoSaveRawImage.TabIndex = 11;
			this.spinSaveRawResolution.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinSaveRawResolution.Location = new System.Drawing.Point(209, 141);
			this.spinSaveRawResolution.Name = "spinSaveRawResolution";
			this.spinSaveRawResolution.Properties.AutoHeight = false;
			this.spinSaveRawResolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinSaveRawResolution.Properties.IsFloatValue = false;
			this.spinSaveRawResolution.Properties.Mask.EditMask = "N00";
			this.spinSaveRawResolution.Properties.MaxLength = 1;
			this.spinSaveRawResolution.Properties.MaxValue = new decimal(new int[] {
			9,
			0,
			0,
			0});
			this.spinSaveRawResolution.Properties.NullText = "0";
			this.spinSaveRawResolution.Size = new System.Drawing.Size(86, 28);
			this.spinSaveRawResolution.StyleController = this.layoutControlDefault;
			this.spinSaveRawResolution.TabIndex = 10;
			this.spinSaveRawResolution.Tag = "Raw";
			this.spinSaveRawResolution.EditValueChanged += new System.EventHandler(this.ImageResolution2Save_EditValueChanged);
			this.lblSaveRawResolution.Location = new System.Drawing.Point(299, 141);
			this.lblSaveRawResolution.Name = "lblSaveRawResolution";
			this.lblSaveRawResolution.Size = new System.Drawing.Size(186, 28);
			this.lblSaveRawResolution.StyleController = this.layoutControlDefault;
			this.lblSaveRawResolution.TabIndex = 9;
			this.lblSaveRawResolution.Text = "保存后的图像宽高各为原图的1/1";
			this.UnitType.Location = new System.Drawing.Point(209, 13);
			this.UnitType.Name = "UnitType";
			this.UnitType.Properties.Columns = 2;
			this.UnitType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "像素单位"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "物理单位")});
			this.UnitType.Size = new System.Drawing.Size(276, 28);
			this.UnitType.StyleController = this.layoutControlDefault;
			this.UnitType.TabIndex = 7;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(120, 201);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(284, 21);
			this.textBox1.TabIndex = 6;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.textBox1;
			this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 176);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(396, 24);
			this.layoutControlItem3.TextSize = new System.Drawing.Size(50, 21);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem4,
			this.layoutControlItem7,
			this.layoutControlItem6,
			this.layoutControlItem5,
			this.layoutControlItem8,
			this.layoutControlItem9,
			this.layoutControlItem11,
			this.layoutControlItem12,
			this.layoutControlItem13,
			this.layoutControlItem15,
			this.emptySpaceItem1,
			this.layoutControlItem31,
			this.layoutControlItem32,
			this.layoutControlItem33,
			this.layoutControlItem35,
			this.layoutControlItem36,
			this.layoutControlItem37,
			this.layoutControlItem10,
			this.layoutControlItem46,
			this.图像线宽,
			this.layoutControlItem47,
			this.simpleLabelItem4,
			this.layoutControlItem49,
			this.layoutControlItem50,
			this.layoutControlItem61,
			this.layoutControlItem62});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
			this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup1.Size = new System.Drawing.Size(497, 587);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.UnitType;
			this.layoutControlItem4.CustomizationFormText = "算法检测数值";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem4.MinSize = new System.Drawing.Size(178, 32);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(477, 32);
			this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem4.Text = "算法检测数值";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.spinSaveRawResolution;
			this.layoutControlItem7.CustomizationFormText = "源图保存缩放等级";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 128);
			this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem7.MinSize = new System.Drawing.Size(180, 32);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(287, 32);
			this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem7.Text = "源图缩放等级";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.lblSaveRawResolution;
			this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
			this.layoutControlItem6.Location = new System.Drawing.Point(287, 128);
			this.layoutControlItem6.MaxSize = new System.Drawing.Size(190, 32);
			this.layoutControlItem6.MinSize = new System.Drawing.Size(190, 32);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(190, 32);
			this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.rdoSaveRawImage;
			this.layoutControlItem5.CustomizationFormText = "保存原始图像";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 96);
			this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem5.MinSize = new System.Drawing.Size(178, 32);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(343, 32);
			this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem5.Text = "保存原始图像";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.radioDetectMode;
			this.layoutControlItem8.CustomizationFormText = "检测模式";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 384);
			this.layoutControlItem8.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem8.MinSize = new System.Drawing.Size(178, 32);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(477, 32);
			this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem8.Text = "检测模式";
			this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.layoutControlItem8.TextSize = new System.Drawing.Size(192, 21);
			this.layoutControlItem8.TextToControlDistance = 5;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.spinUiRefreshInterval;
			this.layoutControlItem9.CustomizationFormText = "检测结果刷新间隔(ms)";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 448);
			this.layoutControlItem9.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem9.MinSize = new System.Drawing.Size(179, 32);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(313, 32);
			this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem9.Text = "检测结果刷新间隔(ms)";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.radioDetectRefreshMode;
			this.layoutControlItem11.CustomizationFormText = "检测结果刷新模式";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 416);
			this.layoutControlItem11.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem11.MinSize = new System.Drawing.Size(178, 32);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(477, 32);
			this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem11.Text = "检测结果刷新模式";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.spinRenderCameraInterval;
			this.layoutControlItem12.CustomizationFormText = "相机源图刷新间隔(ms)";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 480);
			this.layoutControlItem12.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem12.MinSize = new System.Drawing.Size(179, 32);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(313, 32);
			this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem12.Text = "相机源图刷新间隔(ms)";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.chkIsEnableRenderCamera;
			this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
			this.layoutControlItem13.Location = new System.Drawing.Point(313, 480);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
			this.layoutControlItem13.Size = new System.Drawing.Size(164, 32);
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextVisible = false;
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.chkIsOnlyNGRoi;
			this.layoutControlItem15.CustomizationFormText = "layoutControlItem15";
			this.layoutControlItem15.Location = new System.Drawing.Point(313, 448);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
			this.layoutControlItem15.Size = new System.Drawing.Size(164, 32);
			this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem15.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 512);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(477, 53);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem31
			// 
			this.layoutControlItem31.Control = this.rdoSaveNgImage;
			this.layoutControlItem31.CustomizationFormText = "保存NG图像";
			this.layoutControlItem31.Location = new System.Drawing.Point(0, 160);
			this.layoutControlItem31.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem31.MinSize = new System.Drawing.Size(179, 32);
			this.layoutControlItem31.Name = "layoutControlItem31";
			this.layoutControlItem31.Size = new System.Drawing.Size(411, 32);
			this.layoutControlItem31.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem31.Text = "保存NG图像";
			this.layoutControlItem31.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem32
			// 
			this.layoutControlItem32.Control = this.cmbSaveRawFormat;
			this.layoutControlItem32.CustomizationFormText = "layoutControlItem32";
			this.layoutControlItem32.Location = new System.Drawing.Point(343, 96);
			this.layoutControlItem32.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem32.MinSize = new System.Drawing.Size(109, 32);
			this.layoutControlItem32.Name = "layoutControlItem32";
			this.layoutControlItem32.Size = new System.Drawing.Size(134, 32);
			this.layoutControlItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem32.TextVisible = false;
			// 
			// layoutControlItem33
			// 
			this.layoutControlItem33.Control = this.cmbSaveNgFormat;
			this.layoutControlItem33.CustomizationFormText = "layoutControlItem33";
			this.layoutControlItem33.Location = new System.Drawing.Point(411, 160);
			this.layoutControlItem33.Name = "layoutControlItem33";
			this.layoutControlItem33.Size = new System.Drawing.Size(66, 32);
			this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem33.TextVisible = false;
			// 
			// layoutControlItem35
			// 
			this.layoutControlItem35.Control = this.spinSaveNgResolution;
			this.layoutControlItem35.CustomizationFormText = "layoutControlItem35";
			this.layoutControlItem35.Location = new System.Drawing.Point(0, 192);
			this.layoutControlItem35.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem35.MinSize = new System.Drawing.Size(179, 32);
			this.layoutControlItem35.Name = "layoutControlItem35";
			this.layoutControlItem35.Size = new System.Drawing.Size(287, 32);
			this.layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem35.Text = "NG图像缩放等级";
			this.layoutControlItem35.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem36
			// 
			this.layoutControlItem36.Control = this.lblSaveNgResolution;
			this.layoutControlItem36.CustomizationFormText = "layoutControlItem36";
			this.layoutControlItem36.Location = new System.Drawing.Point(287, 192);
			this.layoutControlItem36.MaxSize = new System.Drawing.Size(190, 32);
			this.layoutControlItem36.MinSize = new System.Drawing.Size(190, 32);
			this.layoutControlItem36.Name = "layoutControlItem36";
			this.layoutControlItem36.Size = new System.Drawing.Size(190, 32);
			this.layoutControlItem36.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem36.TextVisible = false;
			// 
			// layoutControlItem37
			// 
			this.layoutControlItem37.Control = this.rdoSaveNgRoi;
			this.layoutControlItem37.CustomizationFormText = "NG图像保存结果ROI";
			this.layoutControlItem37.Location = new System.Drawing.Point(0, 224);
			this.layoutControlItem37.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem37.MinSize = new System.Drawing.Size(179, 32);
			this.layoutControlItem37.Name = "layoutControlItem37";
			this.layoutControlItem37.Size = new System.Drawing.Size(477, 32);
			this.layoutControlItem37.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem37.Text = "NG图像保存结果ROI";
			this.layoutControlItem37.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.rdoDetectFeedMode;
			this.layoutControlItem10.CustomizationFormText = "物料创建模式";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 320);
			this.layoutControlItem10.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem10.MinSize = new System.Drawing.Size(179, 32);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(477, 32);
			this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem10.Text = "物料创建模式";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem46
			// 
			this.layoutControlItem46.Control = this.rdgrpDisplayNgAlogrithmToolIds;
			this.layoutControlItem46.CustomizationFormText = "NG图像保存NG算法ID";
			this.layoutControlItem46.Location = new System.Drawing.Point(0, 256);
			this.layoutControlItem46.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem46.MinSize = new System.Drawing.Size(109, 32);
			this.layoutControlItem46.Name = "layoutControlItem46";
			this.layoutControlItem46.Size = new System.Drawing.Size(477, 32);
			this.layoutControlItem46.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem46.Text = "NG图像保存NG算法ID";
			this.layoutControlItem46.TextSize = new System.Drawing.Size(192, 21);
			// 
			// 图像线宽
			// 
			this.图像线宽.Control = this.spnEdtPenWidth;
			this.图像线宽.CustomizationFormText = "图像显示线宽";
			this.图像线宽.Location = new System.Drawing.Point(0, 32);
			this.图像线宽.MaxSize = new System.Drawing.Size(0, 32);
			this.图像线宽.MinSize = new System.Drawing.Size(109, 32);
			this.图像线宽.Name = "图像线宽";
			this.图像线宽.Size = new System.Drawing.Size(477, 32);
			this.图像线宽.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.图像线宽.Text = "图像显示线宽";
			this.图像线宽.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem47
			// 
			this.layoutControlItem47.Control = this.spnEdtFontSize;
			this.layoutControlItem47.CustomizationFormText = "图像显示字体大小";
			this.layoutControlItem47.Location = new System.Drawing.Point(0, 64);
			this.layoutControlItem47.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem47.MinSize = new System.Drawing.Size(109, 32);
			this.layoutControlItem47.Name = "layoutControlItem47";
			this.layoutControlItem47.Size = new System.Drawing.Size(477, 32);
			this.layoutControlItem47.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem47.Text = "图像显示字体大小";
			this.layoutControlItem47.TextSize = new System.Drawing.Size(192, 21);
			// 
			// simpleLabelItem4
			// 
			this.simpleLabelItem4.AllowHotTrack = false;
			this.simpleLabelItem4.CustomizationFormText = "NG图像算法ID起始位置";
			this.simpleLabelItem4.Location = new System.Drawing.Point(0, 288);
			this.simpleLabelItem4.MaxSize = new System.Drawing.Size(0, 32);
			this.simpleLabelItem4.MinSize = new System.Drawing.Size(54, 32);
			this.simpleLabelItem4.Name = "simpleLabelItem4";
			this.simpleLabelItem4.Size = new System.Drawing.Size(200, 32);
			this.simpleLabelItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.simpleLabelItem4.Text = "NG图像算法ID起始位置";
			this.simpleLabelItem4.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem49
			// 
			this.layoutControlItem49.Control = this.txtX4NgAlgorithmToolId;
			this.layoutControlItem49.CustomizationFormText = "X";
			this.layoutControlItem49.Location = new System.Drawing.Point(200, 288);
			this.layoutControlItem49.Name = "layoutControlItem49";
			this.layoutControlItem49.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
			this.layoutControlItem49.Size = new System.Drawing.Size(132, 32);
			this.layoutControlItem49.Text = "X";
			this.layoutControlItem49.TextSize = new System.Drawing.Size(12, 21);
			// 
			// layoutControlItem50
			// 
			this.layoutControlItem50.Control = this.txtY4NgAlgorithmToolId;
			this.layoutControlItem50.CustomizationFormText = "Y";
			this.layoutControlItem50.Location = new System.Drawing.Point(332, 288);
			this.layoutControlItem50.Name = "layoutControlItem50";
			this.layoutControlItem50.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
			this.layoutControlItem50.Size = new System.Drawing.Size(145, 32);
			this.layoutControlItem50.Text = "Y";
			this.layoutControlItem50.TextSize = new System.Drawing.Size(12, 21);
			// 
			// layoutControlItem61
			// 
			this.layoutControlItem61.Control = this.txtDetectionObjectPoolSize;
			this.layoutControlItem61.CustomizationFormText = "物料对象池容量";
			this.layoutControlItem61.Location = new System.Drawing.Point(0, 352);
			this.layoutControlItem61.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem61.MinSize = new System.Drawing.Size(179, 32);
			this.layoutControlItem61.Name = "layoutControlItem61";
			this.layoutControlItem61.Size = new System.Drawing.Size(313, 32);
			this.layoutControlItem61.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem61.Text = "物料对象池容量";
			this.layoutControlItem61.TextSize = new System.Drawing.Size(192, 21);
			// 
			// layoutControlItem62
			// 
			this.layoutControlItem62.Control = this.chkAutoResetSequence;
			this.layoutControlItem62.CustomizationFormText = "layoutControlItem62";
			this.layoutControlItem62.Location = new System.Drawing.Point(313, 352);
			this.layoutControlItem62.MaxSize = new System.Drawing.Size(0, 32);
			this.layoutControlItem62.MinSize = new System.Drawing.Size(134, 32);
			this.layoutControlItem62.Name = "layoutControlItem62";
			this.layoutControlItem62.Size = new System.Drawing.Size(164, 32);
			this.layoutControlItem62.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem62.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem62.TextVisible = false;
			// 
			// xtraTabPageSetting2
			// 
			this.xtraTabPageSetting2.Controls.Add(this.layoutControlLighting);
			this.xtraTabPageSetting2.Name = "xtraTabPageSetting2";
			this.xtraTabPageSetting2.Size = new System.Drawing.Size(497, 584);
			this.xtraTabPageSetting2.Text = "光源配置";
			// 
			// layoutControlLighting
			// 
			this.layoutControlLighting.AllowCustomization = false;
			this.layoutControlLighting.Controls.Add(this.cmbIOBrand);
			this.layoutControlLighting.Controls.Add(this.bntLightClose);
			this.layoutControlLighting.Controls.Add(this.btnLightOpen);
			this.layoutControlLighting.Controls.Add(this.spnLightValue);
			this.layoutControlLighting.Controls.Add(this.spnLightChannel);
			this.layoutControlLighting.Controls.Add(this.cmbLightControllerPort);
			this.layoutControlLighting.Controls.Add(this.spnLightControllerChannels);
			this.layoutControlLighting.Controls.Add(this.cmbLightControllerBrand);
			this.layoutControlLighting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlLighting.Location = new System.Drawing.Point(0, 0);
			this.layoutControlLighting.Name = "layoutControlLighting";
			this.layoutControlLighting.Root = this.layoutControlGroup4;
			this.layoutControlLighting.Size = new System.Drawing.Size(497, 584);
			this.layoutControlLighting.TabIndex = 0;
			this.layoutControlLighting.Text = "layoutControl1";
			// 
			// cmbIOBrand
			// 
			this.cmbIOBrand.Location = new System.Drawing.Point(209, 45);
			this.cmbIOBrand.Name = "cmbIOBrand";
			this.cmbIOBrand.Properties.AutoHeight = false;
			this.cmbIOBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbIOBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbIOBrand.Size = new System.Drawing.Size(276, 30);
			this.cmbIOBrand.StyleController = this.layoutControlLighting;
			this.cmbIOBrand.TabIndex = 5;
			// 
			// bntLightClose
			// 
			this.bntLightClose.Location = new System.Drawing.Point(288, 250);
			this.bntLightClose.Name = "bntLightClose";
			this.bntLightClose.Size = new System.Drawing.Size(147, 22);
			this.bntLightClose.StyleController = this.layoutControlLighting;
			this.bntLightClose.TabIndex = 24;
			this.bntLightClose.Text = "关闭";
			this.bntLightClose.Click += new System.EventHandler(this.bntLightClose_Click);
			// 
			// btnLightOpen
			// 
			this.btnLightOpen.Location = new System.Drawing.Point(62, 250);
			this.btnLightOpen.Name = "btnLightOpen";
			this.btnLightOpen.Size = new System.Drawing.Size(146, 22);
			this.btnLightOpen.StyleController = this.layoutControlLighting;
			this.btnLightOpen.TabIndex = 23;
			this.btnLightOpen.Text = "打开";
			this.btnLightOpen.Click += new System.EventHandler(this.btnLightOpen_Click);
			// 
			// spnLightValue
			// 
			this.spnLightValue.EditValue = new decimal(new int[] {
			128,
			0,
			0,
			0});
			this.spnLightValue.Location = new System.Drawing.Point(211, 209);
			this.spnLightValue.Name = "spnLightValue";
			this.spnLightValue.Properties.AutoHeight = false;
			this.spnLightValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnLightValue.Properties.IsFloatValue = false;
			this.spnLightValue.Properties.Mask.EditMask = "N00";
			this.spnLightValue.Properties.MaxValue = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.spnLightValue.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.spnLightValue.Size = new System.Drawing.Size(262, 28);
			this.spnLightValue.StyleController = this.layoutControlLighting;
			this.spnLightValue.TabIndex = 27;
			// 
			// spnLightChannel
			// 
			this.spnLightChannel.EditValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.spnLightChannel.Location = new System.Drawing.Point(211, 177);
			this.spnLightChannel.Name = "spnLightChannel";
			this.spnLightChannel.Properties.AutoHeight = false;
			this.spnLightChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnLightChannel.Properties.IsFloatValue = false;
			this.spnLightChannel.Properties.Mask.EditMask = "N00";
			this.spnLightChannel.Properties.MaxLength = 15;
			this.spnLightChannel.Properties.MaxValue = new decimal(new int[] {
			64,
			0,
			0,
			0});
			this.spnLightChannel.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.spnLightChannel.Size = new System.Drawing.Size(262, 28);
			this.spnLightChannel.StyleController = this.layoutControlLighting;
			this.spnLightChannel.TabIndex = 25;
			// 
			// cmbLightControllerPort
			// 
			this.cmbLightControllerPort.EditValue = "COM1";
			this.cmbLightControllerPort.Location = new System.Drawing.Point(209, 111);
			this.cmbLightControllerPort.Name = "cmbLightControllerPort";
			this.cmbLightControllerPort.Properties.AutoHeight = false;
			this.cmbLightControllerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbLightControllerPort.Properties.Items.AddRange(new object[] {
			"COM1",
			"COM2",
			"COM3",
			"COM4"});
			this.cmbLightControllerPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbLightControllerPort.Size = new System.Drawing.Size(276, 28);
			this.cmbLightControllerPort.StyleController = this.layoutControlLighting;
			this.cmbLightControllerPort.TabIndex = 24;
		}
	}
}
