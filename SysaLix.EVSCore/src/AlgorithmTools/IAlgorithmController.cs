/*
 * Contract for a plugin-supplied controller that lists its algorithm tool and preprocessor codes
 * and infos, hands out instances by code, and has Init and Uninit calls.
 */
using SysaLix.EVSCore.Preprocessor;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 检测算法控制器，由插件提供
    /// </summary>
    public interface IAlgorithmController
    {
        string Id { get; }
        string[] Codes { get; }
        AlgorithmToolInfo[] AlgorithmToolInfos { get; }
        PreprocessorInfo[] PreprocessorInfos { get; }
        IAlgorithmTool GetAlgorithmTool(string code);
        IPreprocessor GetPreprocessor(string code);
        bool ContainsAlgorithm(string code);
        bool Init();
        void Uninit();
    }
}
