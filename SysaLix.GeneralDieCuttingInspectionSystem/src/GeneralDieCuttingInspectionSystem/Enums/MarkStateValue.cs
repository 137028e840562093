/*
 * Explicit values: 0 for MARKSTATE_NG and 1 for MARKSTATE_READY.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Enums
{
    public enum MarkStateValue
    {
        MARKSTATE_NG = 0,
        MARKSTATE_READY = 1
    }
}
