using DevExpress.XtraEditors;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.PluginCore.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using static AnalyseArea.Environment;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Registers the reference image of an image flow (backlight or coaxial detection): each
    /// camera grabs with its light, the workpiece is cut from the image as the cutting set-up
    /// does, and "保存为基准图像" registers the piece as the flow's reference image. OK keeps the
    /// cameras' settings; Cancel puts the exposure back.
    /// </summary>
    public class FrmRegisterReferenceImage : XtraForm
    {
        private readonly int[] _ccdIndices;
        private readonly ImageProcessFlowConfig[] _flows;
        private readonly CameraViewer[] _viewers;
        private readonly CanvasPanel[] _pieceCanvases;
        private readonly Label[] _pieceLabels;
        private readonly string[] _oldCameraConfigs;
        private readonly int[] _oldExposures;
        private readonly Label lblRegistered;

        public FrmRegisterReferenceImage(CCDName ccdName) : this((int)ccdName)
        {
        }

        /// <summary>
        /// One viewer and one cut piece per CCD, side by side.
        /// </summary>
        protected FrmRegisterReferenceImage(params int[] ccdIndices)
        {
            _ccdIndices = ccdIndices;
            _flows = ccdIndices.Select(x => UiInteractionMgr.GetImageProcessFlow(x)).ToArray();
            _viewers = new CameraViewer[ccdIndices.Length];
            _pieceCanvases = new CanvasPanel[ccdIndices.Length];
            _pieceLabels = new Label[ccdIndices.Length];
            _oldCameraConfigs = _flows.Select(x => JsonSerializeExtensions.Serialize(x.CameraConfigs[0])).ToArray();
            _oldExposures = _flows.Select(x => x.CameraConfigs[0].CameraParamInfo.ExposureInUs).ToArray();

            Text = "基准图像设置 - " + string.Join("、", ccdIndices.Select(x => Enum.GetName(typeof(CCDName), x)));
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(Math.Min(1200, 560 * ccdIndices.Length + 40), 740);

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = ccdIndices.Length, RowCount = 3 };
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            for (int i = 0; i < ccdIndices.Length; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / ccdIndices.Length));
                int index = i;
                var flow = _flows[i];
                _viewers[i] = new CameraViewer
                {
                    Caption = Enum.GetName(typeof(CCDName), ccdIndices[i]),
                    CCDIndex = ccdIndices[i],
                    Dock = DockStyle.Fill,
                    Name = "cameraViewer" + ccdIndices[i],
                };
                _viewers[i].SetCameraInfo(flow.Camera, flow.CameraConfigs[0]);
                // The light of the CCD flashes for each grab; the frame is rectified after it.
                _viewers[i].BeforeFetchingImageHandler += (s, e) => DeviceManager.Instance.TriggerLightByCCD(e);
                _viewers[i].AfterFetchingImageHandler += (s, e) =>
                {
                    var processedImage = (Bitmap)e.Image.Clone();
                    DeviceManager.Instance.RectifyImage(ref processedImage, e.CCDIndex);
                    e.ProcessedImage = processedImage;
                    e.Image.Dispose();
                    e.Image = null;
                };
                _viewers[i].SetImageHandler += (s, e) => CutWorkpiece(index);
                _viewers[i].CanvasPanel.Canvas.BackColor = Color.Gray;
                _pieceLabels[i] = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Name = "lblWorkpiece" + ccdIndices[i] };
                _pieceCanvases[i] = new CanvasPanel { Dock = DockStyle.Fill, Name = "canvasWorkpiece" + ccdIndices[i] };
                _pieceCanvases[i].Canvas.BackColor = Color.Gray;
                table.Controls.Add(_viewers[i], i, 0);
                table.Controls.Add(_pieceLabels[i], i, 1);
                table.Controls.Add(_pieceCanvases[i], i, 2);
            }

            lblRegistered = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Name = "lblRegistered" };
            var btnSaveTo = new SimpleButton { Name = "btnSaveTo", Text = "保存为基准图像", Dock = DockStyle.Right, Width = 130 };
            var btnOK = new SimpleButton { Name = "btnOK", Text = "确定", Dock = DockStyle.Right, Width = 90 };
            var btnCancel = new SimpleButton { Name = "btnCancel", Text = "取消", Dock = DockStyle.Right, Width = 90 };
            btnSaveTo.Click += BtnSaveTo_Click;
            btnOK.Click += BtnOK_Click;
            btnCancel.Click += BtnCancel_Click;
            var pnlBottom = new Panel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(6) };
            pnlBottom.Controls.Add(lblRegistered);
            pnlBottom.Controls.Add(btnSaveTo);
            pnlBottom.Controls.Add(new Panel { Dock = DockStyle.Right, Width = 20 });
            pnlBottom.Controls.Add(btnOK);
            pnlBottom.Controls.Add(new Panel { Dock = DockStyle.Right, Width = 6 });
            pnlBottom.Controls.Add(btnCancel);
            Controls.Add(table);
            Controls.Add(pnlBottom);
            ShowRegistered();
        }

        /// <summary>
        /// Whether OK changed a camera's settings while blank images are in use (they are then to
        /// be taken again).
        /// </summary>
        public bool CameraSettingChanged { get; private set; }

        /// <summary>
        /// The piece cut from each CCD's image (null until one is found).
        /// </summary>
        protected Bitmap[] Workpieces => _pieceCanvases.Select(x => x.Canvas.Image).ToArray();

        /// <summary>
        /// Cuts the pieces from the image with the cutting set-up's settings; the list gets them.
        /// </summary>
        protected virtual void CutWorkpieces(int ccdIndex, Bitmap image, List<Bitmap> pieces)
        {
            var setting = SettingManager.ProjectSetting.WorkpieceSetting;
            DeviceManager.Instance.GetWorkpieceImages(ccdIndex, pieces, 0, 0, image, setting.Tolerance, setting.IsReverse, SettingManager.ProjectSetting.BeltHeightMm,
                setting.DepolishedDegree, setting.WorkpieceAreaSize, setting.Ratio4MinAreaSize, setting.Ratio4MinAreaSizeAtBoarder, null,
                setting.WorkpieceImageMargin4H, setting.WorkpieceImageMargin4V, true, INVALID_ANGLE, setting.AdjustAngle, 0, out _, out _);
        }

        /// <summary>
        /// After the pieces are registered in their flows (the front-light set-up adds the merged
        /// one).
        /// </summary>
        protected virtual void AfterRegistering()
        {
        }

        /// <summary>
        /// When OK keeps the settings, before the form closes.
        /// </summary>
        protected virtual void OnOk()
        {
        }

        /// <summary>
        /// The first piece cut from the viewer's image (a colour one as 8-bit gray) goes onto the
        /// CCD's piece canvas.
        /// </summary>
        private void CutWorkpiece(int index)
        {
            var image = _viewers[index].Image;
            var pieces = new List<Bitmap>();
            if (image != null && image.PixelFormat == PixelFormat.Format24bppRgb)
            {
                using (var gray = PictureProcessCaller.PictureProcessArithm.DIB2Gray(image))
                {
                    CutWorkpieces(_ccdIndices[index], gray, pieces);
                }
            }
            else if (image != null && image.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                CutWorkpieces(_ccdIndices[index], image, pieces);
            }
            _pieceLabels[index].Text = pieces.Count > 0 ? $"找到 {pieces.Count} 个物料" : "未找到物料";
            _pieceLabels[index].ForeColor = pieces.Count > 0 ? SystemColors.ControlText : Color.Red;
            var old = _pieceCanvases[index].Canvas.Image;
            _pieceCanvases[index].Canvas.SetBackgroundImage(pieces.FirstOrDefault());
            _pieceCanvases[index].Canvas.FitView();
            old?.Dispose();
            pieces.Skip(1).ToList().ForEach(x => x.Dispose());
        }

        /// <summary>
        /// Registers each CCD's piece as its flow's reference image (replacing the one of the
        /// same code) and saves the flows.
        /// </summary>
        private void BtnSaveTo_Click(object sender, EventArgs e)
        {
            if (Workpieces.Any(x => x == null))
            {
                XtraMessageBox.Show("请先取图并切出物料", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            for (int i = 0; i < _flows.Length; i++)
            {
                Register(_flows[i], Workpieces[i]);
            }
            AfterRegistering();
            ProjectManager.CurrentProject.SaveProcessFlows();
            ShowRegistered();
        }

        /// <summary>
        /// A copy of the image as the flow's reference image; the flow's tools that use its code
        /// take the new one.
        /// </summary>
        protected void Register(ImageProcessFlowConfig flow, Bitmap image)
        {
            var referenceImage = new ReferenceImage(flow.Index, flow.CameraConfigs.Count - 1, 1, ImageUtility.CloneBitmap(image));
            flow.GetReferenceImage(referenceImage.Code)?.Dispose();
            flow.AddReferenceImage(referenceImage);
            foreach (var tool in flow.AlgorithmTools.Values.Where(x => x?.DetectionReferenceImageCode == referenceImage.Code))
            {
                tool.DetectionReferenceImage = referenceImage;
            }
        }

        private void ShowRegistered()
        {
            lblRegistered.Text = "基准图像：" + string.Join("，", _flows.SelectMany(x => x.ReferenceImages.Keys.Select(code => $"{Enum.GetName(typeof(CCDName), x.Index)} {code}")));
        }

        /// <summary>
        /// Keeps the cameras' settings with their flows.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            bool changed = false;
            for (int i = 0; i < _flows.Length; i++)
            {
                _flows[i].Save();
                changed |= JsonSerializeExtensions.Serialize(_flows[i].CameraConfigs[0]) != _oldCameraConfigs[i];
            }
            if (changed && SettingManager.ProjectSetting.BlankImageFilenames?.Any(x => x != null) == true)
            {
                XtraMessageBox.Show("相机参数已经改变，请重新设置空白料带图像", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CameraSettingChanged = true;
            }
            OnOk();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Puts the exposures edited here back.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _flows.Length; i++)
            {
                _flows[i].CameraConfigs[0].CameraParamInfo.ExposureInUs = _oldExposures[i];
                _flows[i].Camera?.SetExposure(_oldExposures[i]);
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
