// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms, not served by any
// registry): the editors' Properties objects. They are property bags; the values an editor must
// show (read-only, items, ranges, captions, data source) raise PropertiesChanged, which the
// editor reads back.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;

        internal event EventHandler PropertiesChanged;

        protected void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => _readOnly; set { _readOnly = value; OnPropertiesChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public string NullText { get; set; } = string.Empty;
        public FormatInfo EditFormat { get; } = new FormatInfo();

        /// <summary>
        /// Raised by a grid when a cell edited with this item changes.
        /// </summary>
        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(object editor) => EditValueChanged?.Invoke(editor, EventArgs.Empty);

        /// <summary>
        /// Does nothing in this stub, so every property setter raises PropertiesChanged at once and
        /// EndInit raises it once more. DevExpress instead holds back change notification until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char _passwordChar;
        private bool _useSystemPasswordChar;
        private int _maxLength;

        public char PasswordChar { get => _passwordChar; set { _passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get => _useSystemPasswordChar; set { _useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public int MaxLength { get => _maxLength; set { _maxLength = value; OnPropertiesChanged(); } }
        public string NullValuePrompt { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnPropertiesChanged(); }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => _textEditStyle; set { _textEditStyle = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal _minValue, _maxValue, _increment = 1;
        private bool _isFloatValue = true;

        /// <summary>
        /// Both 0 (the default) means no limit.
        /// </summary>
        public decimal MinValue { get => _minValue; set { _minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get => _maxValue; set { _maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get => _increment; set { _increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get => _isFloatValue; set { _isFloatValue = value; OnPropertiesChanged(); } }
    }

    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnPropertiesChanged(); }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() { Items.Changed += (s, e) => OnPropertiesChanged(); }

        /// <summary>
        /// This Items list is separate from the inherited ComboBoxItemCollection, so code that
        /// reaches the item through a RepositoryItemComboBox reference sees an empty list. In
        /// DevExpress the image items are the combo box's own item collection.
        /// </summary>
        public new NotifyingCollection<ImageComboBoxItem> Items { get; } = new NotifyingCollection<ImageComboBoxItem>();
        public object LargeImages { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _displayMember = string.Empty, _valueMember = string.Empty;

        public object DataSource { get => _dataSource; set { _dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => _displayMember; set { _displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get => _valueMember; set { _valueMember = value; OnPropertiesChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public int PopupWidth { get; set; }
    }

    /// <summary>
    /// A cell editor that drops down PopupControl; Closed is raised when it closes.
    /// </summary>
    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }
        public bool CloseOnLostFocus { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;

        public event ClosedEventHandler Closed;

        internal void RaiseClosed(object editor) => Closed?.Invoke(editor, new ClosedEventArgs());
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        public Color NullColor { get; set; }
        public Color AutomaticColor { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars;
        private bool _wordWrap = true;

        public ScrollBars ScrollBars { get => _scrollBars; set { _scrollBars = value; OnPropertiesChanged(); } }
        public bool WordWrap { get => _wordWrap; set { _wordWrap = value; OnPropertiesChanged(); } }
    }

    public class BaseRepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;

        public string Caption { get => _caption; set { _caption = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit
    {
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int _columns;

        public RepositoryItemRadioGroup() { Items.Changed += (s, e) => OnPropertiesChanged(); }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        /// <summary>
        /// Items per row; 0 lays them out in one row.
        /// </summary>
        public int Columns { get => _columns; set { _columns = value; OnPropertiesChanged(); } }
        public int ColumnIndent { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public ImageOptions ErrorImageOptions { get; } = new ImageOptions();
        public bool ShowMenu { get; set; } = true;
    }

    /// <summary>
    /// A label under a track bar at a value.
    /// </summary>
    public class TrackBarLabel
    {
        public TrackBarLabel() { }

        public TrackBarLabel(string label, int value) { Label = label; Value = value; }

        public string Label { get; set; }
        public int Value { get; set; }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int _minimum, _maximum = 10, _smallChange = 1, _largeChange = 5, _tickFrequency = 1;

        public RepositoryItemTrackBar() { Labels.Changed += (s, e) => OnPropertiesChanged(); }

        public int Minimum { get => _minimum; set { _minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get => _maximum; set { _maximum = value; OnPropertiesChanged(); } }
        public int SmallChange { get => _smallChange; set { _smallChange = value; OnPropertiesChanged(); } }
        public int LargeChange { get => _largeChange; set { _largeChange = value; OnPropertiesChanged(); } }
        public int TickFrequency { get => _tickFrequency; set { _tickFrequency = value; OnPropertiesChanged(); } }
        public NotifyingCollection<TrackBarLabel> Labels { get; } = new NotifyingCollection<TrackBarLabel>();
        public bool ShowLabels { get; set; }
        public bool ShowValueToolTip { get; set; }
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        public VertAlignment Alignment { get; set; }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public bool AllowUseMiddleValue { get; set; }
        public int Middle { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    /// <summary>
    /// Input mask settings; kept, not enforced.
    /// </summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public bool BeepOnError { get; set; }
    }

    public class MaskSettings
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// Values go into a dictionary that nothing reads, so the mask they describe is never
        /// applied. In DevExpress these settings decide what the editor accepts.
        /// </summary>
        public void Set(string name, object value) => _values[name] = value;
    }
}
