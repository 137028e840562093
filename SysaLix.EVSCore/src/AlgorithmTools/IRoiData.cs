/*
 * Contract for an editable ROI: location, size, angle and name, plus the derived center, top-left
 * corner, unrotated rectangle and rotated bounding box that RoiData computes.
 */
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface IRoiData
    {
        PointF Location { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        float Angle { get; set; }

        string DisplayName { get; set; }

        float CenterX { get; }

        float CenterY { get; }

        /// <summary>
        /// 左上角
        /// </summary>
        PointF TopLeft { get; }

        /// <summary>
        /// 无旋转矩形
        /// </summary>
        RectangleF Rectangle { get; }

        /// <summary>
        /// 包围盒
        /// </summary>
        RectangleF BoundingBox { get; }
    }
}
