/*
 * Workpiece and strip geometry for one project: band edges, rows, tolerances, area ratios, image
 * margins, millimetre lengths and gaps, and the image synthesis type. The static using brings
 * AreaInfo into scope.
 */
using static AnalyseArea.Environment;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    public class WorkpieceSetting
    {
        public bool IsReverse { get; set; }
        public int DepolishedDegree { get; set; }

        public int BandLeftEdge { get; set; } = 70;
        public int BandRightEdge { get; set; } = 3094;
        public int Rows { get; set; } = 1;
        public int Tolerance { get; set; } = 60;
        public int WorkpieceAreaSize { get; set; } = 3000;
        public float Ratio4MinAreaSize { get; set; } = 0.9f;
        public float Ratio4MinAreaSizeAtBoarder { get; set; } = 1.01f;
        public int WorkpieceImageMargin4H { get; set; } = 100;
        public int WorkpieceImageMargin4V { get; set; } = 100;

        /// <summary>
        /// The gaps feed the derived pitch properties below. With LengthHInMm 10 and the default
        /// gap of 2, HDistanceBetweenTwoWorkpieces is 12.
        /// </summary>
        public float GapHInMm { get; set; } = 2f;
        public float GapVInMm { get; set; } = 2f;
        /// <summary>
        /// 料带图像拼接方式，不同的图像方向（正放反放）拼接后其结果亦不同
        /// 由 <see cref="PictureProcessCaller.PictureProcessArithm.MergeType"/>定义
        /// </summary>
        public int ImageSynthesizeType { get; set; } = 6;

        /// <summary>
        /// Null by default, unlike the nested settings created in DieCuttingProjectSetting.
        /// </summary>
        public AreaInfo AreaInfo { get; set; }
        public float AdjustAngle { get; set; }
        public bool MultiDirection { get; set; }

        public float ReferenceLengthHInMm { get; set; }
        public float ReferenceLengthVInMm { get; set; }
        public float LengthHInMm { get; set; }
        public float LengthVInMm { get; set; }

        /// <summary>
        /// 水平方向上两个工件的间隔距离
        /// </summary>
        public float HDistanceBetweenTwoWorkpieces => LengthHInMm + GapHInMm;

        /// <summary>
        /// 竖直方向上两个工件的间隔距离
        /// </summary>
        public float VDistanceBetweenTwoWorkpieces => LengthVInMm + GapVInMm;
    }
}
