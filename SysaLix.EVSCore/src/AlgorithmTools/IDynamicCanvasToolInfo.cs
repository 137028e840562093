/*
 * Lets callers add and remove canvas tool info entries on an existing tool.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface IDynamicCanvasToolInfo
    {
        void AddCanvasToolInfo(CanvasToolInfo toolInfo);
        bool RemoveCanvasToolInfo(CanvasToolInfo toolInfo);
    }
}
