/*
 * These handlers open the reference-image registration dialogs for the AI cut, coaxial, front and
 * bottom views. Each first checks permission and camera calibration. Three of them click the
 * blank-image button again when the dialog reports changed camera settings. BeforeDetectionStart
 * is a cancelable hook that runs before detection starts: it marshals itself onto the UI thread,
 * prepares the runtime view, resets device state and initialises the device. It then runs the
 * check methods in a fixed order. Every check receives the same CancelEventArgs; a failing check
 * shows its own message, sets e.Cancel and returns true, and that stops the chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.UserControls;
using SysaLix.Multilanguage.DevExpress;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMain : RibbonForm, IComponentForm
    {
        #region 视觉基准图

        #region 同轴检测基准图设置

        /// <summary>
        /// Opens the AI-based reference image dialog with the argument 5 as given. It returns
        /// silently when permission is denied and warns when the camera is not calibrated.
        /// </summary>
        private void bbiBottomImageCutByAI_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }

            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var frm = new FrmRegisterReferenceImageByAI(5))
            {
                frm.ShowDialog();
                if (frm.CameraSettingChanged)
                {
                    // Triggers the blank-image button's own click handler so that its action runs
                    // again with the changed camera settings.
                    ambiBlankImage.PerformClick();
                }
            }
        }

        private void biCoaxialLightImageSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }

            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A value of 1 means the coaxial camera already does the cutting, as the message says,
            // so coaxial detection setup is refused.
            if (SettingManager.ProjectSetting.Camera4ImageCutting == 1)
            {
                XtraMessageBox.Show("当前为同轴切料，无需再设置同轴检测", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var frm = new FrmRegisterReferenceImage(AppCode.CCDName.同轴检测))
            {
                frm.ShowDialog();
                if (frm.CameraSettingChanged)
                {
                    ambiBlankImage.PerformClick();
                }
            }
        }

        #endregion

        #region 正面视野图参考

        private void biFrontLightImageSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }

            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The workpiece area comes from the backlight image setup. A width or height of zero
            // on its own is enough to block this dialog.
            if (SettingManager.ProjectSetting.WorkpieceSetting.AreaInfo.width == 0 ||
                SettingManager.ProjectSetting.WorkpieceSetting.AreaInfo.height == 0)
            {
                XtraMessageBox.Show("请先进行背光图像设置", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Unlike the other setup dialogs, this one is not checked for CameraSettingChanged, so
            // nothing is refreshed after it closes.
            using (var frm = new FrmRegisterFrontLightReferenceImage())
            {
                frm.ShowDialog();
            }
        }

        #endregion

        #region 背面视野图参考

        private void biBottomImageSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }

            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (SettingManager.ProjectSetting.WorkpieceSetting.AreaInfo.width == 0 ||
                SettingManager.ProjectSetting.WorkpieceSetting.AreaInfo.height == 0)
            {
                XtraMessageBox.Show("请先进行背光图像设置", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var frm = new FrmRegisterBottomImageReferenceImage())
            {
                frm.ShowDialog();
                if (frm.CameraSettingChanged)
                {
                    ambiBlankImage.PerformClick();
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Pre-start hook: setting e.Cancel to true vetoes the start. The checks run from cheap
        /// state resets through device, algorithm, material, disk, IO, light and barcode checks,
        /// then operator prompts, and finally the physical preparation of the first workpiece.
        /// </summary>
        private void BeforeDetectionStart(object sender, CancelEventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the nested call finishes on the UI thread, so any e.Cancel
                // set there is visible to the caller once this method returns.
                Invoke(new Action(() => { BeforeDetectionStart(sender, e); }));
                return;
            }

            // Only flows that have at least one algorithm tool get a visible result tab. For
            // example, flows with indexes 0, 1 and 2 where only 0 and 2 have tools give the tabs
            // {0, 2}.
            var stationList = new List<int>();
            foreach (var flow in ProjectManager.CurrentProject.ImageProcessFlows)
            {
                if (flow.AlgorithmTools.Count > 0)
                {
                    stationList.Add(flow.Index);
                }
            }

            _runtimeView.SetTabPageVisible(stationList.ToArray());
            _runtimeView.Clear();
            // When NgDisposalType holds the enum's default value, manual confirmation is switched
            // on.
            if (SettingManager.DeviceSetting.NgDisposalType == default(NgDisposalType))
            {
                btsiNeedManualConfirmation.Checked = true;
            }

            // These device states are reset before Init, on every start attempt, whether or not
            // the start is later cancelled.
            DeviceManager.Instance.SetNgImageContinue(false);
            DeviceManager.Instance.SetMarkState(MarkStateValue.MARKSTATE_READY);
            DeviceManager.Instance.OpenUserCodePort();
            // The finally block runs on every exit path, including each cancel, so the detect
            // button is always refreshed and the recheck light is always opened.
            try
            {
                if (!DeviceManager.Instance.Init(true))
                {
                    e.Cancel = true;
                    return;
                }

                // In offline mode DeviceError is skipped entirely, including the material check,
                // camera start and calibration init.
                if (!SettingManager.DeviceSetting.IsOffline && DeviceError(e))
                {
                    e.Cancel = true;
                    return;
                }

                // The || operator short-circuits, so the checks stop at the first failure. Side
                // effects of later checks, such as IO controller init, light channel setup or Lot
                // number changes, happen only when every earlier check passed. If DiskSpaceError
                // fails, for example, IoError never runs.
                if (AlgorithmError(e) ||
                    MaterialError(e) ||
                    DiskSpaceError(e) ||
                    IoError(e) ||
                    LightError(e) ||
                    BarcodeError(e))
                {
                    e.Cancel = true;
                    return;
                }

                if (SettingManager.DeviceSetting.EnableUserCode)
                {
                    // A null EditValue becomes null through ?. and counts as blank, the same as an
                    // empty or whitespace-only code.
                    if (string.IsNullOrWhiteSpace(barUserCode.EditValue?.ToString()))
                    {
                        XtraMessageBox.Show("请先扫描员工码", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;
                    }
                }

                // Both times are cut to whole minutes before they are compared. A last run at
                // 10:05:12 and a new one at 10:05:58 both give the same ...1005 string and trigger
                // the prompt. The default button is No.
                if (DateTime.Now.ToString("yyyyMMddHHmm") == _lastDetectionTime.ToString("yyyyMMddHHmm") && XtraMessageBox.Show(
                        "此次检测跟上次检测在同一分钟内，生成的数据会在同一CSV文件内，需要继续吗？",
                        "提示信息",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                    DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                if (!SettingManager.DeviceSetting.IsOffline)
                {
                    if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.Mark)
                    {
                        // CheckInkjet has already set e.Cancel when it returns true. This return
                        // skips the button disabling below, but the finally block still runs.
                        if (CheckInkjet(e))
                        {
                            return;
                        }
                    }

                    // The start button is disabled before the workpiece adjustment. It is
                    // re-enabled here only when the adjustment fails, and RefreshDetectButton in
                    // the finally block runs afterwards in any case. Thread.Sleep blocks the UI
                    // thread, because this handler runs on it.
                    biStartDetection.Enabled = false;
                    Thread.Sleep(100);
                    // AdjustFirstWorkpieceIntoView is called only when the device reports a big
                    // workpiece and the project enables the big-workpiece policy; otherwise &&
                    // stops before the call.
                    if (DeviceManager.Instance.IsBigWorkpiece &&
                        SettingManager.ProjectSetting.UseBigWorkpiecePolicy &&
                        !DeviceManager.Instance.AdjustFirstWorkpieceIntoView())
                    {
                        XtraMessageBox.Show("尝试调整第一个物料到视野中央失败，停止检测", "提示信息", MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        e.Cancel = true;
                        biStartDetection.Enabled = true;
                    }
                }
            }
            finally
            {
                RefreshDetectButton(sender, e);
                DeviceManager.Instance.OpenReCheckLight(true);
            }
        }

        #region 检测前检查

        /// <summary>
        /// Sets e.Cancel itself as well as returning true. The order matters: material first, then
        /// settings, camera start, calibration, rectify init and mark prompts.
        /// </summary>
        private bool DeviceError(CancelEventArgs e)
        {
            // The material state is kept in _hasMaterial. When material is missing, the start is
            // cancelled without any message from this method.
            _hasMaterial = DeviceManager.Instance.IsMaterialReady();
            if (!_hasMaterial)
            {
                e.Cancel = true;
                return true;
            }

            if (SettingManager.DeviceSetting == null)
            {
                XtraMessageBox.Show("请先设置设备参数", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return true;
            }

            // A zero camera view height or image height is rejected, whichever of the two it is.
            if (SettingManager.DeviceSetting.CameraViewHeight == 0 || SettingManager.DeviceSetting.CameraImageHeight == 0)
            {
                XtraMessageBox.Show("请填写正确的设备参数", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return true;
            }

            // Cameras start one flow at a time and the loop stops at the first failure. This
            // method does not stop the cameras that were already started.
            foreach (var pair in ProjectManager.CurrentProject.ImageProcessFlowMap)
            {
                var flow = pair.Value;
                var result = flow.Camera.Start();
                if (!result.Success)
                {
                    XtraMessageBox.Show($"{flow.Name}相机启动错误：{result.Message}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return true;
                }
            }

            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return true;
            }

            //虚拟相机不需要初始化纠偏和标定
            if (AppSetting.Instance.ImageProcessFlows[0].Camera.Model?.Brand.Contains("Virtual") == false)
            {
                // The enclosing test looks only at the first flow's camera. When its Model is
                // null, ?. yields null, which is not equal to false, so this init is skipped just
                // as it is for a Virtual brand.
                if (!DeviceManager.Instance.InitRectifyAndCalibration())
                {
                    e.Cancel = true;
                    return true;
                }
            }

            // With normal marking and no mark items, NG parts are not stripped, so the operator
            // must confirm before continuing.
            if (DeviceManager.Instance.MarkType == DetectionType4Mark.NormalMark &&
                SettingManager.ProjectSetting.MarkSetting.MarkItems.Count == 0)
            {
                var ret = XtraMessageBox.Show("尚未设置剥料信息，检测出NG不会剥料，需要继续吗？", "提示信息", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (ret == DialogResult.No)
                {
                    e.Cancel = true;
                    return true;
                }
            }

            // Collects the keys of mark items whose Enable is false. The lazy query is enumerated
            // twice, by Join and by Any. Keys 2 and 5 give the list "2,5".
            var disabledIds = SettingManager.ProjectSetting.MarkSetting.MarkItems.Where(x => !x.Value.Enable).Select(x => x.Key);
            var list = string.Join(",", disabledIds);
            // The prompt appears only for normal marking with at least one disabled item.
            // Answering No cancels the start.
            if (DeviceManager.Instance.MarkType == DetectionType4Mark.NormalMark &&
                disabledIds.Any() &&
                XtraMessageBox.Show($"第 {list} 排料设置为不剥料，需要继续吗？", "提示信息", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The checks run in a fixed order: workpiece area, position-correction tool, at least one
        /// tool in any flow, one shared reference image per flow, and finally the
        /// position-correction reference bitmap.
        /// </summary>
        private bool AlgorithmError(CancelEventArgs e)
        {
            if (SettingManager.ProjectSetting.WorkpieceSetting.AreaInfo.width == 0 ||
                SettingManager.ProjectSetting.WorkpieceSetting.AreaInfo.height == 0)
            {
                XtraMessageBox.Show("请先设置背光图像", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return true;
            }

            if (SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool == null)
            {
                XtraMessageBox.Show("请先设置背光图像的位置补正参数", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return true;
            }

            // SelectMany flattens the tools of every flow, so one tool in any single flow is
            // enough to pass.
            if (!ProjectManager.CurrentProject.ImageProcessFlowMap.Values.SelectMany(x => x.AlgorithmTools.Values).Any())
            {
                XtraMessageBox.Show("请先添加算法", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return true;
            }

            // UseDifferentReferenceImage shows its own message, so only the cancel flag is set
            // here.
            if (UseDifferentReferenceImage())
            {
                e.Cancel = true;
                return true;
            }

            // The tool was checked for null above. The ?. chain still yields null when the
            // reference image or its bitmap is missing.
            var posCorrectionImg = SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool?.DetectionReferenceImage?.BitmapImage;

            if (posCorrectionImg == null)
            {
                XtraMessageBox.Show("位置补正算法缺少基准图像", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查同一流程中除运算算法外的算法是否使用了相同的基准图像
        /// </summary>
        /// <returns></returns>
        private bool UseDifferentReferenceImage()
        {
            // Returns true when a mismatch is found. Tools are compared against the first
            // non-mathematical tool in the flow's order; mathematical operation tools are skipped
            // as candidates. This method shows the message but does not set e.Cancel; the caller
            // does.
            foreach (var flow in ProjectManager.CurrentProject.ImageProcessFlowMap)
            {
                // The tools are copied into an array so that the first-tool lookup and the loop
                // see the same order.
                var algorithmTools = flow.Value.AlgorithmTools.Values.ToArray();
                if (algorithmTools.Length == 0)
                {
                    continue;
                }

                // If every tool is a mathematical operation tool, first is null. The loop then
                // skips every tool and reports no mismatch.
                var first = algorithmTools.FirstOrDefault(x => !(x is IMathematicalOperationTool))?.DetectionReferenceImageCode;
                foreach (var algTool in algorithmTools)
                {
                    if (algTool is IMathematicalOperationTool)
                    {
                        continue;
                    }

                    // Example: T1 uses reference image A, T2 is mathematical and T3 uses B. T2 is
                    // skipped and T3 is reported against A.
                    if (algTool.DetectionReferenceImageCode != first)
                    {
                        XtraMessageBox.Show($"{flow.Value.Name} 算法T{algTool.Id} 使用了和前面算法不同的基准图像", "提示信息", MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        // Checking stops at the first mismatch, and later flows are not examined.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The length must be at least 2 mm and strictly below the view height minus the margin.
        /// With a view height of 50 and a margin of 5, a length of 44.9 passes and a length of 45
        /// fails.
        /// </summary>
        private bool MaterialError(CancelEventArgs e)
        {
            if (SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm < 2)
            {
                // F1 shows the length with one decimal, so 1.95 is displayed as 2.0 even though it
                // fails the check.
                XtraMessageBox.Show($"物料长度{SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm:F1}过小，请设置正确的物料长度", "提示信息",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return true;
            }

            // The same difference, view height minus margin, is computed again for the message
            // text.
            if (SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm >= SettingManager.DeviceSetting.CameraViewHeight -
                SettingManager.DeviceSetting.Margin4WorkpieceHeightInMm)
            {
                XtraMessageBox.Show(
                    $"物料长度{SettingManager.ProjectSetting.WorkpieceSetting.LengthHInMm:F1}不能大于视野宽度{SettingManager.DeviceSetting.CameraViewHeight - SettingManager.DeviceSetting.Margin4WorkpieceHeightInMm:F1}",
                    "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return true;
            }

            return false;
        }

        private bool DiskSpaceError(CancelEventArgs e)
        {
            double freeDiskSpace = 0;
            // Takes the root of the image folder (the data folder's Images when no folder is set),
            // such as "D:\" or "/", so it matches the format of DriveInfo.Name. If no drive
            // matches, as with a network path, the free space stays 0 and falls below any positive
            // threshold.
            string driveName = System.IO.Path.GetPathRoot(FileDirectory.SavedImageFolder);
            // 获取所有逻辑驱动器
            System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            // 遍历每个驱动器并查询信息
            foreach (System.IO.DriveInfo drive in drives)
            {
                // Plain string equality is used, so the root must match DriveInfo.Name exactly,
                // including case and the trailing separator.
                if (drive.Name == driveName)
                {
                    // Converts bytes to GiB. For example, 32212254720 bytes divided by 1024 three
                    // times gives 30.0.
                    freeDiskSpace = drive.AvailableFreeSpace * 1.0 / 1024 / 1024 / 1024;
                    break;
                }
            }

            // The raw-image threshold takes precedence. When raw images are saved, only that
            // threshold is tested. The NG threshold applies only when raw saving is off and NG
            // saving is on, and with neither enabled the disk is not checked.
            var prjSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>();
            if (prjSetting.SaveRawImage)
            {
                if (freeDiskSpace < AppSetting.Instance.MinDiskFreeSpace4RawImageInGB)
                {
                    // Substring(0, 1) keeps the first character of the root, for example "D" from
                    // "D:\", for the message.
                    if (XtraMessageBox.Show(
                            $"{driveName.Substring(0, 1)}盘剩余磁盘空间{freeDiskSpace:F1}G，小于全局设定的{AppSetting.Instance.MinDiskFreeSpace4RawImageInGB}G，继续检测可能图片不能完整保存，需要继续吗？",
                            "提示信息",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return true;
                    }
                }
            }
            else if (prjSetting.SaveNGImage)
            {
                if (freeDiskSpace < AppSetting.Instance.MinDiskFreeSpace4NgImageInGB)
                {
                    if (XtraMessageBox.Show(
                            $"{driveName.Substring(0, 1)}盘剩余磁盘空间{freeDiskSpace:F1}G，小于全局设定的{AppSetting.Instance.MinDiskFreeSpace4NgImageInGB}G，继续检测可能图片不能完整保存，需要继续吗？",
                            "提示信息",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return true;
                    }
                }
            }

            return false;
        }

        private bool IoError(CancelEventArgs e)
        {
            // The controller is looked up by the model id of the project's IO setting through the
            // plugin factory.
            var setting = ProjectManager.CurrentProject.LoadSetting<IOControlSetting>();
            var controller =
                PluginCore.Plugin.PluginManager.Instance.GetFactory<IIOControllerFactory>()
                    .GetController(setting.Model.Id);
            // The return value of Init is not used. Initialized is read again below to decide
            // whether the start fails.
            if (controller != null && !controller.Initialized)
            {
                controller.Init();
            }

            if (controller == null || !controller.Initialized)
            {
                XtraMessageBox.Show("未配置IO控制卡，启动IO监听失败!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return true;
            }

            return false;
        }

        private bool LightError(CancelEventArgs e)
        {
            // Offline mode, or a missing light control setting, passes without touching any light
            // controller.
            if (!SettingManager.DeviceSetting.IsOffline && AppSetting.Instance.LightControlSetting != null)
            {
                //启动光源
                var lightController =
                    PluginCore.Plugin.PluginManager.Instance.GetFactory<ILightControllerFactory>()
                        .GetController(AppSetting.Instance.LightControlSetting.Id) as IStroboscopicLightController;
                // The as cast turns a controller that is not an IStroboscopicLightController into
                // null, which is reported as a connection failure below.
                if (lightController != null)
                {
                    lightController.Config(AppSetting.Instance.LightControlSetting);
                }

                if (lightController == null || !lightController.Init())
                {
                    XtraMessageBox.Show("光源控制器连接失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                    return true;
                }

                // Channels are read from the controller while it is initialised. The controller is
                // then uninitialised, so this check does not leave it initialised.
                DeviceManager.Instance.SetLightChannels(lightController);
                lightController.Uninit();
            }

            return false;
        }

        private bool BarcodeError(CancelEventArgs e)
        {
            //Lot条码
            var prjSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>();
            // A null EditValue becomes an empty string. The trimmed input is then passed through
            // the customer-specific GetLotNoFromInput.
            var lotNo = (beiBarCode.EditValue?.ToString() ?? string.Empty).Trim();
            lotNo = DeviceManager.Instance.Customer.GetLotNoFromInput(lotNo);
            if (string.IsNullOrWhiteSpace(lotNo))
            {
                var barCodeSetting = EasyVisionSystem.AppCode.UiInteractionMgr.CurrentProject.LoadSetting<BarCodeSetting>();
                // A blank Lot passes when verification is off or marking is not normal. In that
                // case LastLotNo is cleared and the $LotBarCode variable is left unchanged.
                if (!barCodeSetting.NeedToVerifyLotBarCode ||
                    DeviceManager.Instance.MarkType != DetectionType4Mark.NormalMark)
                {
                    prjSetting.LastLotNo = string.Empty;
                    return false;
                }

                // Without keyboard entry, the method waits up to the configured timeout for a
                // scanned code. With keyboard entry allowed, an empty field is treated as an error
                // at once.
                if (!barCodeSetting.Enable2KeyInBarCode)
                {
                    var ret = BarCodeManager.Instance.TryGetBarCode(barCodeSetting.Timeout4DetectionInMs);
                    if (string.IsNullOrWhiteSpace(ret))
                    {
                        XtraMessageBox.Show("没在规定的时间内获取到Lot条码", "提示信息", MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        e.Cancel = true;
                        return true;
                    }

                    // The edit box receives the scanned text as it was read, while the Lot number
                    // is taken from the trimmed text.
                    beiBarCode.EditValue = ret;
                    lotNo = DeviceManager.Instance.Customer.GetLotNoFromInput(ret.Trim());
                }
                else
                {
                    XtraMessageBox.Show("Lot条码为空", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                    return true;
                }
            }

            // The $LotBarCode variable, if the project defines it, is set before the repeat
            // prompt. It therefore keeps the new value even when the operator then answers No.
            var callResultVariable = prjSetting.Variables.FirstOrDefault(x => x.Code == "$LotBarCode");
            if (callResultVariable != null)
            {
                callResultVariable.Value = lotNo; //---设置Lot条码
            }

            // Running the same Lot again needs confirmation and leaves LastLotNo as it is. A
            // different Lot is recorded here, even though later steps in BeforeDetectionStart can
            // still cancel the start.
            if (prjSetting.LastLotNo == lotNo)
            {
                if (XtraMessageBox.Show("Lot No没有改变，需要继续吗？", "提示信息", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return true;
                }
            }
            else
            {
                prjSetting.LastLotNo = lotNo;
            }

            return false;
        }

        /// <summary>
        /// Only normal marking runs TestInkjet; other mark types pass. The caller invokes this only
        /// when online with the Mark NG disposal type.
        /// </summary>
        private bool CheckInkjet(CancelEventArgs e)
        {
            if (DeviceManager.Instance.MarkType == DetectionType4Mark.NormalMark && !TestInkjet())
            {
                e.Cancel = true;
                return true;
            }

            return false;
        }

        #endregion

    }
}
