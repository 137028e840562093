/*
 * Exposes virtual cameras to the peripheral system. The ids come from the SN of each JSON file in
 * the VirtualCameras folder under the startup path. GetConnectedCameras keeps the Peripherals map
 * in step with that list by dropping ids that vanished and creating a VirtualCamera for each new
 * one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Storage;
using IO = System.IO;
using SysaLix.Log;
using StitchCaller;
using System.Runtime.CompilerServices;
using SysaLix.EVSCore.Common;

namespace SysaLix.Plugin.Cameras.VirtualCamera
{
    public class VirtualCameraController : AbstractCameraController
    {
        public static new string Brand = "Virtual";

        public override IPeripheralModel Model { get; } = new CameraModel(Brand, "Generic");

        public VirtualCameraController() { }

        public override ICamera[] GetConnectedCameras()
        {

            var ids = GetCameraIdList().Select((d, index) => new { index = index, Id = d }).ToArray();

            var items = ids.Where(d => !Peripherals.ContainsKey(d.Id)).ToArray();

            // The keys are copied with ToArray first, so removing entries does not change the
            // dictionary while it is being enumerated.
            foreach (var key in Peripherals.Keys.Where(d => ids.All(item => item.Id != d)).ToArray())
            {
                Peripherals.Remove(key);
            }

            foreach (var item in items)
            {
                if (Peripherals.ContainsKey(item.Id))
                    continue;
                // Constructing a VirtualCamera loads its JSON and initializes its sub-cameras, so
                // each new id can take noticeable time.
                ICamera camera = new VirtualCamera(new CameraModel(Model.Brand, Model.ModelNumber), item.Id);
                Peripherals.Add(camera.Id, camera);
            }


            return Peripherals.Values.ToArray();
        }

        public override bool DoInit()
        {
            if (Initialized)
                return true;

            return true;
        }

        /// <summary>
        /// Each camera's Uninit runs on a background task that is not awaited; the maps are cleared
        /// right away.
        /// </summary>
        public override bool DoUninit()
        {
            foreach (var camera in Peripherals.Values.ToArray())
            {
                Task.Run(() => { return camera.Uninit(); });
            }

            Peripherals.Clear();
            cameraIdList.Clear();
            return true;
        }
        protected sealed override ICamera CreatePeripheral(string id)
        {
            return new VirtualCamera(new CameraModel(Model.Brand, Model.ModelNumber), id);
        }
        /// <summary>
        /// A missing folder gives an empty array. Each file is loaded by its name without the
        /// extension, so "Line1.json" becomes "Line1". Any exception while reading is logged and
        /// yields an empty list.
        /// </summary>
        protected override string[] GetCameraIdListInternal()
        {
            string[] res = new string[] { };
            try
            {

                if (IO.Directory.Exists(IO.Path.Combine(Application.StartupPath, "VirtualCameras")))
                {
                    IO.DirectoryInfo directory = new IO.DirectoryInfo(IO.Path.Combine(Application.StartupPath, "VirtualCameras"));
                    res = directory.GetFiles("*.json").Select(f => new JsonStorage(directory.FullName).Load<EasyVisionSystem.VirtualCameraInfo>(f.Name.Replace(f.Extension, "")).SN).ToArray();
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error(ex.Message, ex);
            }


            return res;
        }

        public override bool DriverInstalled() { return true; }
    }
}
