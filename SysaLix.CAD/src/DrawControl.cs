/*
 * Shows a CAD drawing in a picture box, panned by dragging with the right mouse button and zoomed
 * with the wheel. All handlers share two values: a scale factor and the drawing's centre in
 * picture-box pixels. The mouse handlers change these values and call Invalidate, and the paint
 * handler turns them into a target rectangle on every paint. NewCadImage or LoadFile must run
 * first, since panning, zooming and painting do nothing while there is no drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CADImport;

namespace SysaLix.CAD
{
    public partial class DrawControl : UserControl
    {
        #region Constructors
        public DrawControl()
        {
            InitializeComponent();
            Protection.Register(this);
        }
        #endregion

        #region Drawing
        CADImage _cadImage = null;
        Thread loadFileThread = null;

        /// <summary>
        /// Fits the drawing's aspect ratio in the box, scales it and centres it on the view centre.
        /// Above 1, rationI means the drawing is relatively taller than the box, so the width
        /// shrinks. Example: a box 800×600 and a drawing 100 wide by 300 high give rationI 4, width
        /// 200 and height 600 at scale 1.
        /// </summary>
        private RectangleF _cadImageRectangleF
        {
            get
            {
                float rw = pbView.ClientSize.Width * _cadImageScale;
                float rh = pbView.ClientSize.Height * _cadImageScale;

                double rationI = (_cadImage.AbsHeight * pbView.ClientSize.Width) * 1.0 / (_cadImage.AbsWidth * pbView.ClientSize.Height);
                if (rationI > 1)
                {
                    rw = (float)(pbView.ClientSize.Width / rationI) * _cadImageScale;
                }
                else
                {
                    rh = (float)(pbView.ClientSize.Height * rationI) * _cadImageScale;
                }

                return new RectangleF(_cadImageCenterPointF.X - rw /2, _cadImageCenterPointF.Y - rh/2, rw, rh);
            }
        }
        /// <summary>
        /// Multiplier on the fitted size; at 1 the drawing fills the box along one side.
        /// </summary>
        float _cadImageScale = 1;
        private void pbView_Paint(object sender, PaintEventArgs e)
        {
            // While a load thread runs, nothing is drawn and another paint is requested instead.
            if (loadFileThread != null ? loadFileThread.IsAlive : false)
            {
                pbView.Invalidate();
                return;
            }

            if (_cadImage == null) return;

            _cadImage.Draw(e.Graphics, _cadImageRectangleF, sender as Control);
        }
        int _cX;
        int _cY;
        bool _isMouseDown = false;
        /// <summary>
        /// Centre of the drawn rectangle in client pixels, moved by panning and zooming.
        /// </summary>
        PointF _cadImageCenterPointF;
        private void pbView_MouseDown(object sender, MouseEventArgs e)
        {
            if (_cadImage == null) return;

            if (e.Button == MouseButtons.Right)
            {
                _cX = e.X;
                _cY = e.Y;
                _isMouseDown = true;
            }
        }

        private void pbView_MouseMove(object sender, MouseEventArgs e)
        {
            if (_cadImage == null) return;

            if (_isMouseDown)
            {
                // Shifts the centre by the cursor's movement since the last event; _cX and _cY
                // update on every move, dragging or not.
                _cadImageCenterPointF.X -= (_cX - e.X);
                _cadImageCenterPointF.Y -= (_cY - e.Y);
            }
            _cX = e.X;
            _cY = e.Y;
            
            pbView.Invalidate();
        }

        private void pbView_MouseUp(object sender, MouseEventArgs e)
        {
            _isMouseDown = false;
        }

        private void pbView_MouseWheel(object sender, MouseEventArgs e)
        {
            // These factors are not inverses: one step in and one out leaves the scale at 0.96.
            Zoom(e.Delta < 0 ? 0.8f : 1.2f, e.Location);
        }

        private void Zoom(Single scale, Point pt)
        {
            if (_cadImage == null) return;
            _cadImageScale *= scale;

            if (!pt.IsEmpty)
            {
                // Keeps the point under the cursor still. Example: with the centre at x 400, the
                // cursor at 500 and scale 1.2, the offset is -20 and the new centre is 380. The
                // cursor point, 100 from the old centre, is now 120 from the new one, so it stays
                // at 500. A cursor at (0,0) counts as empty, so the drawing scales about its own
                // centre.
                float xOffset = (_cadImageCenterPointF.X - pt.X) * (scale - 1);
                float yOffset = (_cadImageCenterPointF.Y - pt.Y) * (scale - 1);
                _cadImageCenterPointF = new PointF(_cadImageCenterPointF.X + xOffset, _cadImageCenterPointF.Y + yOffset);
            }

            pbView.Invalidate();
        }

        public void NewCadImage()
        {
            _cadImage = new CADImage();
            _cadImage.InitialNewImage();
            _cadImage.GraphicsOutMode = DrawGraphicsMode.Optimized;
            _cadImage.DrawMode = CADDrawMode.GDI;
            _cadImage.Painter.Settings.DefaultColor = Color.White.ToArgb();
            _cadImage.Painter.Settings.BackgroundColor = Color.Black.ToArgb();
            _cadImageCenterPointF = new PointF(pbView.ClientSize.Width / 2f, pbView.ClientSize.Height / 2f);

            // Adds a 1000 by 100 grid of points at whole-number coordinates, 100,000 entities in
            // all.
            for (int x = 0; x < 1000; x++)
            {
                for (int y = 0; y < 100; y++)
                {
                    AddPoint(new DPoint(x, y, 0));
                }
            }
            _cadImageScale = 1;
            pbView.Invalidate();
        }

        /// <summary>
        /// The drawing shown, null before one is made or opened.
        /// </summary>
        public CADImage Image => _cadImage;

        /// <summary>
        /// Replaces any current drawing with the one in the file, fitted and centred at zoom 1.
        /// </summary>
        public void LoadFile(string fileName)
        {
            // The image is loaded into a local first, so if LoadFromFile throws, the current
            // drawing and view stay unchanged.
            CADImage image = new CADImage();
            image.LoadFromFile(fileName);
            _cadImage = image;
            _cadImageScale = 1;
            _cadImageCenterPointF = new PointF(pbView.ClientSize.Width / 2f, pbView.ClientSize.Height / 2f);
            pbView.Invalidate();
        }

        private void AddCircle(DPoint dPoint)
        {
            CADCircle e = new CADCircle();
            e.Point = dPoint;
            e.Radius = 0.5;

            e.LineWeight = 1;
            e.Color = Color.Yellow;
            _cadImage.Converter.Loads(e);
            _cadImage.CurrentLayout.AddEntity(e);
        }
        /// <summary>
        /// The entity goes through Converter.Loads before being added to the current layout; this
        /// needs _cadImage already set.
        /// </summary>
        private void AddPoint(DPoint dPoint)
        {
            CADPoint e = new CADPoint();
            e.Point = dPoint;
            e.LineWeight = 1;
            e.LineTypeScale = 1;
            e.Color = Color.Yellow;
            _cadImage.Converter.Loads(e);
            _cadImage.CurrentLayout.AddEntity(e);
        }
        private void AddLine(DPoint start, DPoint end)
        {
            CADLine e = new CADLine();
            e.Point1 = start;
            e.Point = end;

            e.LineWeight = 1;
            e.Color = Color.Green;
            _cadImage.Converter.Loads(e);
            _cadImage.CurrentLayout.AddEntity(e);
        }
        private void AddPolyLine(List<CADEntity> points)
        {
            CADPolyLine plt = new CADPolyLine();
            plt.Closed = false;

            plt.LineWeight = 1;
            plt.Color = Color.Blue;
            plt.Entities.AddRange(points);
            _cadImage.Converter.Loads(plt);
            _cadImage.CurrentLayout.AddEntity(plt);
        }
        #endregion
    }
}
