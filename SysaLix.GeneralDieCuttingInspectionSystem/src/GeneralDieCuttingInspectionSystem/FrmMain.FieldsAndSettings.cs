using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.GeneralDieCuttingInspectionSystem.UserControls;
using SysaLix.Log;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// The main window's start, its state and the handlers of the items the other parts leave out.
    /// </summary>
    public partial class FrmMain : RibbonForm, IComponentForm
    {
        #region 字段
        private List<EventSubscribeResponse> _eventSubcribes = new List<EventSubscribeResponse>();

        /// <summary>
        /// The flows' cameras and first configs while a local-image run has swapped them out.
        /// </summary>
        private readonly Dictionary<int, ICamera> _cameraMap4LocalDetection = new Dictionary<int, ICamera>();
        private readonly Dictionary<int, ICameraConfig> _cameraConfigMap4LocalDetection = new Dictionary<int, ICameraConfig>();

        /// <summary>
        /// The machine's dialogs, made once on the UI thread and shown or hidden from the
        /// machine's threads.
        /// </summary>
        private readonly FrmWarningInfo _frmWarningInfo = new FrmWarningInfo();
        private readonly FrmDetectionAutoPauseInfo _frmDetectionAutoPauseInfo = new FrmDetectionAutoPauseInfo();
        private readonly FrmMarkInfo _frmMarkInfo = new FrmMarkInfo();

        /// <summary>
        /// The camera set-up while it is open, so that a project switch refreshes it.
        /// </summary>
        private FrmCameraSetting _frmCameraSetting;

        private bool _hasMaterial;
        private InspectionRecord _inspectionRecord;
        private DateTime _lastDetectionTime;
        private int _lastIntervalDetectLocalImage;
        private string _lastPathDetectLocalImage;
        private long _lastSequence;
        private DateTime _lastTime4YieldRateExceedingLowerLimit;
        /// <summary>
        /// The offline flag from before a local-image run, put back when it stops.
        /// </summary>
        private bool _offlineMode;
        private readonly string _offlineModeText = "离线模式";
        private readonly string _onlineModeText = "在线模式";
        private RuntimeView _runtimeView;
        private string _selectedAlgorithmToolId;
        /// <summary>
        /// Set when the window closes without asking (a cancelled log-in after log-out).
        /// </summary>
        private bool _sure2close;
        #endregion

        public FrmMain()
        {
            InitializeComponent();
            // The dialogs go with the window.
            components.Add(_frmWarningInfo);
            components.Add(_frmDetectionAutoPauseInfo);
            components.Add(_frmMarkInfo);
        }

        /// <summary>
        /// The settings and the current project are loaded and the user is logged in (Program).
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            InitComponent();
            // Online, the card is needed before the project sends it the belt speeds; without it
            // the window shows offline and a double click on the mode tries again.
            if (!SettingManager.DeviceSetting.IsOffline && !DeviceManager.Instance.ConnectMotionCard())
            {
                UpdateButtons(false);
            }
            InitProjectConfig();
            UpdateLoginUserInfo();
            // A scanned code may open a project from the start, not only after a run.
            BarCodeManager.Instance.Start();

            var uploadSetting = SettingManager.DeviceSetting.DataCenterUploadSetting;
            if (uploadSetting.EnableUpload)
            {
                DataCenter.Instance.DeleteExpiredRecords(uploadSetting.ExpireDays);
                DataCenter.Instance.Start();
            }
            tmrRefreshStatistics.Start();
        }

        IContainer IComponentForm.GetContainer() => components;

        #region 算法工具栏
        /// <summary>
        /// The flow (CCD) index of the tab last selected; 99 for the tab of all tools.
        /// </summary>
        private int CurrentCcdIndex { get; set; }

        /// <summary>
        /// The flow (CCD) index of the selected tab, from its Tag; 99 for the tab of all tools.
        /// </summary>
        private int SelectedCcdIndex => (xtraTabControl.SelectedTabPage?.Tag).ParseInt();

        /// <summary>
        /// The tile control of the selected tab.
        /// </summary>
        private TileControl CurrentTileControl
        {
            get
            {
                var container = xtraTabControl.SelectedTabPage.Controls[0];
                return container is SplitContainerControl split ? split.Panel2.Controls[0] as TileControl : container as TileControl;
            }
        }

        /// <summary>
        /// 添加: the algorithm tools of the plug-ins in a menu; the one chosen is made for the
        /// selected tab's flow, against the flow's reference image, and opened in the add dialog.
        /// </summary>
        private void AddAlgorithmTool(object sender, EventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }
            var flow = UiInteractionMgr.GetImageProcessFlow(SelectedCcdIndex);
            var factory = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>();
            if (flow == null || factory == null)
            {
                return;
            }

            var menu = new PopupMenu();
            foreach (var info in factory.AlgorithmToolInfos.Where(x => x.Visible).OrderBy(x => x.Sequence))
            {
                var item = new BarButtonItem { Caption = info.Name, Tag = info.Code };
                item.ItemClick += (s, args) =>
                {
                    var tool = factory.GetAlgorithm(info.Code);
                    if (tool == null)
                    {
                        return;
                    }
                    if (tool is AbstractAlgorithmTool abstractTool)
                    {
                        abstractTool.CcdIndex = flow.Index;
                    }
                    tool.Id = flow.GetNextAlgorithmToolId();
                    tool.Name = info.Name;
                    tool.DisplaySequence = flow.GetNextAlgorithmToolSequence();
                    // A flow's tools share one reference image.
                    tool.DetectionReferenceImageCode = flow.AlgorithmTools.Values.FirstOrDefault(x => x != null && !(x is IMathematicalOperationTool))?.DetectionReferenceImageCode
                        ?? flow.ReferenceImages.Keys.OrderBy(x => x).FirstOrDefault();
                    tool.DetectionReferenceImage = flow.GetReferenceImage(tool.DetectionReferenceImageCode);
                    ShowAddAlgorithmToolForm(tool);
                };
                menu.ItemLinks.Add(item);
            }
            menu.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// 设置: the selected tab's tools in the tool setting form; their order and settings are
        /// shown again after it.
        /// </summary>
        private void SetAlgorithmToolSetting(object sender, EventArgs e)
        {
            if (!UiInteractionMgr.HasPermission())
            {
                return;
            }
            int ccdIndex = SelectedCcdIndex;
            using (var frm = new FrmAlgorithmToolSetting(ccdIndex))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    InitAlgorithmToolTileItem(ccdIndex);
                }
            }
        }

        /// <summary>
        /// A tile selected: its tool becomes the selected one of its tile control, and its latest
        /// result is shown.
        /// </summary>
        private void TileControl_SelectedItemChanged(object sender, TileItemEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }
            _selectedAlgorithmToolId = e.Item.Tag?.ToString();
            ((TileControl)sender).Tag = _selectedAlgorithmToolId;
            AlgorithmToolTileItemChangedForRender();
        }
        #endregion

        #region 消息
        private void OnImageReceivingTimeout(ImageReceivingTimeout obj)
        {
            MessageCenter.Instance.Warn($"图像接收超时：{obj.Timeout} ms", MessageMode.Both);
        }

        /// <summary>
        /// A disposal that went wrong keeps the mark state dialog up until the continue input or
        /// the green button.
        /// </summary>
        private void OnNgDisposalFinished(NgDisposalFinished obj)
        {
            if (!obj.Success)
            {
                LoggerHelper.Warn("NG物料剥料/打点结果异常");
                _frmMarkInfo.Show();
            }
        }
        #endregion

        #region 项目
        /// <summary>
        /// 打开物料: the projects in a menu, the current one checked; the one chosen is opened.
        /// </summary>
        private void biOpenProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            pmProjects.ItemLinks.Clear();
            var names = Directory.Exists(FileDirectory.ProjectFolder)
                ? Directory.GetDirectories(FileDirectory.ProjectFolder).Select(Path.GetFileName).Where(ProjectManager.IsExist).OrderBy(x => x, StringComparer.Ordinal)
                : Enumerable.Empty<string>();
            foreach (var name in names)
            {
                var item = new BarButtonItem { Caption = name, Name = "bbiProject_" + name, ButtonStyle = BarButtonStyle.Check, Down = name == ProjectManager.CurrentProject.Name };
                item.ItemClick += (s, args) => OpenProject(name);
                pmProjects.ItemLinks.Add(item);
            }
            pmProjects.ShowPopup(Control.MousePosition);
        }

        private void bbiNewProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var frm = new FrmProject(FormActionType.New))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// The form saves and reloads the project it edits; the window then shows it again.
        /// </summary>
        private void ambiProjectSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var frm = new FrmProject(FormActionType.Edit))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    ChangeProjectNameAndReloadForm(ProjectManager.CurrentProject.Name);
                }
            }
        }

        /// <summary>
        /// The copy saved is loaded by the form; the window switches to it.
        /// </summary>
        private void bbiSaveAsProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var frm = new FrmProject(FormActionType.SaveAs))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    ChangeProjectNameAndReloadForm(ProjectManager.CurrentProject.Name);
                }
            }
        }
        #endregion

        #region 设置
        private void ambiGlobalSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var frm = new FrmGlobalSetting())
            {
                // The scanner named on its 扫码配置 is taken at once, not only at the next project load.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    SetBarCodeScanner(AppSetting.Instance.BarCodeSetting.Scanner);
                }
            }
        }

        /// <summary>
        /// The scanner the barcode setting names types into this window; its codes go to
        /// BarCodeManager. Without one named, none listens. The last one is let go first, since
        /// letting go gives the window back the key preview it had before that one.
        /// </summary>
        private void SetBarCodeScanner(BarCodeScannerInfo scanner)
        {
            BarCodeManager.Instance.Scanner = null;
            BarCodeManager.Instance.Scanner = string.IsNullOrEmpty(scanner.Product) ? null : new SysaLix.BarCodeScanner.BarCodeScanner(Handle,
                new SysaLix.BarCodeScanner.HidDevice { Manufacturer = scanner.Manufacturer, Product = scanner.Product, VendorId = scanner.VenderId, ProductId = scanner.ProductId }, false);
        }

        private void ambiDeviceSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var frm = new FrmDeviceSetting())
            {
                frm.ShowDialog(this);
            }
        }

        private void ambiCameraSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var frm = new FrmCameraSetting())
            {
                _frmCameraSetting = frm;
                try
                {
                    frm.ShowDialog(this);
                }
                finally
                {
                    _frmCameraSetting = null;
                }
            }
        }

        /// <summary>
        /// The camera set-up, when open, shows the flows of the project switched to.
        /// </summary>
        private void RefreshCcdSettingForm()
        {
            _frmCameraSetting?.RefreshCcdSetting();
        }

        /// <summary>
        /// A virtual (stitched) camera is calibrated by its sub-cameras' stitching, others on the
        /// QR-dot board.
        /// </summary>
        private void ambiCameraCalibration_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AppSetting.Instance.ImageProcessFlows[0].Camera?.Model?.Brand.Contains("Virtual") == true)
            {
                using (var frm = new FrmVirtualCalibration())
                {
                    frm.ShowDialog(this);
                }
            }
            else
            {
                using (var frm = new FrmCalibration())
                {
                    frm.ShowDialog(this);
                }
            }
        }
        #endregion

        #region 检测
        private void btnTry_ItemClick(object sender, ItemClickEventArgs e)
        {
            pmbiDetectionWithTry_ItemClick(sender, e);
        }

        /// <summary>
        /// 试料: a run that disposes every piece once, to try the disposal on the material.
        /// </summary>
        private void pmbiDetectionWithTry_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceManager.Instance.MarkTimes = 1;
            DeviceManager.Instance.MarkType = DetectionType4Mark.AlwaysMark;
            MainDetectMgr.Start();
        }

        private void biClearStatisticsInfoLink_ItemClick(object sender, ItemClickEventArgs e)
        {
            _runtimeView.ResetStatisticsInfo();
        }

        /// <summary>
        /// The records' button opens the detection records, as its menu's first item.
        /// </summary>
        private void bbiStatistics_ItemClick(object sender, ItemClickEventArgs e)
        {
            pmbiStatistics_ItemClick(sender, e);
        }

        private void biSaveBackLightCutImageBPC_ItemClick(object sender, ItemClickEventArgs e)
        {
            SettingManager.ProjectSetting.SaveCutImageBeforePositionCorreciton = biSaveBackLightCutImageBPC.Down;
            SettingManager.SaveProjectSetting();
        }

        private void btsiNeedManualConfirmation_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            SettingManager.ProjectSetting.NgDisposalNeedManualConfirmation = btsiNeedManualConfirmation.Checked;
            SettingManager.SaveProjectSetting();
            _runtimeView.EnableNgConfirmation(btsiNeedManualConfirmation.Checked);
        }

        /// <summary>
        /// The disposal chosen is kept in the device setting.
        /// </summary>
        private void cmbDeviceType_EditValueChanged(object sender, EventArgs e)
        {
            NgDisposalType type;
            switch (cmbDeviceType.EditValue?.ToString())
            {
                case "人工处理":
                    type = NgDisposalType.ManualRemove;
                    break;
                case "墨盒打点":
                    type = NgDisposalType.Mark;
                    break;
                case "自动剥料":
                    type = NgDisposalType.AutoRemove;
                    break;
                default:
                    return;
            }
            if (SettingManager.DeviceSetting.NgDisposalType != type)
            {
                SettingManager.DeviceSetting.NgDisposalType = type;
                SettingManager.SaveDeviceSetting();
            }
        }

        /// <summary>
        /// The user code typed or scanned goes through the customer's rule, as the lot does.
        /// </summary>
        private void barUserCode_EditValueChanged(object sender, EventArgs e)
        {
            string input = barUserCode.EditValue?.ToString().Trim();
            if (string.IsNullOrWhiteSpace(input))
            {
                return;
            }
            string userCode = DeviceManager.Instance.Customer.GetUserCodeFromInput(input);
            EventNotificationCenter.Publish(new UserCodeChanged { UserCode = userCode });
        }
        #endregion
    }
}
