/*
 * Result for one image: the algorithm tools run on it, whether it was preprocessed, and its
 * overall NG and finished state.
 */
using System.Collections.Generic;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface IImageResult
    {
        bool IsPreProcessed { get; set; }

        /// <summary>
        /// 单幅图片检测结果看是否所有项检测都通过
        /// </summary>
        bool IsNg { get; }

        bool IsFinished { get; }

        IList<IAlgorithmTool> AlgorithmTools { get; set; }
    }
}
