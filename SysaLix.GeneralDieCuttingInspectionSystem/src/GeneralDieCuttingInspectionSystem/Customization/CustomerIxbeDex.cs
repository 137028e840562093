/*
 * Customer profile that keeps the base input parsing and selects the "RuntimeView4IxbeDex" view.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Customization
{
    public class CustomerIxbeDex : Customer
    {
        public override string Code { get; set; } = "IxbeDex";

        public override string RuntimeViewName { get; set; } = "RuntimeView4IxbeDex";
    }
}
