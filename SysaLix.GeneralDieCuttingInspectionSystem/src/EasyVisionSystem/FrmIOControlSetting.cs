/*
 * Edits the current project's IO card setup in a borderless dialog: card model, global signal
 * duration, heartbeat mode, card groups, plain input and output ports, and combined input ports
 * built from several physical ports. InitData fills in-memory lists that the grids use directly as
 * data sources, so add, delete and cell edits change those lists and each Bind method only
 * reassigns and refreshes. For combined ports, the focused row drives BindGroupCheckIoGridData,
 * which builds a checkbox list sized from the matching groups, and closing that popup writes the
 * checked ports back to the row if anything was edited. OK copies everything into the setting,
 * then configures and connects the chosen controller, and saves only if that succeeds.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SysaLix.AppUtils;
using SysaLix.EasyVisionSystem.Dto;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSLib.Settings;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem {
    /// <summary>
    /// Dialog that edits the project's IOControlSetting through five lists bound to grids. It
    /// writes to the project only after the selected card accepts the configuration and connects.
    /// </summary>
    public class FrmIOControlSetting : DevExpress.XtraBars.Ribbon.RibbonForm {
        #region 私有字段

        /// <summary>
        /// Input rows (Mode 0) taken from the loaded setting plus any added here. It is the input
        /// grid's data source, so cell edits and add or delete act on this list directly, and OK
        /// puts it first in the saved Ports list.
        /// </summary>
        private List<IOPortSetting> _inputPorts = new List<IOPortSetting>();
        /// <summary>
        /// Output rows (Mode 1). They are edited the same way as the inputs and placed after them
        /// in the saved Ports list.
        /// </summary>
        private List<IOPortSetting> _outputPorts = new List<IOPortSetting>();
        /// <summary>
        /// Card groups shown in the channel grid. BindGroupCheckIoGridData also reads it to size
        /// the popup list, by summing Channels over groups with a matching Type and ExtendCardNo.
        /// </summary>
        private List<IOCardGroup> _groupPorts = new List<IOCardGroup>();
        /// <summary>
        /// Combined input ports. Each row's IoPorts is replaced as a whole when the popup closes
        /// after an edit.
        /// </summary>
        private List<IOPortGroupSetting> _groupInputPorts = new List<IOPortGroupSetting>();
        /// <summary>
        /// Popup rows, one per physical port. The list is cleared and refilled in place rather than
        /// reallocated, so the check grid always has this same object as its data source.
        /// </summary>
        private List<IoPortDto> _groupCheckPorts = new List<IoPortDto>();

        #region 表格编辑控件定义
        /// <summary>
        /// InitializeComponent already creates objects for these fields. InitGridControl then
        /// assigns new objects and points the columns at them, so only the settings made in
        /// InitGridControl apply to those columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemName;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemPort;
        private RepositoryItemRadioGroup repositoryItemInputLevel;
        private RepositoryItemRadioGroup repositoryItemOutputLevel;
        private RepositoryItemSpinEdit repositoryItemDuration;
        private RepositoryItemCheckEdit repositoryItemIsMonitor;
        private RepositoryItemLookUpEdit repositoryItemEventType;
        private RepositoryItemLookUpEdit repositoryItemMonitorMode;
        private RepositoryItemSpinEdit repositoryItemExtNode;
        private RepositoryItemSpinEdit repositoryItemGroupPort;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerIO;
        #endregion 表格编辑控件定义
        /// <summary>
        /// Set by InitData from the project. OK changes it in place, then replaces it with the
        /// controller's Setting once Connect succeeds.
        /// </summary>
        private IOControlSetting _ioControlSetting;
        #endregion 私有字段

        /// <summary>
        /// The order matters. InitializeComponent creates the grids, views and popup that
        /// InitializeMyComponent reads and hooks.
        /// </summary>
        public FrmIOControlSetting() {
            InitializeComponent();
            InitializeMyComponent();
        }

        /// <summary>
        /// 初始化自定义组件
        /// </summary>
        private void InitializeMyComponent() {
            // The form has no border, so dragging is handled here. The designer hides the caption,
            // so the top bar is the drag area.
            if (groupMainContainer.ShowCaption) groupMainContainer.MouseDown += (sender, args) => WinFormUtil.DragMoveEventHandler.Invoke(Handle, args);
            else pnlTopBars.MouseDown += (sender, args) => WinFormUtil.DragMoveEventHandler.Invoke(Handle, args);

            // This has to run before the Closed subscription below. That subscription goes on the
            // popup editor object that InitGridControl creates, and that object is the one the
            // LocalIO column uses.
            this.InitGridControl();
            // Each focus change in the combined grid rebuilds the popup list, so the popup always
            // reflects the row whose LocalIO cell opens it.
            gridGroupInputPortView.FocusedRowChanged += GridGroupInputPortView_FocusedRowChanged;
            // A checkbox click sets the write-back flag as soon as the value changes, before the
            // grid commits it.
            repositoryItemCheckGroupIO.EditValueChanged += RepositoryItemCheckGroupIO_EditValueChanged;
            // CellValueChanging also catches Level edits in the check grid, which the checkbox
            // handler above does not see.
            gridCheckIOView.CellValueChanging += (s, args) => _groupIoCheckChanged = true;
            // Closed is the only point where popup edits are copied into the combined row.
            repositoryItemPopupContainerIO.Closed += RepositoryItemPopupContainerIO_Closed;
            gridGroupInputPortView.OptionsDetail.ShowDetailTabs = false; // 隐藏Tab按钮
            gridGroupInputPort.ShowOnlyPredefinedDetails = false; // 只显示预先设计的详细信息
            gridGroupInputPortView.OptionsDetail.EnableMasterViewMode = false; // 不允许嵌套显示详细信息
            gridGroupInputPortView.OptionsDetail.AllowZoomDetail = false; // 是否允许显示详细信息
        }


        /// <summary>
        /// 初始化带编辑按钮的表格控件
        /// </summary>
        private void InitGridControl() {
            //初始化IO卡类型
            cmbIOBrand.Properties.Items.Clear();
            // The combo must hold the supported models before InitData looks up the saved model's
            // index in it.
            cmbIOBrand.Properties.Items.AddRange(PluginManager.Instance.GetFactory<IIOControllerFactory>().SupportedBrandModels);

            // 对表格控件的自定义编辑控件属性进行设置
            repositoryItemName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemName.AutoHeight = false;
            repositoryItemName.Name = "repositoryItemName";

            this.repositoryItemPort = new RepositoryItemSpinEdit();
            this.repositoryItemPort.AutoHeight = false;
            // With IsFloatValue false the spin editor holds and steps whole numbers only.
            this.repositoryItemPort.IsFloatValue = false;
            // Physical port numbers are limited to 0 to 64 in the input, output and check grids.
            this.repositoryItemPort.MaxValue = 64;
            this.repositoryItemPort.MinValue = 0;
            this.repositoryItemPort.Name = "repositoryItemPort";

            // Input level editor. Only the input grid uses it.
            repositoryItemInputLevel = new RepositoryItemRadioGroup();
            // Inputs have a third level, 2, for both levels. Outputs and the check grid only offer
            // 0 and 1.
            repositoryItemInputLevel.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "低"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "高"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "全部")});
            repositoryItemInputLevel.Name = "repositoryItemInputLevel";

            // The output grid and the popup check grid share this editor.
            repositoryItemOutputLevel = new RepositoryItemRadioGroup();
            repositoryItemOutputLevel.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "低"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "高")});
            repositoryItemOutputLevel.Name = "repositoryItemOutputLevel";

            // The designer also sets a MaxValue of 10 on the object it put in this field. That
            // object is replaced here, and this one sets no MaxValue.
            repositoryItemDuration = new RepositoryItemSpinEdit();
            repositoryItemDuration.AutoHeight = false;
            repositoryItemDuration.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemDuration.IsFloatValue = false;
            // Integer mask. Durations are whole milliseconds.
            repositoryItemDuration.Mask.EditMask = "N00";
            repositoryItemDuration.Name = "repositoryItemDuration";


            repositoryItemIsMonitor = new RepositoryItemCheckEdit();
            repositoryItemIsMonitor.AutoHeight = false;
            repositoryItemIsMonitor.Caption = "Check";
            repositoryItemIsMonitor.Name = "repositoryItemIsMonitor";

            // Lookup for MonitorMode. The grid cell stores the Id (the enum key) and shows the
            // Name.
            repositoryItemMonitorMode = new RepositoryItemLookUpEdit();
            repositoryItemMonitorMode.AutoHeight = false;
            repositoryItemMonitorMode.PopupWidth = 108;
            // The list is built once, when InitGridControl runs, from the IOMonitorMode members.
            repositoryItemMonitorMode.DataSource = GetMonitorModeDatas();
            repositoryItemMonitorMode.DisplayMember = "Name";
            repositoryItemMonitorMode.ValueMember = "Id";

            // Lookup for EventType. It stores the Id and shows the Name in the same way as the
            // monitor mode lookup.
            repositoryItemEventType = new RepositoryItemLookUpEdit();
            repositoryItemEventType.AutoHeight = false;
            repositoryItemEventType.PopupWidth = 108;
            repositoryItemEventType.DataSource = GetEventTypeDatas();
            repositoryItemEventType.DisplayMember = "Name";
            repositoryItemEventType.ValueMember = "Id";

            // The input, output and combined grids all use this editor for ExtendCardNo.
            this.repositoryItemExtNode = new RepositoryItemSpinEdit();
            this.repositoryItemExtNode.AutoHeight = false;
            this.repositoryItemExtNode.IsFloatValue = false;
            // Extension node numbers in the port grids are limited to 1 to 10.
            this.repositoryItemExtNode.MaxValue = 10;
            this.repositoryItemExtNode.MinValue = 1;
            this.repositoryItemExtNode.Name = "repositoryItemPort";

            // Port editor for the combined grid only. Plain ports use the 0 to 64 editor instead.
            this.repositoryItemGroupPort = new RepositoryItemSpinEdit();
            this.repositoryItemGroupPort.AutoHeight = false;
            this.repositoryItemGroupPort.IsFloatValue = false;
            this.repositoryItemGroupPort.MaxValue = 1000;
            // Combined virtual ports use 100 to 1000. New rows start at 100, the lowest allowed
            // value.
            this.repositoryItemGroupPort.MinValue = 100;
            this.repositoryItemGroupPort.Name = "repositoryItemPort";

            // The LocalIO cell's editor. It shows no text field of its own and opens the check
            // grid.
            this.repositoryItemPopupContainerIO = new RepositoryItemPopupContainerEdit();
            this.repositoryItemPopupContainerIO.Name = "repositoryItemPopupContainerIO";
            this.repositoryItemPopupContainerIO.NullText = "选择组合IO";
            // The check grid in popupContainerGroupIO is shown as the editor of the LocalIO cell.
            this.repositoryItemPopupContainerIO.PopupControl = this.popupContainerGroupIO;
            this.repositoryItemPopupContainerIO.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // The popup stays open on outside clicks so the check grid inside it can be edited. It
            // closes only by an explicit close, which fires the Closed handler.
            this.repositoryItemPopupContainerIO.CloseOnLostFocus = false;
            this.repositoryItemPopupContainerIO.CloseOnOuterMouseClick = false;

            // The same repository item objects are shared by the input, output and combined grids.
            // A change to one item affects every grid that uses it.
            this.gridInputPort.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemName, repositoryItemPort, repositoryItemInputLevel, repositoryItemDuration, repositoryItemEventType, repositoryItemMonitorMode, repositoryItemExtNode });
            // Columns[...] looks a column up by its FieldName, so each name used here must match a
            // column the designer defined on that view.
            this.gridInputPortView.Columns["Name"].ColumnEdit = repositoryItemName;
            this.gridInputPortView.Columns["Port"].ColumnEdit = repositoryItemPort;
            this.gridInputPortView.Columns["EventType"].ColumnEdit = repositoryItemEventType;
            this.gridInputPortView.Columns["Level"].ColumnEdit = repositoryItemInputLevel;
            this.gridInputPortView.Columns["Duration"].ColumnEdit = repositoryItemDuration;
            this.gridInputPortView.Columns["MonitorMode"].ColumnEdit = repositoryItemMonitorMode;
            this.gridInputPortView.Columns["ExtendCardNo"].ColumnEdit = this.repositoryItemExtNode;

            // The output grid gets the same items as the input grid, except that its Level column
            // uses the two-value output editor.
            this.gridOutputPort.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemName, repositoryItemPort, repositoryItemOutputLevel, repositoryItemDuration, repositoryItemEventType, repositoryItemMonitorMode, repositoryItemExtNode });
            this.gridOutputPortView.Columns["Name"].ColumnEdit = repositoryItemName;
            this.gridOutputPortView.Columns["Port"].ColumnEdit = repositoryItemPort;
            this.gridOutputPortView.Columns["EventType"].ColumnEdit = repositoryItemEventType;
            this.gridOutputPortView.Columns["Level"].ColumnEdit = repositoryItemOutputLevel;
            this.gridOutputPortView.Columns["Duration"].ColumnEdit = repositoryItemDuration;
            this.gridOutputPortView.Columns["MonitorMode"].ColumnEdit = repositoryItemMonitorMode;
            this.gridOutputPortView.Columns["ExtendCardNo"].ColumnEdit = this.repositoryItemExtNode;

            // The combined grid has no Level column. Its levels are set per physical port in the
            // popup instead.
            this.gridGroupInputPort.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemName, repositoryItemGroupPort, repositoryItemDuration, repositoryItemEventType, repositoryItemMonitorMode, repositoryItemExtNode, repositoryItemPopupContainerIO });
            this.gridGroupInputPortView.Columns["Name"].ColumnEdit = repositoryItemName;
            this.gridGroupInputPortView.Columns["Port"].ColumnEdit = repositoryItemGroupPort;
            this.gridGroupInputPortView.Columns["EventType"].ColumnEdit = repositoryItemEventType;
            this.gridGroupInputPortView.Columns["Duration"].ColumnEdit = repositoryItemDuration;
            this.gridGroupInputPortView.Columns["MonitorMode"].ColumnEdit = repositoryItemMonitorMode;
            this.gridGroupInputPortView.Columns["ExtendCardNo"].ColumnEdit = this.repositoryItemExtNode;
            this.gridGroupInputPortView.Columns["LocalIO"].ColumnEdit = this.repositoryItemPopupContainerIO;

            // The check grid reuses the output level editor, so a combined port's level is only 0
            // or 1.
            this.gridCheckIO.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemPort, repositoryItemOutputLevel });
            this.gridCheckIOView.Columns["Port"].ColumnEdit = repositoryItemPort;
            this.gridCheckIOView.Columns["Level"].ColumnEdit = repositoryItemOutputLevel;
        }

        protected override void OnLoad(EventArgs e) {
            // Runs before base.OnLoad so the grids are bound before any Load handlers run.
            InitData();
            base.OnLoad(e);
        }

        protected override void OnHandleDestroyed(EventArgs e) {
            base.OnHandleDestroyed(e);
        }

        private void tipMessageLabel_Click(object sender, EventArgs e) {

        }

        private void fullScreenLabel_Click(object sender, EventArgs e) {
            // Image 1 is shown while the form is maximized and image 2 while it is normal,
            // matching the toggle direction.
            if (this.WindowState == FormWindowState.Normal) {
                this.WindowState = FormWindowState.Maximized;
                this.fullScreenLabel.Appearance.ImageIndex = 1;
            }
            else {
                this.WindowState = FormWindowState.Normal;
                this.fullScreenLabel.Appearance.ImageIndex = 2;
            }
        }

        #region 事件监听
        /// <summary>
        /// The close label on the top bar is wired to this handler too. Nothing is saved to the
        /// project or to AppSetting.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs in this order: model check, copy the form values into _ioControlSetting, look up
        /// the controller by Model.Id, Config, Connect, then save to the project and to AppSetting.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e) {
            // EditValue is null when nothing is selected. The ?. turns that into a null string,
            // which the check below rejects.
            string model = cmbIOBrand.EditValue?.ToString();
            if (string.IsNullOrWhiteSpace(model)) {
                XtraMessageBox.Show("请选择IO卡型号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // From here on the loaded setting object is changed in place. If the card is missing
            // or fails to connect, the dialog stays open and nothing is saved.
            this._ioControlSetting.Model = new EVSCore.Peripheral.PeripheralModel(model);
            // ParseInt is given 0 as its argument, and the result becomes the global duration.
            this._ioControlSetting.SignalDurationInMs = spinSignalDuration.EditValue.ParseInt(0);
            // The radio values 0 to 2 arrive as ints. Enum.Parse accepts their numeric text, so
            // "1" maps to the enum member with value 1.
            this._ioControlSetting.HeartBeatMode = (EVSCore.IOController.IoHeartBeatMode)Enum.Parse(typeof(EVSCore.IOController.IoHeartBeatMode), this.radioHeartBeatMode.EditValue.ToString());
            // The lists are assigned by reference, not copied, so the setting and the grids share
            // the same list objects from now on.
            this._ioControlSetting.IOGroups = this._groupPorts;
            // Inputs come first, then outputs. Only ports with Mode 0 or 1 were loaded, so only
            // those are written back.
            this._ioControlSetting.Ports = _inputPorts.Concat(_outputPorts).ToList();
            this._ioControlSetting.GroupPorts = this._groupInputPorts;

            // The controller is looked up by the model string chosen in the combo box, the same
            // value that was just stored in Model.
            var ioCard = PluginManager.Instance.GetFactory<IIOControllerFactory>().GetController(this._ioControlSetting.Model.Id);
            if (ioCard == null) {
                XtraMessageBox.Show("未找到对应的IO卡实例", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Config must run before Connect so the controller connects with the edited values.
            ioCard.Config(this._ioControlSetting);
            if (!ioCard.Connect()) {
                XtraMessageBox.Show("IO卡连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // What gets saved is the controller's Setting after Connect, not the local object
            // built above.
            this._ioControlSetting = ioCard.Setting as IOControlSetting;
            // Saved under the InputOutput setting type, the same type InitData loads from.
            ProjectManager.CurrentProject.SaveSetting(EVSCore.Project.ProjectSettingType.InputOutput, this._ioControlSetting);
            // The machine's copy too: each load of a project takes the IO setup from it.
            AppSetting.Instance.IOControlSetting = this._ioControlSetting;
            AppSetting.Save();

            // OK is returned only after a successful save. Every failure path returns early with
            // the dialog still open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Type alternates with the current count. The first group gets 0 (input), the second 1
        /// (output), the third 0 again. All other fields keep IOCardGroup's defaults.
        /// </summary>
        private void btnAddChannelGroup_Click(object sender, EventArgs e) {
            try {
                this._groupPorts.Add(new EVSCore.IOController.IOCardGroup {
                    Type = this._groupPorts.Count % 2,
                });
                // The popup list is not rebuilt here. A change in the group channel counts shows
                // there after the next focus change in the combined grid.
                this.BindGroupGridData();
            }
            catch (Exception ex) {
                // Any exception is shown in a message box, and the dialog stays open.
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDeleteChannelGroup_Click(object sender, EventArgs e) {
            // The empty check comes first. Otherwise DataRowCount - 1 would be -1 and RemoveAt
            // would throw.
            if (this._groupPorts.Count <= 0)
                return;
            try {
                int rowIndex = this.gridChannelView.FocusedRowHandle;
                // A negative handle means no row is focused, so the last row is removed. Sorting
                // and filtering are turned off on these views, so a row handle equals the list
                // index.
                rowIndex = rowIndex < 0 ? this.gridChannelView.DataRowCount - 1 : rowIndex;
                this._groupPorts.RemoveAt(rowIndex);
                this.BindGroupGridData();
            }
            catch (Exception ex) {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// New rows get Mode 0 so that InitData's filter puts them back among the inputs on the
        /// next load. Monitor and event type start at None.
        /// </summary>
        private void btnAddInputPort_Click(object sender, EventArgs e) {
            try {
                this._inputPorts.Add(new EVSCore.IOController.IOPortSetting {
                    Mode = 0,
                    MonitorMode = EVSCore.IOController.IOMonitorMode.None,
                    EventType = EVSCore.IOController.IOPortEventType.None,
                });
                this.BindInputGridData();
            }
            catch (Exception ex) {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This follows the same rules as the group delete: it returns on an empty list, and with
        /// no focused row it removes the last one.
        /// </summary>
        private void btnDeleteInputPort_Click(object sender, EventArgs e) {
            if (this._inputPorts.Count <= 0)
                return;
            try {
                int rowIndex = this.gridInputPortView.FocusedRowHandle;
                // For example, with 3 rows and no focused row the handle is negative, so index 2
                // is removed.
                rowIndex = rowIndex < 0 ? this.gridInputPortView.DataRowCount - 1 : rowIndex;
                this._inputPorts.RemoveAt(rowIndex);
                this.BindInputGridData();
            }
            catch (Exception ex) {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// New rows get Mode 1, the value InitData reads as output.
        /// </summary>
        private void btnAddOutputPort_Click(object sender, EventArgs e) {
            try {
                this._outputPorts.Add(new EVSCore.IOController.IOPortSetting {
                    Mode = 1,
                    MonitorMode = EVSCore.IOController.IOMonitorMode.None,
                    EventType = EVSCore.IOController.IOPortEventType.None,
                });
                this.BindOutputGridData();
            }
            catch (Exception ex) {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDeleteOutputPort_Click(object sender, EventArgs e) {
            if (this._outputPorts.Count <= 0)
                return;
            try {
                int rowIndex = this.gridOutputPortView.FocusedRowHandle;
                rowIndex = rowIndex < 0 ? this.gridOutputPortView.DataRowCount - 1 : rowIndex;
                this._outputPorts.RemoveAt(rowIndex);
                this.BindOutputGridData();
            }
            catch (Exception ex) {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike plain ports, new combined rows start with RisingEdge monitoring and an empty
        /// IoPorts selection.
        /// </summary>
        private void BtnAddGroupInputPort_Click(object sender, EventArgs e) {
            try {
                _groupInputPorts.Add(new IOPortGroupSetting {
                    Port = 100,
                    Mode = 0,
                    MonitorMode = IOMonitorMode.RisingEdge,
                    EventType = IOPortEventType.None,
                });
                this.BindGroupInputGridData();
            }
            catch (Exception ex) {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the focused combined row, or the last one if no row has focus. The popup list is
        /// left as it was until focus moves.
        /// </summary>
        private void BtnDeleteGroupInputPort_Click(object sender, EventArgs e) {
            if (this._groupInputPorts.Count <= 0)
                return;
            try {
                int rowIndex = this.gridGroupInputPortView.FocusedRowHandle;
                rowIndex = rowIndex < 0 ? this.gridGroupInputPortView.DataRowCount - 1 : rowIndex;
                this._groupInputPorts.RemoveAt(rowIndex);
                this.BindGroupInputGridData();
            }
            catch (Exception ex) {
                XtraMessageBox.Show("操作出错:" + ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Raised on every focus change, including the one that follows a rebind.
        /// </summary>
        private void GridGroupInputPortView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Holds the focused handle as text, for example "Input_Row_2". The popup list is then
            // rebuilt for that row.
            popupContainerGroupIO.Tag = $"Input_Row_{e.FocusedRowHandle}";
            // Mode 0 sizes the list from the input groups (Type 0) on the focused row's extension
            // card.
            this.BindGroupCheckIoGridData(0);
        }

        /// <summary>
        /// Set by any checkbox or level edit in the popup and cleared only after a write-back. If the popup
        /// closes with no edits, the focused row keeps its IoPorts untouched.
        /// </summary>
        private bool _groupIoCheckChanged = false;
        private void RepositoryItemCheckGroupIO_EditValueChanged(object sender, EventArgs e) {
            _groupIoCheckChanged = true;
        }

        /// <summary>
        /// The popup editor belongs to the LocalIO cell of the focused combined row, so the focused
        /// row is the one that gets the selection.
        /// </summary>
        private void RepositoryItemPopupContainerIO_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
            // Read before the flag check. When the flag is not set, nothing else happens.
            object currentRow = this.gridGroupInputPortView.GetFocusedRow();
            if (_groupIoCheckChanged) {
                if (currentRow is IOPortGroupSetting row) {
                    // Moving focus off the current row makes the grid post the value still held by
                    // the open check editor, so the last click reaches the data source before it
                    // is read below. Math.Min keeps the handle on an existing row; on the last row
                    // focus cannot move, so PostEditor posts the value.
                    this.gridCheckIOView.FocusedRowHandle = Math.Min(gridCheckIOView.FocusedRowHandle + 1, gridCheckIOView.RowCount - 1);
                    this.gridCheckIOView.PostEditor();
                    // This is _groupCheckPorts, the list that BindGroupCheckIoGridData assigned as
                    // the check grid's source.
                    List<IoPortDto> dataSource = this.gridCheckIOView.DataSource as List<IoPortDto>;
                    // Replaces the row's IoPorts with the checked rows only, in ascending port
                    // order because the rows are built from 0 upward. Unchecked ports are dropped,
                    // not kept.
                    row.IoPorts = dataSource.Where(x => x.IsChecked).Select(x => new IoPort { Port = x.Port, Level = x.Level }).ToList();
                    // Repaints the LocalIO cell so the new selection shows without leaving the
                    // row.
                    this.gridGroupInputPortView.RefreshData();
                    // The flag is cleared only after a successful write-back. If the focused row
                    // is not a combined row, the flag stays set for the next close.
                    _groupIoCheckChanged = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// 初始化数据源
        /// </summary>
        private void InitData() {
            // Ports and Model are used below without a null check, unlike IOGroups and GroupPorts.
            this._ioControlSetting = ProjectManager.CurrentProject.LoadSetting<IOControlSetting>(EVSCore.Project.ProjectSettingType.InputOutput, true);
            // Mode 0 is input and Mode 1 is output, the same values the add buttons assign.
            _inputPorts.AddRange(_ioControlSetting.Ports.Where(x => x.Mode == 0)); //输入
            _outputPorts.AddRange(_ioControlSetting.Ports.Where(x => x.Mode == 1));  //输出
            // Missing group lists load as empty lists, so later Count and Sum calls see zero
            // items.
            this._groupPorts.AddRange(_ioControlSetting.IOGroups ?? new List<EVSCore.IOController.IOCardGroup>());
            this._groupInputPorts.AddRange(_ioControlSetting.GroupPorts ?? new List<EVSCore.IOController.IOPortGroupSetting>());

            // IndexOf returns -1 when the saved model is not among the supported models. The combo
            // is then left empty, and OK asks for a model.
            this.cmbIOBrand.SelectedIndex = this.cmbIOBrand.Properties.Items.IndexOf(this._ioControlSetting.Model.Id);
            // The spin editor shows the stored duration. OK reads it back as an int.
            this.spinSignalDuration.EditValue = this._ioControlSetting.SignalDurationInMs;
            // Cast to int because the radio items carry the values 0, 1 and 2.
            this.radioHeartBeatMode.EditValue = (int)this._ioControlSetting.HeartBeatMode;
            this.BindInputGridData();
            this.BindOutputGridData();
            this.BindGroupGridData();
            this.BindGroupInputGridData();
            // Fills the popup list for whichever combined row has focus after binding.
            this.BindGroupCheckIoGridData(0);
        }

        /// <summary>
        /// The input and output bind methods below follow the same pattern: reassign the list, then
        /// refresh the view.
        /// </summary>
        private void BindInputGridData() {
            this.gridInputPort.DataSource = this._inputPorts;
            // List<T> raises no change notifications, so the view must be refreshed after every
            // add or remove, even though the same list is reassigned.
            this.gridInputPortView.RefreshData();
        }

        private void BindOutputGridData() {
            this.gridOutputPort.DataSource = this._outputPorts;
            this.gridOutputPortView.RefreshData();
        }

        /// <summary>
        /// Only the channel grid is refreshed. Popup sizing picks up group changes when
        /// BindGroupCheckIoGridData next runs.
        /// </summary>
        private void BindGroupGridData() {
            this.gridChannel.DataSource = this._groupPorts;
            this.gridChannelView.RefreshData();
        }

        /// <summary>
        /// Called after add and delete on the combined list. Reassigning the same list keeps focus
        /// handling in the view.
        /// </summary>
        private void BindGroupInputGridData() {
            this.gridGroupInputPort.DataSource = this._groupInputPorts;
            this.gridGroupInputPortView.RefreshData();
        }

        /// <summary>
        /// Rebuilds _groupCheckPorts in place, one row per port, with the focused row's current
        /// selection and levels pre-checked.
        /// </summary>
        private void BindGroupCheckIoGridData(int ioMode = 0) {
            // Only mode 0 reads the focused combined-input row. Any other mode starts with nothing
            // checked and extension card 0.
            object currentRow = ioMode == 0 ? this.gridGroupInputPortView.GetFocusedRow() : null;
            List<IoPort> checkIos = new List<IoPort>();
            int extendNum = 0;
            if (currentRow is IOPortGroupSetting row) {
                // The row's own IoPorts is copied into a local list, so rebuilding the popup
                // leaves the row untouched.
                checkIos.AddRange(row.IoPorts);
                // Only groups on this card number count toward the row count below.
                extendNum = row.ExtendCardNo;
            }
            // The row count is the sum of Channels over groups of the same type on the same
            // extension card number. Example: input groups of 16 and 8 channels on card 0 give 24
            // rows, ports 0 to 23. With no matching group, 32 rows are used.
            int maxIo = _groupPorts.Where(x => x.Type == ioMode && x.ExtendCardNo == extendNum).Sum(x => x.Channels);
            // For example, if the row's card has only output groups, the input sum is 0 and the
            // popup shows ports 0 to 31.
            if (maxIo <= 0) maxIo = 32;
            _groupCheckPorts.Clear();
            // Ports are numbered from 0 up to maxIo - 1, in the same order the rows are added.
            for (int i = 0; i < maxIo; i++) {
                var portData = new IoPortDto {
                    Port = (ushort)i,
                };
                // A saved port at or above the row count gets no row, so the next write-back in
                // RepositoryItemPopupContainerIO_Closed leaves it out.
                var checkPortData = checkIos.FirstOrDefault(x => x.Port == portData.Port);
                if (checkPortData != null) {
                    portData.Level = checkPortData.Level;
                    portData.IsChecked = true;
                }
                _groupCheckPorts.Add(portData);
            }
            // The same list object is reassigned, so RefreshData is what makes the rebuilt rows
            // appear.
            this.gridCheckIO.DataSource = this._groupCheckPorts;
            this.gridCheckIOView.RefreshData();
        }

        /// <summary>
        /// 获取触发事件类型数据集
        /// </summary>
        /// <returns></returns>
        private ArrayList GetEventTypeDatas() {
            // Returns anonymous items whose Id and Name come from each enum entry's Key and Value.
            var list = new ArrayList();
            // ToEnumArrayList yields entries with Key and Value, which are copied into Id and Name
            // below.
            var fields = typeof(IOPortEventType).ToEnumArrayList();
            foreach (var f in fields) {
                // The property names Id and Name must match ValueMember and DisplayMember on the
                // lookup editors, or the lookups show nothing.
                list.Add(new { Id = f.Key, Name = f.Value });
            }
            return list;
        }

        /// <summary>
        /// 获取监听模式数据集
        /// </summary>
        /// <returns></returns>
        private ArrayList GetMonitorModeDatas() {
            // Builds the monitor mode items the same way as GetEventTypeDatas, from IOMonitorMode.
            var list = new ArrayList();
            var fields = typeof(IOMonitorMode).ToEnumArrayList();
            foreach (var f in fields) {
                list.Add(new { Id = f.Key, Name = f.Value });
            }
            return list;
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Owns the two image collections created with it. Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnlBottomButtons;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupMainContainer;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.LabelControl labelFormTile;
        private DevExpress.XtraEditors.PanelControl pnlTopBars;
        private DevExpress.XtraEditors.LabelControl fullScreenLabel;
        private DevExpress.XtraEditors.LabelControl closeLabel;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Filled in InitGridControl with the supported model strings. The selected string becomes
        /// the new PeripheralModel.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbIOBrand;
        /// <summary>
        /// The global signal duration, a whole number of milliseconds with the N00 mask.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinSignalDuration;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMonitor;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOutput;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupInput;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlInput;
        private DevExpress.XtraEditors.PanelControl pnlTopInput;
        private DevExpress.XtraEditors.SimpleButton btnAddInputPort;
        private DevExpress.XtraEditors.SimpleButton btnDeleteInputPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInput;
        private DevExpress.Utils.ImageCollection smallIcoList;
        private DevExpress.XtraGrid.GridControl gridInputPort;
        private DevExpress.XtraGrid.Views.Grid.GridView gridInputPortView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colPort;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colIsMonitor;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlOutput;
        private DevExpress.XtraEditors.PanelControl pnlTopOutput;
        private DevExpress.XtraEditors.SimpleButton btnAddOutputPort;
        private DevExpress.XtraEditors.SimpleButton btnDeleteOutputPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutput;
        private DevExpress.XtraGrid.Columns.GridColumn colDuration;
        private DevExpress.XtraGrid.Columns.GridColumn colEventType;
        private DevExpress.XtraGrid.GridControl gridOutputPort;
        private DevExpress.XtraGrid.Views.Grid.GridView gridOutputPortView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn colExtendNode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBaseInfo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIOSignalDua;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIOBrand;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlChannel;
        private DevExpress.XtraGrid.GridControl gridChannel;
        private DevExpress.XtraGrid.Views.Grid.GridView gridChannelView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnDeleteChannelGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        /// <summary>
        /// Editor for a group's Type, with values 0 and 1. BindGroupCheckIoGridData compares those
        /// values against its mode.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroupType;
        /// <summary>
        /// Editor for Channels, 1 to 32. The popup row count is a sum of these values.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        /// <summary>
        /// Editor for GroupNumber. The designer gives it a maximum of 10.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Editor for a group's ExtendCardNo, with a maximum of 10. The popup sizing matches it
        /// against the combined row's card number.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlGroupInput;
        private DevExpress.XtraGrid.GridControl gridGroupInputPort;
        private DevExpress.XtraGrid.Views.Grid.GridView gridGroupInputPortView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraEditors.PanelControl pnlTopGroupInput;
        private DevExpress.XtraEditors.SimpleButton btnAddGroupInputPort;
        private DevExpress.XtraEditors.SimpleButton btnDeleteGroupInputPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.Columns.GridColumn LocalIO;
        /// <summary>
        /// Added to the form's Controls by the designer, and shown as the dropdown of the LocalIO
        /// cell.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerControl popupContainerGroupIO;
        private DevExpress.XtraGrid.GridControl gridCheckIO;
        private DevExpress.XtraGrid.Views.Grid.GridView gridCheckIOView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        /// <summary>
        /// The IsChecked column's editor. Its EditValueChanged sets the write-back flag.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckGroupIO;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Items 0, 1 and 2 map to IoHeartBeatMode values by number, both when loading and in OK.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioHeartBeatMode;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton btnAddChannelGroup;

        /// <summary>
        /// Releases the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, grids, columns and designer repository items. InitGridControl runs
        /// afterwards and replaces several column editors.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIOControlSetting));
            this.pnlBottomButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupMainContainer = new DevExpress.XtraEditors.GroupControl();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.radioHeartBeatMode = new DevExpress.XtraEditors.RadioGroup();
            this.xtraScrollableControlChannel = new DevExpress.XtraEditors.XtraScrollableControl();
            this.gridChannel = new DevExpress.XtraGrid.GridControl();
            this.gridChannelView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemRadioGroupType = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAddChannelGroup = new DevExpress.XtraEditors.SimpleButton();
            this.smallIcoList = new DevExpress.Utils.ImageCollection(this.components);
            this.btnDeleteChannelGroup = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControlGroupInput = new DevExpress.XtraEditors.XtraScrollableControl();
            this.gridGroupInputPort = new DevExpress.XtraGrid.GridControl();
            this.gridGroupInputPortView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LocalIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlTopGroupInput = new DevExpress.XtraEditors.PanelControl();
            this.btnAddGroupInputPort = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteGroupInputPort = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControlOutput = new DevExpress.XtraEditors.XtraScrollableControl();
            this.gridOutputPort = new DevExpress.XtraGrid.GridControl();
            this.gridOutputPortView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDuration = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlTopOutput = new DevExpress.XtraEditors.PanelControl();
            this.btnAddOutputPort = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteOutputPort = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControlInput = new DevExpress.XtraEditors.XtraScrollableControl();
            this.gridInputPort = new DevExpress.XtraGrid.GridControl();
            this.gridInputPortView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEventType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsMonitor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExtendNode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlTopInput = new DevExpress.XtraEditors.PanelControl();
            this.btnAddInputPort = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteInputPort = new DevExpress.XtraEditors.SimpleButton();
            this.spinSignalDuration = new DevExpress.XtraEditors.SpinEdit();
            this.cmbIOBrand = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupBaseInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemIOSignalDua = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemIOBrand = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupMonitor = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupOutput = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemOutput = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupInput = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemInput = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlTopBars = new DevExpress.XtraEditors.PanelControl();
            this.closeLabel = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.fullScreenLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelFormTile = new DevExpress.XtraEditors.LabelControl();
            this.repositoryItemName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPort = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemInputLevel = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemIsMonitor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.popupContainerGroupIO = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridCheckIO = new DevExpress.XtraGrid.GridControl();
            this.gridCheckIOView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckGroupIO = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).BeginInit();
            this.pnlBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).BeginInit();
            this.groupMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioHeartBeatMode.Properties)).BeginInit();
            this.xtraScrollableControlChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridChannelView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallIcoList)).BeginInit();
            this.xtraScrollableControlGroupInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupInputPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupInputPortView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopGroupInput)).BeginInit();
            this.pnlTopGroupInput.SuspendLayout();
            this.xtraScrollableControlOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOutputPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOutputPortView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopOutput)).BeginInit();
            this.pnlTopOutput.SuspendLayout();
            this.xtraScrollableControlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInputPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInputPortView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopInput)).BeginInit();
            this.pnlTopInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinSignalDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIOBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBaseInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIOSignalDua)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIOBrand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).BeginInit();
            this.pnlTopBars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemInputLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemIsMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerGroupIO)).BeginInit();
            this.popupContainerGroupIO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCheckIO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCheckIOView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckGroupIO)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottomButtons.Controls.Add(this.btnOK);
            this.pnlBottomButtons.Controls.Add(this.btnCancel);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButtons.Location = new System.Drawing.Point(0, 688);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            this.pnlBottomButtons.Padding = new System.Windows.Forms.Padding(5);
            this.pnlBottomButtons.Size = new System.Drawing.Size(806, 48);
            this.pnlBottomButtons.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.Firebrick;
            this.btnOK.Appearance.BackColor2 = System.Drawing.Color.Brown;
            this.btnOK.Appearance.BorderColor = System.Drawing.Color.Brown;
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseBorderColor = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOK.Location = new System.Drawing.Point(583, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 38);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.Firebrick;
            this.btnCancel.Appearance.BackColor2 = System.Drawing.Color.Brown;
            this.btnCancel.Appearance.BorderColor = System.Drawing.Color.Brown;
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.Appearance.Options.UseBorderColor = true;
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancel.Location = new System.Drawing.Point(700, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 38);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // groupMainContainer
            // 
            this.groupMainContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupMainContainer.CaptionImageOptions.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.evs_32_32;
            this.groupMainContainer.CaptionImageOptions.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.groupMainContainer.Controls.Add(this.layoutControlMain);
            this.groupMainContainer.Controls.Add(this.pnlTopBars);
            this.groupMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMainContainer.Location = new System.Drawing.Point(0, 0);
            this.groupMainContainer.Name = "groupMainContainer";
            this.groupMainContainer.ShowCaption = false;
            this.groupMainContainer.Size = new System.Drawing.Size(806, 688);
            this.groupMainContainer.TabIndex = 3;
            this.groupMainContainer.Text = "窗体标题";
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.radioHeartBeatMode);
            this.layoutControlMain.Controls.Add(this.xtraScrollableControlChannel);
            this.layoutControlMain.Controls.Add(this.xtraScrollableControlGroupInput);
            this.layoutControlMain.Controls.Add(this.xtraScrollableControlOutput);
            this.layoutControlMain.Controls.Add(this.xtraScrollableControlInput);
            this.layoutControlMain.Controls.Add(this.spinSignalDuration);
            this.layoutControlMain.Controls.Add(this.cmbIOBrand);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3});
            this.layoutControlMain.Location = new System.Drawing.Point(2, 39);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(490, 305, 250, 350);
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(802, 647);
            this.layoutControlMain.TabIndex = 1;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // radioHeartBeatMode
            // 
            this.radioHeartBeatMode.EditValue = 0;
            this.radioHeartBeatMode.Location = new System.Drawing.Point(129, 78);
            this.radioHeartBeatMode.Name = "radioHeartBeatMode";
            this.radioHeartBeatMode.Properties.Columns = 3;
            this.radioHeartBeatMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "普通模式"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "问答模式"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "脉冲模式")});
            this.radioHeartBeatMode.Size = new System.Drawing.Size(277, 26);
            this.radioHeartBeatMode.StyleController = this.layoutControlMain;
            this.radioHeartBeatMode.TabIndex = 27;
            // 
            // xtraScrollableControlChannel
            // 
            this.xtraScrollableControlChannel.Controls.Add(this.gridChannel);
            this.xtraScrollableControlChannel.Controls.Add(this.panelControl1);
            this.xtraScrollableControlChannel.Location = new System.Drawing.Point(36, 151);
            this.xtraScrollableControlChannel.Name = "xtraScrollableControlChannel";
            this.xtraScrollableControlChannel.Size = new System.Drawing.Size(730, 460);
            this.xtraScrollableControlChannel.TabIndex = 57;
            // 
            // gridChannel
            // 
            this.gridChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridChannel.Location = new System.Drawing.Point(0, 31);
            this.gridChannel.MainView = this.gridChannelView;
            this.gridChannel.Name = "gridChannel";
            this.gridChannel.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroupType,
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemSpinEdit3});
            this.gridChannel.Size = new System.Drawing.Size(730, 429);
            this.gridChannel.TabIndex = 25;
            this.gridChannel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridChannelView});
            // 
            // gridChannelView
            // 
            this.gridChannelView.ColumnPanelRowHeight = 28;
            this.gridChannelView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12});
            this.gridChannelView.CustomizationFormBounds = new System.Drawing.Rectangle(542, 326, 210, 228);
            this.gridChannelView.GridControl = this.gridChannel;
            this.gridChannelView.Name = "gridChannelView";
            this.gridChannelView.OptionsCustomization.AllowFilter = false;
            this.gridChannelView.OptionsCustomization.AllowSort = false;
            this.gridChannelView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridChannelView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridChannelView.OptionsView.ShowGroupPanel = false;
            this.gridChannelView.OptionsView.ShowIndicator = false;
            this.gridChannelView.RowHeight = 26;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "端口类型";
            this.gridColumn8.ColumnEdit = this.repositoryItemRadioGroupType;
            this.gridColumn8.FieldName = "Type";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 0;
            this.gridColumn8.Width = 207;
            // 
            // repositoryItemRadioGroupType
            // 
            this.repositoryItemRadioGroupType.Columns = 2;
            this.repositoryItemRadioGroupType.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "输入"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "输出")});
            this.repositoryItemRadioGroupType.Name = "repositoryItemRadioGroupType";
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "端口数量";
            this.gridColumn10.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn10.FieldName = "Channels";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn10.ToolTip = "每组端口号最多32个";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            this.gridColumn10.Width = 154;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit1.IsFloatValue = false;
            this.repositoryItemSpinEdit1.Mask.EditMask = "N00";
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "分组号";
            this.gridColumn11.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumn11.FieldName = "GroupNumber";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 2;
            this.gridColumn11.Width = 179;
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit2.IsFloatValue = false;
            this.repositoryItemSpinEdit2.Mask.EditMask = "N00";
            this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "扩展卡号";
            this.gridColumn12.ColumnEdit = this.repositoryItemSpinEdit3;
            this.gridColumn12.FieldName = "ExtendCardNo";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn12.ToolTip = "非扩展卡，默认为0";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 3;
            this.gridColumn12.Width = 210;
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.AutoHeight = false;
            this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit3.IsFloatValue = false;
            this.repositoryItemSpinEdit3.Mask.EditMask = "N00";
            this.repositoryItemSpinEdit3.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.btnAddChannelGroup);
            this.panelControl1.Controls.Add(this.btnDeleteChannelGroup);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(730, 31);
            this.panelControl1.TabIndex = 23;
            // 
            // btnAddChannelGroup
            // 
            this.btnAddChannelGroup.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddChannelGroup.ImageOptions.ImageIndex = 3;
            this.btnAddChannelGroup.ImageOptions.ImageList = this.smallIcoList;
            this.btnAddChannelGroup.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddChannelGroup.Location = new System.Drawing.Point(660, 2);
            this.btnAddChannelGroup.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAddChannelGroup.Name = "btnAddChannelGroup";
            this.btnAddChannelGroup.Size = new System.Drawing.Size(34, 27);
            this.btnAddChannelGroup.TabIndex = 4;
            this.btnAddChannelGroup.ToolTip = "删除顶点坐标";
            this.btnAddChannelGroup.Click += new System.EventHandler(this.btnAddChannelGroup_Click);
            // 
            // smallIcoList
            // 
            this.smallIcoList.ImageSize = new System.Drawing.Size(18, 18);
            this.smallIcoList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallIcoList.ImageStream")));
            this.smallIcoList.Images.SetKeyName(0, "collapse.png");
            this.smallIcoList.Images.SetKeyName(1, "expand.png");
            this.smallIcoList.Images.SetKeyName(2, "删除_28_28.png");
            this.smallIcoList.Images.SetKeyName(3, "add.png");
            // 
            // btnDeleteChannelGroup
            // 
            this.btnDeleteChannelGroup.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDeleteChannelGroup.ImageOptions.ImageIndex = 2;
            this.btnDeleteChannelGroup.ImageOptions.ImageList = this.smallIcoList;
            this.btnDeleteChannelGroup.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDeleteChannelGroup.Location = new System.Drawing.Point(694, 2);
            this.btnDeleteChannelGroup.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnDeleteChannelGroup.Name = "btnDeleteChannelGroup";
            this.btnDeleteChannelGroup.Size = new System.Drawing.Size(34, 27);
            this.btnDeleteChannelGroup.TabIndex = 2;
            this.btnDeleteChannelGroup.ToolTip = "删除顶点坐标";
            this.btnDeleteChannelGroup.Click += new System.EventHandler(this.btnDeleteChannelGroup_Click);
            // 
            // xtraScrollableControlGroupInput
            // 
            this.xtraScrollableControlGroupInput.Controls.Add(this.gridGroupInputPort);
            this.xtraScrollableControlGroupInput.Controls.Add(this.pnlTopGroupInput);
            this.xtraScrollableControlGroupInput.Location = new System.Drawing.Point(36, 81);
            this.xtraScrollableControlGroupInput.Name = "xtraScrollableControlGroupInput";
            this.xtraScrollableControlGroupInput.Size = new System.Drawing.Size(730, 530);
            this.xtraScrollableControlGroupInput.TabIndex = 57;
            // 
            // gridGroupInputPort
            // 
            this.gridGroupInputPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroupInputPort.Location = new System.Drawing.Point(0, 31);
            this.gridGroupInputPort.MainView = this.gridGroupInputPortView;
            this.gridGroupInputPort.Name = "gridGroupInputPort";
            this.gridGroupInputPort.Size = new System.Drawing.Size(730, 499);
            this.gridGroupInputPort.TabIndex = 25;
            this.gridGroupInputPort.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridGroupInputPortView});
            // 
            // gridGroupInputPortView
            // 
            this.gridGroupInputPortView.ColumnPanelRowHeight = 28;
            this.gridGroupInputPortView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn13,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn18,
            this.LocalIO});
            this.gridGroupInputPortView.CustomizationFormBounds = new System.Drawing.Rectangle(542, 326, 210, 228);
            this.gridGroupInputPortView.GridControl = this.gridGroupInputPort;
            this.gridGroupInputPortView.Name = "gridGroupInputPortView";
            this.gridGroupInputPortView.OptionsCustomization.AllowFilter = false;
            this.gridGroupInputPortView.OptionsCustomization.AllowSort = false;
            this.gridGroupInputPortView.OptionsDetail.ShowDetailTabs = false;
            this.gridGroupInputPortView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridGroupInputPortView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridGroupInputPortView.OptionsView.ShowGroupPanel = false;
            this.gridGroupInputPortView.OptionsView.ShowIndicator = false;
            this.gridGroupInputPortView.RowHeight = 26;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "名称";
            this.gridColumn9.FieldName = "Name";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            this.gridColumn9.Width = 109;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "虚拟端口";
            this.gridColumn13.FieldName = "Port";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn13.ToolTip = "*虚拟组合端口号,从100开始";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 1;
            this.gridColumn13.Width = 101;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "触发时长";
            this.gridColumn15.FieldName = "Duration";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn15.ToolTip = "单位ms";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 2;
            this.gridColumn15.Width = 98;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "触发事件类型";
            this.gridColumn16.FieldName = "EventType";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 3;
            this.gridColumn16.Width = 103;
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "监听模式";
            this.gridColumn17.FieldName = "MonitorMode";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 4;
            this.gridColumn17.Width = 97;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "扩展卡节点号";
            this.gridColumn18.FieldName = "ExtendCardNo";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 5;
            this.gridColumn18.Width = 92;
            // 
            // LocalIO
            // 
            this.LocalIO.Caption = "组合IO";
            this.LocalIO.FieldName = "LocalIO";
            this.LocalIO.Name = "LocalIO";
            this.LocalIO.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.LocalIO.Visible = true;
            this.LocalIO.VisibleIndex = 6;
            // 
            // pnlTopGroupInput
            // 
            this.pnlTopGroupInput.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlTopGroupInput.Controls.Add(this.btnAddGroupInputPort);
            this.pnlTopGroupInput.Controls.Add(this.btnDeleteGroupInputPort);
            this.pnlTopGroupInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopGroupInput.Location = new System.Drawing.Point(0, 0);
            this.pnlTopGroupInput.Name = "pnlTopGroupInput";
            this.pnlTopGroupInput.Size = new System.Drawing.Size(730, 31);
            this.pnlTopGroupInput.TabIndex = 23;
            // 
            // btnAddGroupInputPort
            // 
            this.btnAddGroupInputPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddGroupInputPort.ImageOptions.ImageIndex = 3;
            this.btnAddGroupInputPort.ImageOptions.ImageList = this.smallIcoList;
            this.btnAddGroupInputPort.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddGroupInputPort.Location = new System.Drawing.Point(660, 2);
            this.btnAddGroupInputPort.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAddGroupInputPort.Name = "btnAddGroupInputPort";
            this.btnAddGroupInputPort.Size = new System.Drawing.Size(34, 27);
            this.btnAddGroupInputPort.TabIndex = 3;
            this.btnAddGroupInputPort.ToolTip = "添加顶点坐标";
            this.btnAddGroupInputPort.Click += new System.EventHandler(this.BtnAddGroupInputPort_Click);
            // 
            // btnDeleteGroupInputPort
            // 
            this.btnDeleteGroupInputPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDeleteGroupInputPort.ImageOptions.ImageIndex = 2;
            this.btnDeleteGroupInputPort.ImageOptions.ImageList = this.smallIcoList;
            this.btnDeleteGroupInputPort.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDeleteGroupInputPort.Location = new System.Drawing.Point(694, 2);
            this.btnDeleteGroupInputPort.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnDeleteGroupInputPort.Name = "btnDeleteGroupInputPort";
            this.btnDeleteGroupInputPort.Size = new System.Drawing.Size(34, 27);
            this.btnDeleteGroupInputPort.TabIndex = 2;
            this.btnDeleteGroupInputPort.ToolTip = "删除顶点坐标";
            this.btnDeleteGroupInputPort.Click += new System.EventHandler(this.BtnDeleteGroupInputPort_Click);
            // 
            // xtraScrollableControlOutput
            // 
            this.xtraScrollableControlOutput.Controls.Add(this.gridOutputPort);
            this.xtraScrollableControlOutput.Controls.Add(this.pnlTopOutput);
            this.xtraScrollableControlOutput.Location = new System.Drawing.Point(35, 392);
            this.xtraScrollableControlOutput.Name = "xtraScrollableControlOutput";
            this.xtraScrollableControlOutput.Size = new System.Drawing.Size(732, 220);
            this.xtraScrollableControlOutput.TabIndex = 57;
            // 
            // gridOutputPort
            // 
            this.gridOutputPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOutputPort.Location = new System.Drawing.Point(0, 31);
            this.gridOutputPort.MainView = this.gridOutputPortView;
            this.gridOutputPort.Name = "gridOutputPort";
            this.gridOutputPort.Size = new System.Drawing.Size(732, 189);
            this.gridOutputPort.TabIndex = 26;
            this.gridOutputPort.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridOutputPortView});
            // 
            // gridOutputPortView
            // 
            this.gridOutputPortView.ColumnPanelRowHeight = 28;
            this.gridOutputPortView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7});
            this.gridOutputPortView.CustomizationFormBounds = new System.Drawing.Rectangle(542, 326, 210, 228);
            this.gridOutputPortView.GridControl = this.gridOutputPort;
            this.gridOutputPortView.Name = "gridOutputPortView";
            this.gridOutputPortView.OptionsCustomization.AllowFilter = false;
            this.gridOutputPortView.OptionsCustomization.AllowSort = false;
            this.gridOutputPortView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridOutputPortView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridOutputPortView.OptionsView.ShowGroupPanel = false;
            this.gridOutputPortView.OptionsView.ShowIndicator = false;
            this.gridOutputPortView.RowHeight = 26;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "名称";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 107;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "IO口";
            this.gridColumn2.FieldName = "Port";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn2.ToolTip = "*IO端口号,从0开始";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 102;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "输出电平";
            this.gridColumn3.FieldName = "Level";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn3.ToolTip = "整触发时机，若不调整，系统默认在用户设置的位置处触发吹气，若要提前触发，为负值(百分比)，如要延后触发，为正值(百分比)。eg:要比设定位置提前 5%触发，则为-0.05，要比设定位置滞后 10%触发，则为 0.1";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 114;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "触发时长";
            this.gridColumn4.ColumnEdit = this.repositoryItemDuration;
            this.gridColumn4.FieldName = "Duration";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn4.ToolTip = "单位ms";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 93;
            // 
            // repositoryItemDuration
            // 
            this.repositoryItemDuration.IsFloatValue = false;
            this.repositoryItemDuration.Mask.EditMask = "N00";
            this.repositoryItemDuration.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repositoryItemDuration.Name = "repositoryItemDuration";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "触发事件类型";
            this.gridColumn5.FieldName = "EventType";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 110;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "监听模式";
            this.gridColumn6.FieldName = "MonitorMode";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 84;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "扩展卡节点号";
            this.gridColumn7.FieldName = "ExtendCardNo";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            this.gridColumn7.Width = 92;
            // 
            // pnlTopOutput
            // 
            this.pnlTopOutput.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlTopOutput.Controls.Add(this.btnAddOutputPort);
            this.pnlTopOutput.Controls.Add(this.btnDeleteOutputPort);
            this.pnlTopOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopOutput.Location = new System.Drawing.Point(0, 0);
            this.pnlTopOutput.Name = "pnlTopOutput";
            this.pnlTopOutput.Size = new System.Drawing.Size(732, 31);
            this.pnlTopOutput.TabIndex = 23;
            // 
            // btnAddOutputPort
            // 
            this.btnAddOutputPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddOutputPort.ImageOptions.ImageIndex = 3;
            this.btnAddOutputPort.ImageOptions.ImageList = this.smallIcoList;
            this.btnAddOutputPort.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddOutputPort.Location = new System.Drawing.Point(662, 2);
            this.btnAddOutputPort.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAddOutputPort.Name = "btnAddOutputPort";
            this.btnAddOutputPort.Size = new System.Drawing.Size(34, 27);
            this.btnAddOutputPort.TabIndex = 3;
            this.btnAddOutputPort.ToolTip = "添加顶点坐标";
            this.btnAddOutputPort.Click += new System.EventHandler(this.btnAddOutputPort_Click);
            // 
            // btnDeleteOutputPort
            // 
            this.btnDeleteOutputPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDeleteOutputPort.ImageOptions.ImageIndex = 2;
            this.btnDeleteOutputPort.ImageOptions.ImageList = this.smallIcoList;
            this.btnDeleteOutputPort.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDeleteOutputPort.Location = new System.Drawing.Point(696, 2);
            this.btnDeleteOutputPort.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnDeleteOutputPort.Name = "btnDeleteOutputPort";
            this.btnDeleteOutputPort.Size = new System.Drawing.Size(34, 27);
            this.btnDeleteOutputPort.TabIndex = 2;
            this.btnDeleteOutputPort.ToolTip = "删除顶点坐标";
            this.btnDeleteOutputPort.Click += new System.EventHandler(this.btnDeleteOutputPort_Click);
            // 
            // xtraScrollableControlInput
            // 
            this.xtraScrollableControlInput.Controls.Add(this.gridInputPort);
            this.xtraScrollableControlInput.Controls.Add(this.pnlTopInput);
            this.xtraScrollableControlInput.Location = new System.Drawing.Point(35, 80);
            this.xtraScrollableControlInput.Name = "xtraScrollableControlInput";
            this.xtraScrollableControlInput.Size = new System.Drawing.Size(732, 265);
            this.xtraScrollableControlInput.TabIndex = 56;
            // 
            // gridInputPort
            // 
            this.gridInputPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInputPort.Location = new System.Drawing.Point(0, 31);
            this.gridInputPort.MainView = this.gridInputPortView;
            this.gridInputPort.Name = "gridInputPort";
            this.gridInputPort.Size = new System.Drawing.Size(732, 234);
            this.gridInputPort.TabIndex = 25;
            this.gridInputPort.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridInputPortView});
            // 
            // gridInputPortView
            // 
            this.gridInputPortView.ColumnPanelRowHeight = 28;
            this.gridInputPortView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colPort,
            this.colLevel,
            this.colDuration,
            this.colEventType,
            this.colIsMonitor,
            this.colExtendNode});
            this.gridInputPortView.CustomizationFormBounds = new System.Drawing.Rectangle(542, 326, 210, 228);
            this.gridInputPortView.GridControl = this.gridInputPort;
            this.gridInputPortView.Name = "gridInputPortView";
            this.gridInputPortView.OptionsCustomization.AllowFilter = false;
            this.gridInputPortView.OptionsCustomization.AllowSort = false;
            this.gridInputPortView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridInputPortView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridInputPortView.OptionsView.ShowGroupPanel = false;
            this.gridInputPortView.OptionsView.ShowIndicator = false;
            this.gridInputPortView.RowHeight = 26;
            // 
            // colName
            // 
            this.colName.Caption = "名称";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 109;
            // 
            // colPort
            // 
            this.colPort.Caption = "IO口";
            this.colPort.FieldName = "Port";
            this.colPort.Name = "colPort";
            this.colPort.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPort.ToolTip = "*IO端口号,从0开始";
            this.colPort.Visible = true;
            this.colPort.VisibleIndex = 1;
            this.colPort.Width = 101;
            // 
            // colLevel
            // 
            this.colLevel.Caption = "触发电平";
            this.colLevel.FieldName = "Level";
            this.colLevel.Name = "colLevel";
            this.colLevel.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLevel.Visible = true;
            this.colLevel.VisibleIndex = 2;
            this.colLevel.Width = 125;
            // 
            // colDuration
            // 
            this.colDuration.Caption = "触发时长";
            this.colDuration.ColumnEdit = this.repositoryItemDuration;
            this.colDuration.FieldName = "Duration";
            this.colDuration.Name = "colDuration";
            this.colDuration.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDuration.ToolTip = "单位ms";
            this.colDuration.Visible = true;
            this.colDuration.VisibleIndex = 3;
            this.colDuration.Width = 98;
            // 
            // colEventType
            // 
            this.colEventType.Caption = "触发事件类型";
            this.colEventType.FieldName = "EventType";
            this.colEventType.Name = "colEventType";
            this.colEventType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEventType.Visible = true;
            this.colEventType.VisibleIndex = 4;
            this.colEventType.Width = 103;
            // 
            // colIsMonitor
            // 
            this.colIsMonitor.Caption = "监听模式";
            this.colIsMonitor.FieldName = "MonitorMode";
            this.colIsMonitor.Name = "colIsMonitor";
            this.colIsMonitor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIsMonitor.Visible = true;
            this.colIsMonitor.VisibleIndex = 5;
            this.colIsMonitor.Width = 97;
            // 
            // colExtendNode
            // 
            this.colExtendNode.Caption = "扩展卡节点号";
            this.colExtendNode.FieldName = "ExtendCardNo";
            this.colExtendNode.Name = "colExtendNode";
            this.colExtendNode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colExtendNode.Visible = true;
            this.colExtendNode.VisibleIndex = 6;
            this.colExtendNode.Width = 92;
            // 
            // pnlTopInput
            // 
            this.pnlTopInput.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlTopInput.Controls.Add(this.btnAddInputPort);
            this.pnlTopInput.Controls.Add(this.btnDeleteInputPort);
            this.pnlTopInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopInput.Location = new System.Drawing.Point(0, 0);
            this.pnlTopInput.Name = "pnlTopInput";
            this.pnlTopInput.Size = new System.Drawing.Size(732, 31);
            this.pnlTopInput.TabIndex = 23;
            // 
            // btnAddInputPort
            // 
            this.btnAddInputPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddInputPort.ImageOptions.ImageIndex = 3;
            this.btnAddInputPort.ImageOptions.ImageList = this.smallIcoList;
            this.btnAddInputPort.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddInputPort.Location = new System.Drawing.Point(662, 2);
            this.btnAddInputPort.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAddInputPort.Name = "btnAddInputPort";
            this.btnAddInputPort.Size = new System.Drawing.Size(34, 27);
            this.btnAddInputPort.TabIndex = 3;
            this.btnAddInputPort.ToolTip = "添加顶点坐标";
            this.btnAddInputPort.Click += new System.EventHandler(this.btnAddInputPort_Click);
            // 
            // btnDeleteInputPort
            // 
            this.btnDeleteInputPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDeleteInputPort.ImageOptions.ImageIndex = 2;
            this.btnDeleteInputPort.ImageOptions.ImageList = this.smallIcoList;
            this.btnDeleteInputPort.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDeleteInputPort.Location = new System.Drawing.Point(696, 2);
            this.btnDeleteInputPort.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnDeleteInputPort.Name = "btnDeleteInputPort";
            this.btnDeleteInputPort.Size = new System.Drawing.Size(34, 27);
            this.btnDeleteInputPort.TabIndex = 2;
            this.btnDeleteInputPort.ToolTip = "删除顶点坐标";
            this.btnDeleteInputPort.Click += new System.EventHandler(this.btnDeleteInputPort_Click);
            // 
            // spinSignalDuration
            // 
            this.spinSignalDuration.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinSignalDuration.Location = new System.Drawing.Point(516, 48);
            this.spinSignalDuration.Name = "spinSignalDuration";
            this.spinSignalDuration.Properties.AutoHeight = false;
            this.spinSignalDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSignalDuration.Properties.IsFloatValue = false;
            this.spinSignalDuration.Properties.Mask.EditMask = "N00";
            this.spinSignalDuration.Size = new System.Drawing.Size(262, 26);
            this.spinSignalDuration.StyleController = this.layoutControlMain;
            this.spinSignalDuration.TabIndex = 5;
            this.spinSignalDuration.ToolTip = "IO信号触发持续时长(全局),单位ms";
            this.spinSignalDuration.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // cmbIOBrand
            // 
            this.cmbIOBrand.Location = new System.Drawing.Point(129, 48);
            this.cmbIOBrand.Name = "cmbIOBrand";
            this.cmbIOBrand.Properties.AutoHeight = false;
            this.cmbIOBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIOBrand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbIOBrand.Size = new System.Drawing.Size(278, 26);
            this.cmbIOBrand.StyleController = this.layoutControlMain;
            this.cmbIOBrand.TabIndex = 4;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(770, 600);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(802, 647);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupBaseInfo;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(782, 627);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupBaseInfo,
            this.layoutControlGroupMonitor,
            this.layoutControlGroup4});
            // 
            // layoutControlGroupBaseInfo
            // 
            this.layoutControlGroupBaseInfo.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroupBaseInfo.CaptionImageOptions.Image")));
            this.layoutControlGroupBaseInfo.CustomizationFormText = "IO卡设置";
            this.layoutControlGroupBaseInfo.ExpandButtonVisible = true;
            this.layoutControlGroupBaseInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemIOSignalDua,
            this.layoutControlItemIOBrand,
            this.layoutControlGroup2,
            this.emptySpaceItem1,
            this.layoutControlItem3,
            this.emptySpaceItem2});
            this.layoutControlGroupBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBaseInfo.Name = "layoutControlGroupBaseInfo";
            this.layoutControlGroupBaseInfo.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AutoSize;
            this.layoutControlGroupBaseInfo.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupBaseInfo.Size = new System.Drawing.Size(758, 579);
            this.layoutControlGroupBaseInfo.Text = "IO卡设置";
            // 
            // layoutControlItemIOSignalDua
            // 
            this.layoutControlItemIOSignalDua.Control = this.spinSignalDuration;
            this.layoutControlItemIOSignalDua.CustomizationFormText = "触发时长";
            this.layoutControlItemIOSignalDua.Location = new System.Drawing.Point(387, 0);
            this.layoutControlItemIOSignalDua.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItemIOSignalDua.MinSize = new System.Drawing.Size(159, 30);
            this.layoutControlItemIOSignalDua.Name = "layoutControlItemIOSignalDua";
            this.layoutControlItemIOSignalDua.Size = new System.Drawing.Size(371, 30);
            this.layoutControlItemIOSignalDua.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemIOSignalDua.Text = "触发时长";
            this.layoutControlItemIOSignalDua.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemIOSignalDua.TextSize = new System.Drawing.Size(100, 20);
            this.layoutControlItemIOSignalDua.TextToControlDistance = 5;
            // 
            // layoutControlItemIOBrand
            // 
            this.layoutControlItemIOBrand.Control = this.cmbIOBrand;
            this.layoutControlItemIOBrand.CustomizationFormText = "IO卡型号";
            this.layoutControlItemIOBrand.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemIOBrand.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItemIOBrand.MinSize = new System.Drawing.Size(159, 30);
            this.layoutControlItemIOBrand.Name = "layoutControlItemIOBrand";
            this.layoutControlItemIOBrand.Size = new System.Drawing.Size(387, 30);
            this.layoutControlItemIOBrand.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemIOBrand.Text = "IO卡型号";
            this.layoutControlItemIOBrand.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemIOBrand.TextSize = new System.Drawing.Size(100, 20);
            this.layoutControlItemIOBrand.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "端口分组";
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 70);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(758, 509);
            this.layoutControlGroup2.Text = "端口分组";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.xtraScrollableControlChannel;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(734, 464);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 60);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(758, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.radioHeartBeatMode;
            this.layoutControlItem3.CustomizationFormText = "心跳模式";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(159, 30);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(386, 30);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "心跳模式";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(100, 20);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(386, 30);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(372, 30);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupMonitor
            // 
            this.layoutControlGroupMonitor.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroupMonitor.CaptionImageOptions.Image")));
            this.layoutControlGroupMonitor.CustomizationFormText = "监听端口配置";
            this.layoutControlGroupMonitor.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupOutput,
            this.layoutControlGroupInput});
            this.layoutControlGroupMonitor.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMonitor.Name = "layoutControlGroupMonitor";
            this.layoutControlGroupMonitor.Size = new System.Drawing.Size(758, 579);
            this.layoutControlGroupMonitor.Text = "监听IO配置";
            // 
            // layoutControlGroupOutput
            // 
            this.layoutControlGroupOutput.CustomizationFormText = "输出IO";
            this.layoutControlGroupOutput.ExpandButtonVisible = true;
            this.layoutControlGroupOutput.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemOutput});
            this.layoutControlGroupOutput.Location = new System.Drawing.Point(0, 312);
            this.layoutControlGroupOutput.Name = "layoutControlGroupOutput";
            this.layoutControlGroupOutput.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlGroupOutput.Size = new System.Drawing.Size(758, 267);
            this.layoutControlGroupOutput.Text = "输出IO";
            // 
            // layoutControlItemOutput
            // 
            this.layoutControlItemOutput.Control = this.xtraScrollableControlOutput;
            this.layoutControlItemOutput.CustomizationFormText = "layoutControlItemOutput";
            this.layoutControlItemOutput.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemOutput.MinSize = new System.Drawing.Size(213, 200);
            this.layoutControlItemOutput.Name = "layoutControlItemOutput";
            this.layoutControlItemOutput.Size = new System.Drawing.Size(736, 224);
            this.layoutControlItemOutput.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemOutput.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOutput.TextVisible = false;
            // 
            // layoutControlGroupInput
            // 
            this.layoutControlGroupInput.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroupInput.ExpandButtonVisible = true;
            this.layoutControlGroupInput.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemInput});
            this.layoutControlGroupInput.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupInput.Name = "layoutControlGroupInput";
            this.layoutControlGroupInput.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlGroupInput.Size = new System.Drawing.Size(758, 312);
            this.layoutControlGroupInput.Text = "输入IO";
            // 
            // layoutControlItemInput
            // 
            this.layoutControlItemInput.Control = this.xtraScrollableControlInput;
            this.layoutControlItemInput.CustomizationFormText = "layoutControlItemInput";
            this.layoutControlItemInput.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemInput.MinSize = new System.Drawing.Size(213, 240);
            this.layoutControlItemInput.Name = "layoutControlItemInput";
            this.layoutControlItemInput.Size = new System.Drawing.Size(736, 269);
            this.layoutControlItemInput.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemInput.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemInput.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup5});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(758, 579);
            this.layoutControlGroup4.Text = "组合监听IO配置";
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "组合输入IO";
            this.layoutControlGroup5.ExpandButtonVisible = true;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(758, 579);
            this.layoutControlGroup5.Text = "组合输入IO";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.xtraScrollableControlGroupInput;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(734, 534);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // pnlTopBars
            // 
            this.pnlTopBars.ContentImage = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.SysaLix32;
            this.pnlTopBars.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlTopBars.Controls.Add(this.closeLabel);
            this.pnlTopBars.Controls.Add(this.fullScreenLabel);
            this.pnlTopBars.Controls.Add(this.labelFormTile);
            this.pnlTopBars.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopBars.Location = new System.Drawing.Point(2, 2);
            this.pnlTopBars.Name = "pnlTopBars";
            this.pnlTopBars.Padding = new System.Windows.Forms.Padding(45, 0, 0, 0);
            this.pnlTopBars.Size = new System.Drawing.Size(802, 37);
            this.pnlTopBars.TabIndex = 0;
            // 
            // closeLabel
            // 
            this.closeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.closeLabel.Appearance.ImageIndex = 0;
            this.closeLabel.Appearance.ImageList = this.imageCollection1;
            this.closeLabel.Appearance.Options.UseImageIndex = true;
            this.closeLabel.Appearance.Options.UseImageList = true;
            this.closeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.closeLabel.Location = new System.Drawing.Point(753, 2);
            this.closeLabel.Name = "closeLabel";
            this.closeLabel.Size = new System.Drawing.Size(34, 33);
            this.closeLabel.TabIndex = 6;
            this.closeLabel.ToolTip = "关闭窗体";
            this.closeLabel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Question;
            this.closeLabel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "关闭.png");
            this.imageCollection1.Images.SetKeyName(1, "全屏缩小.png");
            this.imageCollection1.Images.SetKeyName(2, "全屏显示.png");
            this.imageCollection1.Images.SetKeyName(3, "notify_info.png");
            // 
            // fullScreenLabel
            // 
            this.fullScreenLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.fullScreenLabel.Appearance.ImageIndex = 2;
            this.fullScreenLabel.Appearance.ImageList = this.imageCollection1;
            this.fullScreenLabel.Appearance.Options.UseImageIndex = true;
            this.fullScreenLabel.Appearance.Options.UseImageList = true;
            this.fullScreenLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fullScreenLabel.Location = new System.Drawing.Point(716, 2);
            this.fullScreenLabel.Name = "fullScreenLabel";
            this.fullScreenLabel.Size = new System.Drawing.Size(34, 30);
            this.fullScreenLabel.TabIndex = 4;
            this.fullScreenLabel.ToolTip = "全屏/缩放";
            this.fullScreenLabel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.fullScreenLabel.Click += new System.EventHandler(this.fullScreenLabel_Click);
            // 
            // labelFormTile
            // 
            this.labelFormTile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelFormTile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelFormTile.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFormTile.Location = new System.Drawing.Point(47, 2);
            this.labelFormTile.Name = "labelFormTile";
            this.labelFormTile.Size = new System.Drawing.Size(110, 33);
            this.labelFormTile.TabIndex = 0;
            this.labelFormTile.Text = "IO监听设置";
            // 
            // repositoryItemName
            // 
            this.repositoryItemName.Name = "repositoryItemName";
            // 
            // repositoryItemPort
            // 
            this.repositoryItemPort.Name = "repositoryItemPort";
            // 
            // repositoryItemInputLevel
            // 
            this.repositoryItemInputLevel.Name = "repositoryItemInputLevel";
            // 
            // repositoryItemIsMonitor
            // 
            this.repositoryItemIsMonitor.Caption = "Check";
            this.repositoryItemIsMonitor.Name = "repositoryItemIsMonitor";
            // 
            // popupContainerGroupIO
            // 
            this.popupContainerGroupIO.Controls.Add(this.gridCheckIO);
            this.popupContainerGroupIO.Location = new System.Drawing.Point(114, 65);
            this.popupContainerGroupIO.Name = "popupContainerGroupIO";
            this.popupContainerGroupIO.Size = new System.Drawing.Size(280, 260);
            this.popupContainerGroupIO.TabIndex = 26;
            // 
            // gridCheckIO
            // 
            this.gridCheckIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCheckIO.Location = new System.Drawing.Point(0, 0);
            this.gridCheckIO.MainView = this.gridCheckIOView;
            this.gridCheckIO.Name = "gridCheckIO";
            this.gridCheckIO.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckGroupIO});
            this.gridCheckIO.Size = new System.Drawing.Size(280, 260);
            this.gridCheckIO.TabIndex = 0;
            this.gridCheckIO.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridCheckIOView});
            // 
            // gridCheckIOView
            // 
            this.gridCheckIOView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn22,
            this.gridColumn20,
            this.gridColumn21});
            this.gridCheckIOView.GridControl = this.gridCheckIO;
            this.gridCheckIOView.Name = "gridCheckIOView";
            this.gridCheckIOView.OptionsView.ShowGroupPanel = false;
            this.gridCheckIOView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn22
            // 
            this.gridColumn22.Caption = "选择";
            this.gridColumn22.ColumnEdit = this.repositoryItemCheckGroupIO;
            this.gridColumn22.FieldName = "IsChecked";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn22.OptionsColumn.FixedWidth = true;
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 0;
            this.gridColumn22.Width = 65;
            // 
            // repositoryItemCheckGroupIO
            // 
            this.repositoryItemCheckGroupIO.AutoHeight = false;
            this.repositoryItemCheckGroupIO.Caption = "Check";
            this.repositoryItemCheckGroupIO.Name = "repositoryItemCheckGroupIO";
            // 
            // gridColumn20
            // 
            this.gridColumn20.Caption = "IO";
            this.gridColumn20.FieldName = "Port";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.OptionsColumn.AllowEdit = false;
            this.gridColumn20.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn20.OptionsColumn.FixedWidth = true;
            this.gridColumn20.OptionsColumn.ReadOnly = true;
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 1;
            // 
            // gridColumn21
            // 
            this.gridColumn21.Caption = "触发电平";
            this.gridColumn21.FieldName = "Level";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 2;
            this.gridColumn21.Width = 138;
            // 
            // FrmIOControlSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Tile;
            this.BackgroundImageStore = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.white;
            this.ClientSize = new System.Drawing.Size(806, 736);
            this.Controls.Add(this.groupMainContainer);
            this.Controls.Add(this.pnlBottomButtons);
            this.Controls.Add(this.popupContainerGroupIO);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmIOControlSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmBase";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtons)).EndInit();
            this.pnlBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).EndInit();
            this.groupMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioHeartBeatMode.Properties)).EndInit();
            this.xtraScrollableControlChannel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridChannelView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smallIcoList)).EndInit();
            this.xtraScrollableControlGroupInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupInputPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupInputPortView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopGroupInput)).EndInit();
            this.pnlTopGroupInput.ResumeLayout(false);
            this.xtraScrollableControlOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOutputPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOutputPortView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopOutput)).EndInit();
            this.pnlTopOutput.ResumeLayout(false);
            this.xtraScrollableControlInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInputPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInputPortView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopInput)).EndInit();
            this.pnlTopInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinSignalDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIOBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBaseInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIOSignalDua)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIOBrand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).EndInit();
            this.pnlTopBars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemInputLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemIsMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerGroupIO)).EndInit();
            this.popupContainerGroupIO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCheckIO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCheckIOView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckGroupIO)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
