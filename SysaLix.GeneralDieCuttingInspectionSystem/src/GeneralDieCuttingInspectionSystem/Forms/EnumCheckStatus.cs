/*
 * Two states with implicit values 0 and 1, each with a Description attribute that holds its
 * display text.
 */
using System.ComponentModel;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public enum EnumCheckStatus
    {
        /// <summary>
        /// 已完成点检
        /// </summary>
        [Description("完成点检")]
        Checked,
        /// <summary>
        /// 开始点检
        /// </summary>
        [Description("开始点检")]
        StartCheck
    }
}
