using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.EVSLib.Settings;
using static PictureProcessCaller.PictureProcessArithm;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Registers the reference images of the two front-light flows and of the merged flow: the
    /// two pieces merged as detection merges them.
    /// </summary>
    public class FrmRegisterFrontLightReferenceImage : FrmRegisterReferenceImage
    {
        public FrmRegisterFrontLightReferenceImage() : base((int)CCDName.面光检测1, (int)CCDName.面光检测2)
        {
        }

        protected override void AfterRegistering()
        {
            var setting = SettingManager.ProjectSetting.WorkpieceSetting;
            var merged = ImageSynthesizer.SynthesizeImage(Workpieces[0], Workpieces[1], setting.WorkpieceAreaSize, (MergeType)setting.ImageSynthesizeType);
            var flow = ProjectManager.CurrentProject.GetImageProcessFlow((int)CCDName.合并检测);
            if (merged != null && flow != null)
            {
                Register(flow, merged);
                merged.Dispose();
            }
        }
    }
}
