namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    /// <summary>
    /// The IxbeDex view (CustomerIxbeDex): that customer changes nothing of the base view.
    /// </summary>
    public class RuntimeView4IxbeDex : RuntimeViewBase
    {
    }
}
