/*
 * Default camera implementation meant to be overridden per device: most getters return fixed
 * defaults and most setters return true without touching hardware. Connect and Start set the
 * Connected and Started flags, Disconnect and Stop clear them, and Init and Uninit chain these
 * calls in order. LoadCameraParam copies the camera's current settings into Config, and
 * StoreCameraParam pushes Config back through the setters, so both rely on Config being assigned
 * first. The base 2D fetch reports failure, while the base 3D fetch reports success with no data.
 * The string constants name device features and their enumerated values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Runtime.InteropServices;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Common;
using Newtonsoft.Json;
using SysaLix.EVSCore.Common.Property;
using System.Threading.Tasks;

namespace SysaLix.EVSCore.Camera
{
    public abstract class BaseCamera : CPeripheral, ICamera
    {
        /// <summary>
        /// Chains to the full constructor with a new CameraModel and an empty id.
        /// </summary>
        public BaseCamera()
           : this(new CameraModel())
        {
        }

        public BaseCamera(ICameraModel model)
            : this(model, "")
        {
        }

        public BaseCamera(ICameraModel model, string id)
        {
            Model = model;
            Id = id;
        }

        public PropertyValueCollection Properties { get; } = new PropertyValueCollection();

        [JsonIgnore]
        public uint DeviceIndex { get; set; }

        /// <summary>
        /// Cache filled once by GetSupportedPixelFormats.
        /// </summary>
        [JsonIgnore]
        protected List<string> SupportedPixelFormats { get; set; } = new List<string>();

        public uint Width { get; protected set; }

        public uint Height { get; protected set; }

        /// <summary>
        /// Must be assigned before LoadCameraParam, SetWhiteBalanceType, SetWhiteBalance or the
        /// parameterless fetches; of these members, only StoreCameraParam checks it for null, and
        /// it does so after connecting.
        /// </summary>
        [JsonIgnore]
        public ICameraConfig Config { get; set; }

        [JsonIgnore]
        public long Sequence { get; set; }

        /// <summary>
        /// Feature names and enumerated values used as string keys, such as the default trigger
        /// sources and the white-balance type "None".
        /// </summary>
        public const string PROPERTY_WIDTH = "Width";
        public const string PROPERTY_HEIGHT = "Height";
        public const string PROPERTY_PIXEL_FORMAT = "PixelFormat";
        public const string PROPERTY_GAMMA_ENABLE = "GammaEnable";
        public const string PROPERTY_GAMMA = "Gamma";
        public const string PROPERTY_GAMMA_ABS = "GammaAbs";
        public const string PROPERTY_GAIN = "Gain";
        public const string PROPERTY_GAIN_RAW = "GainRaw";
        public const string PROPERTY_GAIN_AUTO = "GainAuto";
        public const string PROPERTY_EXPOSURE_AUTO = "ExposureAuto";
        public const string PROPERTY_EXPOSURE_TIME = "ExposureTime";
        public const string PROPERTY_EXPOSURE_TIME_ABS = "ExposureTimeAbs";
        public const string PROPERTY_TRIGGER_DELAY = "TriggerDelay";
        public const string PROPERTY_TRIGGER_DELAY_ABS = "TriggerDelayAbs";
        public const string PROPERTY_DIGITAL_SHIFT = "DigitalShift";
        public const string PROPERTY_BALANCE_WHITE_AUTO = "BalanceWhiteAuto";
        public const string PROPERTY_BALANCE_RATIO_SELECTOR = "BalanceRatioSelector";
        public const string PROPERTY_BALANCE_RATIO = "BalanceRatio";
        public const string PROPERTY_BALANCE_RATIO_ABS = "BalanceRatioAbs";
        public const string PROPERTY_TRIGGER_MODE = "TriggerMode";
        public const string PROPERTY_HARDWARE = "Hardware";
        public const string PROPERTY_SOFTWARE = "Software";
        public const string PROPERTY_TRIGGER_SOURCE = "TriggerSource";
        public const string PROPERTY_TRIGGER_SOFTWARE = "TriggerSoftware";
        public const string PROPERTY_TRIGGER_ACTIVATION = "TriggerActivation";
        public const string PROPERTY_LINE0 = "Line0";
        public const string PROPERTY_LINE1 = "Line1";
        public const string PROPERTY_RISING_EDGE = "RisingEdge";
        public const string PROPERTY_FALLING_EDGE = "FallingEdge";
        public const string PROPERTY_ACQUISITION_MODE = "AcquisitionMode";
        public const string PROPERTY_ACQUISITION_FRAME_RATE_ENABLE = "AcquisitionFrameRateEnable";
        public const string PROPERTY_ACQUISITION_FRAME_COUNT = "AcquisitionFrameCount";
        public const string PROPERTY_ACQUISITION_ABORT = "AcquisitionAbort";
        public const string PROPERTY_ACQUISITION_START = "AcquisitionStart";
        public const string PROPERTY_ACQUISITION_STOP = "AcquisitionStop";
        public const string PROPERTY_FRAME_START = "FrameStart";
        public const string PROPERTY_FRAME_STOP = "FrameStop";
        public const string PROPERTY_CONTINUOUS = "Continuous";
        public const string PROPERTY_ONCE = "Once";
        public const string PROPERTY_NONE = "None";
        public const string PROPERTY_OFFSET_X = "OffsetX";
        public const string PROPERTY_OFFSET_Y = "OffsetY";
        public const string PROPERTY_ON = "On";
        public const string PROPERTY_OFF = "Off";
        public const string PROPERTY_RED = "Red";
        public const string PROPERTY_GREEN = "Green";
        public const string PROPERTY_BLUE = "Blue";

        /// <summary>
        /// Nothing in this class assigns State, so it keeps its type's default value.
        /// </summary>
        [JsonIgnore]
        public CameraState State { get; }

        [JsonIgnore]
        public bool Connected { get; set; }

        [JsonIgnore]
        public bool Started { get; set; }

        #region 3D
        /// <summary>
        /// Requires Model to be a CameraModel; any other ICameraModel throws InvalidCastException
        /// here.
        /// </summary>
        [JsonIgnore]
        public bool Is3DCamera => ((CameraModel)(object)Model).Is3DCamera;

        [JsonIgnore]
        public Image3D Image3D = new Image3D();
        /// <summary>
        /// Buffer for Z values that starts empty, is resized by ResetArraySize and is zeroed by
        /// ClearArraySize.
        /// </summary>
        protected short[] _zValues = new short[0];
        /// <summary>
        /// Starts unsignaled; each Set releases one waiting thread and then resets automatically.
        /// </summary>
        protected AutoResetEvent _scanDataEvent = new AutoResetEvent(false);
        #endregion

        public int Port { get; set; }

        /// <summary>
        /// Binds the C memcpy exported by ntdll with the cdecl convention; it copies size bytes
        /// from src to dest and returns dest.
        /// </summary>
        [DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr memcpy(IntPtr dest, IntPtr src, uint size);

        public virtual InputProperty[] GetPropertyMetadata()
        {
            return new InputProperty[0];
        }

        /// <summary>
        /// The base version reports success with code "0"; the object built is an
        /// OperationResult&lt;Bitmap&gt; with no Data, returned as a plain OperationResult.
        /// </summary>
        public virtual OperationResult ApplyProperty(InputProperty property)
        {
            return new OperationResult<Bitmap>()
            {
                Success = true,
                Code = "0",
                Message = "SUCCESS",
            };
        }

        public virtual void ApplyProperties()
        {

        }

        /// <summary>
        /// Start is attempted only after Connect succeeds, so the result is either Connect's
        /// failure or Start's outcome.
        /// </summary>
        public virtual OperationResult Init()
        {
            var connRes = Connect();
            if (connRes.Success)
                connRes = Start();

            return connRes;
        }

        /// <summary>
        /// Stop runs before Disconnect, and Disconnect runs once the camera is no longer started;
        /// a camera that fails to stop stays connected.
        /// </summary>
        public virtual OperationResult Uninit()
        {
            var res = Stop();
            // This tests the Started flag, not res.Success, so an override of Stop that fails but
            // clears Started still disconnects, and Disconnect's result is then returned instead
            // of Stop's.
            if (!Started)
                res = Disconnect();

            return res;
        }

        public virtual OperationResult Connect()
        {
            // The base version only records the flag; device subclasses override it to open the
            // hardware.
            Connected = true;

            return new OperationResult() { Success = true };
        }

        public virtual OperationResult Disconnect()
        {
            Connected = false;

            return new OperationResult() { Success = true };
        }

        public virtual CameraIpInfo GetCameraIpInfo()
        {
            return null;
        }

        public virtual bool SetCameraIpInfo(CameraIpInfo ipInfo)
        {
            return true;
        }

        public virtual OperationResult Start()
        {
            Started = true;

            return new OperationResult() { Success = true };
        }

        public virtual OperationResult Stop()
        {
            Started = false;

            return new OperationResult() { Success = true };
        }

        /// <summary>
        /// Reallocates only when the length differs; Array.Resize keeps existing values up to the
        /// shorter length and zero-fills new slots, so resizing from 4 to 6 keeps the first four
        /// and adds two zeros, and a null buffer gets a fresh array.
        /// </summary>
        protected void ResetArraySize(int newSize)
        {
            if (_zValues != null && _zValues.Length == newSize)
                return;

            Array.Resize(ref _zValues, newSize);
        }

        /// <summary>
        /// Zeroes every element in place without reallocating; a null buffer is left alone.
        /// </summary>
        protected void ClearArraySize()
        {
            if (_zValues == null)
                return;

            Array.Clear(_zValues, 0, _zValues.Length);
        }

        /// <summary>
        /// Fills the cache once from GetSupportedPixelFormatsInternal and returns a copy; an empty
        /// result is requested again on the next call.
        /// </summary>
        public string[] GetSupportedPixelFormats()
        {
            if (SupportedPixelFormats.Count == 0)
            {
                SupportedPixelFormats.AddRange(GetSupportedPixelFormatsInternal());
            }

            return SupportedPixelFormats.ToArray();
        }

        protected abstract string[] GetSupportedPixelFormatsInternal();

        public virtual string GetPixelFormat()
        {
            return "Mono8";
        }

        public virtual bool SetPixelFormat(string format)
        {
            return true;
        }
     
        /// <summary>
        /// The default list is Software, Line0 and Line1, matching the trigger sources named by the
        /// constants.
        /// </summary>
        public virtual string[] GetSupportedTriggerSources()
        {
            return new string[] { PROPERTY_SOFTWARE, PROPERTY_LINE0, PROPERTY_LINE1 };
        }

        public virtual string GetTriggerSource()
        {
            return PROPERTY_SOFTWARE;
        }

        public virtual bool SetTriggerSource(string triggerSource)
        {
            return true;
        }

        public virtual bool IsTriggerMode()
        {
            return true;
        }

        public virtual bool SetTriggerMode(bool on)
        {
            return true;
        }

        /// <summary>
        /// Switches trigger mode on with the software source; false when either fails.
        /// </summary>
        public bool SetSoftTriggerMode()
        {
            // The && short-circuits, so the source is not changed when enabling trigger mode
            // fails.
            return SetTriggerMode(true) && SetTriggerSource(PROPERTY_SOFTWARE);
        }

        public virtual bool SoftTrigger()
        {
            return true;
        }

        public virtual int GetTriggerDelay()
        {
            return 0;
        }

        public virtual bool SetTriggerDelay(int triggerDelay)
        {
            return true;
        }

        public virtual int GetExposure()
        {
            return 0;
        }

        public virtual bool SetExposure(int expoValue)
        {
            return true;
        }

        public virtual float GetGain()
        {
            return 0;
        }

        public virtual bool SetGain(float gainValue)
        {
            return true;
        }

        public virtual bool IsGainEnabled()
        {
            return true;
        }

        public virtual float GetGamma()
        {
            return 0;
        }

        public virtual bool SetGamma(float gammaValue)
        {
            return true;
        }

        public virtual bool IsGammaEnabled()
        {
            return true;
        }

        public virtual string[] GetSupportedWhiteBalanceType()
        {
            return new string[] { PROPERTY_NONE };
        }

        public virtual string GetWhiteBalanceType()
        {
            return PROPERTY_NONE;
        }

        public virtual bool SetWhiteBalanceType(string type)
        {
            // The base version only records the type in Config, so it throws if Config is null.
            Config.CameraParamInfo.WhiteBalanceType = type;
            return true;
        }

        public virtual float[] GetWhiteBalance()
        {
            return new float[] { 1, 1, 1 };
        }

        public virtual bool SetWhiteBalance(float[] whiteBalance)
        {
            // Needs at least three entries and copies only the first three into the existing
            // Config array: {1.2, 1, 0.9, 5} stores 1.2, 1 and 0.9. Null or shorter input returns
            // false and leaves Config unchanged.
            if (whiteBalance != null && whiteBalance.Length >= 3)
            {
                Array.Copy(whiteBalance, Config.CameraParamInfo.WhiteBalance, 3);
                return true;
            }

            return false;
        }

        public virtual Rectangle GetROI()
        {
            return Rectangle.Empty;
        }

        public virtual bool SetROI(ref int offsetX, ref int offsetY, ref int width, ref int height)
        {
            return true;
        }

        public virtual float GetDigitalShift()
        {
            return 0;
        }

        public virtual bool SetDigitalShift(float shiftValue)
        {
            return true;
        }

        public virtual bool IsDigitalShiftEnabled()
        {
            return true;
        }

        /// <summary>
        /// Calls Connect every time; if it fails, Config is left untouched, otherwise each getter's
        /// value overwrites the matching Config field.
        /// </summary>
        public virtual void LoadCameraParam()
        {
            if (!Connect().Success)
                return;

            Config.CameraParamInfo.PixelFormat = GetPixelFormat();

            Config.CameraParamInfo.ROI = GetROI();

            Config.CameraParamInfo.WhiteBalanceType = GetWhiteBalanceType();

            Config.CameraParamInfo.WhiteBalance = GetWhiteBalance();

            Config.CameraParamInfo.ExposureInUs = GetExposure();

            Config.CameraParamInfo.Gain = GetGain();

            // Only the first gamma entry is read, so the other entries in Config keep their
            // values.
            Config.CameraParamInfo.Gamma[0] = GetGamma();

            Config.TriggerInfo.IsTriggerMode = IsTriggerMode();
            Config.TriggerInfo.TriggerSource = GetTriggerSource();
            Config.TriggerInfo.TriggerDelayInUs = GetTriggerDelay();
        }

        /// <summary>
        /// Writes Config back through the setters, in the order pixel format, ROI, white balance,
        /// gamma, gain, exposure and trigger settings; the setters' return values are ignored, so a
        /// rejected value does not stop the rest.
        /// </summary>
        public virtual void StoreCameraParam()
        {
            if (!Connect().Success)
                return;

            if (Config == null)
                return;

            SetPixelFormat(Config.CameraParamInfo.PixelFormat);

            int offsetX = Config.CameraParamInfo.ROI.X;
            int offsetY = Config.CameraParamInfo.ROI.Y;
            int width = Config.CameraParamInfo.ROI.Width;
            int height = Config.CameraParamInfo.ROI.Height;
            // SetROI may adjust the values through the ref parameters, but the adjusted locals are
            // discarded, not written back to Config.
            SetROI(ref offsetX, ref offsetY, ref width, ref height);

            SetWhiteBalanceType(Config.CameraParamInfo.WhiteBalanceType);

            SetWhiteBalance(Config.CameraParamInfo.WhiteBalance);

            SetGamma(Config.CameraParamInfo.Gamma[0]);

            SetGain(Config.CameraParamInfo.Gain);

            SetExposure(Config.CameraParamInfo.ExposureInUs);

            SetTriggerMode(Config.TriggerInfo.IsTriggerMode);
            SetTriggerSource(Config.TriggerInfo.TriggerSource);
            SetTriggerDelay(Config.TriggerInfo.TriggerDelayInUs);
        }

        public virtual OperationResult<Bitmap> FetchImage()
        {
            // FetchTimeoutInMs is cast to uint, so a negative setting such as -1 becomes
            // 4294967295.
            return FetchImage((uint)Config.TriggerInfo.FetchTimeoutInMs);
        }

        /// <summary>
        /// The base version always fails with no image, so cameras that capture 2D frames must
        /// override it.
        /// </summary>
        public virtual OperationResult<Bitmap> FetchImage(uint timeoutInMs)
        {
            return new OperationResult<Bitmap>()
            {
                Success = false,
            };
        }

        /// <summary>
        /// The base version ignores the action and fetches as usual; the async overload below does
        /// the same.
        /// </summary>
        public virtual OperationResult<Bitmap> FetchImage(uint timeoutInMs, Action action)
        {
            return FetchImage(timeoutInMs);
        }

        public virtual OperationResult<Bitmap> FetchImageAsync(uint timeoutInMs, Func<Task> action)
        {
            return FetchImage(timeoutInMs);
        }

        public virtual OperationResult<Image3D> FetchImage3D()
        {
            return FetchImage3D((uint)Config.TriggerInfo.FetchTimeoutInMs);
        }

        /// <summary>
        /// Success with null Data in the base version, so callers need to check Data as well as
        /// Success.
        /// </summary>
        public virtual OperationResult<Image3D> FetchImage3D(uint timeoutInMs)
        {
            return new OperationResult<Image3D>()
            {
                Success = true,
                Code = "0",
                Message = "SUCCESS",
                Data = null
            };
        }

        /// <summary>
        /// Builds a new list of eight fixed values on each call, so callers may change it freely.
        /// </summary>
        public virtual List<float> GetParamLimit()
        {
            return new List<float> { 0, 100, 0, 10, 0, 10000000, -100, 100 };
        }
    }
}
