/*
 * Registers reference images for die-cut workpieces from the camera that the project setting names
 * for image cutting. Before each fetch the light for that camera is triggered. After the fetch the
 * frame is rectified into a processed copy. Frames set on the viewer are made 8-bit gray,
 * optionally inverted, and shown in the preview canvas before GetReferenceImage runs. The
 * constructor builds the viewer, the two canvases, thumbnail lists and the position-correction
 * menu. OnLoad sizes the window and copies workpiece, polaroid and layout settings into the
 * editors. On close, _cameraOld is put back into the image process flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SysaLix.EVSCore.Camera;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using EVSArithmCaller;
using SysaLix.EVSCore;
using SysaLix.EasyCanvas;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EVSLib.Project;
using SysaLix.EasyCanvas.Objects;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.EVSCore.Common;

namespace SysaLix.EasyVisionSystem
{
    using SysaLix.GeneralDieCuttingInspectionSystem;
    using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;

    public partial class FrmRegisterCuttingReferenceImage : RibbonForm
    {
        /// <summary>
        /// Live view of the cutting camera; it is created in code and docked into panelCameraViewer
        /// rather than by the designer.
        /// </summary>
        CameraViewer cameraViewer;
        /// <summary>
        /// Shows the gray, optionally inverted copy of the current frame; its mouse handlers report
        /// the pixel under the cursor in lblMouseInfo.
        /// </summary>
        CanvasPanel canvasPreview;
        CanvasPanel canvas4WorkpieceImage;
        private readonly string MONO8 = "Mono8";
        private readonly string BAYERBG8 = "BayerBG8";
        /// <summary>
        /// Thumbnail source (80x60) for registerImageListBox; _previewImageList plays the same role
        /// for previewWorkpiecesImageListBox.
        /// </summary>
        ImageCollection _baseImagesList;
        ImageCollection _previewImageList;
        private ImageProcessFlowConfig _imageProcessFlow;
        /// <summary>
        /// Camera index read from ProjectSetting.Camera4ImageCutting; it picks the viewer's camera
        /// and the rectification and template image used for it.
        /// </summary>
        int _ccdIndex;
        private AnalyseArea.Environment.AreaInfo _areaInfo;
        /// <summary>
        /// Band edges copied from the workpiece setting in InitWorkpieceSetting.
        /// </summary>
        private int _leftEdge, _rightEdge;
        private string _bayerPixelFormat;
        public int _depolishedDegree;
        public bool CameraSettingChanged { get; private set; } = false;
        private ICamera _cameraOld;

        /// <summary>
        /// Each canvas gets its own scale level object, so zooming one canvas does not change the
        /// other.
        /// </summary>
        private DefaultScaleLevel defaultScaleLevel1 = new DefaultScaleLevel();
        private DefaultScaleLevel defaultScaleLevel2 = new DefaultScaleLevel();
        /// <summary>
        /// Overlay marks for canvasPreview; they are placed on the hidden second layer, so they are
        /// not drawn until that layer is shown.
        /// </summary>
        private LineObject _line1 = new LineObject { Color = Color.Green };
        private LineObject _line2 = new LineObject { Color = Color.Green };
        private LineObject _line3 = new LineObject { Color = Color.Brown };
        private LineObject _line4 = new LineObject { Color = Color.Brown };
        private PointObject _point1 = new PointObject { Color = Color.Brown };
        private PointObject _point2 = new PointObject { Color = Color.Brown };
        private PointObject _point3 = new PointObject { Color = Color.Brown };

        private IContainer components;
        private PanelControl pnlBottomButtons;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private GroupControl groupMainContainer;
        private PanelControl pnlRegisterImages;
        private PanelControl pnlTopBar;
        private SimpleButton btnDelRegisterImg;
        private LabelControl popTopLableTitle;
        private ImageListBoxControl registerImageListBox;
        private SimpleButton btnSaveTo;
        private PanelControl pnlLeftCamera;
        private PanelControl pnlMiddle;
        private PanelControl panelControl3;
        private SimpleButton btnApply;
        private SpinEdit seWorkpieceAreaSize;
        private SpinEdit seTolerance;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private SpinEdit spWorkpieceImageMargin4H;
        private LabelControl labelControl4;
        private SimpleButton btnWorkpieceTolerance;
        private ImageListBoxControl previewWorkpiecesImageListBox;
        private SimpleButton btnMask;
        private SimpleButton btnSaveWorkpiece;
        private SaveFileDialog saveFileDialog;
        private Panel panel1;
        private TextEdit txtMaxAreaSize;
        private TextEdit txtMinAreaSize;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private TextEdit txtRows;
        private LabelControl lbRowColumn;
        private TextEdit txtCount;
        private LabelControl labelControl6;
        private CheckEdit ckbMultiDirection;
        private LabelControl labelControl12;
        private SpinEdit seAdjustAngle;
        private PanelControl panelControl1;
        private SimpleButton btnClearWorkpiece;
        private SpinEdit spWorkpieceImageMargin4V;
        private LabelControl labelControl13;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private XtraTabPage xtraTabPage3;
        private XtraTabPage xtraTabPage4;
        private LabelControl labelControl5;
        private SpinEdit seWorkpieceLengthH;
        private LabelControl labelControl1;
        private SpinEdit seGapH;
        private System.Windows.Forms.TextBox txtWorkpieceReferenceLengthH;
        private LabelControl labelControl14;
        private PanelControl pnlCamera;
        private SpinEdit seGain;
        private LabelControl labelControl15;
        private SpinEdit seExposure;
        private LabelControl labelControl11;
        private RadioGroup rgCameraType;
        private PanelControl pnlChannel;
        private LabelControl labelControl17;
        private LabelControl labelControl16;
        private CheckEdit ckeB;
        private CheckEdit ckeG;
        private CheckEdit ckeR;
        private PanelControl pnlColorCamera;
        private PanelControl pnlCameraParams;
        private SimpleButton btnApplyMinSize2;
        private SimpleButton btnApplyMinSize1;
        private LabelControl labelControl18;
        private SpinEdit sePolaroidAngle;
        private CheckEdit ckbPolaroid;
        private DropDownButton dpbtnPositionCorrection;
        private PopupMenu popupMenuPositionCorrection;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private System.Windows.Forms.CheckBox ckbApplyPositionCorrection;
        private Panel panelCameraViewer;
        private Panel panelCanvasPreview;
        private Panel panelCanvas4WorkpieceImage;
        private PanelControl panelControl2;
        private LabelControl labelControl19;
        private ComboBoxEdit cbCamera4ImageCutting;
        private CheckEdit ceIsReverse;
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl labelControl7;
        private System.Windows.Forms.TextBox txtWorkpieceReferenceLengthV;
        private LabelControl labelControl20;
        private LabelControl labelControl21;
        private SpinEdit seWorkpieceLengthV;
        private LabelControl labelControl22;
        private SpinEdit seGapV;
        private SpinEdit seGamma;
        private LabelControl labelControl23;
        private SpinEdit seCuttingImageMinAreaSize;
        private LabelControl labelControl24;
        private LabelControl labelControl25;
        private SpinEdit spBeltHeight;
        private XtraTabPage xtraTabPage5;
        private SpinEdit seTolerance4Angle;
        private SpinEdit seTolerance4VInMm;
        private SpinEdit seTolerance4HInMm;
        private CheckEdit chkEnableLayoutDetection;
        private LabelControl labelControl27;
        private LabelControl labelControl26;
        private LabelControl labelControl10;
        private PanelControl pnlPolarizing;
        private SpinEdit sePolarizingRatio;
        private LabelControl labelControl29;
        private Panel panel2;
        private System.Windows.Forms.Label lblMouseInfo;
        private CheckEdit chkEnableShortageDetection;

        public FrmRegisterCuttingReferenceImage()
        {
            // Must run first, because InitMyComponent adds items to and hooks events on controls
            // that the designer code creates.
            InitializeComponent();

            InitMyComponent();
        }

        public void InitMyComponent()
        {
            // Read before the viewer is configured; the viewer is created with CCDIndex -1 and
            // only receives this index further down, once its fetch handlers are attached.
            _ccdIndex = SettingManager.ProjectSetting.Camera4ImageCutting;

            // The camera choice is offered by CCD name, and the colour space combo by "BGR" and
            // "HSV".
            cbCamera4ImageCutting.Properties.Items.Add(CCDName.背光检测);
            cbCamera4ImageCutting.Properties.Items.Add(CCDName.同轴检测);
            comboBoxEdit1.Properties.Items.Add("BGR");
            comboBoxEdit1.Properties.Items.Add("HSV");
            // 从相机获取画面
            cameraViewer = new CameraViewer
            {
                Caption = "",
                CCDIndex = -1,
                Dock = DockStyle.Fill,
                ExposureEnabled = true,
                ExposureVisible = true,
                Location = new Point(2, 120),
                Name = "cameraViewer",
                Size = new Size(243, 463),
                TabIndex = 0
            };
            // The viewer fills its host panel, so the Location and Size given above only matter
            // until docking takes effect.
            this.panelCameraViewer.Controls.Add(this.cameraViewer);
            // 展示画面
            canvasPreview = new CanvasPanel
            {
                ChangeScaleOnMouseWheel = true,
                Dock = DockStyle.Fill,
                InvalidateOnMouseMoving = true,
                Location = new Point(2, 2),
                Name = "canvasPreview",
                ScaleLevel = defaultScaleLevel1,
                Size = new Size(257, 342),
                TabIndex = 13
            };
            // Only the preview canvas reports pixel values; the workpiece canvas has no mouse
            // handlers.
            canvasPreview.MouseLeave += CanvasPanel_MouseLeave;
            canvasPreview.MouseMove += CanvasPanel_MouseMove;
            this.panelCanvasPreview.Controls.Add(this.canvasPreview);
            // 上方工件裁剪
            canvas4WorkpieceImage = new CanvasPanel
            {
                ChangeScaleOnMouseWheel = true,
                Dock = DockStyle.Fill,
                InvalidateOnMouseMoving = true,
                Location = new Point(2, 2),
                Name = "canvas4WorkpieceImage",
                ScaleLevel = defaultScaleLevel2,
                Size = new Size(268, 219),
                TabIndex = 4
            };
            this.panelCanvas4WorkpieceImage.Controls.Add(this.canvas4WorkpieceImage);
            // 配置支持鼠标拖放
            groupMainContainer.MouseDown += (sender, args) => AppUtils.WinFormUtil.DragMoveEventHandler(Handle, args);
            // 配置图像集合
            _baseImagesList = new ImageCollection
            {
                ImageSize = new Size
                {
                    Width = 80,
                    Height = 60,
                },
            };
            registerImageListBox.ImageList = _baseImagesList;
            _previewImageList = new ImageCollection
            {
                ImageSize = new Size
                {
                    Width = 80,
                    Height = 60,
                },
            };
            previewWorkpiecesImageListBox.ImageList = _previewImageList;

            // The viewer gets the cutting camera only now, with the exposure control hidden even
            // though it was made visible in the initializer.
            cameraViewer.CCDIndex = _ccdIndex;
            cameraViewer.ExposureVisible = false;
            // Wires the three steps of a frame: light trigger before the fetch, rectification
            // after it, and preview when an image is set on the viewer.
            cameraViewer.BeforeFetchingImageHandler += _cameraImageContainer_BeforeFetchingImageHandler;
            cameraViewer.AfterFetchingImageHandler += CameraViewer_AfterFetchingImageHandler;
            cameraViewer.SetImageHandler += CameraViewer_SetImageHandler;

            cameraViewer.CanvasPanel.Canvas.BackColor = Color.Gray;
            canvasPreview.Canvas.BackColor = Color.Gray;
            canvas4WorkpieceImage.Canvas.BackColor = Color.Gray;

            // Adds a hidden layer; the overlay objects go into Layers[1], the second layer, which
            // is this new one when the canvas starts with a single base layer.
            canvasPreview.Canvas.Layers.Add(new CanvasLayer
            {
                Visible = false,
            });
            canvasPreview.Canvas.Layers[1].Objects.Add(_line1);
            canvasPreview.Canvas.Layers[1].Objects.Add(_line2);
            canvasPreview.Canvas.Layers[1].Objects.Add(_line3);
            canvasPreview.Canvas.Layers[1].Objects.Add(_line4);
            canvasPreview.Canvas.Layers[1].Objects.Add(_point1);
            canvasPreview.Canvas.Layers[1].Objects.Add(_point2);
            canvasPreview.Canvas.Layers[1].Objects.Add(_point3);
            // Maps algorithm keys to the captions shown in the position-correction drop-down menu.
            Dictionary<string, string> algoNames = new Dictionary<string, string>();
            algoNames["PositionCorrectionByEdgeAndAngle"] = "直线角度";
            algoNames["PositionCorrectionByAllAngleTemplateMatch"] = "模板补正";

            List<string> keys = algoNames.Keys.ToList();
            // The loop index becomes the item Id and is compared with the stored correction Type,
            // so Type 0 selects the first key and Type 1 the second, in the order Keys returns
            // them.
            for (int i = 0; i < keys.Count; i++)
            {
                BarButtonItem _barButtonItem = new BarButtonItem
                {
                    Caption = algoNames[keys[i]],
                    Id = i,
                    Name = $"bbiPostionCorrectionType-{i}",
                    Tag = keys[i]
                };
                _barButtonItem.ItemClick += PositionCorrect_ItemClick;
                // The drop-down shows the stored algorithm's caption only when a tool is actually
                // configured; otherwise it keeps its designer text.
                if (i == SettingManager.ProjectSetting.PositionCorrectionInfo.Type && SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool != null)
                {
                    dpbtnPositionCorrection.Text = _barButtonItem.Caption;
                }
                barManager.Items.Add(_barButtonItem);
                popupMenuPositionCorrection.LinksPersistInfo.Add(new LinkPersistInfo(_barButtonItem));
            }

            // A template is loaded only when a correction type is set, a tool exists and that tool
            // has a detection reference image.
            if (SettingManager.ProjectSetting.PositionCorrectionInfo.Type >= 0 && SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool != null && SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool.DetectionReferenceImage != null)
            {
                (SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool as SysaLix.EVSCore.AlgorithmTools.ITemplateAlgorithmTool).LoadTemplate();
            }
            // Starts blank; the mouse handlers fill it while the cursor is over an image.
            lblMouseInfo.Text = string.Empty;
        }

        private void CanvasPanel_MouseLeave(object sender, EventArgs e)
        {
            lblMouseInfo.Text = string.Empty;
        }

        /// <summary>
        /// 鼠标移动时查看点击处的像素值
        /// </summary>
        private void CanvasPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // The sender is the canvas panel that raised the event; only canvasPreview is wired to
            // this handler.
            var canvas = (sender as CanvasPanel).Canvas;
            if (canvas.Image == null) return;

            var image = canvas.Image;
            // Converts the mouse position from view coordinates to image coordinates, taking the
            // current zoom and pan into account.
            PointF pointf = canvas.ViewPort.ToRealPoint(e.Location);

            // The cast truncates, so a real point of (12.7, 3.2) reads pixel (12, 3).
            int x = (int)pointf.X;
            int y = (int)pointf.Y;

            // Points outside the image clear the label instead of calling GetPixel, which would
            // throw for out-of-range coordinates.
            if (x >= 0 && y >= 0 && x < image.Width && y < image.Height)
            {
                // Only the red channel is shown; for the gray images the preview holds, this
                // equals the gray level.
                int pixelValue = image.GetPixel(x, y).R;
                lblMouseInfo.Text = $"({x}, {y}) = {pixelValue}";
            }
            else
            {
                lblMouseInfo.Text = string.Empty;
            }
        }

        private void _cameraImageContainer_BeforeFetchingImageHandler(object sender, FetchImageEventArgs e)
        {
            // Called before each fetch so that the light for this camera is on while the frame is
            // captured.
            SysaLix.GeneralDieCuttingInspectionSystem.DeviceManager.Instance.TriggerLightByCCD(e);
        }

        private void CameraViewer_AfterFetchingImageHandler(object sender, FetchImageEventArgs e)
        {
            // Works on a clone, so rectification never touches the raw frame the camera returned.
            var processedImage = (Bitmap)e.Image.Clone();
            // Passed by ref because the rectification step may replace the bitmap; the result is
            // rectified for this form's camera index.
            SysaLix.GeneralDieCuttingInspectionSystem.DeviceManager.Instance.RectifyImage(ref processedImage, this._ccdIndex);
            e.ProcessedImage = processedImage;
            // The raw frame is disposed and the reference cleared, so only the processed image
            // remains in the event args.
            e.Image?.Dispose();
            e.Image = null;
        }

        private void CameraViewer_SetImageHandler(object sender, EventArgs e)
        {
            var image = cameraViewer.Image;
            // Anything other than an 8-bit or 24-bit bitmap, or no image at all, stops here with a
            // warning and leaves the preview unchanged.
            if (image == null || !image.Is8Or24Bitmap())
            {
                XtraMessageBox.Show("请先加载有效的图像(8或24位图像)", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //统一成8位
            if (image.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // Cloned so that inversion changes only the preview copy and not the viewer's
                // image.
                Bitmap cloneImg = ImageUtility.CloneBitmap(image);
                // When the reverse option is checked, the gray levels are inverted before display.
                if (ceIsReverse.Checked == true)
                    PictureProcessCaller.PictureProcessArithm.inverseGray(cloneImg);
                // The rectangle at the origin with the image's own size maps the bitmap one to one
                // into canvas coordinates; FitView then zooms it to fill the panel.
                canvasPreview.Canvas.SetInitBitmap(cloneImg, new RectangleF(Point.Empty, image.Size));
                canvasPreview.Canvas.FitView();

                // Runs only for 8-bit frames, after the preview holds the new image.
                GetReferenceImage();
            }
            else if(image.PixelFormat == PixelFormat.Format24bppRgb)
            {
                // Colour frames are not previewed directly; they are converted to gray and handed
                // back to the viewer without taking the 8-bit branch here.
                cameraViewer.SetImage(EVSArithm.Instance.DIB2Gray(image), false);
            }
        }

        private void InitWorkpieceSetting()
        {
            // Copies the stored workpiece, polaroid and layout settings into the editors; called
            // from OnLoad, before the image process flow is set up.
            var setting = SettingManager.ProjectSetting.WorkpieceSetting;

            seTolerance.Value = (decimal)setting.Tolerance;
            ceIsReverse.Checked = setting.IsReverse;
            _depolishedDegree = setting.DepolishedDegree;
            seWorkpieceAreaSize.Value = (decimal)setting.WorkpieceAreaSize;
            // The minimum area is derived rather than stored: an area size of 20000 with a ratio
            // of 0.3 shows 6000.
            seCuttingImageMinAreaSize.Value = (decimal)setting.WorkpieceAreaSize * (decimal)setting.Ratio4MinAreaSize;
            spWorkpieceImageMargin4H.Value = (decimal)setting.WorkpieceImageMargin4H;
            spWorkpieceImageMargin4V.Value = (decimal)setting.WorkpieceImageMargin4V;
            txtRows.EditValue = setting.Rows;
            // Reference lengths are shown with one decimal, so 12.345 mm appears as "12.3".
            txtWorkpieceReferenceLengthH.Text = string.Format("{0:F1}", setting.ReferenceLengthHInMm);
            txtWorkpieceReferenceLengthV.Text = string.Format("{0:F1}", setting.ReferenceLengthVInMm);
            seWorkpieceLengthH.EditValue = setting.LengthHInMm;
            seWorkpieceLengthV.EditValue = setting.LengthVInMm;
            seGapH.EditValue = setting.GapHInMm;
            seGapV.EditValue = setting.GapVInMm;
            spBeltHeight.EditValue = SettingManager.ProjectSetting.BeltHeightMm;
            ckbMultiDirection.Checked = setting.MultiDirection;
            seAdjustAngle.EditValue = setting.AdjustAngle;

            // Area info and band edges are held in fields, since no editor on the form shows them.
            _areaInfo = setting.AreaInfo;
            _leftEdge = setting.BandLeftEdge;
            _rightEdge = setting.BandRightEdge;

            ckbPolaroid.Checked = SettingManager.ProjectSetting.UsePolaroid;
            sePolaroidAngle.EditValue = SettingManager.ProjectSetting.PolaroidAngle;
            // The polaroid angle can only be edited while polaroid use is checked.
            sePolaroidAngle.Enabled = ckbPolaroid.Checked;

            // Position correction is always switched on when the form opens, whatever was chosen
            // before.
            ckbApplyPositionCorrection.Checked = true;


            chkEnableLayoutDetection.Checked = SettingManager.ProjectSetting.LayoutSetting.EnableLayoutDetection;
            chkEnableShortageDetection.Checked = SettingManager.ProjectSetting.LayoutSetting.EnableShortageDetection;

            seTolerance4HInMm.EditValue = SettingManager.ProjectSetting.LayoutSetting.Tolerance4HInMm;
            seTolerance4VInMm.EditValue = SettingManager.ProjectSetting.LayoutSetting.Tolerance4VInMm;
            seTolerance4Angle.EditValue = SettingManager.ProjectSetting.LayoutSetting.Tolerance4Angle;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Only the first screen's width is taken, not that of the screen the form opens on.
            int width = Screen.AllScreens[0].Bounds.Width;

            // Screens wider than 1280 get a 1280-wide window, those from 1025 to 1280 get 1024,
            // and narrower screens keep the designer width.
            if (width > 1280)
            {
                Width = 1280;
            }
            else if (width > 1024)
            {
                Width = 1024;
            }
            // Keeps a 1024:751 aspect ratio with integer division, so a width of 1280 gives
            // 1280*751/1024 = 938 and 1024 gives 751.
            Height = Width * 751 / 1024;

            // Settings are loaded first, then the image process flow, the thumbnail list and this
            // camera's template image, all before base.OnLoad raises the Load event.
            InitWorkpieceSetting();
            InitImageProcessFlow();
            RenderImageListBox();
            SysaLix.GeneralDieCuttingInspectionSystem.DeviceManager.Instance.LoadTemplateImage(_ccdIndex);
            base.OnLoad(e);
        }

        private void FrmRegisterCuttingReferenceImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Puts the camera held in _cameraOld back into the image process flow when the form
            // closes.
            _imageProcessFlow.Camera = _cameraOld;
        }
    }
}
