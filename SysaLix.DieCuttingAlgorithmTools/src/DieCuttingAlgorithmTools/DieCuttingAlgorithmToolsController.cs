/*
 * Declares an empty controller class for the die-cutting tools that derives from
 * AlgorithmController.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.Plugin.EVSAlogrithmTools.Tools.Measurement;

namespace SysaLix.DieCuttingAlgorithmTools
{
    public class DieCuttingAlgorithmToolsController: AlgorithmController
    {
        public DieCuttingAlgorithmToolsController()
        {

        }
    }
}
