/*
 * Checks how a DrawControl places and moves a new drawing by painting its PictureBox into an
 * offscreen bitmap and measuring the box around the yellow pixels. The constructor docks the
 * control in a shown 800 × 600 form, pumps messages so layout runs, takes the first child as the
 * view and starts a new drawing, which every test then uses. Mouse input is simulated by invoking
 * the view's protected Control handlers through reflection, so the handlers DrawControl attached
 * run as they would for real events. Near compares a predicted box with the painted one to within
 * two pixels.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.CAD.Tests
{
    /// <summary>
    /// A DrawControl filling a shown form gets a new drawing; the view is painted into a
    /// bitmap and mouse events are raised on its PictureBox, whose handlers the control subscribes.
    /// </summary>
    public class DrawControlTests : IDisposable
    {
        readonly Form _form = new Form { ClientSize = new Size(800, 600) };
        readonly DrawControl _draw = new DrawControl { Dock = DockStyle.Fill };
        readonly PictureBox _view;

        public DrawControlTests()
        {
            _form.Controls.Add(_draw);
            _form.Show();
            // Pumping pending messages lets the docked control take its full size before the view
            // is read; without it the view's ClientSize could still be its default and every
            // expected box would be off.
            Application.DoEvents();
            // The view is taken as the control's first child; the tests rely on that order.
            _view = (PictureBox)_draw.Controls[0];
            // Every test starts from this fresh drawing, created once the view has its final size.
            _draw.NewCadImage();
        }

        public void Dispose() => _form.Dispose();

        void Raise(string handler, MouseButtons button, int x, int y, int delta = 0)
        {
            // Invoking the protected On* method raises the matching public event on the view, so
            // the control's subscribed handlers run; Clicks is 0 because only button, position and
            // wheel delta matter here.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_view, new object[] { new MouseEventArgs(button, 0, x, y, delta) });
        }

        /// <summary>Paints the view into a bitmap and returns the box around the yellow pixels.</summary>
        RectangleF YellowBox()
        {
            using (var bitmap = new Bitmap(_view.ClientSize.Width, _view.ClientSize.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // OnPaint is invoked with a Graphics on the bitmap, so the view draws into
                    // memory and the result can be read pixel by pixel.
                    typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(_view, new object[] { new PaintEventArgs(g, _view.ClientRectangle) });
                }
                // Starting left and top at int.MaxValue and right and bottom at -1 lets any yellow
                // pixel move them; if none is found right stays -1, which the assert below
                // catches.
                int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        if (bitmap.GetPixel(x, y).ToArgb() == Color.Yellow.ToArgb())
                        {
                            // Right and bottom are exclusive: a lone yellow pixel at x 10 gives
                            // left 10 and right 11, a width of 1.
                            left = Math.Min(left, x); right = Math.Max(right, x + 1);
                            top = Math.Min(top, y); bottom = Math.Max(bottom, y + 1);
                        }
                Assert.True(right > 0, "no yellow point drawn");
                return RectangleF.FromLTRB(left, top, right, bottom);
            }
        }

        /// <summary>Compares within 2 pixels, the expected box cut to the view.</summary>
        void Near(RectangleF expected, RectangleF actual)
        {
            // Parts of the expected box outside the view cannot be painted, so it is clipped
            // first; in an 800-pixel-wide view, an expected box from x -40 to 840 becomes 0 to
            // 800.
            expected.Intersect(_view.ClientRectangle);
            Assert.True(Math.Abs(expected.Left - actual.Left) <= 2 && Math.Abs(expected.Top - actual.Top) <= 2
                && Math.Abs(expected.Right - actual.Right) <= 2 && Math.Abs(expected.Bottom - actual.Bottom) <= 2,
                $"expected {expected}, drawn {actual}");
        }

        [Fact]
        public void NewDrawingIsFittedAndCentred()
        {
            Size size = _view.ClientSize;
            // 1000 × 100 points (extents 999 × 99) fitted to the width, centred in the view.
            float height = size.Width * 99f / 999f;
            // For an 800-pixel-wide view the height is 800 × 99 / 999 ≈ 79.3, and centring puts
            // its top at (600 − 79.3) / 2 ≈ 260.4.
            Near(new RectangleF(0, (size.Height - height) / 2, size.Width, height), YellowBox());
        }

        [Fact]
        public void RightDragPans()
        {
            RectangleF before = YellowBox();
            // The drag goes from (100, 100) to (150, 130), a net 50 right and 30 down, reached
            // over two moves, so the box should shift by exactly that.
            Raise("OnMouseDown", MouseButtons.Right, 100, 100);
            Raise("OnMouseMove", MouseButtons.Right, 130, 120);
            Raise("OnMouseMove", MouseButtons.Right, 150, 130);
            Raise("OnMouseUp", MouseButtons.Right, 150, 130);
            // A later move with no button held must not pan further, which shows the drag ended on
            // mouse up.
            Raise("OnMouseMove", MouseButtons.None, 300, 300);
            before.Offset(50, 30);
            Near(before, YellowBox());
        }

        [Fact]
        public void WheelZoomsAboutTheCursor()
        {
            // A notch out (×0.8), then one in (×1.2): the point under the cursor stays put.
            foreach (var (delta, factor, cursor) in new[] { (-120, 0.8f, new PointF(200, 250)), (120, 1.2f, new PointF(100, 290)) })
            {
                // The box is measured afresh each pass, so the zoom in is judged from where the
                // zoom out left the drawing.
                RectangleF b = YellowBox();
                Raise("OnMouseWheel", MouseButtons.None, (int)cursor.X, (int)cursor.Y, delta);
                // Each edge's distance from the cursor is scaled by factor: with the cursor at x
                // 200 and a left edge at 0, ×0.8 puts that edge at 200 + (0 − 200) × 0.8 = 40.
                Near(RectangleF.FromLTRB(cursor.X + (b.Left - cursor.X) * factor, cursor.Y + (b.Top - cursor.Y) * factor,
                    cursor.X + (b.Right - cursor.X) * factor, cursor.Y + (b.Bottom - cursor.Y) * factor), YellowBox());
            }
        }
    }
}
