using DevExpress.XtraEditors;
using SysaLix.Authority;
using SysaLix.Authority.Tool;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.AppCode
{
    /// <summary>
    /// What the screens share of the current project: its flows and tools, the selected flow and
    /// tool, whether tools may be edited now and whether the signed-in user may edit them.
    /// </summary>
    public static class UiInteractionMgr
    {
        public static ProjectConfig CurrentProject => ProjectManager.CurrentProject;

        public static ImageProcessFlowConfig[] GetImageProcessFlows => CurrentProject.ImageProcessFlows;

        public static IEnumerable<IAlgorithmTool> AllAlgorithmTools => GetImageProcessFlows.SelectMany(x => x.AlgorithmTools.Values);

        public static int CurrentImageProcessFlowIndex { get; set; }

        public static string CurrentAlgorithmToolId { get; set; }

        /// <summary>
        /// Tools are edited only while no detection runs.
        /// </summary>
        public static bool IsEditMode => !MainDetectMgr.IsStarted;

        public static ImageProcessFlowConfig GetImageProcessFlow(int ccdIndex)
        {
            return CurrentProject.GetImageProcessFlow(ccdIndex);
        }

        public static IEnumerable<IAlgorithmTool> GetAlgorithmTools(int ccdIndex)
        {
            return GetImageProcessFlow(ccdIndex).AlgorithmTools.Values;
        }

        public static IAlgorithmTool GetAlgorithmTool(string id)
        {
            return AllAlgorithmTools.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Whether the signed-in user may edit the project's tools; says why not when not.
        /// </summary>
        public static bool HasPermission()
        {
            var result = SessionManager.CheckPermission(AuthorityHelper.Project_Edit);
            if (result.Code != 0)
            {
                XtraMessageBox.Show(result.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return result.Code == 0;
        }

        /// <summary>
        /// Connects the camera of every flow of the current project that is not connected yet.
        /// </summary>
        public static void InitCameras()
        {
            foreach (var flow in GetImageProcessFlows)
            {
                if (flow.Camera != null && !flow.Camera.Connected)
                {
                    flow.Camera.Init();
                }
            }
        }
    }
}
