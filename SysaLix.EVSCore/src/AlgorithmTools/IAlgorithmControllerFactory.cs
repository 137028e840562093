/*
 * Contract for the factory over all controllers: it finds a controller by id, an algorithm tool or
 * preprocessor by code, and filters tool infos by category code, with initialisation from
 * IInitiable.
 */
using SysaLix.EVSCore.Preprocessor;
using SysaLix.PluginCore.Plugin;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 所有检测算法控制器的工厂
    /// </summary>
    public interface IAlgorithmControllerFactory : IInitiable
    {
        IAlgorithmController GetController(string id);
        IAlgorithmTool GetAlgorithm(string code);
        IPreprocessor GetPreprocessor(string code);
        AlgorithmToolInfo[] AlgorithmToolInfos { get; }
        PreprocessorInfo[] PreprocessorInfos { get; }
        AlgorithmToolInfo[] GetAlgorithmToolInfosByCategory(string categoryCode);
    }
}
