using MvCamCtrl.NET;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Peripheral;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SysaLix.Plugin.Cameras.HikVisionCamera
{
    /// <summary>
    /// Makes the HikVision GigE and USB3 cameras the SDK finds, one HikVisionCamera per serial
    /// number (the camera's Id).
    /// </summary>
    public class HikVisionCameraController : AbstractCameraController
    {
        public static string Brand { get; } = "HikVision";

        public override IPeripheralModel Model { get; } = new CameraModel(Brand, "Generic");

        public override bool DoInit()
        {
            return true;
        }

        /// <summary>
        /// Disconnects every camera made here.
        /// </summary>
        public override bool DoUninit()
        {
            DisposeConnectedCameras();
            return true;
        }

        /// <summary>
        /// The cameras found now: new serial numbers get a camera, cameras no longer found are
        /// dropped, the others are kept as they are.
        /// </summary>
        public override ICamera[] GetConnectedCameras()
        {
            var ids = GetCameraIdListInternal();
            lock (Peripherals)
            {
                foreach (var gone in Peripherals.Keys.Except(ids).ToArray())
                {
                    Peripherals.Remove(gone);
                }
            }
            return ids.Select(GetPeripheral).ToArray();
        }

        protected override ICamera CreatePeripheral(string id)
        {
            return new HikVisionCamera(new CameraModel(Model.Brand, Model.ModelNumber), id);
        }

        /// <summary>
        /// Serial numbers of the GigE and USB3 cameras the SDK enumerates.
        /// </summary>
        protected override string[] GetCameraIdListInternal()
        {
            var ids = new List<string>();
            var list = new MyCamera.MV_CC_DEVICE_INFO_LIST();
            if (MyCamera.MV_CC_EnumDevices_NET(MyCamera.MV_GIGE_DEVICE | MyCamera.MV_USB_DEVICE, ref list) != MyCamera.MV_OK)
            {
                return ids.ToArray();
            }

            for (int i = 0; i < list.nDeviceNum; i++)
            {
                var device = (MyCamera.MV_CC_DEVICE_INFO)Marshal.PtrToStructure(list.pDeviceInfo[i], typeof(MyCamera.MV_CC_DEVICE_INFO));
                var handle = GCHandle.Alloc(device.nTLayerType == MyCamera.MV_GIGE_DEVICE ? device.SpecialInfo.stGigEInfo : device.SpecialInfo.stUsb3VInfo, GCHandleType.Pinned);
                try
                {
                    if (device.nTLayerType == MyCamera.MV_GIGE_DEVICE)
                    {
                        ids.Add(((MyCamera.MV_GIGE_DEVICE_INFO)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(MyCamera.MV_GIGE_DEVICE_INFO))).chSerialNumber);
                    }
                    else if (device.nTLayerType == MyCamera.MV_USB_DEVICE)
                    {
                        ids.Add(((MyCamera.MV_USB3_DEVICE_INFO)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(MyCamera.MV_USB3_DEVICE_INFO))).chSerialNumber);
                    }
                }
                finally
                {
                    handle.Free();
                }
            }
            return ids.ToArray();
        }
    }
}
