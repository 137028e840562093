/*
 * Wires the main ribbon form to the current project, the device and the notification center at
 * startup, then turns incoming notifications and device signals into UI updates and machine
 * actions. InitComponent binds each tab page to an image process flow, subscribes the handlers
 * below, and chooses a Customer and its runtime view by class name through CreateInstance. The
 * input and output handlers compare the OldValue and NewValue port arrays of each event to find
 * edges. They act on those edges by stopping axes, pausing or stopping detection, or showing and
 * hiding the pause and mark windows. Fields such as _hasMaterial, _runtimeView and the pause
 * windows are shared between InitComponent, the handlers and the background tasks those handlers
 * start.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using SysaLix.AppUtils;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EasyVisionSystem.Notification;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Notification;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Utils;
using SysaLix.GeneralDieCuttingInspectionSystem.Customization;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.GeneralDieCuttingInspectionSystem.UserControls;
using SysaLix.Geometry;
using SysaLix.Log;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.PluginCore;
using SysaLix.ZMotion;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class FrmMain : RibbonForm, IComponentForm
    {
        #region 初始化界面事件以及收到消息发生事件

        /// <summary>
        /// Builds the form's dynamic state from the current project and settings. It attaches
        /// handlers with += and adds the runtime view to pnlMain, so calling it twice would repeat
        /// both.
        /// </summary>
        private void InitComponent()
        {
            // KeyPreview makes the form receive key events before the focused child control does.
            KeyPreview = true;

            #region 初始化TileControl的数据
            // Tabs are paired with flows by position: tab i gets flow i from this array snapshot,
            // and tabs past the end of the array are treated as extra pages.
            var imageProcessFlows = ProjectManager.CurrentProject.ImageProcessFlows.ToArray();

            for (int i = 0; i < xtraTabControl.TabPages.Count; i++)
            {
                var container = xtraTabControl.TabPages[i];

                TileControl tileControl;
                // A flow tab must hold a SplitContainerControl whose Panel1 has the add and
                // setting buttons as its first two controls and whose Panel2 holds the
                // TileControl, while an extra tab holds the TileControl directly. Any other layout
                // makes these casts throw or yield null.
                if ((i < imageProcessFlows.Length))
                {
                    container.Text = imageProcessFlows[i].Name;
                    // For a project with two flows, tabs 0 and 1 get their flows' Index values as
                    // text and every tab from 2 onward gets "99".
                    container.Tag = imageProcessFlows[i].Index.ToString();
                    var btnAdd = ((SplitContainerControl)container.Controls[0]).Panel1.Controls[0] as SimpleButton;
                    btnAdd.Click += AddAlgorithmTool;
                    var btnSetting = ((SplitContainerControl)container.Controls[0]).Panel1.Controls[1] as SimpleButton;
                    btnSetting.Click += SetAlgorithmToolSetting;

                    tileControl = ((SplitContainerControl)container.Controls[0]).Panel2.Controls[0] as TileControl;
                }
                else
                {
                    container.Tag = "99";
                    tileControl = container.Controls[0] as TileControl;
                }

                // Every tab's TileControl, flow or not, gets the same appearance and the same
                // SelectedItemChanged handler.
                tileControl.AllowGroupHighlighting = true;
                tileControl.AllowItemHover = true;
                tileControl.AllowSelectedItem = true;
                tileControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                tileControl.Dock = DockStyle.Fill;
                tileControl.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
                tileControl.IndentBetweenGroups = 16;
                tileControl.ItemImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
                tileControl.ItemImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
                tileControl.Location = new Point(0, 0);
                tileControl.MaxId = 14;
                tileControl.Padding = new Padding(6, 3, 6, 3);
                tileControl.RowCount = 1;
                tileControl.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollButtons;
                tileControl.SelectedItemChanged += TileControl_SelectedItemChanged;
            }

            #endregion

            #region Logo
            // The logo is optional: the picture box is shown only when logo.jpg exists beside the
            // executable, and Image.FromFile keeps that file open while the image lives.
            string logo = Path.Combine(Application.StartupPath, "logo.jpg");
            if (File.Exists(logo))
            {
                picLogo.Image = Image.FromFile(logo);
                picLogo.Visible = true;
            }
            #endregion

            biVersion.Caption = GetVersionNumber();

            #region 消息订阅
            // Each Subcribe call records its registration through the ref _eventSubcribes
            // argument, so this one field collects every subscription made here.
            EventNotificationCenter.Subcribe<AlgorithmToolAppearanceRefreshNotificationData>(OnAlgorithmToolAppearanceRefreshHandler, ref _eventSubcribes);
            EventNotificationCenter.Subcribe<AlgorithmToolShowModalEventNotificationData>(OnAlgorithmToolShowModalHandler, ref _eventSubcribes);
            EventNotificationCenter.Subcribe<ProjectDetectionDiscardEventNotificationData>(OnProjectDetectionDiscardEventHandler, ref _eventSubcribes);
            EventNotificationCenter.Subcribe<MotionCardConnectionStateChanged>(OnMotionCardConnectionStateChangedHandler, ref _eventSubcribes, true);
            EventNotificationCenter.Subcribe<InputStateChanged>(OnInputStateChangedHandler, ref _eventSubcribes, true);
            EventNotificationCenter.Subcribe<OutputStateChanged>(OnOutputStateChangedHandler, ref _eventSubcribes, true);
            EventNotificationCenter.Subcribe<DetectionPauseNotification>(OnDetectionPauseHandler, ref _eventSubcribes);
            EventNotificationCenter.Subcribe<WarningInfo>(OnWarningInfoHandler, ref _eventSubcribes);
            EventNotificationCenter.Subcribe<RuntimeError>(OnRuntimeError, ref _eventSubcribes);
            EventNotificationCenter.Subcribe<NgDisposalFinished>(OnNgDisposalFinished, ref _eventSubcribes);
            EventNotificationCenter.Subcribe<ImageReceivingTimeout>(OnImageReceivingTimeout, ref _eventSubcribes);
            // Scanner strings, detection start and stop hooks and barcode events are plain .NET
            // events, attached outside the notification center.
            var com = DeviceManager.Instance.Scanner;
            com.ReceiveMethod4String += Scanner_ReceiveMethod4String;
            MainDetectMgr.BeforeDetectionStartHandler += BeforeDetectionStart;
            MainDetectMgr.AfterDetectionStartHandler += AfterDetectionStart;
            MainDetectMgr.BeforeDetectionStopHandler += BeforeDetectionStop;
            MainDetectMgr.AfterDetectionStopHandler += AfterDetectionStop;
            BarCodeManager.BarCodeEventHandler += BarCodeManager_BarCodeEventHandler;

            #endregion

            #region 界面
            // Device-dependent buttons are enabled only when the device setting is not offline.
            UpdateButtons(!SettingManager.DeviceSetting.IsOffline);

            // Shortcuts are applied only when settings define at least one; otherwise the four
            // algorithm tool items keep whatever shortcuts they already have. The key codes from
            // ShortCutManager are cast straight to Keys.
            if (AppSetting.Instance.ShortCutSettings.Length > 0)
            {
                ShortCutManager.Instance.Init(AppSetting.Instance.ShortCutSettings);
                bbAlgorithmToolEdit.ItemShortcut = new BarShortcut((Keys)ShortCutManager.Instance.GetKey(ShortCutManager.ACTION_EDIT, ShortCutManager.ALGORITHM_TOOL));
                bbAlgorithmToolDelete.ItemShortcut = new BarShortcut((Keys)ShortCutManager.Instance.GetKey(ShortCutManager.ACTION_DELETE, ShortCutManager.ALGORITHM_TOOL));
                bbAlgorithmToolCopy.ItemShortcut = new BarShortcut((Keys)ShortCutManager.Instance.GetKey(ShortCutManager.ACTION_COPY, ShortCutManager.ALGORITHM_TOOL));
                bbAlgorithmToolPaste.ItemShortcut = new BarShortcut((Keys)ShortCutManager.Instance.GetKey(ShortCutManager.ACTION_PASTE, ShortCutManager.ALGORITHM_TOOL));
            }

            // OnInputStateChangedHandler rewrites this caption on each input change.
            bsiDeviceError.Caption = string.Empty;

            // The user code field is shown only when EnableUserCode is set, but the scanner
            // handler can still write to it while hidden.
            barUserCode.Visibility = SettingManager.DeviceSetting.EnableUserCode ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            #endregion

            // Every saved image is passed to ImageSaveQueue_OnImageSaved, which records it with
            // the data center when upload is enabled.
            ImageSaveQueue.OnImageSaved += ImageSaveQueue_OnImageSaved;

            #region Customer RuntimeView
            // A blank CustomerCode gives the base Customer; otherwise the code is appended to the
            // Customization namespace, so a code "Abc" is looked up as
            // SysaLix.GeneralDieCuttingInspectionSystem.Customization.Abc.
            string customerName = SettingManager.DeviceSetting.CustomerCode;
            if (string.IsNullOrWhiteSpace(customerName))
            {
                DeviceManager.Instance.Customer = new Customer();
            }
            else
            {
                String customerClassFullName = "SysaLix.GeneralDieCuttingInspectionSystem.Customization." + customerName;
                DeviceManager.Instance.Customer = CreateInstance<Customer>(customerClassFullName);

            }
            // Null here means no class of that name exists in this assembly or it does not derive
            // from Customer; the base Customer then takes over together with RuntimeViewBase.
            if (DeviceManager.Instance.Customer == null)
            {
                DeviceManager.Instance.Customer = new Customer();
                LoggerHelper.Error("未能成功实例化Customer：" + customerName + "，使用默认的" + DeviceManager.Instance.Customer.GetType().Name);
                // The base Customer's view, so an unknown code still gets a runtime view.
                _runtimeView = new UserControls.RuntimeViewBase();
            }
            else
            {
                LoggerHelper.Info("成功实例化Customer: " + DeviceManager.Instance.Customer.GetType().Name);
                // The runtime view is picked the same way, from the Customer's RuntimeViewName in
                // the UserControls namespace, and must derive from RuntimeView; otherwise
                // RuntimeViewBase is used.
                String runtimeViewClassFullName = "SysaLix.GeneralDieCuttingInspectionSystem.UserControls." + DeviceManager.Instance.Customer.RuntimeViewName;
                _runtimeView = CreateInstance<UserControls.RuntimeView>(runtimeViewClassFullName);
                if (_runtimeView == null)
                {
                    _runtimeView = new UserControls.RuntimeViewBase();
                    LoggerHelper.Error("未能成功实例化RuntimeView：" + runtimeViewClassFullName + "，使用默认的" + _runtimeView.GetType().Name);
                }
                else
                {
                    LoggerHelper.Info("成功实例化RuntimeView: " + _runtimeView.GetType().Name);
                }
            }

            // The ruler width is published only after the view is added to pnlMain, and the (int)
            // cast drops any fraction of RulerWidth.
            this._runtimeView.Dock = DockStyle.Fill;
            this.pnlMain.Controls.Add(this._runtimeView);
            EventNotificationCenter.Publish(new CanvasRulerRegionChanged() { Width = (int)SettingManager.DeviceSetting.RulerWidth });
            #endregion

            // Maps the disposal type to the combo's display text; any value outside the three
            // cases throws InvalidOperationException, ending InitComponent at this final step.
            this.cmbDeviceType.EditValue = SettingManager.DeviceSetting.NgDisposalType switch
            {
                NgDisposalType.ManualRemove => "人工处理",
                NgDisposalType.Mark => "墨盒打点",
                NgDisposalType.AutoRemove => "自动剥料",
                _ => throw new InvalidOperationException(),
            };
        }

        /// <summary>
        /// 通过反射，按照类的完全名称创建类的实例，并制定转换类型
        /// </summary>
        /// <typeparam name="T">指定返回类型</typeparam>
        /// <param name="fullClassName">类的完全名称</param>
        /// <returns>创建好的类实例，如果失败创建返回null</returns>
        private T CreateInstance<T>(String fullClassName)
        {
            if (string.IsNullOrWhiteSpace(fullClassName))
            {
                // For a reference type T, default(T) is null, which is how callers detect a failed
                // lookup.
                return default(T);
            }
            // Only the executing assembly is searched, and only by exact full name, so types in
            // other assemblies are never found.
            Assembly assembly = Assembly.GetExecutingAssembly();
            Type type = assembly.GetType(fullClassName);
            // A subclass of T also qualifies. Activator.CreateInstance needs a public
            // parameterless constructor and throws MissingMethodException without one instead of
            // returning null.
            if (type != null && typeof(T).IsAssignableFrom(type))
            {
                return (T)Activator.CreateInstance(type);
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// 扫码枪收到消息
        /// </summary>
        /// <param name="str"></param>
        private void Scanner_ReceiveMethod4String(string str)
        {
            // Invoke runs the update on the UI thread and blocks the scanner's calling thread
            // until it finishes.
            Invoke(new Action(() =>
            {
                // A scan containing the configured keyword goes to the user code field and any
                // other scan to the barcode field. With keyword "U-", "U-0012" lands in
                // barUserCode and "A123" in beiBarCode; an empty keyword sends every scan to the
                // barcode field.
                if (!string.IsNullOrEmpty(SettingManager.DeviceSetting.UserCodeKeyswords) && str.Contains(SettingManager.DeviceSetting.UserCodeKeyswords))
                {
                    barUserCode.EditValue = str;
                }
                else
                {
                    beiBarCode.EditValue = str;
                }
            }));
        }

        private void OnWarningInfoHandler(WarningInfo obj)
        {
            // The message is updated even when the window is being hidden, so it holds the latest
            // text when shown again.
            this._frmWarningInfo.SetMessage(obj);
            if (obj.Visiable)
            {
                this._frmWarningInfo.Show();
            }
            else
            {
                this._frmWarningInfo.Hide();
            }
        }

        private void ImageSaveQueue_OnImageSaved(object sender, string srcFile)
        {
            // With upload disabled, saved images get no data center record.
            if (!SettingManager.DeviceSetting.DataCenterUploadSetting.EnableUpload)
            {
                return;
            }

            string rootFolder = EVSLib.FileDirectory.SavedImageFolder;

            // The trailing separator lets Substring drop it too. With root D:\Images
            // and file D:\Images\2\a.jpg, the relative path is 2\a.jpg. srcFile must start with
            // this root.
            if (!rootFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rootFolder += Path.DirectorySeparatorChar;
            }

            string filePath = srcFile;
            // Substring throws ArgumentOutOfRangeException if srcFile is shorter than rootFolder.
            string relativePath = filePath.Substring(rootFolder.Length);
            string fileName = Path.GetFileName(filePath);
            // FileInfo.Length reads the size at this moment and throws FileNotFoundException if
            // the file is already gone.
            FileInfo fi = new FileInfo(filePath);

            // The root is stored with its trailing separator next to the relative path, so root
            // plus relative path rebuilds srcFile.
            Tools.DataCenter.Instance.SaveFileRecord(DeviceManager.Instance.GetInitSequenceString(), fileName, relativePath, rootFolder, fi.Length, FileType.Image);
        }

        private void OnProjectDetectionDiscardEventHandler(ProjectDetectionDiscardEventNotificationData obj)
        {
            var imageProcessFlow = ProjectManager.CurrentProject.ImageProcessFlowMap[obj.CCDIndex];
            // A flow name that already starts with "CCD" is not repeated in the label: flow 2
            // named "CCD_Front" gives "CCD2", and flow 2 named "Top" gives "CCD2-Top".
            string strCCD = imageProcessFlow.Name.StartsWith("CCD") ? string.Format("{0}{1}", "CCD", obj.CCDIndex) : string.Format("{0}{1}-{2}", "CCD", obj.CCDIndex, imageProcessFlow.Name);
            string txt = string.Format("{0} 物料不检，自动释放得到的图像{1}", obj.Sequence, strCCD);
            MessageCenter.Instance.Warn(txt, MessageMode.RuntimeState);
        }

        /// <summary>
        /// Runs on every input change. Each flag below compares the old and new arrays at one
        /// configured port, so it is true only on the event where that port flips.
        /// </summary>
        private void OnInputStateChangedHandler(InputStateChanged obj)
        {
            #region 伺服异常
            bool servoError = false;
            switch (SettingManager.DeviceSetting.Manufacturer)
            {
                case Manufacturer.RiHe:
                    servoError = !obj.NewValue[SettingManager.DeviceSetting.InputPort4ServoReady] || !obj.NewValue[SettingManager.DeviceSetting.InputPort4ServoAlarm];
                    break;
                case Manufacturer.SaiMi:
                    servoError = !obj.NewValue[SettingManager.DeviceSetting.InputPort4ServoReady] || obj.NewValue[SettingManager.DeviceSetting.InputPort4ServoAlarm];
                    break;
            }
            // 紧急停止
            var emergencyStop = obj.OldValue[SettingManager.DeviceSetting.InputPort4EmergencyStop] && !obj.NewValue[SettingManager.DeviceSetting.InputPort4EmergencyStop];
            // emergencyStop is the true-to-false edge of the emergency stop input, taken as the
            // button being pressed; this is the false-to-true edge, the button released, which is
            // only logged.
            var emergencyStopRecover = !obj.OldValue[SettingManager.DeviceSetting.InputPort4EmergencyStop] && obj.NewValue[SettingManager.DeviceSetting.InputPort4EmergencyStop];
            // 限位异常
            var xPositiveLimit = obj.OldValue[SettingManager.DeviceSetting.InputPort4XPositiveLimit] && !obj.NewValue[SettingManager.DeviceSetting.InputPort4XPositiveLimit];
            // Each limit flag, like the X positive one above, fires on the true-to-false edge of
            // its input.
            var xNegativeLimit = obj.OldValue[SettingManager.DeviceSetting.InputPort4XNegativeLimit] && !obj.NewValue[SettingManager.DeviceSetting.InputPort4XNegativeLimit];
            var yPositiveLimit = obj.OldValue[SettingManager.DeviceSetting.InputPort4YPositiveLimit] && !obj.NewValue[SettingManager.DeviceSetting.InputPort4YPositiveLimit];
            var yNegativeLimit = obj.OldValue[SettingManager.DeviceSetting.InputPort4YNegativeLimit] && !obj.NewValue[SettingManager.DeviceSetting.InputPort4YNegativeLimit];

            // The continue input acts on its false-to-true edge and only hides the mark window.
            var marking = !obj.OldValue[SettingManager.DeviceSetting.InputPort4ContinueAfterDisposalWarning] && obj.NewValue[SettingManager.DeviceSetting.InputPort4ContinueAfterDisposalWarning];

            string error = string.Empty;
            if (emergencyStop)
            {
                // Pressing emergency stop cancels all axes and stops StopWatch; the output handler
                // starts StopWatch again when the green button output turns on during detection.
                DeviceManager.Instance.CancelAllAxis();
                DeviceManager.Instance.StopWatch.Stop();
                if (error.Length > 0)
                {
                    error += "，";
                }
                error += "紧急停止异常";
                LoggerHelper.Info("用户按下紧急停止按钮，暂停检测");
                DeviceManager.Instance.ClearLatestCaptureImageTimes();
            }
            if (emergencyStopRecover)
            {
                LoggerHelper.Info("用户弹起紧急停止按钮");
            }
            // Limit messages are appended to error one after another in X then Y order.
            if (xPositiveLimit)
            {
                error += "X轴正限位异常";
            }
            if (xNegativeLimit)
            {
                error += "X轴负限位异常";
            }
            if (yPositiveLimit)
            {
                error += "Y轴正限位异常";
            }
            if (yNegativeLimit)
            {
                error += "Y轴负限位异常";
            }
            // The caption is replaced on every input event, so an event with no stop or limit edge
            // clears the previous error text.
            bsiDeviceError.Caption = error;
            // Detection is stopped through the stop button's click, so the same stop path runs as
            // for a user click, and only while detecting.
            if (emergencyStop && MainDetectMgr.IsDetecting)
            {
                LoggerHelper.Info("biStopDetection:servoError");
                biStopDetection.PerformClick();
            }

            if (marking)
            {
                _frmMarkInfo.Hide();
            }
            #endregion

            #region 出料料带结束
            // End of material acts on the false-to-true edge and only during detection.
            var endOfMaterial = !obj.OldValue[SettingManager.DeviceSetting.InputPort4EndOfMaterial] && obj.NewValue[SettingManager.DeviceSetting.InputPort4EndOfMaterial];
            if (MainDetectMgr.IsDetecting && endOfMaterial)
            {
                // The pause runs on a pool thread after 500 ms; the window update returns to the
                // UI thread through BeginInvoke, which does not wait for it.
                Task.Run(() =>
                {
                    Thread.Sleep(500);
                    if (obj.NewValue[SettingManager.DeviceSetting.InputPort4EndOfMaterial])
                    {
                        DeviceManager.Instance.PauseDetection();
                        this.BeginInvoke(new Action(() =>
                        {
                            _frmDetectionAutoPauseInfo.SetMessage("出料料带结束感应器收到信号，可能当前卷已到结尾");
                            _frmDetectionAutoPauseInfo.Show();
                        }));
                    }
                });
            }
            #endregion

            #region 没有料带
            // _hasMaterial is a field, so the delayed task below reads whatever later input events
            // have written. Without a sensor it is forced true and the no-material branch never
            // runs.
            _hasMaterial = obj.NewValue[SettingManager.DeviceSetting.InputPort4InMaterial];
            if (!SettingManager.DeviceSetting.HasSensor4InputPort4InMaterial)
            {
                _hasMaterial = true;
            }
            // Missing material acts only while the device is running: both material feeds are
            // turned off and the backward toggle is unchecked.
            if (!_hasMaterial && DeviceManager.Instance.GetDeviceState() == DeviceManager.DeviceState.Running)
            {
                DeviceManager.Instance.TurnOnForwardMaterial(false);
                DeviceManager.Instance.TurnOnBackwardMaterial(false);
                tsBackward.Checked = false;
                if (MainDetectMgr.IsDetecting)
                {
                    // Exact type comparison: CustomerGARNEDOR itself skips the automatic stop, but
                    // a subclass of it does not.
                    if ((DeviceManager.Instance.Customer.GetType() != typeof(CustomerGARNEDOR)))
                    {
                        // After one second the task checks _hasMaterial again; if an input event
                        // has set it back to true, the drop is logged as a false alarm and nothing
                        // stops.
                        Task.Run(() =>
                        {

                            Thread.Sleep(1000);

                            #region 1秒后判断是否还没有料带
                            if (!_hasMaterial)
                            {
                                LoggerHelper.Info("biStopDetection:检测到没有料带，停止检测");
                                int originalIndex = DeviceManager.Instance.GetTriggerImageIndex();
                                // The target frame index lies ahead by the mark point and material
                                // distances in frames, rounded up by Math.Ceiling. With 40 and 20
                                // and a frame move of 15, (40 + 20) / 15 = 4, so from index 100
                                // the target is 100 + 4 + 1 = 105.
                                var currentIndex = Math.Ceiling((double)((SettingManager.DeviceSetting.Distance4MarkPoint + SettingManager.DeviceSetting.Distance4HasMaterial) / DeviceManager.Instance.MoveDistancePerFrame)) + originalIndex + 1;
                                LoggerHelper.Info("停止检测：当前序号1 " + originalIndex);
                                LoggerHelper.Info("停止检测：目标序号 " + currentIndex);

                                // Polls every 100 ms and also ends if detection stops by another
                                // path; the stop click is posted to the UI thread after either
                                // exit.
                                while (DeviceManager.Instance.GetTriggerImageIndex() < currentIndex && MainDetectMgr.IsDetecting)
                                {
                                    System.Threading.Thread.Sleep(100);
                                }
                                LoggerHelper.Info("停止检测：当前序号3 " + DeviceManager.Instance.GetTriggerImageIndex());
                                this.BeginInvoke(new Action(() => biStopDetection.PerformClick()));
                            }
                            #endregion
                            else
                            {
                                LoggerHelper.Info("1秒前没有料带为误报");
                            }
                        });
                    }
                }
                else
                {

                    // When not detecting, the conveyor belt is switched off on a pool thread while
                    // the forward toggle is unchecked at once on the calling thread.
                    Task.Run(() =>
                    {
                        DeviceManager.Instance.TurnOnConveyBelt(false, true);
                    });
                    tsForward.Checked = false;
                }
            }
            #endregion

            #region 确认弃用
            // NG confirmation acts on the false-to-true edge, only when disposal is not Mark and
            // the project setting asks for manual confirmation, and then ticks the NG check in the
            // runtime view.
            var confirmNg = !obj.OldValue[SettingManager.DeviceSetting.InputPort4ConfirmWorkpieceNg] && obj.NewValue[SettingManager.DeviceSetting.InputPort4ConfirmWorkpieceNg];
            if (confirmNg)
            {
                if (SettingManager.DeviceSetting.NgDisposalType != NgDisposalType.Mark)
                {
                    if (SettingManager.ProjectSetting.NgDisposalNeedManualConfirmation)
                    {
                        LoggerHelper.Info(string.Format("NgDisposalType={0}-{1}，按下启动键，确认剥料", NgDisposalType.ManualRemove, cmbDeviceType.EditValue));
                        _runtimeView.GetNgConfirmationControl().ChangeNgCheck(true);
                    }
                }
            }
            #endregion
        }

        private void OnOutputStateChangedHandler(OutputStateChanged obj)
        {
            #region 绿色按钮
            // The green button output's false-to-true edge always closes both pause windows; the
            // steps below run only during detection.
            var greenLightButton = !obj.OldValue[SettingManager.DeviceSetting.OutPort4GreenLightButton] && obj.NewValue[SettingManager.DeviceSetting.OutPort4GreenLightButton];
            if (greenLightButton)
            {
                _frmDetectionAutoPauseInfo.Hide();
                _frmMarkInfo.Hide();
            }
            if (MainDetectMgr.IsDetecting && greenLightButton)
            {
                DeviceManager.Instance.SetThreeLightGreenOn();
                // StopWatch resumes here after an emergency stop stopped it, and the yield rate
                // timer restarts from now.
                DeviceManager.Instance.StopWatch.Start();
                _lastTime4YieldRateExceedingLowerLimit = DateTime.Now;
                LoggerHelper.Info("用户按下绿色按钮，继续检测");
            }
            #endregion

            // The membrane toggle mirrors the membrane output level on every output event.
            tsMembrane.Checked = obj.NewValue[SettingManager.DeviceSetting.OutPort4Membrane];
        }

        private void OnDetectionPauseHandler(DetectionPauseNotification obj)
        {
            // SetMessage runs on the calling thread, and only Show is marshalled to the UI thread,
            // without waiting.
            _frmDetectionAutoPauseInfo.SetMessage($"物料检测数量达到预设值后自动暂停：{obj.Number}");
            this.BeginInvoke(new Action(() => _frmDetectionAutoPauseInfo.Show()));
        }

        private void OnRuntimeError(RuntimeError obj)
        {
            // Errors are ignored offline or when nothing is being detected; otherwise detection
            // stops before any message appears.
            if (SettingManager.DeviceSetting.IsOffline || !MainDetectMgr.IsDetecting)
            {
                return;
            }
            MainDetectMgr.Stop();

            // Each message box is modal and blocks this handler's thread until closed. A null
            // Remark concatenates as empty text, so the message then starts with the fixed suffix.
            if (obj.Type == RuntimeErrorType.NoEnoughMemory)
            {
                XtraMessageBox.Show(obj.Remark + "，请拉回料带重新检测，可以尝试增加或减少5的最高速度来避免此问题", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (obj.Type == RuntimeErrorType.GetWorkpieceTakeTooMuchTime)
            {
                XtraMessageBox.Show(obj.Remark + "，请拉回料带重新检测", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (obj.Type == RuntimeErrorType.MissingMarkPosition)
            {
                XtraMessageBox.Show(obj.Remark + "，请拉回料带重新检测", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (obj.Type == RuntimeErrorType.AxisPositionOverflow)
            {
                // This case shows only the remark, with ?? giving empty box text when Remark is
                // null.
                XtraMessageBox.Show(obj.Remark ?? "", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (obj.Type == RuntimeErrorType.BigWorkpieceOutOfView)
            {
                XtraMessageBox.Show(obj.Remark + "，请拉回料带重新检测", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The raw image folder for index 0 opens only after the message is dismissed.
                FolderTools.OpenRawImageDir(0);
            }
        }
        #endregion
    }
}
