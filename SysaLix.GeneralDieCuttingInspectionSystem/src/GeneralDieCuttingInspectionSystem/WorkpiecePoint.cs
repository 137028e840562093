using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// One inspected workpiece in an image: its centre (Location), size and angle in image pixels,
    /// its column on the belt, the detection sequence and whether it is NG. Written from its
    /// callers (the mark processing in DeviceManager.MarksAndAxes.cs, MarkUtility, NgRectObject).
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

        /// <summary>
        /// The centre on the ruler (mm) when its image has reached the disposal area, that is
        /// NgImageOffsetNum frames after it was taken: the camera's place on the ruler plus the
        /// centre in the image.
        /// </summary>
        public PointF CenterRulerMm
        {
            get
            {
                var setting = Setting.SettingManager.DeviceSetting;
                var camera = setting.GetCameraPosInRuler(DeviceManager.Instance.NgImageOffsetNum, DeviceManager.Instance.MoveDistancePerFrame);
                return new PointF((float)(camera.X + CenterX * setting.PixelLength), (float)(camera.Y + CenterY * setting.PixelLength));
            }
        }

        /// <summary>
        /// The centre in X/Y axis coordinates (mm): the ruler's top right corner lies at
        /// (RulerTopRightXAxis, RulerTopRightYAxis) and the axes run along the ruler.
        /// </summary>
        public PointF CenterAxisMm
        {
            get
            {
                var setting = Setting.SettingManager.DeviceSetting;
                var ruler = CenterRulerMm;
                return new PointF(setting.RulerTopRightXAxis - (setting.RulerWidthMm - ruler.X), setting.RulerTopRightYAxis + ruler.Y - setting.RulerCanvasPosYMm);
            }
        }
    }
}
