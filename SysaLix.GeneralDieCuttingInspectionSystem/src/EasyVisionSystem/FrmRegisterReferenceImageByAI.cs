using ML.Model.Utils;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Registers a flow's reference image as <see cref="FrmRegisterReferenceImage"/> does, the
    /// workpieces found by the AI image cutting (the project's model); OK on the cutting camera's
    /// flow makes the cutting go by AI.
    /// </summary>
    public class FrmRegisterReferenceImageByAI : FrmRegisterReferenceImage
    {
        private readonly int _ccdIndex;

        public FrmRegisterReferenceImageByAI(int ccdIndex) : base(ccdIndex)
        {
            _ccdIndex = ccdIndex;
            Text += " (AI)";
            ImageCutTool.Instance.InitModel(Path.Combine(ProjectManager.CurrentProject.BaseDir, ImageCutTool.ModelFilename));
        }

        protected override void CutWorkpieces(int ccdIndex, Bitmap image, List<Bitmap> pieces)
        {
            var setting = SettingManager.ProjectSetting.WorkpieceSetting;
            DeviceManager.Instance.GetWorkpieceImagesByAI(pieces, 0, 0, image, setting.WorkpieceImageMargin4H, setting.WorkpieceImageMargin4V, null);
        }

        protected override void OnOk()
        {
            if (_ccdIndex == SettingManager.ProjectSetting.Camera4ImageCutting)
            {
                SettingManager.ProjectSetting.ImageCuttingByAI = true;
                SettingManager.SaveProjectSetting();
            }
        }
    }
}
