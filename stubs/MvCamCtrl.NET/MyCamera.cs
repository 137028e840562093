// Stand-in for MvCamCtrl.NET, HikVision's camera SDK for .NET (class MyCamera), which is not to
// be had: the members that 013's HikVisionCamera calls, over simulated GigE cameras.
//
// Cameras come from a frames folder: the environment variable SYSALIX_HIKVISION_DIR, else the
// folder HikVisionCameraDir beside the program. Each subfolder holding image files is one camera
// whose serial number is the subfolder's name; its sensor has the size of its first image (width
// down to a multiple of 8, height to a multiple of 2), and its images, in name order and over
// again, are the scenes it sees, one per frame. A frame is the ROI (OffsetX/Y, Width, Height) of
// the scene in the pixel format set: Mono 8/10/12/16 (luminance), Bayer RG/GR/GB/BG 8/10/12/16
// (the pattern named from the frame's top-left pixel), RGB8, BGR8 and YUV422 YUYV (BT.601 full
// range), rows packed, 10 to 16 bits in little-endian 16-bit words. Frames go to the registered
// callback on the camera's own thread: one per TriggerSoftware in trigger mode with the software
// source, continuously at the frame rate with trigger mode off. Exposure, gain, gamma and the
// other values are kept and read back; they do not change the pixels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace MvCamCtrl.NET
{
    public class MyCamera
    {
        public const int MV_OK = 0;
        public const uint MV_GIGE_DEVICE = 0x00000001;
        public const uint MV_USB_DEVICE = 0x00000004;

        private const int ErrorHandle = unchecked((int)0x80000000);
        private const int ErrorSupport = unchecked((int)0x80000001);
        private const int ErrorCallOrder = unchecked((int)0x80000003);
        private const int ErrorParameter = unchecked((int)0x80000004);
        private const int ErrorAccessDenied = unchecked((int)0x80000203);

        /// <summary>
        /// Numbered from 1 in declaration order, unlike the SDK, whose pixel types carry GigE
        /// Vision pixel-format codes. A value read from this stub therefore matches only this enum,
        /// not the SDK's numbers.
        /// </summary>
        public enum MvGvspPixelType
        {
            PixelType_Gvsp_Mono8 = 1,
            PixelType_Gvsp_Mono10,
            PixelType_Gvsp_Mono12,
            PixelType_Gvsp_Mono16,
            PixelType_Gvsp_BayerGR8,
            PixelType_Gvsp_BayerRG8,
            PixelType_Gvsp_BayerGB8,
            PixelType_Gvsp_BayerBG8,
            PixelType_Gvsp_BayerGR10,
            PixelType_Gvsp_BayerRG10,
            PixelType_Gvsp_BayerGB10,
            PixelType_Gvsp_BayerBG10,
            PixelType_Gvsp_BayerGR12,
            PixelType_Gvsp_BayerRG12,
            PixelType_Gvsp_BayerGB12,
            PixelType_Gvsp_BayerBG12,
            PixelType_Gvsp_BayerGR16,
            PixelType_Gvsp_BayerRG16,
            PixelType_Gvsp_BayerGB16,
            PixelType_Gvsp_BayerBG16,
            PixelType_Gvsp_RGB8_Packed,
            PixelType_Gvsp_BGR8_Packed,
            PixelType_Gvsp_YUV422_YUYV_Packed,
        }

        public enum MV_CAM_EXPOSURE_AUTO_MODE
        {
            MV_EXPOSURE_AUTO_MODE_OFF = 0,
        }

        public enum MV_CAM_ACQUISITION_MODE
        {
            MV_ACQ_MODE_CONTINUOUS = 2,
        }

        public enum MV_CAM_GAIN_MODE
        {
            MV_GAIN_MODE_OFF = 0,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MV_CC_DEVICE_INFO
        {
            public uint nTLayerType;
            public SPECIAL_INFO SpecialInfo;

            /// <summary>
            /// The transport layer's device info as bytes: read as MV_GIGE_DEVICE_INFO or
            /// MV_USB3_DEVICE_INFO by nTLayerType.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct SPECIAL_INFO
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
                public byte[] stGigEInfo;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
                public byte[] stUsb3VInfo;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MV_CC_DEVICE_INFO_LIST
        {
            public uint nDeviceNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public IntPtr[] pDeviceInfo;
        }

        /// <summary>
        /// Addresses as host-order integers, first octet in the high byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_GIGE_DEVICE_INFO
        {
            public uint nCurrentIp;
            public uint nCurrentSubNetMask;
            public uint nDefultGateWay;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chSerialNumber;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_USB3_DEVICE_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chSerialNumber;
        }

        public struct MVCC_INTVALUE
        {
            public uint nCurValue;
            public uint nMax;
            public uint nMin;
            public uint nInc;
        }

        public struct MVCC_FLOATVALUE
        {
            public float fCurValue;
            public float fMax;
            public float fMin;
        }

        public struct MVCC_ENUMVALUE
        {
            public uint nCurValue;
            public uint nSupportedNum;
            public uint[] nSupportValue;
        }

        public struct MV_FRAME_OUT_INFO
        {
            public ushort nWidth;
            public ushort nHeight;
            public MvGvspPixelType enPixelType;
        }

        public delegate void cbOutputdelegate(IntPtr pData, ref MV_FRAME_OUT_INFO pFrameInfo, IntPtr pUser);

        private SimulatedCamera _device;
        private bool _opened;

        public static int MV_CC_EnumDevices_NET(uint nTLayerType, ref MV_CC_DEVICE_INFO_LIST stDevList)
        {
            stDevList.pDeviceInfo = new IntPtr[256];
            stDevList.nDeviceNum = 0;
            // Only simulated GigE cameras exist, so a request for USB devices alone lists none.
            // CreateDevice also accepts only GigE device info, where the SDK enumerates and opens
            // USB3 Vision cameras too.
            if ((nTLayerType & MV_GIGE_DEVICE) == 0)
            {
                return MV_OK;
            }

            foreach (var device in SimulatedCamera.Enumerate().Take(stDevList.pDeviceInfo.Length))
            {
                stDevList.pDeviceInfo[stDevList.nDeviceNum++] = device.DeviceInfo;
            }
            return MV_OK;
        }

        public int MV_CC_CreateDevice_NET(ref MV_CC_DEVICE_INFO stDevInfo)
        {
            if (_device != null)
            {
                return ErrorCallOrder;
            }

            string serial = null;
            if (stDevInfo.nTLayerType == MV_GIGE_DEVICE && stDevInfo.SpecialInfo.stGigEInfo != null)
            {
                serial = FromBytes<MV_GIGE_DEVICE_INFO>(stDevInfo.SpecialInfo.stGigEInfo).chSerialNumber;
            }
            _device = SimulatedCamera.Enumerate().FirstOrDefault(x => x.Serial == serial);
            return _device == null ? ErrorParameter : MV_OK;
        }

        public int MV_CC_DestroyDevice_NET()
        {
            if (_device == null)
            {
                return ErrorHandle;
            }

            MV_CC_CloseDevice_NET();
            _device = null;
            return MV_OK;
        }

        public int MV_CC_OpenDevice_NET()
        {
            if (_device == null || _opened)
            {
                return _device == null ? ErrorHandle : ErrorCallOrder;
            }
            if (!_device.Open())
            {
                return ErrorAccessDenied;
            }

            _opened = true;
            return MV_OK;
        }

        public int MV_CC_CloseDevice_NET()
        {
            if (!_opened)
            {
                return ErrorCallOrder;
            }

            _device.Close();
            _opened = false;
            return MV_OK;
        }

        public int MV_GIGE_ForceIp_NET(uint nIP)
        {
            if (_device == null)
            {
                return ErrorHandle;
            }

            _device.SetIp(nIP);
            return MV_OK;
        }

        public int MV_CC_GetIntValue_NET(string strKey, ref MVCC_INTVALUE pstValue)
        {
            return _opened ? _device.GetInt(strKey, ref pstValue) : NotOpen;
        }

        public int MV_CC_SetIntValue_NET(string strKey, uint nValue)
        {
            return _opened ? _device.SetInt(strKey, nValue) : NotOpen;
        }

        public int MV_CC_GetFloatValue_NET(string strKey, ref MVCC_FLOATVALUE pstValue)
        {
            return _opened ? _device.GetFloat(strKey, ref pstValue) : NotOpen;
        }

        public int MV_CC_SetFloatValue_NET(string strKey, float fValue)
        {
            return _opened ? _device.SetFloat(strKey, fValue) : NotOpen;
        }

        public int MV_CC_GetEnumValue_NET(string strKey, ref MVCC_ENUMVALUE pstValue)
        {
            return _opened ? _device.GetEnum(strKey, ref pstValue) : NotOpen;
        }

        public int MV_CC_SetEnumValue_NET(string strKey, uint nValue)
        {
            return _opened ? _device.SetEnum(strKey, nValue) : NotOpen;
        }

        public int MV_CC_SetBoolValue_NET(string strKey, bool bValue)
        {
            return _opened ? _device.SetBool(strKey, bValue) : NotOpen;
        }

        public int MV_CC_SetCommandValue_NET(string strKey)
        {
            return _opened ? _device.Command(strKey) : NotOpen;
        }

        public int MV_CC_RegisterImageCallBack_NET(cbOutputdelegate cbOutput, IntPtr pUser)
        {
            return _opened ? _device.SetCallback(cbOutput, pUser) : NotOpen;
        }

        public int MV_CC_StartGrabbing_NET()
        {
            return _opened ? _device.StartGrabbing() : NotOpen;
        }

        public int MV_CC_StopGrabbing_NET()
        {
            return _opened ? _device.StopGrabbing() : NotOpen;
        }

        private int NotOpen => _device == null ? ErrorHandle : ErrorCallOrder;

        private static T FromBytes<T>(byte[] bytes)
        {
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        private static byte[] ToBytes<T>(T value, int length)
        {
            var bytes = new byte[length];
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }

        /// <summary>
        /// One simulated camera, shared by every MyCamera handle made on it; it lives as long as
        /// the process, as a device's settings last until power-off.
        /// </summary>
        private sealed class SimulatedCamera
        {
            private static readonly Dictionary<string, SimulatedCamera> Cameras = new Dictionary<string, SimulatedCamera>();
            private static readonly string[] ImageExtensions = { ".bmp", ".png", ".jpg", ".jpeg", ".tif", ".tiff", ".gif" };

            private readonly object _lock = new object();
            private readonly string[] _files;
            private readonly int _sensorWidth;
            private readonly int _sensorHeight;
            private readonly Dictionary<string, MVCC_INTVALUE> _ints = new Dictionary<string, MVCC_INTVALUE>();
            private readonly Dictionary<string, MVCC_FLOATVALUE> _floats = new Dictionary<string, MVCC_FLOATVALUE>();
            private readonly Dictionary<string, uint[]> _enumValues = new Dictionary<string, uint[]>();
            private readonly Dictionary<string, uint> _enums = new Dictionary<string, uint>();
            private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
            private readonly uint[] _balanceRatios = { 1024, 1024, 1024 };
            private MV_GIGE_DEVICE_INFO _gigeInfo;
            private bool _open;
            private cbOutputdelegate _callback;
            private IntPtr _user;
            private Thread _grabThread;
            private bool _grabbing;
            private int _pendingTriggers;
            private int _nextScene;

            private SimulatedCamera(string serial, string[] files, int index)
            {
                Serial = serial;
                _files = files;
                using (var first = new Bitmap(files[0]))
                {
                    _sensorWidth = Math.Max(8, first.Width & ~7);
                    _sensorHeight = Math.Max(2, first.Height & ~1);
                }

                _gigeInfo = new MV_GIGE_DEVICE_INFO
                {
                    nCurrentIp = 0xA9FE0000u | (uint)(10 + index),
                    nCurrentSubNetMask = 0xFFFF0000u,
                    nDefultGateWay = 0,
                    chSerialNumber = serial,
                };
                DeviceInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MV_CC_DEVICE_INFO)));
                WriteDeviceInfo();

                _ints["Width"] = new MVCC_INTVALUE { nCurValue = (uint)_sensorWidth, nMin = 8, nInc = 8 };
                _ints["Height"] = new MVCC_INTVALUE { nCurValue = (uint)_sensorHeight, nMin = 2, nInc = 2 };
                _ints["OffsetX"] = new MVCC_INTVALUE { nInc = 8 };
                _ints["OffsetY"] = new MVCC_INTVALUE { nInc = 2 };
                _floats["ExposureTime"] = new MVCC_FLOATVALUE { fCurValue = 10000, fMin = 15, fMax = 1000000 };
                _floats["Gain"] = new MVCC_FLOATVALUE { fCurValue = 0, fMin = 0, fMax = 17 };
                _floats["Gamma"] = new MVCC_FLOATVALUE { fCurValue = 1, fMin = 0.1f, fMax = 4 };
                // TriggerDelay is kept and read back, but Grab sends a frame as soon as a trigger
                // is taken, with no delay, unlike a camera that honours it.
                _floats["TriggerDelay"] = new MVCC_FLOATVALUE { fCurValue = 0, fMin = 0, fMax = 1000000 };
                _floats["DigitalShift"] = new MVCC_FLOATVALUE { fCurValue = 0, fMin = -6, fMax = 6 };
                _floats["AcquisitionFrameRate"] = new MVCC_FLOATVALUE { fCurValue = 30, fMin = 0.1f, fMax = 100 };
                // Always reads 30 here, whatever frame rate or exposure is set, and SetFloat
                // refuses writes to it. A camera computes this value from its actual timing.
                _floats["ResultingFrameRate"] = new MVCC_FLOATVALUE { fCurValue = 30, fMin = 0, fMax = 100 };
                _enumValues["PixelFormat"] = Enum.GetValues(typeof(MvGvspPixelType)).Cast<MvGvspPixelType>().Select(x => (uint)x).ToArray();
                _enums["PixelFormat"] = (uint)MvGvspPixelType.PixelType_Gvsp_Mono8;
                _enumValues["TriggerMode"] = new uint[] { 0, 1 };
                _enums["TriggerMode"] = 0;
                // Line0-3, Counter0 and Software.
                _enumValues["TriggerSource"] = new uint[] { 0, 1, 2, 3, 4, 7 };
                _enums["TriggerSource"] = 0;
                // Off, Once, Continuous.
                foreach (var name in new[] { "ExposureAuto", "GainAuto", "BalanceWhiteAuto" })
                {
                    _enumValues[name] = new uint[] { 0, 1, 2 };
                    _enums[name] = 0;
                }
                // SingleFrame, MultiFrame, Continuous.
                _enumValues["AcquisitionMode"] = new uint[] { 0, 1, 2 };
                // Kept only: Grab delivers frames until StopGrabbing whatever this mode is, where
                // a camera in SingleFrame or MultiFrame mode stops after its frames.
                _enums["AcquisitionMode"] = 2;
                // Red, Green, Blue.
                _enumValues["BalanceRatioSelector"] = new uint[] { 0, 1, 2 };
                _enums["BalanceRatioSelector"] = 0;
                _bools["AcquisitionFrameRateEnable"] = true;
                _bools["GammaEnable"] = false;
            }

            public string Serial { get; }

            /// <summary>
            /// Native MV_CC_DEVICE_INFO, as EnumDevices lists it; kept for the process's life.
            /// </summary>
            public IntPtr DeviceInfo { get; }

            public static string FramesFolder
            {
                get
                {
                    string dir = Environment.GetEnvironmentVariable("SYSALIX_HIKVISION_DIR");
                    return string.IsNullOrEmpty(dir) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HikVisionCameraDir") : dir;
                }
            }

            /// <summary>
            /// The cameras of the frames folder now, in folder-name order.
            /// </summary>
            public static List<SimulatedCamera> Enumerate()
            {
                var list = new List<SimulatedCamera>();
                if (!Directory.Exists(FramesFolder))
                {
                    return list;
                }

                lock (Cameras)
                {
                    foreach (var dir in Directory.GetDirectories(FramesFolder).OrderBy(x => x, StringComparer.Ordinal))
                    {
                        string key = Path.GetFullPath(dir);
                        if (!Cameras.TryGetValue(key, out var camera))
                        {
                            var files = Directory.GetFiles(dir)
                                .Where(x => ImageExtensions.Contains(Path.GetExtension(x).ToLowerInvariant()))
                                .OrderBy(x => x, StringComparer.Ordinal).ToArray();
                            if (files.Length == 0)
                            {
                                continue;
                            }
                            camera = new SimulatedCamera(Path.GetFileName(dir), files, Cameras.Count);
                            Cameras.Add(key, camera);
                        }
                        list.Add(camera);
                    }
                }
                return list;
            }

            private void WriteDeviceInfo()
            {
                var info = new MV_CC_DEVICE_INFO
                {
                    nTLayerType = MV_GIGE_DEVICE,
                    SpecialInfo = new MV_CC_DEVICE_INFO.SPECIAL_INFO
                    {
                        stGigEInfo = ToBytes(_gigeInfo, 128),
                        stUsb3VInfo = new byte[128],
                    },
                };
                Marshal.StructureToPtr(info, DeviceInfo, false);
            }

            public void SetIp(uint ip)
            {
                lock (_lock)
                {
                    _gigeInfo.nCurrentIp = ip;
                    WriteDeviceInfo();
                }
            }

            public bool Open()
            {
                lock (_lock)
                {
                    if (_open)
                    {
                        return false;
                    }
                    _open = true;
                    return true;
                }
            }

            public void Close()
            {
                StopGrabbing();
                lock (_lock)
                {
                    _open = false;
                    _callback = null;
                }
            }

            public int GetInt(string key, ref MVCC_INTVALUE value)
            {
                lock (_lock)
                {
                    if (key == "BalanceRatio")
                    {
                        value = new MVCC_INTVALUE { nCurValue = _balanceRatios[_enums["BalanceRatioSelector"]], nMin = 1, nMax = 16376, nInc = 1 };
                        return MV_OK;
                    }
                    if (!_ints.TryGetValue(key, out var v))
                    {
                        return ErrorSupport;
                    }

                    // Size and offset limit each other within the sensor.
                    v.nMax = key == "Width" ? (uint)_sensorWidth - _ints["OffsetX"].nCurValue
                        : key == "Height" ? (uint)_sensorHeight - _ints["OffsetY"].nCurValue
                        : key == "OffsetX" ? (uint)_sensorWidth - _ints["Width"].nCurValue
                        : (uint)_sensorHeight - _ints["Height"].nCurValue;
                    value = v;
                    return MV_OK;
                }
            }

            public int SetInt(string key, uint value)
            {
                lock (_lock)
                {
                    if (key == "BalanceRatio")
                    {
                        if (value < 1 || value > 16376)
                        {
                            return ErrorParameter;
                        }
                        _balanceRatios[_enums["BalanceRatioSelector"]] = value;
                        return MV_OK;
                    }

                    var limits = new MVCC_INTVALUE();
                    int ret = GetInt(key, ref limits);
                    if (ret != MV_OK)
                    {
                        return ret;
                    }
                    if (_grabbing)
                    {
                        return ErrorAccessDenied;
                    }
                    if (value < limits.nMin || value > limits.nMax || (value - limits.nMin) % limits.nInc != 0)
                    {
                        return ErrorParameter;
                    }
                    limits.nCurValue = value;
                    _ints[key] = limits;
                    return MV_OK;
                }
            }

            public int GetFloat(string key, ref MVCC_FLOATVALUE value)
            {
                lock (_lock)
                {
                    if (!_floats.TryGetValue(key, out value))
                    {
                        return ErrorSupport;
                    }
                    return MV_OK;
                }
            }

            public int SetFloat(string key, float value)
            {
                lock (_lock)
                {
                    if (!_floats.TryGetValue(key, out var v))
                    {
                        return ErrorSupport;
                    }
                    if (key == "ResultingFrameRate")
                    {
                        return ErrorAccessDenied;
                    }
                    if (value < v.fMin || value > v.fMax)
                    {
                        return ErrorParameter;
                    }
                    v.fCurValue = value;
                    _floats[key] = v;
                    return MV_OK;
                }
            }

            public int GetEnum(string key, ref MVCC_ENUMVALUE value)
            {
                lock (_lock)
                {
                    if (!_enums.TryGetValue(key, out uint current))
                    {
                        return ErrorSupport;
                    }
                    var supported = _enumValues[key];
                    value = new MVCC_ENUMVALUE { nCurValue = current, nSupportedNum = (uint)supported.Length, nSupportValue = (uint[])supported.Clone() };
                    return MV_OK;
                }
            }

            public int SetEnum(string key, uint value)
            {
                lock (_lock)
                {
                    if (!_enums.ContainsKey(key))
                    {
                        return ErrorSupport;
                    }
                    if (!_enumValues[key].Contains(value))
                    {
                        return ErrorParameter;
                    }
                    if (key == "PixelFormat" && _grabbing)
                    {
                        return ErrorAccessDenied;
                    }
                    _enums[key] = value;
                    return MV_OK;
                }
            }

            public int SetBool(string key, bool value)
            {
                lock (_lock)
                {
                    if (!_bools.ContainsKey(key))
                    {
                        return ErrorSupport;
                    }
                    _bools[key] = value;
                    return MV_OK;
                }
            }

            public int Command(string key)
            {
                lock (_lock)
                {
                    if (key != "TriggerSoftware")
                    {
                        return ErrorSupport;
                    }
                    // Nothing in this stub fires Line or Counter triggers. With trigger mode on
                    // and any source but Software (7), Grab's wait never ends until grabbing
                    // stops, so no frame ever comes, unlike a camera wired to those inputs.
                    if (!_grabbing || _enums["TriggerMode"] != 1 || _enums["TriggerSource"] != 7)
                    {
                        return ErrorCallOrder;
                    }
                    _pendingTriggers++;
                    Monitor.PulseAll(_lock);
                    return MV_OK;
                }
            }

            public int SetCallback(cbOutputdelegate callback, IntPtr user)
            {
                lock (_lock)
                {
                    if (_grabbing)
                    {
                        return ErrorCallOrder;
                    }
                    _callback = callback;
                    _user = user;
                    return MV_OK;
                }
            }

            public int StartGrabbing()
            {
                lock (_lock)
                {
                    if (_grabbing)
                    {
                        return ErrorCallOrder;
                    }
                    _grabbing = true;
                    _pendingTriggers = 0;
                    _grabThread = new Thread(Grab) { IsBackground = true, Name = "MyCamera " + Serial };
                    _grabThread.Start();
                    return MV_OK;
                }
            }

            public int StopGrabbing()
            {
                Thread thread;
                lock (_lock)
                {
                    if (!_grabbing)
                    {
                        return ErrorCallOrder;
                    }
                    _grabbing = false;
                    Monitor.PulseAll(_lock);
                    thread = _grabThread;
                }
                if (thread != Thread.CurrentThread)
                {
                    thread.Join();
                }
                return MV_OK;
            }

            /// <summary>
            /// The acquisition loop: waits for a software trigger, or for the frame period with
            /// trigger mode off, then hands one frame to the callback.
            /// </summary>
            private void Grab()
            {
                IntPtr buffer = IntPtr.Zero;
                int bufferSize = 0;
                try
                {
                    while (true)
                    {
                        Rectangle roi;
                        MvGvspPixelType format;
                        cbOutputdelegate callback;
                        IntPtr user;
                        lock (_lock)
                        {
                            while (_grabbing && _enums["TriggerMode"] == 1 && _pendingTriggers == 0)
                            {
                                Monitor.Wait(_lock);
                            }
                            if (!_grabbing)
                            {
                                return;
                            }
                            if (_enums["TriggerMode"] == 1)
                            {
                                _pendingTriggers--;
                            }
                            else
                            {
                                float rate = _bools["AcquisitionFrameRateEnable"] ? _floats["AcquisitionFrameRate"].fCurValue : _floats["AcquisitionFrameRate"].fMax;
                                // One frame per exposure time (given in microseconds, so divided
                                // by 1000) or per frame period, whichever is longer. For example,
                                // 30 fps with 10000 µs gives max(10, 33.3), cut to 33 ms; with the
                                // rate disabled, fMax 100 gives 10 ms. The wait starts only after
                                // the previous callback returns, so a slow callback lowers the
                                // rate, which a camera's own clock would not.
                                int periodMs = (int)Math.Max(_floats["ExposureTime"].fCurValue / 1000, 1000 / rate);
                                Monitor.Wait(_lock, periodMs);
                                if (!_grabbing)
                                {
                                    return;
                                }
                            }
                            roi = new Rectangle((int)_ints["OffsetX"].nCurValue, (int)_ints["OffsetY"].nCurValue, (int)_ints["Width"].nCurValue, (int)_ints["Height"].nCurValue);
                            format = (MvGvspPixelType)_enums["PixelFormat"];
                            callback = _callback;
                            user = _user;
                        }

                        byte[] frame = Frame(roi, format);
                        if (frame.Length > bufferSize)
                        {
                            Marshal.FreeHGlobal(buffer);
                            buffer = Marshal.AllocHGlobal(frame.Length);
                            bufferSize = frame.Length;
                        }
                        Marshal.Copy(frame, 0, buffer, frame.Length);
                        var info = new MV_FRAME_OUT_INFO { nWidth = (ushort)roi.Width, nHeight = (ushort)roi.Height, enPixelType = format };
                        callback?.Invoke(buffer, ref info, user);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }

            /// <summary>
            /// The next scene's ROI in the pixel format, rows packed.
            /// </summary>
            private byte[] Frame(Rectangle roi, MvGvspPixelType format)
            {
                string file = _files[_nextScene];
                _nextScene = (_nextScene + 1) % _files.Length;
                byte[] bgr = Scene(file, roi, out int stride);
                string name = format.ToString();
                int bits = name.EndsWith("10") ? 10 : name.EndsWith("12") ? 12 : name.EndsWith("16") ? 16 : 8;
                int bytesPerSample = bits > 8 ? 2 : 1;
                int w = roi.Width, h = roi.Height;

                if (format == MvGvspPixelType.PixelType_Gvsp_RGB8_Packed || format == MvGvspPixelType.PixelType_Gvsp_BGR8_Packed)
                {
                    var rgb = new byte[w * h * 3];
                    bool swap = format == MvGvspPixelType.PixelType_Gvsp_RGB8_Packed;
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                            for (int c = 0; c < 3; c++)
                                rgb[(y * w + x) * 3 + c] = bgr[y * stride + x * 3 + (swap ? 2 - c : c)];
                    return rgb;
                }

                if (format == MvGvspPixelType.PixelType_Gvsp_YUV422_YUYV_Packed)
                {
                    var yuv = new byte[w * h * 2];
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x += 2)
                        {
                            int p = y * stride + x * 3, q = x + 1 < w ? p + 3 : p;
                            double b = (bgr[p] + bgr[q]) / 2.0, g = (bgr[p + 1] + bgr[q + 1]) / 2.0, r = (bgr[p + 2] + bgr[q + 2]) / 2.0;
                            int o = (y * w + x) * 2;
                            yuv[o] = Luma(bgr, p);
                            yuv[o + 1] = Clamp(128 - 0.168736 * r - 0.331264 * g + 0.5 * b);
                            yuv[o + 2] = Luma(bgr, q);
                            yuv[o + 3] = Clamp(128 + 0.5 * r - 0.418688 * g - 0.081312 * b);
                        }
                    return yuv;
                }

                // Mono: luminance. Bayer: the channel the pattern puts at the pixel, channel
                // index 0 B, 1 G, 2 R; the name's two letters are the frame's top-left pixels.
                string pattern = name.StartsWith("PixelType_Gvsp_Bayer") ? name.Substring("PixelType_Gvsp_Bayer".Length, 2) : null;
                var data = new byte[w * h * bytesPerSample];
                int max = (1 << bits) - 1;
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        int p = y * stride + x * 3;
                        int value = pattern == null ? Luma(bgr, p) : bgr[p + BayerChannel(pattern, x, y)];
                        // Scales 0..255 onto 0..max with rounding: 255 gives max, and 200 at 12
                        // bits gives (200*4095+127)/255 = 3212. Only 256 distinct levels ever
                        // occur, unlike a sensor's full-depth data.
                        value = (value * max + 127) / 255;
                        int o = (y * w + x) * bytesPerSample;
                        data[o] = (byte)value;
                        if (bytesPerSample == 2)
                        {
                            data[o + 1] = (byte)(value >> 8);
                        }
                    }
                return data;
            }

            private static int BayerChannel(string pattern, int x, int y)
            {
                // RG: R G / G B, GR: G R / B G, GB: G B / R G, BG: B G / G R.
                bool red = pattern == "RG" ? x % 2 == 0 && y % 2 == 0
                    : pattern == "GR" ? x % 2 == 1 && y % 2 == 0
                    : pattern == "GB" ? x % 2 == 0 && y % 2 == 1
                    : x % 2 == 1 && y % 2 == 1;
                bool blue = pattern == "RG" ? x % 2 == 1 && y % 2 == 1
                    : pattern == "GR" ? x % 2 == 0 && y % 2 == 1
                    : pattern == "GB" ? x % 2 == 1 && y % 2 == 0
                    : x % 2 == 0 && y % 2 == 0;
                return red ? 2 : blue ? 0 : 1;
            }

            private static byte Luma(byte[] bgr, int p)
            {
                return Clamp(0.299 * bgr[p + 2] + 0.587 * bgr[p + 1] + 0.114 * bgr[p]);
            }

            private static byte Clamp(double v)
            {
                return (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
            }

            /// <summary>
            /// The ROI of the scene as 24-bit B,G,R rows: the image's top-left part of the sensor's size,
            /// or the image drawn to that size when it is smaller.
            /// </summary>
            private byte[] Scene(string file, Rectangle roi, out int stride)
            {
                using (var image = new Bitmap(file))
                {
                    if (image.Width >= _sensorWidth && image.Height >= _sensorHeight)
                    {
                        return Pixels(image, roi, out stride);
                    }
                    using (var sensor = new Bitmap(_sensorWidth, _sensorHeight, PixelFormat.Format24bppRgb))
                    {
                        using (var g = Graphics.FromImage(sensor))
                        {
                            g.DrawImage(image, 0, 0, _sensorWidth, _sensorHeight);
                        }
                        return Pixels(sensor, roi, out stride);
                    }
                }
            }

            private static byte[] Pixels(Bitmap bitmap, Rectangle roi, out int stride)
            {
                var data = bitmap.LockBits(roi, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    stride = data.Stride;
                    var bytes = new byte[stride * roi.Height];
                    Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                    return bytes;
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
            }
        }
    }
}
