/*
 * Runs the inspection lifecycle from the main ribbon form. The start button checks the spot-check
 * interval, sets the marking mode and calls MainDetectMgr.Start. AfterDetectionStart starts the
 * devices and, when data-center upload is on, opens an inspection record. BeforeDetectionStop
 * halts the devices. AfterDetectionStop fills in and closes that record, registers the data file,
 * saves settings and runtime info, resumes barcode handling and warns about unstripped NG
 * products. The _inspectionRecord field carries state from start to stop, and RefreshDetectButton
 * sets the controls from MainDetectMgr.IsStarted.
 */
using DevExpress.LookAndFeel;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.GeneralDieCuttingInspectionSystem.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm, SysaLix.Multilanguage.DevExpress.IComponentForm
    {
        /// <summary>
        /// 开始检测后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterDetectionStart(object sender, EventArgs e)
        {
            // The handler can be raised off the UI thread, so it calls itself again through a
            // synchronous Invoke and returns, so that every control access below runs once and on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    AfterDetectionStart(sender, e);
                }));
                return;
            }

            // Kept in a field so the upload record below can use it as StartTime.
            _lastDetectionTime = DateTime.Now;
            // During a run a scanned code opens no project and changes no lot; AfterDetectionStop
            // starts the events again.
            BarCodeManager.Instance.Stop();

            if (SettingManager.DeviceSetting.ResetStatisticInfoAfterStartingDetection)
            {
                _runtimeView.ResetStatisticsInfo();
            }

            // If the devices fail to start, the run is stopped again with Stop(false) and the
            // error is shown. The early return skips creating the record and refreshing the
            // buttons.
            var result = DeviceManager.Instance.Start();
            if (!result.Success)
            {
                MainDetectMgr.Stop(false);

                DevExpress.XtraEditors.XtraMessageBox.Show(result.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The same two conditions in AfterDetectionStop decide whether the record is closed,
            // so the two checks must stay identical. NormalMark is set by
            // biStartDetection_ItemClick. StopTime starts equal to StartTime until
            // UpdateInspectionRecordInfo overwrites it.
            if (SettingManager.DeviceSetting.DataCenterUploadSetting.EnableUpload && DeviceManager.Instance.MarkType == DetectionType4Mark.NormalMark)
            {
                var projectSetting = SysaLix.EVSLib.Settings.ProjectManager.CurrentProject.LoadSetting<SysaLix.EVSLib.Settings.ProjectSetting>(SysaLix.EVSCore.Project.ProjectSettingType.Local);
                _inspectionRecord = new InspectionRecord();
                _inspectionRecord.MachineId = SysaLix.GeneralDieCuttingInspectionSystem.Tools.DataCenterUploader.Instance.MachineId;
                _inspectionRecord.Username = SysaLix.Authority.SessionManager.User.ToString();
                _inspectionRecord.StartTime = this._lastDetectionTime;
                _inspectionRecord.StopTime = _inspectionRecord.StartTime;
                _inspectionRecord.Project = SysaLix.EVSLib.Settings.ProjectManager.CurrentProject.Name;
                _inspectionRecord.LotNo = projectSetting.LastLotNo;
                _inspectionRecord.InitSequence = DeviceManager.Instance.GetInitSequenceString();
                DataCenter.Instance.StartInspection(_inspectionRecord);
            }

            RefreshDetectButton(sender, e);

            // The ruler width is cast to int, which drops any fraction, so 12.7 becomes 12.
            EventNotificationCenter.Publish(new GeneralDieCuttingInspectionSystem.Notification.CanvasRulerRegionChanged() { Width = (int)SettingManager.DeviceSetting.RulerWidth });
        }

        /// <summary>
        /// 停止检测之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeDetectionStop(object sender, CancelEventArgs e)
        {
            // Only the device stop is marshalled to the UI thread. The CancelEventArgs is never
            // set here, so this handler does not veto the stop.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    BeforeDetectionStop(sender, e);
                }));
                return;
            }

            DeviceManager.Instance.Stop();
        }

        /// <summary>
        /// 停止检测后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterDetectionStop(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    AfterDetectionStop(sender, e);
                }));
                return;
            }

            // The stopwatch is stopped before UpdateInspectionRecordInfo reads Elapsed, so the
            // time spent in this handler is not counted in the run duration or average speed.
            DeviceManager.Instance.DetectSingleFieldView = false;
            DeviceManager.Instance.StopWatch.Stop();

            if (SettingManager.DeviceSetting.DataCenterUploadSetting.EnableUpload && DeviceManager.Instance.MarkType == DetectionType4Mark.NormalMark)
            {
                // Fills in the statistics of the record opened in AfterDetectionStart, then hands
                // it to the data center.
                this.UpdateInspectionRecordInfo(this._inspectionRecord);
                DataCenter.Instance.StopInspection(this._inspectionRecord);

                // The data file path comes from the configured expression. It is registered only
                // if the file exists on disk, with its size, name and relative path.
                var dataFilePath = SysaLix.EVSLib.MainDetectMgr.GetFilePathByExpression(SysaLix.EVSLib.FileDirectory.SavedDetectResultFolder, SysaLix.EVSLib.MainDetectMgr.DataFilePathExpression);
                var fi = new System.IO.FileInfo(dataFilePath);
                if (fi.Exists)
                {
                    var rootPath = SysaLix.EVSLib.FileDirectory.SavedDetectResultFolder;
                    // The separator-terminated root is also the value passed to SaveFileRecord as
                    // the root path.
                    if (!rootPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        rootPath += System.IO.Path.DirectorySeparatorChar;
                    }
                    var fullPath = fi.FullName;
                    // This assumes the data file lies under rootPath. Because of the trailing
                    // separator added above, "D:\Data\" with "D:\Data\run\a.csv" yields
                    // "run\a.csv", with no leading separator.
                    var relativePath = fullPath.Substring(rootPath.Length);
                    var fileName = System.IO.Path.GetFileName(fullPath);
                    DataCenter.Instance.SaveFileRecord(DeviceManager.Instance.GetInitSequenceString(), fileName, relativePath, rootPath, fi.Length, SysaLix.GeneralDieCuttingInspectionSystem.Entity.FileType.Data);
                }
            }

            // The application settings are saved on every stop, whether or not upload is enabled.
            SysaLix.EVSLib.Settings.AppSetting.Save();

            //保存运行时信息
            var runtimeInfo = SaveRuntimeInfo();

            // The runtime info is sent to the database only when online. SaveRuntimeInfo runs in
            // both cases.
            if (!SettingManager.DeviceSetting.IsOffline)
            {
                SysaLix.Authority.Tool.DBHelper.StopDetection(runtimeInfo);
            }

            // Barcode events resume here, after being stopped in AfterDetectionStart.
            BarCodeManager.Instance.Start();

            RefreshDetectButton(sender, e);

            // The barcode and user-code fields are cleared so the next run starts empty.
            this.beiBarCode.EditValue = string.Empty;
            this.barUserCode.EditValue = string.Empty;

            // These counts are checked only online. MarkingCount is the number of NG products
            // between the camera lens and the whiteboard that still need stripping.
            // MarkMissingCount is the number that have passed the whiteboard unstripped.
            if (!SettingManager.DeviceSetting.IsOffline)
            {
                if (MarkUtility.Instance.MarkingCount > 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("检测停止，相机镜头到白板中间还有 {0} 个NG产品待剥料，请拉回料带重新检测", MarkUtility.Instance.MarkingCount), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (MarkUtility.Instance.MarkMissingCount > 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("检测停止，超过白板还有 {0} 个NG产品漏剥料，请降低速度", MarkUtility.Instance.MarkMissingCount), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Each pending workpiece confirmation is disposed and then the dictionary is
                // cleared, so none carries over into the next run.
                foreach (var workpiece2Confirmation in DeviceManager.Instance.Workpieces2Confirmation.Values)
                {
                    workpiece2Confirmation.Dispose();
                }
                DeviceManager.Instance.Workpieces2Confirmation.Clear();
            }

            // Cameras are restored only if entries were mapped for local detection.
            if (_cameraMap4LocalDetection.Any())
            {
                RestoreCamera();
            }

            // The mark state returns to ready as the last step of the stop.
            DeviceManager.Instance.SetMarkState(MarkStateValue.MARKSTATE_READY);
        }

        /// <summary>
        /// 根据检测状态刷新按钮状态
        /// </summary>
        private void RefreshDetectButton(object sender, EventArgs e)
        {
            // All ribbon items are disabled during a run. The explicit assignments further down
            // re-enable chosen items afterwards, so they must stay after this loop.
            var isDetecting = MainDetectMgr.IsStarted;

            foreach (DevExpress.XtraBars.BarItem item in this.ribbon.Items)
            {
                item.Enabled = !isDetecting;
            }

            //允许在检测阶段切换看图方式
            for (int i = 0; i < xtraTabControl.TabPages.Count - 1; i++)
            {
                //获取当前选项卡的分割面板，这个是在“ConfigureCamera.frm_ConfigCamera” 中嵌入的UI
                var page = xtraTabControl.TabPages[i];
                // The loop ends at Count - 1, which leaves out the last tab page. Every other page
                // must have a SplitContainerControl as its first control, and its Panel1 must hold
                // only SimpleButtons, because of the as-cast and the typed foreach.
                var container = page.Controls[0] as DevExpress.XtraEditors.SplitContainerControl;
                //容器左侧面板是按钮面板
                var panel = container.Panel1;
                //获取其中的按钮，启用或者禁用
                foreach (DevExpress.XtraEditors.SimpleButton btn in panel.Controls)
                {
                    btn.Enabled = !isDetecting;
                }
            }

            // Start is allowed only when idle and online; stop is allowed only while running.
            biStartDetection.Enabled = (!isDetecting) && (!SettingManager.DeviceSetting.IsOffline);
            biStopDetection.Enabled = isDetecting;

            // These items stay enabled in every state, overriding the loop above, so they remain
            // usable during a run.
            this.btnAxis.Enabled = true;
            this.btnMarkCheck.Enabled = true;
            this.biClearStatisticsInfoLink.Enabled = true;
            this.biSaveBackLightCutImageBPC.Enabled = true;

            this.biRuntimeInfo.Enabled = true;
            this.bbiStatistics.Enabled = true;
        }

        private void ribbon_MouseDown(object sender, MouseEventArgs e)
        {
            //在第一个功能区的标题上按下鼠标
            var rc = sender as DevExpress.XtraBars.Ribbon.RibbonControl;
            // A click on a page header during a run shows a prompt and marks the mouse event
            // handled, so the ribbon page does not switch.
            var hitInfo = rc.CalcHitInfo(e.Location);

            if (hitInfo.HitTest == DevExpress.XtraBars.Ribbon.ViewInfo.RibbonHitTest.PageHeader//选项卡标题
                && MainDetectMgr.IsStarted)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先停止检测", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        private void biNgImages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormShowManager.Show<SysaLix.EasyVisionSystem.FrmNgImage>();
        }

        /// <summary>
        /// 读取到二维码时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarCodeManager_BarCodeEventHandler(object sender, BarCodeEventArgs e)
        {
            // BeginInvoke posts the work to the UI thread without blocking the caller. A code that
            // names an existing project opens that project and is not shown; any other code is
            // placed in the barcode field.
            this.BeginInvoke(new Action(() => {
                if (this.OpenProject(e.Data.BarCode))
                {
                    return;
                }

                this.beiBarCode.EditValue = e.Data.BarCode;
            }));
        }

        /// <summary>
        /// 根据传入的条码打开相应的项目
        /// </summary>
        /// <param name="project"></param>
        private bool OpenProject(string project)
        {
            // Returns true only when a project with that exact name exists and the form has been
            // reloaded for it.
            if (ProjectManager.IsExist(project))
            {
                this.ChangeProjectNameAndReloadForm(project, true);
                return true;
            }
            return false;
        }

        #region 窗体导航菜单点击事件

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            //推出当前账号
            SysaLix.Authority.SessionManager.LogoutUser();

            // On close the user is logged out, the devices are uninitialised and every
            // subscription collected in _eventSubcribes is removed.
            DeviceManager.Instance.Uninit();
            //取消事件订阅
            EventNotificationCenter.UnSubscribe(_eventSubcribes.ToArray());
        }

        /// <summary>
        /// 关闭窗体前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // _sure2close skips the confirmation, and the default button is No. A running
            // detection still blocks closing even after confirming.
            if (!_sure2close)
            {
                if (MessageBox.Show("确定要退出系统吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (MainDetectMgr.IsStarted)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先停止检测", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }

            // If images are still queued for saving, the user must confirm again. The recheck
            // light is switched off only when every check has passed.
            var count = ImageSaveQueue.Count;
            if (
                count > 0
                && DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("还有 {0} 张图像正在保存中，确定要退出吗？", count), "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            DeviceManager.Instance.OpenReCheckLight(false);
        }

        private void biExportToCSV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Without permission the file output dialog is not shown.
            if (!SysaLix.EasyVisionSystem.AppCode.UiInteractionMgr.HasPermission()) return;

            using (var frm = new SysaLix.EasyVisionSystem.FrmFileOutputSetting())
            {
                frm.ShowDialog();
            }
        }

        #endregion 窗体导航菜单点击事件

        /// <summary>
        /// 良率监控
        /// </summary>
        /// <param name="yield"></param>
        /// <param name="lastTime4YieldRateExceedingLowerLimit"></param>
        private void MonitorYieldRate(double yield, ref DateTime lastTime4YieldRateExceedingLowerLimit)
        {
            // Monitoring is skipped unless detection is active, monitoring is enabled, the pause
            // dialog is not already visible and the green-light output port is on.
            if (!MainDetectMgr.IsDetecting) return;
            if (!SettingManager.DeviceSetting.EnableMonitoringYieldRate) return;
            if (_frmDetectionAutoPauseInfo.Visible) return;
            if (!DeviceManager.Instance.OutputArray[SettingManager.DeviceSetting.OutPort4GreenLightButton]) return;

            if (SettingManager.DeviceSetting.YieldRateLowerLimit > yield)
            {
                // The ref timestamp limits pauses to one per 60 seconds. With a limit of 0.95 and
                // a yield of 0.90 and the last pause at t=0, nothing happens at t=45s. At t=61s
                // the run pauses and the timestamp moves to t=61s.
                if ((DateTime.Now - lastTime4YieldRateExceedingLowerLimit).TotalSeconds > 60)
                {
                    lastTime4YieldRateExceedingLowerLimit = DateTime.Now;

                    DeviceManager.Instance.PauseDetection();

                    // The dialog is posted to the UI thread. With the P1 format, 0.9 prints as
                    // 90.0% under the current culture.
                    this.BeginInvoke(new Action(() => {
                        //超值，提示良率过低
                        _frmDetectionAutoPauseInfo.SetMessage(string.Format("当前良率 {0:P1} < 最低良率 {1:P1}", yield, SettingManager.DeviceSetting.YieldRateLowerLimit));
                        _frmDetectionAutoPauseInfo.Show();
                    }));
                }
            }
        }

        private void biRuntimeInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var dlg = new FrmRuntimeInfo())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 开始检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void biStartDetection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SettingManager.DeviceSetting.NeedSpotCheck)
            {
                //需要进行点检
                var hours = DateTime.Now.Subtract(CheckManager.LastCheckTime).TotalHours;
                // The start is refused when more hours have passed since the last spot check than
                // the interval allows. With an 8-hour interval and a check 9 hours ago, the start
                // is blocked.
                if (hours > SettingManager.DeviceSetting.SpotCheckIntervalInHours)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("需要进行点检，并完成确认", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // These are set before Start because AfterDetectionStart and AfterDetectionStop read
            // MarkType to decide whether to create and close the upload record.
            DeviceManager.Instance.MarkTimes = -1;
            DeviceManager.Instance.MarkType = DetectionType4Mark.NormalMark;
            MainDetectMgr.Start();
        }

        /// <summary>
        /// 停止检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void biStopDetection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.StopDetect();
        }

        /// <summary>
        /// 停止检测
        /// </summary>
        private void StopDetect()
        {
            // The stop button is disabled while stopping to block repeat clicks, and is re-enabled
            // only if Stop reports failure. The offline flag is restored from _offlineMode
            // whatever the result.
            this.biStopDetection.Enabled = false;
            if (!MainDetectMgr.Stop(false))
            {
                this.biStopDetection.Enabled = true;
            }
            SettingManager.DeviceSetting.IsOffline = this._offlineMode;
        }

        /// <summary>
        /// 更新检测记录信息
        /// </summary>
        /// <param name="inspectionRecord"></param>
        private void UpdateInspectionRecordInfo(InspectionRecord inspectionRecord)
        {
            var elapsedSpan = DeviceManager.Instance.StopWatch.Elapsed;
            // Distance is divided by 1000 to give meters, and speed is meters per minute. Runs
            // shorter than 0.05 minutes (3 seconds) report 0. For example, 120000 over 10 minutes
            // gives 120 m and 12 m/min.
            var distanceInMeters = DeviceManager.Instance.Distance / 1000d;
            var speed = elapsedSpan.TotalMinutes < 0.05 ? 0 : distanceInMeters / elapsedSpan.TotalMinutes;
            // Only the Y speed is stored, truncated to an int. Both the Y speed and the distance
            // are read after the stopwatch was stopped in AfterDetectionStop.
            DeviceManager.Instance.GetConveyBeltSpeed(out float speedX, out float speedY);

            inspectionRecord.StopTime = DateTime.Now;
            inspectionRecord.StopNormally = true;
            inspectionRecord.TotalCount = MainDetectMgr.YieldStatistics.Total;
            inspectionRecord.DiscardedCount = MainDetectMgr.DiscardedNumber;
            inspectionRecord.NgCount = MainDetectMgr.YieldStatistics.NgCount;
            inspectionRecord.YieldRate = (float)MainDetectMgr.YieldStatistics.Yield;
            inspectionRecord.ProductionCapacity = MainDetectMgr.YieldStatistics.ProductionCapacity;
            inspectionRecord.Speed = (int)speedY;
            inspectionRecord.Distance = (float)distanceInMeters;
            inspectionRecord.SecondsElapsed = (long)elapsedSpan.TotalSeconds;
            inspectionRecord.AverageSpeed = (float)speed;
            inspectionRecord.DetectionInProcessMin = DetectionRuntimeUtility.Instance.DetectionInProcessMin();
            inspectionRecord.DetectionInProcessP99 = DetectionRuntimeUtility.Instance.DetectionInProcessP99();
            inspectionRecord.DetectionInProcessP999 = DetectionRuntimeUtility.Instance.DetectionInProcessP999();
            inspectionRecord.DetectionInProcessMax = DetectionRuntimeUtility.Instance.DetectionInProcessMax();
            inspectionRecord.ObjectDetectionMin = DetectionRuntimeUtility.Instance.MinTime(-1);
            inspectionRecord.ObjectDetectionP99 = DetectionRuntimeUtility.Instance.P99Time(-1);
            inspectionRecord.ObjectDetectionP999 = DetectionRuntimeUtility.Instance.P999Time(-1);
            inspectionRecord.ObjectDetectionMax = DetectionRuntimeUtility.Instance.MaxTime(-1);
            var list = new List<string>();
            var sb = new StringBuilder();
            // The algorithm tools of all image process flows in the current project are flattened
            // into one array.
            var tools = SysaLix.EVSLib.Settings.ProjectManager
                    .CurrentProject
                    .ImageProcessFlows
                    .SelectMany(x => x.AlgorithmTools.Values)
                    .ToArray();
            foreach (var tool in tools)
            {
                // Each tool yields "T<id>,min,p99,p999,max", and each entry is appended to the
                // builder with a leading comma.
                var s = string.Format("T{0},{1},{2},{3},{4}",
                    tool.Id,
                    AlgorithmToolRuntimeUtility.Instance.MinTime(tool.Id),
                    AlgorithmToolRuntimeUtility.Instance.P99Time(tool.Id),
                    AlgorithmToolRuntimeUtility.Instance.P999Time(tool.Id),
                    AlgorithmToolRuntimeUtility.Instance.MaxTime(tool.Id)
                    );
                list.Add(s);
                sb.Append(",");
                sb.Append(s);
            }
            // ToString(1, Length - 1) drops the first comma, so ",T1,…,T2,…" becomes "T1,…,T2,…".
            // With no tools the property keeps its previous value.
            if (sb.Length > 0)
            {
                inspectionRecord.AlgorithmToolsPerformance = sb.ToString(1, sb.Length - 1);
            }
        }
    }
}
