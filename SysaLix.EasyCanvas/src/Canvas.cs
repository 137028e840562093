/*
 * Turns mouse input on a panel into selection, dragging and panning, and paints the image and the
 * layered objects through the view port transform. A left press runs HitTest, updates the
 * selection and remembers the hit as the dragged object. Moves with the left button held drag that
 * object by the change in image coordinates, while right or middle presses pan by screen pixels.
 * Changes only raise Invalidated; the drawing itself happens in Paint.
 */
using SysaLix.EasyCanvas.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// What a canvas panel shows: a background image and layers of objects in image coordinates,
    /// seen through a view port. The left button selects the topmost enabled object under it and
    /// drags it (or a handle of the selected rectangle); the right or middle button pans.
    /// MouseDown/MouseMove/MouseUp are raised for every press, move and release.
    /// </summary>
    public class Canvas
    {
        /// <summary>
        /// Drag and pan state lasts from a press to its release. _dragged and _lastReal are kept in
        /// image coordinates, _lastPan in screen pixels.
        /// </summary>
        private RoiObject _dragged;
        private PointF _lastReal;
        private Point _lastPan;
        private bool _panning;

        public Canvas()
        {
            // A new canvas starts with one empty layer, so objects can be added to Layers[0] at
            // once.
            Layers.Add(new CanvasLayer());
        }

        public Bitmap Image { get; set; }

        public Color BackColor { get; set; } = Color.Black;

        public List<CanvasLayer> Layers { get; } = new List<CanvasLayer>();

        public ViewPort ViewPort { get; } = new ViewPort();

        public RoiObject SelectedObject { get; set; }

        public event EventHandler<CanvasMouseEventArgs> MouseDown;

        public event EventHandler<CanvasMouseEventArgs> MouseMove;

        public event EventHandler<CanvasMouseEventArgs> MouseUp;

        /// <summary>Raised when the canvas needs repainting.</summary>
        public event EventHandler Invalidated;

        public void SetBackgroundImage(Bitmap image)
        {
            Image = image;
            Invalidate();
        }

        /// <summary>Shows the image with the view fitted to <paramref name="content"/> (image coordinates).</summary>
        public void SetInitBitmap(Bitmap image, RectangleF content)
        {
            Image = image;
            ViewPort.FitContentView(Rectangle.Round(content), 0, 0);
            Invalidate();
        }

        /// <summary>Fits the whole image into the view.</summary>
        public void FitView()
        {
            if (Image != null)
                ViewPort.FitContentView(new Rectangle(0, 0, Image.Width, Image.Height), 0, 0);
            Invalidate();
        }

        public void Invalidate()
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }

        public void Paint(Graphics g)
        {
            g.Clear(BackColor);
            var state = g.Save();
            using (var m = ViewPort.GetTransform())
                g.MultiplyTransform(m);
            // Zoomed in, at scale 1 or more, pixels are shown as sharp blocks; zoomed out, they
            // are blended.
            g.InterpolationMode = ViewPort.Scale >= 1 ? InterpolationMode.NearestNeighbor : InterpolationMode.Bilinear;
            // The half-pixel offset keeps each scaled image pixel aligned with its square in image
            // coordinates. Objects are then drawn with the default offset.
            g.PixelOffsetMode = PixelOffsetMode.Half;
            var image = Image;
            if (image != null)
                g.DrawImage(image, new RectangleF(0, 0, image.Width, image.Height));
            g.PixelOffsetMode = PixelOffsetMode.Default;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var context = new PaintContext(g, ViewPort);
            // Layers and objects are copied to arrays, so the lists can change during painting
            // without breaking the loop. Later layers and objects are drawn on top.
            foreach (var layer in Layers.ToArray())
            {
                if (!layer.Visible)
                    continue;
                foreach (var obj in layer.Objects.ToArray())
                {
                    if (obj.Visible)
                        obj.Paint(context);
                }
            }
            g.Restore(state);
        }

        /// <summary>The object a left press at the image point would take: a handle of the selected rectangle, else the topmost enabled visible object.</summary>
        public RoiObject HitTest(PointF real)
        {
            if (SelectedObject is RectObject rect && !rect.Disable && rect.Visible)
            {
                // Handles of the selected rectangle are tested first, and the last one matching
                // wins. A handle lying over another object therefore still takes the press.
                var tool = rect.InternalTools.LastOrDefault(t => t.HitTest(real, ViewPort.Scale));
                if (tool != null)
                    return tool;
            }
            // Layers and objects are walked from last to first, the reverse of paint order, so the
            // object drawn on top is the one found.
            for (int i = Layers.Count - 1; i >= 0; i--)
            {
                if (!Layers[i].Visible)
                    continue;
                var objects = Layers[i].Objects;
                for (int j = objects.Count - 1; j >= 0; j--)
                {
                    var obj = objects[j];
                    if (obj.Visible && !obj.Disable && obj.HitTest(real, ViewPort.Scale))
                        return obj;
                }
            }
            return null;
        }

        internal void OnMouseDown(MouseEventArgs e)
        {
            var real = ViewPort.ToRealPoint(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                var hit = HitTest(real);
                // Pressing a handle of the selected rectangle keeps the selection and drags the
                // handle. Any other press moves the selection to the hit, or clears it when
                // nothing was hit. Either way, the event still reaches listeners.
                bool isTool = hit != null && SelectedObject is RectObject rect && rect.InternalTools.Contains(hit);
                if (!isTool)
                {
                    if (SelectedObject != null && SelectedObject != hit)
                        SelectedObject.Selected = false;
                    SelectedObject = hit;
                    if (hit != null)
                        hit.Selected = true;
                }
                _dragged = hit;
                _lastReal = real;
                Invalidate();
            }
            else if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
            {
                _panning = true;
                _lastPan = e.Location;
            }
            MouseDown?.Invoke(this, new CanvasMouseEventArgs(e.Button, e.Location, e.Delta));
        }

        internal void OnMouseMove(MouseEventArgs e)
        {
            if (_dragged != null && e.Button.HasFlag(MouseButtons.Left))
            {
                var real = ViewPort.ToRealPoint(e.Location);
                // Moves that leave the image point unchanged are skipped, so DragBy never gets a
                // zero offset.
                if (real != _lastReal)
                {
                    _dragged.DragBy(new PointOffsetEventArgs(_lastReal, real));
                    _lastReal = real;
                    Invalidate();
                }
            }
            else if (_panning)
            {
                // Pans by screen pixel deltas; for example, a move from (100,50) to (110,45) pans
                // by (10,-5).
                ViewPort.Pan(e.X - _lastPan.X, e.Y - _lastPan.Y);
                _lastPan = e.Location;
                Invalidate();
            }
            MouseMove?.Invoke(this, new CanvasMouseEventArgs(e.Button, e.Location, e.Delta));
        }

        internal void OnMouseUp(MouseEventArgs e)
        {
            // Releasing the left button ends a drag; releasing any other button ends panning.
            if (e.Button == MouseButtons.Left)
                _dragged = null;
            else
                _panning = false;
            MouseUp?.Invoke(this, new CanvasMouseEventArgs(e.Button, e.Location, e.Delta));
        }
    }
}
