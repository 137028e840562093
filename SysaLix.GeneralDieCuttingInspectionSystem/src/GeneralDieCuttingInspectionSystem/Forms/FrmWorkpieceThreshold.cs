/*
 * Lets the operator pick a binarisation threshold and a frosted-background level for a workpiece
 * image while watching a live preview. The slider and the spin edit feed each other, and a change
 * of the slider or of the frosted combo calls ChangeImage. ChangeImage processes a fresh copy of
 * the source bitmap and shows it on the canvas. A histogram of the unprocessed image is drawn
 * under the preview.
 */
using AnalyseArea;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EVSCore.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    /// <summary>
    /// Modal dialog. The caller reads Threshold and DepolishedDegree after the dialog closes with
    /// OK; the live preview and histogram are only for the operator.
    /// </summary>
    public class FrmWorkpieceThreshold : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Both properties are set only in btnOK_Click, so after Cancel they stay 0 rather than
        /// echoing the constructor arguments.
        /// </summary>
        public int Threshold { get; private set; }
        public int DepolishedDegree { get; private set; }

        /// <summary>
        /// ChangeImage clones this bitmap on every change, so it has to stay valid while the form
        /// is open.
        /// </summary>
        Bitmap _originalImage;
        /// <summary>
        /// Filled by getHistogram in the constructor and read by pbHistogram_Paint at indexes 0 to
        /// 255.
        /// </summary>
        int[] _histogram;

        /// <summary>
        /// depolishedDegree must be 0 to 3, one per combo item, or setting SelectedIndex throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public FrmWorkpieceThreshold(Bitmap bmp, int threshold, int depolishedDegree = 0, bool isReverse = false)
        {
            // The editor change handlers are attached here, so this has to run before the editor
            // values are set below, or no preview would be drawn.
            InitializeComponent();
            _originalImage = bmp;
            // Setting this raises tbThreshold_EditValueChanged, so the first preview is drawn
            // before the combo index is set. Setting the index next always changes it from -1,
            // which redraws with the real degree.
            tbThreshold.EditValue = threshold;
            cmbDepolishedDegree.SelectedIndex = depolishedDegree;
            // Computed once from the unprocessed image, so the histogram does not follow the
            // threshold or frosted level. pbHistogram_Paint needs it non-null with at least 256
            // bins.
            EVSArithmCaller.EVSArithm.Instance.getHistogram(_originalImage, out _histogram, null, null);

            // 让显示的图不遮住白色部分
            canvasPanel.Canvas.BackColor = Color.Gray;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Read from the slider, which seTolerance_EditValueChanged keeps in step with the spin
            // edit.
            Threshold = (int)tbThreshold.EditValue;
            // The combo index, 0 to 3, is the same value ChangeImage passes as the frosted degree.
            DepolishedDegree = cmbDepolishedDegree.SelectedIndex;
        }

        /// <summary>
        /// The spin edit is kept equal to the slider, and its own handler writes back to the
        /// slider, so the two editors mirror each other.
        /// </summary>
        private void tbThreshold_EditValueChanged(object sender, EventArgs e)
        {
            ChangeImage((int)tbThreshold.EditValue, cmbDepolishedDegree.SelectedIndex);
            seTolerance.EditValue = tbThreshold.EditValue;
        }

        private void ChangeImage(int value, int degree)
        {
            // Each preview starts from a clone, so frosting and binarisation never build up across
            // slider moves.
            var bmp = ImageUtility.CloneBitmap(_originalImage);
            // Frosted-background processing runs before the gray-to-mono step, so the threshold
            // applies to the processed gray levels.
            AnalyseArea.Environment.Instance.processFrostedBack(bmp, degree);
            // Both processing calls work on bmp in place, and that same bitmap is then handed to
            // the canvas.
            AnalyseArea.Environment.Instance.testGray2Mono(bmp, value);
            // Read before SetBackgroundImage replaces the image. Only the first image is fitted;
            // later updates keep the operator's zoom and pan.
            var first = canvasPanel.Canvas.Image == null;
            canvasPanel.Canvas.SetBackgroundImage(bmp);
            if (first)
                canvasPanel.Canvas.FitView();
            else
                canvasPanel.Refresh();
        }

        /// <summary>
        /// Full height stands for ten times the mean bin count, and taller bins are clipped at the
        /// top. Example: mean 400, height 160, bin 2000 gives y = 160 × (1 − 2000/4000) = 80.
        /// </summary>
        private void pbHistogram_Paint(object sender, PaintEventArgs e)
        {
            var avgH = (float)_histogram.Average() * 10;
            // Always 256 iterations, one per gray level, whatever the actual length of _histogram.
            for (int w = 0; w < 256; w++)
            {
                var y = (int)(pbHistogram.Height * (1 - (_histogram[w] / avgH)));
                // A bin taller than avgH gives a negative y. Example: bin 6000 with avgH 4000 and
                // height 160 gives 160 × (1 − 1.5) = −80, clamped to 0.
                y = y < 0 ? 0 : y;
                // Bin 0 maps to x = 0 and bin 255 to x = Width. With Width 595, bin 128 lands at x
                // = 298.
                var x = (int)((float)w / 255 * pbHistogram.Width);
                // Each bin is a vertical line from y down to the bottom edge, so a longer line
                // means more pixels at that gray level.
                e.Graphics.DrawLine(Pens.Black, x, y, x, pbHistogram.Height);
            }
        }

        /// <summary>
        /// The spin range 0–255 matches the slider maximum.
        /// </summary>
        private void seTolerance_EditValueChanged(object sender, EventArgs e)
        {
            tbThreshold.EditValue = seTolerance.EditValue;
        }

        /// <summary>
        /// Refits on every resize, which resets any zoom the operator applied.
        /// </summary>
        private void FrmWorkpieceThreshold_SizeChanged(object sender, EventArgs e)
        {
            canvasPanel.Canvas.FitView();
        }

        /// <summary>
        /// The combo index is passed straight through as the frosted level, from 0 for 无 up to 3.
        /// </summary>
        private void cmbDepolishedDegree_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current slider value is reused, so only the frosted level changes in the redrawn
            // preview.
            ChangeImage((int)tbThreshold.EditValue, cmbDepolishedDegree.SelectedIndex);
        }

        #region 设计器代码

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// DialogResult is Cancel and it is the form's CancelButton, so Esc also closes the dialog
        /// without storing any values.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// DialogResult is OK, so the dialog closes after btnOK_Click has stored Threshold and
        /// DepolishedDegree.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox pbHistogram;
        /// <summary>
        /// Maximum is 255, which matches the 256 histogram bins drawn under it.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl tbThreshold;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Edits the same value as tbThreshold, as a whole number limited to 255.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit seTolerance;
        /// <summary>
        /// Shows the processed preview, with mouse-wheel zoom turned on.
        /// </summary>
        private CanvasPanel canvasPanel;
        /// <summary>
        /// DropDownList style allows only the four listed items, and the selected index is used
        /// directly as the degree.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDepolishedDegree;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; _originalImage is not disposed by the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. This is where the handlers for the slider, the spin edit, the
        /// combo, the histogram paint and the form resize are attached.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWorkpieceThreshold));
            DefaultScaleLevel defaultScaleLevel1 = new DefaultScaleLevel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel1 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel2 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel3 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel4 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel5 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel6 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            panel3 = new System.Windows.Forms.Panel();
            cmbDepolishedDegree = new ComboBox();
            label2 = new Label();
            label1 = new System.Windows.Forms.Label();
            seTolerance = new DevExpress.XtraEditors.SpinEdit();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            canvasPanel = new SysaLix.EasyCanvas.WindowsForms.CanvasPanel();
            pbHistogram = new System.Windows.Forms.PictureBox();
            tbThreshold = new DevExpress.XtraEditors.TrackBarControl();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)seTolerance.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbHistogram).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbThreshold).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbThreshold.Properties).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnCancel.ImageOptions.SvgImage");
            btnCancel.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            btnCancel.Location = new System.Drawing.Point(489, 16);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 28);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取消";
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnOK.ImageOptions.SvgImage");
            btnOK.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            btnOK.Location = new System.Drawing.Point(364, 16);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 28);
            btnOK.TabIndex = 4;
            btnOK.Text = "确定";
            btnOK.Click += btnOK_Click;
            // 
            // panel3
            // 
            panel3.Controls.Add(cmbDepolishedDegree);
            panel3.Controls.Add(label2);
            panel3.Controls.Add(label1);
            panel3.Controls.Add(seTolerance);
            panel3.Controls.Add(btnOK);
            panel3.Controls.Add(btnCancel);
            panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel3.Location = new System.Drawing.Point(0, 480);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(595, 58);
            panel3.TabIndex = 11;
            // 
            // cmbDepolishedDegree
            // 
            cmbDepolishedDegree.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDepolishedDegree.FormattingEnabled = true;
            cmbDepolishedDegree.Items.AddRange(new object[] { "无", "轻度", "中度", "重度" });
            cmbDepolishedDegree.Location = new System.Drawing.Point(282, 19);
            cmbDepolishedDegree.Name = "cmbDepolishedDegree";
            cmbDepolishedDegree.Size = new System.Drawing.Size(62, 23);
            cmbDepolishedDegree.TabIndex = 10;
            cmbDepolishedDegree.SelectedIndexChanged += cmbDepolishedDegree_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(221, 22);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 15);
            label2.TabIndex = 9;
            label2.Text = "磨砂等级";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(55, 15);
            label1.TabIndex = 7;
            label1.Text = "物料容差";
            // 
            // seTolerance
            // 
            seTolerance.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            seTolerance.Location = new System.Drawing.Point(73, 19);
            seTolerance.Name = "seTolerance";
            seTolerance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            seTolerance.Properties.IsFloatValue = false;
            seTolerance.Properties.Mask.EditMask = "N00";
            seTolerance.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
            seTolerance.Size = new System.Drawing.Size(62, 22);
            seTolerance.TabIndex = 6;
            seTolerance.EditValueChanged += seTolerance_EditValueChanged;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(canvasPanel);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(pbHistogram);
            splitContainer1.Panel2.Controls.Add(tbThreshold);
            splitContainer1.Size = new System.Drawing.Size(595, 480);
            splitContainer1.SplitterDistance = 240;
            splitContainer1.TabIndex = 12;
            // 
            // canvasPanel
            // 
            canvasPanel.ChangeScaleOnMouseWheel = true;
            canvasPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            canvasPanel.InvalidateOnMouseMoving = true;
            canvasPanel.Location = new System.Drawing.Point(0, 0);
            canvasPanel.Name = "canvasPanel";
            canvasPanel.ScaleLevel = defaultScaleLevel1;
            canvasPanel.Size = new System.Drawing.Size(595, 240);
            canvasPanel.TabIndex = 0;
            // 
            // pbHistogram
            // 
            pbHistogram.BackColor = System.Drawing.Color.White;
            pbHistogram.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pbHistogram.Dock = System.Windows.Forms.DockStyle.Fill;
            pbHistogram.Location = new System.Drawing.Point(0, 0);
            pbHistogram.Name = "pbHistogram";
            pbHistogram.Size = new System.Drawing.Size(595, 162);
            pbHistogram.TabIndex = 13;
            pbHistogram.TabStop = false;
            pbHistogram.Paint += pbHistogram_Paint;
            // 
            // tbThreshold
            // 
            tbThreshold.Dock = System.Windows.Forms.DockStyle.Bottom;
            tbThreshold.EditValue = null;
            tbThreshold.Location = new System.Drawing.Point(0, 162);
            tbThreshold.Name = "tbThreshold";
            tbThreshold.Properties.LabelAppearance.Options.UseTextOptions = true;
            tbThreshold.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            trackBarLabel1.Label = "0";
            trackBarLabel2.Label = "50";
            trackBarLabel2.Value = 50;
            trackBarLabel3.Label = "100";
            trackBarLabel3.Value = 100;
            trackBarLabel4.Label = "150";
            trackBarLabel4.Value = 150;
            trackBarLabel5.Label = "200";
            trackBarLabel5.Value = 200;
            trackBarLabel6.Label = "250";
            trackBarLabel6.Value = 250;
            tbThreshold.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] { trackBarLabel1, trackBarLabel2, trackBarLabel3, trackBarLabel4, trackBarLabel5, trackBarLabel6 });
            tbThreshold.Properties.Maximum = 255;
            tbThreshold.Properties.ShowLabels = true;
            tbThreshold.Properties.ShowValueToolTip = true;
            tbThreshold.Properties.TickFrequency = 10;
            tbThreshold.Size = new System.Drawing.Size(595, 74);
            tbThreshold.TabIndex = 12;
            tbThreshold.EditValueChanged += tbThreshold_EditValueChanged;
            // 
            // FrmWorkpieceThreshold
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(595, 538);
            Controls.Add(splitContainer1);
            Controls.Add(panel3);
            MinimizeBox = false;
            Name = "FrmWorkpieceThreshold";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "物料容差";
            SizeChanged += FrmWorkpieceThreshold_SizeChanged;
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)seTolerance.Properties).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbHistogram).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbThreshold.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbThreshold).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
