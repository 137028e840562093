/*
 * Edits one algorithm tool in a dialog with a canvas on the left and, on the right, a
 * reference-image picker, a property grid, a result grid and a status label. The property grid
 * shows a ToolView whose descriptors read and write the tool's name, inputs, circle inner radii
 * and judged-output limits directly. RoiRectObject rectangles write canvas drags straight into the
 * tool's ROI data. Run binds the tool to its flow's tools, applies the pixel scale and runs it on
 * the given or reference image, then ShowResult fills the grid, the label and a separate layer of
 * ResultObject shapes. OK only checks the name; nothing is saved here.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyCanvas;
using SysaLix.EasyCanvas.Objects;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.GraspRoi;
using SysaLix.EVSCore.Shape;
using SysaLix.EVSLib.Project;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ValueDescriptor = SysaLix.EasyVisionSystem.FrmPopupPreprocessor.ValueDescriptor;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 算法工具编辑：工具的基准图像显示在画布上，其ROI可拖动调整；参数与判定上下限在属性表中编辑；
    /// 运行在图像上执行工具并显示结果。编辑直接作用于传入的工具（调用方传入副本），确定后由调用方保存。
    /// </summary>
    public class FrmEditAlgorithmTool : XtraForm
    {
        private readonly IAlgorithmTool _tool;
        /// <summary>
        /// Optional caller image; when set it is shown and run on in place of any reference image.
        /// </summary>
        private readonly Bitmap _image;
        /// <summary>
        /// The current project's flow for the tool's CCD, or null without a project; reference
        /// images, sibling tools and the pixel scale come from it.
        /// </summary>
        private readonly ImageProcessFlowConfig _flow;
        private readonly CanvasPanel canvasPanel;
        private readonly ComboBoxEdit cmbReferenceImage;
        private readonly PropertyGrid propertyGrid;
        private readonly DataGridView gridResult;
        private readonly LabelControl lblResult;
        private readonly SimpleButton btnRun;
        private readonly SimpleButton btnOK;
        private readonly SimpleButton btnCancel;
        /// <summary>
        /// Kept apart from Layers[0], which holds the ROI rectangles, so each run can clear the
        /// result shapes alone.
        /// </summary>
        private readonly CanvasLayer _resultLayer = new CanvasLayer();

        /// <summary>
        /// image: the image to edit on; null shows the tool's reference image.
        /// </summary>
        public FrmEditAlgorithmTool(IAlgorithmTool tool, Bitmap image)
        {
            _tool = tool;
            _image = image;
            _flow = UiInteractionMgr.CurrentProject?.GetImageProcessFlow(tool.CcdIndex);

            Text = $"算法工具设定 - T{tool.Id} {tool.Name}";
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;

            canvasPanel = new CanvasPanel { Name = "canvasPanel", Dock = DockStyle.Fill };
            canvasPanel.Canvas.Layers.Add(_resultLayer);

            var lblReference = new LabelControl { Text = "基准图像", Dock = DockStyle.Top, Height = 20 };
            cmbReferenceImage = new ComboBoxEdit { Name = "cmbReferenceImage", Dock = DockStyle.Top };
            // The text cannot be typed, so a value can only be picked from the listed codes.
            cmbReferenceImage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            propertyGrid = new PropertyGrid { Name = "propertyGrid", Dock = DockStyle.Fill, ToolbarVisible = false };
            lblResult = new LabelControl { Name = "lblResult", Dock = DockStyle.Bottom, Height = 24, Text = "未运行" };
            gridResult = new DataGridView
            {
                Name = "gridResult", Dock = DockStyle.Bottom, Height = 200, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            gridResult.Columns.Add("colName", "输出");
            gridResult.Columns.Add("colValue", "值");
            gridResult.Columns.Add("colLower", "下限");
            gridResult.Columns.Add("colHigh", "上限");
            gridResult.Columns.Add("colJudge", "判定");

            btnRun = new SimpleButton { Name = "btnRun", Text = "运行", Width = 80 };
            btnOK = new SimpleButton { Name = "btnOK", Text = "确定", Width = 80 };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "取消", Width = 80, DialogResult = DialogResult.Cancel };
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // Right-to-left flow puts Cancel at the far right, then OK, then Run.
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnRun });

            // Docked in reverse order of adding: the status label sits at the very bottom with the
            // result grid above it, the caption at the very top with the picker below it, and the
            // property grid fills what is left.
            var pnlRight = new Panel { Dock = DockStyle.Right, Width = 380 };
            pnlRight.Controls.Add(propertyGrid);
            pnlRight.Controls.Add(cmbReferenceImage);
            pnlRight.Controls.Add(lblReference);
            pnlRight.Controls.Add(gridResult);
            pnlRight.Controls.Add(lblResult);

            // The button bar is docked first across the full width, then the right panel, and the
            // canvas fills the rest.
            Controls.Add(canvasPanel);
            Controls.Add(pnlRight);
            Controls.Add(pnlButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            btnRun.Click += BtnRun_Click;
            btnOK.Click += BtnOK_Click;
            btnCancel.Click += BtnCancel_Click;
            cmbReferenceImage.EditValueChanged += CmbReferenceImage_EditValueChanged;
            // Any property edit refreshes the title, so a renamed tool shows its new name at once.
            propertyGrid.PropertyValueChanged += (s, e) => Text = $"算法工具设定 - T{_tool.Id} {_tool.Name}";

            // Every grid edit lands on _tool immediately through ToolView's descriptors, and
            // Cancel does not undo them on the object passed in.
            propertyGrid.SelectedObject = new ToolView(_tool);
            InitRois();
            InitReferenceImages();
        }

        /// <summary>
        /// The flow's reference images to pick from; the tool's own (or, for a tool without one,
        /// the flow's first) is shown. A given image is shown instead and the pick stays empty.
        /// </summary>
        private void InitReferenceImages()
        {
            var codes = _flow?.ReferenceImages.Keys.ToList() ?? new List<string>();
            cmbReferenceImage.Properties.Items.AddRange(codes.Cast<object>().ToArray());
            if (_image != null)
            {
                ShowImage(_image);
                return;
            }
            // The ?? "" keeps Contains from being given a null code; with codes A and B and a tool
            // code of C, A is picked.
            var code = codes.Contains(_tool.DetectionReferenceImageCode ?? "") ? _tool.DetectionReferenceImageCode : codes.FirstOrDefault();
            if (code != null)
            {
                // This raises CmbReferenceImage_EditValueChanged, which was subscribed before, so
                // opening a tool without a matching code also assigns it the flow's first
                // reference image.
                cmbReferenceImage.EditValue = code;
            }
            else
            {
                // Reached only when the flow has no reference codes; the tool's stored image is
                // shown, and a tool without one passes null.
                ShowImage(_tool.DetectionReferenceImage?.BitmapImage);
            }
        }

        private void CmbReferenceImage_EditValueChanged(object sender, EventArgs e)
        {
            // A value not found in the flow, including null, is ignored and the tool is left
            // unchanged.
            var referenceImage = _flow?.GetReferenceImage(cmbReferenceImage.EditValue as string);
            if (referenceImage == null)
            {
                return;
            }
            _tool.DetectionReferenceImageCode = referenceImage.Code;
            _tool.DetectionReferenceImage = referenceImage;
            // With a caller image the canvas keeps it; only the tool's reference changes.
            if (_image == null)
            {
                ShowImage(referenceImage.BitmapImage);
            }
        }

        private void ShowImage(Bitmap image)
        {
            canvasPanel.Canvas.SetBackgroundImage(image);
            canvasPanel.Canvas.FitView();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The view size is known only once the form is laid out.
            canvasPanel.Canvas.FitView();
        }

        /// <summary>
        /// One rectangle per canvas tool of the tool, bound to its ROI: dragging it or its corners
        /// changes the ROI.
        /// </summary>
        private void InitRois()
        {
            // Only canvas tools with ROI data get a rectangle, and a tool that is not
            // ICanvasToolRequired gets none.
            var canvasTools = (_tool as ICanvasToolRequired)?.CanvasTools ?? new List<CanvasToolInfo>();
            foreach (var canvasTool in canvasTools.Where(x => x.RoiData != null))
            {
                canvasPanel.Canvas.Layers[0].Objects.Add(new RoiRectObject(canvasTool));
            }
        }

        private void BtnRun_Click(object sender, EventArgs e)
        {
            // The caller's image wins over the reference image; with neither, the run is refused.
            var image = _image ?? _tool.DetectionReferenceImage?.BitmapImage;
            if (image == null)
            {
                XtraMessageBox.Show("没有可运行的图像，请先设定基准图像", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The tool's links are bound to the flow's tools, as the engine does before a run.
            _tool.Init(_flow?.AlgorithmTools.Values.Where(x => x.Id != _tool.Id).Concat(new[] { _tool }), true);
            // The scale comes from the flow's first camera config; a missing or non-positive value
            // leaves the tool's own LengthPerPixel as it is.
            var lengthPerPixel = _flow?.CameraConfigs.FirstOrDefault()?.LengthPerPixel ?? 0;
            if (lengthPerPixel > 0)
            {
                _tool.LengthPerPixel = lengthPerPixel;
            }
            // The tool receives CloneBitmap's result rather than the bitmap shown on the canvas.
            _tool.SetImage(ImageUtility.CloneBitmap(image));
            var result = _tool.Run(true);
            ShowResult(result);
        }

        /// <summary>
        /// The outputs in the list, OK/NG with the run's message, and the tool's result shapes on
        /// the canvas.
        /// </summary>
        private void ShowResult(OperationResult result)
        {
            gridResult.Rows.Clear();
            // One row per output that has a property; the judgement is filled only for judged
            // outputs that have a value, so a judged output of 1.23456 that is not NG shows 1.235
            // and OK.
            foreach (var output in _tool.OutputProperties.Values.Where(x => x.Property != null))
            {
                gridResult.Rows.Add(output.Property.Name, Format(output.Value), Format(output.LowerLimit), Format(output.HighLimit),
                    output.Property.IsJudgeCondition && output.Value != null ? (output.IsNg ? "NG" : "OK") : "");
            }
            // Uses the tool's overall IsNg and TimeElapsed, and adds the run's message only when a
            // result was returned.
            lblResult.Text = $"{(_tool.IsNg ? "NG" : "OK")}  {_tool.TimeElapsed}ms  {result?.Message}";
            lblResult.ForeColor = _tool.IsNg ? Color.Red : Color.Green;

            // Only the result layer is cleared, so the ROI rectangles stay; each output ROI
            // becomes one ResultObject.
            _resultLayer.Objects.Clear();
            foreach (var roi in (_tool as ICanvasToolRequired)?.OutputRoiData ?? new IOutputRoiData[0])
            {
                _resultLayer.Objects.Add(new ResultObject(roi));
            }
            canvasPanel.Canvas.Invalidate();
        }

        private static string Format(object value)
        {
            // Doubles and floats get three decimals in the current culture, so 2.5 shows as 2.500;
            // other values use the invariant culture, and null becomes an empty string.
            return value is double || value is float ? Convert.ToDouble(value).ToString("F3") : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Only the name is checked, because every other edit is already on the tool.
            if (string.IsNullOrWhiteSpace(_tool.Name))
            {
                XtraMessageBox.Show("请输入算法名称", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// A rectangle on the canvas that is the ROI of a canvas tool: its place, size and angle
        /// are read from and written to the ROI.
        /// </summary>
        private class RoiRectObject : RectObject
        {
            private readonly IRoiData _roi;

            public RoiRectObject(CanvasToolInfo canvasTool)
            {
                _roi = canvasTool.RoiData;
                // Tag keeps the CanvasToolInfo this rectangle stands for.
                Tag = canvasTool;
                Color = Color.Lime;
            }

            public override PointF Location { get => _roi.Location; set => _roi.Location = value; }

            public override float Width { get => _roi.Width; set => _roi.Width = value; }

            public override float Height { get => _roi.Height; set => _roi.Height = value; }

            public override float Angle { get => _roi.Angle; set => _roi.Angle = value; }
        }

        /// <summary>
        /// A result shape of the tool's run: a line, a dot, a circle or a (turned) rectangle in its
        /// colour; not selectable.
        /// </summary>
        private class ResultObject : RoiObject
        {
            private readonly IOutputRoiData _roi;

            public ResultObject(IOutputRoiData roi)
            {
                _roi = roi;
                Disable = true;
                // Location is copied once, while bounds and painting read the ROI each time.
                Location = roi.Location;
            }

            public override RectangleF GetBounds() => new RectangleF(_roi.Left, _roi.Top, _roi.Width, _roi.Height);

            public override bool HitTest(PointF p, float scale) => false;

            public override void Paint(PaintContext e)
            {
                // Pen and font sizes are divided by the canvas scale, with 0 or less taken as 1; a
                // StrokeWidth of 2 at scale 4 gives a 0.5 pen, and widths under 1 are raised to 1
                // first.
                float scale = e.Scale > 0 ? e.Scale : 1;
                using (var pen = new Pen(_roi.Color, Math.Max(1, _roi.StrokeWidth) / scale))
                using (var brush = new SolidBrush(_roi.Color))
                {
                    // Lines, points and circles are matched by type; any other shape is drawn as a
                    // rectangle turned by Angle degrees about its centre.
                    switch (_roi)
                    {
                        case RenderLine line:
                            e.Graphics.DrawLine(pen, line.Start, line.End);
                            break;
                        case RenderPoint point:
                            e.Graphics.FillEllipse(brush, GetBounds());
                            break;
                        case RenderCircle circle:
                            e.Graphics.DrawEllipse(pen, GetBounds());
                            break;
                        default:
                            // The graphics state is saved and restored so the rotation does not
                            // carry into the text or later drawing.
                            var state = e.Graphics.Save();
                            e.Graphics.TranslateTransform(_roi.CenterX, _roi.CenterY);
                            e.Graphics.RotateTransform(_roi.Angle);
                            e.Graphics.DrawRectangle(pen, -_roi.Width / 2, -_roi.Height / 2, _roi.Width, _roi.Height);
                            e.Graphics.Restore(state);
                            break;
                    }
                    if (!string.IsNullOrEmpty(_roi.DisplayText))
                    {
                        using (var font = new Font(FontFamily.GenericSansSerif, 12 / scale, GraphicsUnit.Pixel))
                        {
                            // The text is placed just below the shape's bounds, at its left edge.
                            e.Graphics.DrawString(_roi.DisplayText, font, brush, _roi.Left, _roi.Top + _roi.Height);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tool as the property grid shows it: its name and disabled flag, its input
        /// properties by group, the inner radius of its circle regions (the scan runs from it out to
        /// half the region's width), and the lower and upper limits of its judged outputs.
        /// </summary>
        private class ToolView : CustomTypeDescriptor
        {
            private readonly IAlgorithmTool _tool;

            public ToolView(IAlgorithmTool tool)
            {
                _tool = tool;
            }

            /// <summary>
            /// Both overloads return the same list, and attribute filters are ignored.
            /// </summary>
            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // Descriptors are built anew on each call over the live tool objects, so the grid
                // reads current values.
                var list = new List<PropertyDescriptor>
                {
                    new ValueDescriptor("名称", "基本", typeof(string), null, () => _tool.Name, v => _tool.Name = v as string),
                    new ValueDescriptor("禁用", "基本", typeof(bool), null, () => _tool.IsDisabled, v => _tool.IsDisabled = (bool)v),
                };
                foreach (var value in _tool.InputProperties.Values.Where(x => x.Property != null))
                {
                    list.Add(new InputDescriptor(value.Property, () => value.Value, v => value.Value = v));
                }
                // Only circle grasp ROIs get an inner-radius row, grouped under the canvas tool's
                // name.
                foreach (var canvasTool in ((_tool as ICanvasToolRequired)?.CanvasTools ?? new List<CanvasToolInfo>()).Where(x => x.RoiData is GraspCircleRoi))
                {
                    var roi = (GraspCircleRoi)canvasTool.RoiData;
                    list.Add(new ValueDescriptor(canvasTool.Name + " 内半径", canvasTool.Name, typeof(float), null, () => roi.InnerRadius, v => roi.InnerRadius = (float)v));
                }
                foreach (var output in _tool.OutputProperties.Values.Where(x => x.Property != null && x.Property.IsJudgeCondition))
                {
                    // Limits are edited as text: Format shows them and ParseLimit turns the text
                    // back, so entering 0.5 stores 0.5 and clearing the box stores null.
                    list.Add(new ValueDescriptor(output.Property.Name + " 下限", "判定", typeof(string), null, () => Format(output.LowerLimit), v => output.LowerLimit = ParseLimit(v)));
                    list.Add(new ValueDescriptor(output.Property.Name + " 上限", "判定", typeof(string), null, () => Format(output.HighLimit), v => output.HighLimit = ParseLimit(v)));
                }
                return new PropertyDescriptorCollection(list.ToArray());
            }

            public override object GetPropertyOwner(PropertyDescriptor pd) => this;

            /// <summary>
            /// An input property by its code, shown by its name (the grasp groups repeat names).
            /// </summary>
            private class InputDescriptor : ValueDescriptor
            {
                private readonly string _displayName;

                public InputDescriptor(InputProperty property, Func<object> get, Action<object> set)
                    : base(property.Code, property.Group ?? "参数", FrmPopupPreprocessor.PreprocessorView.ValueTypeOf(property), property, get, set)
                {
                    // A property without a Name is shown by its Code, and a null Group places it
                    // under the default group.
                    _displayName = property.Name ?? property.Code;
                }

                public override string DisplayName => _displayName;
            }

            /// <summary>
            /// An empty limit is no limit.
            /// </summary>
            private static object ParseLimit(object value)
            {
                var text = Convert.ToString(value, CultureInfo.InvariantCulture);
                // Any text that is not an invariant-culture number, such as "abc", also yields
                // null; NumberStyles.Float accepts exponents, so "1e-3" gives 0.001.
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? (object)number : null;
            }
        }
    }
}
