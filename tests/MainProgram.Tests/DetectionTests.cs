using SysaLix.EVSLib;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.ZMotion;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSLib.Settings;
using System;
using System.IO;
using System.Linq;
using Xunit;
using static SysaLix.Tests.Forms;
using static SysaLix.Tests.MainWindowTests;

namespace SysaLix.Tests
{
    /// <summary>
    /// Detection started from the main window's own items, on the started program.
    /// </summary>
    public class DetectionTests
    {
        public DetectionTests()
        {
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// The machine online on the motion card stand-in (start is for an online machine), as
        /// DeviceManagerTests sets it up: calibrated, the emergency stop released, material in.
        /// </summary>
        private static IntPtr Online()
        {
            var device = SettingManager.LoadDeviceSetting();
            device.IsOffline = false;
            device.MotionCardIp = "127.0.0.1";
            device.CameraImageWidth = 400;
            device.CameraImageHeight = 200;
            device.PixelLength = 0.1;
            device.CalibrationStrings = Enumerable.Repeat("0.1;0;0", 6).ToList();
            SettingManager.SaveDeviceSetting();
            foreach (var flow in AppSetting.Instance.ImageProcessFlows)
            {
                Directory.CreateDirectory(((LocalFileCamera)flow.Camera).BaseDir);
            }
            Assert.True(ZMCAux.ZAux_OpenEth(device.MotionCardIp, out IntPtr card) == 0);
            ZMCAux.TestSetInput(card, device.InputPort4EmergencyStop, 1);
            ZMCAux.TestSetInput(card, device.InputPort4InMaterial, 1);
            return card;
        }

        [Fact]
        public void StartIsRefusedWithItsMessageWithoutACuttingReference()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                AddProject("P1", 0);
                var card = Online();
                var main = Start("admin", "admin");
                try
                {
                    var messages = AnswerMessageBoxes(() => Item(main, "biStartDetection").PerformClick());
                    Assert.Contains("请先设置背光图像", messages);
                    Assert.False(MainDetectMgr.IsStarted);
                }
                finally
                {
                    Close(main);
                    ZMCAux.ZAux_Close(card);
                }
            }
        }
    }
}
