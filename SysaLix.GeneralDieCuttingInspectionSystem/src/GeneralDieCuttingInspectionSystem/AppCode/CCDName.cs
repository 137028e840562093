/*
 * Six values with explicit numbers 0 to 5, so casting integers to these names stays stable.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.AppCode
{
    public enum CCDName
    {
        背光检测 = 0,
        同轴检测 = 1,
        面光检测1 = 2,
        面光检测2 = 3,
        合并检测 = 4,
        底面检测 = 5,
    }
}
