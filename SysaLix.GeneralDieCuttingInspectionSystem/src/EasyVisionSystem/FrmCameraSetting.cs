using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SysaLix.EasyVisionSystem.UserControls;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// The camera set-up: one tab per image flow of the current project, each with the
    /// CameraSettingView of the flow's camera and first camera config. The views write into the
    /// flows' configs and push to the cameras as they are edited; closing (OK included) takes the
    /// views' cameras, monitor ports and thread counts into the flows and saves the flows, and the
    /// cameras, monitor ports and trigger inputs into the machine's flows (AppSetting), from which
    /// each project load takes them.
    /// </summary>
    public class FrmCameraSetting : XtraForm
    {
        private readonly XtraTabControl xtraTabControlCcd;
        private readonly SimpleButton btnOK;

        public FrmCameraSetting()
        {
            Text = "相机设置";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new Size(540, 660);

            xtraTabControlCcd = new XtraTabControl { Name = "xtraTabControlCcd", Dock = DockStyle.Fill };
            btnOK = new SimpleButton { Name = "btnOK", Text = "确定", Width = 90, Dock = DockStyle.Right };
            btnOK.Click += (s, e) =>
            {
                DialogResult = DialogResult.OK;
                Close();
            };
            var pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(6) };
            pnlButtons.Controls.Add(btnOK);
            Controls.Add(xtraTabControlCcd);
            Controls.Add(pnlButtons);

            RefreshCcdSetting();
        }

        /// <summary>
        /// Rebuilds the tabs for the flows of the current project (after a project switch).
        /// </summary>
        public void RefreshCcdSetting()
        {
            var oldPages = xtraTabControlCcd.TabPages.ToArray();
            xtraTabControlCcd.TabPages.Clear();
            foreach (var page in oldPages)
            {
                page.Dispose();
            }

            var pages = ProjectManager.CurrentProject.ImageProcessFlows.Select(flow =>
            {
                var view = new CameraSettingView { Name = "cameraSettingView" + flow.Index, Dock = DockStyle.Fill };
                view.InitData(flow, flow.Camera, flow.CameraConfigs[0]);
                var page = new XtraTabPage { Name = "tbpgCcd" + flow.Index, Text = string.IsNullOrEmpty(flow.Name) ? "CCD" + flow.Index : flow.Name, Tag = flow };
                page.Controls.Add(view);
                return page;
            }).ToArray();
            xtraTabControlCcd.TabPages.AddRange(pages);
        }

        private void SaveProcessFlows()
        {
            foreach (var page in xtraTabControlCcd.TabPages)
            {
                var flow = (ImageProcessFlowConfig)page.Tag;
                var view = (CameraSettingView)page.Controls[0];
                view.UpdateCameraConfig();
                flow.Camera = view.Camera;
                flow.MonitorPort = view.MonitorPort;
                var machineFlow = AppSetting.Instance.ImageProcessFlows[flow.Index];
                machineFlow.Camera = view.Camera;
                machineFlow.MonitorPort = view.MonitorPort;
                machineFlow.CameraConfigs[0].TriggerInfo.InputChannel = flow.CameraConfigs[0].TriggerInfo.InputChannel;
                flow.DetectThreadCount = view.DetectThreadCount;
            }
            ProjectManager.CurrentProject.SaveProcessFlows();
            AppSetting.Save();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                SaveProcessFlows();
            }
        }
    }
}
