namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// A row of the runtime information's mark list (FrmRuntimeInfo.UpdateCount).
    /// </summary>
    public class MarkPositions
    {
    }
}
