/*
 * Two members with implicit values 0 and 1.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Enums
{
    public enum Manufacturer
    {
        RiHe,
        SaiMi
    }
}
