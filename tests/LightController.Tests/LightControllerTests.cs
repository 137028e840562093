/*
 * Tests the light-controller plug-ins over serial lines opened by SerialLine, which supplies a
 * port name and lets a test wait for a device state it reports. Each test gets a controller from
 * the plug-in manager's light-controller factory by brand and model number and configures its COM
 * port. It then calls Init, drives channels and reads values back, always calling Uninit in
 * finally. Channels are numbered from 0, while the reported state is keyed by letter: A is channel
 * 0, B is 1, C is 2. The last test uses COMCommication directly to check that a late reply is not
 * taken for the next command's reply.
 */
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;
using SysaLix.PluginCore.Plugin;
using System.IO.Ports;
using System.Threading;
using Xunit;
using SysaLix.Tests;

namespace SysaLix.Plugins.LightController.Tests
{
    /// <summary>
    /// The ChuangShi light controllers, created by the plug-in loader and looked up by
    /// model in the light-controller factory, driving the light stand-in over a pseudo-terminal.
    /// </summary>
    public class LightControllerTests
    {
        /// <summary>
        /// Part of every model id looked up below; it has to match the plug-in's brand text
        /// exactly.
        /// </summary>
        private const string Brand = "ChuangShi 创视";

        public LightControllerTests()
        {
            PluginStartup.EnsureStarted();
        }

        private static T Controller<T>(string modelNumber, string port) where T : class, ILightController
        {
            var factory = PluginManager.Instance.GetFactory<ILightControllerFactory>();
            Assert.NotNull(factory);
            // The cast to T gives null for a controller of another kind, which the next assert
            // catches.
            var controller = factory.GetController(new PeripheralModel(Brand, modelNumber).Id) as T;
            Assert.NotNull(controller);
            // A bad port is not noticed here; Init reports it, as the unopened-port test shows.
            controller.Config(new LightControllerSetting { COMPort = port });
            return controller;
        }

        [Fact]
        public void FourChannelStrobeSetsAndReadsBack()
        {
            using (var line = new SerialLine("sp4t"))
            {
                var light = Controller<IStroboscopicLightController>("SP-24W124-4T频闪控制器", line.Port);
                Assert.True(light.Init());
                try
                {
                    Assert.Equal(4, light.Channels);
                    Assert.True(light.SetPlusWidth(1, 300));
                    Assert.Equal(300, light.GetPlusWidth(1));
                    Assert.True(light.SetExternalTrigger(1, true));
                    Assert.True(light.IsExternalTrigger(1));
                    Assert.True(light.SetExternalTrigger(1, false));
                    Assert.False(light.IsExternalTrigger(1));
                    Assert.True(light.SetTriggerDelay(2, 150));
                    Assert.Equal(150, light.GetTriggerDelay(2));
                    Assert.True(light.SetTriggerRatio(3, 40));
                    Assert.Equal(40, light.GetTriggerRatio(3));
                    Assert.True(light.SetInternalTriggerPeriod(0, 250));
                    Assert.Equal(250, light.GetInternalTriggerPeriod(0));

                    // Brightness 0-255 is pulse width 0-1000; on is internal trigger.
                    Assert.True(light.OpenLight(0, 255));
                    Assert.Equal(1000, light.GetPlusWidth(0));
                    Assert.Equal(255, light.GetBrightness(0));
                    Assert.False(light.IsExternalTrigger(0));
                    Assert.True(light.CloseLight(0));
                    // Closing a channel switches it back to external trigger, the opposite of what
                    // OpenLight set.
                    Assert.True(light.IsExternalTrigger(0));

                    // Channel 4 (E) is not on the device: it does not answer.
                    Assert.Equal(-1, light.GetPlusWidth(4));
                    Assert.False(light.SetPlusWidth(4, 100));
                }
                finally
                {
                    light.Uninit();
                }
                // After Uninit the controller reports itself uninitialised.
                Assert.False(light.Initialized);
            }
        }

        [Fact]
        public void TwoChannelStrobeSetsAndReadsBack()
        {
            using (var line = new SerialLine("sp2t"))
            {
                var light = Controller<IStroboscopicLightController>("SP-24W90-2T频闪控制器", line.Port);
                Assert.True(light.Init());
                try
                {
                    Assert.Equal(2, light.Channels);
                    Assert.True(light.SetPlusWidth(1, 700));
                    Assert.Equal(700, light.GetPlusWidth(1));
                    Assert.True(light.SetTriggerDelay(1, 120));
                    Assert.Equal(120, light.GetTriggerDelay(1));
                    Assert.True(light.SetTriggerRatio(0, 30));
                    Assert.Equal(30, light.GetTriggerRatio(0));
                    Assert.True(light.SetInternalTriggerPeriod(1, 500));
                    Assert.True(light.SetExternalTrigger(0, true));

                    // This model cannot report mode or period; the device keeps them.
                    var state = line.State(s => (int)s["B"]["period"] == 500);
                    Assert.True((bool)state["A"]["external"]);

                    // 51 of 255 is a fifth, so the pulse width is 1000 * 51 / 255 = 200. Opening
                    // also turns A back to internal trigger.
                    Assert.True(light.OpenLight(0, 51));
                    Assert.Equal(200, light.GetPlusWidth(0));
                    Assert.Equal(51, light.GetBrightness(0));
                    Assert.False((bool)line.State(s => true)["A"]["external"]);
                }
                finally
                {
                    light.Uninit();
                }
            }
        }

        [Fact]
        public void ConstantLightSwitchesOnAndOff()
        {
            using (var line = new SerialLine("const"))
            {
                var light = Controller<ILightController>("串口连接", line.Port);
                Assert.True(light.Init());
                try
                {
                    // Channel 2 appears as C in the reported state.
                    Assert.True(light.OpenLight(2, 200));
                    var state = line.State(s => (bool)s["C"]["on"]);
                    Assert.Equal(200, (int)state["C"]["value"]);
                    Assert.True(light.CloseLight(2));
                    // Closing sets the value to 0 as well as switching the channel off.
                    state = line.State(s => !(bool)s["C"]["on"]);
                    Assert.Equal(0, (int)state["C"]["value"]);
                    // This model does not report brightness.
                    Assert.Equal(-1, light.GetBrightness(2));
                }
                finally
                {
                    light.Uninit();
                }
            }
        }

        [Fact]
        public void PortThatDoesNotOpenLeavesControllerUninitialised()
        {
            var light = Controller<IStroboscopicLightController>("SP-24W124-4T频闪控制器", "/nonexistent/ttyS99");
            // With a port that cannot open, Init fails, and later calls fail the way an unanswered
            // channel does: false for a set, -1 for a get.
            Assert.False(light.Init());
            Assert.False(light.Initialized);
            Assert.False(light.SetPlusWidth(0, 100));
            Assert.Equal(-1, light.GetPlusWidth(0));
        }

        [Fact]
        public void SendAndWaitOfTextWaitsForItsOwnReply()
        {
            using (var line = new SerialLine("sp4t"))
            {
                var com = new COMCommication();
                // Opened at 19200 baud, no parity, 8 data bits and one stop bit; LastError
                // explains a failure.
                Assert.True(com.OpenComPort(line.Port, 19200, Parity.None, 8, StopBits.One), com.LastError);
                try
                {
                    Assert.Equal("OK", com.SendAndWait("SI0300A#", 1000));
                    // A reply that comes after the wait has given up...
                    Assert.Equal(string.Empty, com.SendAndWait("SIA#", 0));
                    // The pause lets the late reply arrive before the next command is sent, so the
                    // next SendAndWait has to discard it.
                    Thread.Sleep(300);
                    // ...is not taken for the reply to the next command.
                    Assert.Equal("SML", com.SendAndWait("SMA#", 1000));
                }
                finally
                {
                    com.CloseComPort();
                }
            }
        }
    }
}
