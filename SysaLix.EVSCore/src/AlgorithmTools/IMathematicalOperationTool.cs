/*
 * Tool driven by a script text that reports the IDs of the algorithm tools it depends on.
 */
using System.Collections.Generic;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface IMathematicalOperationTool
    {
        string Script { get; set; }
        List<string> GetDependAlgorithmToolIDs();
    }
}
