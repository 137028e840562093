/*
 * Marks a tool that loads a template and reports the outcome as an OperationResult.
 */
using SysaLix.EVSCore.Common;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface ITemplateAlgorithmTool
    {
        OperationResult LoadTemplate();
    }
}
