/*
 * A canvas rectangle that moves a set of other rectangles with it: every offset applied to it is
 * first applied to each held rectangle, then to itself.
 */
using SysaLix.EasyCanvas;
using SysaLix.EasyCanvas.Objects;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    public class PositionCorrectionByLines : RectObject
    {
        readonly List<RectObject> rectangles = new List<RectObject>();
        public PositionCorrectionByLines(params RectObject[] rects)
        {
            rectangles.AddRange(rects);
            // The inherited InternalTools collection is emptied when the object is built.
            this.InternalTools.Clear();
        }

        protected override void OffsetMove(PointOffsetEventArgs args, PointF offset)
        {
            foreach (var item in rectangles)
            {
                item.MoveOffset(offset.X, offset.Y);
            }
            base.OffsetMove(args, offset);
        }
    }
}
