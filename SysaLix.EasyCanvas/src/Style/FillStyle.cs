using System.Drawing;

namespace SysaLix.EasyCanvas.Style
{
    /// <summary>The inside of a closed shape: nothing by default, or a solid colour.</summary>
    public class FillStyle
    {
        public Color Color { get; set; } = Color.Transparent;

        public FillType FillType { get; set; } = FillType.None;

        /// <summary>A brush for the fill, or null when nothing is filled.</summary>
        public Brush CreateBrush()
        {
            return FillType == FillType.Solid ? new SolidBrush(Color) : null;
        }
    }
}
