/*
 * Handles the reference-image part of a die-cutting setup dialog: loading camera and colour
 * settings into the editors, capturing the canvas image as a stored reference image, deleting
 * reference images, and committing workpiece, layout and camera parameters on OK.
 * InitImageProcessFlow must run first, because every handler reads the _imageProcessFlow it
 * resolves and the _cameraOld it records. _baseImagesList is shared state: its keys are
 * reference-image codes, and they stay in step with the flow's ReferenceImages through save and
 * delete. RenderImageListBox rebuilds the visible list from those keys. OnHandleDestroyed disposes
 * the thumbnails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.PluginCore;
using SysaLix.Plugin.Cameras.VirtualCamera;
using SysaLix.PluginCore.Json;
using LocalFileCamera = SysaLix.EVSCore.Camera.Default.LocalFileCamera;
using DevExpress.XtraEditors;
using SysaLix.EasyCanvas;
using SysaLix.EVSCore.Camera;
using SysaLix.GeneralDieCuttingInspectionSystem;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 达成背光图像设置
    /// </summary>
    public partial class FrmRegisterCuttingReferenceImage : RibbonForm
    {
        /// <summary>
        /// Resolves the image process flow for _ccdIndex and copies its first camera config into
        /// the editors. On a null flow it shows an error and returns early, leaving every later
        /// field unset.
        /// </summary>
        private void InitImageProcessFlow()
        {
            _imageProcessFlow = UiInteractionMgr.GetImageProcessFlow(_ccdIndex);

            if (_imageProcessFlow == null)
            {
                XtraMessageBox.Show("当前检测CCD配置信息异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            cbCamera4ImageCutting.SelectedIndex = _ccdIndex;
            // The colour-space combo index is the enum's integer value, so the combo items must
            // follow the enum order.
            comboBoxEdit1.SelectedIndex = (int)_imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.ColorSpace;
            // _cameraOld is kept so BtnOK_Click can put back the flow's own camera after the swap
            // below.
            _cameraOld = _imageProcessFlow.Camera;
            if (_ccdIndex == 1)
            {
                // For CCD index 1, the camera of flow 0 is attached to this flow for capturing.
                _imageProcessFlow.Camera = ProjectManager.CurrentProject.GetImageProcessFlow(0).Camera; //用于采集背光图像，默认为背光 / 使用COMS关联的相机来采集
            }
            _bayerPixelFormat = GetBayerPixelFormat();

            // Camera type and channel controls are enabled only for a non-empty pixel format other
            // than MONO8, so mono cameras cannot toggle Bayer-to-gray conversion.
            rgCameraType.Enabled = pnlChannel.Enabled = _bayerPixelFormat.Length > 0 && _bayerPixelFormat != MONO8;

            // Radio index 1 means Bayer-to-gray is applied; any ApplyBayer2Gray value other than
            // false selects it, and false selects index 0.
            rgCameraType.SelectedIndex = _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.ApplyBayer2Gray != false ? 1 : 0;
            ckeR.Checked = _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.UseChannelR;
            ckeG.Checked = _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.UseChannelG;
            ckeB.Checked = _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.UseChannelB;

            // The stored channel choices are pushed into the live camera's config, so later
            // captures in this form use the saved R/G/B selection.
            _imageProcessFlow.Camera.Config.Bayer2GrayConfig.UseChannelR = _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.UseChannelR;
            _imageProcessFlow.Camera.Config.Bayer2GrayConfig.UseChannelG = _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.UseChannelG;
            _imageProcessFlow.Camera.Config.Bayer2GrayConfig.UseChannelB = _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig.UseChannelB;

            seExposure.EditValue = _imageProcessFlow.CameraConfigs[0].CameraParamInfo.ExposureInUs;
            // GetParamLimit is read as a two-element list: element 0 is the gain minimum and
            // element 1 the maximum.
            List<float> minMaxValue = _imageProcessFlow.Camera.GetParamLimit();
            seGain.Properties.MinValue = (decimal)minMaxValue[0];
            seGain.Properties.MaxValue = (decimal)minMaxValue[1];
            seGain.EditValue = _imageProcessFlow.CameraConfigs[0].CameraParamInfo.Gain;
            seGamma.EditValue = _imageProcessFlow.CameraConfigs[0].CameraParamInfo.Gamma[0];
            // PolarizingRatio is indexed by the flow's Index, not by _ccdIndex.
            sePolarizingRatio.EditValue = SettingManager.ProjectSetting.PolarizingRatio[_imageProcessFlow.Index];
            if (_imageProcessFlow.Camera is VirtualCamera)
            {
                pnlPolarizing.Visible = true;
            }

            // Only non-file cameras are bound to the live viewer. When the device is online and
            // the motion card is not connected, the viewer is left unbound and only an error is
            // shown.
            if (!(_imageProcessFlow.Camera is LocalFileCamera)) // 在线镜头
            {
                if (!SettingManager.DeviceSetting.IsOffline && !DeviceManager.Instance.MotionCardConnected)
                {
                    XtraMessageBox.Show("运动控制卡连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    cameraViewer.SetCameraInfo(_imageProcessFlow.Camera, _imageProcessFlow.CameraConfigs[0]);
                    _imageProcessFlow.Camera.SetGamma(_imageProcessFlow.CameraConfigs[0].CameraParamInfo.Gamma[0]);
                }
            }

            // The thumbnail list is rebuilt from the flow's reference images. Entries whose bitmap
            // is null are skipped, so the list keys can be fewer than ReferenceImages.
            _baseImagesList.Images.Clear();
            foreach (IReferenceImage baseImage in _imageProcessFlow.ReferenceImages.Values)
            {
                if (baseImage?.BitmapImage == null)
                {
                    continue;
                }
                Image image = CreateImageListThumb(baseImage.DisplayImage);
                _baseImagesList.Images.Add(image, baseImage.Code);
            }
        }

        /// <summary>
        /// Thumbnails are created with GetThumbnailImage and owned by these image lists, so each is
        /// disposed before the lists are cleared and the base handle is destroyed.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            foreach (DevExpress.Utils.ImageInfo imageInfo in _baseImagesList.Images.InnerImages)
            {
                imageInfo.Image?.Dispose();
            }
            _baseImagesList.Clear();

            foreach (DevExpress.Utils.ImageInfo imageInfo in _previewImageList.Images.InnerImages)
            {
                imageInfo.Image?.Dispose();
            }
            _previewImageList.Clear();

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Sends the exposure and gain stored in the flow's first camera config back to the camera
        /// before closing with Cancel.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            _imageProcessFlow.Camera.SetExposure(_imageProcessFlow.CameraConfigs[0].CameraParamInfo.ExposureInUs);
            _imageProcessFlow.Camera.SetGain(_imageProcessFlow.CameraConfigs[0].CameraParamInfo.Gain);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Checks the inputs, then writes all settings and saves them. Any failed check returns
        /// early with the form still open and nothing persisted.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            SettingManager.ProjectSetting.Camera4ImageCutting = _ccdIndex;
            SettingManager.ProjectSetting.ImageCuttingByAI = false;

            // When any reference image is registered, the position-correction tool must already
            // have a detection reference image.
            if (registerImageListBox.ItemCount > 0)
            {
                if (SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool?.DetectionReferenceImage == null)
                {
                    XtraMessageBox.Show("请先设置背光图像的位置补正参数", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Heights below 0.5 mm are rejected outright and tab page 2 is shown so the value can
            // be corrected.
            if (Convert.ToSingle(seWorkpieceLengthH.EditValue) < 0.5)
            {
                XtraMessageBox.Show("请输入正确的物料高度", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                xtraTabControl1.SelectedTabPageIndex = 2;
                return;
            }

            // ImageCuttingByAI was set to false at the start of this handler, so these height and
            // gap checks run on every OK.
            if (!SettingManager.ProjectSetting.ImageCuttingByAI)
            {
                // Heights from 0.5 up to just under 3 mm need a Yes confirmation; answering No
                // returns to tab page 2.
                if (Convert.ToSingle(seWorkpieceLengthH.EditValue) < 3)
                {
                    if (XtraMessageBox.Show("确认物料高度为 " + seWorkpieceLengthH.Text + "mm 吗？高度过小，可能会漏切物料", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        xtraTabControl1.SelectedTabPageIndex = 2;
                        return;
                    }
                }

                // The height must be below the view height minus the margin: with CameraViewHeight
                // 40 and margin 5, 35 and above are rejected.
                if (Convert.ToSingle(seWorkpieceLengthH.EditValue) >= SettingManager.DeviceSetting.CameraViewHeight - SettingManager.DeviceSetting.Margin4WorkpieceHeightInMm)
                {
                    XtraMessageBox.Show(string.Format("物料高度不能大于视野高度{0:F1}", SettingManager.DeviceSetting.CameraViewHeight - SettingManager.DeviceSetting.Margin4WorkpieceHeightInMm),
                        "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    xtraTabControl1.SelectedTabPageIndex = 2;
                    return;
                }

                // Under the big-workpiece policy, an enabled horizontal gap of exactly 0 blocks
                // saving.
                if (SettingManager.ProjectSetting.UseBigWorkpiecePolicy && seGapH.Enabled && Convert.ToSingle(seGapH.EditValue) == 0.0)
                {
                    XtraMessageBox.Show("请先设置物料间距", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabControl1.SelectedTabPageIndex = 2;
                    return;
                }
            }

            // An empty rows box counts as 0. The user is still asked to confirm, and 0 leaves Rows
            // and the mark items unchanged.
            int rows = !String.IsNullOrWhiteSpace(txtRows.Text) ? Convert.ToInt32(txtRows.Text) : 0;
            if (XtraMessageBox.Show(string.Format("确认行数为 【{0}】吗？", rows), "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            SettingManager.ProjectSetting.WorkpieceSetting.Tolerance = (int)seTolerance.Value;
            SettingManager.ProjectSetting.WorkpieceSetting.IsReverse = ceIsReverse.Checked;
            SettingManager.ProjectSetting.WorkpieceSetting.DepolishedDegree = _depolishedDegree;
            SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceAreaSize = (int)seWorkpieceAreaSize.Value;
            // The minimum area is stored as a ratio of the workpiece area, for example 2000 /
            // 10000 gives 0.2.
            SettingManager.ProjectSetting.WorkpieceSetting.Ratio4MinAreaSize = (float)((float)(seCuttingImageMinAreaSize.Value / seWorkpieceAreaSize.Value));
            SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4H = (int)spWorkpieceImageMargin4H.Value;
            SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4V = (int)spWorkpieceImageMargin4V.Value;

            // The measured area is saved only when both width and height are positive, so an
            // unmeasured area keeps the previous AreaInfo.
            if (_areaInfo.width > 0 && _areaInfo.height > 0)
            {
                SettingManager.ProjectSetting.WorkpieceSetting.AreaInfo = _areaInfo;
            }

            if (rows > 0)
            {
                SettingManager.ProjectSetting.WorkpieceSetting.Rows = rows;
                SettingManager.ProjectSetting.WorkpieceSetting.BandLeftEdge = _leftEdge;
                SettingManager.ProjectSetting.WorkpieceSetting.BandRightEdge = _rightEdge;

                // One mark item per row count is ensured, keyed by 1-based column: Rows 3 gives
                // columns 1, 2, 3.
                int columns = SettingManager.ProjectSetting.WorkpieceSetting.Rows;
                for (int c = 0; c < columns; c++)
                {
                    int markColumn = c + 1;
                    MarkItem mi = new MarkItem()
                    {
                        Column = markColumn,
                        OffsetX = 0,
                        OffsetY = 0,
                        Enable = true,
                    };
                    // Existing mark items keep their offsets and enable state; only missing
                    // columns get a default item.
                    if (!SettingManager.ProjectSetting.MarkSetting.MarkItems.ContainsKey(mi.Column))
                    {
                        SettingManager.ProjectSetting.MarkSetting.MarkItems[mi.Column] = mi;
                    }
                }
            }

            // Reference lengths are read from text boxes only when the canvas holds an image;
            // otherwise the earlier values stay.
            if (canvas4WorkpieceImage.Canvas.Image != null)
            {
                SettingManager.ProjectSetting.WorkpieceSetting.ReferenceLengthHInMm = Convert.ToSingle(txtWorkpieceReferenceLengthH.Text);
                SettingManager.ProjectSetting.WorkpieceSetting.ReferenceLengthVInMm = Convert.ToSingle(txtWorkpieceReferenceLengthV.Text);
            }

            SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm = Convert.ToSingle(seWorkpieceLengthH.EditValue);
            SettingManager.ProjectSetting.WorkpieceSetting.LengthVInMm = Convert.ToSingle(seWorkpieceLengthV.EditValue);
            SettingManager.ProjectSetting.BeltHeightMm = Convert.ToSingle(spBeltHeight.EditValue);
            // A mark width of 0 gets a default: 2 mm for workpieces longer than 3 mm, otherwise
            // half the length, so 2 mm gives 1 mm.
            if (SettingManager.ProjectSetting.MarkSetting.WidthMm == 0)
            {
                SettingManager.ProjectSetting.MarkSetting.WidthMm = SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm > 3 ? 2 : SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm / 2;
            }

            SettingManager.ProjectSetting.WorkpieceSetting.GapHInMm = Convert.ToSingle(seGapH.EditValue);
            SettingManager.ProjectSetting.WorkpieceSetting.GapVInMm = Convert.ToSingle(seGapV.EditValue);
            SettingManager.ProjectSetting.WorkpieceSetting.MultiDirection = ckbMultiDirection.Checked;
            SettingManager.ProjectSetting.WorkpieceSetting.AdjustAngle = Convert.ToSingle(seAdjustAngle.Value);
            SettingManager.ProjectSetting.UsePolaroid = ckbPolaroid.Checked;
            SettingManager.ProjectSetting.PolaroidAngle = Convert.ToSingle(sePolaroidAngle.EditValue);

            // The stored project setting wrapper is loaded and its Setting is replaced with the
            // in-memory ProjectSetting before it is saved.
            var setting = ProjectManager.CurrentProject.LoadSetting<EVSLib.Settings.ProjectSetting>(ProjectSettingType.Project, false);
            setting.Setting = SettingManager.ProjectSetting;
            if (_areaInfo.height > 0)
            {
                int padding = 3;
                // Queue size is image height over area height, times 1.5, truncated, then times
                // Rows and 3. For example 3000/500 gives 6, times 1.5 gives 9, then 9×4 rows×3
                // gives 108.
                int maxQueueSize = (int)(SettingManager.DeviceSetting.CameraImageHeight / _areaInfo.height * 1.5) * SettingManager.ProjectSetting.WorkpieceSetting.Rows * padding;
                // The queue limit is only ever raised, never lowered, by this calculation.
                setting.MaxQueueSize4DetectionInProgress = maxQueueSize > setting.MaxQueueSize4DetectionInProgress ? maxQueueSize : setting.MaxQueueSize4DetectionInProgress;
            }

            SettingManager.ProjectSetting.LayoutSetting.EnableLayoutDetection = chkEnableLayoutDetection.Checked;
            SettingManager.ProjectSetting.LayoutSetting.EnableShortageDetection = chkEnableShortageDetection.Checked;
            SettingManager.ProjectSetting.LayoutSetting.Tolerance4HInMm =Convert.ToSingle(seTolerance4HInMm.EditValue);
            SettingManager.ProjectSetting.LayoutSetting.Tolerance4VInMm = Convert.ToSingle(seTolerance4VInMm.EditValue);
            SettingManager.ProjectSetting.LayoutSetting.Tolerance4Angle = Convert.ToSingle(seTolerance4Angle.EditValue);

            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.Project, setting);
            UpdateAlgorithmToolReferenceImage();

            var imageProcessFlow4Line1 = UiInteractionMgr.GetImageProcessFlow(0);
            // A JSON snapshot of this flow's first camera config is taken before it is changed,
            // for comparison after saving.
            var oldCamera4Line1 = JsonSerializeExtensions.Serialize(_imageProcessFlow.CameraConfigs[0]);

            if (pnlColorCamera.Visible)
            {
                // The Bayer-to-gray settings from the live camera are cloned into the stored
                // config. The flow for index 0 gets the same ApplyBayer2Gray flag.
                _imageProcessFlow.CameraConfigs[0].Bayer2GrayConfig = _imageProcessFlow.Camera.Config.Bayer2GrayConfig.SerializingClone();
                imageProcessFlow4Line1.CameraConfigs[0].Bayer2GrayConfig.ApplyBayer2Gray = _imageProcessFlow.Camera.Config.Bayer2GrayConfig.ApplyBayer2Gray;//结果应该和图像融合启用相机一致
            }
            // The camera held before InitImageProcessFlow is put back before the flows are saved.
            _imageProcessFlow.Camera = _cameraOld;
            
            _imageProcessFlow.CameraConfigs[0].CameraParamInfo.ExposureInUs = Convert.ToInt32(seExposure.EditValue);
            _imageProcessFlow.CameraConfigs[0].CameraParamInfo.Gain = Convert.ToInt32(seGain.EditValue);
            _imageProcessFlow.CameraConfigs[0].CameraParamInfo.Gamma[0] = Convert.ToSingle(seGamma.EditValue);
            // The pixel format is stored as the one read during initialisation, not read again
            // from the camera.
            _imageProcessFlow.CameraConfigs[0].CameraParamInfo.PixelFormat = _bayerPixelFormat;
            _imageProcessFlow.Save();
            imageProcessFlow4Line1.Save();

            SettingManager.ProjectSetting.PolarizingRatio[_imageProcessFlow.Index] = Convert.ToSingle(sePolarizingRatio.EditValue);
            SettingManager.SaveProjectSetting();

            var newCamera4Line1 = JsonSerializeExtensions.Serialize(_imageProcessFlow.CameraConfigs[0]);
            // When the serialized config differs from the snapshot and any blank-belt image
            // filename is set, the user is warned and CameraSettingChanged is set.
            if (oldCamera4Line1 != newCamera4Line1)
            {
                if (SettingManager.ProjectSetting.BlankImageFilenames.Any(x => x != null))
                {
                    XtraMessageBox.Show("相机参数已经改变，请重新设置空白料带图像", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CameraSettingChanged = true;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Stores the canvas image as a reference image for this flow. It makes a thumbnail, asks
        /// before overwriting an image with the same code, saves the process flows and reselects
        /// the entry.
        /// </summary>
        private void BtnSaveTo_Click(object sender, EventArgs e)
        {
            if (canvas4WorkpieceImage.Canvas.Image == null)
            {
                return;
            }
            
            CcdImage ccdImage = new CcdImage()
            {
                CcdIndex = _imageProcessFlow.Index,
                CcdConfigIndex = _imageProcessFlow.CameraConfigs.Count - 1,
                BmpData = canvas4WorkpieceImage.Canvas.Image.CloneBitmap(),
                Bmp3DData = null
            };
            // Only 8-bit or 24-bit bitmaps are accepted; other formats return without saving
            // anything.
            if (!SystemExtension.Is8Or24Bitmap(ccdImage.BmpData))
            {
                return;
            }

            Bitmap img = ccdImage.BmpData;
            Bitmap img3d = ccdImage.Bmp3DData;

            Image imageThumb = CreateImageListThumb(img);

            ReferenceImage image = new ReferenceImage(ccdImage.CcdIndex, ccdImage.CcdConfigIndex, 1, img);
            IReferenceImage selectedImage = _imageProcessFlow.GetReferenceImage(image.Code);
            // A new code adds a thumbnail. An existing code needs a Yes before its bitmap is
            // disposed and replaced; on No, the new image is disposed.
            if (selectedImage == null)
            {
                selectedImage = image;
                _baseImagesList.AddImage(imageThumb, selectedImage.Code);
            }
            else
            {
                if (XtraMessageBox.Show("基准图像已经存在，确定要用当前图像覆盖原图像吗？", "提示", MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    ((IDisposable)image).Dispose();
                    return;
                }

                selectedImage.BitmapImage?.Dispose();
                selectedImage = image;

                // The old thumbnail is disposed and replaced at the same key index, so the list
                // order and the listbox image indexes stay valid.
                int imageIndex = _baseImagesList.Images.Keys.IndexOf(selectedImage.Code);
                _baseImagesList.Images[imageIndex]?.Dispose();
                _baseImagesList.Images[imageIndex] = imageThumb;
            }
            _imageProcessFlow.AddReferenceImage(selectedImage);

            // The 3D path repeats the 2D steps, using a Z-to-2D rendering for the thumbnail and no
            // overwrite prompt.
            if (img3d != null)
            {
                var image3DThumb = CreateImageListThumb(img3d.GetZ2DImage());
                var image3d = new ReferenceImage(ccdImage.CcdIndex, ccdImage.CcdConfigIndex, 1, true, img3d);
                var selectedImage3d = _imageProcessFlow.GetReferenceImage(image3d.Code);
                if (selectedImage3d == null)
                {
                    selectedImage3d = image3d;
                    _baseImagesList.AddImage(image3DThumb, selectedImage3d.Code);
                }
                else
                {
                    selectedImage3d.BitmapImage?.Dispose();
                    selectedImage3d = image3d;

                    int imageIndex = _baseImagesList.Images.Keys.IndexOf(selectedImage3d.Code);
                    _baseImagesList.Images[imageIndex]?.Dispose();
                    _baseImagesList.Images[imageIndex] = image3DThumb;
                }
                _imageProcessFlow.AddReferenceImage(selectedImage3d);
            }

            UpdateAlgorithmToolReferenceImage();

            // The selection handler is detached while the list is rebuilt and reselected, so
            // neither step runs it.
            registerImageListBox.SelectedIndexChanged -= registerImageListBox_SelectedIndexChanged;
            RenderImageListBox();
            registerImageListBox.SelectedIndex = registerImageListBox.Items.IndexOf(selectedImage.Code);
            registerImageListBox.SelectedIndexChanged += registerImageListBox_SelectedIndexChanged;

            ProjectManager.CurrentProject.SaveProcessFlows();
        }

        /// <summary>
        /// Deletes the selected reference image together with its relevant (paired) image, after
        /// checking that no algorithm tool uses either one.
        /// </summary>
        private void BtnDelRegisterImg_Click(object sender, EventArgs e)
        {
            object selectedValue = registerImageListBox.SelectedValue;
            if (selectedValue == null)
            {
                return;
            }

            string code = selectedValue.ToString();
            IReferenceImage selectedImage = _imageProcessFlow.GetReferenceImage(code);
            if (selectedImage == null)
            {
                XtraMessageBox.Show("基准图像未找到，编号:" + code, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            OperationResult check = CheckReferenceImageCanDelete(selectedImage);
            if (!check.Success)
            {
                XtraMessageBox.Show(check.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

           
            string codeToDelte = selectedImage.Code;
            string relevantCodeToDelete = selectedImage.RelevantCode;
            // Each code is removed from the flow only when it also has a thumbnail, so an image
            // with a null bitmap, which has no thumbnail, stays in the flow.
            if (_baseImagesList.Images.Keys.Contains(codeToDelte))
            {
                _baseImagesList.Images.RemoveByName(codeToDelte);
                _imageProcessFlow.RemoveReferenceImage(codeToDelte);
            }

            if (_baseImagesList.Images.Keys.Contains(relevantCodeToDelete))
            {
                _baseImagesList.Images.RemoveByName(relevantCodeToDelete);
                _imageProcessFlow.RemoveReferenceImage(relevantCodeToDelete);
            }

            RenderImageListBox();
            // Position correction is cleared after any delete, because its detection reference
            // image may have been the one removed.
            ClearPositionCorrectionInfo();
        }

        /// <summary>
        /// Detaches the reference image from the position-correction tool, drops the tool, and
        /// saves project settings. It does nothing when no tool is set.
        /// </summary>
        private void ClearPositionCorrectionInfo()
        {
            if (SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool != null)
            {
                SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool.DetectionReferenceImage = null;
                SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool.DetectionReferenceImageCode = null;
                SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool = null;
                SettingManager.SaveProjectSetting();
            }
        }

        private void RenderImageListBox()
        {
            registerImageListBox.Items.Clear();
            // Keys are sorted for display, but each item keeps the key's original index in the
            // image list so its icon stays matched.
            string[] keys = new string[_baseImagesList.Images.Count];
            _baseImagesList.Images.Keys.CopyTo(keys, 0);
            Array.Sort(keys);
            foreach (var key in keys)
            {
                int index = _baseImagesList.Images.Keys.IndexOf(key);
                registerImageListBox.Items.Add(key, index);
            }
        }

        private Image CreateImageListThumb(Image bitmapImage)
        {
            // The abort callback always returns false, so thumbnail creation is never cancelled.
            // The size comes from _baseImagesList.ImageSize.
            Image.GetThumbnailImageAbort myCallback = () => false;
            Image thumbnailImage = bitmapImage.GetThumbnailImage(_baseImagesList.ImageSize.Width, _baseImagesList.ImageSize.Height, myCallback, IntPtr.Zero);
            return thumbnailImage;
        }

        /// <summary>
        /// Refuses deletion of a null image, and of an image whose code or relevant code is the
        /// detection reference of any tool in this flow. Blocking tools are listed as "T" plus Id,
        /// for example "T3，T7".
        /// </summary>
        private OperationResult CheckReferenceImageCanDelete(IReferenceImage referenceImage)
        {
            if (referenceImage == null)
            {
                return new OperationResult(false, "删除失败，当前基准图像不存在！");
            }

            string codeToDelte = referenceImage.Code;
            string relevantCodeToDelete = referenceImage.RelevantCode;
            var tools = _imageProcessFlow.AlgorithmTools.Values;
            var ipTools = tools.Where(x => x.DetectionReferenceImageCode == codeToDelte || x.DetectionReferenceImageCode == relevantCodeToDelete).Select(x=>"T"+x.Id).ToArray();

            if (ipTools.Length > 0)
            {
                return new OperationResult(false, "当前2D或3D基准图像已有算法工具使用,无法删除！算法工具:" + string.Join("，", ipTools));
            }
            return new OperationResult(true, "");
        }
    }
}
