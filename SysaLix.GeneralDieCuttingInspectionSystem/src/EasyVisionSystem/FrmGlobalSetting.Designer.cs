namespace SysaLix.EasyVisionSystem
{
    partial class FrmGlobalSetting
    {
        private void InitializeComponentPart2()
        {
            ((System.Windows.Forms.Control)(this.colorPicEditMaskRegion)).Location = new System.Drawing.Point(209, 173);
            ((System.Windows.Forms.Control)(this.colorPicEditMaskRegion)).Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ((System.Windows.Forms.Control)(this.colorPicEditMaskRegion)).Name = "colorPicEditMaskRegion";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPicEditMaskRegion)).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPicEditMaskRegion)).Properties.AutomaticColor = System.Drawing.Color.Black;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPicEditMaskRegion)).Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemColorEdit)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPicEditMaskRegion)).Properties).NullColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(this.colorPicEditMaskRegion)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.colorPicEditMaskRegion)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.colorPicEditMaskRegion)).TabIndex = 12;
            ((DevExpress.XtraEditors.BaseEdit)(this.speFinishedProjectDetectionCacheTime)).EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.speFinishedProjectDetectionCacheTime)).Location = new System.Drawing.Point(209, 301);
            ((System.Windows.Forms.Control)(this.speFinishedProjectDetectionCacheTime)).Name = "speFinishedProjectDetectionCacheTime";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.speFinishedProjectDetectionCacheTime.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.speFinishedProjectDetectionCacheTime.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.speFinishedProjectDetectionCacheTime.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.speFinishedProjectDetectionCacheTime.Properties.IsFloatValue = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.speFinishedProjectDetectionCacheTime.Properties)).Mask.EditMask = "N00";
            this.speFinishedProjectDetectionCacheTime.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.speFinishedProjectDetectionCacheTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.speFinishedProjectDetectionCacheTime)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.speFinishedProjectDetectionCacheTime)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.speFinishedProjectDetectionCacheTime)).TabIndex = 13;
            ((DevExpress.XtraEditors.BaseEdit)(this.spnRetryTimes)).EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.spnRetryTimes)).Location = new System.Drawing.Point(209, 269);
            ((System.Windows.Forms.Control)(this.spnRetryTimes)).Name = "spnRetryTimes";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.spnRetryTimes.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.spnRetryTimes.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.spnRetryTimes.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnRetryTimes.Properties.IsFloatValue = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.spnRetryTimes.Properties)).Mask.EditMask = "N00";
            this.spnRetryTimes.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spnRetryTimes.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.spnRetryTimes)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.spnRetryTimes)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.spnRetryTimes)).TabIndex = 14;
            ((DevExpress.XtraEditors.BaseEdit)(this.spinWorkerThread)).EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.spinWorkerThread)).Location = new System.Drawing.Point(209, 333);
            ((System.Windows.Forms.Control)(this.spinWorkerThread)).Name = "spinWorkerThread";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.spinWorkerThread.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.spinWorkerThread.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.spinWorkerThread.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinWorkerThread.Properties.IsFloatValue = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.spinWorkerThread.Properties)).Mask.EditMask = "N00";
            this.spinWorkerThread.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinWorkerThread.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.spinWorkerThread)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.spinWorkerThread)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.spinWorkerThread)).TabIndex = 14;
            ((DevExpress.XtraEditors.BaseEdit)(this.rdoStarupFullScreen)).EditValue = false;
            ((System.Windows.Forms.Control)(this.rdoStarupFullScreen)).Location = new System.Drawing.Point(209, 436);
            ((System.Windows.Forms.Control)(this.rdoStarupFullScreen)).Name = "rdoStarupFullScreen";
            this.rdoStarupFullScreen.Properties.Columns = 2;
            this.rdoStarupFullScreen.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否 (False)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是 (True)")});
            ((System.Windows.Forms.Control)(this.rdoStarupFullScreen)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.rdoStarupFullScreen)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.rdoStarupFullScreen)).TabIndex = 16;
            ((DevExpress.XtraEditors.BaseEdit)(this.colorPickTileBorder)).EditValue = System.Drawing.Color.Gold;
            ((System.Windows.Forms.Control)(this.colorPickTileBorder)).Location = new System.Drawing.Point(209, 237);
            ((System.Windows.Forms.Control)(this.colorPickTileBorder)).Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ((System.Windows.Forms.Control)(this.colorPickTileBorder)).Name = "colorPickTileBorder";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPickTileBorder)).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPickTileBorder)).Properties.AutomaticColor = System.Drawing.Color.Black;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPickTileBorder)).Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemColorEdit)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorPickTileBorder)).Properties).NullColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(this.colorPickTileBorder)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.colorPickTileBorder)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.colorPickTileBorder)).TabIndex = 17;
            ((DevExpress.XtraEditors.BaseEdit)(this.colorTileItemForce)).EditValue = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)(this.colorTileItemForce)).Location = new System.Drawing.Point(209, 205);
            ((System.Windows.Forms.Control)(this.colorTileItemForce)).Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ((System.Windows.Forms.Control)(this.colorTileItemForce)).Name = "colorTileItemForce";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorTileItemForce)).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ColorPickEditBase)(this.colorTileItemForce)).Properties.AutomaticColor = System.Drawing.Color.Black;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorTileItemForce)).Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemColorEdit)((DevExpress.XtraEditors.ColorPickEditBase)(this.colorTileItemForce)).Properties).NullColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(this.colorTileItemForce)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.colorTileItemForce)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.colorTileItemForce)).TabIndex = 18;
            ((DevExpress.XtraEditors.BaseEdit)(this.spinRenderImageScale)).EditValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            ((System.Windows.Forms.Control)(this.spinRenderImageScale)).Location = new System.Drawing.Point(209, 365);
            ((System.Windows.Forms.Control)(this.spinRenderImageScale)).Name = "spinRenderImageScale";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.spinRenderImageScale.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.spinRenderImageScale.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinRenderImageScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinRenderImageScale.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinRenderImageScale.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            ((System.Windows.Forms.Control)(this.spinRenderImageScale)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.spinRenderImageScale)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.spinRenderImageScale)).TabIndex = 19;
            ((DevExpress.XtraEditors.BaseEdit)(this.rdoStarupStartListening)).EditValue = false;
            ((System.Windows.Forms.Control)(this.rdoStarupStartListening)).Location = new System.Drawing.Point(209, 468);
            ((System.Windows.Forms.Control)(this.rdoStarupStartListening)).Name = "rdoStarupStartListening";
            this.rdoStarupStartListening.Properties.Columns = 2;
            this.rdoStarupStartListening.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否 (False)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是 (True)")});
            ((System.Windows.Forms.Control)(this.rdoStarupStartListening)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.rdoStarupStartListening)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.rdoStarupStartListening)).TabIndex = 17;
            ((DevExpress.XtraEditors.BaseEdit)(this.cmbFontSize)).EditValue = "9";
            ((System.Windows.Forms.Control)(this.cmbFontSize)).Location = new System.Drawing.Point(209, 45);
            ((System.Windows.Forms.Control)(this.cmbFontSize)).Name = "cmbFontSize";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cmbFontSize.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.cmbFontSize.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFontSize.Properties.Items.AddRange(new object[] {
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.cmbFontSize.Properties)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ((System.Windows.Forms.Control)(this.cmbFontSize)).Size = new System.Drawing.Size(276, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.cmbFontSize)).StyleController = this.layoutControl4;
            ((System.Windows.Forms.Control)(this.cmbFontSize)).TabIndex = 22;
            this.cmbFontSize.SelectedValueChanged += new System.EventHandler(this.cmbFontSize_SelectedValueChanged);
            ((DevExpress.XtraLayout.LayoutGroup)(this.Root)).EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraLayout.LayoutGroup)(this.Root)).GroupBordersVisible = false;
            ((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.Root.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lLanguage,
            this.lColor4Ng,
            this.lColor4Ok,
            this.lColor4DetectionArea,
            this.lColor4MaskArea,
            this.lFinishedProjectDetectionCacheTime,
            this.lCameraImageRetryTimes,
            this.lThreadPoolMinimumSize,
            this.lFullScreenWhenStarted,
            this.lColor4SelectedAlgorithmTool,
            this.lColor4AlgorithmToolFont,
            this.lImageRatio4UI,
            this.lStartMonitoringWhenStarted,
            this.lFontSize,
            this.emptySpaceItem2,
            this.layoutControlItem2,
            this.layoutControlItem20,
            this.layoutControlItem34});
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.Root)).Name = "Root";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.Root)).Size = new System.Drawing.Size(497, 587);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.Root)).TextVisible = false;
            this.lLanguage.Control = this.cmbLanguages;
            this.lLanguage.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).CustomizationFormText = "语言";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).Name = "lLanguage";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).Size = new System.Drawing.Size(477, 32);
            this.lLanguage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).Text = "语言";
            this.lLanguage.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lLanguage)).TextToControlDistance = 5;
            this.lColor4Ng.Control = this.colorPicEditNG;
            this.lColor4Ng.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).CustomizationFormText = "NG颜色";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).Location = new System.Drawing.Point(0, 96);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).Name = "lColor4Ng";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).Size = new System.Drawing.Size(477, 32);
            this.lColor4Ng.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).Text = "NG颜色";
            this.lColor4Ng.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ng)).TextToControlDistance = 5;
            this.lColor4Ok.Control = this.colorPicEditOK;
            this.lColor4Ok.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).CustomizationFormText = "OK颜色";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).Location = new System.Drawing.Point(0, 64);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).Name = "lColor4Ok";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).Size = new System.Drawing.Size(477, 32);
            this.lColor4Ok.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).Text = "OK颜色";
            this.lColor4Ok.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4Ok)).TextToControlDistance = 5;
            this.lColor4DetectionArea.Control = this.colorPicEditDetectionRegion;
            this.lColor4DetectionArea.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).CustomizationFormText = "检测区域颜色";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).Location = new System.Drawing.Point(0, 128);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).Name = "lColor4DetectionArea";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).Size = new System.Drawing.Size(477, 32);
            this.lColor4DetectionArea.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).Text = "检测区域颜色";
            this.lColor4DetectionArea.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4DetectionArea)).TextToControlDistance = 5;
            this.lColor4MaskArea.Control = this.colorPicEditMaskRegion;
            this.lColor4MaskArea.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).CustomizationFormText = "屏蔽区域颜色";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).Location = new System.Drawing.Point(0, 160);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).Name = "lColor4MaskArea";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).Size = new System.Drawing.Size(477, 32);
            this.lColor4MaskArea.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).Text = "屏蔽区域颜色";
            this.lColor4MaskArea.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4MaskArea)).TextToControlDistance = 5;
            this.lFinishedProjectDetectionCacheTime.Control = this.speFinishedProjectDetectionCacheTime;
            this.lFinishedProjectDetectionCacheTime.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).CustomizationFormText = "检测结果缓存秒数";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).Location = new System.Drawing.Point(0, 288);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).Name = "lFinishedProjectDetectionCacheTime";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).Size = new System.Drawing.Size(477, 32);
            this.lFinishedProjectDetectionCacheTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).Text = "检测结果缓存秒数";
            this.lFinishedProjectDetectionCacheTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFinishedProjectDetectionCacheTime)).TextToControlDistance = 5;
            this.lCameraImageRetryTimes.Control = this.spnRetryTimes;
            this.lCameraImageRetryTimes.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).CustomizationFormText = "相机取图重试次数";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).Location = new System.Drawing.Point(0, 256);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).Name = "lCameraImageRetryTimes";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).Size = new System.Drawing.Size(477, 32);
            this.lCameraImageRetryTimes.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).Text = "相机取图重试次数";
            this.lCameraImageRetryTimes.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lCameraImageRetryTimes)).TextToControlDistance = 5;
            this.lThreadPoolMinimumSize.Control = this.spinWorkerThread;
            this.lThreadPoolMinimumSize.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).CustomizationFormText = "线程池最小线程数";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).Location = new System.Drawing.Point(0, 320);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).Name = "lThreadPoolMinimumSize";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).Size = new System.Drawing.Size(477, 32);
            this.lThreadPoolMinimumSize.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).Text = "线程池最小线程数";
            this.lThreadPoolMinimumSize.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lThreadPoolMinimumSize)).TextToControlDistance = 5;
            this.lFullScreenWhenStarted.Control = this.rdoStarupFullScreen;
            this.lFullScreenWhenStarted.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).CustomizationFormText = "程序启动默认全屏";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).Location = new System.Drawing.Point(0, 423);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).Name = "lFullScreenWhenStarted";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).Size = new System.Drawing.Size(477, 32);
            this.lFullScreenWhenStarted.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).Text = "程序启动全屏显示";
            this.lFullScreenWhenStarted.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFullScreenWhenStarted)).TextToControlDistance = 5;
            this.lColor4SelectedAlgorithmTool.Control = this.colorPickTileBorder;
            this.lColor4SelectedAlgorithmTool.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).CustomizationFormText = "工具选中边框颜色";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).Location = new System.Drawing.Point(0, 224);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).Name = "lColor4SelectedAlgorithmTool";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).Size = new System.Drawing.Size(477, 32);
            this.lColor4SelectedAlgorithmTool.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).Text = "工具选中边框颜色";
            this.lColor4SelectedAlgorithmTool.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4SelectedAlgorithmTool)).TextToControlDistance = 5;
            this.lColor4AlgorithmToolFont.Control = this.colorTileItemForce;
            this.lColor4AlgorithmToolFont.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).CustomizationFormText = "工具字体颜色";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).Location = new System.Drawing.Point(0, 192);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).Name = "lColor4AlgorithmToolFont";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).Size = new System.Drawing.Size(477, 32);
            this.lColor4AlgorithmToolFont.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).Text = "工具字体颜色";
            this.lColor4AlgorithmToolFont.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lColor4AlgorithmToolFont)).TextToControlDistance = 5;
            this.lImageRatio4UI.Control = this.spinRenderImageScale;
            this.lImageRatio4UI.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).CustomizationFormText = "界面刷图缩放比例";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).Location = new System.Drawing.Point(0, 352);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).Name = "lImageRatio4UI";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).Size = new System.Drawing.Size(477, 32);
            this.lImageRatio4UI.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).Text = "界面刷图缩放比例";
            this.lImageRatio4UI.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lImageRatio4UI)).TextToControlDistance = 5;
            this.lStartMonitoringWhenStarted.Control = this.rdoStarupStartListening;
            this.lStartMonitoringWhenStarted.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).CustomizationFormText = "程序启动开启监听";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).Location = new System.Drawing.Point(0, 455);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).Name = "lStartMonitoringWhenStarted";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).Size = new System.Drawing.Size(477, 32);
            this.lStartMonitoringWhenStarted.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).Text = "程序启动开启监听";
            this.lStartMonitoringWhenStarted.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lStartMonitoringWhenStarted)).TextToControlDistance = 5;
            this.lFontSize.Control = this.cmbFontSize;
            this.lFontSize.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).CustomizationFormText = "字体大小";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).Location = new System.Drawing.Point(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).Name = "lFontSize";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).Size = new System.Drawing.Size(477, 32);
            this.lFontSize.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).Text = "字体大小";
            this.lFontSize.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.lFontSize)).TextToControlDistance = 5;
            this.emptySpaceItem2.AllowHotTrack = false;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem2)).Location = new System.Drawing.Point(0, 552);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem2)).Name = "emptySpaceItem2";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem2)).Size = new System.Drawing.Size(477, 13);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem2)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.Control = this.rdoResetStatisticsInfoAfterStartingApplication;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Location = new System.Drawing.Point(0, 384);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).MaxSize = new System.Drawing.Size(0, 42);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).MinSize = new System.Drawing.Size(1, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Name = "layoutControlItem2";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Size = new System.Drawing.Size(477, 39);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Text = "启动软件重置统计数据";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).TextToControlDistance = 5;
            this.layoutControlItem20.Control = this.seMinDiskFreeSpace4RawImage;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Location = new System.Drawing.Point(0, 487);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).MinSize = new System.Drawing.Size(176, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Name = "layoutControlItem20";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Size = new System.Drawing.Size(477, 32);
            this.layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Text = "保存原始图片最少磁盘空间(GB)";
            this.layoutControlItem20.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).TextToControlDistance = 5;
            this.layoutControlItem34.Control = this.seMinDiskFreeSpace4NgImage;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem34)).Location = new System.Drawing.Point(0, 519);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem34)).Name = "layoutControlItem34";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem34)).Size = new System.Drawing.Size(477, 33);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem34)).Text = "保存NG图片最少磁盘空间(GB)";
            this.layoutControlItem34.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem34)).TextSize = new System.Drawing.Size(192, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem34)).TextToControlDistance = 5;
            ((System.Windows.Forms.Control)(this.tbpgSecurity)).Controls.Add(this.lytctrlSecuritySetting);
            ((System.Windows.Forms.Control)(this.tbpgSecurity)).Controls.Add(this.btnSaveSecuritySetting);
            ((System.Windows.Forms.Control)(this.tbpgSecurity)).Controls.Add(this.ckbEnablePassword);
            ((System.Windows.Forms.Control)(this.tbpgSecurity)).Name = "tbpgSecurity";
            this.tbpgSecurity.Size = new System.Drawing.Size(497, 584);
            ((System.Windows.Forms.Control)(this.tbpgSecurity)).Text = "安全";
            this.lytctrlSecuritySetting.AllowCustomization = false;
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Controls.Add(this.txtNewPassword);
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Controls.Add(this.txtConfirmPassword);
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Controls.Add(this.spnInterval);
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Controls.Add(this.txtOldPassword);
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Location = new System.Drawing.Point(9, 66);
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Name = "lytctrlSecuritySetting";
            this.lytctrlSecuritySetting.Root = this.layoutControlGroup11;
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Size = new System.Drawing.Size(474, 150);
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).TabIndex = 7;
            ((System.Windows.Forms.Control)(this.lytctrlSecuritySetting)).Text = "layoutControl5";
            ((System.Windows.Forms.Control)(this.txtNewPassword)).Location = new System.Drawing.Point(135, 45);
            ((System.Windows.Forms.Control)(this.txtNewPassword)).Name = "txtNewPassword";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtNewPassword.Properties)).AutoHeight = false;
            this.txtNewPassword.Properties.MaxLength = 20;
            this.txtNewPassword.Properties.PasswordChar = '*';
            ((System.Windows.Forms.Control)(this.txtNewPassword)).Size = new System.Drawing.Size(327, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.txtNewPassword)).StyleController = this.lytctrlSecuritySetting;
            ((System.Windows.Forms.Control)(this.txtNewPassword)).TabIndex = 5;
            ((DevExpress.XtraEditors.BaseEdit)(this.txtConfirmPassword)).EditValue = "";
            ((System.Windows.Forms.Control)(this.txtConfirmPassword)).Location = new System.Drawing.Point(135, 77);
            ((System.Windows.Forms.Control)(this.txtConfirmPassword)).Name = "txtConfirmPassword";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtConfirmPassword.Properties)).AutoHeight = false;
            this.txtConfirmPassword.Properties.MaxLength = 20;
            this.txtConfirmPassword.Properties.PasswordChar = '*';
            ((System.Windows.Forms.Control)(this.txtConfirmPassword)).Size = new System.Drawing.Size(327, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.txtConfirmPassword)).StyleController = this.lytctrlSecuritySetting;
            ((System.Windows.Forms.Control)(this.txtConfirmPassword)).TabIndex = 6;
            ((DevExpress.XtraEditors.BaseEdit)(this.spnInterval)).EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.spnInterval)).Location = new System.Drawing.Point(135, 109);
            ((System.Windows.Forms.Control)(this.spnInterval)).Name = "spnInterval";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.spnInterval.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.spnInterval.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnInterval.Properties.IsFloatValue = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.spnInterval.Properties)).Mask.EditMask = "N00";
            this.spnInterval.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spnInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.spnInterval)).Size = new System.Drawing.Size(327, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.spnInterval)).StyleController = this.lytctrlSecuritySetting;
            ((System.Windows.Forms.Control)(this.spnInterval)).TabIndex = 7;
            ((System.Windows.Forms.Control)(this.txtOldPassword)).Location = new System.Drawing.Point(135, 13);
            ((System.Windows.Forms.Control)(this.txtOldPassword)).Name = "txtOldPassword";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtOldPassword.Properties)).AutoHeight = false;
            this.txtOldPassword.Properties.MaxLength = 20;
            this.txtOldPassword.Properties.PasswordChar = '*';
            ((System.Windows.Forms.Control)(this.txtOldPassword)).Size = new System.Drawing.Size(327, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.txtOldPassword)).StyleController = this.lytctrlSecuritySetting;
            ((System.Windows.Forms.Control)(this.txtOldPassword)).TabIndex = 4;
            ((DevExpress.XtraLayout.LayoutGroup)(this.layoutControlGroup11)).EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraLayout.LayoutGroup)(this.layoutControlGroup11)).GroupBordersVisible = false;
            ((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.layoutControlGroup11.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem66,
            this.layoutControlItem67,
            this.layoutControlItem68,
            this.layoutControlItem65});
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup11)).Name = "layoutControlGroup11";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup11)).Size = new System.Drawing.Size(474, 150);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup11)).TextVisible = false;
            this.layoutControlItem66.Control = this.txtNewPassword;
            this.layoutControlItem66.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).CustomizationFormText = "新密码";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).Location = new System.Drawing.Point(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).MinSize = new System.Drawing.Size(178, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).Name = "layoutControlItem66";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).Size = new System.Drawing.Size(454, 32);
            this.layoutControlItem66.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).Text = "新密码";
            this.layoutControlItem66.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).TextSize = new System.Drawing.Size(120, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem66)).TextToControlDistance = 3;
            this.layoutControlItem67.Control = this.txtConfirmPassword;
            this.layoutControlItem67.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).CustomizationFormText = "确认密码";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).Location = new System.Drawing.Point(0, 64);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).MinSize = new System.Drawing.Size(178, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).Name = "layoutControlItem67";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).Size = new System.Drawing.Size(454, 32);
            this.layoutControlItem67.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).Text = "确认密码";
            this.layoutControlItem67.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).TextSize = new System.Drawing.Size(120, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem67)).TextToControlDistance = 3;
            this.layoutControlItem68.Control = this.spnInterval;
            this.layoutControlItem68.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).CustomizationFormText = "重输密码间隔（分钟）";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).Location = new System.Drawing.Point(0, 96);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).MinSize = new System.Drawing.Size(178, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).Name = "layoutControlItem68";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).Size = new System.Drawing.Size(454, 32);
            this.layoutControlItem68.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).Text = "重输密码间隔（分钟）";
            this.layoutControlItem68.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).TextSize = new System.Drawing.Size(120, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem68)).TextToControlDistance = 3;
            this.layoutControlItem65.Control = this.txtOldPassword;
            this.layoutControlItem65.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).CustomizationFormText = "旧密码";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).MaxSize = new System.Drawing.Size(0, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).MinSize = new System.Drawing.Size(178, 32);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).Name = "layoutControlItem65";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).Size = new System.Drawing.Size(454, 32);
            this.layoutControlItem65.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).Text = "旧密码";
            this.layoutControlItem65.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).TextSize = new System.Drawing.Size(120, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem65)).TextToControlDistance = 3;
            ((System.Windows.Forms.Control)(this.btnSaveSecuritySetting)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)(this.btnSaveSecuritySetting)).Location = new System.Drawing.Point(397, 24);
            ((System.Windows.Forms.Control)(this.btnSaveSecuritySetting)).Name = "btnSaveSecuritySetting";
            ((System.Windows.Forms.Control)(this.btnSaveSecuritySetting)).Size = new System.Drawing.Size(75, 25);
            ((System.Windows.Forms.Control)(this.btnSaveSecuritySetting)).TabIndex = 6;
            ((System.Windows.Forms.Control)(this.btnSaveSecuritySetting)).Text = "保存";
            ((System.Windows.Forms.Control)(this.btnSaveSecuritySetting)).Click += new System.EventHandler(this.btnSaveSecuritySetting_Click);
            ((System.Windows.Forms.Control)(this.ckbEnablePassword)).Location = new System.Drawing.Point(20, 21);
            ((System.Windows.Forms.Control)(this.ckbEnablePassword)).Name = "ckbEnablePassword";
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)(this.ckbEnablePassword.Properties)).Caption = "启用密码";
            ((System.Windows.Forms.Control)(this.ckbEnablePassword)).Size = new System.Drawing.Size(75, 19);
            ((System.Windows.Forms.Control)(this.ckbEnablePassword)).TabIndex = 5;
            this.ckbEnablePassword.CheckedChanged += new System.EventHandler(this.ckbEnablePassword_CheckedChanged);
            ((System.Windows.Forms.Control)(this.xtraTabPageSetting1)).Controls.Add(this.layoutControlDefault);
            ((System.Windows.Forms.Control)(this.xtraTabPageSetting1)).Name = "xtraTabPageSetting1";
            this.xtraTabPageSetting1.PageVisible = false;
            this.xtraTabPageSetting1.Size = new System.Drawing.Size(497, 587);
            ((System.Windows.Forms.Control)(this.xtraTabPageSetting1)).Text = "项目配置";
            this.layoutControlDefault.AllowCustomization = false;
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.chkAutoResetSequence);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.txtDetectionObjectPoolSize);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.txtY4NgAlgorithmToolId);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.txtX4NgAlgorithmToolId);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.spnEdtFontSize);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.spnEdtPenWidth);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.rdgrpDisplayNgAlogrithmToolIds);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.rdoDetectFeedMode);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.rdoSaveNgRoi);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.lblSaveNgResolution);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.spinSaveNgResolution);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.cmbSaveNgFormat);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.cmbSaveRawFormat);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.rdoSaveNgImage);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.chkIsOnlyNGRoi);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.chkIsEnableRenderCamera);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.spinRenderCameraInterval);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.radioDetectRefreshMode);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.spinUiRefreshInterval);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.radioDetectMode);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.rdoSaveRawImage);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.spinSaveRawResolution);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.lblSaveRawResolution);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.UnitType);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Controls.Add(this.textBox1);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.layoutControlDefault.HiddenItems)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Name = "layoutControlDefault";
            this.layoutControlDefault.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(706, 132, 458, 422);
            this.layoutControlDefault.Root = this.layoutControlGroup1;
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Size = new System.Drawing.Size(497, 587);
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).TabIndex = 1;
            ((System.Windows.Forms.Control)(this.layoutControlDefault)).Text = "layoutControl1";
            ((DevExpress.XtraEditors.BaseEdit)(this.chkAutoResetSequence)).EditValue = true;
            ((System.Windows.Forms.Control)(this.chkAutoResetSequence)).Location = new System.Drawing.Point(325, 365);
            ((System.Windows.Forms.Control)(this.chkAutoResetSequence)).Name = "chkAutoResetSequence";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.chkAutoResetSequence.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)(this.chkAutoResetSequence.Properties)).Caption = "是否自动重置物料序号";
            ((System.Windows.Forms.Control)(this.chkAutoResetSequence)).Size = new System.Drawing.Size(160, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.chkAutoResetSequence)).StyleController = this.layoutControlDefault;
            ((System.Windows.Forms.Control)(this.chkAutoResetSequence)).TabIndex = 28;
            ((DevExpress.XtraEditors.BaseEdit)(this.txtDetectionObjectPoolSize)).EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.txtDetectionObjectPoolSize)).Location = new System.Drawing.Point(209, 365);
            ((System.Windows.Forms.Control)(this.txtDetectionObjectPoolSize)).Name = "txtDetectionObjectPoolSize";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtDetectionObjectPoolSize.Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.txtDetectionObjectPoolSize.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDetectionObjectPoolSize.Properties.IsFloatValue = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.txtDetectionObjectPoolSize.Properties)).MaxLength = 3;
            this.txtDetectionObjectPoolSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDetectionObjectPoolSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)(this.txtDetectionObjectPoolSize)).Size = new System.Drawing.Size(112, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.txtDetectionObjectPoolSize)).StyleController = this.layoutControlDefault;
            ((System.Windows.Forms.Control)(this.txtDetectionObjectPoolSize)).TabIndex = 25;
            ((DevExpress.XtraEditors.BaseEdit)(this.txtY4NgAlgorithmToolId)).EditValue = "50";
            ((System.Windows.Forms.Control)(this.txtY4NgAlgorithmToolId)).Location = new System.Drawing.Point(365, 301);
            ((System.Windows.Forms.Control)(this.txtY4NgAlgorithmToolId)).Name = "txtY4NgAlgorithmToolId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtY4NgAlgorithmToolId.Properties)).AutoHeight = false;
            this.txtY4NgAlgorithmToolId.Properties.Mask.EditMask = "[1-9][0-9]{1,4}";
            this.txtY4NgAlgorithmToolId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            ((System.Windows.Forms.Control)(this.txtY4NgAlgorithmToolId)).Size = new System.Drawing.Size(120, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.txtY4NgAlgorithmToolId)).StyleController = this.layoutControlDefault;
            ((System.Windows.Forms.Control)(this.txtY4NgAlgorithmToolId)).TabIndex = 27;
            ((DevExpress.XtraEditors.BaseEdit)(this.txtX4NgAlgorithmToolId)).EditValue = "50";
            ((System.Windows.Forms.Control)(this.txtX4NgAlgorithmToolId)).Location = new System.Drawing.Point(233, 301);
            ((System.Windows.Forms.Control)(this.txtX4NgAlgorithmToolId)).Name = "txtX4NgAlgorithmToolId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtX4NgAlgorithmToolId.Properties)).AutoHeight = false;
            this.txtX4NgAlgorithmToolId.Properties.Mask.EditMask = "[1-9][0-9]{1,4}";
            this.txtX4NgAlgorithmToolId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            ((System.Windows.Forms.Control)(this.txtX4NgAlgorithmToolId)).Size = new System.Drawing.Size(120, 28);
            ((DevExpress.XtraEditors.BaseControl)(this.txtX4NgAlgorithmToolId)).StyleController = this.layoutControlDefault;
            ((System.Windows.Forms.Control)(this.txtX4NgAlgorithmToolId)).TabIndex = 27;
        }
    }
}
