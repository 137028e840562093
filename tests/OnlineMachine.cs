using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.ZMotion;
using System;
using System.Linq;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// The machine of the online runs, on the motion card stand-in (at 127.0.0.1, a setting).
    /// </summary>
    internal static class OnlineMachine
    {
        public const int EmergencyStop = 37;
        public const int InMaterial = 9;

        /// <summary>
        /// The device settings of a small machine: 400 x 200 pixel frames of 0.1 mm, 1 pulse per
        /// mm, the disposal point two 40 mm frames after the camera. Returns a handle onto the
        /// card DeviceManager opens, with the emergency stop released and material in. The project
        /// of that name is created and loaded.
        /// </summary>
        public static IntPtr Create(string project)
        {
            TempDataFolder.SetUpMachine();
            var device = SettingManager.LoadDeviceSetting();
            device.IsOffline = false;
            device.MotionCardIp = "127.0.0.1";
            device.CameraImageWidth = 400;
            device.CameraImageHeight = 200;
            device.PixelLength = 0.1;
            device.ImpluseCount4Servo = 1;
            device.ImpluseCount4XYZ = 1;
            device.XYAxisSpeed = 400;
            device.ZAxisSpeed = 400;
            device.Distance4MarkPoint = 80;
            device.RulerTopRightXAxis = 10;
            device.RulerTopRightYAxis = 20;
            device.XAxisAvoidancePosition = 5;
            device.YAxisAvoidancePosition = 6;
            device.ZAxisEndPosition = 3;
            device.NgDisposalType = NgDisposalType.AutoRemove;
            device.CalibrationStrings = Enumerable.Repeat("0.1;0;0", 6).ToList();
            SettingManager.SaveDeviceSetting();
            Assert.True(ZMCAux.ZAux_OpenEth(device.MotionCardIp, out IntPtr card) == 0);
            ZMCAux.ZAux_Direct_SetUserVar(card, "TriggerDistance", 0);
            ZMCAux.TestSetInput(card, EmergencyStop, 1);
            ZMCAux.TestSetInput(card, InMaterial, 1);
            TempDataFolder.AddProject(project);
            SettingManager.LoadProjectSetting();
            return card;
        }
    }
}
