/*
 * Builds the hidden lighting, FTP, PLC and serial-port settings pages, placing each editor in a
 * layout item and wiring the test buttons to click handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 项目组态界面控件
    /// </summary>
    public partial class FrmProject : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region CCD设置界面初始化
        private void InitializeComponentPart3()
        {
            this.layoutControlItem66.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem66.Name = "layoutControlItem66";
            this.layoutControlItem66.Size = new System.Drawing.Size(401, 32);
            this.layoutControlItem66.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem66.Text = "保存OK图像";
            this.layoutControlItem66.TextSize = new System.Drawing.Size(180, 21);
            this.layoutControlItem33.Control = this.cmbSaveOkImageFormat;
            this.layoutControlItem33.Location = new System.Drawing.Point(401, 192);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(105, 32);
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextVisible = false;
            this.layoutControlItem67.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem67.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem67.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem67.AppearanceItemCaptionDisabled.Options.UseFont = true;
            this.layoutControlItem67.Control = this.cmbSaveNgImageFormat;
            this.layoutControlItem67.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem67.CustomizationFormText = "layoutControlItem33";
            this.layoutControlItem67.Location = new System.Drawing.Point(401, 224);
            this.layoutControlItem67.Name = "layoutControlItem67";
            this.layoutControlItem67.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem67.OptionsPrint.AppearanceItem.Options.UseFont = true;
            this.layoutControlItem67.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem67.OptionsPrint.AppearanceItemControl.Options.UseFont = true;
            this.layoutControlItem67.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem67.OptionsPrint.AppearanceItemText.Options.UseFont = true;
            this.layoutControlItem67.Size = new System.Drawing.Size(105, 32);
            this.layoutControlItem67.Text = "layoutControlItem33";
            this.layoutControlItem67.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem67.TextVisible = false;
            #endregion
            #region 光源
            this.xtraTabPageSetting2.Controls.Add(this.layoutControlLighting);
            this.xtraTabPageSetting2.Name = "xtraTabPageSetting2";
            this.xtraTabPageSetting2.PageVisible = false;
            this.xtraTabPageSetting2.Size = new System.Drawing.Size(543, 644);
            this.xtraTabPageSetting2.Text = "光源配置";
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
            this.layoutControlLighting.Size = new System.Drawing.Size(543, 644);
            this.layoutControlLighting.TabIndex = 0;
            this.layoutControlLighting.Text = "layoutControl1";
            this.cmbIOBrand.Location = new System.Drawing.Point(137, 44);
            this.cmbIOBrand.Name = "cmbIOBrand";
            this.cmbIOBrand.Properties.AutoHeight = false;
            this.cmbIOBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbIOBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbIOBrand.Size = new System.Drawing.Size(394, 34);
            this.cmbIOBrand.StyleController = this.layoutControlLighting;
            this.cmbIOBrand.TabIndex = 5;
            this.bntLightClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bntLightClose.Location = new System.Drawing.Point(311, 252);
            this.bntLightClose.Name = "bntLightClose";
            this.bntLightClose.Size = new System.Drawing.Size(170, 22);
            this.bntLightClose.StyleController = this.layoutControlLighting;
            this.bntLightClose.TabIndex = 24;
            this.bntLightClose.Text = "关闭";
            this.bntLightClose.Click += new System.EventHandler(this.bntLightClose_Click);
            this.btnLightOpen.Location = new System.Drawing.Point(62, 252);
            this.btnLightOpen.Name = "btnLightOpen";
            this.btnLightOpen.Size = new System.Drawing.Size(169, 22);
            this.btnLightOpen.StyleController = this.layoutControlLighting;
            this.btnLightOpen.TabIndex = 23;
            this.btnLightOpen.Text = "打开";
            this.btnLightOpen.Click += new System.EventHandler(this.btnLightOpen_Click);
            this.spnLightValue.EditValue = new decimal(new int[]
            {
    128,
    0,
    0,
    0
});
            this.spnLightValue.Location = new System.Drawing.Point(129, 211);
            this.spnLightValue.Name = "spnLightValue";
            this.spnLightValue.Properties.AutoHeight = false;
            this.spnLightValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.spnLightValue.Properties.IsFloatValue = false;
            this.spnLightValue.Properties.Mask.EditMask = "N00";
            this.spnLightValue.Properties.MaxValue = new decimal(new int[]
            {
    255,
    0,
    0,
    0
});
            this.spnLightValue.Properties.MinValue = new decimal(new int[]
            {
    1,
    0,
    0,
    0
});
            this.spnLightValue.Size = new System.Drawing.Size(390, 28);
            this.spnLightValue.StyleController = this.layoutControlLighting;
            this.spnLightValue.TabIndex = 27;
            this.spnLightChannel.EditValue = new decimal(new int[]
{
    1,
    0,
    0,
    0
});
            this.spnLightChannel.Location = new System.Drawing.Point(129, 179);
            this.spnLightChannel.Name = "spnLightChannel";
            this.spnLightChannel.Properties.AutoHeight = false;
            this.spnLightChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.spnLightChannel.Properties.IsFloatValue = false;
            this.spnLightChannel.Properties.Mask.EditMask = "N00";
            this.spnLightChannel.Properties.MaxLength = 15;
            this.spnLightChannel.Properties.MaxValue = new decimal(new int[]
            {
    64,
    0,
    0,
    0
});
            this.spnLightChannel.Properties.MinValue = new decimal(new int[]
            {
    1,
    0,
    0,
    0
});
            this.spnLightChannel.Size = new System.Drawing.Size(390, 28);
            this.spnLightChannel.StyleController = this.layoutControlLighting;
            this.spnLightChannel.TabIndex = 25;
            this.cmbLightControllerPort.EditValue = "COM1";
            this.cmbLightControllerPort.Location = new System.Drawing.Point(137, 114);
            this.cmbLightControllerPort.Name = "cmbLightControllerPort";
            this.cmbLightControllerPort.Properties.AutoHeight = false;
            this.cmbLightControllerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbLightControllerPort.Properties.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
            this.cmbLightControllerPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLightControllerPort.Size = new System.Drawing.Size(394, 28);
            this.cmbLightControllerPort.StyleController = this.layoutControlLighting;
            this.cmbLightControllerPort.TabIndex = 24;
            this.spnLightControllerChannels.EditValue = new decimal(new int[]
{
    4,
    0,
    0,
    0
});
            this.spnLightControllerChannels.Location = new System.Drawing.Point(137, 82);
            this.spnLightControllerChannels.Name = "spnLightControllerChannels";
            this.spnLightControllerChannels.Properties.AutoHeight = false;
            this.spnLightControllerChannels.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.spnLightControllerChannels.Properties.IsFloatValue = false;
            this.spnLightControllerChannels.Properties.Mask.EditMask = "N00";
            this.spnLightControllerChannels.Properties.MaxValue = new decimal(new int[]
            {
    128,
    0,
    0,
    0
});
            this.spnLightControllerChannels.Properties.MinValue = new decimal(new int[]
            {
    1,
    0,
    0,
    0
});
            this.spnLightControllerChannels.Size = new System.Drawing.Size(394, 28);
            this.spnLightControllerChannels.StyleController = this.layoutControlLighting;
            this.spnLightControllerChannels.TabIndex = 7;
            this.cmbLightControllerBrand.Location = new System.Drawing.Point(137, 12);
            this.cmbLightControllerBrand.Name = "cmbLightControllerBrand";
            this.cmbLightControllerBrand.Properties.AutoHeight = false;
            this.cmbLightControllerBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbLightControllerBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLightControllerBrand.Size = new System.Drawing.Size(394, 28);
            this.cmbLightControllerBrand.StyleController = this.layoutControlLighting;
            this.cmbLightControllerBrand.TabIndex = 6;
            this.cmbLightControllerBrand.EditValueChanged += new System.EventHandler(this.CmbLightControllerBrand_EditValueChanged);
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem4,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItemLightControllerPort,
            this.layoutControlGroup5,
            this.layoutControlItemIoBrand});
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(543, 644);
            this.layoutControlGroup4.TextVisible = false;
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 287);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(523, 337);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.Control = this.cmbLightControllerBrand;
            this.layoutControlItem21.CustomizationFormText = "品牌";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem21.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem21.MinSize = new System.Drawing.Size(109, 32);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem21.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem21.Text = "品牌型号";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem22.Control = this.spnLightControllerChannels;
            this.layoutControlItem22.CustomizationFormText = "通道数";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 70);
            this.layoutControlItem22.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem22.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem22.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem22.Text = "通道数";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItemLightControllerPort.Control = this.cmbLightControllerPort;
            this.layoutControlItemLightControllerPort.CustomizationFormText = "端口";
            this.layoutControlItemLightControllerPort.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItemLightControllerPort.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItemLightControllerPort.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItemLightControllerPort.Name = "layoutControlItemLightControllerPort";
            this.layoutControlItemLightControllerPort.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItemLightControllerPort.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemLightControllerPort.Text = "端口";
            this.layoutControlItemLightControllerPort.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlGroup5.CustomizationFormText = "测试";
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem23,
            this.layoutControlItem26,
            this.layoutControlItem24,
            this.layoutControlItem27});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 134);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
            this.layoutControlGroup5.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup5.Size = new System.Drawing.Size(523, 153);
            this.layoutControlGroup5.Text = "测试";
            this.layoutControlItem23.Control = this.spnLightChannel;
            this.layoutControlItem23.CustomizationFormText = "端口";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem23.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem23.MinSize = new System.Drawing.Size(159, 32);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(499, 32);
            this.layoutControlItem23.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem23.Text = "通道";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(100, 21);
            this.layoutControlItem26.Control = this.spnLightValue;
            this.layoutControlItem26.CustomizationFormText = "亮度";
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem26.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem26.MinSize = new System.Drawing.Size(159, 32);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(499, 32);
            this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem26.Text = "亮度";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(100, 21);
            this.layoutControlItem24.Control = this.btnLightOpen;
            this.layoutControlItem24.CustomizationFormText = "layoutControlItem24";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 64);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 40, 11, 11);
            this.layoutControlItem24.Size = new System.Drawing.Size(249, 44);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            this.layoutControlItem27.Control = this.bntLightClose;
            this.layoutControlItem27.CustomizationFormText = "layoutControlItem27";
            this.layoutControlItem27.Location = new System.Drawing.Point(249, 64);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 40, 11, 11);
            this.layoutControlItem27.Size = new System.Drawing.Size(250, 44);
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            this.layoutControlItemIoBrand.Control = this.cmbIOBrand;
            this.layoutControlItemIoBrand.CustomizationFormText = "IO卡型号";
            this.layoutControlItemIoBrand.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItemIoBrand.MinSize = new System.Drawing.Size(159, 32);
            this.layoutControlItemIoBrand.Name = "layoutControlItemIoBrand";
            this.layoutControlItemIoBrand.Size = new System.Drawing.Size(523, 38);
            this.layoutControlItemIoBrand.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemIoBrand.Text = "IO卡型号";
            this.layoutControlItemIoBrand.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItemIoBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            #endregion
            #region FTPSeting
            this.xtraTabPageSetting3.Controls.Add(this.layoutControlFTP);
            this.xtraTabPageSetting3.Name = "xtraTabPageSetting3";
            this.xtraTabPageSetting3.PageVisible = false;
            this.xtraTabPageSetting3.Size = new System.Drawing.Size(543, 644);
            this.xtraTabPageSetting3.Text = "FTP配置";
            this.layoutControlFTP.AllowCustomization = false;
            this.layoutControlFTP.Controls.Add(this.btnFTPTest);
            this.layoutControlFTP.Controls.Add(this.txtDir);
            this.layoutControlFTP.Controls.Add(this.txtPwd);
            this.layoutControlFTP.Controls.Add(this.txtUserName);
            this.layoutControlFTP.Controls.Add(this.txtPort);
            this.layoutControlFTP.Controls.Add(this.txtHost);
            this.layoutControlFTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlFTP.Location = new System.Drawing.Point(0, 0);
            this.layoutControlFTP.Name = "layoutControlFTP";
            this.layoutControlFTP.Root = this.layoutControlGroup3;
            this.layoutControlFTP.Size = new System.Drawing.Size(543, 644);
            this.layoutControlFTP.TabIndex = 0;
            this.layoutControlFTP.Text = "layoutControl3";
            this.txtHost.Location = new System.Drawing.Point(137, 12);
            this.txtHost.Name = "txtHost";
            this.txtHost.Properties.AutoHeight = false;
            this.txtHost.Size = new System.Drawing.Size(394, 29);
            this.txtHost.StyleController = this.layoutControlFTP;
            this.txtHost.TabIndex = 4;
            this.txtPort.Location = new System.Drawing.Point(137, 45);
            this.txtPort.Name = "txtPort";
            this.txtPort.Properties.AutoHeight = false;
            this.txtPort.Properties.Mask.EditMask = "[1-9][0-9]{1,5}";
            this.txtPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPort.Size = new System.Drawing.Size(394, 28);
            this.txtPort.StyleController = this.layoutControlFTP;
            this.txtPort.TabIndex = 5;
            this.txtUserName.Location = new System.Drawing.Point(137, 77);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Properties.AutoHeight = false;
            this.txtUserName.Size = new System.Drawing.Size(394, 28);
            this.txtUserName.StyleController = this.layoutControlFTP;
            this.txtUserName.TabIndex = 6;
            this.txtPwd.Location = new System.Drawing.Point(137, 109);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Properties.AutoHeight = false;
            this.txtPwd.Properties.PasswordChar = '*';
            this.txtPwd.Properties.UseSystemPasswordChar = true;
            this.txtPwd.Size = new System.Drawing.Size(394, 28);
            this.txtPwd.StyleController = this.layoutControlFTP;
            this.txtPwd.TabIndex = 7;
            this.txtDir.Location = new System.Drawing.Point(137, 141);
            this.txtDir.Name = "txtDir";
            this.txtDir.Properties.AutoHeight = false;
            this.txtDir.Size = new System.Drawing.Size(394, 28);
            this.txtDir.StyleController = this.layoutControlFTP;
            this.txtDir.TabIndex = 8;
            this.btnFTPTest.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFTPTest.Location = new System.Drawing.Point(160, 182);
            this.btnFTPTest.Name = "btnFTPTest";
            this.btnFTPTest.Size = new System.Drawing.Size(223, 22);
            this.btnFTPTest.StyleController = this.layoutControlFTP;
            this.btnFTPTest.TabIndex = 9;
            this.btnFTPTest.Text = "测试";
            this.btnFTPTest.Click += new System.EventHandler(this.btnFTPTest_Click);
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14,
            this.layoutControlItem16,
            this.emptySpaceItem3,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem25});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(543, 644);
            this.layoutControlGroup3.TextVisible = false;
            this.layoutControlItem14.Control = this.txtHost;
            this.layoutControlItem14.CustomizationFormText = "主机";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(179, 26);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(523, 33);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.Text = "主机";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem16.Control = this.txtPort;
            this.layoutControlItem16.CustomizationFormText = "端口";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.Text = "端口";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(120, 21);
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 205);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(523, 419);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.Control = this.txtUserName;
            this.layoutControlItem17.CustomizationFormText = "用户名";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 65);
            this.layoutControlItem17.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem17.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem17.Text = "用户名";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem18.Control = this.txtPwd;
            this.layoutControlItem18.CustomizationFormText = "密码";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 97);
            this.layoutControlItem18.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem18.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem18.Text = "密码";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem19.Control = this.txtDir;
            this.layoutControlItem19.CustomizationFormText = "工作目录";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 129);
            this.layoutControlItem19.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem19.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem19.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem19.Text = "工作目录";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem25.Control = this.btnFTPTest;
            this.layoutControlItem25.CustomizationFormText = "layoutControlItem25";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 161);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Padding = new DevExpress.XtraLayout.Utils.Padding(150, 150, 11, 11);
            this.layoutControlItem25.Size = new System.Drawing.Size(523, 44);
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextVisible = false;
            #endregion
            #region PLC设置
            this.xtraTabPageSetting4.Controls.Add(this.layoutControl1);
            this.xtraTabPageSetting4.Name = "xtraTabPageSetting4";
            this.xtraTabPageSetting4.PageVisible = false;
            this.xtraTabPageSetting4.Size = new System.Drawing.Size(543, 644);
            this.xtraTabPageSetting4.Text = "PLC配置";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.btnConfigPLCOutput);
            this.layoutControl1.Controls.Add(this.txtPLCTimeOut);
            this.layoutControl1.Controls.Add(this.cmbPLCBrand);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup6;
            this.layoutControl1.Size = new System.Drawing.Size(543, 644);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnConfigPLCOutput
            // 
            this.btnConfigPLCOutput.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnConfigPLCOutput.Location = new System.Drawing.Point(160, 85);
            this.btnConfigPLCOutput.Name = "btnConfigPLCOutput";
            this.btnConfigPLCOutput.Size = new System.Drawing.Size(223, 22);
            this.btnConfigPLCOutput.StyleController = this.layoutControl1;
            this.btnConfigPLCOutput.TabIndex = 25;
            this.btnConfigPLCOutput.Text = "测试";
            this.btnConfigPLCOutput.Click += new System.EventHandler(this.btnConfigPLCOutput_Click);
            // 
            // txtPLCTimeOut
            // 
            this.txtPLCTimeOut.EditValue = "1000";
            this.txtPLCTimeOut.Location = new System.Drawing.Point(137, 44);
            this.txtPLCTimeOut.Name = "txtPLCTimeOut";
            this.txtPLCTimeOut.Properties.AutoHeight = false;
            this.txtPLCTimeOut.Properties.Mask.EditMask = "[1-9][0-9]{1,6}";
            this.txtPLCTimeOut.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPLCTimeOut.Size = new System.Drawing.Size(394, 28);
            this.txtPLCTimeOut.StyleController = this.layoutControl1;
            this.txtPLCTimeOut.TabIndex = 26;
            // 
            // cmbPLCBrand
            // 
            this.cmbPLCBrand.Location = new System.Drawing.Point(137, 12);
            this.cmbPLCBrand.Name = "cmbPLCBrand";
            this.cmbPLCBrand.Properties.AutoHeight = false;
            this.cmbPLCBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbPLCBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPLCBrand.Size = new System.Drawing.Size(394, 28);
            this.cmbPLCBrand.StyleController = this.layoutControl1;
            this.cmbPLCBrand.TabIndex = 21;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup6";
            this.layoutControlGroup6.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem29,
            this.layoutControlItem28,
            this.layoutControlItem30});
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
            this.layoutControlGroup6.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup6.Size = new System.Drawing.Size(543, 644);
            this.layoutControlGroup6.TextVisible = false;
            this.layoutControlItem29.Control = this.txtPLCTimeOut;
            this.layoutControlItem29.CustomizationFormText = "超时(ms)";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem29.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem29.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem29.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem29.Text = "超时(ms)";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem28.Control = this.cmbPLCBrand;
            this.layoutControlItem28.CustomizationFormText = "品牌";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(523, 32);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.Text = "品牌型号";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(120, 21);
            this.layoutControlItem30.Control = this.btnConfigPLCOutput;
            this.layoutControlItem30.CustomizationFormText = "layoutControlItem30";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 64);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Padding = new DevExpress.XtraLayout.Utils.Padding(150, 150, 11, 11);
            this.layoutControlItem30.Size = new System.Drawing.Size(523, 560);
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            #endregion

            #region 串口设置
            // COM配置
            this.tbpComSetting.Controls.Add(this.layoutControl2);
            this.tbpComSetting.Name = "tbpComSetting";
            this.tbpComSetting.PageVisible = false;
            this.tbpComSetting.Size = new System.Drawing.Size(543, 644);
            this.tbpComSetting.Text = "COM配置";
            // 
            // layoutControl2
            // 
            this.layoutControl2.AllowCustomization = false;
            this.layoutControl2.Controls.Add(this.txtCOMEndChars);
            this.layoutControl2.Controls.Add(this.txtComData);
            this.layoutControl2.Controls.Add(this.btnComTest);
            this.layoutControl2.Controls.Add(this.cmbComControllerStopBits);
            this.layoutControl2.Controls.Add(this.cmbComControllerDataBits);
            this.layoutControl2.Controls.Add(this.cmbComControllerParity);
            this.layoutControl2.Controls.Add(this.cmbComControllerBaudRate);
            this.layoutControl2.Controls.Add(this.cmbComControllerPort);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup7;
            this.layoutControl2.Size = new System.Drawing.Size(543, 644);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // txtCOMEndChars
            // 
            this.txtCOMEndChars.Location = new System.Drawing.Point(137, 172);
            this.txtCOMEndChars.Name = "txtCOMEndChars";
            this.txtCOMEndChars.Properties.AutoHeight = false;
            this.txtCOMEndChars.Size = new System.Drawing.Size(394, 28);
            this.txtCOMEndChars.StyleController = this.layoutControl2;
            this.txtCOMEndChars.TabIndex = 13;
            this.txtCOMEndChars.ToolTip = "使用16进制表示，如0x0D表示回车";
            // 
            // txtComData
            // 
            this.txtComData.Location = new System.Drawing.Point(137, 204);
            this.txtComData.Name = "txtComData";
            this.txtComData.Properties.AutoHeight = false;
            this.txtComData.Size = new System.Drawing.Size(394, 28);
            this.txtComData.StyleController = this.layoutControl2;
            this.txtComData.TabIndex = 12;
            // 
            // btnComTest
            // 
            this.btnComTest.Location = new System.Drawing.Point(160, 245);
            this.btnComTest.Name = "btnComTest";
            this.btnComTest.Size = new System.Drawing.Size(223, 22);
            this.btnComTest.StyleController = this.layoutControl2;
            this.btnComTest.TabIndex = 11;
            this.btnComTest.Text = "测试";
            this.btnComTest.Click += new System.EventHandler(this.btnComTest_Click);
            // 
            // cmbComControllerStopBits
            // 
            this.cmbComControllerStopBits.EditValue = "无";
            this.cmbComControllerStopBits.Location = new System.Drawing.Point(137, 140);
            this.cmbComControllerStopBits.Name = "cmbComControllerStopBits";
            this.cmbComControllerStopBits.Properties.AutoHeight = false;
            this.cmbComControllerStopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbComControllerStopBits.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "1.5"});
            this.cmbComControllerStopBits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbComControllerStopBits.Size = new System.Drawing.Size(394, 28);
            this.cmbComControllerStopBits.StyleController = this.layoutControl2;
            this.cmbComControllerStopBits.TabIndex = 10;
            // 
            // cmbComControllerDataBits
            // 
            this.cmbComControllerDataBits.EditValue = "8";
            this.cmbComControllerDataBits.Location = new System.Drawing.Point(137, 108);
            this.cmbComControllerDataBits.Name = "cmbComControllerDataBits";
            this.cmbComControllerDataBits.Properties.AutoHeight = false;
            this.cmbComControllerDataBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbComControllerDataBits.Properties.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cmbComControllerDataBits.Size = new System.Drawing.Size(394, 28);
            this.cmbComControllerDataBits.StyleController = this.layoutControl2;
            this.cmbComControllerDataBits.TabIndex = 9;
            // 
            // cmbComControllerParity
            // 
            this.cmbComControllerParity.EditValue = "无";
            this.cmbComControllerParity.Location = new System.Drawing.Point(137, 76);
            this.cmbComControllerParity.Name = "cmbComControllerParity";
            this.cmbComControllerParity.Properties.AutoHeight = false;
            this.cmbComControllerParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbComControllerParity.Properties.Items.AddRange(new object[] {
            "无",
            "奇校验",
            "偶校验",
            "Mark校验",
            "空格校验"});
            this.cmbComControllerParity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbComControllerParity.Size = new System.Drawing.Size(394, 28);
            this.cmbComControllerParity.StyleController = this.layoutControl2;
            this.cmbComControllerParity.TabIndex = 8;
            // 
            // cmbComControllerBaudRate
            // 
            this.cmbComControllerBaudRate.EditValue = "9600";
            this.cmbComControllerBaudRate.Location = new System.Drawing.Point(137, 44);
            this.cmbComControllerBaudRate.Name = "cmbComControllerBaudRate";
            this.cmbComControllerBaudRate.Properties.AutoHeight = false;
            this.cmbComControllerBaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbComControllerBaudRate.Properties.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbComControllerBaudRate.Size = new System.Drawing.Size(394, 28);
            this.cmbComControllerBaudRate.StyleController = this.layoutControl2;
            this.cmbComControllerBaudRate.TabIndex = 7;
            // 
            // cmbComControllerPort
            // 
            this.cmbComControllerPort.Location = new System.Drawing.Point(137, 12);
            this.cmbComControllerPort.Name = "cmbComControllerPort";
            this.cmbComControllerPort.Properties.AutoHeight = false;
            this.cmbComControllerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbComControllerPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbComControllerPort.Size = new System.Drawing.Size(394, 28);
            this.cmbComControllerPort.StyleController = this.layoutControl2;
            this.cmbComControllerPort.TabIndex = 5;
            this.layoutControlGroup7.CustomizationFormText = "layoutControlGroup7";
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem39,
            this.layoutControlItem38,
            this.layoutControlItem41,
            this.layoutControlItem42,
            this.layoutControlItem43, 
            this.layoutControlItem44, 
            this.emptySpaceItem7,
            this.layoutControlItem40,
            this.layoutControlItem45});
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Size = new System.Drawing.Size(543, 644);
            this.layoutControlGroup7.TextVisible = false;
            #endregion

        }
    }
}
