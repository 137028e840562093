/*
 * Base for camera controllers: it keeps a cached list of camera ids, looks cameras up through the
 * peripheral base class, and leaves id enumeration and connected-camera discovery to subclasses.
 * It also reports whether a driver appears installed by searching the Windows uninstall registry
 * entries for a DisplayName that matches a regex. Both the native and the WOW6432Node views are
 * searched. Dispose forwards to Uninit.
 */
using SysaLix.EVSCore.Peripheral;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SysaLix.EVSCore.Camera
{
    public abstract class AbstractCameraController : AbstractPeripheralController<ICamera>, ICameraController, IDisposable
    {
        /// <summary>
        /// Filled on first use by GetCameraIdList; nothing in this class clears it, so ids found on
        /// the first non-empty query are the ones returned afterwards.
        /// </summary>
        protected List<string> cameraIdList = new List<string>();

        protected struct LocalFileCameraInfo
        {
            public int Index;
            public string Id;
            public string Dir;
        }

        /// <summary>
        /// Returns a copy of the cache, so callers can't alter it; if GetCameraIdListInternal
        /// yields nothing, the next call queries again.
        /// </summary>
        public string[] GetCameraIdList()
        {
            if (cameraIdList.Count == 0)
            {
                cameraIdList.AddRange(GetCameraIdListInternal());
            }

            return cameraIdList.ToArray();
        }

        protected abstract string[] GetCameraIdListInternal();

        public abstract ICamera[] GetConnectedCameras();

        public ICamera GetCamera(string id)
        {
            return GetPeripheral(id);
        }

        public virtual void DisposeConnectedCameras()
        {
            foreach (var camera in Peripherals.Values)
                camera.Uninit();

            Peripherals.Clear();
        }

        public virtual void Dispose()
        {
            Uninit();
        }

        /// <summary>
        /// True when either uninstall key holds a matching entry; the 32-bit view is only searched
        /// when the native view has no match.
        /// </summary>
        protected bool DriverInstalled(string brandRegex)
        {
            var localMachineInstalledUnder32 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            var localMachineInstalledUnder64 = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

            return CheckRegistryKey(localMachineInstalledUnder32, brandRegex) ||
                CheckRegistryKey(localMachineInstalledUnder64, brandRegex);
        }

        /// <summary>
        /// Opens the key read-only and returns false if it is absent, then walks each subkey and
        /// stops at the first DisplayName with at least one regex match.
        /// </summary>
        private bool CheckRegistryKey(string registryKeyPath, string brandRegex)
        {
            var bInstalled = false;
            var installed = "DisplayName";
            var localMachineKey = Registry.LocalMachine.OpenSubKey(registryKeyPath, false);
            if (localMachineKey == null)
                return bInstalled;

            // Both the pattern and the DisplayName are lowercased, so "acme" matches a DisplayName
            // of "ACME Camera Driver".
            brandRegex = brandRegex.ToLower();
            foreach (var subKey in localMachineKey.GetSubKeyNames())
            {
                var softwareKey = localMachineKey.OpenSubKey(subKey);
                if (softwareKey.GetValueNames()
                  .Contains(installed))
                {
                    var value = softwareKey.GetValue(installed).ToString().ToLower();
                    if (Regex.Matches(value, brandRegex).Count > 0)
                    {
                        // The matched subkey is closed here because the break skips the Close at
                        // the end of the loop body.
                        softwareKey.Close();
                        bInstalled = true;
                        break;
                    }
                }
                softwareKey.Close();
            }

            localMachineKey.Close();
            return bInstalled;
        }
    }
}
