namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 3D 基准平面 A·x + B·y + C·z + D = 0（ShapeUtility.GetApproximatePlane 的结果）
    /// </summary>
    public class DatumPlane
    {
        public double A { get; set; }

        public double B { get; set; }

        public double C { get; set; }

        public double D { get; set; }
    }
}
