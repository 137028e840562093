/*
 * Base class that marks canvas algorithm tools as 3D tools; it adds no behaviour of its own.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public abstract class Abstract3DAlgorithmTool : AbstractAlgorithmCanvasTool, I3DAlgorithmTool
    {
        protected Abstract3DAlgorithmTool() : base()
        {
        }
    }
}
