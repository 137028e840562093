/*
 * Named value holder with a code and a flag marking whether Value is a default.
 */
using Newtonsoft.Json.Linq;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public class AlgorithmVariable
    {
        public string Name { get; set; }
        public string Code { get; set; }

        public object Value { get; set; }

        public bool IsDefault { get; set; }
    }
}
