/*
 * Six members numbered 0 to 5 in order, with Move first.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Enums
{
    public enum AxisType
    {
        Move,
        X,
        Y,
        Z,
        U,
        P

    }
}
