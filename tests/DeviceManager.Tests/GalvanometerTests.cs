using Newtonsoft.Json.Linq;
using SysaLix.GeneralDieCuttingInspectionSystem;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Tests;
using SysaLix.ZMotion;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace SysaLix.EVSLib.Tests
{
    /// <summary>
    /// The galvanometer laser pointer of a run (DeviceSetting.UseGalvanometer), on the
    /// galvanometer stand-in (stubs/Galvanometer) at the other end of a pseudo-terminal.
    /// </summary>
    public class GalvanometerTests
    {
        private static DeviceManager Device => DeviceManager.Instance;

        [Fact]
        public void LaserPointsAtTheNgPiecesOfAFrameAtTheDisposalPoint()
        {
            using (var data = new TempDataFolder())
            using (var line = new PtyStandIn(Path.Combine("Galvanometer", "galvanometer.py")))
            {
                var card = DeviceManagerTests.Machine("Galvanometer");
                var device = SettingManager.DeviceSetting;
                device.NgDisposalType = NgDisposalType.ManualRemove;
                device.UseGalvanometer = true;
                device.GalvanometerSetting.ComSetting.COMPort = line.Port;
                // Ruler mm to volts: (100, 50) is 0 V, 40 mm along 2 V, 20 mm across 2 V.
                device.GalvanometerSetting.Origins = new[] { new PointF(100, 50), PointF.Empty };
                device.GalvanometerSetting.CalibrationPoints = new[] { new PointF(140, 50), new PointF(2, 0), new PointF(100, 70), new PointF(0, 2) };
                SettingManager.SaveDeviceSetting();
                var setting = DeviceManagerTests.RunProject(data);
                try
                {
                    MainDetectMgr.ClearDetectionFinished(true);
                    Device.SetConveyBeltSpeed(10, setting.ConveyBeltHighSpeed);
                    Device.MarkTimes = -1;
                    Device.MarkType = DetectionType4Mark.NormalMark;
                    Device.LoadConfig();
                    Assert.True(Device.InitRectifyAndCalibration());
                    Assert.True(Device.Init(false));
                    Assert.True(MainDetectMgr.Start());
                    Assert.True(Device.Start().Success);

                    // The first frame with NG pieces at the disposal point: the laser is stopped,
                    // loaded with each NG piece's place and run.
                    var accepted = line.State(state => state["accepted"].Any(f => (string)f["cmd"] == "CS"))["accepted"].ToArray();
                    Device.Stop();
                    MainDetectMgr.Stop();

                    Assert.Equal(new[] { "CO", "D", "D", "CS" }, accepted.Take(4).Select(f => (string)f["cmd"]).ToArray());
                    Assert.Equal(new[] { 1, 2 }, accepted.Skip(1).Take(2).Select(f => (int)f["slot"]).ToArray());
                    var points = accepted.Skip(1).Take(2).Select(f => new PointF((float)f["x"], (float)f["y"])).OrderBy(p => p.X).ToArray();
                    // The area-off piece at x 50 pixels (ruler 130 mm, y about 59.45) and the dark
                    // one at x 250 (ruler 150, y 60).
                    Assert.Equal(1.5, points[0].X, 1);
                    Assert.InRange(points[0].Y, 0.93, 0.95);
                    Assert.Equal(2.5, points[1].X, 1);
                    Assert.Equal(1.0, points[1].Y, 1);
                    // The laser goes out when the disposal is over; every frame's checksum held.
                    var state = line.State(s => s["accepted"].Count() > 4);
                    Assert.Equal("CO", (string)state["accepted"][4]["cmd"]);
                    Assert.Equal(0, (int)state["rejected"]);
                }
                finally
                {
                    Device.Stop();
                    MainDetectMgr.Stop(false);
                    Device.Galvanometer.Uninit();
                    // The head back from the avoidance position where the disposal left it.
                    Device.MoveAbs(AxisType.X, 0);
                    Device.MoveAbs(AxisType.Y, 0);
                    ZMCAux.ZAux_Close(card);
                }
            }
        }
    }
}
