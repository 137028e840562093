/*
 * Bar code rule that accepts a code by its length alone; a zero or negative maximum means there is
 * no upper limit.
 */
using SysaLix.PluginCore.Json;

namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 条码长度规则：长度在 [MinLength, MaxLength] 内；MaxLength 为 0 时不限上限
    /// </summary>
    [JsonSerializeFlag("8d3b6f1e-2a4c-4e5b-9f7d-1c0a2e3b4d5f")]
    public class LengthRule : IRule
    {
        public int MinLength { get; set; }

        public int MaxLength { get; set; }

        public bool Validate(string barCode)
        {
            // A null code counts as length 0. For example, MinLength 8 with MaxLength 0 accepts
            // any code of 8 or more characters and rejects null.
            int length = barCode?.Length ?? 0;
            return length >= MinLength && (MaxLength <= 0 || length <= MaxLength);
        }
    }
}
