// Stand-in for the CAD Import library (CADImport.dll): a drawing whose entities are kept in a list
// and drawn with GDI+, scaled from the drawing's extents into the rectangle given; drawings are read
// from DXF files. Only the members 006's DrawControl calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CADImport
{
    public enum DrawGraphicsMode { Optimized }

    public enum CADDrawMode { GDI }

    /// <summary>The licence call: a no-op that grants nothing else.</summary>
    public static class Protection
    {
        public static void Register(Control owner) { }
    }

    public class CADPainterSettings
    {
        /// <summary>ARGB colour of entities that have no colour of their own.</summary>
        public int DefaultColor { get; set; } = Color.White.ToArgb();
        /// <summary>ARGB colour the drawing's rectangle is filled with before the entities.</summary>
        public int BackgroundColor { get; set; } = Color.Black.ToArgb();
    }

    public class CADPainter
    {
        public CADPainterSettings Settings { get; } = new CADPainterSettings();
    }

    public class CADConverter
    {
        /// <summary>Prepares an entity for the drawing: works out its box from its data.</summary>
        public void Loads(CADEntity entity)
        {
            entity.Box = entity.Extents();
        }
    }

    public class CADLayout
    {
        internal readonly List<CADEntity> Entities = new List<CADEntity>();
        internal double MinX = double.MaxValue, MinY = double.MaxValue, MaxX = double.MinValue, MaxY = double.MinValue;

        /// <summary>Adds an entity; the extents grow by its box (set by Converter.Loads).</summary>
        public void AddEntity(CADEntity entity)
        {
            Entities.Add(entity);
            if (entity.Box == null) return;
            MinX = Math.Min(MinX, entity.Box[0].X);
            MinY = Math.Min(MinY, entity.Box[0].Y);
            MaxX = Math.Max(MaxX, entity.Box[1].X);
            MaxY = Math.Max(MaxY, entity.Box[1].Y);
        }

        internal bool HasExtents => MaxX >= MinX;
    }

    public class CADImage
    {
        public DrawGraphicsMode GraphicsOutMode { get; set; }
        public CADDrawMode DrawMode { get; set; }
        public CADPainter Painter { get; } = new CADPainter();
        public CADConverter Converter { get; } = new CADConverter();
        public CADLayout CurrentLayout { get; private set; }

        /// <summary>Starts an empty drawing with one layout.</summary>
        public void InitialNewImage()
        {
            CurrentLayout = new CADLayout();
        }

        /// <summary>
        /// Starts a drawing from a DXF file (ASCII): the LINE, CIRCLE, ARC, POINT and LWPOLYLINE
        /// entities of its ENTITIES section, in the file's units.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            InitialNewImage();
            foreach (CADEntity entity in DxfFile.ReadEntities(fileName))
            {
                Converter.Loads(entity);
                CurrentLayout.AddEntity(entity);
            }
        }

        /// <summary>Width of the drawing's extents in drawing units (0 when empty).</summary>
        public double AbsWidth => CurrentLayout != null && CurrentLayout.HasExtents ? CurrentLayout.MaxX - CurrentLayout.MinX : 0;

        /// <summary>Height of the drawing's extents in drawing units (0 when empty).</summary>
        public double AbsHeight => CurrentLayout != null && CurrentLayout.HasExtents ? CurrentLayout.MaxY - CurrentLayout.MinY : 0;

        /// <summary>
        /// Fills the rectangle with the background colour and draws the entities into it: the
        /// extents' lower-left corner goes to the rectangle's lower-left, y pointing up as in CAD.
        /// </summary>
        public void Draw(Graphics graphics, RectangleF rect, Control control)
        {
            using (var back = new SolidBrush(Color.FromArgb(Painter.Settings.BackgroundColor)))
            {
                graphics.FillRectangle(back, rect);
            }
            if (CurrentLayout == null || !CurrentLayout.HasExtents) return;

            var canvas = new CADCanvas(graphics, rect, CurrentLayout, AbsWidth, AbsHeight, Color.FromArgb(Painter.Settings.DefaultColor));
            foreach (CADEntity entity in CurrentLayout.Entities)
            {
                entity.Draw(canvas);
            }
            canvas.Flush();
        }
    }

    /// <summary>Maps drawing units to the target rectangle and keeps pens and point pixels per colour.</summary>
    internal class CADCanvas
    {
        public readonly Graphics Graphics;
        readonly double _left, _bottom, _minX, _minY, _sx, _sy;
        readonly Color _defaultColor;
        readonly RectangleF _visible;
        readonly Dictionary<Color, List<RectangleF>> _dots = new Dictionary<Color, List<RectangleF>>();

        public CADCanvas(Graphics graphics, RectangleF rect, CADLayout layout, double width, double height, Color defaultColor)
        {
            Graphics = graphics;
            _left = rect.Left;
            _bottom = rect.Bottom;
            _minX = layout.MinX;
            _minY = layout.MinY;
            _sx = width > 0 ? rect.Width / width : 0;
            _sy = height > 0 ? rect.Height / height : 0;
            _defaultColor = defaultColor;
            _visible = graphics.VisibleClipBounds;
        }

        public double Scale => Math.Min(_sx, _sy);

        public PointF ToScreen(DPoint p)
        {
            return new PointF((float)(_left + (p.X - _minX) * _sx), (float)(_bottom - (p.Y - _minY) * _sy));
        }

        public Color ColorOf(CADEntity entity) => entity.Color.IsEmpty ? _defaultColor : entity.Color;

        public Pen PenOf(CADEntity entity) => new Pen(ColorOf(entity), (float)Math.Max(1, entity.LineWeight));

        /// <summary>A point is a square of the line weight in pixels (at least one), drawn at the end.</summary>
        public void AddDot(CADEntity entity, DPoint p)
        {
            PointF s = ToScreen(p);
            float size = (float)Math.Max(1, Math.Round(entity.LineWeight));
            var dot = new RectangleF((float)Math.Floor(s.X - (size - 1) / 2), (float)Math.Floor(s.Y - (size - 1) / 2), size, size);
            if (!dot.IntersectsWith(_visible)) return;
            Color color = ColorOf(entity);
            if (!_dots.TryGetValue(color, out List<RectangleF> list)) _dots[color] = list = new List<RectangleF>();
            list.Add(dot);
        }

        public void Flush()
        {
            foreach (var pair in _dots)
            {
                using (var brush = new SolidBrush(pair.Key))
                {
                    Graphics.FillRectangles(brush, pair.Value.ToArray());
                }
            }
            _dots.Clear();
        }
    }
}
