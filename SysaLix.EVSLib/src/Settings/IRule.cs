/*
 * Declares a barcode rule whose Validate reports whether a code passes.
 */
namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 条码校验规则
    /// </summary>
    public interface IRule
    {
        bool Validate(string barCode);
    }
}
