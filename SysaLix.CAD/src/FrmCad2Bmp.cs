/*
 * Lets the user open a DXF file, shows it in a DrawControl, and on OK renders it into a new 24-bit
 * bitmap that the caller takes from Image. btnOpen_Click asks for a path and hands it to OpenFile,
 * which loads the drawing and then updates LastPath and the info label. btnOK_Click refuses until
 * a drawing with a positive width and height is loaded. Both the label and the rendered bitmap get
 * their pixel size from GetImageSize, so the size shown is the size produced.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SysaLix.CAD
{
    /// <summary>
    /// Opens a CAD drawing (DXF) in a DrawControl and, on OK, gives it as a bitmap: white lines on
    /// black, one pixel per lengthPerPixel drawing units (millimetres), with a black margin.
    /// </summary>
    public class FrmCad2Bmp : Form
    {
        /// <summary>
        /// Black pixels around the drawing, so that its outline is not on the bitmap's edge.
        /// </summary>
        private const int ImageMargin = 10;

        /// <summary>
        /// Drawing units per pixel; it divides the drawing's width and height, so it must be
        /// greater than zero.
        /// </summary>
        private readonly double _lengthPerPixel;

        /// <summary>
        /// The file last opened; the open dialog starts in its folder.
        /// </summary>
        public string LastPath { get; set; }

        /// <summary>
        /// The drawing as a 24-bit bitmap, set when the dialog closes with OK; the caller owns it.
        /// </summary>
        public Bitmap Image { get; private set; }

        public FrmCad2Bmp(double lengthPerPixel)
        {
            _lengthPerPixel = lengthPerPixel;
            InitializeComponent();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "CAD图纸 (*.dxf)|*.dxf", Title = "打开CAD图纸" })
            {
                if (!string.IsNullOrWhiteSpace(LastPath))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(LastPath);
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                OpenFile(dialog.FileName);
            }
        }

        private void OpenFile(string fileName)
        {
            try
            {
                drawControl.LoadFile(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("无法读取CAD图纸：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // After a failed load, LastPath and the label keep their earlier values.
                return;
            }
            LastPath = fileName;
            Size size = GetImageSize();
            lblInfo.Text = string.Format("{0}    {1:F2} x {2:F2} mm, {3} x {4} 像素", Path.GetFileName(fileName),
                drawControl.Image.AbsWidth, drawControl.Image.AbsHeight, size.Width, size.Height);
        }

        private Size GetImageSize()
        {
            // Each side is rounded up to whole pixels and then the margin is added on both ends.
            // For example, 100.25 x 50 mm at 0.5 mm per pixel gives ceil(200.5) + 20 = 221 by 100
            // + 20 = 120 pixels.
            return new Size((int)Math.Ceiling(drawControl.Image.AbsWidth / _lengthPerPixel) + 2 * ImageMargin,
                (int)Math.Ceiling(drawControl.Image.AbsHeight / _lengthPerPixel) + 2 * ImageMargin);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no drawing, or one of zero size, the bitmap would hold nothing but margin.
            if (drawControl.Image == null || drawControl.Image.AbsWidth <= 0 || drawControl.Image.AbsHeight <= 0)
            {
                MessageBox.Show("请先打开CAD图纸", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Size size = GetImageSize();
            Bitmap bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                // The target rectangle is the bitmap less ImageMargin on every side, and the black
                // Clear fills that border.
                drawControl.Image.Draw(g, new RectangleF(ImageMargin, ImageMargin, size.Width - 2 * ImageMargin, size.Height - 2 * ImageMargin), this);
            }
            Image = bmp;
            // Image is set before DialogResult, because setting DialogResult closes the modal form
            // and the caller reads Image once ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        private DrawControl drawControl;
        private Panel pnlBottom;
        private Button btnOpen;
        private Label lblInfo;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            drawControl = new DrawControl();
            pnlBottom = new Panel();
            btnOpen = new Button();
            lblInfo = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // drawControl
            // 
            drawControl.Dock = DockStyle.Fill;
            drawControl.Name = "drawControl";
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnOpen);
            pnlBottom.Controls.Add(lblInfo);
            pnlBottom.Controls.Add(btnOK);
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(800, 50);
            // 
            // btnOpen
            // 
            btnOpen.Location = new Point(12, 12);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(90, 28);
            btnOpen.Text = "打开CAD";
            btnOpen.Click += btnOpen_Click;
            // 
            // lblInfo
            // 
            lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblInfo.Location = new Point(110, 18);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(480, 20);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(600, 12);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(90, 28);
            btnOK.Text = "确定";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(698, 12);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 28);
            btnCancel.Text = "取消";
            // 
            // FrmCad2Bmp
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(800, 600);
            Controls.Add(drawControl);
            Controls.Add(pnlBottom);
            Name = "FrmCad2Bmp";
            StartPosition = FormStartPosition.CenterParent;
            Text = "CAD图纸转图像";
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
