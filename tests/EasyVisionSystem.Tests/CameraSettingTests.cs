/*
 * Sets the backlight camera's exposure in the camera set-up form, then checks that the value
 * reaches the live camera, the saved project and the form when it is opened again.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.UserControls;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The camera set-up, driven through its own editors and button.
    /// </summary>
    public class CameraSettingTests
    {
        public CameraSettingTests()
        {
            PluginStartup.EnsureStarted();
        }

        [Fact]
        public void BacklightExposureGoesToTheCameraAndIsKeptInTheSavedFlow()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("P1");
                using (var form = new FrmCameraSetting())
                {
                    form.Show();
                    // Only view 0 (flow 0) is changed; flow 1 must still hold 33333 after the
                    // reload.
                    Find<SpinEdit>(Find<CameraSettingView>(form, "cameraSettingView0"), "spnedtExposure").Value = 12000;
                    Click(form, "btnOK");
                }
                Assert.Equal(12000, ProjectManager.CurrentProject.GetImageProcessFlow(0).Camera.GetExposure());

                // Reloading from disk shows what OK saved rather than the objects in memory.
                Assert.True(ProjectManager.Load("P1", true));
                Assert.Equal(12000, ProjectManager.CurrentProject.GetImageProcessFlow(0).CameraConfigs[0].CameraParamInfo.ExposureInUs);
                Assert.Equal(33333, ProjectManager.CurrentProject.GetImageProcessFlow(1).CameraConfigs[0].CameraParamInfo.ExposureInUs);
                using (var form = new FrmCameraSetting())
                {
                    form.Show();
                    Assert.Equal(12000, Find<SpinEdit>(Find<CameraSettingView>(form, "cameraSettingView0"), "spnedtExposure").Value);
                    // Opened again, the form shows 12000, and its exposure box shows the text 自定义.
                    Assert.Equal("自定义", Find<ComboBoxEdit>(Find<CameraSettingView>(form, "cameraSettingView0"), "cmbExposure").Text);
                }
            }
        }
    }
}
