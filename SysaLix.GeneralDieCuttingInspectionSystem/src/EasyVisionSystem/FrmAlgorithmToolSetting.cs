/*
 * Backs a dialog for the vision algorithm tools of one camera channel, or of every channel when
 * the index is 99. The tool list loaded at construction feeds two views: a tile board grouped by
 * CcdIndex, which can be dragged to reorder in edit mode, and a grid whose lookup editors are
 * filled at construction. On load the tiles are built and then renumbered, and that renumbering
 * also binds the grid. After each drag a one-shot timer reruns the renumbering, marshalled back
 * onto the UI thread. OK saves the affected process flows, while Cancel and the close icon only
 * close the dialog.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using SysaLix.AppUtils;
using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.Dtos;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 算法工具管理
    /// </summary>
    public partial class FrmAlgorithmToolSetting : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Fields

        /// <summary>
        /// The tools shown by this dialog. Tile building, grid binding and renumbering all read it,
        /// and renumbering writes DisplaySequence onto its items.
        /// </summary>
        List<IAlgorithmTool> _algorithmTools;
        /// <summary>
        /// Delays renumbering until a drag has ended. Every drag end reschedules it, so several
        /// drags within 300 ms lead to a single renumbering.
        /// </summary>
        Timer _sortTimer;

        #endregion Fields

        #region Properties
        /// <summary>
        /// 初始通道索引
        /// </summary>
        public int InitCcdIndex { get; set; }

        /// <summary>
        /// Gives the channel to work on. In single-channel mode it is simply InitCcdIndex. In
        /// all-channel mode it is taken from the selected tool id, and it is 0 when nothing is
        /// selected.
        /// </summary>
        int SelectedCcdIndex
        {
            get
            {
                if (InitCcdIndex != 99)
                    return InitCcdIndex;

                if (!string.IsNullOrWhiteSpace(_selectedAlgorithmToolId))
                {
                    // Drops the last two characters of the id, runs ParseInt on what remains and
                    // subtracts one; for an id of "203" the prefix is "2". The id must be at least
                    // two characters long, or Substring throws.
                    return _selectedAlgorithmToolId.Substring(0, _selectedAlgorithmToolId.Length - 2).ParseInt() - 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Holds the Tag, which is the tool Id, of the tile last clicked or selected.
        /// SelectedCcdIndex reads it, and rebuilding the tiles uses it to restore the selection.
        /// </summary>
        string _selectedAlgorithmToolId;

        #endregion Properties

        #region Ctor

        /// <summary>
        /// The value 99 switches the dialog into all-channel mode. Any other value is treated as a
        /// single channel index.
        /// </summary>
        public FrmAlgorithmToolSetting(int ccdIndex)
        {
            InitCcdIndex = ccdIndex;
            InitializeComponent();
            // Runs after InitializeComponent because it fills repository items and controls that
            // the designer code creates.
            InitializeMyComponent();
        }

        void InitializeMyComponent()
        {
            // The drag-to-move handler goes on whichever surface acts as the title area. The
            // designer hides the group caption, so the top panel branch is the one that runs.
            if (groupMainContainer.ShowCaption)
            {
                groupMainContainer.MouseDown += (sender, args) =>
                {
                    WinFormUtil.DragMoveEventHandler(this.Handle, args);
                };
            }
            else
            {
                pnlTopBars.MouseDown += (sender, args) =>
                {
                    WinFormUtil.DragMoveEventHandler(this.Handle, args);
                };
            }

            // Tab index 1 is the grid page ("算法工具设定"), because the sorting page is added to
            // TabPages first.
            tabbedControlGroupMain.SelectedTabPageIndex = 1;
            // Tiles can be reordered only in edit mode and only for a single channel. In
            // all-channel mode, tiles from different channels cannot be dragged.
            tileExcuteToolsContainer.AllowDrag = UiInteractionMgr.IsEditMode && InitCcdIndex != 99;

            // Created stopped; it only fires after Change. The callback runs on a thread-pool
            // thread, which is why SortTileItemHandler marshals onto the UI thread.
            _sortTimer = new Timer(st => { SortTileItemHandler(); }, null, Timeout.Infinite, Timeout.Infinite);

            // Loads either the given channel's tools or all tools. The list is materialised once
            // and used for the rest of the dialog's life.
            _algorithmTools = InitCcdIndex != 99 ?
                    UiInteractionMgr.GetAlgorithmTools(InitCcdIndex).ToList() : UiInteractionMgr.AllAlgorithmTools.ToList();

            // Only position-correction tools can be chosen as a correction source. Each entry
            // shows "T{Id} {Name}" and stores the Id, matching the grid field
            // PositionCorrectionAlgorithmToolId.
            var posList = _algorithmTools
                .Where(x => x is AbstractPositionCorrectionAlgorithmTool)
                .Select(x => new NameValueDto<string>($"T{x.Id} {x.Name}", x.Id))
                .ToList();
            // A blank first entry lets the user clear the correction source.
            posList.Insert(0, new NameValueDto<string>("", ""));
            repositoryItemLookUpPosition.DataSource = posList;
            repositoryItemLookUpPosition.DisplayMember = "Name";
            repositoryItemLookUpPosition.ValueMember = "Value";
            repositoryItemLookUpPosition.NullText = "";

            // Works the same way for coordinate-system tools, which back
            // CoordinateSystemAlgorithmToolId. That column is not visible in the designer layout.
            var coorList = _algorithmTools
                .Where(x => x is AbstractCoordinateSystemAlgorithmTool)
               .Select(x => new NameValueDto<string>($"T{x.Id} {x.Name}", x.Id))
               .ToList();
            coorList.Insert(0, new NameValueDto<string>("", ""));
            repositoryItemLookUpCoor.DataSource = coorList;
            repositoryItemLookUpCoor.DisplayMember = "Name";
            repositoryItemLookUpCoor.ValueMember = "Value";
            repositoryItemLookUpCoor.NullText = "";

            InitReferenceImages();
        }

        void InitData()
        {
            InitAlgorithmToolTileItem();

            if (!SortTileItemHandler())
            {
                BindGridData();
            }
        }

        /// <summary>
        /// Fills the reference-image combo with one 80×60 thumbnail per reference image. Each
        /// item's value is the image Code, which the grid stores in DetectionReferenceImageCode.
        /// </summary>
        void InitReferenceImages()
        {
            colAlgorithmReference.ColumnEdit = repositoryItemImageReference;
            IEnumerable<IReferenceImage> referenceImages;
            // In all-channel mode, the reference images of every process flow are flattened into
            // one list.
            if (InitCcdIndex == 99)
                referenceImages = UiInteractionMgr.GetImageProcessFlows.SelectMany(x => x.ReferenceImages.Values);
            else
                referenceImages = UiInteractionMgr.GetImageProcessFlow(InitCcdIndex).ReferenceImages.Values;

            var imgSize = new Size(80, 60);
            var imgCollection = new ImageCollection() { ImageSize = imgSize };
            repositoryItemImageReference.LargeImages = imgCollection;
            repositoryItemImageReference.NullText = "";
            // The empty item lets a tool have no reference image.
            repositoryItemImageReference.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(""));
            foreach (var req in referenceImages)
            {
                // Images for which Is8Or24Bitmap returns false get no thumbnail and cannot be
                // picked.
                if (!req.BitmapImage.Is8Or24Bitmap())
                    continue;

                var thumbImage = req.BitmapImage.GetThumbnailImage(imgSize.Width, imgSize.Height, () => false, IntPtr.Zero);
                imgCollection.Images.Add(thumbImage, req.Code);
                // The thumbnail is stored under its Code key, so the combo item's image index is
                // found by looking that key up.
                var imageIndex = imgCollection.Images.Keys.IndexOf(req.Code);
                repositoryItemImageReference.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(req.Code, imageIndex));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the tiles and grid are filled before any Load event
            // handlers run.
            InitData();
            base.OnLoad(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Toggles between maximized and normal size and swaps the icon. Index 1 shows the shrink
        /// icon and index 2 the full-screen icon, as set in imageCollection1.
        /// </summary>
        private void fullScreenLabel_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
                fullScreenLabel.Appearance.ImageIndex = 1;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                fullScreenLabel.Appearance.ImageIndex = 2;
            }
        }

        #endregion Ctor

        #region Event Handlers

        /// <summary>
        /// The close icon in the top bar is also wired here. Nothing is saved on this path.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// In all-channel mode every process flow of the current project is saved, otherwise only
        /// the flow of InitCcdIndex.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (InitCcdIndex == 99)
                UiInteractionMgr.CurrentProject.SaveProcessFlows();
            else
                UiInteractionMgr.GetImageProcessFlow(InitCcdIndex).Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void TileExcuteToolsContainer_SelectedItemChanged(object sender, TileItemEventArgs e)
        {
            if (e.Item == null)
                return;
            _selectedAlgorithmToolId = e.Item.Tag?.ToString();

        }

        private void Item_ItemClick(object sender, TileItemEventArgs e)
        {
            _selectedAlgorithmToolId = e.Item.Tag?.ToString();
        }

        void Item_ItemDoubleClick(object sender, TileItemEventArgs e)
        {

        }

        #endregion Event Handlers

        #region Methods

        void TileExcuteToolsContainer_EndItemDragging(object sender, TileItemDragEventArgs e)
        {
            // Starts the timer once after 300 ms; a period of 0 means it does not repeat.
            _sortTimer.Change(300, 0);
        }

        public void InitAlgorithmToolTileItem()
        {
            // GroupBy keeps channels in the order they first appear in the list. Inside each
            // group, tiles are ordered by DisplaySequence and then by Id.
            var groups = _algorithmTools.GroupBy(g => g.CcdIndex);
            tileExcuteToolsContainer.BeginUpdate();
            // Removes every group, including the placeholder group the designer code adds, before
            // rebuilding.
            tileExcuteToolsContainer.Groups.Clear();
            if (tileExcuteToolsContainer.SelectedItem != null)
                tileExcuteToolsContainer.SelectedItem.Image = null;
            TileItem selectedItem = null;

            foreach (var group in groups)
            {
                var groupKey = group.Key;
                var algorithmTools = group.OrderBy(o => o.CcdIndex).ThenBy(o => o.DisplaySequence)
                        .ThenBy(o => o.Id).ToList();

                var toolGroup = new TileGroup()
                {
                    Name = $"TileGroup_{groupKey}",
                    Tag = groupKey,
                };

                foreach (var tool in algorithmTools)
                {
                    var item = CreateAlgorithmToolTileItem(tool);
                    toolGroup.Items.Add(item);
                    if (tool.Id == _selectedAlgorithmToolId)
                    {
                        selectedItem = item;
                    }
                }

                tileExcuteToolsContainer.Groups.Add(toolGroup);
            }

            // Selects again the tile whose tool Id matches _selectedAlgorithmToolId, so the
            // selection survives the rebuild.
            if (selectedItem != null)
                tileExcuteToolsContainer.SelectedItem = selectedItem;
            tileExcuteToolsContainer.EndUpdate();
        }

        void BindGridData()
        {
            // Can be reached from the timer thread through SortTileItemHandler, so it re-enters
            // itself on the UI thread when needed.
            if (gridControlCCD.IsHandleCreated && gridControlCCD.InvokeRequired)
            {
                gridControlCCD.Invoke(new Action(BindGridData));
                return;
            }

            // Builds a fresh list sorted the same way as the tiles, so the grid rows follow the
            // new numbering. The Cast requires every tool to be an AbstractAlgorithmTool.
            var datasource = _algorithmTools.Cast<AbstractAlgorithmTool>().OrderBy(o => o.DisplaySequence)
                .ThenBy(o => o.Id).ToList();
            gridControlCCD.DataSource = datasource;

            gridControlCCDView.RefreshData();
            gridControlCCDView.BestFitColumns();
        }

        bool SortTileItemHandler()
        {
            // Invoke returns object, so the result of the UI-thread call is unboxed back to bool.
            if (tileExcuteToolsContainer.IsHandleCreated && tileExcuteToolsContainer.InvokeRequired)
                return (bool)tileExcuteToolsContainer.Invoke(new Func<bool>(SortTileItemHandler));
            // Numbering runs across all groups in display order. For example, groups of 3 and 2
            // tiles get 1 to 3 and then 4 to 5.
            var index = 1;
            foreach (TileGroup group in tileExcuteToolsContainer.Groups)
            {
                var items = group.Items;
                foreach (var tileItem in items)
                {
                    var algorithmTool = _algorithmTools.FirstOrDefault(x => x.Id == tileItem.Tag?.ToString());

                    // Tiles whose Tag matches no tool are skipped and do not use up a number.
                    if (algorithmTool == default)
                        continue;

                    algorithmTool.DisplaySequence = index;
                    index++;
                }
            }

            // If no tool was numbered the grid is left unbound and false is returned, so InitData
            // binds the grid itself.
            if (index == 1)
                return false;

            BindGridData();
            return true;
        }

        TileItem CreateAlgorithmToolTileItem(IAlgorithmTool algorithmTool)
        {
            if (algorithmTool == null)
                return null;

            // Tag holds the tool Id, and renumbering and selection use it to map a tile back to
            // its tool.
            var toolItem = new TileItem()
            {
                Name = "tileToolItem" + algorithmTool.Id,// 对control的标识
                Text = $"T{algorithmTool.Id} {algorithmTool.Name}",
                ItemSize = DevExpress.XtraEditors.TileItemSize.Medium,
                ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter,
                ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside,
                ImageToTextAlignment = DevExpress.XtraEditors.TileControlImageToTextAlignment.Left,
                ImageToTextIndent = 10,
                TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter,
                Tag = algorithmTool.Id /*用于存储该control的数据*/
            };
            toolItem.EnableItemDoubleClickEvent = DevExpress.Utils.DefaultBoolean.True;
            RefreshTitleItemAppearance(toolItem, algorithmTool);
            toolItem.ItemClick += Item_ItemClick;
            toolItem.ItemDoubleClick += Item_ItemDoubleClick;
            return toolItem;
        }

        void RefreshTitleItemAppearance(TileItem toolItem, IAlgorithmTool algorithmTool)
        {
            if (toolItem == null || algorithmTool == null) return;

            toolItem.Text = $"T{algorithmTool.Id} {algorithmTool.Name}";
            toolItem.Image = algorithmTool.ThumbIcon.ToValidImage(Resources.toolitem_icon);
            var isNg = algorithmTool.IsNg;
            // The tile background follows the tool's NG state through AppSetting colours. Normal
            // and selected states share that background, so a selected tile differs only by its
            // border colour.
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

        #endregion Methods
    }
}
