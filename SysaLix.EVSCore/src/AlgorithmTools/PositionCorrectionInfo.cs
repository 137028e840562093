/*
 * Holds a 3x3 position-correction matrix, a reference point, and the rotation angle and offsets
 * read back from the matrix each time the matrix is replaced.
 */
using SysaLix.Geometry;
using System;
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public class PositionCorrectionInfo
    {
        /// <summary>
        /// Identity by default; Angle and offsets stay 0 until TransformMatrix is assigned, and
        /// changing array elements in place does not refresh them.
        /// </summary>
        protected float[] Matrix = new float[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
        public float[] TransformMatrix
        {
            get { return Matrix; }
            set {
                Matrix = value;
                UpdateInfoByMatrix();
            }
        }
        public PointF ReferencePoint { get; set; }
        public float Angle { get; private set; }
        public float OffsetX { get; private set; }
        public float OffsetY { get; private set; }

        /// <summary>
        /// 根据矩阵计算角度、偏移量
        /// </summary>
        protected void UpdateInfoByMatrix()
        {
            // Acos of element 0 gives 0 to 180 degrees and the sign of element 1 picks the
            // direction, so cos 0.5 with sin -0.866 gives -60; the offsets come from elements 6
            // and 7.
            Angle = (float)(Math.Acos(TransformMatrix[0]) * 180 / Math.PI);
            if (Math.Asin(TransformMatrix[1]) < 0)
            {
                Angle = -Angle;
            }
            OffsetX = TransformMatrix[6];
            OffsetY = TransformMatrix[7];
        }
    }
}
