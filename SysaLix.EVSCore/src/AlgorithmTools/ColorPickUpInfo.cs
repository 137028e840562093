/*
 * Plain data holder implementing IColorPickUpInfo with a picked image point, its color, a process
 * type, a range and a sensitivity that defaults to 0.3.
 */
using SysaLix.PluginCore.Json;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    [JsonSerializeFlag("40a5c88b-6223-484a-a708-d50110d37736")]
    public class ColorPickUpInfo : IColorPickUpInfo
    {
        public int ProcessType { get; set; }
        public PointF PickUpPoint { get; set; }
        public Color PickUpPointRGB { get; set; }
        public int Range { get; set; }

        /// <summary>
        /// 饱和度，[0,1]
        /// </summary>
        public float Sensitivity { get; set; } = 0.3f;
    }
}
