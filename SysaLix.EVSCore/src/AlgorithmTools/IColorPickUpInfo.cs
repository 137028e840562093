/*
 * Contract for picked-color settings: process type, picked point and its color, range and
 * sensitivity.
 */
using System;
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface IColorPickUpInfo
    {
        int ProcessType { get; set; }
        PointF PickUpPoint { get; set; }
        Color PickUpPointRGB { get; set; }
        int Range { get; set; }
        float Sensitivity { get; set; }
    }
}
