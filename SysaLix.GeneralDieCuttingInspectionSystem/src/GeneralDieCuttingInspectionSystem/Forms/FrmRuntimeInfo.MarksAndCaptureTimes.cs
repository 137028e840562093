/*
 * Shows live runtime figures for the inspection run in a DevExpress form and saves thread counts
 * for six lighting channels. UpdateMarkStatistics reads counters from the DeviceManager,
 * MarkUtility and MainDetectMgr singletons into text boxes, then refreshes the selected mark tab.
 * The thread button writes image-thread counts to the project settings and detect-thread counts to
 * process flows 0 to 5, saving each store in turn. Picking a camera in the radio group lists its
 * capture times, capture intervals and processing times, with min, 90th-percentile and max figures
 * from sorted copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SysaLix.EVSLib;using SysaLix.EVSLib.Project;using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;


namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmRuntimeInfo : DevExpress.XtraEditors.XtraForm
    {
        #region 内部函数


        #region 更新打标统计值

        /// <summary>
        /// 更新打标统计值
        /// </summary>
        private void UpdateMarkStatistics()
        {
            // Current device position, shown with one decimal place.
            float dPos = DeviceManager.Instance.GetCurrentPosition();
            int markingCount = 0;

            // Not-yet-marked count is NG count minus inkjet firings, e.g. 12 NG and 9 firings
            // gives "3". An NG count of zero or less shows "0" without asking the device.
            txtUnmarkCount.Text = MainDetectMgr.YieldStatistics.NgCount <= 0
                ? "0"
                : (MainDetectMgr.YieldStatistics.NgCount - DeviceManager.Instance.GetInkjetTimes()).ToString();
            txtMissingCount.Text = MarkUtility.Instance.MarkMissingCount.ToString();
            txtMarkingCount.Text = markingCount.ToString();
            txtMarkIgnoreTimes.Text = "0";
            txtToMarkCount.Text = MarkUtility.Instance.MarkingCount.ToString();
            txtDPos.Text = string.Format("{0:F1}", dPos);
            // The tab's Tag, not its page index, picks the data set; Convert.ToInt32 turns a null
            // Tag into 0.
            UpdateCount(Convert.ToInt32(xtraTabControlMark.SelectedTabPage.Tag));
        }

        #endregion

        /// <summary>
        /// 按键事件
        /// </summary>
        private void FrmRuntimeInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form; any other key is ignored.
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }

        private void xtraTabControlMark_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Keeps the shown counts in step with the newly selected mark tab.
            UpdateCount(Convert.ToInt32(xtraTabControlMark.SelectedTabPage.Tag));
        }

        private void UpdateCount(int index)
        {
            BindingList<MarkPositions> values = new BindingList<MarkPositions>();
        }



        #endregion

        /// <summary>
        /// 线程数量
        /// </summary>
        private void btnSaveImageThreads_Click(object sender, EventArgs e)
        {
            // These indices match the image process flow indices used below.
            SettingManager.ProjectSetting.ImageThreads[0] = (int)seBackLightImageThreads.Value;
            // Spin-edit values are decimals; the int cast drops any fraction.
            SettingManager.ProjectSetting.ImageThreads[1] = (int)seCoaxialLightImageThreads.Value;
            SettingManager.ProjectSetting.ImageThreads[2] = (int)seFrontLight1ImageThreads.Value;
            SettingManager.ProjectSetting.ImageThreads[3] = (int)seFrontLight2ImageThreads.Value;
            SettingManager.ProjectSetting.ImageThreads[4] = (int)seFrontLightImageThreads.Value;
            SettingManager.ProjectSetting.ImageThreads[5] = (int)seBottomLightImageThreads.Value;
            // The project settings are saved before the process flows are touched, so if a later
            // step throws, the image-thread counts are already stored.
            SettingManager.SaveProjectSetting();

            // Flow indices 0 to 5 follow the same light order as the ImageThreads slots above.
            ImageProcessFlowConfig imageProcessFlowConfig = ProjectManager.CurrentProject.GetImageProcessFlow(0);
            imageProcessFlowConfig.DetectThreadCount = (int)seBackLightObjectThreads.Value;
            imageProcessFlowConfig = ProjectManager.CurrentProject.GetImageProcessFlow(1);
            imageProcessFlowConfig.DetectThreadCount = (int)seCoaxialLightObjectThreads.Value;
            imageProcessFlowConfig = ProjectManager.CurrentProject.GetImageProcessFlow(2);
            imageProcessFlowConfig.DetectThreadCount = (int)seFrontLight1ObjectThreads.Value;
            imageProcessFlowConfig = ProjectManager.CurrentProject.GetImageProcessFlow(3);
            imageProcessFlowConfig.DetectThreadCount = (int)seFrontLight2ObjectThreads.Value;
            imageProcessFlowConfig = ProjectManager.CurrentProject.GetImageProcessFlow(4);
            imageProcessFlowConfig.DetectThreadCount = (int)seFrontLightObjectThreads.Value;
            imageProcessFlowConfig = ProjectManager.CurrentProject.GetImageProcessFlow(5);
            imageProcessFlowConfig.DetectThreadCount = (int)seBottomLightObjectThreads.Value;
            // Persists all six detect-thread counts at once, after every flow has been updated.
            ProjectManager.CurrentProject.SaveProcessFlows();

            // Shown only when both saves have returned without throwing.
            XtraMessageBox.Show("保存成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }



        #region 图片拍摄时间

        /// <summary>
        /// 更新图片拍摄时间信息
        /// </summary>
        private void UpdateImageTimeInfo()
        {
            // SelectedIndex is -1 when no camera is chosen, and then the lists are left as they
            // were.
            if (rdgrpCaptureImage.SelectedIndex >= 0)
            {
                var item = rdgrpCaptureImage.Properties.Items[rdgrpCaptureImage.SelectedIndex];
                // The item's Tag, not its position in the group, gives the camera index into the
                // DeviceManager collections.
                int ccdIndex = Convert.ToInt32(item.Tag);
                DisplayImageTimeInfo(ccdIndex);
            }
        }

        private void DisplayImageTimeInfo(int ccdIndex)
        {
            lbCaptureImageTime.Items.Clear();
            // Times are listed in the order the DeviceManager collection holds them, formatted to
            // the millisecond.
            List<DateTime> time4CapturedImages = DeviceManager.Instance.DateTime4CapturedImages[ccdIndex];
            foreach (var time in time4CapturedImages)
            {
                lbCaptureImageTime.Items.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", time));
            }

            lbCaptureImageInterval.Items.Clear();
            var inteval4CapturingImages = DeviceManager.Instance.Inteval4CapturingImages[ccdIndex];
            // Copied before the loop so the later Sort works on the copy and the list box keeps
            // the collection's own order.
            var inteval4CapturingImagesList = inteval4CapturingImages.Values.ToList();
            foreach (var inteval in inteval4CapturingImages.Values)
            {
                lbCaptureImageInterval.Items.Add(inteval);
            }

            lbProcessImageTime.Items.Clear();
            var time4ProcessingImages = DeviceManager.Instance.Time4ProcessingImages[ccdIndex];
            var time4ProcessingImagesList = time4ProcessingImages.Values.ToList();
            foreach (var time in time4ProcessingImages.Values)
            {
                lbProcessImageTime.Items.Add(time);
            }

            // Percentile used for the middle figure of both statistics.
            float percentage = 0.9f;

            inteval4CapturingImagesList.Sort();
            if (inteval4CapturingImagesList.Count > 0)
            {
                lCaptureImageIntervalMin.Text = string.Format("{0}", inteval4CapturingImagesList[0]);
                // Index is the truncated Count × 0.9, which stays below Count. For example, 3
                // items give index 2 and 5 items give index 4, so small samples show the maximum
                // here.
                lCaptureImageIntervalPercentage.Text = string.Format("{0}", inteval4CapturingImagesList[(int)(inteval4CapturingImagesList.Count * percentage)]);
                lCaptureImageIntervalMax.Text = string.Format("{0}", inteval4CapturingImagesList[inteval4CapturingImagesList.Count - 1]);
            }
            else
            {
                // With no intervals recorded, all three figures read N/A, so no index is taken on
                // an empty list.
                lCaptureImageIntervalMin.Text = "N/A";
                lCaptureImageIntervalPercentage.Text = "N/A";
                lCaptureImageIntervalMax.Text = "N/A";
            }

            // Processing times get the same min, percentile and max treatment as the intervals
            // above.
            time4ProcessingImagesList.Sort();
            if (time4ProcessingImagesList.Count > 0)
            {
                lProcessImageTimeMin.Text = string.Format("{0}", time4ProcessingImagesList[0]);
                lProcessImageTimePercentage.Text = string.Format("{0}", time4ProcessingImagesList[(int)(time4ProcessingImagesList.Count * percentage)]);
                lProcessImageTimeMax.Text = string.Format("{0}", time4ProcessingImagesList[time4ProcessingImagesList.Count - 1]);
            }
            else
            {
                lProcessImageTimeMin.Text = "N/A";
                lProcessImageTimePercentage.Text = "N/A";
                lProcessImageTimeMax.Text = "N/A";
            }
        }


        private void rdgrpCaptureImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each camera selection re-reads that camera's timing data from the DeviceManager.
            UpdateImageTimeInfo();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit Dispose, not
            // during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
