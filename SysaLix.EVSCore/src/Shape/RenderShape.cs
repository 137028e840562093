/*
 * Shapes drawn over algorithm output. Each is described by a center point, a width, a height and
 * an angle, and each subclass only maps its own parameters onto those fields. Every instance gets
 * a fresh Guid Id written as 32 hex digits. Top and Left are derived from the center, so changing
 * Location moves the whole shape.
 */
using SysaLix.EVSCore.AlgorithmTools;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.Shape
{
    /// <summary>
    /// 算法结果的显示图形：以中心、宽高、角度描述
    /// </summary>
    public abstract class RenderShape : IOutputRoiData
    {
        public string Id { get; } = Guid.NewGuid().ToString("N");

        public PointF Location { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public float Angle { get; set; }

        public string DisplayText { get; set; }

        /// <summary>
        /// Top is the center Y minus half the height; Angle is not taken into account.
        /// </summary>
        public float Top => Location.Y - Height / 2;

        public float Left => Location.X - Width / 2;

        public float CenterX => Location.X;

        public float CenterY => Location.Y;

        public Color Color { get; set; } = Color.Lime;

        public int StrokeWidth { get; set; } = 1;
    }

    public class RenderPoint : RenderShape
    {
        public RenderPoint(PointF point)
        {
            Location = point;
        }

        public float Radius
        {
            get => Width / 2;
            // Setting the radius resizes both axes: a radius of 3 gives a Width and Height of 6.
            set => Width = Height = value * 2;
        }
    }

    /// <summary>
    /// 线段：中心为两点中点，宽为长度，角度为方向（度）
    /// </summary>
    public class RenderLine : RenderShape
    {
        public RenderLine(PointF start, PointF end)
        {
            Start = start;
            End = end;
            Location = new PointF((start.X + end.X) / 2, (start.Y + end.Y) / 2);
            Width = (float)Geometry.DistanceUtility.GetDistance4Point2Point(start, end);
            // Atan2 gives degrees from the positive X axis in the range -180 to 180. Example:
            // start (0,0) and end (0,4) give 90; Height stays 0.
            Angle = (float)(Math.Atan2(end.Y - start.Y, end.X - start.X) * 180 / Math.PI);
        }

        public PointF Start { get; }

        public PointF End { get; }
    }

    public class RenderCircle : RenderShape
    {
        public RenderCircle(PointF center, float radius)
        {
            Location = center;
            Width = Height = radius * 2;
        }

        public float Radius => Width / 2;
    }

    public class RenderRectangle : RenderShape
    {
        public RenderRectangle(float centerX, float centerY, float width, float height, float angle)
        {
            Location = new PointF(centerX, centerY);
            Width = width;
            Height = height;
            Angle = angle;
        }
    }
}
