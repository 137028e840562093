using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// One inspected workpiece in an image: its centre (Location), size and angle in image pixels,
    /// its column on the belt, the detection sequence and whether it is NG. Written from its
    /// callers (the mark processing in Program.DeviceManager.cs, MarkUtility, NgRectObject).
    /// </summary>
    public class WorkpiecePoint
    {
        public bool IsNg { get; set; }

        /// <summary>The centre of the workpiece in image pixels.</summary>
        public Point Location { get; set; }

        public Size Size { get; set; }

        public int AreaSize { get; set; }

        /// <summary>Degrees.</summary>
        public float Angle { get; set; }

        public int Column { get; set; }

        public long Sequence { get; set; }

        public bool IsManuallyConfirmed { get; set; }

        public int CenterX => Location.X;

        public int CenterY => Location.Y;

        public int Width => Size.Width;

        public int Height => Size.Height;
    }
}
