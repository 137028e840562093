/*
 * Drives the die-cutting machine's motion card and holds the state of one detection run. Init
 * derives the frame pitch and the NG disposal offset from the settings and connects the card.
 * Start clears the per-run maps, starts one queue worker per camera flow and, online, hands the
 * trigger distance to the card, starts the trigger and NG-disposal threads and runs the belt. Stop
 * cancels _token4Start so those threads leave their loops, joins them and returns the card to
 * stand-by. A separate IO monitor thread, started on connection, polls the card's ports and
 * publishes their changes.
 */
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Cameras;
using SysaLix.EVSLib.ConcurrentCollection;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Customization;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Log;
using SysaLix.Plugin.Cameras.VirtualCamera;
using SysaLix.Plugins.LightController;
using SysaLix.ZMotion;
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static AnalyseArea.Environment;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// The machine's devices: the motion card (belt, camera triggers, X/Y/Z/U head, IO), the
    /// capture pipeline from the cameras to the engine, and the NG disposal. This part holds the
    /// state, the card connection and the threads of a run; the other parts the work.
    /// The card's program counts a camera trigger each TriggerDistance pulses of the belt (axis 0)
    /// and keeps the NG image indices handed to it in NgImageIndexBuff between HeadPos and TailPos.
    /// </summary>
    public partial class DeviceManager
    {
        /// <summary>
        /// The single instance; the private constructor keeps every caller on the same card handle
        /// and run state.
        /// </summary>
        public static DeviceManager Instance { get; } = new DeviceManager();

        /// <summary>
        /// The card's VarDeviceState, and the state reported to the data center.
        /// </summary>
        public enum DeviceState
        {
            /// <summary>
            /// The values are written to and read from the card's DeviceState variable as floats,
            /// so the numbers must match what the card's program uses.
            /// </summary>
            StandBy = 0,
            Running = 1,
            Paused = 2,
        }

        #region card user variables
        /// <summary>
        /// Names of user variables in the card's program; they are passed as strings to
        /// ZAux_Direct_GetUserVar and SetUserVar and must match the card's names exactly.
        /// </summary>
        private const string VarDeviceState = "DeviceState";
        private const string MarkPosXValue = "MarkPosX";
        private const string MarkWidth = "MarkWidth";
        private const string IsMarkState = "IsMarkState";
        private const string InkjetTimes = "InkjetTimes";
        private const string ProductOffset = "ProductOffset";
        private const string NgImageIndex = "NgImageIndex";
        private const string NgImageIndexBuff = "NgImageIndexBuff";
        /// <summary>
        /// Declared length of the card's NG index buffer.
        /// </summary>
        private const int NgImageBufferLength = 100;
        private const string NgImageConState = "NgImageConState";
        private const string NgWarning = "NgWarning";
        private const string HeadPos = "HeadPos";
        private const string TailPos = "TailPos";
        private const string AddTriggerMark = "AddTriggerMark";
        private const string TriggerDistance = "TriggerDistance";
        private const string TriggerImageIndex = "TriggerImageIndex";
        private const string LastTriggerPos = "LastTriggerPos";
        private const string TakingPhotoState = "TakingPhotoState";

        /// <summary>
        /// The taking-photo state after the last upper camera: the belt moves on, and the card's
        /// next trigger takes the first upper camera again (state 1, CCD 0).
        /// </summary>
        private const int TakingPhotoState4Move = 0;
        #endregion

        /// <summary>
        /// Every per-camera map and array below is sized or keyed 0 to CameraCount - 1.
        /// </summary>
        public const int CameraCount = 6;
        public readonly char ImageTagSeparator = '|';
        public readonly string CuttingImageDir = "CuttingImages";
        public readonly string SubImage = "SubImage";
        public readonly string BlankImageFolderName = "BlankImages";

        /// <summary>
        /// Zero means no card; MonitorIo also resets it to zero when a read fails, so
        /// ConnectMotionCard can open the card again.
        /// </summary>
        private IntPtr _motionCardHandle = IntPtr.Zero;
        /// <summary>
        /// Created here so that Stop, called before any Start, still has a source to cancel; Start
        /// replaces it for each run.
        /// </summary>
        private CancellationTokenSource _token4Start = new CancellationTokenSource();
        /// <summary>
        /// Cancelled only by Uninit; each connection gets a new source for its monitor thread.
        /// </summary>
        private CancellationTokenSource _token4Monitor;
        /// <summary>
        /// The run's worker threads, joined and cleared by Stop.
        /// </summary>
        private readonly List<Thread> _threads = new List<Thread>();
        private readonly object _obj4NumberDetected = new object();
        private readonly ConcurrentDictionary<int, int> _imageReceivedNumberMap = new ConcurrentDictionary<int, int>();
        private readonly ConcurrentDictionary<int, long> _imageSequenceMap = new ConcurrentDictionary<int, long>();
        /// <summary>
        /// Holds only keys 2 and 3; each inner map is keyed by a long sequence.
        /// </summary>
        private readonly Dictionary<int, ConcurrentDictionary<long, ICapturedImage>> _frontLightSubImageListMap = new Dictionary<int, ConcurrentDictionary<long, ICapturedImage>>
        {
            [2] = new ConcurrentDictionary<long, ICapturedImage>(),
            [3] = new ConcurrentDictionary<long, ICapturedImage>(),
        };
        private readonly ConcurrentDictionary<long, AreaInfo[]> _referenceImageAreaInfos = new ConcurrentDictionary<long, AreaInfo[]>();
        private readonly ConcurrentDictionary<int, List<float>> _workpiecePositionMap = new ConcurrentDictionary<int, List<float>>();
        private readonly ConcurrentDictionary<int, float> _lastValidHPositon = new ConcurrentDictionary<int, float>();
        private readonly ConcurrentDictionary<int, float> _lastValidVPositon = new ConcurrentDictionary<int, float>();
        /// <summary>
        /// One queue per CCD of recent capture intervals, read under a lock on the dictionary by
        /// GetMaxLatestCaptureImageTimes.
        /// </summary>
        private readonly Dictionary<int, Queue<int>> _queue4LatestCapturingImageTimes = Enumerable.Range(0, CameraCount).ToDictionary(x => x, x => new Queue<int>());
        private const int _latestTimeListCount = 10;
        private readonly ConcurrentQueue<string> _mesData = new ConcurrentQueue<string>();
        private readonly StringBuilder _sb4WorkpieceImages = new StringBuilder();
        private readonly List<string> _cuttingImageInfo = new List<string>();
        private readonly ImageFormat _rawImageFormat = ImageFormat.Bmp;
        /// <summary>
        /// Upper-camera CCD indices, sorted; Start rebuilds it and never leaves it empty.
        /// </summary>
        private List<int> _takingPhotoCcdIndexList = new List<int> { 0 };
        /// <summary>
        /// Per CCD, the number of enabled algorithm tools, counted by Start.
        /// </summary>
        private int[] _algorithmToolCount = new int[CameraCount];
        private Bitmap _referenceImage;
        /// <summary>
        /// Reset to -1 by Start, before any CCD index has been seen.
        /// </summary>
        private int _lastCcdIndex = -1;
        private long _duplicatedNumber;
        private DateTime _lastImageReceivedTime;
        /// <summary>
        /// The offline trigger count, reset by Start and raised atomically by
        /// UpdateLastTriggerImageIndex4LocalDetection.
        /// </summary>
        private int _lastTriggerImageIndex4LocalDetection;
        /// <summary>
        /// Belt position at Start, in mm, the zero point of Distance.
        /// </summary>
        private float _startPosition;
        /// <summary>
        /// Kept in mm/s; TurnOnConveyBelt converts them to pulses when the belt is started.
        /// </summary>
        private float _lowSpeed, _highSpeed;
        private bool _isMaterialOutside;
        /// <summary>
        /// Last port states read by MonitorIo; null until its first pass.
        /// </summary>
        private BitArray _inputs, _outputs;

        private DeviceManager()
        {
            // The scanner object exists from construction, so Scanner is never null even before a
            // port is opened.
            Scanner = new COMCommication();
        }

        #region state
        public DeviceState State { get; set; } = DeviceState.StandBy;

        /// <summary>
        /// The card stores the variable as a float; it is truncated to int before the cast, so 1.0
        /// reads as Running.
        /// </summary>
        public DeviceState GetDeviceState() => (DeviceState)(int)GetUserVar(VarDeviceState);

        /// <summary>
        /// True only while a handle is held, so false after a failed read in MonitorIo as well as
        /// before the first connection.
        /// </summary>
        public bool MotionCardConnected => _motionCardHandle != IntPtr.Zero;

        public Customer Customer { get; set; } = new Customer();

        public DetectionType4Mark MarkType { get; set; } = DetectionType4Mark.NormalMark;

        /// <summary>
        /// Above 0 every piece is taken as NG (always mark); -1 marks the NG pieces only.
        /// </summary>
        public int MarkTimes { get; set; } = -1;

        public bool NgDisposalResultNeedConfirmation { get; set; }

        /// <summary>
        /// Detection time of the run (stopped while paused).
        /// </summary>
        public Stopwatch StopWatch { get; } = new Stopwatch();

        /// <summary>
        /// Belt travel since the run started (mm).
        /// </summary>
        public float Distance => MotionCardConnected ? GetCurrentPosition() - _startPosition : 0;

        /// <summary>
        /// Belt travel between two camera triggers (mm): as many piece pitches as the view holds.
        /// </summary>
        public float MoveDistancePerFrame { get; private set; }

        /// <summary>
        /// A piece longer than half the view: one pitch per frame, and the feed is corrected.
        /// </summary>
        public bool IsBigWorkpiece { get; private set; }

        /// <summary>
        /// Frames from the camera to the NG disposal point.
        /// </summary>
        public int NgImageOffsetNum { get; private set; }

        public long InitSequence { get; private set; }

        public long NumberDetected { get; set; }

        public long TriggerSequence4Adjustment { get; set; } = -10;

        public Bitmap[] BlankImages { get; set; }

        public ConcurrentDictionary<long, float> TriggerPositions { get; } = new ConcurrentDictionary<long, float>();

        public ConcurrentDictionary<long, Workpiece2Confirmation> Workpieces2Confirmation { get; } = new ConcurrentDictionary<long, Workpiece2Confirmation>();

        public Dictionary<int, SemaphoreSlimQueueWorker<ICapturedImage>> ImageQueueMap { get; } = new Dictionary<int, SemaphoreSlimQueueWorker<ICapturedImage>>();

        public int[] MaxImage2Process { get; } = new int[CameraCount];

        public Dictionary<int, List<DateTime>> DateTime4CapturedImages { get; } = Enumerable.Range(0, CameraCount).ToDictionary(x => x, x => new List<DateTime>());

        public Dictionary<int, ConcurrentDictionary<int, int>> Inteval4CapturingImages { get; } = Enumerable.Range(0, CameraCount).ToDictionary(x => x, x => new ConcurrentDictionary<int, int>());

        public Dictionary<int, ConcurrentDictionary<int, int>> Time4ProcessingImages { get; } = Enumerable.Range(0, CameraCount).ToDictionary(x => x, x => new ConcurrentDictionary<int, int>());

        /// <summary>
        /// The outputs as last read by the IO monitor, by port.
        /// </summary>
        public BitArray OutputArray => _outputs ?? new BitArray(SettingManager.DeviceSetting.PortNumberForInputOutput);

        /// <summary>
        /// The scanner's port (user codes and barcodes), opened by OpenUserCodePort.
        /// </summary>
        public COMCommication Scanner { get; }

        /// <summary>
        /// The laser pointer (DeviceSetting.UseGalvanometer), opened by Init; it points at the NG
        /// pieces of a frame while they are disposed of.
        /// </summary>
        public Galvanometer Galvanometer { get; } = new Galvanometer();
        #endregion

        #region motion card
        /// <summary>
        /// Opens the card at DeviceSetting.MotionCardIp and starts watching its IO.
        /// </summary>
        public bool ConnectMotionCard()
        {
            if (MotionCardConnected)
            {
                return true;
            }
            // ZAux_OpenEth returns 0 on success; on any other code the handle is left at zero and
            // nothing else is set.
            if (ZMCAux.ZAux_OpenEth(SettingManager.DeviceSetting.MotionCardIp, out IntPtr handle) != 0)
            {
                LoggerHelper.Error($"运动控制卡连接失败：{SettingManager.DeviceSetting.MotionCardIp}");
                return false;
            }
            // The handle is stored before the speeds are set, because SetAxisSpeed passes
            // _motionCardHandle to the card.
            _motionCardHandle = handle;
            SetAxisSpeed(AxisType.X, SettingManager.DeviceSetting.XYAxisSpeed);
            SetAxisSpeed(AxisType.Y, SettingManager.DeviceSetting.XYAxisSpeed);
            SetAxisSpeed(AxisType.Z, SettingManager.DeviceSetting.ZAxisSpeed);
            // The belt's speeds too, as a project loaded online gives them, so a card connected later runs the belt.
            SetConveyBeltSpeed(SettingManager.DeviceSetting.LowSpeed, SettingManager.ProjectSetting.ConveyBeltHighSpeed);
            LoggerHelper.Info($"运动控制卡连接成功：{SettingManager.DeviceSetting.MotionCardIp}");
            EventNotificationCenter.Publish(new MotionCardConnectionStateChanged { Connected = true });
            // A new token per connection; the earlier monitor thread has already returned when the
            // handle was lost, or keeps its own cancelled token.
            _token4Monitor = new CancellationTokenSource();
            var token = _token4Monitor.Token;
            new Thread(() => MonitorIo(token)) { IsBackground = true, Name = "IoMonitor" }.Start();
            return true;
        }

        /// <summary>
        /// Publishes InputStateChanged and OutputStateChanged on each change. The green button
        /// lit again while paused resumes the belt.
        /// </summary>
        private void MonitorIo(CancellationToken token)
        {
            // Polls every port up to PortNumberForInputOutput, about every 20 ms plus the read
            // time.
            int count = SettingManager.DeviceSetting.PortNumberForInputOutput;
            while (!token.IsCancellationRequested)
            {
                // New arrays each pass, so the instances stored in _inputs and _outputs and passed
                // in events are never changed afterwards.
                var inputs = new BitArray(count);
                var outputs = new BitArray(count);
                for (int i = 0; i < count; i++)
                {
                    uint input = 0, output = 0;
                    // A card that no longer answers is shown as disconnected (and may be connected again).
                    if (ZMCAux.ZAux_Direct_GetIn(_motionCardHandle, i, ref input) != 0)
                    {
                        if (!token.IsCancellationRequested)
                        {
                            _motionCardHandle = IntPtr.Zero;
                            EventNotificationCenter.Publish(new MotionCardConnectionStateChanged { Connected = false });
                        }
                        return;
                    }
                    // The output read's return code is not checked; only the input read decides if
                    // the card still answers.
                    ZMCAux.ZAux_Direct_GetOp(_motionCardHandle, i, ref output);
                    inputs[i] = input == 1;
                    outputs[i] = output == 1;
                }
                // On the first pass the old state is a copy of the new one, so no change event is
                // published for the initial read.
                var oldInputs = _inputs ?? new BitArray(inputs);
                var oldOutputs = _outputs ?? new BitArray(outputs);
                _inputs = inputs;
                _outputs = outputs;
                if (!BitArrayEquals(oldInputs, inputs))
                {
                    EventNotificationCenter.Publish(new InputStateChanged { OldValue = oldInputs, NewValue = inputs });
                }
                if (!BitArrayEquals(oldOutputs, outputs))
                {
                    int green = SettingManager.DeviceSetting.OutPort4GreenLightButton;
                    // Only a rising edge of the green button's output while the card reports
                    // Paused resumes: the card is set to Running and the belt starts with its
                    // rolls.
                    if (!oldOutputs[green] && outputs[green] && GetDeviceState() == DeviceState.Paused)
                    {
                        SetUserVar(VarDeviceState, (float)DeviceState.Running);
                        TurnOnConveyBelt(true, true);
                    }
                    EventNotificationCenter.Publish(new OutputStateChanged { OldValue = oldOutputs, NewValue = outputs });
                }
                Thread.Sleep(20);
            }
        }

        private float GetUserVar(string name)
        {
            float value = 0;
            // The return code is ignored; a failed read returns 0.
            ZMCAux.ZAux_Direct_GetUserVar(_motionCardHandle, name, ref value);
            return value;
        }

        private void SetUserVar(string name, float value) => ZMCAux.ZAux_Direct_SetUserVar(_motionCardHandle, name, value);

        /// <summary>
        /// Index of the last camera trigger: the card's count online, the replayed frames offline.
        /// </summary>
        public int GetTriggerImageIndex() => SettingManager.DeviceSetting.IsOffline ? _lastTriggerImageIndex4LocalDetection : (int)GetUserVar(TriggerImageIndex);

        public void UpdateLastTriggerImageIndex4LocalDetection() => Interlocked.Increment(ref _lastTriggerImageIndex4LocalDetection);

        private int GetTakingPhotoState() => (int)GetUserVar(TakingPhotoState);

        private void SetTakingPhotoStateValue(int value) => SetUserVar(TakingPhotoState, value);

        /// <summary>
        /// Belt position of the last camera trigger (mm).
        /// </summary>
        private float GetLastTriggerPosition() => GetUserVar(LastTriggerPos) / SettingManager.DeviceSetting.ImpluseCount4Servo;

        /// <summary>
        /// Belt position (mm).
        /// </summary>
        public float GetCurrentPosition()
        {
            float pos = 0;
            // The demanded position of the belt axis in pulses, converted to mm by the servo's
            // pulse count.
            ZMCAux.ZAux_Direct_GetDpos(_motionCardHandle, (int)AxisType.Move, ref pos);
            return pos / SettingManager.DeviceSetting.ImpluseCount4Servo;
        }

        /// <summary>
        /// Empties the trigger positions, reference area infos and last valid H and V positions,
        /// and empties each column's position list in place, so the column keys stay.
        /// </summary>
        public void ClearDeviceTriggerPosition()
        {
            TriggerPositions.Clear();
            _referenceImageAreaInfos.Clear();
            foreach (var list in _workpiecePositionMap.Values)
            {
                // Locks each list, so the clear waits for any other code holding the same lock on
                // it.
                lock (list)
                {
                    list.Clear();
                }
            }
            _lastValidHPositon.Clear();
            _lastValidVPositon.Clear();
        }

        /// <summary>
        /// Read from the card and truncated to int.
        /// </summary>
        public int GetInkjetTimes() => (int)GetUserVar(InkjetTimes);

        public void SetMarkState(MarkStateValue value) => SetUserVar(IsMarkState, (float)value);
        #endregion

        #region belt, IO and lights
        public float GetAxisSpeed(AxisType axis)
        {
            float speed = 0;
            ZMCAux.ZAux_Direct_GetSpeed(_motionCardHandle, (int)axis, ref speed);
            // Pulses per second converted with the X/Y/Z pulse count, for every axis passed.
            return speed / SettingManager.DeviceSetting.ImpluseCount4XYZ;
        }

        public void SetAxisSpeed(AxisType axis, float speedMm)
        {
            // Example: 50 mm/s at 200 pulses per mm sets 10000 pulses per second.
            ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, (int)axis, speedMm * SettingManager.DeviceSetting.ImpluseCount4XYZ);
        }

        /// <summary>
        /// The belt runs at the high speed during detection and at the low speed when jogged.
        /// </summary>
        public void SetConveyBeltSpeed(float lowSpeed, float highSpeed)
        {
            // Only stored; the card sees them when TurnOnConveyBelt next starts the belt.
            _lowSpeed = lowSpeed;
            _highSpeed = highSpeed;
        }

        public void GetConveyBeltSpeed(out float lowSpeed, out float highSpeed)
        {
            lowSpeed = _lowSpeed;
            highSpeed = _highSpeed;
        }

        /// <summary>
        /// Chooses which roll direction counts as forward for TurnOnForwardMaterial and
        /// TurnOnBackwardMaterial.
        /// </summary>
        public void SetMaterialOutSide(bool isOutside) => _isMaterialOutside = isOutside;

        /// <summary>
        /// Runs or stops the belt (axis 0) forward, with the feeding and receiving rolls.
        /// </summary>
        public void TurnOnConveyBelt(bool on, bool withRolls)
        {
            int axis = (int)AxisType.Move;
            if (on)
            {
                // High speed only while the engine is detecting; a jog outside detection uses the
                // low speed.
                float speed = MainDetectMgr.IsDetecting ? _highSpeed : _lowSpeed;
                ZMCAux.ZAux_Direct_SetSpeed(_motionCardHandle, axis, speed * SettingManager.DeviceSetting.ImpluseCount4Servo);
                // Continuous move in the positive direction until cancelled.
                ZMCAux.ZAux_Direct_Single_Vmove(_motionCardHandle, axis, 1);
            }
            else
            {
                // Cancel mode 2 is passed to the card's cancel call.
                ZMCAux.ZAux_Direct_Single_Cancel(_motionCardHandle, axis, 2);
            }
            if (withRolls)
            {
                TurnOnForwardMaterial(on);
            }
        }

        public void TurnOnForwardMaterial(bool on) => TurnOnRolls(on, _isMaterialOutside);

        /// <summary>
        /// The same rolls in the other direction, by inverting the material-outside flag.
        /// </summary>
        public void TurnOnBackwardMaterial(bool on) => TurnOnRolls(on, !_isMaterialOutside);

        private void TurnOnRolls(bool on, bool clockwise)
        {
            var setting = SettingManager.DeviceSetting;
            // Sets the chosen direction's feeding and receiving outputs to the requested state,
            // then forces the opposite direction's two outputs off, so only one direction of each
            // roll can stay on. Example: forward with material inside switches the
            // counter-clockwise ports and clears the clockwise ones.
            SetOutput(clockwise ? setting.OutPort4FeedingMaterialClockwise : setting.OutPort4FeedingMaterialCounterClockwise, on);
            SetOutput(clockwise ? setting.OutPort4ReceivingMaterialClockwise : setting.OutPort4ReceivingMaterialCounterClockwise, on);
            SetOutput(clockwise ? setting.OutPort4FeedingMaterialCounterClockwise : setting.OutPort4FeedingMaterialClockwise, false);
            SetOutput(clockwise ? setting.OutPort4ReceivingMaterialCounterClockwise : setting.OutPort4ReceivingMaterialClockwise, false);
        }

        public void TurnOnMembrane(bool on)
        {
            // Both membrane outputs always follow the same state.
            SetOutput(SettingManager.DeviceSetting.OutPort4Membrane, on);
            SetOutput(SettingManager.DeviceSetting.OutPort4Membrane2, on);
        }

        /// <summary>
        /// Material on the belt, or no sensor fitted.
        /// </summary>
        public bool IsMaterialReady()
        {
            // Without a configured sensor the material is always taken as ready.
            if (!SettingManager.DeviceSetting.HasSensor4InputPort4InMaterial)
            {
                return true;
            }
            uint value = 0;
            ZMCAux.ZAux_Direct_GetIn(_motionCardHandle, SettingManager.DeviceSetting.InputPort4InMaterial, ref value);
            // Only an input value of 1 counts as material present; a failed read leaves 0 and
            // reports not ready.
            return value == 1;
        }

        public void SetOutput(int port, bool on) => ZMCAux.ZAux_Direct_SetOp(_motionCardHandle, port, (uint)(on ? 1 : 0));

        /// <summary>
        /// A new array on each read, so changed port settings take effect on the next call; the
        /// index order is the light number used by TriggerLight.
        /// </summary>
        private int[] LightOutputs => new[]
        {
            SettingManager.DeviceSetting.OutPort4BackLight, SettingManager.DeviceSetting.OutPort4UpperCoaxialLight,
            SettingManager.DeviceSetting.OutPort4LineLight1, SettingManager.DeviceSetting.OutPort4LineLight2,
        };

        /// <summary>
        /// Flashes light <paramref name="light"/> (backlight, coaxial, line 1, line 2) for the time given.
        /// </summary>
        public void TriggerLight(int light, int durationInMs)
        {
            var outputs = LightOutputs;
            // An index outside 0 to 3 does nothing.
            if (light < 0 || light >= outputs.Length)
            {
                return;
            }
            SetOutput(outputs[light], true);
            // Blocks the calling thread for the whole flash.
            Thread.Sleep(durationInMs);
            SetOutput(outputs[light], false);
        }

        /// <summary>
        /// Before a camera's frame is fetched by hand: the light of its CCD.
        /// </summary>
        public void TriggerLightByCCD(FetchImageEventArgs e) => TriggerLight(e.CCDIndex, SettingManager.DeviceSetting.HardTriggerDurationInMS);

        /// <summary>
        /// Every channel of the strobe controller follows the card's trigger.
        /// </summary>
        public void SetLightChannels(IStroboscopicLightController controller)
        {
            // Every channel up to LightControllerChannelCount gets external triggering and the
            // same amplify ratio.
            for (int channel = 0; channel < SettingManager.DeviceSetting.LightControllerChannelCount; channel++)
            {
                controller.SetExternalTrigger(channel, true);
                controller.SetTriggerRatio(channel, SettingManager.DeviceSetting.LightAmplifyRaito);
            }
        }

        /// <summary>
        /// Opens the scanner on the user-code port when user codes are enabled.
        /// </summary>
        public void OpenUserCodePort()
        {
            var setting = SettingManager.DeviceSetting;
            // Does nothing when user codes are disabled or the port is already open.
            if (!setting.EnableUserCode || Scanner.isOpen())
            {
                return;
            }
            var com = setting.ComSetting4UserCode;
            // A failure is only logged; the caller gets no result and the port stays closed.
            if (!Scanner.OpenComPort(com.COMPort, com.BaudRate, com.Parity, com.DataBits, com.StopBits))
            {
                LoggerHelper.Error($"员工码串口打开失败：{Scanner.LastError}");
            }
        }

        /// <summary>
        /// Flow cameras' frames are rectified with the calibration of their CCD.
        /// </summary>
        public bool RectifyImage(ref Bitmap image, int ccdIndex)
        {
            // On failure the input image is left as it was and the caller keeps it.
            if (!Rectify.Rectify.getInstance(ccdIndex).RectifyWithQRDotBoardFast(image, out Bitmap rectified))
            {
                return false;
            }
            // On success the original is disposed and the caller's reference replaced by the
            // rectified image, which the caller then owns.
            image.Dispose();
            image = rectified;
            return true;
        }

        /// <summary>
        /// Connects the re-check cameras of the extended flows.
        /// </summary>
        public static void InitExtCameras()
        {
            // A null config array is treated as empty, and null flows or flows without a camera
            // are skipped.
            foreach (var flow in SettingManager.DeviceSetting.ExtFlowConfigs ?? new ImageProcessFlowConfig[0])
            {
                var camera = flow?.Camera;
                // Init runs only for a camera that isn't connected yet; a camera whose Init fails
                // is not started.
                if (camera != null && (camera.Connected || camera.Init().Success))
                {
                    camera.Start();
                }
            }
        }

        /// <summary>
        /// A virtual camera's sub-cameras take the CCD's polarizing ratio on top of their own.
        /// </summary>
        public void SetVirtualPolarizingRatio(VirtualCamera camera, int exposure, float ratio)
        {
            // Each entry is set to the ratio itself, replacing its previous value; a null array
            // skips the loop.
            for (int i = 0; i < (camera.ExposureRatioExt?.Length ?? 0); i++)
            {
                camera.ExposureRatioExt[i] = ratio;
            }
            // The exposure is set after the ratios, so the call sees the new ratios.
            camera.SetExposure(exposure);
        }
        #endregion

        #region run
        /// <summary>
        /// Before detection: the card (online), the frame distance and the disposal offset.
        /// </summary>
        public bool Init(bool showMessage)
        {
            var device = SettingManager.DeviceSetting;
            var workpiece = SettingManager.ProjectSetting.WorkpieceSetting;
            float pitch = workpiece.HDistanceBetweenTwoWorkpieces;
            float view = (float)device.CameraViewWidth;
            // Frame pitch. Example, 100 mm view: pitch 30 gives 3 pieces, 90 mm per frame, not
            // big; pitch 70 gives 1 piece, 70 mm, big (over 50); pitch 120 gives 0 pieces, so the
            // frame is one pitch; a pitch of 0 or less uses the view width.
            int pieces = pitch > 0 ? (int)(view / pitch) : 0;
            IsBigWorkpiece = pitch > view / 2;
            MoveDistancePerFrame = pitch <= 0 ? view : (pieces > 0 ? pieces * pitch : pitch);
            // Frames between camera and disposal, rounded up. Example: 400 mm to the mark point at
            // 90 mm per frame gives ceil(4.44) = 5.
            NgImageOffsetNum = MoveDistancePerFrame > 0 ? (int)Math.Ceiling(device.Distance4MarkPoint / MoveDistancePerFrame) : 0;
            if (IsBigWorkpiece && SettingManager.ProjectSetting.UseBigWorkpiecePolicy)
            {
                // The project's offset is added for big pieces; it may be negative.
                NgImageOffsetNum += SettingManager.ProjectSetting.BigWorkpiecePolicyNgImageStopPositionOffset;
            }
            // Offline, only the frame values are set; no card or laser pointer is needed.
            if (device.IsOffline)
            {
                return true;
            }
            if (!ConnectMotionCard())
            {
                if (showMessage)
                {
                    XtraMessageBox.Show("运动控制卡连接失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            // The laser pointer is opened only when it is enabled; its failure fails Init like a
            // card failure.
            if (device.UseGalvanometer && !Galvanometer.Init(device.GalvanometerSetting))
            {
                if (showMessage)
                {
                    XtraMessageBox.Show("振镜串口打开失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return IsReady(showMessage);
        }

        /// <summary>
        /// The card is connected and the emergency stop is released.
        /// </summary>
        public bool IsReady(bool showMessage)
        {
            // The first failing check wins; the emergency stop is read only when a card is
            // connected.
            string error = !MotionCardConnected ? "运动控制卡未连接" : GetEmergencyStop() ? "紧急停止按钮已按下" : null;
            if (error != null && showMessage)
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return error == null;
        }

        /// <summary>
        /// After the engine has started: the capture pipeline, the mark handling and, online, the
        /// belt, the camera triggers and the NG disposal.
        /// </summary>
        public OperationResult Start()
        {
            var project = ProjectManager.CurrentProject;
            var setting = SettingManager.ProjectSetting;
            _token4Start = new CancellationTokenSource();
            // A 14-digit number from the local start time to the second, so two starts within one
            // second give the same value.
            InitSequence = long.Parse(DateTime.Now.ToString("yyyyMMddHHmmss"));
            _lastTriggerImageIndex4LocalDetection = 0;
            _lastCcdIndex = -1;
            _duplicatedNumber = 0;
            NumberDetected = 0;
            TriggerSequence4Adjustment = -10;
            _cuttingImageInfo.Clear();
            // Drains the MES queue left from an earlier run.
            while (_mesData.TryDequeue(out _))
            {
            }
            Workpieces2Confirmation.Clear();
            MarkUtility.Instance.ClearMarkDisplay();
            ClearDeviceTriggerPosition();
            for (int i = 0; i < CameraCount; i++)
            {
                _imageReceivedNumberMap[i] = 0;
                _imageSequenceMap[i] = 0;
                MaxImage2Process[i] = 0;
                DateTime4CapturedImages[i].Clear();
                Inteval4CapturingImages[i].Clear();
                Time4ProcessingImages[i].Clear();
                var flow = project.GetImageProcessFlow(i);
                // Only enabled, non-null tools are counted; a missing flow counts 0.
                _algorithmToolCount[i] = flow?.AlgorithmTools.Values.Count(x => x != null && !x.IsDisabled) ?? 0;
            }
            // One position list per column, up to the larger of the row count and the highest mark
            // key; DefaultIfEmpty keeps Max from throwing when there are no mark items, and TryAdd
            // keeps lists already present.
            for (int column = 0; column < Math.Max(setting.WorkpieceSetting.Rows, setting.MarkSetting.MarkItems.Keys.DefaultIfEmpty(0).Max()); column++)
            {
                _workpiecePositionMap.TryAdd(column, new List<float>());
            }
            var upperCamera = project.GetImageProcessFlow(0)?.Camera;
            // The CCDs whose flow uses the same camera object as CCD 0, in index order.
            _takingPhotoCcdIndexList = project.ImageProcessFlows.Where(x => x.Camera != null && x.Camera == upperCamera).Select(x => x.Index).OrderBy(x => x).ToList();
            if (_takingPhotoCcdIndexList.Count == 0)
            {
                _takingPhotoCcdIndexList.Add(0);
            }
            // May be null when the cutting camera's flow or its reference images are absent.
            _referenceImage = project.GetImageProcessFlow(setting.Camera4ImageCutting)?.ReferenceImages.Values.FirstOrDefault()?.BitmapImage;

            ImageQueueMap.Clear();
            // One queue per flow with a camera, except the CCDName.合并检测 flow, which has no queue.
            foreach (var flow in project.ImageProcessFlows.Where(x => x.Camera != null && x.Index != (int)CCDName.合并检测))
            {
                var queue = new SemaphoreSlimQueueWorker<ICapturedImage>($"CCD{flow.Index}");
                ImageQueueMap[flow.Index] = queue;
                // Worker count per CCD from ImageThreads, at least 1, and 1 for a CCD beyond the
                // array.
                int threads = flow.Index < setting.ImageThreads.Length ? Math.Max(setting.ImageThreads[flow.Index], 1) : 1;
                for (int i = 0; i < threads; i++)
                {
                    StartThread($"ProcessCapturedImage-CCD{flow.Index}-{i}", () => ProcessCapturedImage(queue));
                }
            }
            // Synthesis runs only when the CCDName.合并检测 flow exists and both CCDName.面光检测1 and
            // CCDName.面光检测2 have queues.
            if (project.GetImageProcessFlow((int)CCDName.合并检测) != null && ImageQueueMap.ContainsKey((int)CCDName.面光检测1) && ImageQueueMap.ContainsKey((int)CCDName.面光检测2))
            {
                StartThread("SynthesizeImage", SynthesizeImage);
            }
            // From here every captured frame goes through BeforeEnqueuingImage; Stop replaces it.
            CameraCaptureImageMgr.BeforeEnqueuingImage = BeforeEnqueuingImage;
            EventNotificationCenter.Subcribe<ObjectDetectionEventNotificationData>(OnObjectDetectionEventHandler, ref _eventSubscribes);

            if (!SettingManager.DeviceSetting.IsOffline)
            {
                if (!MotionCardConnected)
                {
                    // Stop undoes the queues, hook and subscription set up above before the
                    // failure is returned.
                    Stop();
                    return new OperationResult { Success = false, Message = "运动控制卡未连接" };
                }
                _startPosition = GetCurrentPosition();
                // The card's trigger bookkeeping is reset before the belt moves, so the first
                // trigger takes the first upper camera and counts from 0.
                SetTakingPhotoStateValue(TakingPhotoState4Move);
                SetUserVar(TriggerImageIndex, 0);
                // Trigger distance in pulses; example: 90 mm per frame at 1000 pulses per mm sets
                // 90000.
                SetUserVar(TriggerDistance, MoveDistancePerFrame * SettingManager.DeviceSetting.ImpluseCount4Servo);
                // Making the head equal to the tail empties the card's NG queue, dropping entries
                // left from an earlier run.
                SetUserVar(HeadPos, GetUserVar(TailPos));
                SetUserVar(VarDeviceState, (float)DeviceState.Running);
                StartThread("TriggerLocalFileCameras", TriggerLocalFileCameras);
                StartThread("DisposeNgLoop", DisposeNgLoop);
                SetThreeLightGreenOn();
                // The green button's output is raised while the card is already Running, so
                // MonitorIo's resume rule does not fire.
                SetOutput(SettingManager.DeviceSetting.OutPort4GreenLightButton, true);
                TurnOnConveyBelt(true, true);
            }
            State = DeviceState.Running;
            StopWatch.Restart();
            LoggerHelper.Info($"设备启动：InitSequence={InitSequence}, MoveDistancePerFrame={MoveDistancePerFrame}, NgImageOffsetNum={NgImageOffsetNum}, 上相机={string.Join(",", _takingPhotoCcdIndexList)}");
            return new OperationResult { Success = true };
        }

        /// <summary>
        /// The subscriptions of the current run; Stop unsubscribes them and starts an empty list.
        /// </summary>
        private List<EventSubscribeResponse> _eventSubscribes = new List<EventSubscribeResponse>();

        private void StartThread(string name, ThreadStart start)
        {
            var thread = new Thread(start) { IsBackground = true, Name = name };
            // Kept so Stop can join it; added before Start so Stop sees every thread started.
            _threads.Add(thread);
            thread.Start();
        }

        /// <summary>
        /// Ends the run: the belt stops, the pipeline threads end and the card goes to stand-by.
        /// </summary>
        public void Stop()
        {
            // Cancelling first lets the trigger and disposal loops leave before they are joined
            // below.
            _token4Start.Cancel();
            // Frames still coming in until the engine stops are dropped; after that the engine
            // takes its cameras' frames itself again (a local-image replay).
            if (MainDetectMgr.IsStarted)
            {
                // The hook is replaced by disposal until OnEngineStopped runs, which clears it.
                CameraCaptureImageMgr.BeforeEnqueuingImage = image => image.Dispose();
                MainDetectMgr.AfterDetectionStopHandler += OnEngineStopped;
            }
            else
            {
                CameraCaptureImageMgr.BeforeEnqueuingImage = null;
            }
            EventNotificationCenter.UnSubscribe(_eventSubscribes.ToArray());
            _eventSubscribes = new List<EventSubscribeResponse>();
            foreach (var thread in _threads)
            {
                // Each thread gets up to 5 s; a thread still running after that is left behind as
                // a background thread.
                thread.Join(5000);
            }
            _threads.Clear();
            if (MotionCardConnected)
            {
                // Online, the belt and rolls stop and a zero trigger distance is handed to the
                // card.
                TurnOnConveyBelt(false, true);
                SetUserVar(TriggerDistance, 0);
                SetUserVar(VarDeviceState, (float)DeviceState.StandBy);
                SetThreeLightYellowOn();
            }
            State = DeviceState.StandBy;
            StopWatch.Stop();
            LoggerHelper.Info($"设备停止：重复物料 {_duplicatedNumber}");
        }

        private void OnEngineStopped(object sender, EventArgs e)
        {
            // Detaches itself, so it runs once per stop.
            MainDetectMgr.AfterDetectionStopHandler -= OnEngineStopped;
            CameraCaptureImageMgr.BeforeEnqueuingImage = null;
        }

        /// <summary>
        /// Closes the card when the program ends.
        /// </summary>
        public void Uninit()
        {
            // Stop comes first so the run's threads end while the card is still open.
            Stop();
            // Cancelled before the card is closed, so the monitor's failed read after close does
            // not publish its own disconnection.
            _token4Monitor?.Cancel();
            Galvanometer.Uninit();
            if (Scanner.isOpen())
            {
                Scanner.CloseComPort();
            }
            if (MotionCardConnected)
            {
                ZMCAux.ZAux_Close(_motionCardHandle);
                _motionCardHandle = IntPtr.Zero;
                EventNotificationCenter.Publish(new MotionCardConnectionStateChanged { Connected = false });
            }
        }

        /// <summary>
        /// The image-folder cameras have no trigger wire: each card trigger fires them here.
        /// </summary>
        private void TriggerLocalFileCameras()
        {
            // The card's trigger index is reset to 0 by Start, so counting from 0 matches each
            // run.
            int last = 0;
            while (!_token4Start.IsCancellationRequested)
            {
                int index = GetTriggerImageIndex();
                // Catches up on every trigger since the last pass: from 3 to 5 fires each
                // image-folder camera twice.
                for (; last < index; last++)
                {
                    // Distinct makes a camera shared by several flows fire once per trigger.
                    foreach (var camera in ProjectManager.CurrentProject.ImageProcessFlows.Select(x => x.Camera).OfType<LocalFileCamera>().Distinct())
                    {
                        camera.HardTrigger();
                    }
                }
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// When the belt has brought the oldest NG image of the card's buffer to the disposal
        /// point, the belt stops, its pieces are disposed and the belt runs on.
        /// </summary>
        private void DisposeNgLoop()
        {
            while (!_token4Start.IsCancellationRequested)
            {
                // The card keeps NG entries between HeadPos and TailPos; head below tail means one
                // is pending.
                int head = (int)GetUserVar(HeadPos);
                if (head < (int)GetUserVar(TailPos))
                {
                    var ngIndex = new float[1];
                    // Reads one float at index head of the card's buffer.
                    ZMCAux.ZAux_Direct_GetUserArray(_motionCardHandle, NgImageIndexBuff, head, 1, ngIndex);
                    // Disposes once the trigger count has reached the stored frame index. Example:
                    // entry 37 waits until trigger 37 and then runs with the belt stopped.
                    if (GetTriggerImageIndex() >= ngIndex[0])
                    {
                        var index = (long)ngIndex[0];
                        TurnOnConveyBelt(false, true);
                        EventNotificationCenter.Publish(new NgImageArrivedToDisposalArea { NgImageIndex = (int)index });
                        MarkUtility.Instance.MarkDisplay.TryGetValue(index, out var points);
                        // Pieces are disposed only when marking is on and mark points were
                        // recorded for that frame.
                        if (MarkType != DetectionType4Mark.NoMark && points != null)
                        {
                            if (SettingManager.DeviceSetting.UseGalvanometer)
                            {
                                // The laser pointer gets only the NG points' positions, and is
                                // hidden after disposal.
                                Galvanometer.Mark(points.Where(x => x.IsNg).Select(x => x.CenterRulerMm).ToArray());
                            }
                            DisposeNg(points, index);
                            if (SettingManager.DeviceSetting.UseGalvanometer)
                            {
                                Galvanometer.HideMark();
                            }
                        }
                        // The frame's mark points are removed even when nothing was disposed.
                        MarkUtility.Instance.MarkDisplay.TryRemove(index, out _);
                        // Advancing the head frees the entry; it is done before pausing or
                        // restarting.
                        SetUserVar(HeadPos, head + 1);
                        if (PauseAfterNgDisposal)
                        {
                            PauseDetection();
                        }
                        else if (MainDetectMgr.IsDetecting && GetDeviceState() == DeviceState.Running && !_token4Start.IsCancellationRequested)
                        {
                            TurnOnConveyBelt(true, true);
                        }
                        // Skips the sleep, so the next pending entry is checked at once.
                        continue;
                    }
                }
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Before a big-workpiece run: the belt creeps until the cutting camera sees a whole piece.
        /// </summary>
        public bool AdjustFirstWorkpieceIntoView()
        {
            var flow = ProjectManager.CurrentProject.GetImageProcessFlow(SettingManager.ProjectSetting.Camera4ImageCutting);
            var workpiece = SettingManager.ProjectSetting.WorkpieceSetting;
            // At most 10 frames, and none without a cutting camera.
            for (int attempt = 0; flow?.Camera != null && attempt < 10; attempt++)
            {
                flow.Camera.SoftTrigger();
                // A failed fetch ends the adjustment at once with false.
                var fetched = flow.Camera.FetchImage((uint)flow.CameraConfigs[0].TriggerInfo.FetchTimeoutInMs);
                if (!fetched.Success)
                {
                    return false;
                }
                // A position of 0 or more means a piece was found; a negative value means none.
                int pos = AnalyseArea.Environment.Instance.getWorkpiecePosition(fetched.Data, workpiece.WorkpieceAreaSize / 8, workpiece.Tolerance, MoveDirection.Top2Bottom, false);
                fetched.Data.Dispose();
                if (pos >= 0)
                {
                    // Pixel offset from the image centre converted to mm. Example: height 2000,
                    // position 1200, 0.05 mm per pixel gives 10 mm; a 60 mm piece then passes 30 -
                    // 10 = 20 mm to Move.
                    float offset = (float)((pos - SettingManager.DeviceSetting.CameraImageHeight / 2) * SettingManager.DeviceSetting.PixelLength);
                    Move(AxisType.Move, workpiece.LengthHInMm / 2F - offset);
                    return true;
                }
                // Without a piece, half a frame distance is passed to Move before the next try.
                Move(AxisType.Move, MoveDistancePerFrame / 2);
            }
            return false;
        }
        #endregion

        #region names and statistics
        public string GetInitSequenceString() => InitSequence.ToString();

        /// <summary>
        /// Falls back to the run's InitSequence when no lot number was entered.
        /// </summary>
        public string GetLotNo() => string.IsNullOrWhiteSpace(MainDetectMgr.LotNo) ? GetInitSequenceString() : MainDetectMgr.LotNo;

        /// <summary>
        /// The largest of the latest capture intervals of each CCD (ms).
        /// </summary>
        public int[] GetMaxLatestCaptureImageTimes()
        {
            lock (_queue4LatestCapturingImageTimes)
            {
                // An empty queue reports 0 for its CCD.
                return _queue4LatestCapturingImageTimes.Values.Select(x => x.Count == 0 ? 0 : x.Max()).ToArray();
            }
        }

        /// <summary>
        /// Clears the queues under the same lock as the reader, so a read never sees a half-cleared
        /// set.
        /// </summary>
        public void ClearLatestCaptureTimeQueuesRightNow()
        {
            lock (_queue4LatestCapturingImageTimes)
            {
                foreach (var queue in _queue4LatestCapturingImageTimes.Values)
                {
                    queue.Clear();
                }
            }
        }
        #endregion
    }
}
