using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.ZoomLens;
using SysaLix.PluginCore;
using System;

namespace SysaLix.Tests
{
    /// <summary>
    /// Runs the plug-in loader once per test process, as the program does at start-up: it scans
    /// the folder of the test assembly, where the build has copied the plug-ins the test project
    /// references. The container is process-wide and a second Startup.Init would register every
    /// component twice, so all tests go through here.
    /// </summary>
    internal static class PluginStartup
    {
        private static readonly Type[] Types =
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
