// Stand-in for DevExpress.XtraBars (DevExpress WinForms, not served by any registry): bar items,
// bar managers, bars and popup menus. A bar item is a component; every place it is linked (a bar,
// a ribbon page group, a popup menu) shows it as a Windows Forms tool strip item, whose Click
// raises the item's ItemClick.
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public enum BarButtonStyle { Default, DropDown, Check }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item) { Item = item; }

        public BarItem Item { get; }
    }

    /// <summary>
    /// A command of bars, ribbons and menus. Caption, Enabled and Visibility show on every tool
    /// strip item made for its links.
    /// </summary>
    public class BarItem : Component
    {
        private string _caption = string.Empty;
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private readonly List<ToolStripItem> _views = new List<ToolStripItem>();

        public BarItem()
        {
            ItemAppearance.Normal.Changed += (s, e) => UpdateViews();
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public StateAppearances ItemAppearance { get; } = new StateAppearances();

        public string Caption { get => _caption; set { _caption = value ?? string.Empty; UpdateViews(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; UpdateViews(); } }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemDoubleClick;

        public void PerformClick() => OnClick(null);

        internal virtual void OnClick(BarItemLink link)
        {
            if (!_enabled) return;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        /// <summary>
        /// A new tool strip item showing this item for one link.
        /// </summary>
        internal ToolStripItem CreateView(BarItemLink link)
        {
            var view = CreateStripItem(link);
            view.Tag = link;
            view.DoubleClickEnabled = true;
            view.DoubleClick += (s, e) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this));
            view.Disposed += (s, e) => _views.Remove(view);
            _views.Add(view);
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem CreateStripItem(BarItemLink link)
        {
            var view = new ToolStripButton();
            view.Click += (s, e) => OnClick(link);
            return view;
        }

        internal void Refresh() => UpdateViews();

        protected void UpdateViews()
        {
            foreach (var view in _views.ToArray()) UpdateView(view);
        }

        protected virtual void UpdateView(ToolStripItem view)
        {
            if (!(view is ToolStripControlHost)) view.Text = _caption;
            view.Enabled = _enabled && ((view.Tag as BarItemLink)?.Owner?.Enabled ?? true);
            view.Visible = _visibility != BarItemVisibility.Never;
            if (ItemAppearance.Normal.Options.UseFont && ItemAppearance.Normal.Font != null) view.Font = ItemAppearance.Normal.Font;
        }
    }

    /// <summary>
    /// A key combination of a bar item; kept, not handled.
    /// </summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }

        internal Keys Key { get; }
    }

    public class BarButtonItem : BarItem
    {
        private bool _down;

        public BarShortcut ItemShortcut { get; set; }

        /// <summary>
        /// Pressed state, shown as a checked button.
        /// </summary>
        public bool Down { get => _down; set { _down = value; UpdateViews(); } }

        /// <summary>
        /// Check: a click toggles Down before ItemClick. DropDown: the button has an arrow that
        /// shows DropDownControl (a popup menu) below it.
        /// </summary>
        public BarButtonStyle ButtonStyle { get; set; }

        public PopupMenu DropDownControl { get; set; }

        internal override void OnClick(BarItemLink link)
        {
            if (Enabled && ButtonStyle == BarButtonStyle.Check) Down = !Down;
            base.OnClick(link);
        }

        protected override ToolStripItem CreateStripItem(BarItemLink link)
        {
            if (ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null) return base.CreateStripItem(link);
            var view = new ToolStripSplitButton();
            view.ButtonClick += (s, e) => OnClick(link);
            view.DropDownOpening += (s, e) =>
            {
                foreach (ToolStripItem item in view.DropDownItems.Cast<ToolStripItem>().ToArray()) item.Dispose();
                view.DropDownItems.Clear();
                view.DropDownItems.AddRange(DropDownControl.ItemLinks.CreateViews().Select(PopupMenu.ToMenuItem).ToArray());
            };
            // A split button without items shows no arrow; the menu is filled as it opens.
            view.DropDownItems.Add(new ToolStripMenuItem());
            return view;
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripButton button) button.Checked = _down;
        }
    }

    /// <summary>
    /// A text shown in a bar, over a tool strip label.
    /// </summary>
    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// Raised by a click when the caption holds a link, <c>&lt;href=target&gt;text&lt;/href&gt;</c>.
        /// </summary>
        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override ToolStripItem CreateStripItem(BarItemLink link)
        {
            var view = new ToolStripLabel();
            view.Click += (s, e) => OnClick(link);
            return view;
        }

        internal override void OnClick(BarItemLink link)
        {
            base.OnClick(link);
            var match = System.Text.RegularExpressions.Regex.Match(Caption, "<href=([^>]*)>");
            if (Enabled && match.Success) HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = match.Groups[1].Value });
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            view.Text = System.Text.RegularExpressions.Regex.Replace(Caption, "<[^>]*>", string.Empty);
        }
    }

    /// <summary>
    /// An on/off switch, over a checkable tool strip button; a click toggles Checked and raises
    /// CheckedChanged and ItemClick.
    /// </summary>
    public class BarToggleSwitchItem : BarItem
    {
        private bool _checked;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                UpdateViews();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.OnClick(link);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ((ToolStripButton)view).Checked = _checked;
        }
    }

    /// <summary>
    /// An editor in a bar: a tool strip combo box for a combo box editor, else a tool strip text
    /// box. EditValue follows what is typed or chosen.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private RepositoryItem _edit;
        private bool _showing;

        public RepositoryItem Edit
        {
            get => _edit;
            set
            {
                if (_edit != null) _edit.PropertiesChanged -= OnEditChanged;
                _edit = value;
                if (_edit != null) _edit.PropertiesChanged += OnEditChanged;
                UpdateViews();
            }
        }

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                UpdateViews();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int EditWidth { get; set; } = 100;

        public event EventHandler EditValueChanged;

        private void OnEditChanged(object sender, EventArgs e) => UpdateViews();

        protected override ToolStripItem CreateStripItem(BarItemLink link)
        {
            ToolStripControlHost view = _edit is RepositoryItemComboBox ? (ToolStripControlHost)new ToolStripComboBox() : new ToolStripTextBox();
            // The typed text is posted as the edit value on Enter, on leaving the editor and on
            // picking a list item, not on every key.
            void Post() { if (!_showing) EditValue = view.Text; }
            view.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Post(); };
            view.Leave += (s, e) => Post();
            if (view is ToolStripComboBox combo) combo.SelectedIndexChanged += (s, e) => Post();
            return view;
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            _showing = true;
            try
            {
                view.Width = EditWidth;
                ((ToolStripControlHost)view).Control.MinimumSize = new Size(EditWidth, 0);
                if (view is ToolStripComboBox combo && _edit is RepositoryItemComboBox items)
                {
                    combo.Items.Clear();
                    foreach (var item in items.Items) combo.Items.Add(item);
                    combo.Enabled = Enabled && !items.ReadOnly;
                }
                if (view is ToolStripTextBox box) box.ReadOnly = _edit?.ReadOnly ?? false;
                view.Text = _editValue?.ToString() ?? string.Empty;
            }
            finally { _showing = false; }
        }
    }

    /// <summary>
    /// One place where an item is shown.
    /// </summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, BarItemLinkCollection owner) { Item = item; Owner = owner; }

        public BarItem Item { get; }

        internal BarItemLinkCollection Owner { get; }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> _links = new List<BarItemLink>();

        private bool _enabled = true;

        internal event EventHandler Changed;

        /// <summary>
        /// False disables every link (a disabled ribbon group).
        /// </summary>
        internal bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                foreach (var link in _links) link.Item.Refresh();
            }
        }

        public BarItemLink Add(BarItem item)
        {
            var link = new BarItemLink(item, this);
            _links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        public void Clear()
        {
            _links.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal IEnumerable<ToolStripItem> CreateViews() => _links.Select(x => x.Item.CreateView(x));

        public IEnumerator<BarItemLink> GetEnumerator() => _links.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A link as designers write it; adding one links its item.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }

        internal BarItem Item { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection _links;

        internal LinksInfo(BarItemLinkCollection links) { _links = links; }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (var info in infos) Add(info);
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            _links.Add(item.Item);
        }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    /// <summary>
    /// A toolbar of a bar manager, shown as a tool strip in the top dock control.
    /// </summary>
    public class Bar
    {
        public Bar() { LinksPersistInfo = new LinksInfo(ItemLinks); }

        public string BarName { get; set; }
        internal BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }
        public StateAppearances BarAppearance { get; } = new StateAppearances();

        internal ToolStrip CreateView()
        {
            var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Text = BarName };
            strip.Items.AddRange(ItemLinks.CreateViews().ToArray());
            BarAppearance.Normal.Changed += (s, e) => { if (BarAppearance.Normal.Font != null) strip.Font = BarAppearance.Normal.Font; };
            return strip;
        }
    }

    /// <summary>
    /// Keeps a form's bar items and bars; on EndInit the bars are shown in the top dock control.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }

        public BarManager(IContainer container) { container?.Add(this); }

        public BarItems Items { get; } = new BarItems();
        public Collection<Bar> Bars { get; } = new Collection<Bar>();
        public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
        public Control Form { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            var dock = DockControls.FirstOrDefault(x => x.Dock == DockStyle.Top);
            foreach (var bar in Bars) dock?.Show(bar);
        }
    }

    /// <summary>
    /// The strip of a form's side where bars dock; empty (size 0) without bars.
    /// </summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }

        internal void Show(Bar bar)
        {
            var strip = bar.CreateView();
            Controls.Add(strip);
            Height += strip.PreferredSize.Height;
        }
    }

    /// <summary>
    /// A context menu of links, shown at a screen point as a context menu strip.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { LinksPersistInfo = new LinksInfo(ItemLinks); }

        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }

        public void ShowPopup(Point screenPoint)
        {
            var menu = new ContextMenuStrip();
            menu.Items.AddRange(ItemLinks.CreateViews().Select(ToMenuItem).ToArray());
            menu.Closed += (s, e) => menu.BeginInvoke(new Action(menu.Dispose));
            menu.Show(screenPoint);
        }

        /// <summary>
        /// Menus show buttons as menu items.
        /// </summary>
        internal static ToolStripItem ToMenuItem(ToolStripItem view)
        {
            if (!(view is ToolStripButton button)) return view;
            var item = new ToolStripMenuItem(button.Text, button.Image) { Enabled = button.Enabled, Visible = button.Available, Checked = button.Checked, Font = button.Font };
            item.Click += (s, e) => button.PerformClick();
            item.Disposed += (s, e) => button.Dispose();
            return item;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A panel shown as a popup (a tool strip drop-down) at a screen point.
    /// </summary>
    public class PopupControlContainer : Panel, ISupportInitialize
    {
        private ToolStripDropDown _dropDown;

        public PopupControlContainer() { }

        public PopupControlContainer(IContainer container) { container?.Add(this); }

        public BarManager Manager { get; set; }
        public bool CloseOnLostFocus { get; set; } = true;
        public new XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public event EventHandler CloseUp;

        public void ShowPopup(Point screenPoint)
        {
            HidePopup();
            _dropDown = Popups.Show(this, screenPoint, CloseOnLostFocus, () =>
            {
                _dropDown = null;
                CloseUp?.Invoke(this, EventArgs.Empty);
            });
        }

        public void HidePopup() => _dropDown?.Close();

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    // Imported by this project's code; no type of it is used.
    internal static class NamespaceHolder { }
}
