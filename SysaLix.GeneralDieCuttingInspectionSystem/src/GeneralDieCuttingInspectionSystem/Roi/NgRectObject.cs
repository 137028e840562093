/*
 * A canvas rectangle that reads its size, angle and centre from a WorkpiecePoint instead of
 * keeping its own values. It is filled with the app's NG or OK colour. For NG points, Paint also
 * writes a short sequence label beside the centre and marks the centre with a yellow cross inside
 * a circle.
 */
using SysaLix.EasyCanvas;
using SysaLix.EasyCanvas.Objects;
using SysaLix.EasyCanvas.Shapes;
using SysaLix.EasyCanvas.Style;
using SysaLix.EVSLib.Settings;
using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Roi
{
    internal class NgRectObject : RectObject
    {
        public override float Width => Point.Width;
        public override float Height => Point.Height;

        public override float Angle => Point.Angle;

        /// <summary>
        /// These overrides read Point on every access, so position changes show on the next paint.
        /// </summary>
        public override PointF Location => new PointF((float)Point.CenterX, (float)Point.CenterY);
        WorkpiecePoint Point { get; set; }

        public NgRectObject(WorkpiecePoint point)
        {
            this.Disable = true;
            Point = point;
            // The fill colour is chosen once, from IsNg at construction. If IsNg changes later,
            // Paint's label follows the new value but this colour does not.
            Style = new GeometryStyle
            {
                Fill = new FillStyle
                {
                    Color = point.IsNg ? AppSetting.Instance.Color4NG : AppSetting.Instance.Color4OK,
                    FillType = FillType.Solid
                }
            };
        }

        public override void Paint(PaintContext e)
        {
            base.Paint(e);
            if (Point.IsNg)
            {
                // Only the last three characters are shown: sequence 12345 becomes "345", while 42
                // stays "42".
                var str = Point.Sequence.ToString();
                // The text is offset 6 units right of the centre and bottom-aligned, at the
                // point's angle.
                SimpleTextShape textShape = new SimpleTextShape()
                {
                    TextContent = str.Length > 3 ? str.Substring(str.Length - 3) : str,
                    TextAlign = SysaLix.EasyCanvas.ContentAlignment.BottomCenter,
                    FontSize = 15,
                    Style = new GeometryStyle
                    {
                        Stroke =
                        {
                            LineStyle = LineStyle.Solid,Color =  Color.Blue
                        }
                    },
                    ScaleFont = false,
                    Location = new PointF(Location.X+6, Location.Y),
                    Angle = Angle
                };
                textShape.Paint(e);
                // Drawn after the label, at the exact centre, so the marker appears on top of both
                // the fill and the text.
                PointShape pointShape = new PointShape()
                {
                    CircleRadius = 2,
                    CrossLength = 4,
                    Location = Location,
                    Shape = PointShape.ShapeStyle.CrossWithCircle,
                    Style = new GeometryStyle()
                    {
                        Stroke = { Color = Color.Yellow, LineStyle = LineStyle.Dot }
                    }
                };
                pointShape.Paint(e);
            }
        }
    }
}
