using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    public partial class FrmProject
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProject));
            layoutControlItem39.Control = this.cmbComControllerPort;
            layoutControlItem39.CustomizationFormText = "layoutControlItem39";
            layoutControlItem39.Location = new System.Drawing.Point(0, 0);
            layoutControlItem39.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem39.MinSize = new System.Drawing.Size(169, 32);
            layoutControlItem39.Name = "layoutControlItem39";
            layoutControlItem39.Size = new System.Drawing.Size(523, 32);
            layoutControlItem39.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem39.Text = "COM";
            layoutControlItem39.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem39.TextSize = new System.Drawing.Size(120, 21);
            layoutControlItem39.TextToControlDistance = 5;
            // 
            // layoutControlItem38
            // 
            layoutControlItem38.Control = this.cmbComControllerBaudRate;
            layoutControlItem38.CustomizationFormText = "波特率";
            layoutControlItem38.Location = new System.Drawing.Point(0, 32);
            layoutControlItem38.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem38.MinSize = new System.Drawing.Size(109, 32);
            layoutControlItem38.Name = "layoutControlItem38";
            layoutControlItem38.Size = new System.Drawing.Size(523, 32);
            layoutControlItem38.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem38.Text = "波特率";
            layoutControlItem38.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem38.TextSize = new System.Drawing.Size(120, 21);
            layoutControlItem38.TextToControlDistance = 5;
            // 
            // layoutControlItem41
            // 
            layoutControlItem41.Control = this.cmbComControllerParity;
            layoutControlItem41.CustomizationFormText = "加偶校验位";
            layoutControlItem41.Location = new System.Drawing.Point(0, 64);
            layoutControlItem41.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem41.MinSize = new System.Drawing.Size(109, 32);
            layoutControlItem41.Name = "layoutControlItem41";
            layoutControlItem41.Size = new System.Drawing.Size(523, 32);
            layoutControlItem41.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem41.Text = "加偶校验位";
            layoutControlItem41.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem41.TextSize = new System.Drawing.Size(120, 21);
            layoutControlItem41.TextToControlDistance = 5;
            // 
            // layoutControlItem42
            // 
            layoutControlItem42.Control = this.cmbComControllerDataBits;
            layoutControlItem42.CustomizationFormText = "数据位";
            layoutControlItem42.Location = new System.Drawing.Point(0, 96);
            layoutControlItem42.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem42.MinSize = new System.Drawing.Size(109, 32);
            layoutControlItem42.Name = "layoutControlItem42";
            layoutControlItem42.Size = new System.Drawing.Size(523, 32);
            layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem42.Text = "数据位";
            layoutControlItem42.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem42.TextSize = new System.Drawing.Size(120, 21);
            layoutControlItem42.TextToControlDistance = 5;
            // 
            // layoutControlItem43
            // 
            layoutControlItem43.Control = this.cmbComControllerStopBits;
            layoutControlItem43.CustomizationFormText = "停止位 ";
            layoutControlItem43.Location = new System.Drawing.Point(0, 128);
            layoutControlItem43.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem43.MinSize = new System.Drawing.Size(109, 32);
            layoutControlItem43.Name = "layoutControlItem43";
            layoutControlItem43.Size = new System.Drawing.Size(523, 32);
            layoutControlItem43.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem43.Text = "停止位 ";
            layoutControlItem43.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem43.TextSize = new System.Drawing.Size(120, 21);
            layoutControlItem43.TextToControlDistance = 5;
            // 
            // layoutControlItem44
            // 
            layoutControlItem44.Control = this.btnComTest;
            layoutControlItem44.CustomizationFormText = "layoutControlItem44";
            layoutControlItem44.Location = new System.Drawing.Point(0, 224);
            layoutControlItem44.Name = "layoutControlItem44";
            layoutControlItem44.Padding = new DevExpress.XtraLayout.Utils.Padding(150, 150, 11, 11);
            layoutControlItem44.Size = new System.Drawing.Size(523, 44);
            layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem44.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            emptySpaceItem7.Location = new System.Drawing.Point(0, 268);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new System.Drawing.Size(523, 356);
            emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem40
            // 
            layoutControlItem40.Control = this.txtComData;
            layoutControlItem40.CustomizationFormText = "测试数据";
            layoutControlItem40.Location = new System.Drawing.Point(0, 192);
            layoutControlItem40.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem40.MinSize = new System.Drawing.Size(169, 32);
            layoutControlItem40.Name = "layoutControlItem40";
            layoutControlItem40.Size = new System.Drawing.Size(523, 32);
            layoutControlItem40.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem40.Text = "测试数据";
            layoutControlItem40.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem40.TextSize = new System.Drawing.Size(120, 15);
            layoutControlItem40.TextToControlDistance = 5;
            // 
            // layoutControlItem45
            // 
            layoutControlItem45.Control = this.txtCOMEndChars;
            layoutControlItem45.CustomizationFormText = "结束符(16进制表示)";
            layoutControlItem45.Location = new System.Drawing.Point(0, 160);
            layoutControlItem45.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem45.MinSize = new System.Drawing.Size(179, 32);
            layoutControlItem45.Name = "layoutControlItem45";
            layoutControlItem45.Size = new System.Drawing.Size(523, 32);
            layoutControlItem45.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem45.Text = "结束符(16进制表示)";
            layoutControlItem45.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem45.TextSize = new System.Drawing.Size(120, 21);
            layoutControlItem45.TextToControlDistance = 5;
            #region  扫码枪配置
            tbpBarCodeScanner.Controls.Add(this.layoutControl3);
            tbpBarCodeScanner.Name = "tbpBarCodeScanner";
            tbpBarCodeScanner.PageVisible = false;
            tbpBarCodeScanner.Size = new System.Drawing.Size(543, 644);
            tbpBarCodeScanner.Text = "扫码配置";
            // 
            // layoutControl3
            // 
            this.layoutControl3.AllowCustomization = false;
            this.layoutControl3.Controls.Add(this.txtBarCodeTimeout);
            this.layoutControl3.Controls.Add(this.rgpBarCodeValidOrNot);
            this.layoutControl3.Controls.Add(this.txtBarCodeMaxLength);
            this.layoutControl3.Controls.Add(this.labelControl3);
            this.layoutControl3.Controls.Add(this.txtBarCodeMinLength);
            this.layoutControl3.Controls.Add(this.rgpContinueDetectionForInvalidBarCode);
            this.layoutControl3.Controls.Add(this.btnRefreshBarCodeScanners);
            this.layoutControl3.Controls.Add(this.btnScanBarCode);
            this.layoutControl3.Controls.Add(this.txtBarCode);
            this.layoutControl3.Controls.Add(this.rgpNeed2VerifyWorkpieceBarCode);
            this.layoutControl3.Controls.Add(this.cmbBarCodeScanners);
            this.layoutControl3.Controls.Add(this.rgpEnable2KeyInBarCode);
            this.layoutControl3.Controls.Add(this.rgpNeed2VerifyLotBarCode);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.Root = this.layoutControlGroup8;
            this.layoutControl3.Size = new System.Drawing.Size(543, 644);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // txtBarCodeTimeout
            // 
            this.txtBarCodeTimeout.EditValue = "3000";
            this.txtBarCodeTimeout.Location = new System.Drawing.Point(137, 153);
            this.txtBarCodeTimeout.Name = "txtBarCodeTimeout";
            this.txtBarCodeTimeout.Properties.AutoHeight = false;
            this.txtBarCodeTimeout.Properties.Mask.EditMask = "[1-9][0-9]{1,5}";
            this.txtBarCodeTimeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtBarCodeTimeout.Size = new System.Drawing.Size(394, 28);
            this.txtBarCodeTimeout.StyleController = this.layoutControl3;
            this.txtBarCodeTimeout.TabIndex = 18;
            // 
            // rgpBarCodeValidOrNot
            // 
            this.rgpBarCodeValidOrNot.Location = new System.Drawing.Point(129, 363);
            this.rgpBarCodeValidOrNot.Name = "rgpBarCodeValidOrNot";
            this.rgpBarCodeValidOrNot.Properties.Columns = 2;
            this.rgpBarCodeValidOrNot.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否")});
            this.rgpBarCodeValidOrNot.Properties.ReadOnly = true;
            this.rgpBarCodeValidOrNot.Size = new System.Drawing.Size(390, 66);
            this.rgpBarCodeValidOrNot.StyleController = this.layoutControl3;
            this.rgpBarCodeValidOrNot.TabIndex = 17;
            // 
            // txtBarCodeMaxLength
            // 
            this.txtBarCodeMaxLength.EditValue = "20";
            this.txtBarCodeMaxLength.Location = new System.Drawing.Point(389, 218);
            this.txtBarCodeMaxLength.Name = "txtBarCodeMaxLength";
            this.txtBarCodeMaxLength.Properties.AutoHeight = false;
            this.txtBarCodeMaxLength.Properties.Mask.EditMask = "[1-9][0-9]{0,1}";
            this.txtBarCodeMaxLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtBarCodeMaxLength.Properties.MaxLength = 2;
            this.txtBarCodeMaxLength.Size = new System.Drawing.Size(130, 28);
            this.txtBarCodeMaxLength.StyleController = this.layoutControl3;
            this.txtBarCodeMaxLength.TabIndex = 16;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(24, 218);
            this.labelControl3.MinimumSize = new System.Drawing.Size(110, 32);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(110, 32);
            this.labelControl3.StyleController = this.layoutControl3;
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "长度";
            // 
            // txtBarCodeMinLength
            // 
            this.txtBarCodeMinLength.EditValue = "1";
            this.txtBarCodeMinLength.Location = new System.Drawing.Point(202, 218);
            this.txtBarCodeMinLength.Name = "txtBarCodeMinLength";
            this.txtBarCodeMinLength.Properties.AutoHeight = false;
            this.txtBarCodeMinLength.Properties.Mask.EditMask = "[1-9][0-9]{0,1}";
            this.txtBarCodeMinLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtBarCodeMinLength.Properties.MaxLength = 2;
            this.txtBarCodeMinLength.Size = new System.Drawing.Size(124, 28);
            this.txtBarCodeMinLength.StyleController = this.layoutControl3;
            this.txtBarCodeMinLength.TabIndex = 14;
            // 
            // rgpContinueDetectionForInvalidBarCode
            // 
            this.rgpContinueDetectionForInvalidBarCode.EditValue = false;
            this.rgpContinueDetectionForInvalidBarCode.Location = new System.Drawing.Point(137, 118);
            this.rgpContinueDetectionForInvalidBarCode.Name = "rgpContinueDetectionForInvalidBarCode";
            this.rgpContinueDetectionForInvalidBarCode.Properties.Columns = 2;
            this.rgpContinueDetectionForInvalidBarCode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否")});
            this.rgpContinueDetectionForInvalidBarCode.Size = new System.Drawing.Size(394, 31);
            this.rgpContinueDetectionForInvalidBarCode.StyleController = this.layoutControl3;
            this.rgpContinueDetectionForInvalidBarCode.TabIndex = 11;
            // 
            // btnRefreshBarCodeScanners
            // 
            this.btnRefreshBarCodeScanners.Location = new System.Drawing.Point(418, 266);
            this.btnRefreshBarCodeScanners.Name = "btnRefreshBarCodeScanners";
        this.btnRefreshBarCodeScanners.Size = new System.Drawing.Size(113, 22);
            this.btnRefreshBarCodeScanners.StyleController = this.layoutControl3;
            this.btnRefreshBarCodeScanners.TabIndex = 10;
            this.btnRefreshBarCodeScanners.Text = "刷新";
            this.btnRefreshBarCodeScanners.Click += new System.EventHandler(this.btnRefreshBarCodeScanners_Click);
            // 
            // btnScanBarCode
            // 
            this.btnScanBarCode.AllowFocus = false;
            this.btnScanBarCode.Location = new System.Drawing.Point(160, 442);
            this.btnScanBarCode.Name = "btnScanBarCode";
            this.btnScanBarCode.Size = new System.Drawing.Size(223, 22);
            this.btnScanBarCode.StyleController = this.layoutControl3;
            this.btnScanBarCode.TabIndex = 8;
            this.btnScanBarCode.Tag = "false";
            this.btnScanBarCode.Text = "开始监听";
            this.btnScanBarCode.Click += new System.EventHandler(this.btnScanBarCode_Click);
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(129, 331);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Properties.AutoHeight = false;
            this.txtBarCode.Size = new System.Drawing.Size(390, 28);
            this.txtBarCode.StyleController = this.layoutControl3;
            this.txtBarCode.TabIndex = 7;
            // 
            // rgpNeed2VerifyWorkpieceBarCode
            // 
            this.rgpNeed2VerifyWorkpieceBarCode.EditValue = false;
            this.rgpNeed2VerifyWorkpieceBarCode.Location = new System.Drawing.Point(137, 82);
            this.rgpNeed2VerifyWorkpieceBarCode.Name = "rgpNeed2VerifyWorkpieceBarCode";
            this.rgpNeed2VerifyWorkpieceBarCode.Properties.Columns = 2;
            this.rgpNeed2VerifyWorkpieceBarCode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否")});
            this.rgpNeed2VerifyWorkpieceBarCode.Size = new System.Drawing.Size(394, 32);
            this.rgpNeed2VerifyWorkpieceBarCode.StyleController = this.layoutControl3;
            this.rgpNeed2VerifyWorkpieceBarCode.TabIndex = 6;
            // 
            // cmbBarCodeScanners
            // 
            this.cmbBarCodeScanners.Location = new System.Drawing.Point(137, 266);
            this.cmbBarCodeScanners.Name = "cmbBarCodeScanners";
            this.cmbBarCodeScanners.Properties.AutoHeight = false;
            this.cmbBarCodeScanners.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBarCodeScanners.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbBarCodeScanners.Size = new System.Drawing.Size(277, 28);
            this.cmbBarCodeScanners.StyleController = this.layoutControl3;
            this.cmbBarCodeScanners.TabIndex = 5;
            // 
            // rgpEnable2KeyInBarCode
            // 
            this.rgpEnable2KeyInBarCode.EditValue = false;
            this.rgpEnable2KeyInBarCode.Location = new System.Drawing.Point(137, 12);
            this.rgpEnable2KeyInBarCode.Name = "rgpEnable2KeyInBarCode";
            this.rgpEnable2KeyInBarCode.Properties.Columns = 2;
            this.rgpEnable2KeyInBarCode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否")});
            this.rgpEnable2KeyInBarCode.Size = new System.Drawing.Size(394, 31);
            this.rgpEnable2KeyInBarCode.StyleController = this.layoutControl3;
            this.rgpEnable2KeyInBarCode.TabIndex = 6;
            // 
            // rgpNeed2VerifyLotBarCode
            // 
            this.rgpNeed2VerifyLotBarCode.EditValue = false;
            this.rgpNeed2VerifyLotBarCode.Location = new System.Drawing.Point(137, 47);
            this.rgpNeed2VerifyLotBarCode.Name = "rgpNeed2VerifyLotBarCode";
            this.rgpNeed2VerifyLotBarCode.Properties.Columns = 2;
            this.rgpNeed2VerifyLotBarCode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否")});
            this.rgpNeed2VerifyLotBarCode.Size = new System.Drawing.Size(394, 31);
            this.rgpNeed2VerifyLotBarCode.StyleController = this.layoutControl3;
            this.rgpNeed2VerifyLotBarCode.TabIndex = 6;
            // 
            // layoutControlGroup8
            // 
            this.layoutControlGroup8.CustomizationFormText = "layoutControlGroup8";
            this.layoutControlGroup8.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup8.GroupBordersVisible = false;
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem51,
            this.layoutControlItem52,
            this.emptySpaceItem5,
            this.layoutControlGroup9,
            this.layoutControlItem55,
            this.layoutControlItem56,
            this.layoutControlGroup10,
            this.layoutControlItem54,
            this.layoutControlItem63,
            this.layoutControlItem64});
            this.layoutControlGroup8.Name = "Root";
            this.layoutControlGroup8.Size = new System.Drawing.Size(543, 644);
            this.layoutControlGroup8.TextVisible = false;
            // 
            // layoutControlItem51
            // 
            this.layoutControlItem51.Control = this.cmbBarCodeScanners;
            this.layoutControlItem51.CustomizationFormText = "扫描枪";
            this.layoutControlItem51.Location = new System.Drawing.Point(0, 254);
            this.layoutControlItem51.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem51.MinSize = new System.Drawing.Size(170, 32);
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Size = new System.Drawing.Size(406, 32);
            this.layoutControlItem51.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem51.Text = "扫描枪";
            this.layoutControlItem51.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem51.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem51.TextToControlDistance = 5;
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.Control = this.rgpNeed2VerifyWorkpieceBarCode;
            this.layoutControlItem52.CustomizationFormText = "工件启用扫码";
            this.layoutControlItem52.Location = new System.Drawing.Point(0, 70);
            this.layoutControlItem52.MinSize = new System.Drawing.Size(120, 32);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(523, 36);
            this.layoutControlItem52.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem52.Text = "工件启用扫码";
            this.layoutControlItem52.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem52.TextSize = new System.Drawing.Size(120, 15);
            this.layoutControlItem52.TextToControlDistance = 5;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 477);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(523, 147);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup9
            // 
            this.layoutControlGroup9.CustomizationFormText = "测试";
            this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem48,
            this.layoutControlItem53,
            this.layoutControlItem58});
            this.layoutControlGroup9.Location = new System.Drawing.Point(0, 286);
            this.layoutControlGroup9.Name = "layoutControlGroup9";
            this.layoutControlGroup9.Size = new System.Drawing.Size(523, 191);
            this.layoutControlGroup9.Text = "测试";
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.Control = this.txtBarCode;
            this.layoutControlItem48.CustomizationFormText = "扫描结果";
            this.layoutControlItem48.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem48.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem48.MinSize = new System.Drawing.Size(105, 32);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(499, 32);
            this.layoutControlItem48.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem48.Text = "扫描结果";
            this.layoutControlItem48.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem48.TextSize = new System.Drawing.Size(100, 21);
            this.layoutControlItem48.TextToControlDistance = 5;
            // 
            // layoutControlItem53
            // 
            this.layoutControlItem53.Control = this.btnScanBarCode;
            this.layoutControlItem53.CustomizationFormText = "layoutControlItem53";
            this.layoutControlItem53.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItem53.Name = "layoutControlItem53";
            this.layoutControlItem53.Padding = new DevExpress.XtraLayout.Utils.Padding(138, 138, 11, 11);
            this.layoutControlItem53.Size = new System.Drawing.Size(499, 44);
            this.layoutControlItem53.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem53.TextVisible = false;
            // 
            // layoutControlItem58
            // 
            this.layoutControlItem58.Control = this.rgpBarCodeValidOrNot;
            this.layoutControlItem58.CustomizationFormText = "条码有效";
            this.layoutControlItem58.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem58.MinSize = new System.Drawing.Size(120, 32);
            this.layoutControlItem58.Name = "layoutControlItem58";
            this.layoutControlItem58.Size = new System.Drawing.Size(499, 70);
            this.layoutControlItem58.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem58.Text = "条码有效";
            this.layoutControlItem58.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem58.TextSize = new System.Drawing.Size(100, 21);
            this.layoutControlItem58.TextToControlDistance = 5;
            // 
            // layoutControlItem55
            // 
            this.layoutControlItem55.Control = this.btnRefreshBarCodeScanners;
            this.layoutControlItem55.CustomizationFormText = "layoutControlItem55";
            this.layoutControlItem55.Location = new System.Drawing.Point(406, 254);
            this.layoutControlItem55.Name = "layoutControlItem55";
            this.layoutControlItem55.Size = new System.Drawing.Size(117, 32);
            this.layoutControlItem55.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem55.TextVisible = false;
            // 
            // layoutControlItem56
            // 
            this.layoutControlItem56.Control = this.rgpContinueDetectionForInvalidBarCode;
            this.layoutControlItem56.CustomizationFormText = "条码无效继续检测";
            this.layoutControlItem56.Location = new System.Drawing.Point(0, 106);
            this.layoutControlItem56.MinSize = new System.Drawing.Size(169, 32);
            this.layoutControlItem56.Name = "layoutControlItem56";
            this.layoutControlItem56.Size = new System.Drawing.Size(523, 35);
            this.layoutControlItem56.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem56.Text = "条码无效继续检测";
            this.layoutControlItem56.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem56.TextSize = new System.Drawing.Size(120, 15);
            this.layoutControlItem56.TextToControlDistance = 5;
            // 
            // layoutControlGroup10
            // 
            this.layoutControlGroup10.CustomizationFormText = "条码规则";
            this.layoutControlGroup10.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem60,
            this.layoutControlItem59,
            this.layoutControlItem57});
            this.layoutControlGroup10.Location = new System.Drawing.Point(0, 173);
            this.layoutControlGroup10.Name = "layoutControlGroup10";
            this.layoutControlGroup10.Size = new System.Drawing.Size(523, 81);
            this.layoutControlGroup10.Text = "条码规则";
            // 
            // layoutControlItem60
            // 
            this.layoutControlItem60.Control = this.labelControl3;
            this.layoutControlItem60.CustomizationFormText = "layoutControlItem60";
            this.layoutControlItem60.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem60.Name = "layoutControlItem60";
            this.layoutControlItem60.Size = new System.Drawing.Size(114, 36);
            this.layoutControlItem60.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem60.TextVisible = false;
            // 
            // layoutControlItem59
            // 
            this.layoutControlItem59.Control = this.txtBarCodeMinLength;
            this.layoutControlItem59.CustomizationFormText = "最小长度";
            this.layoutControlItem59.Location = new System.Drawing.Point(114, 0);
            this.layoutControlItem59.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem59.MinSize = new System.Drawing.Size(100, 32);
            this.layoutControlItem59.Name = "layoutControlItem59";
            this.layoutControlItem59.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
            this.layoutControlItem59.Size = new System.Drawing.Size(192, 36);
            this.layoutControlItem59.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem59.Text = "最小长度";
            this.layoutControlItem59.TextSize = new System.Drawing.Size(48, 15);
            // 
            // layoutControlItem57
            // 
            this.layoutControlItem57.Control = this.txtBarCodeMaxLength;
            this.layoutControlItem57.CustomizationFormText = "最大长度";
            this.layoutControlItem57.Location = new System.Drawing.Point(306, 0);
            this.layoutControlItem57.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem57.MinSize = new System.Drawing.Size(100, 32);
            this.layoutControlItem57.Name = "layoutControlItem57";
            this.layoutControlItem57.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
            this.layoutControlItem57.Size = new System.Drawing.Size(193, 36);
            this.layoutControlItem57.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem57.Text = "最大长度";
            this.layoutControlItem57.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem57.TextSize = new System.Drawing.Size(50, 21);
            this.layoutControlItem57.TextToControlDistance = 5;
            // 
            // layoutControlItem54
            // 
            this.layoutControlItem54.Control = this.txtBarCodeTimeout;
            this.layoutControlItem54.CustomizationFormText = "接收条码超时(ms)";
            this.layoutControlItem54.Location = new System.Drawing.Point(0, 141);
            this.layoutControlItem54.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem54.MinSize = new System.Drawing.Size(169, 32);
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem54.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem54.Text = "接收条码超时(ms)";
            this.layoutControlItem54.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem54.TextSize = new System.Drawing.Size(120, 15);
            this.layoutControlItem54.TextToControlDistance = 5;
            // 
            // layoutControlItem63
            // 
            this.layoutControlItem63.Control = this.rgpEnable2KeyInBarCode;
            this.layoutControlItem63.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem63.CustomizationFormText = "扫码可以手动输入";
            this.layoutControlItem63.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem63.MinSize = new System.Drawing.Size(105, 32);
            this.layoutControlItem63.Name = "layoutControlItem63";
            this.layoutControlItem63.Size = new System.Drawing.Size(523, 35);
            this.layoutControlItem63.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem63.Text = "扫码可以手动输入";
            this.layoutControlItem63.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem63.TextSize = new System.Drawing.Size(120, 12);
            this.layoutControlItem63.TextToControlDistance = 5;
            // 
            // layoutControlItem64
            // 
            this.layoutControlItem64.Control = this.rgpNeed2VerifyLotBarCode;
            this.layoutControlItem64.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem64.CustomizationFormText = "物料Lot启用扫码";
            this.layoutControlItem64.Location = new System.Drawing.Point(0, 35);
            this.layoutControlItem64.MinSize = new System.Drawing.Size(105, 32);
            this.layoutControlItem64.Name = "layoutControlItem64";
            this.layoutControlItem64.Size = new System.Drawing.Size(523, 35);
            this.layoutControlItem64.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem64.Text = "物料Lot启用扫码";
            this.layoutControlItem64.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem64.TextSize = new System.Drawing.Size(120, 12);
            this.layoutControlItem64.TextToControlDistance = 5;
            #endregion
            #region 变量配置
            //xtraTabPageVariables
            //
            xtraTabPageVariables.Controls.Add(this.layoutControlVariables);
            xtraTabPageVariables.Name = "xtraTabPageVariables";
            xtraTabPageVariables.PageVisible = false;
            xtraTabPageVariables.Size = new System.Drawing.Size(543, 644);
            xtraTabPageVariables.Text = "全局参数";
            //
            // layoutControlVariables
            //
            this.layoutControlVariables.AllowCustomization = false;
            this.layoutControlVariables.Controls.Add(this.xtraScrollableControlVariables);
            this.layoutControlVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlVariables.Location = new System.Drawing.Point(0, 0);
            this.layoutControlVariables.Name = "layoutControlVariables";
            this.layoutControlVariables.Root = this.layoutControlGroupVariable;
            this.layoutControlVariables.Size = new System.Drawing.Size(543, 644);
            this.layoutControlVariables.TabIndex = 2;
            this.layoutControlVariables.Text = "layoutControl3";

            //
            // xtraScrollableControlVariables
            //
            this.xtraScrollableControlVariables.Controls.Add(this.gridGlobalVariable);
            this.xtraScrollableControlVariables.Controls.Add(this.pnlTopVariableBar);
            this.xtraScrollableControlVariables.Location = new System.Drawing.Point(24, 45);
            this.xtraScrollableControlVariables.Name = "xtraScrollableControlVariables";
            this.xtraScrollableControlVariables.Size = new System.Drawing.Size(495, 575);
            this.xtraScrollableControlVariables.TabIndex = 57;
            // 
            // gridGlobalVariable
            // 
            this.gridGlobalVariable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGlobalVariable.Location = new System.Drawing.Point(0, 33);
            this.gridGlobalVariable.MainView = this.gridGlobalVariableView;
            this.gridGlobalVariable.Name = "gridGlobalVariable";
            this.gridGlobalVariable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                   this.repositoryItemTxtEditor, this.repositoryItemCodeEditor
            });
            this.gridGlobalVariable.Size = new System.Drawing.Size(495, 542);
            this.gridGlobalVariable.TabIndex = 24;
            this.gridGlobalVariable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                    this.gridGlobalVariableView});
            // 
            // gridGlobalVariableView
            // 
            this.gridGlobalVariableView.ColumnPanelRowHeight = 30;
            this.gridGlobalVariableView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                    this.ocrName, this.ocrCode, this.ocrValue
            });
            this.gridGlobalVariableView.DetailHeight = 375;
            this.gridGlobalVariableView.GridControl = this.gridGlobalVariable;
            this.gridGlobalVariableView.Name = "gridGlobalVariableView";
            this.gridGlobalVariableView.OptionsCustomization.AllowFilter = false;
            this.gridGlobalVariableView.OptionsCustomization.AllowSort = false;
            this.gridGlobalVariableView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridGlobalVariableView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridGlobalVariableView.OptionsView.ShowGroupPanel = false;
            this.gridGlobalVariableView.OptionsView.ShowIndicator = false;
            this.gridGlobalVariableView.RowHeight = 28;
            // 
            // ocrName
            // 
            this.ocrName.Caption = "变量名称";
            this.ocrName.ColumnEdit = this.repositoryItemTxtEditor;
            this.ocrName.FieldName = "Name";
            this.ocrName.Name = "ocrName";
            this.ocrName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;

            this.ocrName.Visible = true;
            this.ocrName.VisibleIndex = 0;
            this.ocrName.Width = 135;
            // 
            // repositoryItemTxtEditor
            // 
            this.repositoryItemTxtEditor.AutoHeight = false;
            this.repositoryItemTxtEditor.Name = "repositoryItemTxtEditor";
            // 
            // ocrCode
            // 
            this.ocrCode.Caption = "变量编码";
            this.ocrCode.ColumnEdit = this.repositoryItemCodeEditor;
            this.ocrCode.FieldName = "Code";
  
            this.ocrCode.Name = "ocrCode";
            this.ocrCode.Visible = true;
            this.ocrCode.VisibleIndex = 1;
            this.ocrCode.Width = 147;
            // 
            // repositoryItemCodeEditor
            // 
            this.repositoryItemCodeEditor.AutoHeight = false;
            this.repositoryItemCodeEditor.Name = "repositoryItemCodeEditor";
            // 
            // ocrValue
            // 
            this.ocrValue.Caption = "变量值";
            this.ocrValue.ColumnEdit = this.repositoryItemTxtEditor;
            this.ocrValue.FieldName = "Value";

            this.ocrValue.Name = "ocrValue";
            this.ocrValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    
            this.ocrValue.Visible = true;
            this.ocrValue.VisibleIndex = 2;
            this.ocrValue.Width = 146;
            // 
            // pnlTopVariableBar
            // 
            this.pnlTopVariableBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlTopVariableBar.Controls.Add(this.btnAddVariable);
            this.pnlTopVariableBar.Controls.Add(this.tipMessage);
            this.pnlTopVariableBar.Controls.Add(this.btnDeleteVariable);
            this.pnlTopVariableBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopVariableBar.Location = new System.Drawing.Point(0, 0);
            this.pnlTopVariableBar.Name = "pnlTopVariableBar";
            this.pnlTopVariableBar.Size = new System.Drawing.Size(495, 33);
            this.pnlTopVariableBar.TabIndex = 23;

            // btnAddVariable
            // 
            this.btnAddVariable.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddVariable.ImageOptions.ImageIndex = 3;
            this.btnAddVariable.ImageOptions.ImageList = this.smallIcoList;
            this.btnAddVariable.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddVariable.Location = new System.Drawing.Point(425, 2);
            this.btnAddVariable.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAddVariable.Name = "btnAddVariable";
            this.btnAddVariable.Size = new System.Drawing.Size(34, 29);
            this.btnAddVariable.TabIndex = 5;
            this.btnAddVariable.ToolTip = "添加变量";
            this.btnAddVariable.Click += new System.EventHandler(this.btnAddVariable_Click);



            this.smallIcoList.ImageSize = new System.Drawing.Size(18, 18);
            this.smallIcoList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallIcoList.ImageStream")));
            this.smallIcoList.Images.SetKeyName(0, "collapse.png");
            this.smallIcoList.Images.SetKeyName(1, "expand.png");
            this.smallIcoList.Images.SetKeyName(2, "删除_28_28.png");
            this.smallIcoList.Images.SetKeyName(3, "add.png");
            this.smallIcoList.Images.SetKeyName(4, "circle.png");
            this.smallIcoList.Images.SetKeyName(5, "red_circle.png");

            // tipMessage
            // 
            this.tipMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
            this.tipMessage.AutoEllipsis = true;
            this.tipMessage.ForeColor = System.Drawing.Color.Brown;
            this.tipMessage.Location = new System.Drawing.Point(2, 2);
            this.tipMessage.Name = "tipMessage";
            this.tipMessage.Size = new System.Drawing.Size(420, 29);
            this.tipMessage.TabIndex = 4;
            this.tipMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


            this.btnDeleteVariable.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDeleteVariable.ImageOptions.ImageIndex = 2;
            this.btnDeleteVariable.ImageOptions.ImageList = this.smallIcoList;
            this.btnDeleteVariable.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDeleteVariable.Location = new System.Drawing.Point(459, 2);
            this.btnDeleteVariable.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnDeleteVariable.Name = "btnDeleteVariable";
            this.btnDeleteVariable.Size = new System.Drawing.Size(34, 29);
            this.btnDeleteVariable.TabIndex = 2;
            this.btnDeleteVariable.ToolTip = "删除变量";
            this.btnDeleteVariable.Click += new System.EventHandler(this.btnDeleteVariable_Click);
            // 
            // layoutControlGroupVariable
            // 
            this.layoutControlGroupVariable.CustomizationFormText = "layoutControlGroup7";
            this.layoutControlGroupVariable.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupVariable.GroupBordersVisible = false;
            this.layoutControlGroupVariable.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupVariableT});
            this.layoutControlGroupVariable.Name = "layoutControlGroupVariable";
            this.layoutControlGroupVariable.Size = new System.Drawing.Size(543, 644);
            this.layoutControlGroupVariable.TextVisible = false;
            // 
            // layoutControlGroupVariableT
            // 
            this.layoutControlGroupVariableT.CustomizationFormText = "检测变量";
            this.layoutControlGroupVariableT.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemValues});
            this.layoutControlGroupVariableT.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupVariableT.Name = "layoutControlGroupVariableT";
            this.layoutControlGroupVariableT.Size = new System.Drawing.Size(523, 624);
            this.layoutControlGroupVariableT.Text = "检测变量配置";

            // 
            // layoutControlItemValues
            // 
            this.layoutControlItemValues.Control = this.xtraScrollableControlVariables;
            this.layoutControlItemValues.CustomizationFormText = "检测变量列表";
            this.layoutControlItemValues.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemValues.Name = "layoutControlItemValues";
            this.layoutControlItemValues.Size = new System.Drawing.Size(499, 579);
            this.layoutControlItemValues.Text = "检测变量列表";
            this.layoutControlItemValues.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemValues.TextVisible = false;
            // 

            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.CustomizationFormText = "LabelsimpleLabelItem1";
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 102);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Size = new System.Drawing.Size(159, 24);
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(50, 20);

            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 54);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(159, 48);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleLabelItem2
            // 
            this.simpleLabelItem2.AllowHotTrack = false;
            this.simpleLabelItem2.CustomizationFormText = "LabelsimpleLabelItem2";
            this.simpleLabelItem2.Location = new System.Drawing.Point(0, 80);
            this.simpleLabelItem2.Name = "simpleLabelItem2";
            this.simpleLabelItem2.Size = new System.Drawing.Size(216, 24);
            this.simpleLabelItem2.TextSize = new System.Drawing.Size(50, 20);
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.CustomizationFormText = "simpleSeparator1";
            this.simpleSeparator1.Location = new System.Drawing.Point(-71, 54);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(196, 24);
            #endregion
            #region NG保存回放设置
            // 
            // rdoSaveNgAlgorithmRoi
            // 
            this.rdoSaveNgAlgorithmRoi.EditValue = false;
            this.rdoSaveNgAlgorithmRoi.Location = new System.Drawing.Point(197, 242);
            this.rdoSaveNgAlgorithmRoi.Name = "rdoSaveNgAlgorithmRoi";
            this.rdoSaveNgAlgorithmRoi.Properties.Columns = 2;
            this.rdoSaveNgAlgorithmRoi.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是")});
            this.rdoSaveNgAlgorithmRoi.Size = new System.Drawing.Size(317, 28);
            this.rdoSaveNgAlgorithmRoi.StyleController = this.layoutControlDefault;
            this.rdoSaveNgAlgorithmRoi.TabIndex = 12;
            // 
            // layoutControlItem68
            // 
            this.layoutControlItem68.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem68.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem68.Control = this.rdoSaveNgAlgorithmRoi;
            this.layoutControlItem68.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem68.Location = new System.Drawing.Point(0, 320);
            this.layoutControlItem68.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem68.MinSize = new System.Drawing.Size(179, 32);
            #endregion

        }
    }
}
