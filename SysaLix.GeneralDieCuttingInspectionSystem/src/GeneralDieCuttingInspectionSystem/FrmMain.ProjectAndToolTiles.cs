/*
 * Loads a project into the main form and keeps the algorithm-tool tiles on each camera tab in step
 * with the project's image process flows. Loading a project reads it through ProjectManager,
 * pushes app-wide device and camera settings into it, starts the cameras and devices, and rebuilds
 * the tiles for every flow. The add and edit handlers publish a modal-dialog notification, and its
 * OK callback writes the tool back into its flow, then rebuilds tiles and file output settings.
 * The field _selectedAlgorithmToolId is shared by every tile handler and decides which tile is
 * focused after a rebuild. Each tile carries its tool id in Tag, which is how clicks, removal and
 * focusing find the tool again.
 */
using DevExpress.Pdf;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SysaLix.Authority;
using SysaLix.Authority.Tool;
using SysaLix.BarCodeScanner;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.Notification;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Notification;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Properties;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Log;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.PluginCore.Json;
using Microsoft.Win32;
using Newtonsoft.Json;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using ImageProcessFlowConfig = SysaLix.EVSLib.Project.ImageProcessFlowConfig;
using Path = System.IO.Path;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    public partial class FrmMain : RibbonForm, IComponentForm
    {
        /// <summary>
        /// ³õÊ¼»¯ÏîÄ¿ÅäÖÃ
        /// </summary>
        private void InitProjectConfig()
        {
            // 20230802 add ¼ì²éÏîÄ¿ÊÇ·ñÄÜ¼ÓÔØÊý¾Ý
            if (ProjectManager.CurrentProject.ImageProcessFlowMap.Count == 0)
            {
                // An empty flow map means nothing below can run, so the method warns and stops
                // before touching the title, the tiles or any device.
                XtraMessageBox.Show("项目数据损坏，请加载其他项目后重新启动系统", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            UpdateAppTitle();
            ribbon.SelectedPage = rpProject;
            xtraTabControl.SelectedTabPageIndex = 0;

            // Rebuilds one tile tab per flow; the flow count is assumed to match the tab order,
            // because InitAlgorithmToolTileItem uses the loop index as a tab index.
            for (int i = 0; i < ProjectManager.CurrentProject.ImageProcessFlowMap.Count; i++)
            {
                InitAlgorithmToolTileItem(i);
            }
            UiInteractionMgr.CurrentImageProcessFlowIndex = 0;

            // App-wide device settings are copied into the project so that they overwrite whatever
            // the loaded project stored for lights, FTP, PLC, COM, bar code and IO.
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.LightControlSetting, AppSetting.Instance.LightControlSetting);
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.FTPSetting, AppSetting.Instance.FTPSetting);
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.PLCSetting, AppSetting.Instance.PLCSetting);
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.COMSetting, AppSetting.Instance.ComSetting);
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.BarCodeSetting, AppSetting.Instance.BarCodeSetting);
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.IOControlSetting, AppSetting.Instance.IOControlSetting);

            //·ÖÅäÆ¬Ô´½·Ïà»ú
            foreach (var pfc in ProjectManager.CurrentProject.ImageProcessFlows)
            {
                // Camera, monitor port and trigger input channel always come from the application
                // setting with the same flow index, so every project shares one camera wiring.
                // Pixel length is the device setting cast to float.
                pfc.Camera = AppSetting.Instance.ImageProcessFlows[pfc.Index].Camera;
                pfc.CameraConfigs[0].LengthPerPixel = (float)SettingManager.DeviceSetting.PixelLength;
                pfc.MonitorPort = AppSetting.Instance.ImageProcessFlows[pfc.Index].MonitorPort;
                pfc.CameraConfigs[0].TriggerInfo.InputChannel = AppSetting.Instance.ImageProcessFlows[pfc.Index].CameraConfigs[0].TriggerInfo.InputChannel;
            }
            // Persists the flows only after all cameras are reassigned, so the saved flows match
            // the cameras that InitCameras starts next.
            ProjectManager.CurrentProject.SaveProcessFlows();

            // The detection mode is read from the project's Basic setting and broadcast before the
            // cameras start, so subscribers already know the mode for the first frames.
            var projectSetting = UiInteractionMgr.CurrentProject.LoadSetting<ProjectSetting>(ProjectSettingType.Basic);
            EventNotificationCenter.Publish(new DetectionModeChangedEventNotificationData
            {
                Mode = projectSetting.DetectionMode
            });
            UiInteractionMgr.InitCameras();

            //ÉèÖÃÇÐÆ¬¾µÍ·ÏñËØ¸ñÊ½
            var camera4ImageCutting = ProjectManager.CurrentProject.ImageProcessFlowMap[SettingManager.ProjectSetting.Camera4ImageCutting];
            // Every camera is stopped, switched to the pixel format of the flow named by
            // Camera4ImageCutting, and restarted. A Camera4ImageCutting key missing from the map
            // makes the indexer throw, which ends the load at this point.
            foreach (var item in ProjectManager.CurrentProject.ImageProcessFlows)
            {
                item.Camera.Stop();
                item.Camera.SetPixelFormat(camera4ImageCutting.CameraConfigs[0].CameraParamInfo.PixelFormat);
                item.Camera.Start();
            }

            DeviceManager.InitExtCameras();

            // The saved statistics from the Basic setting replace the running yield counters
            // unless the application is set to reset them at each start.
            if (!AppSetting.Instance.ResetStatisticInfoAfterStartingApplication)
            {
                MainDetectMgr.YieldStatistics = projectSetting.StatisticsInfo.SerializingClone();
            }

            // The project setting is reloaded here, after the process flows were saved, and the
            // steps below read SettingManager.ProjectSetting rather than the local projectSetting.
            SettingManager.LoadProjectSetting();
            DeviceManager.Instance.ClearDeviceTriggerPosition();
            beiBarCode.EditValue = string.Empty;
            var barCodeSetting = UiInteractionMgr.CurrentProject.LoadSetting<BarCodeSetting>(ProjectSettingType.BarCodeSetting);
            // Typed entry in the bar code box is allowed only when the bar code setting enables
            // it; the box is cleared first so no code from the previous project remains.
            beiBarCode.Edit.ReadOnly = !barCodeSetting.Enable2KeyInBarCode;
            SetBarCodeScanner(barCodeSetting.Scanner);
            DeviceManager.Instance.LoadConfig();
            // The image folder dialog starts in the save folder that DeviceManager reports under
            // the saved image root, so LoadConfig must run before this line.
            folderBrowserDialog.SelectedPath = Path.Combine(FileDirectory.SavedImageFolder, DeviceManager.Instance.GetImageSaveFolder());
            // Conveyor speeds and the material side are sent only when the device is online;
            // offline, the hardware is left untouched.
            if (!SettingManager.DeviceSetting.IsOffline)
            {
                DeviceManager.Instance.SetConveyBeltSpeed(SettingManager.DeviceSetting.LowSpeed, SettingManager.ProjectSetting.ConveyBeltHighSpeed);
                DeviceManager.Instance.SetMaterialOutSide(SettingManager.ProjectSetting.IsMaterialOutside);
            }

            // A negative correction type that still has a correction tool attached is set to 0 and
            // saved, so loading a project never leaves a tool paired with a negative type.
            if (SettingManager.ProjectSetting.PositionCorrectionInfo.Type < 0
                && SettingManager.ProjectSetting.PositionCorrectionInfo.AlgorithmTool != null)
            {
                SettingManager.ProjectSetting.PositionCorrectionInfo.Type = 0;
                SettingManager.SaveProjectSetting();
            }

            DeviceManager.Instance.OpenUserCodePort();


            _lastDetectionTime = DateTime.Now.AddMinutes(-1);

            //20241225 m ÇÐ»»´òÀ¼²ÃÇÐÍ¼Ïñ
            biSaveBackLightCutImageBPC.Down = SettingManager.ProjectSetting.SaveCutImageBeforePositionCorreciton;
            btsiNeedManualConfirmation.Checked = SettingManager.ProjectSetting.NgDisposalNeedManualConfirmation;
            _runtimeView.EnableNgConfirmation(SettingManager.ProjectSetting.NgDisposalNeedManualConfirmation);
        }

        /// <summary>
        /// ¼ÓÔØÖ¸¶¨ProjectNameµÄÍ¼Ïñ´¦ÀíÁ÷³ÌÅäÖÃ
        /// </summary>
        /// <param name="autoClear">ÊÇ·ñ×Ô¶¯Çå¿ÕÏÔÊ¾ÄÚÈÝ</param>
        private void ChangeProjectNameAndReloadForm(string projectName, bool autoClear = true)
        {
            // The whole switch runs inside the waiting dialog. Its steps run in order: clear the
            // old results, load the project, apply its configuration, refresh the CCD settings
            // form, then dispose the forms held by FormShowManager.
            UiExtentions.ShowWaiting(() =>
            {
                if (autoClear)
                {
                    // With autoClear false, results from the previous project stay on screen while
                    // the new project loads.
                    MainDetectMgr.ClearDetectionFinished(true);// ÕâÀïÌáÇ°Çå¿ÕÁ½±ßÏÔÊ¾ÄÚÈÝ£¬ÓÐÎ»ÖÃÐÅÏ¢³õÊ¼»¯ÓÐÊ±»áÆ½¶¨¡£
                }
                ProjectManager.Load(projectName, true);
                InitProjectConfig();
                RefreshCcdSettingForm();
                FormShowManager.Dispose();
            }, this
                , "正在切换项目，请稍后！", -1);
            // Runs after the waiting dialog returns, so the Polaroid info is shown for the project
            // that has just loaded.
            DisplayPolaroidInfo();
        }

        /// <summary>
        /// ¸üÐÂ±êÌâÀ¸Ïî
        /// </summary>
        private void UpdateAppTitle()
        {
            Text = GetApplicationProductName() + " - " + ProjectManager.CurrentProject.Name;
        }

        /// <summary>
        /// »ñÈ¡³ÌÐòÃèÊö
        /// </summary>
        private string GetApplicationProductName()
        {
            // Reads the description from the version resource of the running executable, not from
            // assembly attributes.
            FileVersionInfo verInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            return verInfo.FileDescription;
        }

        /// <summary>
        /// »ñÈ¡³ÌÐò°æ±¾ºÅ
        /// </summary>
        private string GetVersionNumber()
        {
            // Returns the executable's product version string with a "V" in front.
            FileVersionInfo verInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            var ver = verInfo.ProductVersion;
            return "V" + ver;
        }

        private void biCompany_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // Hands the clicked link to the shell, which opens it with the default program for
            // that link type.
            Process.Start(e.Link);
        }
        private void ShowAddAlgorithmToolForm(IAlgorithmTool algorithmTool)
        {
            // Null tools and users without permission leave the method silently, with no dialog.
            if (algorithmTool == null)
            {
                return;
            }

            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }

            // The dialog runs in add mode, and only its OK callback changes state: the tool is
            // stored in the flow chosen by its CcdIndex, made the selected id so the rebuilt tiles
            // focus it, and the tiles for that CCD are rebuilt.
            EventNotificationCenter.Publish(new AlgorithmToolShowModalEventNotificationData
            {
                AlgorithmTool = algorithmTool,
                IsAddMode = true,
                OnDialogResultOk = new Action<IAlgorithmTool>(tool =>
                {
                    UiInteractionMgr.GetImageProcessFlow(tool.CcdIndex).AddOrUpdateAlgorithmTool(tool);
                    _selectedAlgorithmToolId = tool.Id;
                    InitAlgorithmToolTileItem(tool.CcdIndex);
                    // Only tools in the distance measurement category get a column added to the
                    // file output.
                    if (tool.CategoryCode == "GeometricMeasurementDistance")
                    {
                        UpdateFileOutputSettings(tool);
                    }
                    // The database record is written last, after the flow and the tiles already
                    // contain the tool.
                    DBHelper.AddAlgorithmTool(tool);// ÐÂÔöËã·¨¹¤¾ßÊ±£¬Í¬Ê±¼ÇÂ¼Ë÷Òý
                })
            });
        }

        // ÓÃÓÚ¹¤Æ¬¼ä¾à¼ì²âµÄ·½·¨»ò¼ä¾à¼ì²âµÄÐèÇóÀ©³ä£¬ÊÇÒ»¸öMVP·½°¸£¬ÐèÒªÈ·Ïê
        private void UpdateFileOutputSettings(IAlgorithmTool tool)
        {
            // Rebuilds the file output columns: it keeps the existing items, drops "T" columns
            // whose tool is no longer in any flow, and appends a distance column for the new tool.
            var sequenceTitle = "Sequence";
            var fileOutputSetting = ProjectManager.CurrentProject.LoadSetting<FileOutputSetting>(ProjectSettingType.FileOutput);
            var originFileOutputItems = fileOutputSetting.SettingItems;
            var newFileOutputItems = new List<FileOutputSettingItem>();

            // When no columns exist yet, a "Sequence" column is put first with Sequence 1 (count 0
            // plus 1).
            if (!originFileOutputItems.Any())
            {
                var sequenceItem = new FileOutputSettingItem
                {
                    Title = sequenceTitle,
                    PropertyName = sequenceTitle,
                    ExecuteOutput = true,
                    Sequence = originFileOutputItems.Count + 1,
                };
                newFileOutputItems.Add(sequenceItem);
            }
            // Gathers the ids of the tools that are in any flow now, which includes the newly
            // added tool.
            var runningToolIds = ProjectManager.CurrentProject.ImageProcessFlows.SelectMany(x => x.AlgorithmTools.Keys).ToArray();

            foreach (var item in originFileOutputItems)
            {
                // A property such as "T12.Distance.Value" becomes "12.Distance.Value" after the
                // first character is cut, and "12" after the split. The column is dropped when no
                // flow holds tool 12, while columns that don't start with "T" are always kept.
                if (item.PropertyName.StartsWith("T"))
                {
                    var toolId = item.PropertyName.Substring(1).Split('.')[0];
                    if (!runningToolIds.Contains(toolId))
                    {
                        continue;
                    }
                }
                newFileOutputItems.Add(item);
            }
            // The new column reads "T<id>.Distance.Value" and is titled with the tile text. Its
            // Sequence is the original item count plus 1, so with 3 existing items it gets 4.
            var distanceItem = new FileOutputSettingItem
            {
                Title = "T" + tool.Id + " " + tool.Name,
                PropertyName = "T" + tool.Id + ".Distance.Value",
                ExecuteOutput = true,
                Sequence = originFileOutputItems.Count + 1
            };
            newFileOutputItems.Add(distanceItem);

            // Adding a distance tool also turns file output on as a whole before the setting is
            // saved.
            fileOutputSetting.ExecuteOutput = true;
            fileOutputSetting.SettingItems = newFileOutputItems;
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.FileOutput, fileOutputSetting);

        }

        private void ShowEditAlgorithmToolForm(IAlgorithmTool algorithmTool)
        {
            // Checks run in order: the Project_Edit right (any nonzero code means denied), then a
            // non-null tool, then the general permission check.
            if (SessionManager.CheckPermission(AuthorityHelper.Project_Edit).Code != 0)
            {
                return;
            }

            if (algorithmTool == null)
            {
                return;
            }

            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }

            // Without IsAddMode, the OK callback only updates the tool inside its flow; the tiles
            // and the file output are not rebuilt here.
            EventNotificationCenter.Publish(new AlgorithmToolShowModalEventNotificationData
            {
                AlgorithmTool = algorithmTool,
                OnDialogResultOk = new Action<IAlgorithmTool>(tool =>
                {
                    UiInteractionMgr.GetImageProcessFlow(tool.CcdIndex).AddOrUpdateAlgorithmTool(tool);
                })
            });
        }

        /// <summary>
        /// ³õÊ¼»¯Ö¸¶¨Ï¸Æ¤µÄ¹¤¾ßÀ¸ÐÅÏ¢
        /// </summary>
        public void InitAlgorithmToolTileItem(int ccdIdx)
        {
            // Calls from other threads are queued onto the UI thread with BeginInvoke, and this
            // call returns at once without waiting for the rebuild.
            if (InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    InitAlgorithmToolTileItem(ccdIdx);
                }));
                return;
            }

            // An index past the last tab is ignored, except 99, which selects the last tab page.
            if (ccdIdx >= xtraTabControl.TabPages.Count && ccdIdx != 99)
            {
                return;
            }

            TileControl tileControl;
            // Per-camera tabs hold the TileControl in Panel2 of a SplitContainerControl, while the
            // last tab holds it directly as its first control, so the two cases are looked up
            // differently.
            if (ccdIdx < 99)
            {
                tileControl = (xtraTabControl.TabPages[ccdIdx].Controls[0] as SplitContainerControl).Panel2.Controls[0] as TileControl;
            }
            else
            {
                tileControl = xtraTabControl.TabPages[xtraTabControl.TabPages.Count - 1].Controls[0] as TileControl;
            }
            try
            {
                // Tools are grouped by CcdIndex, which gives one group on a per-camera tab and one
                // group per CCD when the list comes from AllAlgorithmTools.
                IEnumerable<IAlgorithmTool> algorithmTools = CurrentCcdIndex != 99 ? UiInteractionMgr.GetAlgorithmTools(ccdIdx) : UiInteractionMgr.AllAlgorithmTools;
                IEnumerable<IGrouping<int, IAlgorithmTool>> algorithmToolGroups = algorithmTools.GroupBy(g => g.CcdIndex);

                // Existing groups are removed before the rebuild, and the image of the old
                // selection is dropped, so stale tiles don't stay selected.
                tileControl.Groups.Clear();
                tileControl.BeginUpdate();

                if (tileControl.SelectedItem != null)
                {
                    tileControl.SelectedItem.Image = null;
                }

                TileItem focusedTileItem = null;
                foreach (IGrouping<int, IAlgorithmTool> algorithmToolSubGroup in algorithmToolGroups)
                {
                    int ccdIndex = algorithmToolSubGroup.Key;
                    // Tiles are ordered by DisplaySequence and then by Id, so tools with the same
                    // display sequence still appear in a fixed order.
                    List<IAlgorithmTool> sortedAlgorithmTools = algorithmToolSubGroup.OrderBy(o => o.CcdIndex).ThenBy(o => o.DisplaySequence).ThenBy(o => o.Id).ToList();
                    // When nothing is selected, the first tool of the first group becomes the
                    // selection, so a fresh rebuild focuses the top tile.
                    if (string.IsNullOrWhiteSpace(_selectedAlgorithmToolId))
                    {
                        _selectedAlgorithmToolId = sortedAlgorithmTools.FirstOrDefault()?.Id;
                    }

                    TileGroup algorithmToolsGroup = new TileGroup
                    {
                        Name = string.Format($"TileGroup_{ccdIndex}"),
                        Tag = ccdIndex,
                    };

                    foreach (IAlgorithmTool algorithmTool in sortedAlgorithmTools)
                    {
                        TileItem titleItem = CreateAlgorithmToolTileItem(algorithmTool);
                        algorithmToolsGroup.Items.Add(titleItem);

                        // Only a tile whose Tag id matches the selected id is focused; if no tile
                        // matches, the selection becomes null.
                        if (algorithmTool.Id == _selectedAlgorithmToolId)
                        {
                            focusedTileItem = titleItem;
                        }
                    }
                    tileControl.Groups.Add(algorithmToolsGroup);
                }

                tileControl.SelectedItem = focusedTileItem;

                tileControl.EndUpdate();
            }
            catch (Exception ex)
            {
                // A failure during the rebuild is logged with the tile control's text and is not
                // passed on to the caller.
                LoggerHelper.Error(tileControl.Text + " 触发工具栏初始化函数出错:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// ´´½¨Ò»¸öËã·¨¹¤¾ßTileItem
        /// </summary>
        private TileItem CreateAlgorithmToolTileItem(IAlgorithmTool algorithmTool)
        {
            // A null tool gives a null tile, and the caller adds that return value to its group
            // unchanged.
            if (algorithmTool == null)
            {
                return null;
            }

            // The tool id goes into both Name and Tag; the click, focus and remove handlers match
            // tiles by Tag.
            TileItem toolItem = new TileItem
            {
                Name = "T" + algorithmTool.Id,
                Text = "T" + algorithmTool.Id + " " + algorithmTool.Name,
                ItemSize = TileItemSize.Small,
                ImageAlignment = TileItemContentAlignment.MiddleLeft,
                ImageScaleMode = TileItemImageScaleMode.StretchVertical,
                ImageToTextAlignment = TileControlImageToTextAlignment.Left,
                ImageToTextIndent = 10,
                TextAlignment = TileItemContentAlignment.MiddleRight,
                Tag = algorithmTool.Id,
                EnableItemDoubleClickEvent = DefaultBoolean.True,
            };

            RefreshTitleItemAppearance(toolItem, algorithmTool);
            toolItem.ItemDoubleClick += TileItem_ItemDoubleClick;
            toolItem.RightItemClick += TileItem_RightItemClick;
            return toolItem;
        }

        /// <summary>
        /// ´Ó½çÃæÉÏÒÆ³ýÒ»¸öËã·¨¹¤¾ßTileItem
        /// </summary>
        /// <param name="algorithmToolId">Ë÷Òý</param>
        private bool RemoveAlgorithmToolTileItem(string algorithmToolId)
        {
            if (string.IsNullOrWhiteSpace(algorithmToolId))
            {
                return false;
            }
            // The CCD is derived from the id by dropping its last two characters, parsing the rest
            // and subtracting 1. For example, "305" becomes "3", then 3, then tab index 2.
            var ccdIdx = algorithmToolId.Substring(0, algorithmToolId.Length - 2).ParseInt() - 1;
            TileControl tileControl = (xtraTabControl.TabPages[ccdIdx].Controls[0] as SplitContainerControl).Panel2.Controls[0] as TileControl;
            try
            {
                TileGroup focusedGroup = null;
                TileItem focusedTileItem = null;
                // Searches every group for the tile whose Tag equals the current selected id,
                // keeping the group in which it was found.
                foreach (TileGroup item in tileControl.Groups)
                {
                    focusedGroup = item;
                    foreach (ITileItem subItem in item.Items)
                    {
                        if (_selectedAlgorithmToolId == subItem.Tag?.ToString())
                        {
                            focusedTileItem = subItem as TileItem;
                            break;
                        }
                    }

                    if (focusedTileItem != null)
                    {
                        break;
                    }
                }

                if (focusedGroup == null || focusedTileItem == null)
                {
                    XtraMessageBox.Show("删除算法工具失败,TileItem未找到", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Only the tile is removed here; the tool stays in its flow and in storage.
                focusedGroup.Items.Remove(focusedTileItem);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("删除算法工具失败：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        public void SetFocusdToolItem(bool selectFirst = true)
        {
            TileControl tileControl = CurrentTileControl;
            // An empty tile control still publishes a result clear before the item check below,
            // which publishes it again and returns.
            if (tileControl.Groups.Count == 0)
            {
                EventNotificationCenter.Publish(new AlgorithmToolResultClearNotificationData());
            }
            try
            {
                TileItem[] subItems = tileControl.Groups
                    .Cast<TileGroup>()
                    .SelectMany(x => x.Items.Cast<TileItem>())
                    .ToArray();

                if (!subItems.Any())
                {
                    // With no tiles left, the selected id and the remembered Tag are both cleared,
                    // so the next rebuild picks the first tool again.
                    _selectedAlgorithmToolId = null;
                    tileControl.Tag = null;
                    EventNotificationCenter.Publish(new AlgorithmToolResultClearNotificationData());
                    return;
                }

                TileItem focusedTileItem = null;
                // The control's Tag stores the focused tool id between calls. When it is empty,
                // the first tile is taken when selectFirst is true, otherwise the last one; for 5
                // tiles that is index 0 or index 4.
                if (string.IsNullOrWhiteSpace(tileControl.Tag?.ToString()))
                {
                    var index = selectFirst ? 0 : subItems.Length - 1;
                    focusedTileItem = subItems[index];
                    tileControl.Tag = focusedTileItem.Tag?.ToString();
                }
                else
                {
                    focusedTileItem = subItems.FirstOrDefault(x => x.Tag?.ToString() == tileControl.Tag.ToString());
                }
                _selectedAlgorithmToolId = tileControl.Tag.ToString();
                // When the focused tile is already the selected one, the tool is rendered directly
                // so that the display still refreshes for it.
                var isEqual = tileControl.SelectedItem == focusedTileItem;
                tileControl.SelectedItem = focusedTileItem;
                if (isEqual)
                {
                    AlgorithmToolTileItemChangedForRender();
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("聚焦算法工具TileItem出错:" + ex.Message, ex);
            }
        }

        #region ËôÅÌ²Ù×÷
        private void TileItem_RightItemClick(object sender, TileItemEventArgs e)
        {
            // The context menu opens only in edit mode, on a per-camera tab (not 99), and for
            // users with the Project_Edit right.
            if (!UiInteractionMgr.IsEditMode)
            {
                return;
            }

            if (SelectedCcdIndex == 99)
            {
                return;
            }

            if (SessionManager.CheckPermission(AuthorityHelper.Project_Edit).Code != 0)
            {
                return;
            }
            // The clicked tool's id is stored before the popup opens;
            // bbAlgorithmToolEdit_ItemClick reads this field to find the tool.
            _selectedAlgorithmToolId = e.Item.Tag?.ToString();
            var point = System.Windows.Forms.Control.MousePosition;
            pmAlgorithmTool.ShowPopup(point);
        }

        private void TileItem_ItemDoubleClick(object sender, TileItemEventArgs e)
        {
            if (!UiInteractionMgr.IsEditMode)
            {
                return;
            }
            if (e.Item == null)
            {
                return;
            }
            // Double-click takes the id from the tile's Tag, which CreateAlgorithmToolTileItem
            // always sets, and then applies the permission checks of ShowEditAlgorithmToolForm.
            _selectedAlgorithmToolId = e.Item.Tag.ToString();
            var currentItem = UiInteractionMgr.GetAlgorithmTool(_selectedAlgorithmToolId);
            ShowEditAlgorithmToolForm(currentItem);
        }

        private void RefreshTitleItemAppearance(TileItem toolItem, IAlgorithmTool algorithmTool)
        {
            if (toolItem == null || algorithmTool == null)
            {
                return;
            }

            // A math operation tool with no icon is given the default icon and keeps it on the
            // tool itself, not only on the tile.
            if (algorithmTool.ThumbIcon == null && algorithmTool is IMathematicalOperationTool)
            {
                algorithmTool.ThumbIcon = Resources.toolitem_icon;
            }

            // The tile gets a clone of the icon, or of the default icon when the tool's icon is
            // not valid, so it never shares the image object with the tool.
            toolItem.Image = algorithmTool.ThumbIcon.IsValidImage() ? (Image)algorithmTool.ThumbIcon.Clone() : (Image)Resources.toolitem_icon.Clone();
            toolItem.Text = "T" + algorithmTool.Id + " " + algorithmTool.Name;
            var isNg = algorithmTool.IsNg;
            // The background is the NG color when the tool is NG and the OK color otherwise, and
            // it is the same whether or not the tile is selected. A selected tile differs only by
            // its focus border color.
            var backColor = isNg ? AppSetting.Instance.Color4NG : AppSetting.Instance.Color4OK;
            toolItem.AppearanceItem.Normal.BackColor = backColor;
            toolItem.AppearanceItem.Normal.ForeColor = AppSetting.Instance.ColorTileItemForce;
            toolItem.AppearanceItem.Normal.Options.UseBackColor = true;
            toolItem.AppearanceItem.Normal.Options.UseForeColor = true;

            toolItem.AppearanceItem.Selected.BackColor = backColor;
            toolItem.AppearanceItem.Selected.ForeColor = AppSetting.Instance.ColorTileItemForce;
            toolItem.AppearanceItem.Selected.BorderColor = AppSetting.Instance.ColorTileItemFocuesdBorder;
            toolItem.AppearanceItem.Selected.Options.UseBackColor = true;
            toolItem.AppearanceItem.Selected.Options.UseForeColor = true;
            toolItem.AppearanceItem.Selected.Options.UseBorderColor = true;
        }

        private void bbAlgorithmToolEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_selectedAlgorithmToolId))
            {
                return;
            }

            // The tool is looked up in the flow of the selected CCD tab, so an id belonging to
            // another flow is not found there.
            var imageProcessFlow = ProjectManager.CurrentProject.GetImageProcessFlow(SelectedCcdIndex);
            var algorithmTool = imageProcessFlow.GetAlgorithmTool(_selectedAlgorithmToolId);
            ShowEditAlgorithmToolForm(algorithmTool);
        }
        #endregion
    }
}
