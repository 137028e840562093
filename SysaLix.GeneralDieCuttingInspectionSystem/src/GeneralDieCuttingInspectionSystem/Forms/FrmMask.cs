/*
 * Lets the user place typed seed points on a reference image, segment that image from the seeds,
 * and preview and store the resulting region masks, with a separate tab that turns a CAD drawing
 * into an image fitted to the reference image size. The constructor stores the process flow and
 * reference image, and Load then runs InitComponent before LoadMaskInfo. Layer 0 of the
 * mask-reference canvas holds only seed PointObjects, whose Tag is the region type 1–3, while
 * layer 1 holds the drag rectangle. Preview, delete and OK all read that layer. Tabs 1–4 of
 * xtraTabControl map to mask tags 1–4, and tab 0 shows a colour composite.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using EVSArithmCaller;
using SysaLix.CAD;
using SysaLix.EasyCanvas;
using SysaLix.EasyCanvas.Interfaces;
using SysaLix.EasyCanvas.Objects;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EasyCanvas.WindowsForms.Exts;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib.Project;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Multilanguage.DevExpress;
using PictureProcessCaller;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmMask : XtraForm
    {
        private ImageProcessFlowConfig _imageProcessFlow;

        private Bitmap _referenceImage;

        /// <summary>
        /// Display width of seed points in image pixels, derived from the reference image size by
        /// GetPointRadius.
        /// </summary>
        private int _pointRadius = 5;

        private bool _isAddingArea = false;

        private PointF _mouseDownLocation;

        /// <summary>
        /// Points captured by the last rubber-band drag; btnDeleteArea_Click removes those still
        /// selected.
        /// </summary>
        private List<RoiObject> _selectedObjects = new List<RoiObject>();

        /// <summary>
        /// Rubber-band rectangle, kept hidden except while the left button is dragged over empty
        /// space.
        /// </summary>
        private RectObject _rectObject = new RectObject() { Visible = false };

        /// <summary>
        /// Seed hit by the last left press, or null; a non-null value stops MouseMove from starting
        /// a rubber band.
        /// </summary>
        private RoiObject _selectedObject;

        /// <summary>
        /// Region type for new seeds, 1 to 3, set from rgType and stored as each point's Tag.
        /// </summary>
        private int _currentType = 0;

        private AbstractAlgorithmCanvasTool _positionCorrrectionTool;

        private string _lastCADPath;

        public FrmMask(ImageProcessFlowConfig imageProcessFlow, Bitmap image)
        {
            this._imageProcessFlow = imageProcessFlow;
            this._referenceImage = image;
            _pointRadius = GetPointRadius(_referenceImage);
            // The cast yields null if the configured tool is not an AbstractAlgorithmCanvasTool,
            // and InitComponent reads it without a check.
            _positionCorrrectionTool = SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool as AbstractAlgorithmCanvasTool;
            InitializeComponent();
        }

        private void InitComponent()
        {
            // Precondition: the position-correction tool has at least two canvas tools, because
            // their ROIs become the two fixed blue rectangles shown over the CAD image.
            var rectObjects = new RectObject[2];
            for (int i = 0; i < rectObjects.Length; i++)
            {
                int index = i;
                IRoiData roiData = _positionCorrrectionTool.CanvasTools[index].RoiData;
                rectObjects[index] = new RectObject()
                {
                    Disable = true,
                    Width = roiData.Width,
                    Height = roiData.Height,
                    Location = new PointF(roiData.CenterX, roiData.CenterY),
                    Angle = roiData.Angle,
                    Color = Color.RoyalBlue
                };
                cnvspnlCAD.Canvas.Layers[0].Objects.Add(rectObjects[index]);
            }

            // The line-based correction object covers the whole reference image, centred on it,
            // and receives both rectangles.
            cnvspnlCAD.Canvas.Layers[0].Objects.Add(new PositionCorrectionByLines(rectObjects)
            {
                Width = _referenceImage.Width,
                Height = _referenceImage.Height,
                Location = new PointF(_referenceImage.Width / 2, _referenceImage.Height / 2)
            });

            cnvspnlCAD.Canvas.ViewPort.FitContentView(new Rectangle(0, 0, _referenceImage.Width, _referenceImage.Height), 0, 0);

            cnvspnlMaskReference.Canvas.MouseDown += CnvspnlMaskReference_CanvasMouseDown;
            cnvspnlMaskReference.Canvas.MouseUp += CnvspnlMaskReference_CanvasMouseUp;
            cnvspnlMaskReference.Canvas.MouseMove += CnvspnlMaskReference_CanvasMouseMove;
            // A second layer keeps the drag rectangle out of layer 0, since every layer-0 object
            // is treated as a seed with a numeric Tag.
            cnvspnlMaskReference.Canvas.Layers.Add(new CanvasLayer());
            cnvspnlMaskReference.Canvas.Layers[1].Objects.Add(_rectObject);

            xtraTabControl.SelectedTabPageIndex = 0;
            pictureBox.Visible = false;
            splitContainer.SplitterDistance = splitContainer.Width / 2;
            btnPositionCorrect.Enabled = false;
        }

        private void LoadMaskInfo()
        {
            Bitmap bmp = null;
            try
            {
                // Any load failure, such as a missing file or missing name, is swallowed so the
                // form still opens.
                string path = Path.Combine(_imageProcessFlow.Project.BaseDir, "MaskImage", SettingManager.ProjectSetting.MaskInfo.MaskReferenceImageName);
                bmp = ImageUtility.LoadBitmapFromFile(path);
            }
            catch (Exception)
            {
            }
            // Without a saved mask reference image the seeds go on the reference image itself.
            bmp = bmp ?? ImageUtility.CloneBitmap(_referenceImage);

            if (bmp != null)
            {
                cnvspnlMaskReference.Canvas.SetBackgroundImage(bmp);
                cnvspnlMaskReference.Canvas.FitView();
                tbctrlMaskReference.SelectedTabPage = tpMaskReference;
            }

            // Saved seeds are restored with the same width, colour and Tag scheme that MouseUp
            // uses for new points.
            foreach (MaskPoint maskPoint in SettingManager.ProjectSetting.MaskInfo.MaskPoints)
            {
                cnvspnlMaskReference.Canvas.Layers[0].Objects.Add(new PointObject()
                {
                    Location = maskPoint.Point,
                    Width = _pointRadius,
                    Color = GetColor(maskPoint.Type),
                    Tag = maskPoint.Type,
                });
            }
            cnvspnlMaskReference.Canvas.Invalidate();

            // Tabs 1–4 look up stored masks by a name built from the flow index and tab index,
            // e.g. flow Index 0 and tab 2 give "1-1-002". The last tab that finds a mask ends up
            // selected.
            for (int i = 1; i <= 4; i++)
            {
                var control = xtraTabControl.TabPages[i].Controls[0];
                if (control is CanvasPanel canvasPanel)
                {
                    Bitmap background = _imageProcessFlow.GetMaskImage(string.Format("{0}-1-{1:D3}", _imageProcessFlow.Index + 1, i))?.DisplayImage;
                    if (background != null)
                    {
                        canvasPanel.Canvas.SetBackgroundImage(ImageUtility.CloneBitmap(background));
                        canvasPanel.Canvas.FitView();
                        xtraTabControl.SelectedTabPageIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Maps type to colour: 1 WhiteSmoke, 2 DarkBlue, 3 DarkGreen, and any other value DarkRed.
        /// TransForm8to24 uses the same mapping.
        /// </summary>
        private Color GetColor(int type)
        {
            Color color = Color.DarkRed;
            switch (type)
            {
                case 1:
                    color = Color.WhiteSmoke;
                    break;
                case 2:
                    color = Color.DarkBlue;
                    break;
                case 3:
                    color = Color.DarkGreen;
                    break;
            }
            return color;
        }

        /// <summary>
        /// Uses one hundredth of the longer side, rounded down to a multiple of 5, with 10 as the
        /// minimum. For example, 4096 gives 40, 2448 gives 24 and then 20, and 800 gives 10; a null
        /// bitmap also gives 10.
        /// </summary>
        private int GetPointRadius(Bitmap bmp)
        {
            int baseValue = 5;
            int result = 10;
            if (bmp != null)
            {
                int max = bmp.Width > bmp.Height ? bmp.Width : bmp.Height;
                int temp = max / 100;
                if (temp >= result)
                {
                    result = temp;
                    result = result / baseValue * baseValue;
                }
            }
            return result;
        }

        private void CnvspnlMaskReference_CanvasMouseDown(object sender, CanvasMouseEventArgs e)
        {
            if (e.Button.HasFlag(MouseButtons.Left))
            {
                _mouseDownLocation = e.Location;
                PointF p = cnvspnlMaskReference.Canvas.ViewPort.ToRealPoint(_mouseDownLocation);
                // Hit test in image coordinates with a 10-unit box on each axis; the first layer-0
                // object inside the box wins.
                _selectedObject = cnvspnlMaskReference.Canvas.Layers[0].Objects.FirstOrDefault(x => Math.Abs(p.X - x.Location.X) <= 10 && Math.Abs(p.Y - x.Location.Y) <= 10);
            }
        }

        private void CnvspnlMaskReference_CanvasMouseUp(object sender, CanvasMouseEventArgs e)
        {
            // In adding mode, a point is placed only if the press and release are within 10 view
            // units of each other on both axes, so a drag does not add a seed.
            if (_isAddingArea)
            {
                var protection = 10;
                if (Math.Abs(e.Location.X - _mouseDownLocation.X) <= protection && Math.Abs(e.Location.Y - _mouseDownLocation.Y) <= protection)
                {
                    PointF location = cnvspnlMaskReference.Canvas.ViewPort.ToRealPoint(e.Location);
                    cnvspnlMaskReference.Canvas.Layers[0].Objects.Add(new PointObject()
                    {
                        Location = location,
                        Width = _pointRadius,
                        Color = GetColor(_currentType),
                        Tag = _currentType,
                    });
                    cnvspnlMaskReference.Canvas.Invalidate();
                }
            }
            else
            {
                // Outside adding mode, the rectangle's visibility tells whether MouseMove actually
                // dragged.
                bool dragged = _rectObject.Visible;
                _rectObject.Visible = false;
                RectangleF rect = _rectObject.GetBounds();
                // Earlier drag selections are cleared, except the canvas's own selected object,
                // which stays selected.
                foreach (var item in _selectedObjects)
                {
                    item.Selected = item == cnvspnlMaskReference.Canvas.SelectedObject;
                }
                _selectedObjects.Clear();
                foreach (var item in cnvspnlMaskReference.Canvas.Layers[0].Objects)
                {
                    // Without a drag nothing is collected, so a plain click leaves only the canvas
                    // selection.
                    if (dragged && rect.Contains(item.Location))
                    {
                        _selectedObjects.Add(item);
                        item.Selected = true;
                    }
                }
                cnvspnlMaskReference.Canvas.Invalidate();
            }
        }

        private void CnvspnlMaskReference_CanvasMouseMove(object sender, CanvasMouseEventArgs e)
        {
            if (_isAddingArea)
            {
                return;
            }
            if (!e.Button.HasFlag(MouseButtons.Left) || _selectedObject != null)
            {
                return;
            }
            PointF startPoint = cnvspnlMaskReference.Canvas.ViewPort.ToRealPoint(_mouseDownLocation);
            PointF endPoint = cnvspnlMaskReference.Canvas.ViewPort.ToRealPoint(e.Location);
            // Builds the rectangle from press and current point in image coordinates, centred on
            // their midpoint, so it works in any drag direction.
            _rectObject.Width = Math.Abs(endPoint.X - startPoint.X);
            _rectObject.Height = Math.Abs(endPoint.Y - startPoint.Y);
            _rectObject.Location = new PointF(startPoint.X + (endPoint.X - startPoint.X) / 2, startPoint.Y + (endPoint.Y - startPoint.Y) / 2);
            _rectObject.Visible = true;
            cnvspnlMaskReference.Canvas.Invalidate();
        }

        private void btnDeleteArea_Click(object sender, EventArgs e)
        {
            // Unchecking raises CheckedChanged, which also turns off adding mode.
            btnAddArea.Checked = false;
            if (cnvspnlMaskReference.Canvas.SelectedObject != null && !_selectedObjects.Contains(cnvspnlMaskReference.Canvas.SelectedObject))
            {
                _selectedObjects.Add(cnvspnlMaskReference.Canvas.SelectedObject);
            }
            // Only objects still flagged Selected are removed, so deselected entries in the list
            // survive.
            foreach (RoiObject obj in _selectedObjects)
            {
                if (obj.Selected)
                {
                    cnvspnlMaskReference.Canvas.Layers[0].Objects.Remove(obj);
                }
            }
            cnvspnlMaskReference.Canvas.Invalidate();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            btnAddArea.Checked = false;
            _isAddingArea = false;
            // Each seed's flag is its Tag converted to a byte, so Tags must be small integers such
            // as 1–3.
            var seeds = cnvspnlMaskReference.Canvas.Layers[0].Objects.Select(x => new AnalyseArea.Environment.Seed()
            {
                x = (int)x.Location.X,
                y = (int)x.Location.Y,
                flag = Convert.ToByte(x.Tag.ToString())
            }).ToArray();
            // With no seeds the tabs keep their previous images.
            if (seeds.Length == 0)
            {
                return;
            }

            float minDimension = 0.1f;
            // Minimum region size in pixels: 0.1 divided by PixelLength, rounded. For example, 0.1
            // / 0.02 gives 5.
            int minPixels = (int)Math.Round(minDimension / SettingManager.DeviceSetting.PixelLength);
            AnalyseArea.Environment.Instance.segment2(cnvspnlMaskReference.Canvas.Image, out Bitmap databuffer, seeds, minPixels);
            Bitmap mask = null;
            // Tabs 1–3 each get the mask for a single flag equal to the tab index.
            for (var i = 1; i <= 3; i++)
            {
                var ctrl = xtraTabControl.TabPages[i].Controls[0];
                if (ctrl is CanvasPanel panel)
                {
                    AnalyseArea.Environment.Instance.getSegmentPart(databuffer, out mask, i);
                    panel.Canvas.SetBackgroundImage(mask);
                    panel.Canvas.FitView();
                }
            }
            // Flags 2 and 3 both map to 255, so tab 4 shows the union of those two region types.
            AnalyseArea.Environment.FlagValue[] fvs1 = new AnalyseArea.Environment.FlagValue[2];
            for (int i = 1; i < 3; i++)
            {
                fvs1[i - 1].Flag = (byte)(i + 1);
                fvs1[i - 1].Value = 255;
            }

            AnalyseArea.Environment.Instance.getSegmentParts(databuffer, out Bitmap maskImage3, fvs1);
            var ctrl3 = xtraTabControl.TabPages[4].Controls[0];
            if (ctrl3 is CanvasPanel panel3)
            {
                panel3.Canvas.SetBackgroundImage(maskImage3);
                panel3.Canvas.FitView();
            }

            // Flags 1–3 keep their own values so TransForm8to24 can colour each region for the
            // composite in tab 0.
            AnalyseArea.Environment.FlagValue[] fvs = new AnalyseArea.Environment.FlagValue[3];
            for (int i = 1; i <= 3; i++)
            {
                fvs[i - 1].Flag = (byte)i;
                fvs[i - 1].Value = (byte)i;
            }
            AnalyseArea.Environment.Instance.getSegmentParts(databuffer, out Bitmap maskImage2, fvs);
            var maskImage = TransForm8to24(maskImage2);
            // The 8-bit source is disposed once its 24-bit copy exists.
            maskImage2.Dispose();
            maskImage2 = maskImage;

            var ctrl2 = xtraTabControl.TabPages[0].Controls[0];
            if (ctrl2 is CanvasPanel panel2)
            {
                panel2.Canvas.SetBackgroundImage(maskImage2);
                panel2.Canvas.FitView();
            }

            xtraTabControl.SelectedTabPageIndex = 0;
        }

        /// <summary>
        /// Every non-zero byte becomes 255 across Stride × Height, which binarises an 8-bit image
        /// and also touches row padding. The bitmap is changed in place.
        /// </summary>
        private unsafe void EnhanceWhiteLine(Bitmap image)
        {
            HashSet<int> set = new HashSet<int>();
            BitmapData bmpData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, image.PixelFormat);
            int byteCount = bmpData.Stride * bmpData.Height;
            byte* ptr = (byte*)(void*)bmpData.Scan0;
            for (int j = 0; j < byteCount; j++)
            {
                if (*ptr > 0)
                {
                    *ptr = (byte)255;
                }
                ptr++;
            }

            image.UnlockBits(bmpData);
        }

        /// <summary>
        /// The source is read as one byte per pixel. Values 1–3 become the GetColor colours and
        /// every other value becomes black.
        /// </summary>
        public Bitmap TransForm8to24(Bitmap bmp)
        {
            //需转化的图  8位
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadOnly, bmp.PixelFormat);
            int length = bmpData.Stride * bmp.Height;
            byte[] bytes = new byte[length];
            //转化之后的位图
            Bitmap newbmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
            BitmapData newData = newbmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            int newStride = newData.Stride;
            int offset = newStride - newbmp.Width;
            IntPtr ptr = newData.Scan0; // Get the address of the first line.
            int nlength = newStride * newbmp.Height;
            byte[] values = new byte[nlength];// RGB, each channel has 8 bits.
            System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, bytes, 0, length);
            HashSet<int> numbSet = new HashSet<int>();
            Dictionary<int, Color> dict = new Dictionary<int, Color>();
            for (int i = 0; i < 3; i++)
            {
                dict[i + 1] = GetColor(i + 1);
            }

            for (int y = 0; y < bmp.Height; y++)
            {
                // Row padding bytes, where x ≥ Width, are skipped so only real pixels are
                // converted.
                for (int x = 0; x < bmpData.Stride; x++)
                {
                    if (x >= bmp.Width)
                        continue;
                    int nindex = y * bmpData.Stride + x;
                    int nindexnew = y * newData.Stride + x * 3;
                    var numb = bytes[nindex];
                    numbSet.Add(numb);
                    Color c = Color.Black;
                    if (dict.ContainsKey(numb))
                    {
                        c = dict[numb];
                    }
                    // Channels are written in B, G, R order, the byte layout of Format24bppRgb.
                    values[nindexnew] = c.B;
                    values[nindexnew + 1] = c.G;
                    values[nindexnew + 2] = c.R;
                }
            }
            System.Runtime.InteropServices.Marshal.Copy(values, 0, ptr, nlength);
            newbmp.UnlockBits(newData);
            bmp.UnlockBits(bmpData);
            return newbmp;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The segmentation input image is saved as PNG so LoadMaskInfo can reload the same
            // background. The directory is created first because Save fails without it.
            if (cnvspnlMaskReference.Canvas.Image != null)
            {
                var curImagePath = Path.Combine(_imageProcessFlow.Project.BaseDir, "MaskImage", SettingManager.ProjectSetting.MaskInfo.MaskReferenceImageName);
                Directory.CreateDirectory(Path.GetDirectoryName(curImagePath));
                cnvspnlMaskReference.Canvas.Image.Save(curImagePath, ImageFormat.Png);
            }

            // Seeds are saved as points with their integer type; LoadMaskInfo rebuilds them from
            // this list.
            List<MaskPoint> list = cnvspnlMaskReference.Canvas.Layers[0].Objects.Select(x => new MaskPoint()
            {
                Point = x.Location,
                Type = Convert.ToInt32(x.Tag),
            }).ToList();

            SettingManager.ProjectSetting.MaskInfo.MaskPoints = list;
            SettingManager.SaveProjectSetting();
            // Existing masks are cleared before re-adding, so a tab with no image leaves no mask.
            // The composite in tab 0 is not saved.
            _imageProcessFlow.RemoveMaskImages();
            for (int i = 1; i <= 4; i++)
            {
                SaveMaskImage(i);
            }

            // btnOK has DialogResult.OK, so the dialog closes after this handler finishes.
            _imageProcessFlow.Save();
        }

        private void SaveMaskImage(int tag)
        {
            var tabpage = xtraTabControl.TabPages[tag];
            var image = (tabpage?.Controls[0] as CanvasPanel)?.Canvas.Image;
            if (image != null)
            {
                // The bitmap is cloned so the stored mask stays independent of the canvas, and the
                // tab caption becomes the mask name.
                MaskImage mi = new MaskImage(_imageProcessFlow.Index, 0, tag, ImageUtility.CloneBitmap(image))
                {
                    Name = tabpage.Text
                };
                _imageProcessFlow.AddMaskImage(mi);
            }
        }

        private void btnHelp_MouseHover(object sender, EventArgs e)
        {
            // The help image is sized to cover the split area while the pointer hovers.
            pictureBox.Width = splitContainer.Width;
            pictureBox.Height = splitContainer.Height;
            pictureBox.Visible = true;
        }

        private void btnHelp_MouseLeave(object sender, EventArgs e)
        {
            pictureBox.Visible = false;
        }

        private void btnAddArea_CheckedChanged(object sender, EventArgs e)
        {
            _isAddingArea = btnAddArea.Checked;
        }

        private void rgType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // rgType values 0–2 become region types 1–3. Choosing a type also switches on adding
            // mode.
            _currentType = Convert.ToInt32(rgType.Properties.Items[rgType.SelectedIndex].Value) + 1;
            btnAddArea.Checked = true;
        }

        private void FrmMask_Load(object sender, EventArgs e)
        {
            InitComponent();
            LoadMaskInfo();
            // Selecting the first type may check btnAddArea through rgType_SelectedIndexChanged.
            // Unchecking it afterwards opens the form outside adding mode.
            rgType.SelectedIndex = 0;
            btnAddArea.Checked = false;
        }

        private void FrmMask_SizeChanged(object sender, EventArgs e)
        {
            cnvspnlCAD.Canvas.FitView();
            cnvspnlMaskReference.Canvas.FitView();
            // Assumes each tab's first control is its canvas; non-canvas controls are skipped.
            foreach (XtraTabPage tabpage in xtraTabControl.TabPages)
            {
                var ctrl = tabpage.Controls[0];
                if (ctrl is CanvasPanel panel)
                {
                    panel.Canvas.FitView();
                }
            }
        }

        private void btnOpenCAD_Click(object sender, EventArgs e)
        {
            FrmCad2Bmp frm = new FrmCad2Bmp(SettingManager.DeviceSetting.PixelLength);
            // Reuses the last chosen CAD location so the dialog opens there.
            if (!string.IsNullOrWhiteSpace(_lastCADPath))
            {
                frm.LastPath = _lastCADPath;
            }

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            _lastCADPath = frm.LastPath;

            // The canvas gets a clone, so the dialog's own image can be disposed right away.
            cnvspnlCAD.Canvas.SetBackgroundImage(ImageUtility.CloneBitmap(frm.Image));
            cnvspnlCAD.Canvas.FitView();
            frm.Image.Dispose();

            btnPositionCorrect.Enabled = true;
            // Pixel (5,5) must have a red value of 0, meaning a black background. Otherwise
            // registration stays disabled and a warning is shown.
            if (cnvspnlCAD.Canvas.Image.GetPixel(5, 5).R != 0)
            {
                btnPositionCorrect.Enabled = false;
                XtraMessageBox.Show("从CAD图纸生成的图片需要黑色背景", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Bitmap bmp = cnvspnlCAD.Canvas.Image;
            // A 24-bit image is converted to gray first; any other format is binarised directly
            // and so changes the canvas image in place.
            if (bmp.PixelFormat == PixelFormat.Format24bppRgb)
            {
                bmp = PictureProcessArithm.DIB2Gray(bmp);
            }
            EnhanceWhiteLine(bmp);

            EVSArithm.ROI roi;
            EVSArithm.Instance.getMinOutBox(bmp, false, out roi);

            // The angle is brought into [-90, 90] in 180° steps, and each step swaps width and
            // height. For example, 135 becomes -45 with the sides exchanged.
            while (roi.Angle > 90f)
            {
                roi.Angle -= 180f;
                float tmp = roi.Width;
                roi.Width = roi.Height;
                roi.Height = tmp;
            }

            while (roi.Angle < -90f)
            {
                roi.Angle += 180f;
                float tmp = roi.Width;
                roi.Width = roi.Height;
                roi.Height = tmp;
            }

            Bitmap image = null;
            // Crops the rotated box around its rounded centre, 2 pixels larger than the box in
            // each dimension.
            EVSArithm.Instance.getSub(bmp, (int)(roi.CenX + 0.5), (int)(roi.CenY + 0.5), (int)roi.Width + 2, (int)roi.Height + 2, roi.Angle, ref image);
            int marginH = SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4H;
            int marginV = SettingManager.ProjectSetting.WorkpieceSetting.WorkpieceImageMargin4V;
            // The scale fits the crop inside the reference image less its margins. For example,
            // width 2000, marginH 100 and crop 900 give a factor of 2.
            float xAdd = (_referenceImage.Width - 2 * marginH) * 1.0f / image.Width;
            float yProp = (_referenceImage.Height - 2 * marginV) * 1.0f / image.Height;
            Bitmap resize = PictureProcessArithm.scale(image, xAdd, yProp);
            // The scaled drawing is placed on a black canvas of reference size, offset by the
            // margins, then converted to gray for display.
            Bitmap room = new Bitmap(_referenceImage.Width, _referenceImage.Height, PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(room);
            g.DrawImage(resize, marginH, marginV);
            Bitmap result = PictureProcessArithm.DIB2Gray(room);

            cnvspnlCAD.Canvas.SetBackgroundImage(result);
            cnvspnlCAD.Canvas.Invalidate();

            image.Dispose();
            resize.Dispose();
            room.Dispose();
        }

        private void btnPositionCorrect_Click(object sender, EventArgs e)
        {
        }
    }
}
