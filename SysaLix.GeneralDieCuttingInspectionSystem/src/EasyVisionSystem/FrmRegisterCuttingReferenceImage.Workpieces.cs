using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using SysaLix.EasyCanvas.Objects;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using static AnalyseArea.Environment;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// The cutting of the grabbed image into workpieces, the camera's pixel format and the
    /// handlers of the workpiece set-up.
    /// </summary>
    public partial class FrmRegisterCuttingReferenceImage : RibbonForm
    {
        /// <summary>
        /// The pieces cut from the image shown, and their areas (one per piece).
        /// </summary>
        private readonly List<Bitmap> _workpieceImages = new List<Bitmap>();
        private AreaInfo[] _workpieceAreaInfos = new AreaInfo[0];

        /// <summary>
        /// Cuts the viewer's 8-bit image into workpieces with DeviceManager's white-back cutting
        /// and the editors' settings: the pieces go to the preview list and their boxes onto the
        /// preview; found count and areas, rows and band edges are shown; the first piece goes
        /// onto the workpiece canvas.
        /// </summary>
        private void GetReferenceImage()
        {
            ClearWorkpieces();
            var image = cameraViewer.Image;
            if (image == null || image.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                return;
            }

            // The margins widen every box on each side, as the cut pieces of a detection run have
            // them.
            int marginH = (int)spWorkpieceImageMargin4H.Value;
            int marginV = (int)spWorkpieceImageMargin4V.Value;
            float ratio4MinAreaSize = seWorkpieceAreaSize.Value > 0 ? (float)(seCuttingImageMinAreaSize.Value / seWorkpieceAreaSize.Value) : 0;
            var areaInfos = DeviceManager.Instance.GetWorkpieceImages(_ccdIndex, _workpieceImages, 0, 0, image, (int)seTolerance.Value, ceIsReverse.Checked,
                Convert.ToSingle(spBeltHeight.EditValue), _depolishedDegree, (int)seWorkpieceAreaSize.Value, ratio4MinAreaSize,
                SettingManager.ProjectSetting.WorkpieceSetting.Ratio4MinAreaSizeAtBoarder, null, marginH, marginV, true, INVALID_ANGLE,
                Convert.ToSingle(seAdjustAngle.EditValue), 0, out int maxAreaSize, out int minAreaSize);
            _workpieceAreaInfos = areaInfos.Where(x => x.width > 0 && x.height > 0).ToArray();

            txtCount.Text = _workpieceAreaInfos.Length.ToString();
            txtMaxAreaSize.Text = maxAreaSize.ToString();
            txtMinAreaSize.Text = minAreaSize.ToString();
            for (int i = 0; i < _workpieceImages.Count; i++)
            {
                canvasPreview.Canvas.Layers[0].Objects.Add(new RectObject
                {
                    Location = _workpieceAreaInfos[i].center,
                    Width = _workpieceAreaInfos[i].width,
                    Height = _workpieceAreaInfos[i].height,
                    Angle = _workpieceAreaInfos[i].angle,
                    Color = Color.Lime,
                    Disable = true,
                });
                _previewImageList.AddImage(CreateImageListThumb(_workpieceImages[i]), (i + 1).ToString());
                previewWorkpiecesImageListBox.Items.Add((i + 1).ToString(), i);
            }
            canvasPreview.Canvas.Invalidate();
            if (_workpieceAreaInfos.Length == 0)
            {
                return;
            }

            // Pieces whose centres lie within half a piece of each other across the belt (Y) are
            // in one row; the band spans the rows.
            var ys = _workpieceAreaInfos.Select(x => x.center.Y).OrderBy(y => y).ToArray();
            int rows = 1;
            for (int i = 1; i < ys.Length; i++)
            {
                if (ys[i] - ys[i - 1] > _workpieceAreaInfos[0].height / 2)
                {
                    rows++;
                }
            }
            txtRows.Text = rows.ToString();
            _leftEdge = (int)_workpieceAreaInfos.Min(x => x.center.Y - x.height / 2);
            _rightEdge = (int)Math.Ceiling(_workpieceAreaInfos.Max(x => x.center.Y + x.height / 2));

            previewWorkpiecesImageListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The cut piece chosen in the preview list: onto the workpiece canvas; its area is the
        /// workpiece area, its size without the margins the reference lengths.
        /// </summary>
        private void previewWorkpiecesImageListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = previewWorkpiecesImageListBox.SelectedIndex;
            if (index < 0 || index >= _workpieceImages.Count)
            {
                return;
            }
            _areaInfo = _workpieceAreaInfos[index];
            ShowWorkpieceImage(ImageUtility.CloneBitmap(_workpieceImages[index]));
            double pixelLength = SettingManager.DeviceSetting.PixelLength;
            txtWorkpieceReferenceLengthH.Text = string.Format("{0:F1}", (_areaInfo.width - 2 * (float)spWorkpieceImageMargin4H.Value) * pixelLength);
            txtWorkpieceReferenceLengthV.Text = string.Format("{0:F1}", (_areaInfo.height - 2 * (float)spWorkpieceImageMargin4V.Value) * pixelLength);
        }

        /// <summary>
        /// The workpiece canvas shows its own copy; the copy shown before is disposed.
        /// </summary>
        private void ShowWorkpieceImage(Bitmap image)
        {
            var old = canvas4WorkpieceImage.Canvas.Image;
            canvas4WorkpieceImage.Canvas.SetBackgroundImage(image);
            if (image != null)
            {
                canvas4WorkpieceImage.Canvas.FitView();
            }
            old?.Dispose();
        }

        /// <summary>
        /// Drops the cut pieces: their list, boxes, counts and the workpiece canvas.
        /// </summary>
        private void ClearWorkpieces()
        {
            previewWorkpiecesImageListBox.Items.Clear();
            foreach (DevExpress.Utils.ImageInfo imageInfo in _previewImageList.Images.InnerImages)
            {
                imageInfo.Image?.Dispose();
            }
            _previewImageList.Clear();
            _workpieceImages.ForEach(x => x.Dispose());
            _workpieceImages.Clear();
            _workpieceAreaInfos = new AreaInfo[0];
            canvasPreview.Canvas.Layers[0].Objects.Clear();
            canvasPreview.Canvas.Invalidate();
            ShowWorkpieceImage(null);
            txtCount.Text = txtMaxAreaSize.Text = txtMinAreaSize.Text = string.Empty;
        }

        /// <summary>
        /// The registered image chosen: onto the workpiece canvas.
        /// </summary>
        private void registerImageListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var code = registerImageListBox.SelectedValue?.ToString();
            var referenceImage = code == null ? null : _imageProcessFlow.GetReferenceImage(code);
            if (referenceImage?.BitmapImage != null)
            {
                ShowWorkpieceImage(ImageUtility.CloneBitmap(referenceImage.BitmapImage));
            }
        }

        /// <summary>
        /// The camera's Bayer format when it has one (a colour camera), else Mono8; empty when it
        /// offers neither.
        /// </summary>
        private string GetBayerPixelFormat()
        {
            var formats = _imageProcessFlow.Camera?.GetSupportedPixelFormats() ?? new string[0];
            if (formats.Contains(BAYERBG8))
            {
                return BAYERBG8;
            }
            return formats.FirstOrDefault(x => x.StartsWith("Bayer") && x.EndsWith("8")) ?? (formats.Contains(MONO8) ? MONO8 : string.Empty);
        }

        /// <summary>
        /// The flow's tools and the position-correction tool take the registered image of their
        /// code anew (none when it is gone).
        /// </summary>
        private void UpdateAlgorithmToolReferenceImage()
        {
            foreach (var tool in _imageProcessFlow.AlgorithmTools.Values.Where(x => x?.DetectionReferenceImageCode != null))
            {
                tool.DetectionReferenceImage = _imageProcessFlow.GetReferenceImage(tool.DetectionReferenceImageCode);
            }
            var positionCorrection = SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool;
            if (positionCorrection?.DetectionReferenceImageCode != null)
            {
                positionCorrection.DetectionReferenceImage = _imageProcessFlow.GetReferenceImage(positionCorrection.DetectionReferenceImageCode);
                if (positionCorrection.DetectionReferenceImage != null)
                {
                    (positionCorrection as ITemplateAlgorithmTool)?.LoadTemplate();
                }
            }
        }

        /// <summary>
        /// A position-correction type chosen: its tool, from the algorithm plug-ins (a copy of the
        /// saved one when the type is the saved type), corrects the cut pieces against the
        /// registered image chosen (the first one when none is); its regions are placed on that
        /// image in the tool editor, and Cancel there keeps the correction as it was.
        /// </summary>
        private void PositionCorrect_ItemClick(object sender, ItemClickEventArgs e)
        {
            var code = registerImageListBox.SelectedValue?.ToString() ?? _imageProcessFlow.ReferenceImages.Keys.OrderBy(x => x).FirstOrDefault();
            var referenceImage = code == null ? null : _imageProcessFlow.GetReferenceImage(code);
            if (referenceImage == null)
            {
                XtraMessageBox.Show("请先保存基准图像", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var saved = SettingManager.ProjectSetting.PositionCorrectionInfo;
            var tool = saved.Type == e.Item.Id && saved.AlgorithmTool != null ? saved.AlgorithmTool.SerializingClone()
                : PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>()?.GetAlgorithm(e.Item.Tag.ToString());
            if (tool == null)
            {
                XtraMessageBox.Show($"未找到位置补正算法：{e.Item.Caption}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            tool.DetectionReferenceImageCode = referenceImage.Code;
            tool.DetectionReferenceImage = referenceImage;
            using (var frm = new FrmEditAlgorithmTool(tool, referenceImage.BitmapImage))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            (tool as ITemplateAlgorithmTool)?.LoadTemplate();
            SettingManager.ProjectSetting.PositionCorrectionInfo.Type = e.Item.Id;
            SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool = tool;
            dpbtnPositionCorrection.Text = e.Item.Caption;
        }

        /// <summary>
        /// Cuts the image shown again with the settings edited.
        /// </summary>
        private void BtnApply_Click(object sender, EventArgs e)
        {
            CameraViewer_SetImageHandler(cameraViewer, EventArgs.Empty);
        }

        /// <summary>
        /// The threshold (and frosted back) picked on the image's histogram, then the image cut
        /// again.
        /// </summary>
        /// <summary>
        /// The masks of the cutting flow, made on the workpiece image shown.
        /// </summary>
        private void BtnMask_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmMask(_imageProcessFlow, canvas4WorkpieceImage.Canvas.Image))
            {
                frm.ShowDialog(this);
            }
        }

        private void BtnWorkpieceTolerance_Click(object sender, EventArgs e)
        {
            var image = cameraViewer.Image;
            if (image == null || image.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                XtraMessageBox.Show("请先加载有效的图像(8或24位图像)", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (var frm = new FrmWorkpieceThreshold(image, (int)seTolerance.Value, _depolishedDegree, ceIsReverse.Checked))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                seTolerance.Value = frm.Threshold;
                _depolishedDegree = frm.DepolishedDegree;
            }
            GetReferenceImage();
        }

        /// <summary>
        /// Saves the workpiece image shown into a file.
        /// </summary>
        private void BtnSaveWorkpiece_Click(object sender, EventArgs e)
        {
            var image = canvas4WorkpieceImage.Canvas.Image;
            if (image == null || saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var ext = Path.GetExtension(saveFileDialog.FileName).ToLowerInvariant();
            image.Save(saveFileDialog.FileName, ext == ".png" ? ImageFormat.Png : ext == ".jpg" ? ImageFormat.Jpeg : ImageFormat.Bmp);
        }

        /// <summary>
        /// Drops the cut pieces; OK then keeps the stored workpiece area.
        /// </summary>
        private void BtnClearWorkpiece_Click(object sender, EventArgs e)
        {
            ClearWorkpieces();
            _areaInfo = new AreaInfo();
        }

        /// <summary>
        /// The largest area found as the workpiece area.
        /// </summary>
        private void BtnApplyMinSize1_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtMaxAreaSize.Text, out int size) && size > 0)
            {
                seWorkpieceAreaSize.Value = size;
            }
        }

        /// <summary>
        /// The smallest area found as the cutting's minimum area.
        /// </summary>
        private void BtnApplyMinSize2_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtMinAreaSize.Text, out int size) && size > 0)
            {
                seCuttingImageMinAreaSize.Value = size;
            }
        }

        /// <summary>
        /// Another cutting camera: the flow's camera put back, the form bound to the new one.
        /// </summary>
        private void cbCamera4ImageCutting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_imageProcessFlow == null || cbCamera4ImageCutting.SelectedIndex < 0 || cbCamera4ImageCutting.SelectedIndex == _ccdIndex)
            {
                return;
            }
            _imageProcessFlow.Camera = _cameraOld;
            _ccdIndex = cbCamera4ImageCutting.SelectedIndex;
            cameraViewer.CCDIndex = _ccdIndex;
            cameraViewer.SetCameraInfo(null, null);
            ClearWorkpieces();
            InitImageProcessFlow();
            RenderImageListBox();
        }

        /// <summary>
        /// Exposure and gain go to the camera at once; Cancel puts the stored ones back.
        /// </summary>
        private void seExposure_EditValueChanged(object sender, EventArgs e)
        {
            _imageProcessFlow?.Camera?.SetExposure(Convert.ToInt32(seExposure.EditValue));
        }

        private void seGain_EditValueChanged(object sender, EventArgs e)
        {
            _imageProcessFlow?.Camera?.SetGain(Convert.ToInt32(seGain.EditValue));
        }

        /// <summary>
        /// Colour conversion, channels and colour space onto the camera's live config; OK keeps
        /// them.
        /// </summary>
        private void CameraColor_Changed(object sender, EventArgs e)
        {
            var config = _imageProcessFlow?.Camera?.Config?.Bayer2GrayConfig;
            if (config == null)
            {
                return;
            }
            config.ApplyBayer2Gray = rgCameraType.SelectedIndex == 1;
            config.UseChannelR = ckeR.Checked;
            config.UseChannelG = ckeG.Checked;
            config.UseChannelB = ckeB.Checked;
            if (comboBoxEdit1.SelectedIndex >= 0)
            {
                config.ColorSpace = (ColorSpace)comboBoxEdit1.SelectedIndex;
            }
        }

        private void ckbPolaroid_CheckedChanged(object sender, EventArgs e)
        {
            sePolaroidAngle.Enabled = ckbPolaroid.Checked;
        }
    }
}
