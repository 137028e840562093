/*
 * A rectangle canvas object that paints its normal rectangle and then overlays its title as
 * magenta, centred, size-15 text. The text uses the rectangle's own Location and Angle, so it
 * follows the rectangle wherever it is moved or rotated.
 */
using SysaLix.EasyCanvas;
using SysaLix.EasyCanvas.Objects;
using SysaLix.EasyCanvas.Shapes;
using SysaLix.EasyCanvas.Style;
using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Roi
{
    class MarkObject : RectObject
    {
        /// <summary>
        /// Set only by the constructor; a null title is painted as empty text.
        /// </summary>
        private string _title;

        public override void Paint(PaintContext e)
        {
            // The rectangle is painted first, so the title text is drawn on top of it.
            base.Paint(e);
            SimpleTextShape textShape = new SimpleTextShape()
            {
                TextContent = _title ?? "",
                TextAlign = SysaLix.EasyCanvas.ContentAlignment.MiddleCenter,
                FontSize = 15,
                Style = new GeometryStyle
                {
                    Stroke =
                    {
                        LineStyle = LineStyle.Solid,Color = Color.Magenta
                    }
                },
                ScaleFont = false,
                Location = new PointF(Location.X, Location.Y),
                Angle = Angle
            };
            textShape.Paint(e);
        }

        #region 构造函数
        /// <summary>
        /// Initializes a new instance of the <see cref="MarkObject"/> class. 
        /// </summary>
        public MarkObject(string str)
        {
            // Disable is set before the title is stored.
            this.Disable = true;
            _title = str;
        }


        #endregion
    }
}
