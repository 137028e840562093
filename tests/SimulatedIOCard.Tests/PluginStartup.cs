using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.ZoomLens;
using SysaLix.PluginCore;
using System;

namespace SysaLix.Plugins.SimulatedIOCard.Tests
{
    /// <summary>
    /// Runs the plug-in loader once per test process, as the program does at start-up, over the
    /// folder of the test assembly, where the build has copied the simulated IO-card plug-in.
    /// </summary>
    internal static class PluginStartup
    {
        public static readonly Type[] Types =
        {
            typeof(ICameraControllerFactory), typeof(ICameraController),
            typeof(ILightControllerFactory), typeof(ILightController),
            typeof(IIOControllerFactory), typeof(IIOController),
            typeof(IZoomLensControllerFactory), typeof(IZoomLensController),
            typeof(IAlgorithmControllerFactory), typeof(IAlgorithmController),
        };

        private static readonly Lazy<bool> _started = new Lazy<bool>(() =>
        {
            Startup.Init(Types);
            return true;
        });

        public static void EnsureStarted()
        {
            _ = _started.Value;
        }
    }
}
