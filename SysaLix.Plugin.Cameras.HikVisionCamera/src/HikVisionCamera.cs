/*
 * Controls a camera through the MvCamCtrl.NET SDK. Connect opens the enumerated GigE or USB device
 * whose serial number equals Id. The Get/Set methods read or write named device features, clamping
 * numeric requests to the reported limits and mirroring accepted values into Config. Start
 * connects if needed, registers OnImageGrabbed and begins grabbing; the callback converts each
 * frame into a four-byte-padded buffer, publishes it by a pointer swap under m_pcLockerForBmp and
 * signals m_pcImgEvent. FetchImage waits on that event and copies the published buffer into a
 * Bitmap, so it needs Start first; Disconnect stops grabbing before freeing the three buffers.
 */
using DllInterface = SysaLix.AlgorithmLib.Library.BGRProcess.DllInterface;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using MvCamCtrl.NET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using static PictureFormatTransformCaller.PictureFormatTransform;



namespace SysaLix.Plugin.Cameras.HikVisionCamera
{
    /// <summary>
    /// HikVision 相机具体类
    /// </summary>
    [JsonSerializeFlag("0eb96cc5-f46c-41c7-9feb-1576ee4ea2f9")]
    public class HikVisionCamera : BaseCamera
    {
        /// <summary>
        /// Prefix shared by the MvGvspPixelType member names. The pixel-format getters strip it to
        /// give short names such as "Mono8", and SetPixelFormat prepends it again before parsing
        /// the short name back into the enum.
        /// </summary>
        const string PixelFormatPrefix = "PixelType_Gvsp_";
        #region 构造函数

        /// <summary>
        /// Leaves m_pcDev null, so every method here that checks it returns its empty, zero or
        /// false result.
        /// </summary>
        public HikVisionCamera()
        {
        }
        /// <summary>
        /// Creates the SDK handle but opens nothing. Id is later matched against device serial
        /// numbers by Connect, GetCameraIpInfo and SetCameraIpInfo.
        /// </summary>
        public HikVisionCamera(ICameraModel camera, string id) : base(camera, id)
        {
            m_pcDev = new MyCamera();
        }
        #endregion

        /// <summary>
        /// Returns success at once when already connected, so Start can call it on every start.
        /// Otherwise it finds the device by serial number and creates and opens the handle. It then
        /// reads the current Width and Height, which the frame callback checks every frame against,
        /// applies acquisition defaults, and creates the event that FetchImage waits on.
        /// </summary>
        public override OperationResult Connect()
        {
            OperationResult oRet = new OperationResult(true);
            if (Connected) { return oRet; }

            Profiler pf = new Profiler($"HikVision Camera ID: {Id}");
            // Each pf.Start names a timed step; the collected timings are logged at debug level
            // only when Connect succeeds.
            pf.Start($"Find Device");

            MyCamera.MV_CC_DEVICE_INFO stDevInfo = new MyCamera.MV_CC_DEVICE_INFO();
            bool bFind = false;
            MyCamera.MV_CC_DEVICE_INFO_LIST stDevList = new MyCamera.MV_CC_DEVICE_INFO_LIST();
            // Enumeration asks for both GigE and USB transport layers. A non-zero return skips the
            // search, leaves bFind false and reports the camera as not found.
            if (MyCamera.MV_CC_EnumDevices_NET(MyCamera.MV_GIGE_DEVICE | MyCamera.MV_USB_DEVICE, ref stDevList) == 0)
            {
                for (int i = 0; i < stDevList.nDeviceNum; i++)
                {
                    pf.Start($"Check Device {i + 1}");
                    // Each list entry is a native pointer; it is marshalled into a managed struct
                    // before its transport type can be read.
                    MyCamera.MV_CC_DEVICE_INFO device = (MyCamera.MV_CC_DEVICE_INFO)Marshal.PtrToStructure(stDevList.pDeviceInfo[i], typeof(MyCamera.MV_CC_DEVICE_INFO));
                    if (device.nTLayerType == MyCamera.MV_GIGE_DEVICE)
                    {
                        // The GigE details are stored as a byte array inside SpecialInfo. The
                        // address of its first element is reinterpreted by PtrToStructure as
                        // MV_GIGE_DEVICE_INFO.
                        MyCamera.MV_GIGE_DEVICE_INFO gigeInfo = (MyCamera.MV_GIGE_DEVICE_INFO)Marshal.PtrToStructure(Marshal.UnsafeAddrOfPinnedArrayElement(device.SpecialInfo.stGigEInfo, 0), typeof(MyCamera.MV_GIGE_DEVICE_INFO));

                        // Only an exact serial-number match is accepted. Other devices are
                        // skipped, and the loop stops at the first match.
                        if (Id.CompareTo(gigeInfo.chSerialNumber) != 0) { continue; }

                        stDevInfo = device;
                        bFind = true;
                        break;
                    }
                    else if (device.nTLayerType == MyCamera.MV_USB_DEVICE)
                    {
                        // Same reinterpretation for USB3 devices, using the stUsb3VInfo bytes and
                        // their own serial number field.
                        MyCamera.MV_USB3_DEVICE_INFO usb3Info = (MyCamera.MV_USB3_DEVICE_INFO)Marshal.PtrToStructure(Marshal.UnsafeAddrOfPinnedArrayElement(device.SpecialInfo.stUsb3VInfo, 0), typeof(MyCamera.MV_USB3_DEVICE_INFO));
                        if (Id.CompareTo(usb3Info.chSerialNumber) != 0) { continue; }

                        stDevInfo = device;
                        bFind = true;
                        break;
                    }
                }
            }
            // Also reached when enumeration fails or lists no devices, since bFind is only set
            // inside the loop.
            if (!bFind)
            {
                oRet.Success = false;
                oRet.Message = $"未找到相机:{Id}";
                LoggerHelper.Error(oRet.Message);

                return oRet;
            }


            pf.Start($"Create Device");
            // The handle is created from the matched device info. A failure returns with Connected
            // still false, so a later Connect repeats the whole search.
            int nRet = m_pcDev.MV_CC_CreateDevice_NET(ref stDevInfo);
            if (MyCamera.MV_OK != nRet)
            {
                oRet.Success = false;
                oRet.Message = $"相机初始化失败,检查相机是否存在或IP是否和网卡处于同一网段";
                LoggerHelper.Error(oRet.Message);

                return oRet;

            }

            pf.Start($"Open Device");
            nRet = m_pcDev.MV_CC_OpenDevice_NET();
            if (MyCamera.MV_OK != nRet)
            {
                // Open failed after Create succeeded, so the created handle is destroyed before
                // returning. Connected stays false and a later Connect can retry from enumeration.
                m_pcDev.MV_CC_DestroyDevice_NET();
                oRet.Success = false;
                oRet.Message = $"打开相机失败,检查IP是否和网卡处于同一网段";
                LoggerHelper.Error(oRet.Message);

                return oRet;
            }

            pf.Start($"Get Width/Height Parameters");
            MyCamera.MVCC_INTVALUE stIntValue_WidthMax = new MyCamera.MVCC_INTVALUE();
            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();

            // Width and Height are read as current values into the properties. If either read
            // fails, that property keeps its previous value.
            nRet = m_pcDev.MV_CC_GetIntValue_NET("Width", ref stIntValue_WidthMax);
            if (MyCamera.MV_OK == nRet)
            {
                Width = stIntValue_WidthMax.nCurValue;
            }

            // The same struct is reused for Height; the call overwrites its fields.
            nRet = m_pcDev.MV_CC_GetIntValue_NET("Height", ref stIntValue_WidthMax);
            if (MyCamera.MV_OK == nRet)
            {
                Height = stIntValue_WidthMax.nCurValue;
            }

            pf.Start($"Set Some Parameters");

            // nRet is overwritten by each of these three writes without being checked, so a
            // feature the device rejects does not stop Connect.
            nRet = m_pcDev.MV_CC_SetEnumValue_NET("ExposureAuto", (uint)MyCamera.MV_CAM_EXPOSURE_AUTO_MODE.MV_EXPOSURE_AUTO_MODE_OFF);
            nRet = m_pcDev.MV_CC_SetEnumValue_NET("AcquisitionBurstFrameCount", 1);
            nRet = m_pcDev.MV_CC_SetEnumValue_NET("AcquisitionMode", (uint)MyCamera.MV_CAM_ACQUISITION_MODE.MV_ACQ_MODE_CONTINUOUS);

            // The frame-rate limits are queried and the rate is set to the reported maximum fMax.
            // When the read fails the feature is left unchanged. The limit struct is reused for
            // both features.
            if (MyCamera.MV_OK == m_pcDev.MV_CC_GetFloatValue_NET("AcquisitionFrameRate", ref stFloatValue_Limit))
            {
                m_pcDev.MV_CC_SetFloatValue_NET("AcquisitionFrameRate", stFloatValue_Limit.fMax);
            }
            if (MyCamera.MV_OK == m_pcDev.MV_CC_GetFloatValue_NET("ResultingFrameRate", ref stFloatValue_Limit))
            {
                m_pcDev.MV_CC_SetFloatValue_NET("ResultingFrameRate", stFloatValue_Limit.fMax);
            }

            // The event starts unsignalled and auto-resets. Each successful WaitOne in FetchImage
            // consumes one signal, and several frames arriving before one fetch collapse into a
            // single signal.
            m_pcImgEvent = new AutoResetEvent(false);

            // Connected becomes true only after every step above, so any early return leaves it
            // false.
            Connected = true;
            LoggerHelper.Debug(pf.GetElapsedTimeString());
            return oRet;
        }

        public override OperationResult Disconnect()
        {
            OperationResult oRet = new OperationResult(true);
            // With no handle or no connection there is nothing to release, and success is reported
            // without any device call.
            if (m_pcDev == null || !Connected)
            {
                return oRet;
            }

            // Grabbing is stopped first so no callback is still writing into the buffers freed
            // below. Stop fails harmlessly when grabbing was never started.
            Stop();

            // The buffer pointers are freed and zeroed under the same lock the callback and
            // FetchImage use to swap them. Every allocation site allocates all three buffers
            // together, so checking m_pcCurBmp alone decides whether all three are freed.
            lock (m_pcLockerForBmp)
            {
                if (m_pcCurBmp != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(m_pcCurBmp);
                    Marshal.FreeHGlobal(m_pcCurBmpTmp);
                    Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                }

                m_pcCurBmp = IntPtr.Zero;
                m_pcCurBmpTmp = IntPtr.Zero;
                m_pcCurBmpTmp1 = IntPtr.Zero;
                // Resetting CurBmpLen to 0 makes the next frame's size check differ for any
                // non-zero frame size. The callback then allocates fresh buffers after a
                // reconnect.
                CurBmpLen = 0;
            }

            try
            {
                // ch:关闭相机 | en:Close camera
                m_pcDev.MV_CC_CloseDevice_NET();
                m_pcDev.MV_CC_DestroyDevice_NET();

                // The field keeps its reference to the disposed event; the next Connect replaces
                // it with a new one.
                m_pcImgEvent?.Dispose();

            }
            catch (Exception ex)
            {

                // An exception returns the error with Connected still true, although the buffers
                // above are already freed.
                oRet.Success = false;
                oRet.Message = ex.Message;
                LoggerHelper.Error(ex.Message, ex);
                return oRet;
            }
            Connected = false;
            return oRet;
        }

        private void OnConnectLoss(object sender, EventArgs e)
        {
            Disconnect();
        }

        /// <summary>
        /// Looks the camera up by serial number among the enumerated devices, without needing a
        /// connection. Returns null when enumeration fails, when no GigE device matches, or when
        /// the camera is on USB, since only GigE entries are examined.
        /// </summary>
        public override CameraIpInfo GetCameraIpInfo()
        {
            CameraIpInfo cameraIpInfo = new CameraIpInfo();

            MyCamera.MV_CC_DEVICE_INFO_LIST stDevList = new MyCamera.MV_CC_DEVICE_INFO_LIST();
            if (MyCamera.MV_CC_EnumDevices_NET(MyCamera.MV_GIGE_DEVICE | MyCamera.MV_USB_DEVICE, ref stDevList) == 0)
            {
                for (int i = 0; i < stDevList.nDeviceNum; i++)
                {
                    MyCamera.MV_CC_DEVICE_INFO device = (MyCamera.MV_CC_DEVICE_INFO)Marshal.PtrToStructure(stDevList.pDeviceInfo[i], typeof(MyCamera.MV_CC_DEVICE_INFO));
                    if (device.nTLayerType == MyCamera.MV_GIGE_DEVICE)
                    {
                        MyCamera.MV_GIGE_DEVICE_INFO gigeInfo = (MyCamera.MV_GIGE_DEVICE_INFO)Marshal.PtrToStructure(Marshal.UnsafeAddrOfPinnedArrayElement(device.SpecialInfo.stGigEInfo, 0), typeof(MyCamera.MV_GIGE_DEVICE_INFO));

                        if (Id.CompareTo(gigeInfo.chSerialNumber) == 0)
                        {
                            // The same conversion is applied to the IP, the mask and the gateway.
                            // HostToNetworkOrder reverses the four bytes of a value laid out as
                            // a<<24|b<<16|c<<8|d, the layout SetCameraIpInfo builds for ForceIp.
                            // On a little-endian host this gives the low-byte-first layout that
                            // IPAddress(long) prints as a.b.c.d.
                            IPAddress ip = new IPAddress((uint)IPAddress.HostToNetworkOrder((int)gigeInfo.nCurrentIp));
                            cameraIpInfo.Ip = ip.ToString();

                            ip = new IPAddress((uint)IPAddress.HostToNetworkOrder((int)gigeInfo.nCurrentSubNetMask));
                            cameraIpInfo.SubnetMask = ip.ToString();

                            ip = new IPAddress((uint)IPAddress.HostToNetworkOrder((int)gigeInfo.nDefultGateWay));
                            cameraIpInfo.Gateway = ip.ToString();
                            return cameraIpInfo;
                        }
                    }
                }
            }

            return null;
        }

        public override bool SetCameraIpInfo(CameraIpInfo ipInfo)
        {
            // Returns false while connected or without a handle. Otherwise it temporarily creates
            // the handle on the matching GigE device, forces the new IP and destroys the handle
            // again, so the object stays unconnected.
            if (m_pcDev == null || Connected) { return false; }

            // Address gives the IPv4 bytes with the first octet lowest. On a little-endian host,
            // NetworkToHostOrder reverses all eight bytes of the 64-bit value, and the shift by 32
            // keeps the top half, so a.b.c.d becomes a<<24|b<<16|c<<8|d. Only ipInfo.Ip is used
            // here. A malformed string makes IPAddress.Parse throw.
            uint ip = (uint)(IPAddress.NetworkToHostOrder(IPAddress.Parse(ipInfo.Ip).Address) >> 32);

            MyCamera.MV_CC_DEVICE_INFO_LIST stDevList = new MyCamera.MV_CC_DEVICE_INFO_LIST();
            if (MyCamera.MV_CC_EnumDevices_NET(MyCamera.MV_GIGE_DEVICE | MyCamera.MV_USB_DEVICE, ref stDevList) == 0)
            {
                for (int i = 0; i < stDevList.nDeviceNum; i++)
                {
                    MyCamera.MV_CC_DEVICE_INFO device = (MyCamera.MV_CC_DEVICE_INFO)Marshal.PtrToStructure(stDevList.pDeviceInfo[i], typeof(MyCamera.MV_CC_DEVICE_INFO));
                    if (device.nTLayerType == MyCamera.MV_GIGE_DEVICE)
                    {
                        MyCamera.MV_GIGE_DEVICE_INFO gigeInfo = (MyCamera.MV_GIGE_DEVICE_INFO)Marshal.PtrToStructure(Marshal.UnsafeAddrOfPinnedArrayElement(device.SpecialInfo.stGigEInfo, 0), typeof(MyCamera.MV_GIGE_DEVICE_INFO));

                        if (Id.CompareTo(gigeInfo.chSerialNumber) == 0)
                        {
                            bool bResult = false;

                            int nRet = (m_pcDev as MyCamera).MV_CC_CreateDevice_NET(ref device);
                            if (nRet == MyCamera.MV_OK)
                            {
                                // ForceIp runs only after Create succeeds. The handle is then
                                // destroyed whatever ForceIp returned, and only a successful
                                // ForceIp makes the result true.
                                nRet = (m_pcDev as MyCamera).MV_GIGE_ForceIp_NET(ip);
                                if (MyCamera.MV_OK == nRet)
                                {
                                    bResult = true;
                                }
                                (m_pcDev as MyCamera).MV_CC_DestroyDevice_NET();
                            }
                            return bResult;
                        }
                    }
                }
            }

            // No matching GigE device, a USB-only match or a failed enumeration all end here with
            // false.
            return false;
        }

        #region 启停 & 取图函数

        /// <summary>
        /// 开始相机采集
        /// </summary>
        public override OperationResult Start()
        {
            OperationResult oRet = new OperationResult(true);
            // Repeated Start calls do nothing while grabbing.
            if (Started) { return oRet; }

            // A missing handle fails before Connect is tried.
            if (m_pcDev == null)
            {
                oRet.Success = false;
                oRet.Message = "相机未初始化";
                LoggerHelper.Error(oRet.Message);
                return oRet;
            }

            // Connect returns at once when already connected. So Start both opens a closed camera
            // and restarts grabbing on an open one, as SetROI does after resizing.
            oRet = Connect();
            if (!oRet.Success) { return oRet; }

            Profiler pf = new Profiler();
            try
            {
                // The delegate is created once and kept in m_fnCamCB so it stays reachable while
                // native code holds the callback. A delegate referenced only from the native side
                // could be collected by the garbage collector.
                if (m_fnCamCB == null)
                {
                    m_fnCamCB = new MyCamera.cbOutputdelegate(OnImageGrabbed);
                }
                // Registration comes before StartGrabbing, so the first grabbed frame already
                // reaches OnImageGrabbed.
                m_pcDev.MV_CC_RegisterImageCallBack_NET(m_fnCamCB, IntPtr.Zero);

                int nRet = m_pcDev.MV_CC_StartGrabbing_NET();
                // A failed start returns without a message and leaves Started false, while the
                // device stays connected.
                if (nRet != MyCamera.MV_OK)
                {
                    oRet.Success = false;
                    return oRet;
                }
            }
            catch (Exception ex)
            {
                oRet.Success = false;
                oRet.Message = ex.Message;
                LoggerHelper.Error(oRet.Message, ex);
                return oRet;
            }
            // Started gates FetchImage, SoftTrigger and Stop, and SetROI reads it to decide
            // whether to restart grabbing.
            Started = true;
            LoggerHelper.Debug(pf.GetElapsedTimeString());
            return oRet;
        }

        /// <summary>
        /// 结束相机采集
        /// </summary>
        public override OperationResult Stop()
        {
            OperationResult oRet = new OperationResult(true);
            // Reports failure when not grabbing. Disconnect calls Stop whether or not grabbing was
            // started and ignores this result.
            if (m_pcDev == null || !Started)
            {
                oRet.Success = false;
                return oRet;
            }
            try
            {
                m_pcDev.MV_CC_StopGrabbing_NET();
                // Clearing the event discards a frame signalled before the stop. The first
                // FetchImage after a restart then waits for a new frame rather than reading an
                // older buffer.
                m_pcImgEvent.Reset();

            }
            catch (Exception ex)
            {
                oRet.Success = false;
                oRet.Message = ex.Message;
                LoggerHelper.Error(oRet.Message, ex);
            }

            // Started is cleared even when StopGrabbing threw, so the object is not left marked as
            // grabbing.
            Started = false;
            return oRet;
        }

        #endregion

        #region 格式设置相关
        /// <summary>
        /// Returns an empty array without a handle or when the read fails. Otherwise it returns one
        /// short name per supported value, e.g. "Mono8" for PixelType_Gvsp_Mono8.
        /// </summary>
        protected override string[] GetSupportedPixelFormatsInternal()
        {
            string[] formats = new string[0];

            if (m_pcDev == null)
            {
                return formats;
            }

            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            if (m_pcDev.MV_CC_GetEnumValue_NET("PixelFormat", ref stEnumValue) == MyCamera.MV_OK)
            {
                int prefixLen = PixelFormatPrefix.Length;

                formats = new string[stEnumValue.nSupportedNum];
                for (int i = 0; i < formats.Length; i++)
                {
                    // Each raw value is cast to the SDK enum, whose member name supplies the
                    // string. nSupportedNum limits how many entries of nSupportValue are read.
                    MyCamera.MvGvspPixelType pixelType = (MyCamera.MvGvspPixelType)(int)stEnumValue.nSupportValue[i];
                    formats[i] = pixelType.ToString().Substring(prefixLen);
                }
            }
            return formats;

        }

        /// <summary>
        /// Reads the current PixelFormat and strips the prefix the same way. Empty when there is no
        /// handle or the read fails.
        /// </summary>
        public override string GetPixelFormat()
        {
            string format = string.Empty;
            if (m_pcDev == null)
            {
                return format;
            }

            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            if (m_pcDev.MV_CC_GetEnumValue_NET("PixelFormat", ref stEnumValue) == MyCamera.MV_OK)
            {
                MyCamera.MvGvspPixelType format1 = (MyCamera.MvGvspPixelType)(int)stEnumValue.nCurValue;
                int prefixLen = PixelFormatPrefix.Length;

                format = format1.ToString().Substring(prefixLen);
            }
            return format;
        }

        /// <summary>
        /// Accepts the short names the getters above produce. Enum.Parse rebuilds the SDK member
        /// name, e.g. "Mono8" becomes PixelType_Gvsp_Mono8. A name that is not a member throws;
        /// this is caught, logged as a warning and returned as false.
        /// </summary>
        public override bool SetPixelFormat(string format)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;
            //关掉设置里面的帧率限制
            m_pcDev.MV_CC_SetBoolValue_NET("AcquisitionFrameRateEnable", false);

            try
            {
                MyCamera.MvGvspPixelType format1 = (MyCamera.MvGvspPixelType)Enum.Parse(typeof(MyCamera.MvGvspPixelType), PixelFormatPrefix + format);
                // The enum value is written as the device's numeric format code, and Config
                // changes only after the device accepts it. Buffers and m_pcCurFmt are untouched
                // here; the callback picks its conversion from each frame's own pixel type.
                ret = m_pcDev.MV_CC_SetEnumValue_NET("PixelFormat", (uint)format1) == MyCamera.MV_OK;
                if (ret)
                {
                    Config.CameraParamInfo.PixelFormat = format;
                }
            }
            catch (Exception)
            {
                LoggerHelper.Warn("不支持的像素格式：" + format);
            }
            return ret;
        }
        #endregion

        #region 触发相关

        /// <summary>
        /// 获取受支持的所有外触发信号源
        /// </summary>
        /// <returns></returns>
        public override string[] GetSupportedTriggerSources()
        {
            return base.GetSupportedTriggerSources();
        }

        /// <summary>
        /// 获取当前采集卡地触发源
        /// </summary>
        /// <returns></returns>
        public override string GetTriggerSource()
        {
            string triggerSource = string.Empty;
            if (m_pcDev == null)
            {
                return triggerSource;
            }

            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            if (m_pcDev.MV_CC_GetEnumValue_NET("TriggerSource", ref stEnumValue) == MyCamera.MV_OK)
            {
                // Device values map to fixed names: 0–3 to Line0–Line3, 4 to Counter, 7 to
                // Software. Any other value, or a failed read, yields an empty string.
                // SetTriggerSource uses the inverse table, so edit both together.
                switch (stEnumValue.nCurValue)
                {
                    case 0: triggerSource = "Line0"; break;
                    case 1: triggerSource = "Line1"; break;
                    case 2: triggerSource = "Line2"; break;
                    case 3: triggerSource = "Line3"; break;
                    case 4: triggerSource = "Counter"; break;
                    case 7: triggerSource = "Software"; break;
                }
            }

            return triggerSource;
        }

        /// <summary>
        /// 设置当前采集卡的触发源
        /// </summary>
        /// <param name="triggerSource"></param>
        /// <returns></returns>
        public override bool SetTriggerSource(string triggerSource)
        {
            if (m_pcDev == null)
            {
                return false;
            }


            bool ret = false;

            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            // This read only checks that TriggerSource is available; its value is not used.
            if (m_pcDev.MV_CC_GetEnumValue_NET("TriggerSource", ref stEnumValue) == MyCamera.MV_OK)
            {
                uint trigger = 0;
                // A name outside the table leaves trigger at 0, so Line0 is written and Config
                // stores the given name.
                switch (triggerSource)
                {
                    case "Line0": trigger = 0; break;
                    case "Line1": trigger = 1; break;
                    case "Line2": trigger = 2; break;
                    case "Line3": trigger = 3; break;
                    case "Counter": trigger = 4; break;
                    case "Software": trigger = 7; break;
                };

                ret = m_pcDev.MV_CC_SetEnumValue_NET("TriggerSource", trigger) == MyCamera.MV_OK;
                if (ret)
                {
                    Config.TriggerInfo.TriggerSource = triggerSource;
                }
            }

            return ret;
        }

        /// <summary>
        /// 获取当前相机是否处于受控触发状态
        /// </summary>
        /// <returns></returns>
        public override bool IsTriggerMode()
        {
            if (m_pcDev == null)
            {
                return false;
            }


            // Defaults to true when the mode cannot be read, so an unreadable mode reports as
            // triggered. When the read succeeds, only value 1 counts as trigger mode.
            bool ret = true;
            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            if (m_pcDev.MV_CC_GetEnumValue_NET("TriggerMode", ref stEnumValue) == MyCamera.MV_OK)
            {
                ret = stEnumValue.nCurValue == 1;
            }

            return ret;
        }

        /// <summary>
        /// 设置相机采集模式到连续触发还是单次触发
        /// </summary>
        /// <param name="on">true=触发 false=连续</param>
        public override bool SetTriggerMode(bool on)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;
            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            // TriggerMode is written as 1 for trigger and 0 for continuous, but only if it can be
            // read first. Unlike the trigger source and delay, the choice is not saved to Config.
            if (m_pcDev.MV_CC_GetEnumValue_NET("TriggerMode", ref stEnumValue) == MyCamera.MV_OK)
            {
                ret = m_pcDev.MV_CC_SetEnumValue_NET("TriggerMode", (uint)(on ? 1 : 0)) == MyCamera.MV_OK;

            }

            return ret;

        }

        /// <summary>
        /// 执行一次软触发
        /// </summary>
        public override bool SoftTrigger()
        {
            if (m_pcDev == null)
            {
                return false;
            }

            // Software triggering requires grabbing to be running, because the resulting frame
            // only arrives through the callback registered by Start.
            if (!Started)
            {
                return false;
            }


            try
            {
                // Resetting before the command keeps a frame signalled earlier from being taken
                // for the one this trigger produces. The next FetchImage then waits for a frame
                // that arrives after the reset.
                m_pcImgEvent.Reset();
                if (m_pcDev.MV_CC_SetCommandValue_NET("TriggerSoftware") == MyCamera.MV_OK)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error(ex.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// 获取当前相机的触发延时
        /// </summary>
        /// <returns></returns>
        public override int GetTriggerDelay()
        {
            int delay = 0;
            if (m_pcDev == null)
            {
                return delay;
            }

            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("TriggerDelay", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                // The float delay is truncated toward zero, e.g. 12.9 becomes 12. The result is 0
                // when there is no handle or the read fails.
                delay = (int)stFloatValue_Limit.fCurValue;
            }

            return delay;
        }

        /// <summary>
        /// 设置相机的外触发延时
        /// </summary>
        /// <param name="triggerDelay"></param>
        public override bool SetTriggerDelay(int triggerDelay)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;
            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("TriggerDelay", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                float trigger_delay = triggerDelay;
                // The request is clamped into the device's [fMin, fMax]. With limits 0 and 1000,
                // for example, -5 becomes 0 and 5000 becomes 1000. The clamped value, not the
                // request, is stored in Config. Nothing is written when the limits cannot be read.
                if (trigger_delay < stFloatValue_Limit.fMin) { trigger_delay = stFloatValue_Limit.fMin; }
                if (trigger_delay > stFloatValue_Limit.fMax) { trigger_delay = stFloatValue_Limit.fMax; }

                ret = m_pcDev.MV_CC_SetFloatValue_NET("TriggerDelay", trigger_delay) == MyCamera.MV_OK;
                if (ret)
                {
                    Config.TriggerInfo.TriggerDelayInUs = (int)trigger_delay;
                }
            }
            return ret;
        }
        #endregion

        #region 曝光/增益/Gamma/白平衡相关

        /// <summary>
        /// 获取曝光时间
        /// </summary>
        public override int GetExposure()
        {
            int exposure = 0;

            if (m_pcDev == null)
            {
                return exposure;
            }


            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("ExposureTime", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                // Same truncation as the trigger delay; 0 without a handle or when the read fails.
                exposure = (int)stFloatValue_Limit.fCurValue;
            }
            return exposure;
        }

        /// <summary>
        /// 设置曝光时间
        /// </summary>
        /// <param name="expoValue"></param>
        public override bool SetExposure(int expoValue)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;

            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("ExposureTime", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                float expo = expoValue;
                // Exposure follows the same clamp-then-write pattern. With fMin 15, a request of
                // 10 writes 15, and Config.ExposureInUs becomes 15 only after the device accepts
                // it.
                if (expo < stFloatValue_Limit.fMin) { expo = stFloatValue_Limit.fMin; }
                if (expo > stFloatValue_Limit.fMax) { expo = stFloatValue_Limit.fMax; }

                ret = m_pcDev.MV_CC_SetFloatValue_NET("ExposureTime", expo) == MyCamera.MV_OK;
                if (ret)
                {
                    Config.CameraParamInfo.ExposureInUs = (int)expo;
                }
            }

            return ret;
        }

        /// <summary>
        /// 获取增益
        /// </summary>
        public override float GetGain()
        {
            float gain = 0;

            if (m_pcDev == null)
            {
                return gain;
            }

            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("Gain", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                // Gain is returned as the device float without truncation, unlike exposure and
                // delay.
                gain = stFloatValue_Limit.fCurValue;
            }
            return gain;
        }

        /// <summary>
        /// 设置增益
        /// </summary>
        /// <param name="gainValue"></param>
        public override bool SetGain(float gainValue)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;
            //关掉自动调增益 否则没用
            m_pcDev.MV_CC_SetEnumValue_NET("GainAuto", (uint)MyCamera.MV_CAM_GAIN_MODE.MV_GAIN_MODE_OFF);

            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("Gain", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                float gain = gainValue;
                // Clamped like exposure; Config receives the clamped float once the write
                // succeeds.
                if (gain < stFloatValue_Limit.fMin) { gain = stFloatValue_Limit.fMin; }
                if (gain > stFloatValue_Limit.fMax) { gain = stFloatValue_Limit.fMax; }

                ret = m_pcDev.MV_CC_SetFloatValue_NET("Gain", gain) == MyCamera.MV_OK;
                if (ret)
                {
                    Config.CameraParamInfo.Gain = gain;
                }
            }

            return ret;
        }


        /// <summary>
        /// 获取Gamma
        /// </summary>
        public override float GetGamma()
        {
            float gamma = 0;

            if (m_pcDev == null)
            {
                return gamma;
            }

            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("Gamma", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                gamma = stFloatValue_Limit.fCurValue;
            }
            return gamma;
        }

        /// <summary>
        /// 设置Gamma
        /// </summary>
        /// <param name="gammaValue"></param>
        public override bool SetGamma(float gammaValue)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;

            // GammaEnable must be switched on and accepted first. If that write fails, nothing
            // else is attempted and false is returned.
            if (m_pcDev.MV_CC_SetBoolValue_NET("GammaEnable", true) == MyCamera.MV_OK)
            {
                MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
                if (m_pcDev.MV_CC_GetFloatValue_NET("Gamma", ref stFloatValue_Limit) == MyCamera.MV_OK)
                {
                    float gamma = gammaValue;
                    if (gamma < stFloatValue_Limit.fMin) { gamma = stFloatValue_Limit.fMin; }
                    if (gamma > stFloatValue_Limit.fMax) { gamma = stFloatValue_Limit.fMax; }

                    ret = m_pcDev.MV_CC_SetFloatValue_NET("Gamma", gamma) == MyCamera.MV_OK;
                    if (ret)
                    {
                        // Only the first Gamma entry is updated. For 8-bit Bayer frames the
                        // callback passes Gamma[0], Gamma[1] and Gamma[2] to BayerToColor24, so
                        // this setting also changes that software conversion.
                        Config.CameraParamInfo.Gamma[0] = gamma;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 获取受支持的白平衡模式
        /// </summary>
        public override string[] GetSupportedWhiteBalanceType()
        {
            // Fixed names, in the order of the values Get/SetWhiteBalanceType use: 0 None, 1
            // Continuous, 2 Once.
            return new string[] { "None", "Continuous", "Once" };
        }

        /// <summary>
        /// 获取当前白平衡模式
        /// </summary>
        public override string GetWhiteBalanceType()
        {
            string whiteBalanceType = "None";
            if (m_pcDev == null)
            {
                return whiteBalanceType;
            }

            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            if (m_pcDev.MV_CC_GetEnumValue_NET("BalanceWhiteAuto", ref stEnumValue) == MyCamera.MV_OK)
            {
                // Values outside 0–2 and a failed read both give "None".
                switch (stEnumValue.nCurValue)
                {
                    case 0:
                        whiteBalanceType = "None";
                        break;
                    case 1:
                        whiteBalanceType = "Continuous";
                        break;
                    case 2:
                        whiteBalanceType = "Once";
                        break;
                    default:
                        whiteBalanceType = "None";
                        break;
                }
            }

            return whiteBalanceType;
        }

        /// <summary>
        /// 设置白平衡模式 
        /// </summary>
        public override bool SetWhiteBalanceType(string type)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            MyCamera.MVCC_ENUMVALUE stEnumValue = new MyCamera.MVCC_ENUMVALUE();
            // "Off" is accepted as an alias of "None". Any other unrecognised string leaves
            // nCurValue at the struct's default 0, so auto white balance is switched off. The
            // struct only holds the number to write.
            switch (type)
            {
                case "None":
                case "Off":
                    stEnumValue.nCurValue = 0;
                    break;
                case "Continuous":
                    stEnumValue.nCurValue = 1;
                    break;
                case "Once":
                    stEnumValue.nCurValue = 2;
                    break;

            }

            // Unlike the other setters, no read precedes this write. Config keeps the string
            // exactly as given, which can be "Off".
            bool ret = m_pcDev.MV_CC_SetEnumValue_NET("BalanceWhiteAuto", stEnumValue.nCurValue) == MyCamera.MV_OK;
            if (ret)
            {
                Config.CameraParamInfo.WhiteBalanceType = type;
            }

            return ret;
        }

        /// <summary>
        /// 获取白平衡分量
        /// </summary>
        public override float[] GetWhiteBalance()
        {
            // Each component defaults to 1, and an entry whose selector write or ratio read fails
            // keeps that 1.
            float[] whiteBalance = new float[] { 1, 1, 1 };
            if (m_pcDev == null)
            {
                return whiteBalance;
            }

            MyCamera.MVCC_INTVALUE stIntValue = new MyCamera.MVCC_INTVALUE();

            string[] colorNames = new string[] { "Red", "Green", "Blue" };
            for (int i = 0; i < colorNames.Length; i++)
            {
                // The loop index is written as the selector value, so entries 0, 1 and 2 come from
                // selector values 0, 1 and 2; colorNames only fixes the count at three.
                // BalanceRatio is an integer feature, so the returned floats are whole numbers.
                if (m_pcDev.MV_CC_SetEnumValue_NET("BalanceRatioSelector", (uint)i) == MyCamera.MV_OK
                    && m_pcDev.MV_CC_GetIntValue_NET("BalanceRatio", ref stIntValue) == MyCamera.MV_OK)
                {
                    whiteBalance[i] = stIntValue.nCurValue;
                }
            }

            return whiteBalance;
        }

        /// <summary>
        /// 设置白平衡分量
        /// </summary>
        /// <param name="whiteBalance"></param>
        public override bool SetWhiteBalance(float[] whiteBalance)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;
            string[] colorNames = new string[] { "Red", "Green", "Blue" };
            // A null array, or one shorter than three, returns false and changes neither the
            // device nor Config.
            if (whiteBalance != null && whiteBalance.Length >= colorNames.Length)
            {
                MyCamera.MVCC_INTVALUE stIntValue = new MyCamera.MVCC_INTVALUE();
                // ret starts true and is ANDed with every channel's result. One failed channel
                // makes the whole call false, while the remaining channels are still written.
                ret = true;
                for (int i = 0; i < colorNames.Length; i++)
                {
                    if (m_pcDev.MV_CC_SetEnumValue_NET("BalanceRatioSelector", (uint)i) == MyCamera.MV_OK
                        && m_pcDev.MV_CC_GetIntValue_NET("BalanceRatio", ref stIntValue) == MyCamera.MV_OK)
                    {
                        uint br;
                        // Values below 2 are treated as relative and mapped to nMin plus value/10
                        // of (nMax − nMin). With range 1..4095, for example, 1.0 gives 0.1 × 4094
                        // + 1 = 410.4, truncated to 410. Values of 2 or more are written as the
                        // raw ratio.
                        if (whiteBalance[i] < 2.0f)//相对值，小于2，才是相对值
                        {
                            float brRange = whiteBalance[i] / 10.0f;
                            uint brMax = stIntValue.nMax, brMin = stIntValue.nMin;
                            uint brDelta = brMax - brMin;
                            br = (uint)(brRange * brDelta + brMin);
                        }
                        else
                        {
                            br = (uint)whiteBalance[i];
                        }

                        ret &= m_pcDev.MV_CC_SetIntValue_NET("BalanceRatio", br) == MyCamera.MV_OK;

                    }
                    else
                    {
                        ret = false;
                    }
                }
                // The input values, not the computed ratios, are copied into Config, and the copy
                // happens even when some writes failed.
                Array.Copy(whiteBalance, Config.CameraParamInfo.WhiteBalance, 3);
            }

            return ret;
        }
        #endregion

        #region 获取设置图像高宽&格式 获取设置相机ROI
        /// <summary>
        /// 获取相机ROI区域
        /// </summary>
        /// <returns></returns>
        public override Rectangle GetROI()
        {
            int x = 0, y = 0;
            int roiWidth = 0, roiHeight = 0;

            // Without a handle the result is an empty rectangle; otherwise each field that cannot
            // be read stays 0.
            if (m_pcDev == null)
            {
                return new Rectangle(x, y, roiWidth, roiHeight);
            }

            MyCamera.MVCC_INTVALUE stIntValue = new MyCamera.MVCC_INTVALUE();//整数类型
            int ret = m_pcDev.MV_CC_GetIntValue_NET("OffsetX", ref stIntValue);
            if (ret == MyCamera.MV_OK)
            {//获得设置偏移X
                x = (int)stIntValue.nCurValue;
            }
            ret = m_pcDev.MV_CC_GetIntValue_NET("OffsetY", ref stIntValue);
            if (ret == MyCamera.MV_OK)
            {//获得设置偏移Y
                y = (int)stIntValue.nCurValue;
            }
            ret = m_pcDev.MV_CC_GetIntValue_NET("Width", ref stIntValue);
            if (ret == MyCamera.MV_OK)
            {//获得设置宽度
                roiWidth = (int)stIntValue.nCurValue;
            }
            ret = m_pcDev.MV_CC_GetIntValue_NET("Height", ref stIntValue);
            if (ret == MyCamera.MV_OK)
            {//获得设置高度
                roiHeight = (int)stIntValue.nCurValue;
            }

            return new Rectangle(x, y, roiWidth, roiHeight);
        }

        /// <summary>
        /// 设置ROI
        /// 如果width and height have been truned to 0
        /// then will set ROI with biggest size and will setback the orginal into
        /// these two parameters
        /// </summary>
        public override bool SetROI(ref int offsetX, ref int offsetY, ref int width, ref int height)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret;
            // Grabbing is stopped before the size changes and restarted at the end if it was
            // running. The restart goes through Start, whose Connect call returns at once while
            // connected.
            bool bIsGrabbing = Started;
            if (Started)
            {
                Stop();
            }

            MyCamera.MVCC_INTVALUE stIntValue = new MyCamera.MVCC_INTVALUE();
            // A zero or negative width or height selects the full-frame branch: each offset goes
            // to its minimum and each size to its maximum. The ref parameters receive those values
            // so the caller learns the resulting size. A ref parameter whose read or write fails
            // keeps the caller's value.
            if (width <= 0 || height <= 0)
            {
                //recover ROI
                ret = m_pcDev.MV_CC_GetIntValue_NET("OffsetX", ref stIntValue) == MyCamera.MV_OK;
                // ret only reflects the latest feature in this branch. Each read/write pair is
                // judged on its own and only decides whether its ref value is updated.
                ret = ret && m_pcDev.MV_CC_SetIntValue_NET("OffsetX", stIntValue.nMin) == MyCamera.MV_OK;
                if (ret)
                {
                    offsetX = (int)stIntValue.nMin;
                }

                ret = m_pcDev.MV_CC_GetIntValue_NET("OffsetY", ref stIntValue) == MyCamera.MV_OK;
                ret = ret && m_pcDev.MV_CC_SetIntValue_NET("OffsetY", stIntValue.nMin) == MyCamera.MV_OK;
                if (ret)
                {
                    offsetY = (int)stIntValue.nMin;
                }

                // The offsets are reset before the size limits are read, so Width and Height are
                // read with both offsets already at their minimum.
                ret = m_pcDev.MV_CC_GetIntValue_NET("Width", ref stIntValue) == MyCamera.MV_OK;
                ret = ret && m_pcDev.MV_CC_SetIntValue_NET("Width", stIntValue.nMax) == MyCamera.MV_OK;
                if (ret)
                {
                    width = (int)stIntValue.nMax;
                }

                ret = m_pcDev.MV_CC_GetIntValue_NET("Height", ref stIntValue) == MyCamera.MV_OK;
                ret = ret && m_pcDev.MV_CC_SetIntValue_NET("Height", stIntValue.nMax) == MyCamera.MV_OK;
                if (ret)
                {
                    height = (int)stIntValue.nMax;
                }

            }
            else
            {
                //set ROI
                ret = m_pcDev.MV_CC_GetIntValue_NET("Width", ref stIntValue) == MyCamera.MV_OK;
                if (ret)
                {
                    // Each value is clamped into [nMin, nMax]. An in-range value is rounded down
                    // to a multiple of nInc, e.g. width 1000 with nInc 16 becomes 992, and an nInc
                    // below 1 counts as 1. Values clamped to nMin or nMax are written without
                    // rounding.
                    if (width < stIntValue.nMin)
                    {
                        width = (int)stIntValue.nMin;
                    }
                    else if (width > stIntValue.nMax)
                    {
                        width = (int)stIntValue.nMax;
                    }
                    else
                    {
                        int inc = (int)stIntValue.nInc;
                        if (inc < 1) { inc = 1; }

                        width = (int)(width / inc) * inc;
                    }

                    // The write result is not checked; the ref value already holds the snapped
                    // number either way.
                    m_pcDev.MV_CC_SetIntValue_NET("Width", (uint)width);
                }

                ret = m_pcDev.MV_CC_GetIntValue_NET("Height", ref stIntValue) == MyCamera.MV_OK;
                if (ret)
                {
                    if (height < stIntValue.nMin)
                    {
                        height = (int)stIntValue.nMin;
                    }
                    else if (height > stIntValue.nMax)
                    {
                        height = (int)stIntValue.nMax;
                    }
                    else
                    {
                        int inc = (int)stIntValue.nInc;
                        if (inc < 1) { inc = 1; }

                        height = (int)(height / inc) * inc;
                    }

                    m_pcDev.MV_CC_SetIntValue_NET("Height", (uint)height);
                }

                // Offsets are handled after Width and Height, so their limits are read once the
                // new size is in place.
                ret = m_pcDev.MV_CC_GetIntValue_NET("OffsetX", ref stIntValue) == MyCamera.MV_OK;
                if (ret)
                {
                    if (offsetX < stIntValue.nMin)
                    {
                        offsetX = (int)stIntValue.nMin;
                    }
                    else if (offsetX > stIntValue.nMax)
                    {
                        offsetX = (int)stIntValue.nMax;
                    }
                    else
                    {
                        int inc = (int)stIntValue.nInc;
                        if (inc < 1) { inc = 1; }

                        offsetX = (int)(offsetX / inc) * inc;
                    }
                    m_pcDev.MV_CC_SetIntValue_NET("OffsetX", (uint)offsetX);
                }

                ret = m_pcDev.MV_CC_GetIntValue_NET("OffsetY", ref stIntValue) == MyCamera.MV_OK;
                if (ret)
                {
                    if (offsetY < stIntValue.nMin)
                    {
                        offsetY = (int)stIntValue.nMin;
                    }
                    else if (offsetY > stIntValue.nMax)
                    {
                        offsetY = (int)stIntValue.nMax;
                    }
                    else
                    {
                        int inc = (int)stIntValue.nInc;
                        if (inc < 1) { inc = 1; }

                        offsetY = (int)(offsetY / inc) * inc;
                    }
                    m_pcDev.MV_CC_SetIntValue_NET("OffsetY", (uint)offsetY);
                }

            }

            if (bIsGrabbing) { Start(); }

            // OnImageGrabbed compares every frame against Width and Height, and FetchImage sizes
            // its Bitmap with them, so they must match the device's new size. Frames of any other
            // size are dropped.
            Width = (uint)width;
            Height = (uint)height;

            // Config receives the snapped or full-frame values held in the refs, whether or not
            // each device write succeeded.
            Config.CameraParamInfo.ROI.X = offsetX;
            Config.CameraParamInfo.ROI.Y = offsetY;
            Config.CameraParamInfo.ROI.Width = width;
            Config.CameraParamInfo.ROI.Height = height;

            // Always reports true; failures of individual features only show in the ref values.
            return true;
        }
        #endregion

        #region 获取设置数字移位值
        /// <summary>
        /// 获取数字移位
        /// </summary>
        public override float GetDigitalShift()
        {
            // The device float is truncated to int before being returned as float, so a shift of
            // 1.7 reads as 1.
            int shift = 0;
            if (m_pcDev == null)
            {
                return shift;
            }

            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("DigitalShift", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                shift = (int)stFloatValue_Limit.fCurValue;
            }
            return shift;
        }

        /// <summary>
        /// 设置数字移位
        /// </summary>
        /// <param name="shiftValue"></param>
        public override bool SetDigitalShift(float shiftValue)
        {
            if (m_pcDev == null)
            {
                return false;
            }

            bool ret = false;

            MyCamera.MVCC_FLOATVALUE stFloatValue_Limit = new MyCamera.MVCC_FLOATVALUE();
            if (m_pcDev.MV_CC_GetFloatValue_NET("DigitalShift", ref stFloatValue_Limit) == MyCamera.MV_OK)
            {
                float shift = shiftValue;
                // Clamped into [fMin, fMax] like the other float features. Config stores the
                // clamped value truncated to int.
                if (shift < stFloatValue_Limit.fMin) { shift = stFloatValue_Limit.fMin; }
                if (shift > stFloatValue_Limit.fMax) { shift = stFloatValue_Limit.fMax; }

                ret = m_pcDev.MV_CC_SetFloatValue_NET("DigitalShift", shift) == MyCamera.MV_OK;
                if (ret)
                {
                    Config.CameraParamInfo.DigitalShift = (int)shift;
                }
            }

            return ret;
        }

        #endregion

        public override OperationResult<Bitmap> FetchImage(uint timeoutInMs, Action action)
        {
            // The action runs only after a successful fetch, never on a timeout or an error.
            OperationResult<Bitmap> oRet = FetchImage(timeoutInMs);
            if (oRet.Success) { action(); }

            return oRet;
        }

        public override OperationResult<Bitmap> FetchImage(uint nFetchTimeOutMS)
        {
            // Starts as a failure; only the path that fills the Bitmap sets Data and success.
            OperationResult<Bitmap> oRet = new OperationResult<Bitmap> { Success = false };
            Bitmap bmp = null;
            bool ret = true;

            if (!Started)
            {
                oRet.Success = false;
                oRet.Message = "相机没有启动";
                return oRet;
            }

            if (Width <= 0 || Height <= 0)
            {
                oRet.Success = false;
                oRet.Message = $"相机分辨率设置不正确：Width={Width}，Height={Height}";
                return oRet;
            }

            // A successful wait consumes the auto-reset signal, so a second FetchImage without a
            // new frame waits until the timeout.
            if (m_pcImgEvent.WaitOne((int)nFetchTimeOutMS))
            {
                try
                {
                    // m_pcCurFmt is the format the callback set for the last frame it handled:
                    // 8bpp indexed, 16bpp grayscale or 24bpp RGB.
                    bmp = new Bitmap((int)Width, (int)Height, m_pcCurFmt);
                }
                catch (Exception ex)
                {
                    LoggerHelper.Error($"HikVisionCamera {Id} New Bitmap Error, Width={Width}, Height={Height}, PixelFormat={m_pcCurFmt}", ex);
                    oRet.Success = false;
                    oRet.Message = $"图像初始化错误：{ex.Message}";
                    return oRet;
                }
                // Indexed 8-bit bitmaps get a linear gray palette, entry i = (i, i, i), so byte
                // values display as gray levels. The palette is edited and assigned back because
                // Bitmap.Palette returns a copy.
                if (bmp.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    ColorPalette colorPalette = bmp.Palette;
                    for (int i = 0; i < colorPalette.Entries.Length; i++)
                    {
                        colorPalette.Entries[i] = System.Drawing.Color.FromArgb(i, i, i);
                    }
                    bmp.Palette = colorPalette;
                }

                // GDI+ rounds each row up to a multiple of four bytes, the same padding the
                // callback uses, so Stride × Height matches the buffer. For a width of 1001, Mono8
                // gives a stride of 1004, 16-bit gray 2004 and 24-bit RGB 3004.
                BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
                // FetchImage takes the ready buffer by swapping it into m_pcCurBmpTmp1. The
                // callback only ever writes m_pcCurBmpTmp, so it can keep converting new frames
                // while this thread copies out of m_pcCurBmpTmp1 under the lock.
                lock (m_pcLockerForBmp)
                {
                    IntPtr tmp = m_pcCurBmp;
                    m_pcCurBmp = m_pcCurBmpTmp1;
                    m_pcCurBmpTmp1 = tmp;
                    // The copy length is the Bitmap's own Stride × Height, read from the buffer
                    // just swapped into m_pcCurBmpTmp1.
                    memcpy(bmpData.Scan0, m_pcCurBmpTmp1, (uint)(bmpData.Stride * bmpData.Height));
                }

                // Unlocking commits the copied bytes to the Bitmap, so it must follow the copy and
                // come before the optional flip.
                bmp.UnlockBits(bmpData);

                if (Config.CameraParamInfo.FlipH || Config.CameraParamInfo.FlipV)
                {
                    // Flipping works on the finished managed Bitmap and may replace it, which is
                    // why it is passed by ref.
                    PictureFormatTransformCaller.PictureFormatTransform.Instance.FlipBmp(ref bmp, Config.CameraParamInfo.FlipH, Config.CameraParamInfo.FlipV);
                }
                // Tag carries the time the callback accepted the frame, before conversion began.
                bmp.Tag = _grabTime;
            }
            else
            {
                oRet.Success = false;
                oRet.Message = $"取图超时{nFetchTimeOutMS}ms";
                return oRet;
            }

            oRet.Data = bmp;
            // ret is never changed from true, so reaching here always reports success.
            oRet.Success = ret;
            return oRet;
        }

        #region 图像转换&回调函数

        /// <summary>
        /// 相机取图回调函数
        /// </summary>
        /// <param name="pData"></param>
        /// <param name="pFrameInfo"></param>
        /// <param name="pUser"></param>
        private void OnImageGrabbed(IntPtr pData, ref MyCamera.MV_FRAME_OUT_INFO pFrameInfo, IntPtr pUser)
        {
            int tick = Environment.TickCount;
            // Called by the SDK for each grabbed frame. A frame whose size differs from Width and
            // Height is logged and dropped without a signal, so FetchImage keeps waiting. This
            // also keeps the row copies inside buffers sized from those properties.
            if (pFrameInfo.nWidth != Width || pFrameInfo.nHeight != Height)
            {
                LoggerHelper.Debug(string.Format("帧中图像大小({0},{1})和所设图像大小({2},{3})不符.", pFrameInfo.nWidth, pFrameInfo.nHeight, Width, Height));
                return;
            }

            // The grab time is taken after the size check, so dropped frames do not change it.
            _grabTime = DateTime.Now;
            // This is the format for the Mono8 branch; each later branch overwrites it.
            m_pcCurFmt = PixelFormat.Format8bppIndexed;
            //获取图像
            if (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono8)
            {
                // Rows are padded to a multiple of four bytes to match GDI+ strides: ((Width + 3)
                // >> 2) << 2 turns 1001 into 1004 and leaves 1024 unchanged.
                int newDataLen = (int)((Width + 3) >> 2) << 2;
                // Buffers are reallocated only when the padded image size changes. All three are
                // freed and allocated together under the lock, so FetchImage's swap sees either
                // the old three pointers or the new three.
                if (newDataLen * Height != CurBmpLen)
                {
                    lock (m_pcLockerForBmp)
                    {
                        if (m_pcCurBmp != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(m_pcCurBmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                        }
                        CurBmpLen = newDataLen * (int)Height;
                        m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                    }
                }
                // Each source row is Width bytes without padding. It is copied to the start of a
                // padded destination row, and the padding bytes are left unwritten.
                for (int row = 0; row < (int)Height; row++)
                {
                    memcpy(IntPtr.Add(m_pcCurBmpTmp, row * newDataLen), IntPtr.Add(pData, row * (int)Width), (uint)Width);
                }
            }
            else if (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono10
                     || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono12
                     || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono16)
            {
                // 10-, 12- and 16-bit mono frames arrive as two bytes per pixel and become 16-bit
                // grayscale. The row length is 2 × Width padded, e.g. 1001 → 2004.
                m_pcCurFmt = PixelFormat.Format16bppGrayScale;
                int newDataLen = (int)(Width * 2 + 3) >> 2 << 2;
                if (newDataLen * Height != CurBmpLen)
                {
                    lock (m_pcLockerForBmp)
                    {
                        if (m_pcCurBmp != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(m_pcCurBmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                        }
                        CurBmpLen = newDataLen * (int)Height;
                        m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                    }
                }
                for (int row = 0; row < (int)Height; row++)
                {
                    memcpy(IntPtr.Add(m_pcCurBmpTmp, row * newDataLen), IntPtr.Add(pData, row * (int)Width * 2), Width * 2);
                }

                // 10- and 12-bit samples are rescaled in place by the library routines; 16-bit
                // data is used as copied.
                if (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono10)
                {
                    PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray10_To_Gray16(m_pcCurBmpTmp, newDataLen, (int)Width, (int)Height);
                }
                else if (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono12)
                {
                    PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray12_To_Gray16(m_pcCurBmpTmp, newDataLen, (int)Width, (int)Height);
                }
            }
            else if (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerBG10
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerBG12
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerBG16
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGB10
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGB12
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGB16
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGR10
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGR12
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGR16
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerRG10
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerRG12
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerRG16)
            {
                // High-bit-depth Bayer frames are handled like 16-bit mono. The mosaic is copied
                // and rescaled but not demosaiced, so the result is a single-channel 16-bit image.
                m_pcCurFmt = PixelFormat.Format16bppGrayScale;
                int newDataLen = (int)(Width * 2 + 3) >> 2 << 2;
                if (newDataLen * Height != CurBmpLen)
                {
                    lock (m_pcLockerForBmp)
                    {
                        if (m_pcCurBmp != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(m_pcCurBmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                        }
                        CurBmpLen = newDataLen * (int)Height;
                        m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                    }
                }
                for (int row = 0; row < (int)Height; row++)
                {
                    memcpy(IntPtr.Add(m_pcCurBmpTmp, row * newDataLen), IntPtr.Add(pData, row * (int)Width * 2), Width * 2);
                }
                // The depth test mirrors the mono branch: the 10-bit Bayer variants use
                // Gray10_To_Gray16 and the 12-bit ones use Gray12_To_Gray16.
                if (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerBG10
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGB10
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGR10
                    || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerRG10)
                {
                    PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray10_To_Gray16(m_pcCurBmpTmp, newDataLen, (int)Width, (int)Height);
                }
                else if (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerBG12
                     || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGB12
                     || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGR12
                     || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerRG12)
                {
                    PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray12_To_Gray16(m_pcCurBmpTmp, newDataLen, (int)Width, (int)Height);
                }
            }
            else
            {
                // All remaining types default to 24-bit output with rows of 3 × Width padded, e.g.
                // 1001 → 3004.
                m_pcCurFmt = PixelFormat.Format24bppRgb;
                int newDataLen = (int)(Width * 3 + 3) >> 2 << 2;
                // For 8-bit Bayer input with Bayer-to-gray enabled, the output is an 8-bit indexed
                // image, so the row length shrinks to the 1-byte padded size.
                if (Config.Bayer2GrayConfig.ApplyBayer2Gray
                    && (pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGR8
                        || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerRG8
                        || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGB8
                        || pFrameInfo.enPixelType == MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerBG8))
                {
                    m_pcCurFmt = PixelFormat.Format8bppIndexed;
                    newDataLen = (int)(Width + 3) >> 2 << 2;
                }
                if (newDataLen * Height != CurBmpLen)
                {
                    lock (m_pcLockerForBmp)
                    {
                        if (m_pcCurBmp != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(m_pcCurBmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp);
                            Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                        }
                        CurBmpLen = newDataLen * (int)Height;
                        m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                        m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                    }
                }
                // Each case writes the finished image into m_pcCurBmpTmp with row length
                // newDataLen, ahead of the common swap at the end.
                switch (pFrameInfo.enPixelType)
                {
                    case MyCamera.MvGvspPixelType.PixelType_Gvsp_RGB8_Packed:
                        {
                            for (int row = 0; row < (int)Height; row++)
                            {
                                memcpy(IntPtr.Add(m_pcCurBmpTmp, row * newDataLen), IntPtr.Add(pData, row * (int)Width * 3), Width * 3);
                            }
                            // RGB8 is copied row by row and then passed to Exg_RB. BGR8 below gets
                            // the same copy without that call.
                            PictureFormatTransformCaller.PictureFormatTransform.Instance.Exg_RB(m_pcCurBmpTmp, (int)Width, (int)Height);
                            break;
                        }
                    case MyCamera.MvGvspPixelType.PixelType_Gvsp_BGR8_Packed:
                        {
                            for (int row = 0; row < (int)Height; row++)
                            {
                                memcpy(IntPtr.Add(m_pcCurBmpTmp, row * newDataLen), IntPtr.Add(pData, row * (int)Width * 3), Width * 3);
                            }
                            break;
                        }
                    // Each 8-bit Bayer case passes its own BayerType to the library: GR8 → GBRG,
                    // RG8 → BGGR, GB8 → RGGB, BG8 → GRBG. The four cases are otherwise the same,
                    // so keep these pairs intact when editing any one of them.
                    case MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGR8:
                        {
                            // Three paths. Bayer-to-gray with a colour space other than GRAY
                            // demosaics to 24-bit and then reduces with DIB2GrayExtDll. GRAY uses
                            // BayerToGrayExt to write 8-bit gray directly. With Bayer-to-gray off,
                            // BayerToColor24 writes a 24-bit image.
                            if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                            {
                                if (Config.Bayer2GrayConfig.ColorSpace != ColorSpace.GRAY)
                                {
                                    // The 24-bit intermediate goes into m_pcCurBmpTmp1, so all
                                    // three buffers are first sized for a 24-bit frame, tmpMemSize
                                    // × Height.
                                    m_pcCurFmt = PixelFormat.Format24bppRgb;
                                    int tmpMemSize = (int)(Width * 3 + 3) >> 2 << 2;
                                    if (tmpMemSize * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            if (m_pcCurBmp != IntPtr.Zero)
                                            {
                                                Marshal.FreeHGlobal(m_pcCurBmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                                            }
                                            CurBmpLen = tmpMemSize * (int)Height;
                                            m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                                        }
                                    }

                                    // colorMode follows the first channel flag that is set, B
                                    // before G, and is otherwise 5; LCL0 shifts the same choice to
                                    // 6, 7 or 8. For example, UseChannelB false and UseChannelG
                                    // true give 4, or 7 under LCL0.
                                    int colorMode = Config.Bayer2GrayConfig.UseChannelB ? 3 : Config.Bayer2GrayConfig.UseChannelG ? 4 : 5;
                                    if (Config.Bayer2GrayConfig.ColorSpace == ColorSpace.LCL0)
                                    {
                                        colorMode = Config.Bayer2GrayConfig.UseChannelB ? 6 : Config.Bayer2GrayConfig.UseChannelG ? 7 : 8;
                                    }

                                    // Gamma[0..2] from Config feed the demosaic. The three
                                    // trailing 1 arguments are passed unchanged.
                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.GBRG, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp1, (int)tmpMemSize, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                                    // ApplyBayer2Gray is already true on this path, so the output
                                    // here is always 8-bit indexed, with rows of Width padded to
                                    // four bytes.
                                    if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                                    {
                                        m_pcCurFmt = PixelFormat.Format8bppIndexed;
                                        newDataLen = (int)(Width + 3) >> 2 << 2;
                                    }
                                    // Only CurBmpLen changes, to the 8-bit size; the buffers keep
                                    // their larger 24-bit allocation.
                                    if (newDataLen * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            CurBmpLen = newDataLen * (int)Height;
                                        }
                                    }
                                    // Reads the 24-bit image from m_pcCurBmpTmp1 with row length
                                    // tmpMemSize and writes 8-bit rows of newDataLen into
                                    // m_pcCurBmpTmp.
                                    DllInterface.DIB2GrayExtDll(m_pcCurBmpTmp1, m_pcCurBmpTmp, (int)Width, tmpMemSize, newDataLen, (int)Height, colorMode);

                                }
                                else
                                {
                                    // The R, G and B channel flags and the Average mix test are
                                    // passed straight to BayerToGrayExt, which writes rows of
                                    // newDataLen into m_pcCurBmpTmp.
                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToGrayExt(PictureFormatTransformCaller.PictureFormatTransform.BayerType.GBRG,
                                        pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height,
                                        Config.Bayer2GrayConfig.UseChannelR, Config.Bayer2GrayConfig.UseChannelG, Config.Bayer2GrayConfig.UseChannelB,
                                        Config.Bayer2GrayConfig.Type == Bayer2GrayConfig.ChannelMixType.Average);
                                }
                            }
                            else
                            {
                                // Without Bayer-to-gray, the demosaic writes the 24-bit image
                                // straight into m_pcCurBmpTmp with rows of newDataLen.
                                PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.GBRG, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                            }
                            break;
                        }
                    // Same three paths as the BayerGR8 case, with BayerType.BGGR.
                    case MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerRG8:
                        {
                            if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                            {
                                if (Config.Bayer2GrayConfig.ColorSpace != ColorSpace.GRAY)
                                {
                                    m_pcCurFmt = PixelFormat.Format24bppRgb;
                                    int tmpMemSize = (int)(Width * 3 + 3) >> 2 << 2;
                                    if (tmpMemSize * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            if (m_pcCurBmp != IntPtr.Zero)
                                            {
                                                Marshal.FreeHGlobal(m_pcCurBmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                                            }
                                            CurBmpLen = tmpMemSize * (int)Height;
                                            m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                                        }
                                    }
                                    int colorMode = Config.Bayer2GrayConfig.UseChannelB ? 3 : Config.Bayer2GrayConfig.UseChannelG ? 4 : 5;
                                    if (Config.Bayer2GrayConfig.ColorSpace == ColorSpace.LCL0)
                                    {
                                        colorMode = Config.Bayer2GrayConfig.UseChannelB ? 6 : Config.Bayer2GrayConfig.UseChannelG ? 7 : 8;
                                    }

                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.BGGR, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp1, (int)tmpMemSize, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                                    if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                                    {
                                        m_pcCurFmt = PixelFormat.Format8bppIndexed;
                                        newDataLen = (int)(Width + 3) >> 2 << 2;
                                    }
                                    if (newDataLen * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            CurBmpLen = newDataLen * (int)Height;
                                        }
                                    }
                                    DllInterface.DIB2GrayExtDll(m_pcCurBmpTmp1, m_pcCurBmpTmp, (int)Width, tmpMemSize, newDataLen, (int)Height, colorMode);

                                }
                                else
                                {
                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToGrayExt(PictureFormatTransformCaller.PictureFormatTransform.BayerType.BGGR,
                                        pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height,
                                        Config.Bayer2GrayConfig.UseChannelR, Config.Bayer2GrayConfig.UseChannelG, Config.Bayer2GrayConfig.UseChannelB,
                                        Config.Bayer2GrayConfig.Type == Bayer2GrayConfig.ChannelMixType.Average);
                                }
                            }
                            else
                            {
                                PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.BGGR, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                            }
                            break;
                        }
                    // Same three paths again, with BayerType.RGGB.
                    case MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerGB8:
                        {
                            if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                            {
                                if (Config.Bayer2GrayConfig.ColorSpace != ColorSpace.GRAY)
                                {
                                    m_pcCurFmt = PixelFormat.Format24bppRgb;
                                    int tmpMemSize = (int)(Width * 3 + 3) >> 2 << 2;
                                    if (tmpMemSize * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            if (m_pcCurBmp != IntPtr.Zero)
                                            {
                                                Marshal.FreeHGlobal(m_pcCurBmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                                            }
                                            CurBmpLen = tmpMemSize * (int)Height;
                                            m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                                        }
                                    }
                                    int colorMode = Config.Bayer2GrayConfig.UseChannelB ? 3 : Config.Bayer2GrayConfig.UseChannelG ? 4 : 5;
                                    if (Config.Bayer2GrayConfig.ColorSpace == ColorSpace.LCL0)
                                    {
                                        colorMode = Config.Bayer2GrayConfig.UseChannelB ? 6 : Config.Bayer2GrayConfig.UseChannelG ? 7 : 8;
                                    }

                                    // Prints seconds and milliseconds (ssfff) to the console
                                    // before the demosaic, and again after the gray reduction
                                    // below.
                                    Console.WriteLine($"{DateTime.Now:ssfff}");
                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.RGGB, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp1, (int)tmpMemSize, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                                    if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                                    {
                                        m_pcCurFmt = PixelFormat.Format8bppIndexed;
                                        newDataLen = (int)(Width + 3) >> 2 << 2;
                                    }
                                    if (newDataLen * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            CurBmpLen = newDataLen * (int)Height;
                                        }
                                    }
                                    DllInterface.DIB2GrayExtDll(m_pcCurBmpTmp1, m_pcCurBmpTmp, (int)Width, tmpMemSize, newDataLen, (int)Height, colorMode);
                                    Console.WriteLine($"{DateTime.Now:ssfff}");

                                }
                                else
                                {
                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToGrayExt(PictureFormatTransformCaller.PictureFormatTransform.BayerType.RGGB,
                                        pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height,
                                        Config.Bayer2GrayConfig.UseChannelR, Config.Bayer2GrayConfig.UseChannelG, Config.Bayer2GrayConfig.UseChannelB,
                                        Config.Bayer2GrayConfig.Type == Bayer2GrayConfig.ChannelMixType.Average);
                                }
                            }
                            else
                            {
                                PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.RGGB, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                            }
                            break;
                        }
                    // Same three paths, with BayerType.GRBG.
                    case MyCamera.MvGvspPixelType.PixelType_Gvsp_BayerBG8:
                        {
                            if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                            {
                                if (Config.Bayer2GrayConfig.ColorSpace != ColorSpace.GRAY)
                                {
                                    m_pcCurFmt = PixelFormat.Format24bppRgb;
                                    int tmpMemSize = (int)(Width * 3 + 3) >> 2 << 2;
                                    if (tmpMemSize * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            if (m_pcCurBmp != IntPtr.Zero)
                                            {
                                                Marshal.FreeHGlobal(m_pcCurBmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp);
                                                Marshal.FreeHGlobal(m_pcCurBmpTmp1);
                                            }
                                            CurBmpLen = tmpMemSize * (int)Height;
                                            m_pcCurBmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp = Marshal.AllocHGlobal(CurBmpLen);
                                            m_pcCurBmpTmp1 = Marshal.AllocHGlobal(CurBmpLen);
                                        }
                                    }
                                    int colorMode = Config.Bayer2GrayConfig.UseChannelB ? 3 : Config.Bayer2GrayConfig.UseChannelG ? 4 : 5;
                                    if (Config.Bayer2GrayConfig.ColorSpace == ColorSpace.LCL0)
                                    {
                                        colorMode = Config.Bayer2GrayConfig.UseChannelB ? 6 : Config.Bayer2GrayConfig.UseChannelG ? 7 : 8;
                                    }

                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.GRBG, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp1, (int)tmpMemSize, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                                    if (Config.Bayer2GrayConfig.ApplyBayer2Gray)
                                    {
                                        m_pcCurFmt = PixelFormat.Format8bppIndexed;
                                        newDataLen = (int)(Width + 3) >> 2 << 2;
                                    }
                                    if (newDataLen * Height != CurBmpLen)
                                    {
                                        lock (m_pcLockerForBmp)
                                        {
                                            CurBmpLen = newDataLen * (int)Height;
                                        }
                                    }
                                    DllInterface.DIB2GrayExtDll(m_pcCurBmpTmp1, m_pcCurBmpTmp, (int)Width, tmpMemSize, newDataLen, (int)Height, colorMode);

                                }
                                else
                                {
                                    PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToGrayExt(PictureFormatTransformCaller.PictureFormatTransform.BayerType.GRBG,
                                        pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height,
                                        Config.Bayer2GrayConfig.UseChannelR, Config.Bayer2GrayConfig.UseChannelG, Config.Bayer2GrayConfig.UseChannelB,
                                        Config.Bayer2GrayConfig.Type == Bayer2GrayConfig.ChannelMixType.Average);
                                }
                            }
                            else
                            {
                                PictureFormatTransformCaller.PictureFormatTransform.Instance.BayerToColor24(PictureFormatTransformCaller.PictureFormatTransform.BayerType.GRBG, bRGB: false,
                                pData, (int)Width, m_pcCurBmpTmp, (int)newDataLen, (int)Width, (int)Height, Config.CameraParamInfo.Gamma[0], Config.CameraParamInfo.Gamma[1], Config.CameraParamInfo.Gamma[2], 1, 1, 1);
                            }
                            break;
                        }
                    case MyCamera.MvGvspPixelType.PixelType_Gvsp_YUV422_YUYV_Packed:
                        {
                            // YUYV is converted directly into the write buffer. The buffer is
                            // sized as 24-bit.
                            PictureFormatTransformCaller.PictureFormatTransform.Instance.YUV422Packed_To_DIB(YUV422_Type.YUYV, pData, m_pcCurBmpTmp, (int)Width, (int)Height);
                            break;
                        }
                    default:
                        {
                            // Unhandled formats are logged, and the method returns before the swap
                            // and Set. No frame is published, so a waiting FetchImage runs into
                            // its timeout; m_pcCurFmt has already been set to 24-bit.
                            LoggerHelper.Error($"不支持的像素格式：{pFrameInfo.enPixelType}");
                            return;
                        }
                }
            }
            // The freshly written buffer becomes m_pcCurBmp, and the previously published one
            // becomes the next write target. FetchImage swaps m_pcCurBmp out under the same lock,
            // so it takes the newest published frame, and earlier frames that were never fetched
            // are overwritten.
            lock (m_pcLockerForBmp)
            {
                IntPtr tmp = m_pcCurBmpTmp;
                m_pcCurBmpTmp = m_pcCurBmp;
                m_pcCurBmp = tmp;
            }
            // Set after the swap and outside the lock. With an auto-reset event, several frames
            // before one fetch produce a single wake-up.
            m_pcImgEvent.Set();
        }
        #endregion

        /// <summary>
        /// Returns eight values as min/max pairs: [0,1] Gain, [2,3] Gamma, [4,5] TriggerDelay and
        /// [6,7] DigitalShift. A pair that cannot be read stays 0, and all eight stay 0 when there
        /// is no handle.
        /// </summary>
        public override List<float> GetParamLimit()
        {
            List<float> limit = new List<float>();
            for (int i = 0; i < 8; i++)
            {
                limit.Add(0f);
            }
            if (m_pcDev == null)
            {
                return limit;
            }

            // One struct is reused for all four reads; each successful read overwrites both fields
            // taken from it.
            MyCamera.MVCC_FLOATVALUE camera_param = new MyCamera.MVCC_FLOATVALUE();
            if (MyCamera.MV_OK == m_pcDev.MV_CC_GetFloatValue_NET("Gain", ref camera_param))
            {
                limit[0] = camera_param.fMin;
                limit[1] = camera_param.fMax;
            }

            if (MyCamera.MV_OK == m_pcDev.MV_CC_GetFloatValue_NET("Gamma", ref camera_param))
            {
                limit[2] = camera_param.fMin;
                limit[3] = camera_param.fMax;
            }

            if (MyCamera.MV_OK == m_pcDev.MV_CC_GetFloatValue_NET("TriggerDelay", ref camera_param))
            {
                limit[4] = camera_param.fMin;
                limit[5] = camera_param.fMax;
            }

            if (MyCamera.MV_OK == m_pcDev.MV_CC_GetFloatValue_NET("DigitalShift", ref camera_param))
            {
                limit[6] = camera_param.fMin;
                limit[7] = camera_param.fMax;
            }
            return limit;
        }

        #region Private Member Variables
        /// <summary>
        /// Holds the callback delegate registered in Start so it stays reachable while the SDK may
        /// call it.
        /// </summary>
        private MyCamera.cbOutputdelegate m_fnCamCB;
        /// <summary>
        /// SDK handle. It is null only when the parameterless constructor was used, which is the
        /// case the null checks guard.
        /// </summary>
        private MyCamera m_pcDev;
        /// <summary>
        /// Created in Connect, set by OnImageGrabbed after each published frame, waited on by
        /// FetchImage, and reset by Stop and SoftTrigger.
        /// </summary>
        private AutoResetEvent m_pcImgEvent;
        /// <summary>
        /// Guards the three buffer pointers and CurBmpLen during swaps, reallocation and freeing.
        /// </summary>
        readonly object m_pcLockerForBmp = new object();
        /// <summary>
        /// The most recently published frame, put here by the callback's final swap and taken by
        /// FetchImage's swap.
        /// </summary>
        IntPtr m_pcCurBmp = IntPtr.Zero;
        /// <summary>
        /// The buffer the callback converts the next frame into.
        /// </summary>
        IntPtr m_pcCurBmpTmp = IntPtr.Zero;
        /// <summary>
        /// The buffer FetchImage copies from after its swap; the colour-to-gray Bayer path also
        /// uses it as its 24-bit intermediate.
        /// </summary>
        IntPtr m_pcCurBmpTmp1 = IntPtr.Zero;
        /// <summary>
        /// The Bitmap format the callback chose for the last frame; FetchImage creates its Bitmap
        /// with it.
        /// </summary>
        PixelFormat m_pcCurFmt = PixelFormat.Format8bppIndexed;
        /// <summary>
        /// Byte size compared against each frame to decide reallocation; 0 means no buffers, as
        /// after Disconnect.
        /// </summary>
        int CurBmpLen = 0;
        /// <summary>
        /// Time the last size-matching frame was accepted; FetchImage copies it into the Bitmap's
        /// Tag.
        /// </summary>
        private DateTime _grabTime = DateTime.Now;
        #endregion
    }
}
