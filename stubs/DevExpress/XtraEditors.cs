// Stand-in for DevExpress.XtraEditors (DevExpress WinForms, not served by any registry): forms,
// panels, labels, buttons and editors, each over the nearest Windows Forms control. An editor's
// EditValue follows the control's own value, and EditValueChanged is raised from the control's
// own change event (TextChanged, ValueChanged, CheckedChanged, SelectedIndexChanged).
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor keeps a Properties object from the repository namespace and copies its settings
    /// onto the Windows Forms control each time that object raises PropertiesChanged. Most editors
    /// hold their own EditValue and set a guard flag while they write it into the control, so the
    /// control's change handlers don't report the same change twice. Labels and buttons rebuild
    /// their image when ImageOptions raises Changed. Every tooltip goes through one shared ToolTip,
    /// and popups are hosted in a tool strip drop-down that gives its content back when it closes.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum ImageAlignToText { None, LeftCenter }

    public enum ImageLocation { Default, MiddleCenter, MiddleLeft }

    public enum LabelLineOrientation { Default, Vertical }

    public enum LineLocation { Default, Center }

    /// <summary>
    /// Something that gives controls a common look (a layout control); the stand-in keeps the
    /// reference only.
    /// </summary>
    public interface IStyleController { }

    /// <summary>
    /// What every DevExpress control has; the designers cast editors and buttons to it.
    /// </summary>
    public interface BaseControl
    {
        IStyleController StyleController { get; set; }
    }

    /// <summary>
    /// What every DevExpress editor has: its value and the event raised when it changes.
    /// </summary>
    public interface BaseEdit : BaseControl
    {
        object EditValue { get; set; }
        event EventHandler EditValueChanged;
    }

    /// <summary>
    /// Image settings of a label, button, group caption or tile element; Image and ImageIndex
    /// with Images are shown by the owner.
    /// </summary>
    public class ImageOptions
    {
        private Image _image;
        private int _imageIndex = -1;
        private object _images;

        internal event EventHandler Changed;

        public Image Image { get => _image; set { _image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public int ImageIndex { get => _imageIndex; set { _imageIndex = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public object Images { get => _images; set { _images = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public object ImageList { get => Images; set => Images = value; }
        /// <summary>
        /// Stored only: Shown never reads SvgImage, so a control given only an SVG image shows no
        /// image here, while DevExpress draws the SVG.
        /// </summary>
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location { get; set; }
        public Padding Padding { get; set; }
        public TileItemContentAlignment ImageAlignment { get; set; }
        public TileItemImageScaleMode ImageScaleMode { get; set; }
        public TileControlImageToTextAlignment ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }

        /// <summary>
        /// The image to show: Image, else Images[ImageIndex].
        /// </summary>
        internal Image Shown => _image ?? ImageCollection.GetImage(_images, _imageIndex);
    }

    /// <summary>
    /// The tooltips of every stand-in control, shared.
    /// </summary>
    internal static class Hints
    {
        private static ToolTip _toolTip;

        internal static void Set(Control control, string text)
        {
            if (_toolTip == null) _toolTip = new ToolTip();
            _toolTip.SetToolTip(control, text);
        }
    }

    /// <summary>
    /// Shows a control as a popup: a tool strip drop-down at a screen point.
    /// </summary>
    internal static class Popups
    {
        internal static ToolStripDropDown Show(Control content, Point screenPoint, bool autoClose, Action closed)
        {
            var size = content.Size;
            content.Visible = true;
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = autoClose };
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) =>
            {
                // The content goes back to no parent, so it can be shown again.
                dropDown.Items.Remove(host);
                host.Control.Parent = null;
                closed?.Invoke();
                dropDown.BeginInvoke(new Action(dropDown.Dispose));
            };
            dropDown.Show(screenPoint);
            return dropDown;
        }
    }

    public class FormIconOptions
    {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
    }

    public class XtraForm : Form
    {
        /// <summary>
        /// Kept only: neither Image nor SvgImage here sets the form's Icon, while an XtraForm shows
        /// the IconOptions image in its title bar.
        /// </summary>
        public FormIconOptions IconOptions { get; } = new FormIconOptions();

        public Image BackgroundImageStore { get => BackgroundImage; set => BackgroundImage = value; }
        public ImageLayout BackgroundImageLayoutStore { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }
    }

    public class XtraUserControl : UserControl
    {
    }

    public class XtraScrollableControl : ScrollableControl
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance.BindTo(this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image ContentImage { get => BackgroundImage; set { BackgroundImage = value; BackgroundImageLayout = ImageLayout.None; } }
        /// <summary>
        /// Stored only: ContentImage is always drawn from the top-left corner (ImageLayout.None),
        /// whereas a DevExpress panel places it by this alignment.
        /// </summary>
        public ContentAlignment ContentImageAlignment { get; set; }

        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A panel with a caption, over a group box; ShowCaption false hides the caption.
    /// </summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private string _text = string.Empty;
        private bool _showCaption = true;

        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        /// <summary>
        /// Stored only: the group box keeps its usual frame whatever this is set to, unlike a
        /// DevExpress group, which can hide its border.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public bool ShowCaption
        {
            get => _showCaption;
            set { _showCaption = value; base.Text = value ? _text : string.Empty; }
        }

        public override string Text
        {
            get => _text;
            set { _text = value ?? string.Empty; base.Text = _showCaption ? _text : string.Empty; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label, BaseControl
    {
        private LabelAutoSizeMode _autoSizeMode;
        private string _toolTip;

        /// <summary>
        /// Sized to its text unless AutoSizeMode says otherwise.
        /// </summary>
        public LabelControl()
        {
            AutoSize = true;
            Appearance.BindTo(this);
            Appearance.Changed += (s, e) => ShowImage();
            ImageOptions.Changed += (s, e) => ShowImage();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public ImageAlignToText ImageAlignToText { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// LineColor, LineLocation, LineOrientation and LineVisible are stored only here, so no
        /// line is drawn beside the text, as a DevExpress label does when LineVisible is set.
        /// </summary>
        public Color LineColor { get; set; }
        public LineLocation LineLocation { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public bool LineVisible { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => _autoSizeMode;
            set { _autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        public string ToolTip { get => _toolTip; set { _toolTip = value; Hints.Set(this, value); } }

        private void ShowImage()
        {
            Image = ImageOptions.Shown ?? Appearance.Image ?? ImageCollection.GetImage(ImageOptions.Images, Appearance.ImageIndex);
            if (Image != null) ImageAlign = string.IsNullOrEmpty(Text) ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
        }
    }

    /// <summary>
    /// A label whose text is a link; clicking it raises HyperlinkClick.
    /// </summary>
    public class HyperlinkLabelControl : LinkLabel, BaseControl
    {
        public IStyleController StyleController { get; set; }

        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            // Link is always the whole Text here, and the label shows any markup in its text as
            // plain text. A DevExpress hyperlink label gives the target of the href tag that was
            // clicked.
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = Text });
        }
    }

    public class SimpleButton : Button, BaseControl
    {
        public SimpleButton()
        {
            // A caption is drawn in the button's height less its padding; Mono leaves it out when
            // it does not fit (a 21-pixel button), so the padding gives it that room back.
            Padding = new Padding(0, -3, 0, -3);
            Appearance.BindTo(this);
            ImageOptions.Changed += (s, e) => ShowImage();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public BorderStyles ButtonStyle { get; set; }
        /// <summary>
        /// Stored only: the button still takes focus when clicked or tabbed to, unlike a DevExpress
        /// button with AllowFocus false.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public string ToolTip { get => _toolTip; set { _toolTip = value; Hints.Set(this, value); } }
        private string _toolTip;

        public ImageLocation ImageLocation
        {
            get => ImageOptions.Location;
            set { ImageOptions.Location = value; ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter; }
        }

        /// <summary>
        /// An <see cref="ImageCollection"/> or a Windows Forms image list; with ImageIndex it gives
        /// the button's image (none when the index is past the end).
        /// </summary>
        public new object ImageList { get => ImageOptions.Images; set => ImageOptions.Images = value; }

        public new int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }

        private void ShowImage()
        {
            Image = ImageOptions.Shown;
            if (Image != null && ImageOptions.Location == ImageLocation.Default && !string.IsNullOrEmpty(Text))
            {
                ImageAlign = ContentAlignment.MiddleLeft;
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }
    }

    /// <summary>
    /// A button with a drop-down part; the stand-in is the button, and a click shows its
    /// DropDownControl (a popup menu) below it.
    /// </summary>
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }

        /// <summary>
        /// Any click on the button raises Click and then opens the menu. A DevExpress drop-down
        /// button opens it only from its arrow part, unless it is set to act as a drop-down.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            (DropDownControl as XtraBars.PopupMenu)?.ShowPopup(PointToScreen(new Point(0, Height)));
        }
    }

    /// <summary>
    /// A button that stays down when clicked, over a check box shown as a button.
    /// </summary>
    public class CheckButton : CheckBox
    {
        public CheckButton() { Appearance = System.Windows.Forms.Appearance.Button; }
    }

    /// <summary>
    /// A text editor over a text box. EditValue is what was set until the user types, then the text.
    /// </summary>
    public class TextEdit : TextBox, BaseEdit
    {
        private object _editValue;
        private bool _settingValue;
        private string _toolTip;

        public TextEdit()
        {
            AutoSize = false;
            Properties = CreateProperties();
            Properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            Properties.Appearance.BindTo(this);
        }

        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        public RepositoryItemTextEdit Properties { get; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => _toolTip; set { _toolTip = value; Hints.Set(this, value); } }
        public ToolTipIconType ToolTipIconType { get; set; }

        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                _settingValue = true;
                try { Text = FormatValue(value); }
                finally { _settingValue = false; }
                OnEditValueChanged();
            }
        }

        protected virtual string FormatValue(object value) => value?.ToString() ?? string.Empty;

        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_settingValue || Equals(_editValue?.ToString() ?? string.Empty, Text)) return;
            _editValue = Text;
            OnEditValueChanged();
        }

        protected virtual void OnPropertiesChanged()
        {
            ReadOnly = Properties.ReadOnly;
            PasswordChar = Properties.PasswordChar;
            UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
        }
    }

    /// <summary>
    /// A text editor with buttons at its right; a click on one raises ButtonClick.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick;

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) ReadOnly = true;
            foreach (var old in Controls.OfType<Button>().ToArray()) old.Dispose();
            foreach (var button in Properties.Buttons)
            {
                var editorButton = button;
                var control = new Button { Text = string.IsNullOrEmpty(button.Caption) ? "…" : button.Caption, Dock = DockStyle.Right, Width = 24, Cursor = Cursors.Default };
                control.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(editorButton));
                Controls.Add(control);
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
        }

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ScrollBars = Properties.ScrollBars;
            WordWrap = Properties.WordWrap;
        }
    }

    /// <summary>
    /// A colour editor: shows its colour; a click opens the colour dialog.
    /// </summary>
    public class ColorPickEditBase : TextEdit
    {
        private Color _color;

        public ColorPickEditBase() { ReadOnly = true; Cursor = Cursors.Hand; }

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemColorEdit();

        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;

        public Color Color { get => _color; set => EditValue = value; }

        public override object EditValue
        {
            get => _color;
            set
            {
                var color = value is Color c ? c : Color.Empty;
                if (color == _color) return;
                _color = color;
                BackColor = color.IsEmpty || color.A < 255 ? SystemColors.Window : color;
                base.EditValue = color;
            }
        }

        protected override string FormatValue(object value) => value is Color c && !c.IsEmpty ? c.Name : string.Empty;

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ReadOnly = true;
        }

        /// <summary>
        /// Opens the Windows Forms colour dialog, while a DevExpress colour editor opens its own
        /// drop-down palette.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = _color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) EditValue = dialog.Color;
            }
        }
    }

    public class ColorPickEdit : ColorPickEditBase
    {
    }

    /// <summary>
    /// A number editor over a numeric up-down. No MinValue/MaxValue (both 0) means no limit.
    /// </summary>
    public class SpinEdit : NumericUpDown, BaseEdit
    {
        private string _toolTip;

        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            Properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            Properties.Appearance.BindTo(this);
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => _toolTip; set { _toolTip = value; Hints.Set(this, value); } }
        public ToolTipIconType ToolTipIconType { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => Value;
            set
            {
                var number = value == null || value is DBNull ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                ShowDecimals(number);
                base.Value = Math.Max(Minimum, Math.Min(Maximum, number));
            }
        }

        /// <summary>A value outside the limits is taken to the nearest limit, as EditValue.</summary>
        public new decimal Value { get => base.Value; set => EditValue = value; }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Mono's up-down keeps ChangingText set when an update writes the text already shown, and
        /// then takes the next typed change (a number typed over the selected one) for its own.
        /// </summary>
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }

        private void ShowDecimals(decimal number)
        {
            if (!Properties.IsFloatValue) return;
            int scale = (decimal.GetBits(number)[3] >> 16) & 0xFF;
            if (scale > DecimalPlaces) DecimalPlaces = Math.Min(scale, 6);
        }

        private void OnPropertiesChanged()
        {
            ReadOnly = Properties.ReadOnly;
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            Minimum = limited ? Properties.MinValue : decimal.MinValue;
            Maximum = limited ? Math.Max(Properties.MinValue, Properties.MaxValue) : decimal.MaxValue;
            Increment = Properties.Increment;
            if (Properties.IsFloatValue) ShowDecimals(Properties.Increment);
            else DecimalPlaces = 0;
        }
    }

    /// <summary>
    /// A drop-down list over a combo box; the list is Properties.Items. EditValue is the selected
    /// item (or the typed text).
    /// </summary>
    public class ComboBoxEdit : ComboBox, BaseEdit
    {
        private object _editValue;
        private bool _settingValue;
        private string _toolTip;

        public ComboBoxEdit()
        {
            Properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            Properties.Appearance.BindTo(this);
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => _toolTip; set { _toolTip = value; Hints.Set(this, value); } }
        public ToolTipIconType ToolTipIconType { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                _settingValue = true;
                try
                {
                    int index = value == null ? -1 : Items.IndexOf(value);
                    if (index < 0 && value != null) index = Items.IndexOf(value.ToString());
                    SelectedIndex = index;
                    if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList) Text = value?.ToString() ?? string.Empty;
                }
                finally { _settingValue = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!_settingValue && SelectedIndex >= 0 && !Equals(_editValue, SelectedItem))
            {
                _editValue = SelectedItem;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_settingValue || DropDownStyle == ComboBoxStyle.DropDownList || SelectedIndex >= 0 || Equals(_editValue?.ToString(), Text)) return;
            _editValue = Text;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnPropertiesChanged()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            Enabled = !Properties.ReadOnly;
            MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            _settingValue = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                foreach (var item in Properties.Items) Items.Add(item);
                EndUpdate();
                int index = _editValue == null ? -1 : Items.IndexOf(_editValue);
                if (index >= 0) SelectedIndex = index;
            }
            finally { _settingValue = false; }
        }
    }

    /// <summary>
    /// A drop-down of a data source's rows over a combo box: shows DisplayMember, EditValue is the
    /// ValueMember of the selected row.
    /// </summary>
    public class LookUpEdit : ComboBox, BaseEdit
    {
        private object _editValue;
        private bool _settingValue;
        private string _toolTip;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            Properties.Appearance.BindTo(this);
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => _toolTip; set { _toolTip = value; Hints.Set(this, value); } }
        public ToolTipIconType ToolTipIconType { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowValue()
        {
            _settingValue = true;
            try
            {
                if (_editValue == null) SelectedIndex = -1;
                else if (string.IsNullOrEmpty(ValueMember)) SelectedItem = _editValue;
                else SelectedValue = _editValue;
            }
            catch (ArgumentException) { }
            finally { _settingValue = false; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_settingValue || SelectedIndex < 0) return;
            var value = string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
            if (Equals(_editValue, value)) return;
            _editValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            ShowValue();
        }

        private void OnPropertiesChanged()
        {
            Enabled = !Properties.ReadOnly;
            if (ReferenceEquals(DataSource, Properties.DataSource) && DisplayMember == Properties.DisplayMember && ValueMember == Properties.ValueMember) return;
            _settingValue = true;
            try
            {
                DataSource = null;
                DisplayMember = Properties.DisplayMember;
                ValueMember = Properties.ValueMember;
                DataSource = Properties.DataSource;
            }
            finally { _settingValue = false; }
            ShowValue();
        }
    }

    public class CheckEdit : CheckBox, BaseEdit
    {
        public CheckEdit()
        {
            Properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            Properties.Appearance.BindTo(this);
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public IStyleController StyleController { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => Checked;
            set => Checked = value is bool b ? b : value != null && !(value is DBNull) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnPropertiesChanged()
        {
            if (Properties.Caption != null) Text = Properties.Caption;
            AutoCheck = !Properties.ReadOnly;
        }
    }

    /// <summary>
    /// A group of radio buttons, one per Properties.Items entry, laid out in Properties.Columns
    /// columns. EditValue is the checked item's Value; a value set before the items are added
    /// checks its item when they come.
    /// </summary>
    public class RadioGroup : Panel, BaseEdit, ISupportInitialize
    {
        private int _selectedIndex = -1;
        private object _editValue;
        private bool _building;

        public RadioGroup()
        {
            Properties.PropertiesChanged += (s, e) => Rebuild();
            Properties.Appearance.BindTo(this);
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public IStyleController StyleController { get; set; }
        public object MenuManager { get; set; }

        public event EventHandler EditValueChanged;
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (value < -1 || value >= Properties.Items.Count) value = -1;
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                _editValue = value >= 0 ? Properties.Items[value].Value : null;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get => _editValue;
            set
            {
                SelectedIndex = Properties.Items.GetItemIndexByValue(value);
                _editValue = value;
            }
        }

        private void Rebuild()
        {
            if (_selectedIndex < 0 && _editValue != null) _selectedIndex = Properties.Items.GetItemIndexByValue(_editValue);
            _building = true;
            SuspendLayout();
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var item = Properties.Items[i];
                int index = i;
                var button = new RadioButton { Text = item.Description, Enabled = item.Enabled && !Properties.ReadOnly, Checked = i == _selectedIndex, AutoCheck = false };
                button.Click += (s, e) => SelectedIndex = index;
                item.Changed -= OnItemChanged;
                item.Changed += OnItemChanged;
                Controls.Add(button);
            }
            ResumeLayout(false);
            _building = false;
            PerformLayout();
        }

        private void OnItemChanged(object sender, EventArgs e)
        {
            int index = Properties.Items.IndexOf((RadioGroupItem)sender);
            if (index >= 0 && index < Controls.Count) Controls[index].Text = ((RadioGroupItem)sender).Description;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_building || Controls.Count == 0) return;
            int columns = Properties.Columns > 0 ? Properties.Columns : Controls.Count;
            int rows = (Controls.Count + columns - 1) / columns;
            var area = DisplayRectangle;
            int width = Math.Max(1, area.Width / columns), height = Math.Max(1, area.Height / rows);
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Bounds = new Rectangle(area.X + (i % columns) * width + 4, area.Y + (i / columns) * height, width - 4, height);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TrackBarControl : TrackBar
    {
        public TrackBarControl()
        {
            Properties = CreateProperties();
            Properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            // Mono's TrackBar raises ValueChanged without calling OnValueChanged.
            ValueChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual RepositoryItemTrackBar CreateProperties() => new RepositoryItemTrackBar();

        public RepositoryItemTrackBar Properties { get; }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// A value outside the range widens the range, as the designers set the value before the
        /// range.
        /// </summary>
        public object EditValue
        {
            get => Value;
            set
            {
                int number = value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
                if (number > Maximum) Maximum = number;
                if (number < Minimum) Minimum = number;
                Value = number;
            }
        }

        private void OnPropertiesChanged()
        {
            SetRange(Properties.Minimum, Math.Max(Properties.Minimum, Properties.Maximum));
            SmallChange = Properties.SmallChange;
            LargeChange = Properties.LargeChange;
            TickFrequency = Math.Max(1, Properties.TickFrequency);
            Enabled = !Properties.ReadOnly;
        }
    }

    public class ZoomTrackBarControl : TrackBarControl
    {
        protected override RepositoryItemTrackBar CreateProperties() => new RepositoryItemZoomTrackBar();

        public new RepositoryItemZoomTrackBar Properties => (RepositoryItemZoomTrackBar)base.Properties;
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public int ItemCount => Items.Count;

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// An entry of an image list box: its value and the index of its image.
    /// </summary>
    internal class ImageListBoxItem
    {
        public ImageListBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }

        public object Value { get; }
        public int ImageIndex { get; }

        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// The entries of an image list box, added by value and image index.
    /// </summary>
    public class ImageListBoxItemCollection
    {
        private readonly ListBox.ObjectCollection _items;

        internal ImageListBoxItemCollection(ListBox.ObjectCollection items) { _items = items; }

        public void Add(object value, int imageIndex) => _items.Add(new ImageListBoxItem(value, imageIndex));

        public void Clear() => _items.Clear();

        public int IndexOf(object value)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                if (Equals(((ImageListBoxItem)_items[i]).Value, value)) return i;
            }
            return -1;
        }
    }

    /// <summary>
    /// A list box whose entries show an image of ImageList beside their value.
    /// </summary>
    public class ImageListBoxControl : ListBoxControl
    {
        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            Items = new ImageListBoxItemCollection(base.Items);
        }

        public new ImageListBoxItemCollection Items { get; }
        public object ImageList { get; set; }
        public new object SelectedValue => (SelectedItem as ImageListBoxItem)?.Value;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && base.Items[e.Index] is ImageListBoxItem item)
            {
                var image = ImageCollection.GetImage(ImageList, item.ImageIndex);
                int x = e.Bounds.X + 2;
                if (image != null)
                {
                    e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height));
                    x += e.Bounds.Height + 4;
                }
                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(x, e.Bounds.Y), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A panel shown in a popup by a popup container editor.
    /// </summary>
    public class PopupContainerControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Two panels with a splitter, over a split container.
    /// </summary>
    public class SplitContainerControl : SplitContainer
    {
    }

    /// <summary>
    /// Every overload goes straight to the Windows Forms MessageBox, so the system box is shown
    /// rather than the skinned form that XtraMessageBox shows.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    // Imported by this project's code; no type of it is used.
    internal static class NamespaceHolder { }
}
