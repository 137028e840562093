/*
 * Base customer profile: both input parsers return the input unchanged and the runtime view name
 * defaults to "RuntimeViewBase". Subclasses override these per customer.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Customization
{
    public class Customer
    {
        public virtual string Code { get; set; }

        public virtual string GetUserCodeFromInput(string input)
        {
            return input;
        }
        public virtual string GetLotNoFromInput(string input)
        {
            return input;
        }

        public virtual string RuntimeViewName { get; set; } = "RuntimeViewBase";
    }
}
