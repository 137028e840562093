/*
 * Base for canvas tools that carry a CoordinateSystemInfo, which derived tools read and set.
 */
using SysaLix.EVSCore.Preprocessor;
using Newtonsoft.Json;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public abstract class AbstractCoordinateSystemAlgorithmTool : AbstractAlgorithmCanvasTool
    {
        public CoordinateSystemInfo CoordinateSystemInfo { get; set; }
    }
}
