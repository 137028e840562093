/*
 * Customer profile that selects the "RuntimeView4SmallScreen" view. Its overrides return the input
 * unchanged, just as the base class does.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Customization
{
    public class CustomerSmallScreen : Customer
    {
        public override string Code { get; set; } = "SmallScreen";

        public override string RuntimeViewName { get; set; } = "RuntimeView4SmallScreen";

        public override string GetUserCodeFromInput(string input)
        {
            return input;
        }
        public override string GetLotNoFromInput(string input)
        {
            return input;
        }
    }
}
