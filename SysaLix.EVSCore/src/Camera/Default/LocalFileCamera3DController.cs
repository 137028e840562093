/*
 * Maps each subfolder of the 3D local-file root folder to a LocalFileCamera3D. The constructor
 * registers one default camera before any scan. GetConnectedCameras rescans the subfolders,
 * removes cameras whose id no longer appears, adds cameras for new ids and points kept cameras at
 * their current folder. When the root has no subfolders or cannot be read, a single default id
 * pointing at the root itself is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SysaLix.EVSCore.Peripheral;
using SysaLix.Log;

namespace SysaLix.EVSCore.Camera.Default
{
    public class LocalFileCamera3DController : AbstractCameraController
    {

        public override IPeripheralModel Model { get; } = new CameraModel(Brand, "Generic", true);

        public LocalFileCamera3DController()
        {
            // Registers the default camera with the default id and the root folder, so Peripherals
            // is not empty before the first scan.
            var m = CreatePeripheral("");
            Peripherals.Add(m.Id, m);
        }


        public override bool DoInit()
        {
            return true;
        }

        public override bool DoUninit()
        {
            return true;
        }

        public override ICamera[] GetConnectedCameras()
        {
            var ids = GetCameraIDs().ToArray();

            // All three sets are copied with ToArray before Peripherals changes, because removing
            // from a dictionary while a lazy query enumerates its keys would throw.
            var newCameras = ids.Where(d => !Peripherals.ContainsKey(d.Id)).ToArray();
            var removeIds = Peripherals.Keys.Where(d => ids.All(item => item.Id != d)).ToArray();
            var lockCameraIds = ids.Where(d => Peripherals.ContainsKey(d.Id)).ToArray();
            foreach (var removeId in removeIds)
            {
                Peripherals.Remove(removeId);
            }

            foreach (var newCam in newCameras)
            {
                // New cameras are created here but not started.
                var c = new LocalFileCamera3D(new CameraModel(Brand, "Generic", true), newCam.Id, newCam.Dir);
                Peripherals.Add(c.Id, c);
            }

            foreach (var item in lockCameraIds)
            {
                var kv = Peripherals.FirstOrDefault(x => x.Key == item.Id);
                var cam = kv.Value as LocalFileCamera3D;
                // Only BaseDir changes here. The camera reloads its file list on its next Start,
                // not at this point.
                if (cam != null && cam.BaseDir != item.Dir)
                {
                    cam.BaseDir = item.Dir;
                }
            }

            return Peripherals.Values.ToArray();
        }

        protected sealed override ICamera CreatePeripheral(string id)
        {
            // A blank id falls back to the default id, and the two-argument constructor points the
            // camera at the root folder.
            return new LocalFileCamera3D(new CameraModel(Model.Brand, Model.ModelNumber, true), string.IsNullOrWhiteSpace(id) ? DefaultLocalFileCamera3DId : id);
        }

        protected override string[] GetCameraIdListInternal()
        {
            return GetCameraIDs().Select(x => x.Id).ToArray();
        }

        private List<LocalFileCameraInfo> GetCameraIDs()
        {
            var list = new List<LocalFileCameraInfo>();
            try
            {
                // Full paths sort by name, so folder order decides the ids. A missing root makes
                // GetDirectories throw, which the catch below handles.
                var dirs = System.IO.Directory.GetDirectories(CameraConstants.LocalFileCamera3DFolder).OrderBy(d => d).ToArray();
                if (dirs.Length == 0)
                {
                    list.Add(new LocalFileCameraInfo() { Index = 1, Id = DefaultLocalFileCamera3DId, Dir = CameraConstants.LocalFileCamera3DFolder });
                    return list;
                }
                for (var i = 0; i < dirs.Length; i++)
                {
                    var dir = dirs[i];
                    // Ids follow the position in the folders' name order.
                    // Index 0 gives "TrivalId-001"; renaming or inserting a folder can move an id
                    // to a different folder.
                    list.Add(new LocalFileCameraInfo() { Index = i + 1, Id = $"TrivalId-{(i + 1).ToString().PadLeft(3, '0')}", Dir = dir });
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("获取本地3D相机ID失败:" + ex.Message, ex);
                // Entries added before a failure are kept; the default is added only when none
                // were added.
                if (list.Count == 0)
                {
                    list.Add(new LocalFileCameraInfo() { Index = 1, Id = DefaultLocalFileCamera3DId, Dir = CameraConstants.LocalFileCamera3DFolder });
                }
            }

            return list;
        }

        public static string Brand { get; private set; } = "LocalFile3D";
        public static readonly string DefaultLocalFileCamera3DId = "TrivalId-001";

    }
}
