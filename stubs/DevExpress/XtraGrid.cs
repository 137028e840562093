// Stand-in for DevExpress.XtraGrid (DevExpress WinForms, not served by any registry): the grid
// control over a Windows Forms DataGridView. Its GridView turns each GridColumn into a
// DataGridView column (a check box column for a check editor, a combo box column for a combo or
// lookup editor, an image column for a picture editor, else a text column) and raises its events
// from the DataGridView's: FocusedRowChanged from CurrentCellChanged, CellValueChanging from
// CurrentCellDirtyStateChanged, CellValueChanged from CellValueChanged, ShowingEditor from
// CellBeginEdit.
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    public class GridControlNavigator
    {
        public Padding Margin { get; set; }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var view in views) Add(view);
        }
    }

    /// <summary>
    /// A data grid whose columns and behaviour come from its main view.
    /// </summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        private BaseView _mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            EditMode = DataGridViewEditMode.EditOnEnter;
            BackgroundColor = SystemColors.Window;
        }

        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public bool ShowOnlyPredefinedDetails { get; set; }

        public BaseView MainView
        {
            get => _mainView;
            set
            {
                _mainView = value;
                if (value != null) value.GridControl = this;
            }
        }

        public BaseView DefaultView => _mainView;

        /// <summary>
        /// With no columns in the view, the columns come from the data, as a grid without
        /// designed columns shows every field.
        /// </summary>
        public new object DataSource
        {
            get => base.DataSource;
            set
            {
                AutoGenerateColumns = !(_mainView is GridView view) || view.Columns.Count == 0;
                base.DataSource = value;
            }
        }

        public void BeginInit() { }
        public void EndInit() => (_mainView as GridView)?.SyncColumns();

        /// <summary>
        /// A value that a combo box column does not list is shown as it is, not reported.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        /// <summary>
        /// FixedWidth is stored but never read, so the column still stretches with the fill sizing
        /// that SyncColumns sets for every column. In DevExpress, a fixed-width column keeps its
        /// width while the other columns are auto-sized.
        /// </summary>
        public bool FixedWidth { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>
    /// A column of a grid view; its DataGridView column shows FieldName under Caption.
    /// </summary>
    public class GridColumn : Component
    {
        private string _caption = string.Empty, _fieldName = string.Empty;
        private bool _visible;
        private int _visibleIndex = -1, _width = 75;
        private RepositoryItem _columnEdit;

        public GridColumn()
        {
            AppearanceCell.Changed += (s, e) => ShowAppearance();
            AppearanceHeader.Changed += (s, e) => ShowAppearance();
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public int MinWidth { get; set; }
        /// <summary>
        /// ShowButtonMode is stored but never read, so choosing ShowAlways changes nothing in this
        /// stub.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value ?? string.Empty;
                if (Column != null) Column.HeaderText = _caption;
            }
        }

        public string FieldName { get => _fieldName; set { _fieldName = value ?? string.Empty; Changed(); } }
        public bool Visible { get => _visible; set { _visible = value; Changed(); } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; _visible = value >= 0; Changed(); } }
        public int Width { get => _width; set { _width = value; if (Column != null) Column.Width = Math.Max(value, Column.MinimumWidth); } }
        public RepositoryItem ColumnEdit
        {
            get => _columnEdit;
            set
            {
                if (_columnEdit != null) _columnEdit.PropertiesChanged -= OnEditChanged;
                _columnEdit = value;
                if (_columnEdit != null) _columnEdit.PropertiesChanged += OnEditChanged;
                Changed();
            }
        }

        private void OnEditChanged(object sender, EventArgs e) => Changed();

        internal GridView View { get; set; }
        internal DataGridViewColumn Column { get; private set; }

        private void Changed() => View?.SyncColumns();

        /// <summary>
        /// The DataGridView column that shows this column's editor.
        /// </summary>
        internal DataGridViewColumn CreateColumn()
        {
            DataGridViewColumn column;
            switch (_columnEdit)
            {
                case RepositoryItemCheckEdit _:
                    column = new DataGridViewCheckBoxColumn();
                    break;
                case RepositoryItemLookUpEdit lookUp:
                    column = new DataGridViewComboBoxColumn { DataSource = lookUp.DataSource, DisplayMember = lookUp.DisplayMember, ValueMember = lookUp.ValueMember, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                    break;
                case RepositoryItemImageComboBox images:
                    var choices = images.Items.Select(x => new KeyValuePair<object, string>(x.Value ?? x.Description, x.Description)).ToList();
                    column = new DataGridViewComboBoxColumn { DataSource = choices, DisplayMember = "Value", ValueMember = "Key", DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                    break;
                case RepositoryItemComboBox combo:
                    var comboColumn = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                    comboColumn.Items.AddRange(combo.Items.ToArray());
                    column = comboColumn;
                    break;
                case RepositoryItemPictureEdit _:
                    column = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                    break;
                default:
                    column = new DataGridViewTextBoxColumn();
                    break;
            }
            column.Name = Name ?? _fieldName;
            column.DataPropertyName = _fieldName;
            column.HeaderText = _caption;
            column.MinimumWidth = Math.Max(2, MinWidth);
            column.Width = Math.Max(_width, column.MinimumWidth);
            column.FillWeight = Math.Max(1, _width);
            column.ToolTipText = ToolTip ?? string.Empty;
            column.SortMode = OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
            column.Tag = this;
            Column = column;
            ShowAppearance();
            return column;
        }

        private void ShowAppearance()
        {
            if (Column == null) return;
            if (AppearanceCell.Options.UseFont) Column.DefaultCellStyle.Font = AppearanceCell.Font;
            if (AppearanceCell.Options.UseForeColor) Column.DefaultCellStyle.ForeColor = AppearanceCell.ForeColor;
            if (AppearanceCell.Options.UseBackColor) Column.DefaultCellStyle.BackColor = AppearanceCell.BackColor;
            if (AppearanceHeader.Options.UseFont) Column.HeaderCell.Style.Font = AppearanceHeader.Font;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view) { _view = view; }

        public GridColumn this[string fieldName] => this.FirstOrDefault(x => x.FieldName == fieldName);

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns) Items.Add(column);
            foreach (var column in columns) column.View = _view;
            _view.SyncColumns();
        }

        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.View = _view; _view.SyncColumns(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); _view.SyncColumns(); }
        protected override void ClearItems() { foreach (var column in this) column.View = null; base.ClearItems(); _view.SyncColumns(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways }

    public enum ShowFilterPanelMode { Default, Never }

    /// <summary>
    /// A view of a grid control's data.
    /// </summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => _gridControl;
            set
            {
                if (_gridControl == value) return;
                _gridControl = value;
                OnGridControlChanged();
            }
        }

        protected virtual void OnGridControlChanged() { }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        internal FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }

        /// <summary>
        /// The arguments carry only the new handle. DevExpress's FocusedRowChangedEventArgs also
        /// carries PrevFocusedRowHandle.
        /// </summary>
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public enum DrawFocusRectStyle { None, RowFocus }

    /// <summary>
    /// Of these options, only ShowIndicator is applied, to the DataGridView's row headers. The rest
    /// are stored and have no effect, whereas in DevExpress ShowGroupPanel, which is on by default,
    /// shows the grouping area above the column headers.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        /// <summary>
        /// MultiSelectMode is never read, so the DataGridView keeps its own selection mode
        /// whichever value is chosen. Only MultiSelect reaches the grid.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        /// <summary>
        /// Neither option is read, so turning AllowSort off here leaves every column sortable
        /// unless its own OptionsColumn.AllowSort is False. In DevExpress, this switch turns
        /// sorting off for the whole view.
        /// </summary>
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool ShowDetailTabs { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public bool AllowZoomDetail { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Rows and columns of the grid control's data. A row handle is the DataGridView row index.
    /// </summary>
    public class GridView : BaseView
    {
        private int _updates, _focusedRowHandle = -1;
        private bool _syncing;
        private DataGridViewCell _editedCell;
        private object _editedValue;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Appearance.HeaderPanel.Changed += (s, e) => { if (GridControl != null && Appearance.HeaderPanel.Font != null) GridControl.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font; };
        }

        public GridColumnCollection Columns { get; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int ColumnPanelRowHeight { get; set; }
        public int RowHeight { get; set; }
        public int RowSeparatorHeight { get; set; }
        public int DetailHeight { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CancelEventHandler ShowingEditor;

        public object DataSource => GridControl?.DataSource;

        public int RowCount => GridControl?.Rows.Count ?? 0;

        public int DataRowCount => RowCount;

        public int FocusedRowHandle
        {
            // With no current cell, this stub gives -1. DevExpress gives
            // GridControl.InvalidRowHandle, a large negative number, when no row is focused.
            get => GridControl?.CurrentCell?.RowIndex ?? -1;
            set
            {
                var grid = GridControl;
                if (grid == null || value < 0 || value >= grid.Rows.Count) return;
                var cell = grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(x => x.Visible);
                if (cell != null) grid.CurrentCell = cell;
            }
        }

        public GridColumn FocusedColumn
        {
            get => GridControl?.CurrentCell?.OwningColumn?.Tag as GridColumn;
            set
            {
                var grid = GridControl;
                if (grid?.CurrentCell == null || value?.Column?.DataGridView != grid) return;
                grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[value.Column.Index];
            }
        }

        public object GetRow(int rowHandle)
        {
            var grid = GridControl;
            return grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count ? grid.Rows[rowHandle].DataBoundItem : null;
        }

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        /// <summary>
        /// This stub gives the grid row index unchanged. DevExpress maps the focused row handle to
        /// the row's index in the data source, and the two can differ once rows are sorted or
        /// grouped.
        /// </summary>
        public int GetFocusedDataSourceRowIndex() => FocusedRowHandle;

        /// <summary>
        /// Shows changes made to the data source's objects.
        /// </summary>
        public void RefreshData()
        {
            var grid = GridControl;
            if (grid?.DataSource == null) return;
            if (grid.BindingContext?[grid.DataSource] is CurrencyManager manager) manager.Refresh();
            grid.Invalidate();
        }

        /// <summary>
        /// Only the rows now on screen are measured, so wider values further down can still be cut
        /// off. DevExpress's BestFitColumns measures every row unless a limit on the number of rows
        /// is set.
        /// </summary>
        public void BestFitColumns() => GridControl?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

        /// <summary>
        /// Ends the cell edit in progress, its value written to the row.
        /// </summary>
        public void CloseEditor() => GridControl?.EndEdit();

        /// <summary>
        /// Writes the value held by the open cell editor to the row; the editor stays open.
        /// </summary>
        public bool PostEditor() => GridControl?.CommitEdit(DataGridViewDataErrorContexts.Commit) ?? true;

        public override void BeginInit() => _updates++;

        public override void EndInit()
        {
            if (_updates > 0) _updates--;
            SyncColumns();
        }

        protected override void OnGridControlChanged()
        {
            var grid = GridControl;
            if (grid == null) return;
            grid.CurrentCellChanged += (s, e) => OnCurrentCellChanged();
            grid.CurrentCellDirtyStateChanged += (s, e) => OnDirtyStateChanged();
            grid.CellValueChanged += (s, e) => OnCellValueChanged(e);
            grid.CellClick += (s, e) => OnCellClick(e);
            grid.CellBeginEdit += (s, e) => OnCellBeginEdit(e);
            grid.CellFormatting += (s, e) => OnCellFormatting(e);
            SyncColumns();
        }

        private void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (_syncing || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var cell = GridControl[e.ColumnIndex, e.RowIndex];
            // An edit that ends with the value it began with changes nothing.
            bool unchanged = cell == _editedCell && Equals(cell.Value, _editedValue);
            if (cell == _editedCell) _editedValue = cell.Value;
            if (unchanged) return;
            var column = GridControl.Columns[e.ColumnIndex].Tag as GridColumn;
            column?.ColumnEdit?.RaiseEditValueChanged(GridControl);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, GridControl[e.ColumnIndex, e.RowIndex].Value));
        }

        /// <summary>
        /// A popup container editor's cell drops down its popup control under the cell.
        /// </summary>
        private void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!(GridControl.Columns[e.ColumnIndex].Tag is GridColumn column) || !(column.ColumnEdit is RepositoryItemPopupContainerEdit popup) || popup.PopupControl == null) return;
            var cell = GridControl.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            Popups.Show(popup.PopupControl, GridControl.PointToScreen(new Point(cell.Left, cell.Bottom)), true, () => popup.RaiseClosed(GridControl));
        }

        private void OnCurrentCellChanged()
        {
            int row = FocusedRowHandle;
            if (row == _focusedRowHandle) return;
            _focusedRowHandle = row;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row));
        }

        /// <summary>
        /// Check boxes and combo boxes commit at once, so the value changes as soon as it is picked.
        /// </summary>
        private void OnDirtyStateChanged()
        {
            var grid = GridControl;
            var cell = grid.CurrentCell;
            // DataGridView raises the dirty-state event only when a cell turns dirty, so for a
            // text cell CellValueChanging fires once, at the first change of an edit. Check and
            // combo cells commit here, so they fire on each pick. DevExpress raises
            // CellValueChanging on every change of the editor's value.
            if (cell == null || !grid.IsCurrentCellDirty) return;
            var editing = grid.EditingControl is IDataGridViewEditingControl editor ? editor.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting) : cell.EditedFormattedValue;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(cell.RowIndex, cell.OwningColumn.Tag as GridColumn, editing));
            if (cell is DataGridViewCheckBoxCell || cell is DataGridViewComboBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            var column = GridControl.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column != null && (!column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || column.ColumnEdit?.ReadOnly == true))
            {
                e.Cancel = true;
                return;
            }
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
            _editedCell = GridControl[e.ColumnIndex, e.RowIndex];
            _editedValue = _editedCell.Value;
        }

        private void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0 || !(GridControl.Columns[e.ColumnIndex].Tag is GridColumn column) || e.Value == null || e.Value is Image) return;
            if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString))
            {
                e.Value = column.DisplayFormat.Format(e.Value);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Remakes the DataGridView columns from the visible grid columns, in VisibleIndex order.
        /// </summary>
        internal void SyncColumns()
        {
            var grid = GridControl;
            if (grid == null || _updates > 0 || _syncing) return;
            _syncing = true;
            try
            {
                // Without designed columns the grid keeps those made from its data.
                if (Columns.Count > 0)
                {
                    grid.AutoGenerateColumns = false;
                    grid.Columns.Clear();
                    foreach (var column in Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex < 0 ? int.MaxValue : x.VisibleIndex))
                    {
                        grid.Columns.Add(column.CreateColumn());
                    }
                }
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                if (RowHeight > 0) grid.RowTemplate.Height = RowHeight;
                if (ColumnPanelRowHeight > 0) grid.ColumnHeadersHeight = ColumnPanelRowHeight;
            }
            finally { _syncing = false; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    // Imported by FrmNgImage.cs; no type of it is used.
    internal static class NamespaceHolder { }
}

namespace DevExpress.XtraGrid.Scrolling
{
    // Imported by this project's code; no type of it is used.
    internal static class NamespaceHolder { }
}
