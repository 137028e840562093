/*
 * Parameters for finding a contrast region by growing connected areas from a seed point: gray
 * tolerance, spacing between points, merge error and an offset.
 */
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 顺次连接区域法识别对比度区域的参数
    /// </summary>
    public struct ConnectedAreaParams
    {
        /// <summary>
        /// An explicit parameterless constructor makes new ConnectedAreaParams() run the field
        /// initializers, giving tolerance 10, interval 3 and merge error 1;
        /// default(ConnectedAreaParams) and array elements skip it and hold zeros.
        /// </summary>
        public ConnectedAreaParams()
        {
            Seed = Point.Empty;
            Offset = 0;
        }
        /// <summary>
        /// All five values are assigned here, so the initializer defaults never show through this
        /// constructor.
        /// </summary>
        public ConnectedAreaParams(Point seed, int tolerance, int interval, int mergeError, int offset)
        {
            Seed = seed;
            GrayTolerance = tolerance;
            PointsInterval = interval;
            MergeError = mergeError;
            Offset = offset;
        }
        private System.Drawing.Point _seed;
        public System.Drawing.Point Seed {
            get => _seed;
            set => _seed = value;
        }

        private int _tolerance = 10;
        public int GrayTolerance
        {
            get => _tolerance;
            set => _tolerance = value;
        }

        private int _interval = 3;
        public int PointsInterval
        {
            get => _interval;
            set => _interval = value;
        }

        private int _maxError = 1;
        public int MergeError
        {
            get => _maxError;
            set => _maxError = value;
        }

        private int _offset;
        public int Offset
        {
            get => _offset;
            set => _offset = value;
        }
    }
}
