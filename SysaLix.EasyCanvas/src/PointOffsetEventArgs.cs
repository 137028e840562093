using System;
using System.Drawing;

namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// One step of a mouse drag, in image coordinates: from StartPoint to EndPoint.
    /// </summary>
    public class PointOffsetEventArgs : EventArgs
    {
        public PointOffsetEventArgs(PointF startPoint, PointF endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public PointF StartPoint { get; }

        public PointF EndPoint { get; }

        public PointF Offset => new PointF(EndPoint.X - StartPoint.X, EndPoint.Y - StartPoint.Y);
    }
}
