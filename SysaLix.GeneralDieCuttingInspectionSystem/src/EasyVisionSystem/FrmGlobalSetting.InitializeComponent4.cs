namespace SysaLix.EasyVisionSystem
{
    partial class FrmGlobalSetting
    {
        private void InitializeComponentPart4()
        {
            this.spnLightControllerChannels.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spnLightControllerChannels.Location = new System.Drawing.Point(209, 79);
            this.spnLightControllerChannels.Name = "spnLightControllerChannels";
            this.spnLightControllerChannels.Properties.AutoHeight = false;
            this.spnLightControllerChannels.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnLightControllerChannels.Properties.IsFloatValue = false;
            this.spnLightControllerChannels.Properties.Mask.EditMask = "N00";
            this.spnLightControllerChannels.Properties.MaxValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.spnLightControllerChannels.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnLightControllerChannels.Size = new System.Drawing.Size(276, 28);
            this.spnLightControllerChannels.StyleController = this.layoutControlLighting;
            this.spnLightControllerChannels.TabIndex = 7;
            // 
            // cmbLightControllerBrand
            // 
            this.cmbLightControllerBrand.Location = new System.Drawing.Point(209, 13);
            this.cmbLightControllerBrand.Name = "cmbLightControllerBrand";
            this.cmbLightControllerBrand.Properties.AutoHeight = false;
            this.cmbLightControllerBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbLightControllerBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLightControllerBrand.Size = new System.Drawing.Size(276, 28);
            this.cmbLightControllerBrand.StyleController = this.layoutControlLighting;
            this.cmbLightControllerBrand.TabIndex = 6;
            this.cmbLightControllerBrand.EditValueChanged += new System.EventHandler(this.CmbLightControllerBrand_EditValueChanged);
            // 
            // layoutControlGroup4
            // 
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
            this.layoutControlGroup4.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(497, 584);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 285);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(477, 277);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.cmbLightControllerBrand;
            this.layoutControlItem21.CustomizationFormText = "品牌";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem21.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem21.MinSize = new System.Drawing.Size(109, 32);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem21.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem21.Text = "品牌型号";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.spnLightControllerChannels;
            this.layoutControlItem22.CustomizationFormText = "通道数";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItem22.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem22.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem22.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem22.Text = "通道数";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItemLightControllerPort
            // 
            this.layoutControlItemLightControllerPort.Control = this.cmbLightControllerPort;
            this.layoutControlItemLightControllerPort.CustomizationFormText = "端口";
            this.layoutControlItemLightControllerPort.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItemLightControllerPort.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItemLightControllerPort.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItemLightControllerPort.Name = "layoutControlItemLightControllerPort";
            this.layoutControlItemLightControllerPort.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItemLightControllerPort.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemLightControllerPort.Text = "端口";
            this.layoutControlItemLightControllerPort.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "测试";
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem23,
            this.layoutControlItem26,
            this.layoutControlItem24,
            this.layoutControlItem27});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 130);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup5.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup5.Size = new System.Drawing.Size(477, 155);
            this.layoutControlGroup5.Text = "测试";
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.spnLightChannel;
            this.layoutControlItem23.CustomizationFormText = "端口";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem23.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem23.MinSize = new System.Drawing.Size(159, 32);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(453, 32);
            this.layoutControlItem23.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem23.Text = "通道";
            this.layoutControlItem23.TextSize = new System.Drawing.Size(182, 21);
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.spnLightValue;
            this.layoutControlItem26.CustomizationFormText = "亮度";
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem26.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem26.MinSize = new System.Drawing.Size(159, 32);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(453, 32);
            this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem26.Text = "亮度";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(182, 21);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.btnLightOpen;
            this.layoutControlItem24.CustomizationFormText = "layoutControlItem24";
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 64);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 40, 11, 11);
            this.layoutControlItem24.Size = new System.Drawing.Size(226, 44);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.bntLightClose;
            this.layoutControlItem27.CustomizationFormText = "layoutControlItem27";
            this.layoutControlItem27.Location = new System.Drawing.Point(226, 64);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Padding = new DevExpress.XtraLayout.Utils.Padding(40, 40, 11, 11);
            this.layoutControlItem27.Size = new System.Drawing.Size(227, 44);
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItemIoBrand
            // 
            this.layoutControlItemIoBrand.Control = this.cmbIOBrand;
            this.layoutControlItemIoBrand.CustomizationFormText = "IO卡型号";
            this.layoutControlItemIoBrand.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItemIoBrand.MinSize = new System.Drawing.Size(159, 32);
            this.layoutControlItemIoBrand.Name = "layoutControlItemIoBrand";
            this.layoutControlItemIoBrand.Size = new System.Drawing.Size(477, 34);
            this.layoutControlItemIoBrand.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemIoBrand.Text = "IO卡型号";
            this.layoutControlItemIoBrand.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItemIoBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // xtraTabPageSetting3
            // 
            this.xtraTabPageSetting3.Controls.Add(this.layoutControlFTP);
            this.xtraTabPageSetting3.Name = "xtraTabPageSetting3";
            this.xtraTabPageSetting3.Size = new System.Drawing.Size(497, 584);
            this.xtraTabPageSetting3.Text = "FTP配置";
            // 
            // layoutControlFTP
            // 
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
            this.layoutControlFTP.Size = new System.Drawing.Size(497, 584);
            this.layoutControlFTP.TabIndex = 0;
            this.layoutControlFTP.Text = "layoutControl3";
            // 
            // btnFTPTest
            // 
            this.btnFTPTest.Location = new System.Drawing.Point(160, 186);
            this.btnFTPTest.Name = "btnFTPTest";
            this.btnFTPTest.Size = new System.Drawing.Size(177, 22);
            this.btnFTPTest.StyleController = this.layoutControlFTP;
            this.btnFTPTest.TabIndex = 9;
            this.btnFTPTest.Text = "测试";
            this.btnFTPTest.Click += new System.EventHandler(this.btnFTPTest_Click);
            // 
            // txtDir
            // 
            this.txtDir.Location = new System.Drawing.Point(209, 145);
            this.txtDir.Name = "txtDir";
            this.txtDir.Properties.AutoHeight = false;
            this.txtDir.Size = new System.Drawing.Size(276, 28);
            this.txtDir.StyleController = this.layoutControlFTP;
            this.txtDir.TabIndex = 8;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(209, 113);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Properties.AutoHeight = false;
            this.txtPwd.Properties.PasswordChar = '*';
            this.txtPwd.Properties.UseSystemPasswordChar = true;
            this.txtPwd.Size = new System.Drawing.Size(276, 28);
            this.txtPwd.StyleController = this.layoutControlFTP;
            this.txtPwd.TabIndex = 7;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(209, 81);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Properties.AutoHeight = false;
            this.txtUserName.Size = new System.Drawing.Size(276, 28);
            this.txtUserName.StyleController = this.layoutControlFTP;
            this.txtUserName.TabIndex = 6;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(209, 49);
            this.txtPort.Name = "txtPort";
            this.txtPort.Properties.AutoHeight = false;
            this.txtPort.Properties.Mask.EditMask = "[1-9][0-9]{1,5}";
            this.txtPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPort.Size = new System.Drawing.Size(276, 28);
            this.txtPort.StyleController = this.layoutControlFTP;
            this.txtPort.TabIndex = 5;
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(209, 13);
            this.txtHost.Name = "txtHost";
            this.txtHost.Properties.AutoHeight = false;
            this.txtHost.Size = new System.Drawing.Size(276, 32);
            this.txtHost.StyleController = this.layoutControlFTP;
            this.txtHost.TabIndex = 4;
            // 
            // layoutControlGroup3
            // 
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
            this.layoutControlGroup3.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(497, 584);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.txtHost;
            this.layoutControlItem14.CustomizationFormText = "主机";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(477, 36);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.Text = "主机";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.txtPort;
            this.layoutControlItem16.CustomizationFormText = "端口";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.Text = "端口";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(192, 21);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 208);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(477, 354);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.txtUserName;
            this.layoutControlItem17.CustomizationFormText = "用户名";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItem17.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem17.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem17.Text = "用户名";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.txtPwd;
            this.layoutControlItem18.CustomizationFormText = "密码";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 100);
            this.layoutControlItem18.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem18.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem18.Text = "密码";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.txtDir;
            this.layoutControlItem19.CustomizationFormText = "工作目录";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 132);
            this.layoutControlItem19.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem19.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem19.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem19.Text = "工作目录";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.btnFTPTest;
            this.layoutControlItem25.CustomizationFormText = "layoutControlItem25";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 164);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Padding = new DevExpress.XtraLayout.Utils.Padding(150, 150, 11, 11);
            this.layoutControlItem25.Size = new System.Drawing.Size(477, 44);
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextVisible = false;
            // 
            // xtraTabPageSetting4
            // 
            this.xtraTabPageSetting4.Controls.Add(this.layoutControl1);
            this.xtraTabPageSetting4.Name = "xtraTabPageSetting4";
            this.xtraTabPageSetting4.Size = new System.Drawing.Size(497, 584);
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
            this.layoutControl1.Size = new System.Drawing.Size(497, 584);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnConfigPLCOutput
            // 
            this.btnConfigPLCOutput.Location = new System.Drawing.Point(160, 86);
            this.btnConfigPLCOutput.Name = "btnConfigPLCOutput";
            this.btnConfigPLCOutput.Size = new System.Drawing.Size(177, 22);
            this.btnConfigPLCOutput.StyleController = this.layoutControl1;
            this.btnConfigPLCOutput.TabIndex = 25;
            this.btnConfigPLCOutput.Text = "测试";
            this.btnConfigPLCOutput.Click += new System.EventHandler(this.btnConfigPLCOutput_Click);
            // 
            // txtPLCTimeOut
            // 
            this.txtPLCTimeOut.EditValue = "1000";
            this.txtPLCTimeOut.Location = new System.Drawing.Point(209, 45);
            this.txtPLCTimeOut.Name = "txtPLCTimeOut";
            this.txtPLCTimeOut.Properties.AutoHeight = false;
            this.txtPLCTimeOut.Properties.Mask.EditMask = "[1-9][0-9]{1,6}";
            this.txtPLCTimeOut.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPLCTimeOut.Size = new System.Drawing.Size(276, 28);
            this.txtPLCTimeOut.StyleController = this.layoutControl1;
            this.txtPLCTimeOut.TabIndex = 26;
            // 
            // cmbPLCBrand
            // 
            this.cmbPLCBrand.Location = new System.Drawing.Point(209, 13);
            this.cmbPLCBrand.Name = "cmbPLCBrand";
            this.cmbPLCBrand.Properties.AutoHeight = false;
            this.cmbPLCBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPLCBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPLCBrand.Size = new System.Drawing.Size(276, 28);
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
            this.layoutControlGroup6.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup6.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup6.Size = new System.Drawing.Size(497, 584);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.txtPLCTimeOut;
            this.layoutControlItem29.CustomizationFormText = "超时(ms)";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem29.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem29.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem29.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem29.Text = "超时(ms)";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.cmbPLCBrand;
            this.layoutControlItem28.CustomizationFormText = "品牌";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.Text = "品牌型号";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(192, 21);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.btnConfigPLCOutput;
            this.layoutControlItem30.CustomizationFormText = "layoutControlItem30";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 64);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Padding = new DevExpress.XtraLayout.Utils.Padding(150, 150, 11, 11);
            this.layoutControlItem30.Size = new System.Drawing.Size(477, 498);
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            // 
            // tbpComSetting
            // 
            this.tbpComSetting.Controls.Add(this.layoutControl2);
            this.tbpComSetting.Name = "tbpComSetting";
            this.tbpComSetting.Size = new System.Drawing.Size(497, 584);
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
            this.layoutControl2.Size = new System.Drawing.Size(497, 584);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // txtCOMEndChars
            // 
            this.txtCOMEndChars.Location = new System.Drawing.Point(209, 173);
            this.txtCOMEndChars.Name = "txtCOMEndChars";
            this.txtCOMEndChars.Properties.AutoHeight = false;
            this.txtCOMEndChars.Size = new System.Drawing.Size(276, 28);
            this.txtCOMEndChars.StyleController = this.layoutControl2;
            this.txtCOMEndChars.TabIndex = 13;
            this.txtCOMEndChars.ToolTip = "使用16进制表示，如0x0D表示回车";
            // 
            // txtComData
            // 
            this.txtComData.Location = new System.Drawing.Point(209, 205);
            this.txtComData.Name = "txtComData";
            this.txtComData.Properties.AutoHeight = false;
            this.txtComData.Size = new System.Drawing.Size(276, 28);
            this.txtComData.StyleController = this.layoutControl2;
            this.txtComData.TabIndex = 12;
            // 
            // btnComTest
            // 
            this.btnComTest.Location = new System.Drawing.Point(160, 246);
            this.btnComTest.Name = "btnComTest";
            this.btnComTest.Size = new System.Drawing.Size(177, 22);
            this.btnComTest.StyleController = this.layoutControl2;
            this.btnComTest.TabIndex = 11;
            this.btnComTest.Text = "测试";
            this.btnComTest.Click += new System.EventHandler(this.btnComTest_Click);
            // 
            // cmbComControllerStopBits
            // 
            this.cmbComControllerStopBits.EditValue = "无";
            this.cmbComControllerStopBits.Location = new System.Drawing.Point(209, 141);
            this.cmbComControllerStopBits.Name = "cmbComControllerStopBits";
            this.cmbComControllerStopBits.Properties.AutoHeight = false;
            this.cmbComControllerStopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbComControllerStopBits.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "1.5"});
            this.cmbComControllerStopBits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbComControllerStopBits.Size = new System.Drawing.Size(276, 28);
            this.cmbComControllerStopBits.StyleController = this.layoutControl2;
            this.cmbComControllerStopBits.TabIndex = 10;
            // 
            // cmbComControllerDataBits
            // 
            this.cmbComControllerDataBits.EditValue = "8";
            this.cmbComControllerDataBits.Location = new System.Drawing.Point(209, 109);
            this.cmbComControllerDataBits.Name = "cmbComControllerDataBits";
            this.cmbComControllerDataBits.Properties.AutoHeight = false;
            this.cmbComControllerDataBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbComControllerDataBits.Properties.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cmbComControllerDataBits.Size = new System.Drawing.Size(276, 28);
            this.cmbComControllerDataBits.StyleController = this.layoutControl2;
            this.cmbComControllerDataBits.TabIndex = 9;
            // 
            // cmbComControllerParity
            // 
            this.cmbComControllerParity.EditValue = "无";
            this.cmbComControllerParity.Location = new System.Drawing.Point(209, 77);
            this.cmbComControllerParity.Name = "cmbComControllerParity";
            this.cmbComControllerParity.Properties.AutoHeight = false;
            this.cmbComControllerParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbComControllerParity.Properties.Items.AddRange(new object[] {
            "无",
            "奇校验",
            "偶校验",
            "Mark校验",
            "空格校验"});
            this.cmbComControllerParity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbComControllerParity.Size = new System.Drawing.Size(276, 28);
            this.cmbComControllerParity.StyleController = this.layoutControl2;
            this.cmbComControllerParity.TabIndex = 8;
            // 
            // cmbComControllerBaudRate
            // 
            this.cmbComControllerBaudRate.EditValue = "9600";
            this.cmbComControllerBaudRate.Location = new System.Drawing.Point(209, 45);
            this.cmbComControllerBaudRate.Name = "cmbComControllerBaudRate";
            this.cmbComControllerBaudRate.Properties.AutoHeight = false;
            this.cmbComControllerBaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbComControllerBaudRate.Properties.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbComControllerBaudRate.Size = new System.Drawing.Size(276, 28);
            this.cmbComControllerBaudRate.StyleController = this.layoutControl2;
            this.cmbComControllerBaudRate.TabIndex = 7;
            // 
            // cmbComControllerPort
            // 
            this.cmbComControllerPort.Location = new System.Drawing.Point(209, 13);
            this.cmbComControllerPort.Name = "cmbComControllerPort";
            this.cmbComControllerPort.Properties.AutoHeight = false;
            this.cmbComControllerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbComControllerPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbComControllerPort.Size = new System.Drawing.Size(276, 28);
            this.cmbComControllerPort.StyleController = this.layoutControl2;
            this.cmbComControllerPort.TabIndex = 5;
            // 
            // layoutControlGroup7
            // 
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
            this.layoutControlGroup7.Size = new System.Drawing.Size(497, 584);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.Control = this.cmbComControllerPort;
            this.layoutControlItem39.CustomizationFormText = "layoutControlItem39";
            this.layoutControlItem39.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem39.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem39.MinSize = new System.Drawing.Size(169, 32);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem39.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem39.Text = "COM";
            this.layoutControlItem39.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem39.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItem39.TextToControlDistance = 5;
            // 
            // layoutControlItem38
            // 
            this.layoutControlItem38.Control = this.cmbComControllerBaudRate;
            this.layoutControlItem38.CustomizationFormText = "波特率";
            this.layoutControlItem38.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem38.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem38.MinSize = new System.Drawing.Size(109, 32);
            this.layoutControlItem38.Name = "layoutControlItem38";
            this.layoutControlItem38.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem38.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem38.Text = "波特率";
            this.layoutControlItem38.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem38.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItem38.TextToControlDistance = 5;
            // 
            // layoutControlItem41
            // 
            this.layoutControlItem41.Control = this.cmbComControllerParity;
            this.layoutControlItem41.CustomizationFormText = "加偶校验位";
            this.layoutControlItem41.Location = new System.Drawing.Point(0, 64);
            this.layoutControlItem41.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem41.MinSize = new System.Drawing.Size(109, 32);
            this.layoutControlItem41.Name = "layoutControlItem41";
            this.layoutControlItem41.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem41.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem41.Text = "加偶校验位";
            this.layoutControlItem41.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem41.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItem41.TextToControlDistance = 5;
            // 
            // layoutControlItem42
            // 
            this.layoutControlItem42.Control = this.cmbComControllerDataBits;
            this.layoutControlItem42.CustomizationFormText = "数据位";
            this.layoutControlItem42.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem42.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem42.MinSize = new System.Drawing.Size(109, 32);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem42.Text = "数据位";
            this.layoutControlItem42.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem42.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItem42.TextToControlDistance = 5;
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.Control = this.cmbComControllerStopBits;
            this.layoutControlItem43.CustomizationFormText = "停止位 ";
            this.layoutControlItem43.Location = new System.Drawing.Point(0, 128);
            this.layoutControlItem43.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem43.MinSize = new System.Drawing.Size(109, 32);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem43.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem43.Text = "停止位 ";
            this.layoutControlItem43.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem43.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItem43.TextToControlDistance = 5;
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.btnComTest;
            this.layoutControlItem44.CustomizationFormText = "layoutControlItem44";
            this.layoutControlItem44.Location = new System.Drawing.Point(0, 224);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Padding = new DevExpress.XtraLayout.Utils.Padding(150, 150, 11, 11);
            this.layoutControlItem44.Size = new System.Drawing.Size(477, 44);
            this.layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem44.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 268);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(477, 294);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem40
            // 
            this.layoutControlItem40.Control = this.txtComData;
            this.layoutControlItem40.CustomizationFormText = "测试数据";
            this.layoutControlItem40.Location = new System.Drawing.Point(0, 192);
            this.layoutControlItem40.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem40.MinSize = new System.Drawing.Size(169, 32);
            this.layoutControlItem40.Name = "layoutControlItem40";
            this.layoutControlItem40.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem40.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem40.Text = "测试数据";
            this.layoutControlItem40.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem40.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItem40.TextToControlDistance = 5;
            // 
            // layoutControlItem45
            // 
            this.layoutControlItem45.Control = this.txtCOMEndChars;
            this.layoutControlItem45.CustomizationFormText = "结束符(16进制表示)";
            this.layoutControlItem45.Location = new System.Drawing.Point(0, 160);
            this.layoutControlItem45.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem45.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem45.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem45.Text = "结束符(16进制表示)";
            this.layoutControlItem45.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem45.TextSize = new System.Drawing.Size(192, 21);
            this.layoutControlItem45.TextToControlDistance = 5;
            // 
            // tbpBarCodeScanner
            // 
            this.tbpBarCodeScanner.Controls.Add(this.layoutControl3);
            this.tbpBarCodeScanner.Name = "tbpBarCodeScanner";
            this.tbpBarCodeScanner.Size = new System.Drawing.Size(497, 584);
            this.tbpBarCodeScanner.Text = "扫码配置";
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
            this.layoutControl3.Size = new System.Drawing.Size(497, 584);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
        }
    }
}
