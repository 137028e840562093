/*
 * Runs the main form's ribbon commands. These replay saved image folders through the detection
 * pipeline, launch a data-consistency tool, back up the config and project folders, switch between
 * online and offline mode, and open the settings, log and management dialogs that are gated by
 * login permissions. Local image replay shares state with RestoreCamera: the original cameras and
 * cloned configs are stored per flow index in _cameraMap4LocalDetection and
 * _cameraConfigMap4LocalDetection, and RestoreCamera puts them back. The offline flag is saved in
 * _offlineMode before a replay and restored afterwards. UpdateButtons serves both the manual mode
 * toggle and the motion-card connection event.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using SysaLix.Authority;
using SysaLix.Authority.Forms;
using SysaLix.Authority.Tool;
using SysaLix.Common;
using SysaLix.EasyCanvas;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Cameras;
using SysaLix.EVSLib.Settings;
using SysaLix.Geometry;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Multilanguage;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.Plugin.Cameras.VirtualCamera;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SysaLix.PluginCore;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.PluginCore.Json;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMain : RibbonForm, IComponentForm
    {
        #region 本页面调试图片
        /// <summary>
        /// Replays images from local folders by swapping each flow's camera for a LocalFileCamera
        /// and firing software triggers on a pool thread. The dialog's last interval and path are
        /// kept in fields so the next run opens with them.
        /// </summary>
        private void btnDetectLocalImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Number of trigger passes fired in the replay loop; it is also the received-image
            // target used by the drain wait.
            int minimalFileNumber = 0;
            string[] imageDirectory;
            bool[] hasAlgorithms;
            using (FrmDetectLocalImage form = new FrmDetectLocalImage())
            {
                form.Interval = _lastIntervalDetectLocalImage;
                form.DetectPath = _lastPathDetectLocalImage;

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Dirs and HasAlgorithms are indexed by flow key below, so each must have an entry
                // for every index in ImageProcessFlowMap.
                imageDirectory = form.Dirs;
                hasAlgorithms = form.HasAlgorithms;
                minimalFileNumber = form.MinImageNumber;
                _lastIntervalDetectLocalImage = form.Interval;
                _lastPathDetectLocalImage = form.DetectPath;
            }
            //切换本地文件图片检测前，需要先记录运行状态，以便自动恢复
            _offlineMode = SettingManager.DeviceSetting.IsOffline;

            // Offline stays forced on for the whole replay. It goes back to the saved value after
            // the background loop ends, or at once if start fails.
            SettingManager.DeviceSetting.IsOffline = true;
            foreach (var item in ProjectManager.CurrentProject.ImageProcessFlowMap)
            {
                int index = item.Key;
                // The real camera and a clone of its first config are kept for RestoreCamera. The
                // clone is taken before the trigger source is changed to Software, so the saved
                // config keeps the original trigger source.
                _cameraMap4LocalDetection[index] = item.Value.Camera;
                _cameraConfigMap4LocalDetection[index] = item.Value.CameraConfigs[0].SerializingClone();
                item.Value.CameraConfigs[0].TriggerInfo.TriggerSource = "Software";
                // The replacement camera is named by the flow index and reads from that flow's
                // chosen directory.
                item.Value.Camera = new LocalFileCamera(new SysaLix.EVSCore.Camera.CameraModel(LocalFileCameraController.Brand, "Generic"), index.ToString(), imageDirectory[index]);
                item.Value.Camera.SetTriggerSource("Software");

                //Mark开路标检，Flow4用于棋盘格标定时，可能会触发线阵相机，导致图片缓存队列长度增加，标检启动失败
                if (index == 4)
                {
                    item.Value.CameraConfigs[0].TriggerInfo.InputChannel = -1;
                }

                //针对移切结果图片，需要关闭引擎触发，否则会导致读取到的图片并不是移切后的结果图片
                if (((!hasAlgorithms[index]) && (index != SettingManager.ProjectSetting.Camera4ImageCutting)))
                {
                    item.Value.CameraConfigs[0].TriggerInfo.InputChannel = -1;
                }

                item.Value.Camera.Start();
            }

            // If start fails, only the offline flag is restored here. The flows keep their
            // LocalFileCamera until RestoreCamera runs.
            bool startSucceed = MainDetectMgr.Start();
            if (startSucceed)
            {
                // Runs off the UI thread, so triggering, the drain wait and the settings save do
                // not block the form.
                Task.Run(() =>
                {
                    // Each pass triggers once with the chosen interval. If detection stops midway,
                    // the remaining passes do nothing, but the loop still counts up to
                    // minimalFileNumber.
                    for (int index = 0; index < minimalFileNumber; index++)
                    {
                        if (MainDetectMgr.IsStarted)
                        {
                            MainDetectMgr.AutoRunDetect(false, _lastIntervalDetectLocalImage);
                            DeviceManager.Instance.UpdateLastTriggerImageIndex4LocalDetection();
                        }
                    }

                    // Drain wait. While busy, the loop sleeps 1 s and polls again. On the first
                    // idle poll it records the time, and the loop ends once waitTime seconds have
                    // passed since then. For example, if the first idle poll happens 20 s in, the
                    // loop exits about 23 s in.
                    DateTime? gotNumberChangeTime = null;
                    int waitTime = 3;//当没有图片接收时，最多等待时间3秒
                    int receivedNumber = 0;
                    // Starting at -1 makes the first poll always differ from any count of zero or
                    // more, so it counts as busy and at least one 1 s sleep happens.
                    int previousReceivedNumber = -1;
                    while ((!gotNumberChangeTime.HasValue) || ((DateTime.Now - gotNumberChangeTime.Value).TotalSeconds < waitTime))
                    {
                        // Only detections not marked discarded are counted as still in process.
                        receivedNumber = MainDetectMgr.DetectionInProcess.Count(x => (!x.Value.IsDiscarded));
                        // A check counts as busy while detection is running and camera 0 has
                        // received fewer than minimalFileNumber images, while the count of
                        // detections still in process has changed since the last poll, or while
                        // any capture queue still holds images. Only the first camera's received
                        // count is compared.
                        if ((MainDetectMgr.IsStarted && (DeviceManager.Instance.ImageReceivedNumber[0] < minimalFileNumber))
                        || (receivedNumber != previousReceivedNumber)
                        || CameraCaptureImageMgr.CapturedImageQueues.Any(x => x.Value.Count > 0))
                        {
                            // Stored so the next poll can tell whether the in-process count is
                            // still moving.
                            previousReceivedNumber = receivedNumber;
                            Thread.Sleep(1000);

                            continue;
                        }

                        if (!gotNumberChangeTime.HasValue)
                        {
                            gotNumberChangeTime = DateTime.Now;
                        }
                    }

                    // Detection is stopped and given a further second before the offline flag is
                    // restored and settings are saved through AppSetting.Save.
                    MainDetectMgr.Stop(false);
                    Thread.Sleep(1000);
                    //检测完成后恢复运行状态
                    SettingManager.DeviceSetting.IsOffline = _offlineMode;
                    AppSetting.Save();
                });
            }
            else
            {
                SettingManager.DeviceSetting.IsOffline = _offlineMode;
            }
        }

        /// <summary>
        /// Puts each saved camera and config back into its flow. The saved trigger source is
        /// reapplied to the camera first. Both maps are then cleared, so a second call changes
        /// nothing. Every saved index must still exist in ImageProcessFlowMap.
        /// </summary>
        private void RestoreCamera()
        {
            foreach (var item in _cameraMap4LocalDetection)
            {
                int index = item.Key;

                var imageSourceCamera = _cameraMap4LocalDetection[index];
                var imageSourceCameraConfig = _cameraConfigMap4LocalDetection[index];

                imageSourceCamera.SetTriggerSource(imageSourceCameraConfig.TriggerInfo.TriggerSource);

                ProjectManager.CurrentProject.ImageProcessFlowMap[index].Camera = imageSourceCamera;
                ProjectManager.CurrentProject.ImageProcessFlowMap[index].CameraConfigs[0] = imageSourceCameraConfig;
            }

            _cameraMap4LocalDetection.Clear();
            _cameraConfigMap4LocalDetection.Clear();
        }
        #endregion

        #region Data Consistency
        /// <summary>
        /// Launches DataConsistency.exe from the application startup folder. If the file is
        /// missing, an error showing the full path that was searched appears instead.
        /// </summary>
        private void ambiDataConsistency_ItemClick(object sender, ItemClickEventArgs e)
        {
            string FileName = "DataConsistency.exe";
            string ProcessRuningPath = Path.Combine(Application.StartupPath, FileName);
            if(File.Exists(ProcessRuningPath))
            {
                Process.Start(ProcessRuningPath);
            }
            else
            {
                XtraMessageBox.Show("未找到文件：" + ProcessRuningPath, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Backup
        /// <summary>
        /// Copies the global config folder into Config and the project folder into Projects, under
        /// a subfolder of the chosen path named with today's date as yyyy-MM-dd. A waiting splash
        /// shows during the copy, then Explorer opens the dated folder. Two backups on the same day
        /// write into the same folder.
        /// </summary>
        private void ambiBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                SplashScreenManager.ShowForm(this, typeof(SysaLix.EasyVisionSystem.FrmWaiting), true, true, false);
                string dateFolder = Path.Combine(folderBrowserDialog.SelectedPath, string.Format("{0:yyyy-MM-dd}", DateTime.Today));
                Directory.CreateDirectory(dateFolder);
                string srcGlobalConfigFolder = FileDirectory.GlobalConfigFolder;
                string dstGlobalConfigFolder = Path.Combine(dateFolder, "Config");
                AppUtils.FileUtility.CopyDirectory(srcGlobalConfigFolder, dstGlobalConfigFolder, true, true);
                string srcDirectory = FileDirectory.ProjectFolder;
                string dstDirectory = Path.Combine(dateFolder, "Projects");
                AppUtils.FileUtility.CopyDirectory(srcDirectory, dstDirectory, true, true);
                SplashScreenManager.CloseForm(false);
                Process.Start(dateFolder);
            }
        }
        #endregion

        #region Online/offline Mode
        /// <summary>
        /// Double-click toggles the mode after confirmation. The Tag holds the text "True" or
        /// "False" written by UpdateButtons, which Boolean.Parse reads back. Going from offline to
        /// online first needs a motion-card connection; if that fails, the handler returns with
        /// nothing changed. Going to offline needs no check.
        /// </summary>
        private void barOfflineMode_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            bool isOffline = Boolean.Parse(barOfflineMode.Tag.ToString());
            string onMode = (isOffline ? _offlineModeText : _onlineModeText);
            string offMode = (!isOffline ? _offlineModeText : _onlineModeText);
            if (XtraMessageBox.Show("当前模式为" + onMode + "，需要切换到" + offMode + "吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (isOffline)
                {
                    if (!DeviceManager.Instance.ConnectMotionCard())
                    {
                        XtraMessageBox.Show("运动控制卡连接失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                
                // The flipped value is written both to the device setting and to AppSetting before
                // saving.
                isOffline = !isOffline;
                SettingManager.DeviceSetting.IsOffline = isOffline;
                AppSetting.Instance.Setting = SettingManager.DeviceSetting;
                AppSetting.Save();
            }

            // Runs even when the user answers No, so the buttons are re-synced with the stored
            // setting either way.
            UpdateButtons(!SettingManager.DeviceSetting.IsOffline);

            if (!SettingManager.DeviceSetting.IsOffline)
            {
                // Rectify and calibration are initialised whenever the resulting mode is online,
                // including when the user declined and the device was already online.
                DeviceManager.Instance.InitRectifyAndCalibration();
            }
        }

        /// <summary>
        /// Writes the Tag and caption that the double-click handler reads back. When detection is
        /// idle and online, Start is enabled and Stop disabled, because Stop is set true then
        /// toggled to false. When idle and offline, both are disabled. When detection is running
        /// and the device goes offline, detection is stopped on a pool thread and an error is
        /// shown. When running and online, the start and stop buttons are left as they are.
        /// </summary>
        private void UpdateButtons(bool online)
        {
            bool isOffline = !online;
            this.barOfflineMode.Tag = isOffline ? "True" : "False";
            this.barOfflineMode.Caption = isOffline ? _offlineModeText : _onlineModeText;
            this.ribbonPageGroup2.Enabled = online;
            if (!(MainDetectMgr.IsStarted))
            {
                this.biStartDetection.Enabled = online;
                this.biStopDetection.Enabled = online;
                if (online)
                {
                    biStopDetection.Enabled = !biStopDetection.Enabled;
                }
            }
            else
            {
                if (!online)
                {
                    Task.Run(() => MainDetectMgr.Stop(false));
                    XtraMessageBox.Show("运动控制卡断开连接，中止检测", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The connection state maps directly to online, so a lost motion card behaves like
        /// switching to offline.
        /// </summary>
        private void OnMotionCardConnectionStateChangedHandler(MotionCardConnectionStateChanged obj)
        {
            UpdateButtons(obj.Connected);
        }
        #endregion

        #region Version
        private void biVersion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (SysaLix.EasyVisionSystem.FrmChangeLog form = new SysaLix.EasyVisionSystem.FrmChangeLog())
            {
                form.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Decides whether detection may start. When the disposal type is not Mark and single-field
        /// view is off, it passes if the tape input port reports tape, otherwise the user is asked.
        /// Single-field view always passes. For Mark disposal, declining verification passes, and
        /// accepting it prints test marks and asks whether they are correct.
        /// </summary>
        private bool TestInkjet()
        {
            if ((SettingManager.DeviceSetting.NgDisposalType != NgDisposalType.Mark) && (!DeviceManager.Instance.DetectSingleFieldView))
            {
                if (DeviceManager.Instance.GetInputPort4HasTape())
                {
                    return true;
                }

                DialogResult result = XtraMessageBox.Show($"胶带是否充足，注意安全，是否继续？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                return result == DialogResult.Yes;
            }

            if (DeviceManager.Instance.DetectSingleFieldView)
            {
                return true;
            }

            DialogResult res = XtraMessageBox.Show($"是否验证喷墨状态？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res != DialogResult.Yes)
            {
                return true;
            }

            // Three test points on the same line, 30 units either side of the origin, printed with
            // the configured mark width and speed before the head moves to its avoid position.
            List<PointF> pts = new List<PointF> { new PointF(-30, 0), new PointF(0, 0), new PointF(30, 0) };
            foreach(var pt in pts)
            {
                DeviceManager.Instance.PrintMarkByZmotion(pt, SettingManager.ProjectSetting.MarkSetting.WidthMm, SettingManager.ProjectSetting.MarkSetting.Speed, false);
            }
            DeviceManager.Instance.MoveAvoid(false);

            DialogResult msgBoxResult = XtraMessageBox.Show($"墨盒打点是否正确？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return msgBoxResult == DialogResult.Yes;
        }

        /// <summary>
        /// When Enable2KeyInBarCode is set, the barcode box is filled with the current time as
        /// yyyy-MM-dd-HH-mm. Setting EditValue raises beiBarCode_EditValueChanged with that text.
        /// </summary>
        private void bbiBarCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            var barCodeSetting = SysaLix.EasyVisionSystem.AppCode.UiInteractionMgr.CurrentProject.LoadSetting<BarCodeSetting>(SysaLix.EVSCore.Project.ProjectSettingType.Barcode, false);
            if (barCodeSetting.Enable2KeyInBarCode)
            {
                beiBarCode.EditValue = DateTime.Now.ToString("yyyy-MM-dd-HH-mm");
            }
        }

        /// <summary>
        /// Reminds the operator of the polarizer angle, shown to one decimal place, only when the
        /// project uses one.
        /// </summary>
        private void DisplayPolaroidInfo()
        {
            if (SettingManager.ProjectSetting.UsePolaroid)
            {
                XtraMessageBox.Show($"请记得把偏光片调整到{SettingManager.ProjectSetting.PolaroidAngle:F1}°", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the conditional-execution dialog only when HasPermission returns true. When it
        /// returns false, this handler shows nothing.
        /// </summary>
        private void btnAlgorithmToolDependency_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!SysaLix.EasyVisionSystem.AppCode.UiInteractionMgr.HasPermission())
            {
                return;
            }

            using (SysaLix.EasyVisionSystem.FrmAlgorithmToolConditionalExecution frm = new SysaLix.EasyVisionSystem.FrmAlgorithmToolConditionalExecution())
            {
                frm.ShowDialog();
            }
        }

        private void btnLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmLogger frm = new FrmLogger())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// imagesPassed is true only when the latest project detection's Sequence differs from the
        /// previous tick's. For example, sequences 41 then 41 give false, and then 42 gives true. A
        /// null detection yields false and leaves _lastSequence unchanged.
        /// </summary>
        private void tmrRefreshStatistics_Tick(object sender, EventArgs e)
        {
            var lastPd = MainDetectMgr.GetLastProjectDetection();
            bool imagesPassed = lastPd != null && lastPd.Sequence != _lastSequence;
            if (lastPd != null) _lastSequence = lastPd.Sequence;
            _runtimeView?.UpdateStatistics(MainDetectMgr.YieldStatistics, MainDetectMgr.Images2Detect, imagesPassed);

            // 监控良率是否低于下限
            MonitorYieldRate(MainDetectMgr.YieldStatistics.Yield, ref _lastTime4YieldRateExceedingLowerLimit);
        }

        /// <summary>
        /// Opens the log subfolder for the year and month of InitSequenceTime. If that folder is
        /// missing, the root log folder opens. If it has no files, the month folder opens.
        /// Otherwise the newest file by creation time is selected.
        /// </summary>
        private void bbiLogDir_ItemClick(object sender, ItemClickEventArgs e)
        {
            string logFolderInYearMonth = Path.Combine(FileDirectory.LogFolder, MainDetectMgr.InitSequenceTime.ToString("yyyy-MM"));
            var di = new DirectoryInfo(logFolderInYearMonth);
            if (!di.Exists)
            {
                Process.Start("Explorer.exe", $"{FileDirectory.LogFolder}\\");
                return;
            }

            var fi = di.GetFiles().OrderByDescending(x => x.CreationTime).FirstOrDefault();
            if (fi == null)
            {
                Process.Start("Explorer.exe", $"{di}\\");
                return;
            }

            // The /select switch makes Explorer open the folder with this file highlighted.
            Process.Start("Explorer.exe", $"/select,{fi.FullName}");
        }

        private void ambiChangePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmChangePasswordWithSkin frm = new FrmChangePasswordWithSkin())
            {
                frm.Owner = this;
                frm.ShowDialog();
            }
        }

        private void ambiUserManagement_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmUserManagement frm = new FrmUserManagement())
            {
                frm.Owner = this;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// A CheckPermission code of 0 means granted. Item visibility is set first, then
        /// UpdateRibbonButtons hides every group on a visible page whose items are all hidden, so
        /// this order must hold.
        /// </summary>
        private void UpdateLoginUserInfo()
        {
            bsiLoginUser.Caption = string.Format("当前用户：{0}", SessionManager.User);
            ambiGlobalSetting.Visibility = SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            ambiDeviceSetting.Visibility = SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            ambiProjectSetting.Visibility = SessionManager.CheckPermission(AuthorityHelper.Project_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            ambiCameraSetup.Visibility = SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            ambiCameraCalibration.Visibility = SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            ambiDataConsistency.Visibility = SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            ambiUserManagement.Visibility = SessionManager.CheckPermission(AuthorityHelper.User_Management).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnTry.Visibility = SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            pmbiDetectionWithTry.Visibility = SessionManager.CheckPermission(AuthorityHelper.Device_Edit).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            
            SetPageGroupVisible(rpgProject, AuthorityHelper.Project_Edit);

            // Forces the project group and its open-project button visible after the permission
            // pass, so every user can still open projects.
            rpgProject.Visible = true;
            biOpenProject.Visibility = BarItemVisibility.Always;
            
            SetPageGroupVisible(rpgReferenceImageSetup, AuthorityHelper.Project_Setting_Edit);
            SetButtonVisible(biExportToCSV, AuthorityHelper.Project_Edit);
            SetButtonVisible(btnAxis, AuthorityHelper.Project_Edit);
            btnMarkCheck.Visibility = BarItemVisibility.Always;
            UpdateRibbonButtons();

            pcTopView.Visible = (bool)SessionManager.CheckPermission(AuthorityHelper.Project_Edit);
        }

        private void SetButtonVisible(BarItem item, string permissionCode)
        {
            item.Visibility = SessionManager.CheckPermission(permissionCode).Code == 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Sets the group and all of its linked items to the permission result. biOpenProject is
        /// shown again on every call, whichever group is passed.
        /// </summary>
        private void SetPageGroupVisible(RibbonPageGroup group, string permissionCode)
        {
            group.Visible = SessionManager.CheckPermission(permissionCode).Code == 0;
            //处理子项
            foreach (BarItemLink item in group.ItemLinks)
            {
                item.Item.Visibility = group.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            //防止子项全隐藏，组仍然显示的情况
            biOpenProject.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// Hidden pages are skipped, so only groups on visible pages are recomputed.
        /// </summary>
        private void UpdateRibbonButtons()
        {
            foreach (RibbonPage page in ribbon.Pages)
            {
                if (!page.Visible)
                {
                    continue;
                }
                foreach (RibbonPageGroup group in page.Groups)
                {
                    UpdatePageGroup(group);
                }
            }
        }

        /// <summary>
        /// A group stays visible only if at least one linked item has Always visibility. A group
        /// with no links becomes hidden.
        /// </summary>
        private void UpdatePageGroup(RibbonPageGroup group)
        {
            bool groupVisible = false;
            foreach (BarItemLink item in group.ItemLinks)
            {
                groupVisible |= (item.Item.Visibility == BarItemVisibility.Always);
            }
            group.Visible = groupVisible;
        }

        /// <summary>
        /// After logout a login dialog opens. If it is not confirmed, _sure2close is set to true
        /// and the form closes. Either way the ribbon is then refreshed for whoever is logged in.
        /// </summary>
        private void bbiLogout_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show("确定要退出登录吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            SessionManager.LogoutUser();
            using (FrmLogin frmLogin = new FrmLogin())
            {
                frmLogin.Owner = this;
                if (frmLogin.ShowDialog() != DialogResult.OK)
                {
                    _sure2close = true;
                    this.Close();
                }
            }
            UpdateLoginUserInfo();
        }

        private void pmbiOperationLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmOperationLog form = new FrmOperationLog())
            {
                form.Owner = this;
                form.ShowDialog();
            }
        }

        private void pmbiStatistics_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmDetectionInfo form = new FrmDetectionInfo())
            {
                form.Owner = this;
                form.ShowDialog();
            }
        }

        private void pmbiRuntimeError_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmRuntimeErrorRecord frm = new FrmRuntimeErrorRecord())
            {
                frm.Owner = this;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Trimmed text that opens a project clears the box; that raises this handler again with
        /// empty text, which returns early. Any other non-blank text is parsed by the customer
        /// logic into a lot number, which is published as LotNoChanged.
        /// </summary>
        private void beiBarCode_EditValueChanged(object sender, EventArgs e)
        {
            string barCode = beiBarCode.EditValue.ToString().Trim();
            if (string.IsNullOrWhiteSpace(barCode))
            {
                return;
            }

            if (OpenProject(barCode))
            {
                beiBarCode.EditValue = string.Empty;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(barCode))
                {
                    string lotNo = DeviceManager.Instance.Customer.GetLotNoFromInput(barCode);
                    EventNotificationCenter.Publish(new LotNoChanged() { LotNo = lotNo });
                }
            }
        }

        private void ambiBlankImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmBlankImages frm = new FrmBlankImages())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Starts a detection test with mark count -1 and NoMark, set before start. The result of
        /// Start is not checked here.
        /// </summary>
        private void pmbiDetectionTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.MarkTimes = -1;
            DeviceManager.Instance.MarkType = DetectionType4Mark.NoMark;
            MainDetectMgr.Start();
        }

        /// <summary>
        /// The NG-disposal result dialog opens only when at least one extension flow config exists.
        /// Otherwise a prompt asks for the extension camera settings first.
        /// </summary>
        private void btnMarkCheck_ItemClick(object sender, ItemClickEventArgs e)
        {
            if ((SettingManager.DeviceSetting.ExtFlowConfigs == null) || (SettingManager.DeviceSetting.ExtFlowConfigs.Length == 0))
            {
                XtraMessageBox.Show("请先配置扩展相机参数");
                return;
            }

            using (FrmNgDisposalResultSetting form = new FrmNgDisposalResultSetting())
            {
                form.Owner = this;
                form.ShowDialog();
            }
        }

        private void btnAxis_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmAxisMove frm = new FrmAxisMove())
            {
                frm.Owner = this;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The toggle's checked state is copied to PauseAfterNgDisposal.
        /// </summary>
        private void btsAutoStop_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.PauseAfterNgDisposal = btsAutoStop.Checked;
        }

        /// <summary>
        /// Inverted mapping: checking the toggle turns NG-disposal confirmation off.
        /// </summary>
        private void btsiIsMarkCheck_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.NgDisposalResultNeedConfirmation = !btsiIsMarkCheck.Checked;
        }

        /// <summary>
        /// Moves the Move axis with a value of 200, in whatever unit DeviceManager.Move uses.
        /// </summary>
        private void btnTestDistance_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.Move(AxisType.Move, 200);
        }
    }
}
