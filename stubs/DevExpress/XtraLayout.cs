// Stand-in for DevExpress.XtraLayout (DevExpress WinForms, not served by any registry): the layout
// control as a panel that places its items where the designer put them. Each item's Location and
// Size are in its group's coordinates; an item shows its control after its caption (Text, in
// TextSize), a group with borders is a group box, a tabbed group a tab control of its pages.
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public enum TextAlignModeItem { UseParentOptions, CustomSize }

    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AutoSize }

    public class OptionsPrintBase
    {
        public AppearanceObject AppearanceItem { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemControl { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemText { get; } = new AppearanceObject();
    }

    public class OptionsToolTip
    {
        public string ToolTip { get; set; }
    }

    public class OptionsItemText
    {
        public TextAlignModeGroup TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>
    /// A place in a layout: where it is, its size and caption. Changes lay the layout out again.
    /// </summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private string _text;
        private Point _location;
        private Size _size;
        private LayoutVisibility _visibility;
        private bool _textVisible = true;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        /// <summary>
        /// Kept only: nothing in this stub highlights an item under the mouse, unlike DevExpress,
        /// where AllowHotTrack makes the hovered item light up.
        /// </summary>
        public bool AllowHotTrack { get; set; }
        /// <summary>
        /// MinSize, MaxSize and SizeConstraintsType are kept only. ArrangeGroup places each item at
        /// its Location and Size exactly as set, where DevExpress keeps items within these
        /// constraints when the layout is resized.
        /// </summary>
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2, 2, 2, 2);
        public Utils.Padding Spacing { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public OptionsPrintBase OptionsPrint { get; } = new OptionsPrintBase();
        /// <summary>
        /// The tooltip text is stored but never shown in this stub, unlike DevExpress, which shows
        /// it when the pointer rests on the item.
        /// </summary>
        public OptionsToolTip OptionsToolTip { get; } = new OptionsToolTip();
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemCaptionDisabled { get; } = new AppearanceObject();

        public string Text { get => _text; set { _text = value; Changed(); } }
        public bool TextVisible { get => _textVisible; set { _textVisible = value; Changed(); } }
        public Point Location { get => _location; set { _location = value; Changed(); } }
        public Size Size { get => _size; set { _size = value; Changed(); } }
        public LayoutVisibility Visibility { get => _visibility; set { _visibility = value; Changed(); } }

        internal LayoutGroup Parent { get; set; }

        internal virtual LayoutControl Owner => Parent?.Owner;

        protected void Changed() => Owner?.Arrange();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;

        public Control Control { get => _control; set { _control = value; Changed(); } }
        public ContentAlignment ControlAlignment { get; set; }
        /// <summary>
        /// Kept only: the caption here takes TextSize's width when it is set, else its measured
        /// width, whatever this mode says. In DevExpress, UseParentOptions lets the group align the
        /// captions of its items.
        /// </summary>
        public TextAlignModeItem TextAlignMode { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
    }

    public class SimpleLabelItem : BaseLayoutItem
    {
    }

    public class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator() { TextVisible = false; }
    }

    /// <summary>
    /// A set of items laid out together.
    /// </summary>
    public class LayoutGroup : BaseLayoutItem
    {
        private bool _groupBordersVisible = true;

        public LayoutGroup() { Items = new BaseItemCollection(this); }

        public BaseItemCollection Items { get; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        /// <summary>
        /// Kept only: this stub draws no expand button and a group never collapses, unlike
        /// DevExpress.
        /// </summary>
        public bool ExpandButtonVisible { get; set; }
        public bool GroupBordersVisible { get => _groupBordersVisible; set { _groupBordersVisible = value; Changed(); } }

        internal LayoutControl RootOf { get; set; }

        internal override LayoutControl Owner => RootOf ?? base.Owner;
    }

    public class LayoutControlGroup : LayoutGroup
    {
    }

    /// <summary>
    /// Groups shown as the pages of a tab control.
    /// </summary>
    public class TabbedControlGroup : LayoutGroup
    {
        private int _selectedTabPageIndex;

        public TabbedControlGroup() { TabPages = new BaseItemCollection(this); }

        public BaseItemCollection TabPages { get; }

        public int SelectedTabPageIndex
        {
            get => _selectedTabPageIndex;
            set { _selectedTabPageIndex = value; if (View != null && value >= 0 && value < View.TabCount) View.SelectedIndex = value; }
        }

        public LayoutGroup SelectedTabPage
        {
            get => _selectedTabPageIndex >= 0 && _selectedTabPageIndex < TabPages.Count ? TabPages[_selectedTabPageIndex] as LayoutGroup : null;
            set => SelectedTabPageIndex = TabPages.IndexOf(value);
        }

        internal TabControl View { get; set; }
    }

    /// <summary>
    /// A panel that lays out the items of its Root group (and hides its HiddenItems); the
    /// designer's controls are placed in the items that name them.
    /// </summary>
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        private LayoutControlGroup _root;
        private int _updates;
        private bool _arranging;
        private readonly Dictionary<BaseLayoutItem, Control> _views = new Dictionary<BaseLayoutItem, Control>();

        public LayoutControl()
        {
            AutoScroll = true;
            HiddenItems = new BaseItemCollection(null);
        }

        /// <summary>
        /// Kept only: this stub offers no customization form or menu, unlike DevExpress, where this
        /// setting lets the user rearrange the layout at run time.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public BaseItemCollection HiddenItems { get; }

        public LayoutControlGroup Root
        {
            get => _root;
            set
            {
                if (_root != null) _root.RootOf = null;
                _root = value;
                if (value != null) value.RootOf = this;
                Arrange();
            }
        }

        /// <summary>
        /// Every item: the root, its items and groups at any depth, and the hidden items.
        /// </summary>
        public IEnumerable<BaseLayoutItem> Items => (_root == null ? Enumerable.Empty<BaseLayoutItem>() : Flatten(_root)).Concat(HiddenItems).ToList();

        private static IEnumerable<BaseLayoutItem> Flatten(BaseLayoutItem item)
        {
            yield return item;
            if (item is LayoutGroup group)
            {
                var children = group is TabbedControlGroup tabbed ? tabbed.TabPages.Concat(tabbed.Items) : group.Items;
                foreach (var child in children.SelectMany(Flatten)) yield return child;
            }
        }

        public void BeginInit() => _updates++;

        public void EndInit()
        {
            if (_updates > 0) _updates--;
            Arrange();
        }

        internal void Arrange()
        {
            if (_updates > 0 || _arranging || _root == null) return;
            _arranging = true;
            SuspendLayout();
            try
            {
                foreach (var item in HiddenItems.OfType<LayoutControlItem>())
                {
                    if (item.Control != null) item.Control.Visible = false;
                }
                ArrangeGroup(_root, this, new Rectangle(Point.Empty, _root.Size.IsEmpty ? ClientSize : _root.Size));
            }
            finally
            {
                ResumeLayout(true);
                _arranging = false;
            }
        }

        /// <summary>
        /// Places a group's items in a container: content offset by half the width the group has
        /// beyond its items, the rest of its height above them (caption, borders).
        /// </summary>
        private void ArrangeGroup(LayoutGroup group, Control container, Rectangle area)
        {
            var items = group.Items.Where(x => x.Visibility != LayoutVisibility.Never).ToList();
            int width = items.Count == 0 ? 0 : items.Max(x => x.Location.X + x.Size.Width);
            int height = items.Count == 0 ? 0 : items.Max(x => x.Location.Y + x.Size.Height);
            int dx = Math.Max(0, (area.Width - width) / 2);
            int dy = Math.Max(0, area.Height - height - dx);
            foreach (var item in group.Items)
            {
                var bounds = new Rectangle(area.X + dx + item.Location.X, area.Y + dy + item.Location.Y, item.Size.Width, item.Size.Height);
                ArrangeItem(item, container, bounds, item.Visibility != LayoutVisibility.Never);
            }
        }

        /// <summary>
        /// Each group with borders becomes a GroupBox here, each tabbed group a TabControl and each
        /// caption a Label, all as child controls. DevExpress's layout control paints groups and
        /// captions itself and sizes items with its own layout engine.
        /// </summary>
        private void ArrangeItem(BaseLayoutItem item, Control container, Rectangle bounds, bool visible)
        {
            switch (item)
            {
                case TabbedControlGroup tabbed:
                    var tabs = (TabControl)View(item, () => new TabControl());
                    tabbed.View = tabs;
                    Place(tabs, container, bounds, visible);
                    for (int i = 0; i < tabbed.TabPages.Count; i++)
                    {
                        var page = (LayoutGroup)tabbed.TabPages[i];
                        var tabPage = (TabPage)View(page, () => new TabPage());
                        tabPage.Text = page.Text ?? string.Empty;
                        if (tabPage.Parent != tabs) tabs.TabPages.Add(tabPage);
                        ArrangeGroup(page, tabPage, new Rectangle(Point.Empty, page.Size));
                    }
                    if (tabbed.SelectedTabPageIndex >= 0 && tabbed.SelectedTabPageIndex < tabs.TabCount) tabs.SelectedIndex = tabbed.SelectedTabPageIndex;
                    break;
                case LayoutGroup group when group.GroupBordersVisible && group != _root:
                    var box = (GroupBox)View(item, () => new GroupBox());
                    box.Text = group.TextVisible ? group.Text ?? string.Empty : string.Empty;
                    Place(box, container, bounds, visible);
                    ArrangeGroup(group, box, new Rectangle(Point.Empty, bounds.Size));
                    break;
                case LayoutGroup group:
                    ArrangeGroup(group, container, bounds);
                    break;
                case LayoutControlItem controlItem:
                    var inner = Inset(bounds, item.Padding);
                    int caption = 0;
                    if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
                    {
                        var label = (Label)View(item, () => new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft });
                        label.Text = item.Text;
                        // Only the caption font is taken from AppearanceItemCaption. Its colours,
                        // and all of AppearanceItemCaptionDisabled, have no effect in this stub,
                        // unlike DevExpress, which applies them.
                        if (item.AppearanceItemCaption.Font != null) label.Font = item.AppearanceItemCaption.Font;
                        caption = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, label.Font).Width;
                        Place(label, container, new Rectangle(inner.X, inner.Y, caption, inner.Height), visible);
                        caption += controlItem.TextToControlDistance;
                    }
                    else if (_views.TryGetValue(item, out var oldLabel))
                    {
                        oldLabel.Visible = false;
                    }
                    if (controlItem.Control != null)
                    {
                        Place(controlItem.Control, container, new Rectangle(inner.X + caption, inner.Y, Math.Max(1, inner.Width - caption), inner.Height), visible);
                    }
                    break;
                case SimpleLabelItem _:
                    var text = (Label)View(item, () => new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft });
                    text.Text = item.Text ?? string.Empty;
                    Place(text, container, Inset(bounds, item.Padding), visible);
                    break;
                case SimpleSeparator _:
                    var line = View(item, () => new Label { BorderStyle = BorderStyle.Fixed3D });
                    var center = bounds.Width >= bounds.Height ? new Rectangle(bounds.X, bounds.Y + bounds.Height / 2, bounds.Width, 2) : new Rectangle(bounds.X + bounds.Width / 2, bounds.Y, 2, bounds.Height);
                    Place(line, container, center, visible);
                    break;
            }
        }

        private Control View(BaseLayoutItem item, Func<Control> create)
        {
            if (!_views.TryGetValue(item, out var view))
            {
                view = create();
                _views[item] = view;
            }
            return view;
        }

        private static void Place(Control control, Control container, Rectangle bounds, bool visible)
        {
            if (control.Parent != container) container.Controls.Add(control);
            control.Bounds = bounds;
            control.Visible = visible;
        }

        private static Rectangle Inset(Rectangle bounds, Utils.Padding padding)
        {
            return new Rectangle(bounds.X + padding.Left, bounds.Y + padding.Top, Math.Max(1, bounds.Width - padding.Left - padding.Right), Math.Max(1, bounds.Height - padding.Top - padding.Bottom));
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never }

    /// <summary>
    /// Spacing around an item, in the order left, right, top, bottom.
    /// </summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        internal int Left { get; }
        internal int Right { get; }
        internal int Top { get; }
        internal int Bottom { get; }
    }

    /// <summary>
    /// The items of a group (or a tabbed group's pages); adding one makes the group its parent.
    /// </summary>
    public class BaseItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutGroup _group;

        internal BaseItemCollection(LayoutGroup group) { _group = group; }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (var item in items) Add(item);
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            base.InsertItem(index, item);
            if (_group != null) item.Parent = _group;
            _group?.Owner?.Arrange();
        }
    }
}
