/*
 * Contract for an image preprocessing step. It has descriptive identity fields, an active flag,
 * stored input property values, and a Run that returns a bitmap or a failed OperationResult. Clone
 * produces a separate step. IReferenceBasedPreprocessor adds the reference image that such a step
 * works against.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using System.Drawing;

namespace SysaLix.EVSCore.Preprocessor
{
    /// <summary>
    /// 图像预处理
    /// </summary>
    public interface IPreprocessor
    {
        string Id { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        string CategoryCode { get; set; }

        bool IsActive { get; set; }

        PropertyValueCollection InputProperties { get; set; }

        InputProperty[] GetInputProperties();

        OperationResult<Bitmap> Run(Bitmap image, DetectionRegion detectionRegion = null);

        IPreprocessor Clone();
    }

    /// <summary>
    /// 需要基准图像的预处理
    /// </summary>
    public interface IReferenceBasedPreprocessor : IPreprocessor
    {
        Bitmap ReferenceImage { get; set; }
    }
}
