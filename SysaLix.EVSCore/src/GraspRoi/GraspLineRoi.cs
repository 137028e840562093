/*
 * ROI shapes for edge grabbing: a line ROI and a circle ROI, with default positions and sizes.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.PluginCore.Json;
using System.Drawing;

namespace SysaLix.EVSCore.GraspRoi
{
    /// <summary>
    /// 抓边（直线）ROI：旋转矩形，沿宽度方向扫描边缘，扫描线沿高度方向分布
    /// </summary>
    [JsonSerializeFlag("0b6f1f2e-5c3d-4c9a-9f7e-2a8d6e4b1c31")]
    public class GraspLineRoi : RoiData
    {
        public GraspLineRoi()
        {
            // Defaults put the ROI near the top-left of the image.
            Location = new PointF(200, 200);
            Width = 100;
            Height = 200;
            DisplayName = "抓边";
        }
    }

    /// <summary>
    /// 抓圆 ROI：圆环，中心 Location，外半径为 Width / 2，自内半径向外沿径向扫描边缘
    /// </summary>
    [JsonSerializeFlag("7d2c4a8e-1f6b-4e3d-8a5c-9b0e3f7d2a64")]
    public class GraspCircleRoi : RoiData
    {
        public GraspCircleRoi()
        {
            Location = new PointF(200, 200);
            // The outer radius is 100 and the inner radius 50, so the default scan band is 50 px
            // wide.
            Width = Height = 200;
            InnerRadius = 50;
            DisplayName = "抓圆";
        }

        public float InnerRadius { get; set; }
    }
}
