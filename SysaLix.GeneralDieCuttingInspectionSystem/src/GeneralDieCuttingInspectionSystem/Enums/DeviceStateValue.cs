/*
 * Explicit values 0, 1 and 2, so integer casts map to fixed members.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Enums
{
    public enum DeviceStateValue
    {
        DEVICESTATE_IDEL = 0,
        DEVICESTATE_READY = 1,
    DEVICESTATE_PAUSE = 2
    }
}
