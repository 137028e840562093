using SysaLix.EasyCanvas.Base;
using System.Drawing;

namespace SysaLix.EasyCanvas.Shapes
{
    /// <summary>
    /// One line of text at Location, placed by TextAlign, in the stroke colour. FontSize is in
    /// image pixels when ScaleFont is true (the text grows with the zoom), else in screen pixels.
    /// </summary>
    public class SimpleTextShape : ShapeBase
    {
        public string TextContent { get; set; } = "";

        public ContentAlignment TextAlign { get; set; } = ContentAlignment.TopLeft;

        public float FontSize { get; set; } = 12;

        public bool ScaleFont { get; set; } = true;

        public override void Paint(PaintContext e)
        {
            if (string.IsNullOrEmpty(TextContent) || FontSize <= 0)
                return;
            var g = e.Graphics;
            float size = ScaleFont ? FontSize : FontSize / (e.Scale > 0 ? e.Scale : 1);
            var state = Rotate(g);
            try
            {
                using (var font = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel))
                using (var brush = new SolidBrush(Style.Stroke.Color))
                {
                    SizeF text = g.MeasureString(TextContent, font);
                    float x = Location.X, y = Location.Y;
                    int a = (int)TextAlign;
                    x -= text.Width * (a % 3) / 2f;
                    y -= text.Height * (a / 3) / 2f;
                    g.DrawString(TextContent, font, brush, x, y);
                }
            }
            finally
            {
                g.Restore(state);
            }
        }
    }
}
