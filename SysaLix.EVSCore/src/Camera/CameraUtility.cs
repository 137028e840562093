/*
 * Shared camera constants, including folder paths under the application base directory, plus a
 * camera controller factory that adds nothing to the generic peripheral factory.
 */
using SysaLix.EVSCore.Peripheral;
using SysaLix.PluginCore.Plugin;
using System;
using System.IO;

namespace SysaLix.EVSCore.Camera
{
    public static class CameraConstants
    {
        public const string Generic = "Generic";

        public const string LocalFileCameraIdPrefix = "TrivalId";

        public const string LocalFileCameraDir = "LocalFileCameraDir";

        public const string LocalFileCamera3DDir = "LocalFileCamera3DDir";

        /// <summary>
        /// Resolved once, when the type is first initialized, from the AppDomain base directory.
        /// </summary>
        public static readonly string LocalFileCameraFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LocalFileCameraDir);

        public static readonly string LocalFileCamera3DFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LocalFileCamera3DDir);
    }

    public class CameraControllerFactory : PeripheralControllerFactory<ICameraController, ICamera>, ICameraControllerFactory
    {
    }
}
