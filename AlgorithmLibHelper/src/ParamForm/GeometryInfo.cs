namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    /// <summary>The shape kinds FormGeometry edits; +10 is the array of the same shape.</summary>
    internal enum GeometryInfo
    {
        Point = 0, Line = 1, Path = 2, Polygon = 3, Rect = 4, Circle = 5, CircleRin = 6,
        PointArray = 10, LineArray = 11, PathArray = 12, PolygonArray = 13, RectArray = 14, CircleArray = 15, CircleRinArray = 16,
    }
}
