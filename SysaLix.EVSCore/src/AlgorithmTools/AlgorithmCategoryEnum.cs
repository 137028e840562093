/*
 * Lists the categories an algorithm tool can belong to, from presence and flaw checks through the
 * geometric measurements to 3D measurement, with ALL as the final member.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public enum AlgorithmCategoryEnum
    {
        PRESENCE_DISCRIMINATION,
        STAIN_FLAW,
        POSITION_ANGLE,
        GEOMETRIC_MEASUREMENT_DISTANCE,
        GEOMETRIC_MEASUREMENT_WIDTH,
        GEOMETRIC_MEASUREMENT_LINE_ANGLE,
        GEOMETRIC_MEASUREMENT_INTERSECTION_CENTER,
        GEOMETRIC_MEASUREMENT_CIRCLE,
        GEOMETRIC_MEASUREMENT_POINT,
        COUNT,
        IDENTIFICATION,
        DRAPHIC_DISPLAY,
        MATHEMATICAL_OPERATIONS,
        POSITION_ADJUSTMENT,
        COORDINATE_SYSTEM,
        OTHERS,
        MEASUREMENT_3D,
        /// <summary>
        /// With default numbering ALL is 17, which equals the number of members before it.
        /// </summary>
        ALL, //这个一定放最后，方便扩展类别
    };
}
