/*
 * Chooses whether a tool always runs, never runs, or runs only under conditions.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public enum ExecutionType
    {
        AlwaysExecution,           //总是执行
        AlwaysNoExecution,         //总是不执行
        ConditionalExecution,      //按条件执行
    }
}
