/*
 * Drives a real CanvasPanel the way Windows Forms would, but through reflection: Raise calls the
 * panel's protected mouse handlers with MouseEventArgs at rounded screen points, and Render calls
 * OnPaint into an off-screen bitmap. Screen and image coordinates are linked through ViewPort,
 * where screen = image × Scale + Offset, and At, ScreenRect and Count use it to find painted
 * pixels by image position. Each test gets a fresh form, panel and image from the constructor,
 * which Dispose releases.
 */
using SysaLix.EasyCanvas;
using SysaLix.EasyCanvas.Objects;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.EasyCanvas.Tests
{
    /// <summary>
    /// A CanvasPanel filling a shown form, with a 200 x 100 image drawn in code (gray, its right
    /// half dark blue). The view is painted into a bitmap through the panel's OnPaint, and mouse
    /// events are raised through the panel's own On* methods, as Windows Forms dispatches them.
    /// </summary>
    public class CanvasPanelTests : IDisposable
    {
        /// <summary>
        /// Gray and dark blue differ enough that Near, with its default tolerance of 40, tells the
        /// two halves apart.
        /// </summary>
        static readonly Color Gray = Color.FromArgb(128, 128, 128);
        static readonly Color DarkBlue = Color.FromArgb(0, 0, 96);
        readonly Form _form = new Form { ClientSize = new Size(500, 300) };
        readonly CanvasPanel _panel = new CanvasPanel { Dock = DockStyle.Fill };
        /// <summary>
        /// 200 x 100, so fitting it to the 500 x 300 client area gives a scale of 2.5.
        /// </summary>
        readonly Bitmap _image = new Bitmap(200, 100);

        public CanvasPanelTests()
        {
            using (var g = Graphics.FromImage(_image))
            {
                g.Clear(Gray);
                using (var brush = new SolidBrush(DarkBlue))
                    g.FillRectangle(brush, 100, 0, 100, 100);
            }
            _form.Controls.Add(_panel);
            // Shown and pumped once so the docked panel takes the form's client size before the
            // image is set and fitted.
            _form.Show();
            Application.DoEvents();
            _panel.Canvas.SetBackgroundImage(_image);
            _panel.Canvas.FitView();
        }

        public void Dispose()
        {
            _form.Dispose();
            _image.Dispose();
        }

        /// <summary>
        /// Coordinates are rounded to whole pixels, as real mouse events carry them; delta is the
        /// wheel amount, 120 for each detent in the zoom tests.
        /// </summary>
        void Raise(string handler, MouseButtons button, PointF at, int delta = 0)
        {
            typeof(CanvasPanel).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_panel, new object[] { new MouseEventArgs(button, 1, (int)Math.Round(at.X), (int)Math.Round(at.Y), delta) });
        }

        Bitmap Render()
        {
            // Sized to the panel, so a screen point inside the view is a valid pixel.
            var bitmap = new Bitmap(_panel.ClientSize.Width, _panel.ClientSize.Height);
            using (var g = Graphics.FromImage(bitmap))
            {
                typeof(CanvasPanel).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(_panel, new object[] { new PaintEventArgs(g, _panel.ClientRectangle) });
            }
            return bitmap;
        }

        Color At(Bitmap view, PointF real)
        {
            // Truncates to a pixel, so callers pick image points away from colour edges, such as
            // 99.5 and 100.5 on either side of the boundary at x 100.
            PointF p = _panel.Canvas.ViewPort.ToScreenPoint(real);
            return view.GetPixel((int)p.X, (int)p.Y);
        }

        static bool Near(Color expected, Color actual, int tolerance = 40)
        {
            // Every channel must be within the tolerance; a mismatch in any one channel fails.
            return Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance && Math.Abs(expected.B - actual.B) <= tolerance;
        }

        static int Count(Bitmap view, Rectangle area, Func<Color, bool> match)
        {
            // Clipping to the bitmap keeps GetPixel in range; an area wholly outside the bitmap
            // counts 0.
            area.Intersect(new Rectangle(Point.Empty, view.Size));
            int n = 0;
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (match(view.GetPixel(x, y)))
                        n++;
            return n;
        }

        Rectangle ScreenRect(RectangleF real)
        {
            PointF a = _panel.Canvas.ViewPort.ToScreenPoint(real.Location);
            PointF b = _panel.Canvas.ViewPort.ToScreenPoint(new PointF(real.Right, real.Bottom));
            // Floor and Ceiling widen the rectangle to take in every pixel the image rectangle
            // touches, even in part.
            return Rectangle.FromLTRB((int)Math.Floor(a.X), (int)Math.Floor(a.Y), (int)Math.Ceiling(b.X), (int)Math.Ceiling(b.Y));
        }

        static RoiObject Create(string typeName, params object[] args)
        {
            // Looks the type up by full name in the assembly holding PositionCorrectionByLines and
            // throws if it is absent; the binding flags allow non-public constructors as well.
            Type type = typeof(PositionCorrectionByLines).Assembly.GetType(typeName, true);
            return (RoiObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        [Fact]
        public void ImageIsFittedAndShowsNgBoxAndMarkAtImageCoordinates()
        {
            // Default settings (no file in an empty data folder): NG boxes are filled red.
            string dataFolder = FileDirectory.DataFolder;
            // An empty new data folder makes AppSetting.Load fall back to defaults; the old folder
            // is restored and reloaded at the end of the test.
            FileDirectory.DataFolder = Path.Combine(Path.GetTempPath(), "easycanvas-" + Guid.NewGuid().ToString("N"));
            AppSetting.Load();
            var point = new WorkpiecePoint { IsNg = true, Location = new Point(50, 40), Size = new Size(30, 20), Sequence = 12345 };
            var ng = Create("SysaLix.GeneralDieCuttingInspectionSystem.Roi.NgRectObject", point);
            var mark = Create("SysaLix.GeneralDieCuttingInspectionSystem.Roi.MarkObject", "M");
            ((RectObject)mark).Width = 40;
            ((RectObject)mark).Height = 30;
            // Location is the centre: 40 x 30 at (150, 60) gives bounds from (130, 45) to (170,
            // 75), inside the dark blue half.
            mark.Location = new PointF(150, 60);
            _panel.Canvas.Layers[0].Objects.Add(ng);
            _panel.Canvas.Layers[0].Objects.Add(mark);

            // 200 x 100 fitted to 500 x 300: scale 2.5, centred vertically.
            ViewPort vp = _panel.Canvas.ViewPort;
            // min(500 / 200, 300 / 100) = 2.5; the image is then 250 high, leaving (300 - 250) / 2
            // = 25 above it, hence Offset (0, 25).
            Assert.Equal(2.5f, vp.Scale, 3);
            Assert.Equal(new PointF(0, 25), vp.Offset);
            // The box is centred on the point's Location: (50, 40) with size 30 x 20 gives left 35
            // and top 30.
            Assert.Equal(new RectangleF(35, 30, 30, 20), ng.GetBounds());

            using (Bitmap view = Render())
            {
                // The image where no object lies, both halves.
                Assert.True(Near(Gray, At(view, new PointF(20, 90))));
                Assert.True(Near(DarkBlue, At(view, new PointF(180, 10))));
                // The NG box is filled with the NG colour inside, the image shows just outside it.
                Assert.True(Near(AppSetting.Instance.Color4NG, At(view, new PointF(40, 46))), At(view, new PointF(40, 46)).ToString());
                // (32, 40) lies 3 left of the box's left edge at 35, and (50, 53) lies 3 below its
                // bottom at 50.
                Assert.True(Near(Gray, At(view, new PointF(32, 40))));
                Assert.True(Near(Gray, At(view, new PointF(50, 53))));
                // Its yellow centre cross and blue sequence label ("345") are drawn near (50, 40).
                Rectangle around = ScreenRect(new RectangleF(35, 20, 40, 30));
                // Loose colour classes are counted, not exact pixels, so anti-aliasing and font
                // rendering do not decide the result.
                Assert.True(Count(view, around, c => c.R > 200 && c.G > 120 && c.B < 80) > 0, "no yellow cross");
                Assert.True(Count(view, around, c => c.B > 150 && c.R < 80 && c.G < 80) > 0, "no blue label");
                // The mark: its lime outline on the bounds, its magenta title at its centre, and
                // nothing of it elsewhere.
                Rectangle markArea = ScreenRect(RectangleF.Inflate(mark.GetBounds(), 2, 2));
                // More than 40 lime pixels are required, so a few stray pixels do not pass as the
                // outline.
                Assert.True(Count(view, markArea, c => c.G > 200 && c.R < 80 && c.B < 80) > 40, "no lime outline");
                Assert.True(Count(view, markArea, c => c.R > 200 && c.B > 200 && c.G < 80) > 0, "no magenta title");
                // Image area of the right half above the mark's top at 45; lime there would mean
                // the mark was drawn outside its bounds.
                Assert.Equal(0, Count(view, ScreenRect(new RectangleF(100, 0, 100, 35)), c => c.G > 200 && c.R < 80 && c.B < 80));
            }
            // Restores the data folder and reloads the app setting.
            FileDirectory.DataFolder = dataFolder;
            AppSetting.Load();
        }

        [Fact]
        public void ScreenAndImageCoordinatesAgreeAfterZoom()
        {
            ViewPort vp = _panel.Canvas.ViewPort;
            var cursor = new PointF(300, 120);
            // The image point under (300, 120): x = 300 / 2.5 = 120, y = (120 - 25) / 2.5 = 38.
            PointF under = vp.ToRealPoint(cursor);
            Assert.Equal(120f, under.X, 3);
            Assert.Equal(38f, under.Y, 3);

            // Two wheel detents in at the cursor: scale x1.25 each, the point under it stays.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_panel, new object[] { EventArgs.Empty });
            // A delta of 240 is two detents of 120.
            Raise("OnMouseWheel", MouseButtons.None, cursor, 240);
            // 2.5 × 1.25 × 1.25 = 3.90625.
            Assert.Equal(2.5f * 1.25f * 1.25f, vp.Scale, 3);
            PointF after = vp.ToRealPoint(cursor);
            Assert.Equal(under.X, after.X, 3);
            Assert.Equal(under.Y, after.Y, 3);
            // Points on either side of the colour boundary at x 100 and one in the dark half must
            // map to the screen and back unchanged.
            foreach (var real in new[] { new PointF(99, 50), new PointF(101, 50), new PointF(130, 20) })
            {
                PointF screen = vp.ToScreenPoint(real);
                PointF back = vp.ToRealPoint(screen);
                Assert.Equal(real.X, back.X, 3);
                Assert.Equal(real.Y, back.Y, 3);
            }
            // The painted view agrees: image x 99 is gray, x 101 dark blue, at their screen points.
            using (Bitmap view = Render())
            {
                Assert.True(Near(Gray, At(view, new PointF(99.5f, 50))));
                Assert.True(Near(DarkBlue, At(view, new PointF(100.5f, 50))));
            }

            // A right drag pans by the screen distance; image points keep their place under it.
            PointF before = vp.ToScreenPoint(new PointF(120, 38));
            // The cursor moves by (-50, +20) with the right button held, so the image point (120,
            // 38) must move on screen by the same amounts.
            Raise("OnMouseDown", MouseButtons.Right, cursor);
            Raise("OnMouseMove", MouseButtons.Right, new PointF(cursor.X - 50, cursor.Y + 20));
            Raise("OnMouseUp", MouseButtons.Right, new PointF(cursor.X - 50, cursor.Y + 20));
            PointF moved = vp.ToScreenPoint(new PointF(120, 38));
            Assert.Equal(before.X - 50, moved.X, 3);
            Assert.Equal(before.Y + 20, moved.Y, 3);
        }

        [Fact]
        public void DragMovesObjectByImageDistanceAndRaisesItsEvent()
        {
            // Disable keeps the lines from being taken by HitTest, as asserted at the end, yet
            // they still move with the tool that links them.
            var line1 = new RectObject { Disable = true, Width = 10, Height = 80, Location = new PointF(20, 50) };
            var line2 = new RectObject { Disable = true, Width = 10, Height = 80, Location = new PointF(180, 50) };
            var ng = Create("SysaLix.GeneralDieCuttingInspectionSystem.Roi.NgRectObject", new WorkpiecePoint { Location = new Point(60, 30), Size = new Size(10, 10) });
            var tool = new PositionCorrectionByLines(line1, line2) { Width = 60, Height = 40, Location = new PointF(100, 50) };
            _panel.Canvas.Layers[0].Objects.Add(line1);
            _panel.Canvas.Layers[0].Objects.Add(line2);
            _panel.Canvas.Layers[0].Objects.Add(ng);
            _panel.Canvas.Layers[0].Objects.Add(tool);
            var moves = new List<PointOffsetEventArgs>();
            tool.Moved += (s, e) => moves.Add(e);
            var downs = 0;
            // Counts the canvas's own MouseDown event to show that one press raises it once.
            _panel.Canvas.MouseDown += (s, e) => downs++;

            // Zoomed in first, so a screen pixel is not an image pixel.
            Raise("OnMouseWheel", MouseButtons.None, new PointF(250, 150), 120);
            ViewPort vp = _panel.Canvas.ViewPort;
            PointF start = vp.ToScreenPoint(new PointF(100, 50));
            var end = new PointF(start.X + 37, start.Y - 22);
            // Screen motion divided by the scale: at 3.125 the drag of (37, -22) is (11.84, -7.04)
            // in the image.
            PointF expected = new PointF((end.X - start.X) / vp.Scale, (end.Y - start.Y) / vp.Scale);

            Raise("OnMouseDown", MouseButtons.Left, start);
            Assert.Same(tool, _panel.Canvas.SelectedObject);
            Assert.True(tool.Selected);
            Raise("OnMouseMove", MouseButtons.Left, new PointF(start.X + 20, start.Y - 10));
            Raise("OnMouseMove", MouseButtons.Left, end);
            Raise("OnMouseUp", MouseButtons.Left, end);
            // A move with no button after the release must not move the tool further, so only the
            // two dragged moves count.
            Raise("OnMouseMove", MouseButtons.None, new PointF(end.X + 30, end.Y));

            Assert.Equal(1, downs);
            Assert.Equal(2, moves.Count);
            Assert.Equal(100 + expected.X, tool.Location.X, 3);
            Assert.Equal(50 + expected.Y, tool.Location.Y, 3);
            // Moved is raised for each dragged mouse move, and the offsets of the two events add
            // up to the whole drag.
            Assert.Equal(expected.X, moves[0].Offset.X + moves[1].Offset.X, 3);
            Assert.Equal(expected.Y, moves[0].Offset.Y + moves[1].Offset.Y, 3);
            // The linked lines travel with it; the lines themselves cannot be taken by the mouse.
            Assert.Equal(20 + expected.X, line1.Location.X, 3);
            Assert.Equal(180 + expected.X, line2.Location.X, 3);
            Assert.Equal(50 + expected.Y, line2.Location.Y, 3);
            // The NG box is not linked to the tool and keeps its place.
            Assert.Equal(new PointF(60, 30), ng.Location);
            Assert.Null(_panel.Canvas.HitTest(line1.Location));
        }

        [Fact]
        public void DraggingACornerOfASelectedRectangleResizesIt()
        {
            var rect = new RectObject { Width = 40, Height = 20, Location = new PointF(100, 50) };
            _panel.Canvas.Layers[0].Objects.Add(rect);
            ViewPort vp = _panel.Canvas.ViewPort;
            // A click at the centre first selects the rectangle, since only a selected rectangle
            // is resized by its corner.
            Raise("OnMouseDown", MouseButtons.Left, vp.ToScreenPoint(new PointF(100, 50)));
            Raise("OnMouseUp", MouseButtons.Left, vp.ToScreenPoint(new PointF(100, 50)));
            // The bottom-right corner from (120, 60) to (130, 70): the top-left corner stays.
            Raise("OnMouseDown", MouseButtons.Left, vp.ToScreenPoint(new PointF(120, 60)));
            Raise("OnMouseMove", MouseButtons.Left, vp.ToScreenPoint(new PointF(130, 70)));
            Raise("OnMouseUp", MouseButtons.Left, vp.ToScreenPoint(new PointF(130, 70)));
            Assert.Same(rect, _panel.Canvas.SelectedObject);
            // Resized from the fixed top-left corner (80, 40) to the dragged corner: 50 wide and
            // 30 high.
            RectangleF bounds = rect.GetBounds();
            Assert.Equal(80f, bounds.Left, 2);
            Assert.Equal(40f, bounds.Top, 2);
            Assert.Equal(130f, bounds.Right, 2);
            Assert.Equal(70f, bounds.Bottom, 2);
        }
    }
}
