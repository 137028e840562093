/*
 * Handles the ribbon commands and notifications for the algorithm tools in each camera's image
 * process flow. Tools are copied to the clipboard as serialized text and pasted back as new tools,
 * and a deleted tool is removed together with everything that refers to it. Deletion runs in a
 * fixed order: the flow removes the tool first, and only if that succeeds are the database row,
 * dependent tools' links, Lua nodes, output settings and tile updated. Handlers share
 * _selectedAlgorithmToolId and SelectedCcdIndex, and tab index 99 is handled apart from the
 * per-camera tabs.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SysaLix.Authority.Tool;
using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.Notification;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Project;
using SysaLix.EVSCore.ScriptLua;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Notification;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Log;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.PluginCore.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm, IComponentForm
    {
        /// <summary>
        /// Copies the selected tool of the selected camera's flow to the clipboard as its
        /// serialized text and enables Paste; with no selection it does nothing.
        /// </summary>
        private void bbAlgorithmToolCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this._selectedAlgorithmToolId))
                {
                    return;
                }
                ImageProcessFlowConfig imageProcessFlow = ProjectManager.CurrentProject.GetImageProcessFlow(this.SelectedCcdIndex);
                IAlgorithmTool algorithmTool = imageProcessFlow.GetAlgorithmTool(this._selectedAlgorithmToolId);
                // A selected id that the flow cannot resolve shows an error and leaves the
                // clipboard and the Paste button unchanged.
                if (algorithmTool == null)
                {
                    XtraMessageBox.Show("算法：T" + this._selectedAlgorithmToolId + " 复制异常，请重新操作！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                string text = algorithmTool.Serialize();
                Clipboard.SetText(text);
                this.bbAlgorithmToolPaste.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure disables Paste and empties the clipboard, so a later paste cannot
                // use stale or partial text.
                XtraMessageBox.Show("算法复制出错:" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.bbAlgorithmToolPaste.Enabled = false;
                Clipboard.Clear();
            }
        }
        /// <summary>
        /// Rebuilds a tool from clipboard text and hands it to the add-tool form, so the paste
        /// becomes a new tool rather than an overwrite of the copied one.
        /// </summary>
        private void bbAlgorithmToolPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // An empty clipboard or non-tool text fails here or during deserialization and
                // ends in the catch block, which disables Paste.
                string text = Clipboard.GetText();
                IAlgorithmTool algorithmTool = text.Deserialize<IAlgorithmTool>();
                // The target flow comes from the CcdIndex stored in the serialized tool, not from
                // the currently selected tab.
                var imageProcessFlow = UiInteractionMgr.GetImageProcessFlow(algorithmTool.CcdIndex);
                // A fresh id and display sequence are taken from the target flow so the pasted
                // tool does not collide with the copy source.
                algorithmTool.Id = imageProcessFlow.GetNextAlgorithmToolId();
                algorithmTool.DisplaySequence = imageProcessFlow.GetNextAlgorithmToolSequence();
                algorithmTool.DetectionReferenceImage = imageProcessFlow.GetReferenceImage(algorithmTool.DetectionReferenceImageCode);
                // Linked tools are looked up again by their stored ids in the target flow; a link
                // is replaced only when the lookup yields the expected abstract type, otherwise
                // the deserialized value is left as it was.
                AbstractPositionCorrectionAlgorithmTool abstractPositionCorrectionAlgorithmTool = imageProcessFlow.GetAlgorithmTool(algorithmTool.PositionCorrectionAlgorithmToolId) as AbstractPositionCorrectionAlgorithmTool;
                if (abstractPositionCorrectionAlgorithmTool != null)
                {
                    algorithmTool.PositionCorrectionAlgorithmTool = abstractPositionCorrectionAlgorithmTool;
                }
                AbstractCoordinateSystemAlgorithmTool abstractCoordinateSystemAlgorithmTool = imageProcessFlow.GetAlgorithmTool(algorithmTool.CoordinateSystemAlgorithmToolId) as AbstractCoordinateSystemAlgorithmTool;
                if (abstractCoordinateSystemAlgorithmTool != null)
                {
                    algorithmTool.CoordinateSystemAlgorithmTool = abstractCoordinateSystemAlgorithmTool;
                }
                AbstractDatumPlaneAlgorithmTool abstractDatumPlaneAlgorithmTool = imageProcessFlow.GetAlgorithmTool(algorithmTool.DatumPlaneAlgorithmToolId) as AbstractDatumPlaneAlgorithmTool;
                if (abstractDatumPlaneAlgorithmTool != null)
                {
                    algorithmTool.DatumPlaneAlgorithmTool = abstractDatumPlaneAlgorithmTool;
                }
                // Clears the copied tool's output values, with false passed to Reset, so the new
                // tool does not show the source tool's last results.
                foreach (OutputPropertyValue outputPropertyValue in algorithmTool.OutputProperties.Values)
                {
                    outputPropertyValue.Reset(false);
                }
                this.ShowAddAlgorithmToolForm(algorithmTool);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("算法复制后粘贴出错:" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.bbAlgorithmToolPaste.Enabled = false;
                Clipboard.Clear();
            }
        }
        /// <summary>
        /// Deletes the selected tool after a permission check and a Yes/No prompt; the prompt lists
        /// every other tool that depends on it.
        /// </summary>
        private void bbAlgorithmToolDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(this._selectedAlgorithmToolId))
            {
                return;
            }
            var allAlgorithmTools = UiInteractionMgr.AllAlgorithmTools;
            // Searches all tools of all flows, so the selected id must be unique across cameras
            // for this to pick the intended tool.
            var iAlgorithmTool = allAlgorithmTools.FirstOrDefault((IAlgorithmTool x) => x.Id == this._selectedAlgorithmToolId);
            if (iAlgorithmTool == null)
            {
                return;
            }
            string text = "确定要删除算法工具T" + iAlgorithmTool.Id + "？";
            //依赖关系处理
            List<IAlgorithmTool> iAlgorithmToolsDependOnTarget = new List<IAlgorithmTool>();
            // A tool counts as dependent when the target id is its position-correction tool id or
            // appears in Ids4AlgorithmToolsToDependOn; blanks and duplicates are dropped before
            // the check.
            foreach (IAlgorithmTool item in allAlgorithmTools)
            {
                if (item.Id == iAlgorithmTool.Id)
                {
                    continue;
                }
                //获取需要处理的工具的输入依赖
                List<string> src = new List<string>()
                {
                    item.PositionCorrectionAlgorithmToolId,
                };
                src.AddRange(item.Ids4AlgorithmToolsToDependOn);
                //筛选非空唯一工具id
                src = src.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
                //添加被依赖的工具到集合
                if (src.Contains(iAlgorithmTool.Id))
                {
                    iAlgorithmToolsDependOnTarget.Add(item);
                }
            }
            if (iAlgorithmToolsDependOnTarget.Any())
            {
                // Dependents are listed as T-prefixed ids, e.g. tools 102 and 105 become
                // "T102,T105" in the warning text.
                string[] values = iAlgorithmToolsDependOnTarget.Select((IAlgorithmTool x) => "T" + x.Id).ToArray();
                text = "算法工具T" + iAlgorithmTool.Id + " 已被其他算法依赖(" + string.Join(",", values) + ")，删除后依赖算法执行可能会出错，确定要删除？";
            }
            // Button2 makes No the default, so pressing Enter does not delete.
            if (XtraMessageBox.Show(text, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ImageProcessFlowConfig imageProcessFlow = UiInteractionMgr.GetImageProcessFlow(iAlgorithmTool.CcdIndex);
                // If the flow refuses the removal, nothing else is touched: no database delete, no
                // dependency or settings cleanup.
                if (!imageProcessFlow.RemoveAlgorithmTool(iAlgorithmTool.Id))
                {
                    XtraMessageBox.Show("删除算法工具 T" + iAlgorithmTool.Id + " 失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Runs after the flow removal, and the settings cleanup below runs after it too,
                // so ids checked there reflect the current flows.
                DBHelper.DeleteAlgorithmTool(iAlgorithmTool);
                //算法依赖处理
                ClearAlgorithmToolDepend(iAlgorithmToolsDependOnTarget, iAlgorithmTool);
                //处理lua
                EVSDataMgr.RemoveLuaNodes("T" + iAlgorithmTool.Id, true);
                //删除相关的测量设置项
                RemoveAlgorithmToolSetting(iAlgorithmTool.Id);
                // If the tile cannot be removed the method returns early, keeping the old
                // selection id and skipping the focus reset.
                if (!RemoveAlgorithmToolTileItem(iAlgorithmTool.Id))
                {
                    return;
                }
                this._selectedAlgorithmToolId = null;
                SetFocusdToolItem(true);
            }
        }
        //算法依赖处理
        public void ClearAlgorithmToolDepend(List<IAlgorithmTool> algorithmTools, IAlgorithmTool algorithmTool2Delete)
        {
            var id = algorithmTool2Delete.Id;
            //处理所有相关工具
            foreach (IAlgorithmTool item in algorithmTools)
            {
                // Both the id and the object reference are cleared, keeping the two
                // representations of each link consistent.
                if (item.PositionCorrectionAlgorithmToolId == id)
                {
                    item.PositionCorrectionAlgorithmToolId = null;
                    item.PositionCorrectionAlgorithmTool = null;
                }
                if (item.CoordinateSystemAlgorithmToolId == id)
                {
                    item.CoordinateSystemAlgorithmToolId = null;
                    item.CoordinateSystemAlgorithmTool = null;
                }
                // Removal from AlgorithmToolsToDependOn matches the object, and the id list is
                // then rebuilt from the remaining objects, so the ids always mirror the object
                // list after this call.
                item.AlgorithmToolsToDependOn.Remove(algorithmTool2Delete);
                item.Ids4AlgorithmToolsToDependOn = item.AlgorithmToolsToDependOn.Select(x => x.Id).ToList();
                // Only the first execution condition that names the deleted tool is removed; when
                // that empties the list, the condition type is reset to None so the tool is not
                // left with a conditional type and no conditions.
                if (item.ExecutionCondition.Type != ExecutionType.None)
                {
                    //处理自身
                    var algorithmToolDependentItem = item.ExecutionCondition.Conditions.FirstOrDefault((AlgorithmToolDependentItem x) => x.AlgorithmToolId == id);
                    if (algorithmToolDependentItem != null)
                    {
                        item.ExecutionCondition.Conditions.Remove(algorithmToolDependentItem);
                    }
                    if (item.ExecutionCondition.Conditions.Count == 0)
                    {
                        item.ExecutionCondition.Type = ExecutionType.None;
                    }
                }
            }
        }
        /// <summary>
        /// Loads, filters and saves back the file, PLC and IO output settings, dropping entries
        /// that belong to the given tool id.
        /// </summary>
        public void RemoveAlgorithmToolSetting(string id)
        {
            FileOutputSetting fileOutputSetting = ProjectManager.CurrentProject.LoadSetting<FileOutputSetting>(ProjectSettingType.FileOutputSetting, false);
            List<FileOutputSettingItem> fileItems = fileOutputSetting.SettingItems;
            List<FileOutputSettingItem> keptFileItems = new List<FileOutputSettingItem>();
            //所有算法工具及其id，用于校验
            var pcsAllAlgorithmIds = ProjectManager.CurrentProject.ImageProcessFlows.SelectMany(x => x.AlgorithmTools.Keys).ToArray();
            foreach (FileOutputSettingItem item in fileItems)
            {
                // File items are matched by property name prefix, e.g. id 105 drops "T105.Area".
                if (item.PropertyName.StartsWith("T" + id))
                {
                    continue;
                }
                if (item.PropertyName.StartsWith("T"))
                {
                    // The id is the text between the leading T and the first dot: "T107.Width"
                    // gives "107", and the item is dropped if no flow has tool 107.
                    var currId = item.PropertyName.Substring(1).Split('.')[0];
                    if (!pcsAllAlgorithmIds.Contains(currId))
                    {
                        continue;
                    }
                }
                keptFileItems.Add(item);
            }
            fileOutputSetting.SettingItems = keptFileItems;
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.FileOutputSetting, fileOutputSetting);
            //处理PLC设置
            PLCOutputSetting plcOutputSetting = ProjectManager.CurrentProject.LoadSetting<PLCOutputSetting>(ProjectSettingType.PLCOutputSetting, false);
            List<PLCOutputSettingItem> plcItems = plcOutputSetting.SettingItems;
            List<PLCOutputSettingItem> keptPlcItems = new List<PLCOutputSettingItem>();
            foreach (PLCOutputSettingItem plcItem in plcItems)
            {
                // A PLC item is dropped only when it names this tool and its mode is Each; items
                // for this tool in any other trigger mode are kept.
                if (plcItem.AlgorithmToolId != id || plcItem.Mode != OutputTriggerMode.Each)
                {
                    keptPlcItems.Add(plcItem);
                }
            }
            plcOutputSetting.SettingItems = keptPlcItems;
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.PLCOutputSetting, plcOutputSetting);
            //处理IO设置
            IOOutputSetting ioOutputSetting = ProjectManager.CurrentProject.LoadSetting<IOOutputSetting>(ProjectSettingType.IOOutputSetting, false);
            List<IOOutputSettingItem> ioItems = ioOutputSetting.SettingItems;
            List<IOOutputSettingItem> keptIoItems = new List<IOOutputSettingItem>();
            foreach (IOOutputSettingItem settingItem in ioItems)
            {
                // Same rule as for PLC items: only per-tool items in Each mode are removed.
                if (settingItem.AlgorithmToolId != id || settingItem.Mode != OutputTriggerMode.Each)
                {
                    keptIoItems.Add(settingItem);
                }
            }
            ioOutputSetting.SettingItems = keptIoItems;
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.IOOutputSetting, ioOutputSetting);
        }

        /**
         * 算法参数界面输出属性的构图数据变更事件
         */
        private void AlgorithmToolTileItemChangedForRender()
        {
            // Pushes the selected tool's latest result to the selected tile and to notification
            // subscribers so the display matches the current data.
            if (string.IsNullOrWhiteSpace(this._selectedAlgorithmToolId))
            {
                return;
            }
            string algorithmToolId = this._selectedAlgorithmToolId;
            // Takes the camera number from the id without its last two characters, minus one:
            // "102" gives "1" and camera index 0; "1203" gives "12" and index 11.
            int ccdIndex = algorithmToolId.Substring(0, algorithmToolId.Length - 2).ParseInt(0) - 1;
            IAlgorithmTool algorithmTool = ProjectManager.CurrentProject.GetImageProcessFlow(ccdIndex)?.AlgorithmTools?.Values?.FirstOrDefault((IAlgorithmTool x) => x.Id == algorithmToolId);
            if (algorithmTool == null)
            {
                return;
            }
            // Assumes the tab at position ccdIndex is that camera's page, with a
            // SplitContainerControl first and a TileControl first in Panel2; any other layout makes
            // a cast yield null and the next access throw.
            TileControl ctrl = ((this.xtraTabControl.TabPages[ccdIndex].Controls[0] as SplitContainerControl).Panel2.Controls[0] as TileControl);
            // Records the current flow and tool in UiInteractionMgr before publishing, so
            // subscribers reading those values see this tool.
            UiInteractionMgr.CurrentImageProcessFlowIndex = ccdIndex;
            UiInteractionMgr.CurrentAlgorithmToolId = algorithmTool.Id;
            long sequence = 0L;
            //取对应编号的最新结果
            ImageProcessFlowDetection lastImageProcessFlowDetection = MainDetectMgr.GetLastImageProcessFlowDetection(ccdIndex);
            IAlgorithmTool latestAlgorithmTool = lastImageProcessFlowDetection?.AlgorithmTools?.FirstOrDefault((IAlgorithmTool x) => x.Id == algorithmToolId);
            // If the last detection of this camera contains the tool, its result object and that
            // detection's sequence replace the project copy; otherwise the project tool is sent
            // with sequence 0.
            if (latestAlgorithmTool != null)
            {
                algorithmTool = latestAlgorithmTool;
                sequence = lastImageProcessFlowDetection.Sequence;
            }
            TileItem selectedItem = ctrl.SelectedItem;
            string selectedTileTag = ((selectedItem != null) ? selectedItem.Tag?.ToString() : null);
            // The tile's appearance is refreshed only when the selected tile is this tool's tile,
            // so a tile selected elsewhere is not recoloured.
            if (algorithmToolId == selectedTileTag)
            {
                RefreshTitleItemAppearance(ctrl.SelectedItem, algorithmTool);
            }
            //将最新的结果发送通知
            EventNotificationCenter.Publish(new AlgorithmToolResultRefreshNotificationData
            {
                AlgorithmTools = new IAlgorithmTool[]
                {
                    algorithmTool
                },
                CcdIndex = ccdIndex,
                Sequence = sequence
            });
            // A second notification carries the same tool, camera index and sequence so that ROI
            // subscribers get the same snapshot as result subscribers.
            EventNotificationCenter.Publish(new AlgorithmToolDetectRoiNotificationData
            {
                AlgorithmTools = new IAlgorithmTool[]
                {
                    algorithmTool
                },
                CcdIndex = ccdIndex,
                Sequence = sequence
            });
        }
        /// <summary>
        /// Tracks the selected tab; each tab's Tag holds its index as text, and Convert.ToInt32
        /// throws if the Tag is not numeric.
        /// </summary>
        private void xtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            XtraTabPage selectedTabPage = this.xtraTabControl.SelectedTabPage;
            if (selectedTabPage == null)
            {
                return;
            }
            this.CurrentCcdIndex = Convert.ToInt32(selectedTabPage.Tag.ToString());
            // For tab 99 the tiles are rebuilt only in edit mode; outside edit mode the tab switch
            // changes only CurrentCcdIndex.
            if (this.CurrentCcdIndex == 99)
            {
                if (UiInteractionMgr.IsEditMode)
                {
                    this.InitAlgorithmToolTileItem(this.CurrentCcdIndex);
                    return;
                }
            }
            else
            {
                // For a per-camera tab, the flow index follows the tab before focus moves to a
                // tool tile of that camera.
                UiInteractionMgr.CurrentImageProcessFlowIndex = this.CurrentCcdIndex;
                this.SetFocusdToolItem(true);
            }
        }
        /// <summary>
        /// Refreshes the tiles of the given tools when the event is for the selected camera; with
        /// tab 99 selected, events from every camera are accepted.
        /// </summary>
        private void OnAlgorithmToolAppearanceRefreshHandler(AlgorithmToolAppearanceRefreshNotificationData e)
        {
            if (this.SelectedCcdIndex != 99 && this.SelectedCcdIndex != e.CcdIndex)
            {
                return;
            }
            if (e.AlgorithmTools == null || e.AlgorithmTools.Length == 0)
            {
                return;
            }
            TileControl tileControl;
            // Tabs below 99 keep their tiles in the second panel of a split container; for 99 the
            // last tab page holds the TileControl directly.
            if (this.SelectedCcdIndex < 99)
            {
                tileControl = ((this.xtraTabControl.TabPages[this.SelectedCcdIndex].Controls[0] as SplitContainerControl).Panel2.Controls[0] as TileControl);
            }
            else
            {
                tileControl = (this.xtraTabControl.TabPages[this.xtraTabControl.TabPages.Count - 1].Controls[0] as TileControl);
            }
            try
            {
                // Flattens all tile groups into one array so each tool can be matched to its tile
                // by Tag.
                TileItem[] titleItems = (from x in tileControl.Groups.Cast<TileGroup>() select x.Items.Cast<TileItem>()).SelectMany((IEnumerable<TileItem> x) => x).ToArray<TileItem>();
                foreach (IAlgorithmTool iAlgorithmTool in e.AlgorithmTools)
                {
                    TileItem titleItem = null;
                    foreach (TileItem tileItem in titleItems)
                    {
                        if (((tileItem.Tag?.ToString()) == iAlgorithmTool.Id))
                        {
                            titleItem = tileItem;
                            break;
                        }
                    }
                    // When no tile has a matching Tag, titleItem is still null when
                    // RefreshTitleItemAppearance is called.
                    this.RefreshTitleItemAppearance(titleItem, iAlgorithmTool);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the material sequence and camera index and not rethrown,
                // so one failing refresh does not break the notification dispatch.
                LoggerHelper.Error(string.Format("物料:{0}-{1}刷新算法工具对应的TitleItem出错:{2}!", e.Sequence, e.CcdIndex, ex), null);
            }
        }
        /// <summary>
        /// Opens an edit dialog for the tool in the event and reports the edited copy back through
        /// the event's callback on OK.
        /// </summary>
        private void OnAlgorithmToolShowModalHandler(AlgorithmToolShowModalEventNotificationData eventData)
        {
            IAlgorithmTool algorithmTool = eventData?.AlgorithmTool;
            if (algorithmTool == null)
            {
                return;
            }
            // The dialog edits a JSON clone, so cancelling leaves the original tool untouched;
            // Init links the clone to the tools of its camera's flow.
            IAlgorithmTool toolClone = JsonSerializeExtensions.SerializingClone<IAlgorithmTool>(eventData.AlgorithmTool);
            ImageProcessFlowConfig imageProcessFlow = ProjectManager.CurrentProject.GetImageProcessFlow(toolClone.CcdIndex);
            toolClone.Init(imageProcessFlow.AlgorithmTools.Values, true);
            DialogResult dialogResult;
            // Tools implementing IMathematicalOperationTool get their own dialog; every other tool
            // uses the generic edit form.
            IMathematicalOperationTool mathematicalOperationTool = toolClone as IMathematicalOperationTool;
            if (mathematicalOperationTool != null)
            {
                using (FrmMathematicalOperationsTool frmMathematicalOperationsTool = new FrmMathematicalOperationsTool(toolClone))
                {
                    dialogResult = frmMathematicalOperationsTool.ShowDialog();
                }
            }
            else
            {
                using (FrmEditAlgorithmTool frmEditAlgorithmTool = new FrmEditAlgorithmTool(toolClone, null))
                {
                    dialogResult = frmEditAlgorithmTool.ShowDialog();
                }
            }
            if (dialogResult == DialogResult.OK)
            {
                // On OK the event's tool is replaced by the clone before the callback runs, so the
                // callback and the event data see the same edited object.
                eventData.AlgorithmTool = toolClone;
                if (eventData.OnDialogResultOk != null)
                {
                    eventData.OnDialogResultOk(eventData.AlgorithmTool);
                }
            }
        }
        /// <summary>
        /// Opens reference-image registration for cutting; a permission check and calibrated
        /// cameras are both required first.
        /// </summary>
        private void biCuttingImageSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }
            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (FrmRegisterCuttingReferenceImage frmRegisterCuttingReferenceImage = new FrmRegisterCuttingReferenceImage())
            {
                frmRegisterCuttingReferenceImage.ShowDialog();
                // When the dialog reports changed camera settings, the blank-image command is
                // triggered programmatically to run with the new settings.
                if (frmRegisterCuttingReferenceImage.CameraSettingChanged)
                {
                    this.ambiBlankImage.PerformClick();
                }
            }
        }
        private void biBackLightImageSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }
            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // When Camera4ImageCutting is 0, no backlight reference dialog is shown, only a
            // notice.
            if (SettingManager.ProjectSetting.Camera4ImageCutting == 0)
            {
                XtraMessageBox.Show("当前为背光切料，无需再设置背光检测", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (FrmRegisterReferenceImage frmRegisterImageForBackLight = new FrmRegisterReferenceImage(CCDName.背光检测))
            {
                frmRegisterImageForBackLight.ShowDialog();
                //引起了相机参数变化，则先把当前的面光和背光的相机参数设置。然后点击空料 由于背光参数也做了处理否则会被上一个参数覆盖
                if (frmRegisterImageForBackLight.CameraSettingChanged)
                {
                    this.ambiBlankImage.PerformClick();
                }
            }
        }
        /// <summary>
        /// AI-based reference-image registration with the same permission, calibration and
        /// camera-change handling as the other setup commands; 0 is passed to the form's
        /// constructor.
        /// </summary>
        private void bbiBackImageCutByAI_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }
            if (!SettingManager.DeviceSetting.CameraCalibrated)
            {
                XtraMessageBox.Show("请先标定相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (FrmRegisterReferenceImageByAI frmRegisterImageForBackLight = new FrmRegisterReferenceImageByAI(0))
            {
                frmRegisterImageForBackLight.ShowDialog();
                //引起了相机参数变化，则先把当前的面光和背光的相机参数设置。然后点击空料 由于背光参数也做了处理否则会被上一个参数覆盖
                if (frmRegisterImageForBackLight.CameraSettingChanged)
                {
                    this.ambiBlankImage.PerformClick();
                }
            }
        }
    }
}
