/*
 * Continues the settings form's setup by placing directory rows, then filling a tab with bounded
 * numeric editors and captioned layout cells.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmDeviceSetting : XtraForm
    {		
        /// <summary>
        /// Only assigns properties on existing fields, so every control and layout item must
        /// already be constructed.
        /// </summary>
        private void InitializeComponentPart3() {
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem13).Size = new System.Drawing.Size(319, 36);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem13).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem13).TextVisible = false;
            layoutControlItem14.Control = (System.Windows.Forms.Control)labelControl2;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem14).Location = new System.Drawing.Point(0, 100);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem14).Name = "layoutControlItem14";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem14).Size = new System.Drawing.Size(208, 36);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem14).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem14).TextVisible = false;
            layoutControlItem15.Control = (System.Windows.Forms.Control)labelControl3;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem15).Location = new System.Drawing.Point(0, 168);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem15).Name = "layoutControlItem15";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem15).Size = new System.Drawing.Size(208, 36);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem15).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem15).TextVisible = false;
            layoutControlItem16.Control = (System.Windows.Forms.Control)hlOutputDir;
            layoutControlItem16.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem16).CustomizationFormText = "layoutControlItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem16).Location = new System.Drawing.Point(208, 100);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem16).Name = "layoutControlItem16";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem16).Size = new System.Drawing.Size(319, 36);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem16).Text = "layoutControlItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem16).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem16).TextVisible = false;
            layoutControlItem22.Control = (System.Windows.Forms.Control)hlLogDir;
            layoutControlItem22.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem22).CustomizationFormText = "layoutControlItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem22).Location = new System.Drawing.Point(208, 168);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem22).Name = "layoutControlItem22";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem22).Size = new System.Drawing.Size(319, 36);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem22).Text = "layoutControlItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem22).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem22).TextVisible = false;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem59.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem59.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem59.Control = (System.Windows.Forms.Control)beMesDir;
            layoutControlItem59.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).Location = new System.Drawing.Point(0, 204);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).MinSize = new System.Drawing.Size(169, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).Name = "layoutControlItem59";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem59.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem59.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem59.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem59.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem59.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem59.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).Size = new System.Drawing.Size(527, 32);
            layoutControlItem59.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).Text = "MES目录";
            layoutControlItem59.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).TextSize = new System.Drawing.Size(200, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem59).TextToControlDistance = 5;
            layoutControlItem61.Control = (System.Windows.Forms.Control)labelControl5;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem61).Location = new System.Drawing.Point(0, 236);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem61).Name = "layoutControlItem61";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem61).Size = new System.Drawing.Size(208, 36);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem61).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem61).TextVisible = false;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem60.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem60.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem60.Control = (System.Windows.Forms.Control)hlMesDir;
            layoutControlItem60.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).CustomizationFormText = "layoutControlItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).Location = new System.Drawing.Point(208, 236);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).Name = "layoutControlItem60";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem60.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem60.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem60.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem60.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem60.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem60.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).Size = new System.Drawing.Size(319, 36);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).Text = "layoutControlItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem60).TextVisible = false;
            // tbpAxis
            ((System.Windows.Forms.Control)tbpAxis).Controls.Add((System.Windows.Forms.Control)layoutControl4);
            ((System.Windows.Forms.Control)tbpAxis).Name = "tbpAxis";
            tbpAxis.Size = new System.Drawing.Size(547, 506);
            ((System.Windows.Forms.Control)tbpAxis).Text = "剥料区域";
            // layoutControl4
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)rgNgDisposalType);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)btnAxis);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)tbWorkpieceShowWidthMm);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)seScreenWidthMm);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)seScreenResolutionX);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)seRulerOriginXAxis);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)seRulerOriginYAxis);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)spAvoidX);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)spAvoidY);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)spXYSpeed);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)spZSpeed);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)spStartZ);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)spEndZ);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)tbRulerCanvasYMm);
            ((System.Windows.Forms.Control)layoutControl4).Controls.Add((System.Windows.Forms.Control)spLaserY);
            ((System.Windows.Forms.Control)layoutControl4).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)layoutControl4).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)layoutControl4).Name = "layoutControl4";
            layoutControl4.Root = layoutControlGroup4;
            ((System.Windows.Forms.Control)layoutControl4).Size = new System.Drawing.Size(547, 506);
            ((System.Windows.Forms.Control)layoutControl4).TabIndex = 0;
            ((System.Windows.Forms.Control)layoutControl4).Text = "layoutControl4";
            // rgNgDisposalType
            ((DevExpress.XtraEditors.BaseEdit)rgNgDisposalType).EditValue = 0;
            ((System.Windows.Forms.Control)rgNgDisposalType).Location = new System.Drawing.Point(294, 364);
            ((System.Windows.Forms.Control)rgNgDisposalType).Name = "rgNgDisposalType";
            rgNgDisposalType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "人工"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "墨盒"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "剥料")});
            ((System.Windows.Forms.Control)rgNgDisposalType).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)rgNgDisposalType).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)rgNgDisposalType).TabIndex = 11;
            // btnAxis
            ((System.Windows.Forms.Control)btnAxis).Location = new System.Drawing.Point(433, 140);
            ((System.Windows.Forms.Control)btnAxis).MinimumSize = new System.Drawing.Size(0, 28);
            ((System.Windows.Forms.Control)btnAxis).Name = "btnAxis";
            ((System.Windows.Forms.Control)btnAxis).Size = new System.Drawing.Size(102, 28);
            ((DevExpress.XtraEditors.BaseControl)btnAxis).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)btnAxis).TabIndex = 10;
            ((System.Windows.Forms.Control)btnAxis).Text = "轴控制";
            ((System.Windows.Forms.Control)btnAxis).Click += new System.EventHandler(btnAxis_Click);
            // tbWorkpieceShowWidthMm
            ((DevExpress.XtraEditors.BaseEdit)tbWorkpieceShowWidthMm).EditValue = new decimal(new int[] {
            125,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)tbWorkpieceShowWidthMm).Location = new System.Drawing.Point(294, 12);
            ((System.Windows.Forms.Control)tbWorkpieceShowWidthMm).Name = "tbWorkpieceShowWidthMm";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)tbWorkpieceShowWidthMm.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)tbWorkpieceShowWidthMm.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            tbWorkpieceShowWidthMm.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)tbWorkpieceShowWidthMm).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)tbWorkpieceShowWidthMm).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)tbWorkpieceShowWidthMm).TabIndex = 7;
            ((DevExpress.XtraEditors.BaseEdit)tbWorkpieceShowWidthMm).EditValueChanged += new System.EventHandler(tbWorkpieceShowWidthMm_EditValueChanged);
            // seScreenWidthMm
            ((DevExpress.XtraEditors.BaseEdit)seScreenWidthMm).EditValue = new decimal(new int[] {
            475,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)seScreenWidthMm).Location = new System.Drawing.Point(294, 76);
            ((System.Windows.Forms.Control)seScreenWidthMm).Name = "seScreenWidthMm";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)seScreenWidthMm.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)seScreenWidthMm.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            seScreenWidthMm.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)seScreenWidthMm).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)seScreenWidthMm).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)seScreenWidthMm).TabIndex = 7;
            ((DevExpress.XtraEditors.BaseEdit)seScreenWidthMm).EditValueChanged += new System.EventHandler(tbWorkpieceShowWidthMm_EditValueChanged);
            // seScreenResolutionX
            ((DevExpress.XtraEditors.BaseEdit)seScreenResolutionX).EditValue = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)seScreenResolutionX).Location = new System.Drawing.Point(294, 108);
            ((System.Windows.Forms.Control)seScreenResolutionX).Name = "seScreenResolutionX";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)seScreenResolutionX.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)seScreenResolutionX.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            seScreenResolutionX.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            seScreenResolutionX.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)seScreenResolutionX.Properties).ReadOnly = true;
            ((System.Windows.Forms.Control)seScreenResolutionX).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)seScreenResolutionX).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)seScreenResolutionX).TabIndex = 7;
            // seRulerOriginXAxis
            ((DevExpress.XtraEditors.BaseEdit)seRulerOriginXAxis).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)seRulerOriginXAxis).Location = new System.Drawing.Point(167, 140);
            ((System.Windows.Forms.Control)seRulerOriginXAxis).Name = "seRulerOriginXAxis";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)seRulerOriginXAxis.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)seRulerOriginXAxis.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            seRulerOriginXAxis.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            seRulerOriginXAxis.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            seRulerOriginXAxis.Properties.MinValue = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)seRulerOriginXAxis).Size = new System.Drawing.Size(103, 28);
            ((DevExpress.XtraEditors.BaseControl)seRulerOriginXAxis).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)seRulerOriginXAxis).TabIndex = 7;
            // seRulerOriginYAxis
            ((DevExpress.XtraEditors.BaseEdit)seRulerOriginYAxis).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)seRulerOriginYAxis).Location = new System.Drawing.Point(333, 140);
            ((System.Windows.Forms.Control)seRulerOriginYAxis).Name = "seRulerOriginYAxis";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)seRulerOriginYAxis.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)seRulerOriginYAxis.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            seRulerOriginYAxis.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            seRulerOriginYAxis.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            seRulerOriginYAxis.Properties.MinValue = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)seRulerOriginYAxis).Size = new System.Drawing.Size(96, 28);
            ((DevExpress.XtraEditors.BaseControl)seRulerOriginYAxis).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)seRulerOriginYAxis).TabIndex = 7;
            // spAvoidX
            ((DevExpress.XtraEditors.BaseEdit)spAvoidX).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spAvoidX).Location = new System.Drawing.Point(294, 172);
            ((System.Windows.Forms.Control)spAvoidX).Name = "spAvoidX";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)spAvoidX.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spAvoidX.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spAvoidX.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            spAvoidX.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)spAvoidX).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)spAvoidX).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)spAvoidX).TabIndex = 7;
            // spAvoidY
            ((DevExpress.XtraEditors.BaseEdit)spAvoidY).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spAvoidY).Location = new System.Drawing.Point(294, 204);
            ((System.Windows.Forms.Control)spAvoidY).Name = "spAvoidY";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)spAvoidY.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spAvoidY.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spAvoidY.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            spAvoidY.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)spAvoidY).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)spAvoidY).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)spAvoidY).TabIndex = 7;
            // spXYSpeed
            ((DevExpress.XtraEditors.BaseEdit)spXYSpeed).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spXYSpeed).Location = new System.Drawing.Point(294, 300);
            ((System.Windows.Forms.Control)spXYSpeed).Name = "spXYSpeed";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)spXYSpeed.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spXYSpeed.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spXYSpeed.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spXYSpeed).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)spXYSpeed).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)spXYSpeed).TabIndex = 7;
            // spZSpeed
            ((DevExpress.XtraEditors.BaseEdit)spZSpeed).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spZSpeed).Location = new System.Drawing.Point(294, 332);
            ((System.Windows.Forms.Control)spZSpeed).Name = "spZSpeed";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)spZSpeed.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spZSpeed.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spZSpeed.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spZSpeed).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)spZSpeed).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)spZSpeed).TabIndex = 7;
            // spStartZ
            ((DevExpress.XtraEditors.BaseEdit)spStartZ).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spStartZ).Location = new System.Drawing.Point(294, 236);
            ((System.Windows.Forms.Control)spStartZ).Name = "spStartZ";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)spStartZ.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spStartZ.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spStartZ.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            spStartZ.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)spStartZ).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)spStartZ).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)spStartZ).TabIndex = 7;
            // spEndZ
            ((DevExpress.XtraEditors.BaseEdit)spEndZ).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spEndZ).Location = new System.Drawing.Point(294, 268);
            ((System.Windows.Forms.Control)spEndZ).Name = "spEndZ";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)spEndZ.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spEndZ.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spEndZ.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            spEndZ.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)spEndZ).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)spEndZ).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)spEndZ).TabIndex = 7;
            // tbRulerCanvasYMm
            ((DevExpress.XtraEditors.BaseEdit)tbRulerCanvasYMm).EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)tbRulerCanvasYMm).Location = new System.Drawing.Point(294, 44);
            ((System.Windows.Forms.Control)tbRulerCanvasYMm).Name = "tbRulerCanvasYMm";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)tbRulerCanvasYMm.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)tbRulerCanvasYMm.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            tbRulerCanvasYMm.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)tbRulerCanvasYMm).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)tbRulerCanvasYMm).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)tbRulerCanvasYMm).TabIndex = 7;
            // spLaserY
            ((DevExpress.XtraEditors.BaseEdit)spLaserY).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spLaserY).Location = new System.Drawing.Point(294, 396);
            ((System.Windows.Forms.Control)spLaserY).Name = "spLaserY";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)spLaserY.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)spLaserY.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spLaserY.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)spLaserY).Size = new System.Drawing.Size(241, 28);
            ((DevExpress.XtraEditors.BaseControl)spLaserY).StyleController = (DevExpress.XtraEditors.IStyleController)layoutControl4;
            ((System.Windows.Forms.Control)spLaserY).TabIndex = 7;
            // layoutControlGroup4
            ((DevExpress.XtraLayout.LayoutGroup)layoutControlGroup4).EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraLayout.LayoutGroup)layoutControlGroup4).GroupBordersVisible = false;
            ((DevExpress.XtraLayout.Utils.BaseItemCollection)layoutControlGroup4.Items).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem30,
            layoutControlItem31,
            layoutControlItem34,
            layoutControlItem32,
            layoutControlItem36,
            layoutControlItem38,
            layoutControlItem39,
            layoutControlItem40,
            layoutControlItem41,
            layoutControlItem42,
            layoutControlItem43,
            layoutControlItem44,
            layoutControlItem45,
            layoutControlItem46,
            layoutControlItem23,
            emptySpaceItem5});
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlGroup4).Name = "Root";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlGroup4).Size = new System.Drawing.Size(547, 506);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlGroup4).TextVisible = false;
            // layoutControlItem30
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem30.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem30.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem30.Control = (System.Windows.Forms.Control)tbWorkpieceShowWidthMm;
            layoutControlItem30.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).Name = "layoutControlItem30";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem30.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem30.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem30.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem30.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem30.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem30.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).Size = new System.Drawing.Size(527, 32);
            layoutControlItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).Text = "陶瓷片物理宽度（mm，物料行进方向）";
            layoutControlItem30.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).TextSize = new System.Drawing.Size(277, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem30).TextToControlDistance = 5;
            // layoutControlItem31
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem31.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem31.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem31.Control = (System.Windows.Forms.Control)seScreenWidthMm;
            layoutControlItem31.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).Location = new System.Drawing.Point(0, 64);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).Name = "layoutControlItem31";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem31.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem31.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem31.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem31.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem31.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem31.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).Size = new System.Drawing.Size(527, 32);
            layoutControlItem31.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).Text = "屏幕物理宽度（mm，物料行进方向）";
            layoutControlItem31.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).TextSize = new System.Drawing.Size(277, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem31).TextToControlDistance = 5;
            // layoutControlItem34
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem34.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem34.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem34.Control = (System.Windows.Forms.Control)seScreenResolutionX;
            layoutControlItem34.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).Location = new System.Drawing.Point(0, 96);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).Name = "layoutControlItem34";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem34.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem34.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem34.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem34.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem34.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem34.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).Size = new System.Drawing.Size(527, 32);
            layoutControlItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).Text = "屏幕水平方向分辨率";
            layoutControlItem34.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).TextSize = new System.Drawing.Size(277, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem34).TextToControlDistance = 5;
            // layoutControlItem32
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem32.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem32.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem32.Control = (System.Windows.Forms.Control)seRulerOriginXAxis;
            layoutControlItem32.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).Location = new System.Drawing.Point(0, 128);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).MinSize = new System.Drawing.Size(22, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).Name = "layoutControlItem32";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem32.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem32.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem32.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem32.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem32.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem32.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).Size = new System.Drawing.Size(262, 32);
            layoutControlItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).Text = "标尺原点对应X轴(mm)";
            layoutControlItem32.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).TextSize = new System.Drawing.Size(150, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem32).TextToControlDistance = 5;
            // layoutControlItem36
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem36.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem36.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem36.Control = (System.Windows.Forms.Control)seRulerOriginYAxis;
            layoutControlItem36.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).Location = new System.Drawing.Point(262, 128);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).MinSize = new System.Drawing.Size(11, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).Name = "layoutControlItem36";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem36.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem36.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem36.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem36.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem36.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem36.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).Size = new System.Drawing.Size(159, 32);
            layoutControlItem36.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).Text = "Y轴(mm)";
            layoutControlItem36.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).TextSize = new System.Drawing.Size(54, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem36).TextToControlDistance = 5;
            // layoutControlItem38
            layoutControlItem38.Control = (System.Windows.Forms.Control)btnAxis;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem38).Location = new System.Drawing.Point(421, 128);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem38).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem38).MinSize = new System.Drawing.Size(47, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem38).Name = "layoutControlItem38";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem38).Size = new System.Drawing.Size(106, 32);
            layoutControlItem38.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem38).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem38).TextVisible = false;
            // layoutControlItem39
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem39.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem39.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem39.Control = (System.Windows.Forms.Control)spAvoidX;
            layoutControlItem39.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).Location = new System.Drawing.Point(0, 160);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).Name = "layoutControlItem39";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem39.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem39.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem39.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem39.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem39.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem39.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).Size = new System.Drawing.Size(527, 32);
            layoutControlItem39.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).Text = "轴避让X(mm)";
            layoutControlItem39.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).TextSize = new System.Drawing.Size(277, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem39).TextToControlDistance = 5;
            // layoutControlItem40
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem40.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem40.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem40.Control = (System.Windows.Forms.Control)spAvoidY;
            layoutControlItem40.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).Location = new System.Drawing.Point(0, 192);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).Name = "layoutControlItem40";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem40.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem40.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem40.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem40.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem40.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem40.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).Size = new System.Drawing.Size(527, 32);
            layoutControlItem40.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).Text = "轴避让Y(mm)";
            layoutControlItem40.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).TextSize = new System.Drawing.Size(277, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem40).TextToControlDistance = 5;
            // layoutControlItem41
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem41.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem41.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem41.Control = (System.Windows.Forms.Control)spXYSpeed;
            layoutControlItem41.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).Location = new System.Drawing.Point(0, 288);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).Name = "layoutControlItem41";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem41.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem41.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem41.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem41.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem41.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem41.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).Size = new System.Drawing.Size(527, 32);
            layoutControlItem41.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).Text = "XY速度(mm/s)";
            layoutControlItem41.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).TextSize = new System.Drawing.Size(277, 16);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem41).TextToControlDistance = 5;
            // layoutControlItem42
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem42.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem42.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem42.Control = (System.Windows.Forms.Control)spZSpeed;
            layoutControlItem42.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).Location = new System.Drawing.Point(0, 320);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).Name = "layoutControlItem42";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem42.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem42.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem42.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem42.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem42.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem42.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).Size = new System.Drawing.Size(527, 32);
            layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).Text = "Z速度(mm/s)";
            layoutControlItem42.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).TextSize = new System.Drawing.Size(277, 16);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem42).TextToControlDistance = 5;
            // layoutControlItem43
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem43.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem43.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem43.Control = (System.Windows.Forms.Control)spStartZ;
            layoutControlItem43.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).Location = new System.Drawing.Point(0, 224);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).Name = "layoutControlItem43";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem43.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem43.OptionsPrint).AppearanceItem.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem43.OptionsPrint).AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem43.OptionsPrint).AppearanceItemControl.Options.UseFont = true;
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem43.OptionsPrint).AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem43.OptionsPrint).AppearanceItemText.Options.UseFont = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).Size = new System.Drawing.Size(527, 32);
            layoutControlItem43.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).Text = "剥料起始高度Z(mm)";
            layoutControlItem43.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).TextSize = new System.Drawing.Size(277, 15);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem43).TextToControlDistance = 5;
            // layoutControlItem44
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem44).AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem44).AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem44.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            layoutControlItem44.AppearanceItemCaptionDisabled.Options.UseFont = true;
            layoutControlItem44.Control = (System.Windows.Forms.Control)spEndZ;
            layoutControlItem44.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem44).CustomizationFormText = "相机视野高度（mm）";
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem44).Location = new System.Drawing.Point(0, 256);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem44).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem44).MinSize = new System.Drawing.Size(265, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)layoutControlItem44).Name = "layoutControlItem44";
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem44.OptionsPrint).AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            ((DevExpress.XtraLayout.OptionsPrintBase)layoutControlItem44.OptionsPrint).AppearanceItem.Options.UseFont = true;
        }

    }
}
