/*
 * Finishes the form's designer setup, adding two yes/no save options, then ends deferred
 * initialization and layout.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    public partial class FrmProject : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// The EndInit and ResumeLayout calls come last, so controls apply their settings only
        /// after all properties are assigned.
        /// </summary>
        private void InitializeComponentPart5()
        {

            this.layoutControlItem68.Name = "layoutControlItem68";
            this.layoutControlItem68.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem68.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem68.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem68.Size = new System.Drawing.Size(506, 32);
            this.layoutControlItem68.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem68.Text = "结果图像保存NG算法ROI";
            this.layoutControlItem68.TextSize = new System.Drawing.Size(180, 21);

            // 
            // rdoSaveOkAlgorithmResult
            // 
            this.rdoSaveOkAlgorithmResult.EditValue = false;
            this.rdoSaveOkAlgorithmResult.Location = new System.Drawing.Point(197, 274);
            this.rdoSaveOkAlgorithmResult.Name = "rdoSaveOkAlgorithmResult";
            this.rdoSaveOkAlgorithmResult.Properties.Columns = 2;
            this.rdoSaveOkAlgorithmResult.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是")});
            this.rdoSaveOkAlgorithmResult.Size = new System.Drawing.Size(317, 28);
            this.rdoSaveOkAlgorithmResult.StyleController = this.layoutControlDefault;
            this.rdoSaveOkAlgorithmResult.TabIndex = 12;

            // 
            // rdoSaveNgAlgorithmResult
            // 
            this.rdoSaveNgAlgorithmResult.EditValue = false;
            this.rdoSaveNgAlgorithmResult.Location = new System.Drawing.Point(197, 306);
            this.rdoSaveNgAlgorithmResult.Name = "rdoSaveNgAlgorithmResult";
            this.rdoSaveNgAlgorithmResult.Properties.Columns = 2;
            this.rdoSaveNgAlgorithmResult.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "否"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "是")});
            this.rdoSaveNgAlgorithmResult.Size = new System.Drawing.Size(317, 28);
            this.rdoSaveNgAlgorithmResult.StyleController = this.layoutControlDefault;
            this.rdoSaveNgAlgorithmResult.TabIndex = 12;

            // 
            // layoutControlItem69
            // 
            this.layoutControlItem69.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem69.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem69.Control = this.rdoSaveOkAlgorithmResult;
            this.layoutControlItem69.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem69.Location = new System.Drawing.Point(0, 352);
            this.layoutControlItem69.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem69.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem69.Name = "layoutControlItem69";
            this.layoutControlItem69.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem69.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem69.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem69.Size = new System.Drawing.Size(506, 32);
            this.layoutControlItem69.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem69.Text = "结果图像保存OK算法结果";
            this.layoutControlItem69.TextSize = new System.Drawing.Size(180, 21);

            // 
            // layoutControlItem70
            // 
            this.layoutControlItem70.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem70.AppearanceItemCaptionDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem70.Control = this.rdoSaveNgAlgorithmResult;
            this.layoutControlItem70.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem70.Location = new System.Drawing.Point(0, 384);
            this.layoutControlItem70.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItem70.MinSize = new System.Drawing.Size(179, 32);
            this.layoutControlItem70.Name = "layoutControlItem70";
            this.layoutControlItem70.OptionsPrint.AppearanceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem70.OptionsPrint.AppearanceItemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem70.OptionsPrint.AppearanceItemText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.layoutControlItem70.Size = new System.Drawing.Size(506, 32);
            this.layoutControlItem70.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem70.Text = "结果图像保存NG算法结果";
            this.layoutControlItem70.TextSize = new System.Drawing.Size(180, 21);

            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(561, 767);
            this.Controls.Add(this.groupMainContainer);
            this.Controls.Add(this.pnlBottomButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmProject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmBase";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmProject_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).EndInit();
            this.pnlBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).EndInit();
            this.groupMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
            this.mainXtraTabControl.ResumeLayout(false);
            this.xtraTabPageBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBase)).EndInit();
            this.layoutControlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookupPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmeDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutTitleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            this.xtraTabPageSetting1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDefault)).EndInit();
            this.layoutControlDefault.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSaveOkImageFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxQueueSize4DetectionInProcess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoResetSequence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetectionObjectPoolSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtY4NgAlgorithmToolId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtX4NgAlgorithmToolId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtPenWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgrpDisplayNgAlogrithmToolIds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoDetectFeedMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveOkAlgorithmRoi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveNgResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSaveRawFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveNgImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsOnlyNGRoi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsEnableRenderCamera.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRenderCameraInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDetectRefreshMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUiRefreshInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDetectMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveRawImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveRawResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoUsingBarCodeAsImageFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveOkImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSaveNgImageFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.图像线宽)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem61)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem62)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem65)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem66)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem67)).EndInit();
            this.xtraTabPageSetting2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLighting)).EndInit();
            this.layoutControlLighting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbIOBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLightControllerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnLightControllerChannels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLightControllerBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLightControllerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIoBrand)).EndInit();
            this.xtraTabPageSetting3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlFTP)).EndInit();
            this.layoutControlFTP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            this.xtraTabPageSetting4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPLCTimeOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPLCBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            this.tbpComSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCOMEndChars.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerStopBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerDataBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerParity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerBaudRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComControllerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).EndInit();
            this.tbpBarCodeScanner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpBarCodeValidOrNot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeMaxLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCodeMinLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpContinueDetectionForInvalidBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpNeed2VerifyWorkpieceBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBarCodeScanners.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpEnable2KeyInBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpNeed2VerifyLotBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem58)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem59)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem57)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem63)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem64)).EndInit();
            this.xtraTabPageVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlVariables)).EndInit();
            this.layoutControlVariables.ResumeLayout(false);
            this.xtraScrollableControlVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGlobalVariableView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTxtEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCodeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopVariableBar)).EndInit();
            this.pnlTopVariableBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smallIcoList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupVariableT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveNgAlgorithmRoi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem68)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveOkAlgorithmResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSaveNgAlgorithmResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem69)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem70)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
