/*
 * Three values 0 to 2, each with a Description attribute holding its display text.
 */
using System.ComponentModel;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Enums
{
    public enum DetectionType4Mark
    {
        [Description("不剥料")]
        NoMark = 0,
        [Description("正常剥料")]
        NormalMark = 1,
        [Description("总是剥料")]
        AlwaysMark = 2,
        
    }
}
