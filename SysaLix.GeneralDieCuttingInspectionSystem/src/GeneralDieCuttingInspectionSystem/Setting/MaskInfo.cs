/*
 * Mask definition: a reference image file name, plus a list of points, each a floating-point
 * coordinate with an integer type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    public class MaskInfo
    {
        public string MaskReferenceImageName { get; set; } = "MaskReferenceImage.png";
        public List<MaskPoint> MaskPoints { get; set; } = new List<MaskPoint>();
    }

    public class MaskPoint
    {
        public PointF Point { get; set; }
        public int Type { get; set; }
    }
}
