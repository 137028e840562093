/*
 * Describes a 2D coordinate system laid on an image by an origin and unit X and Y axis vectors,
 * and converts points between that system and image pixels. Setting Origin or either axis vector
 * calls CalculateParams, which recomputes Angle and RightHanded from the current vectors. The
 * three-point constructors derive the unit vectors from a point on each axis, while AxisLength
 * only decides where the axis end points for drawing lie.
 */
using SysaLix.Geometry;
using Newtonsoft.Json;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public class CoordinateSystemInfo
    {
        private PointF _origin = PointF.Empty;
        private PointF _xAxisVector = new PointF(1, 0);
        private PointF _yAxisVector = new PointF(0, 1);

        public CoordinateSystemInfo()
        {

        }
        public CoordinateSystemInfo(PointF originPoint, PointF pointOnXAxis, PointF pointOnYAxis)
        {
            SetCoordinateSystem(originPoint, pointOnXAxis, pointOnYAxis);
        }
        public CoordinateSystemInfo(PointF originPoint, PointF pointOnXAxis, PointF pointOnYAxis, int length)
        {
            SetCoordinateSystem(originPoint, pointOnXAxis, pointOnYAxis);
            AxisLength = length;
        }

        /// <summary>
        /// Origin is assigned first because the vector lines read it back. Each vector is the
        /// offset to the axis point divided by its length: origin (100,100) and X point (103,104)
        /// give length 5 and vector (0.6,0.8). An axis point equal to the origin divides zero by
        /// zero and yields NaN components.
        /// </summary>
        private void SetCoordinateSystem(PointF originPoint, PointF pointOnXAxis, PointF pointOnYAxis)
        {
            Origin = originPoint;
            var lengthX = DistanceUtility.GetDistance4Point2Point(originPoint, pointOnXAxis);
            var lengthY = DistanceUtility.GetDistance4Point2Point(originPoint, pointOnYAxis);
            XAxisVector = new PointF((float)((pointOnXAxis.X - Origin.X) / lengthX), (float)((pointOnXAxis.Y - Origin.Y) / lengthX));
            YAxisVector = new PointF((float)((pointOnYAxis.X - Origin.X) / lengthY), (float)((pointOnYAxis.Y - Origin.Y) / lengthY));
        }

        public PointF Origin
        {
            get => _origin;
            set
            {
                _origin = value;
                CalculateParams();
            }
        }

        /// <summary>
        /// 长度为1
        /// </summary>
        public PointF XAxisVector
        {
            get => _xAxisVector;
            set
            {
                _xAxisVector = value;
                CalculateParams();
            }
        }
        public PointF YAxisVector
        {
            get => _yAxisVector;
            set
            {
                _yAxisVector = value;
                CalculateParams();
            }
        }
        private void CalculateParams()
        {
            // The sign of the cross product of X with Y tells on which side of the X axis the Y
            // axis lies; only a negative value sets RightHanded, and the default axes (1,0) and
            // (0,1) leave it false.
            this.RightHanded = VectorUtility.CrossProduct(XAxisVector.X, XAxisVector.Y, YAxisVector.X, YAxisVector.Y) < 0;
            // Angle is the X axis direction in degrees from Atan2, so it lies in (-180, 180]; the
            // X vector (0.6,0.8) gives about 53.13.
            Angle = (float)(Math.Atan2(XAxisVector.Y, XAxisVector.X) * 180 / Math.PI);
        }

        /// <summary>
        /// Drawing end point of the X axis: with origin (100,100), X vector (0.6,0.8) and
        /// AxisLength 400 it is (340,420).
        /// </summary>
        [JsonIgnore]
        public PointF XAxisPoint => new PointF(Origin.X + AxisLength * XAxisVector.X, Origin.Y + AxisLength * XAxisVector.Y);

        [JsonIgnore]
        public PointF YAxisPoint => new PointF(Origin.X + AxisLength * YAxisVector.X, Origin.Y + AxisLength * YAxisVector.Y);

        public int AxisLength { get; set; } = 400;

        /// <summary>
        /// Angle and RightHanded are derived from the vectors and are rebuilt whenever the vectors
        /// are set, so they are not serialized.
        /// </summary>
        [JsonIgnore]
        public float Angle { get; private set; }

        [JsonIgnore]
        public bool RightHanded { get; private set; }

        /// <summary>
        /// 根据坐标转换参数，将坐标系坐标转换成图像坐标
        /// </summary>
        public PointF GetPointFromCoodinateSystem2Image(PointF point, float lengthPerPixel)
        {
            // Coordinate-system lengths are divided by lengthPerPixel to get pixels, Y is flipped
            // when RightHanded, the vector is turned by Angle and then moved by Origin. With Angle
            // 0, no flip, origin (100,100) and 0.5 per pixel, the point (10,5) becomes (120,110);
            // a lengthPerPixel of zero gives infinite or NaN results.
            var x1 = point.X / lengthPerPixel;
            var y1 = (point.Y / lengthPerPixel) * (RightHanded ? -1 : 1);
            VectorUtility.RotateVector(ref x1, ref y1, Angle);
            return new PointF(x1 + Origin.X, y1 + Origin.Y);
        }
        /// <summary>
        /// 根据坐标转换参数，将图像坐标转换成坐标系坐标
        /// </summary>
        public PointF GetPointFromImage2CoodinateSystem(PointF point, float lengthPerPixel)
        {
            // The reverse of the conversion above: relative to the origin, scaled to length,
            // turned back by -Angle, and the Y flip undone after the turn.
            var x1 = (point.X - Origin.X) * lengthPerPixel;
            // Tracing the earlier example back: image point (120,110) with origin (100,100) and
            // 0.5 per pixel returns (10,5).
            var y1 = (point.Y - Origin.Y) * lengthPerPixel;
            VectorUtility.RotateVector(ref x1, ref y1, -Angle);
            return new PointF(x1, y1 * (RightHanded ? -1 : 1));
        }
    }
}
