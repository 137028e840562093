/*
 * Names the four roles a canvas drawing tool can take: ROI, mask, search area or result.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public enum CanvasToolMode
    {
        Roi,
        Mask,
        Search,
        Result,
    }
}
