namespace EVSArithmCaller
{
    /// <summary>
    /// 位置校正的坐标变换.
    /// </summary>
    public static class PositionCorrection
    {
        /// <summary>
        /// 用位置校正矩阵变换一个点.
        /// 矩阵为3x3的9个元素, 按行向量约定存放: [x' y' w'] = [x y 1] * M,
        /// 即元素0、1为旋转的cos、sin, 元素6、7为平移; w'不为1时结果除以w'.
        /// </summary>
        /// <param name="afMatrix">3x3校正矩阵.</param>
        /// <param name="fX">输入及输出的水平坐标.</param>
        /// <param name="fY">输入及输出的垂直坐标.</param>
        public static void transform(float[] afMatrix, ref float fX, ref float fY)
        {
            float fW = fX * afMatrix[2] + fY * afMatrix[5] + afMatrix[8];
            if (fW == 0)
            {
                fW = 1;
            }

            float fNewX = (fX * afMatrix[0] + fY * afMatrix[3] + afMatrix[6]) / fW;
            float fNewY = (fX * afMatrix[1] + fY * afMatrix[4] + afMatrix[7]) / fW;
            fX = fNewX;
            fY = fNewY;
        }
    }
}
