/*
 * Contract for an ROI a tool outputs for display: location, size, angle and text are settable,
 * while id, edges, center, color and stroke width are read only.
 */
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 输出Roi
    /// </summary>
    public interface IOutputRoiData
    {
        string Id { get; }
        PointF Location { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        float Angle { get; set; }
        string DisplayText { get; set; }
        float Top { get; }
        float Left { get; }

        float CenterX { get; }

        float CenterY { get; }

        Color Color { get; }

        int StrokeWidth { get; }
    }
}
