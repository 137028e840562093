using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Registers the reference image of the bottom detection flow.
    /// </summary>
    public class FrmRegisterBottomImageReferenceImage : FrmRegisterReferenceImage
    {
        public FrmRegisterBottomImageReferenceImage() : base(CCDName.底面检测)
        {
        }
    }
}
