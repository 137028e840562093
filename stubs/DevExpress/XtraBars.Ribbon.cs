// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress WinForms, not served by any registry): the
// ribbon form and control, and the gallery. The ribbon draws its page headers itself and shows
// the selected page's groups in a tool strip below them; a press on a header raises MouseDown
// first, and a handler that marks it Handled keeps the page from switching.
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraEditors.XtraForm
    {
        private RibbonControl _ribbon;

        /// <summary>
        /// The ribbon set by the designer, else the first ribbon among the form's controls.
        /// </summary>
        public RibbonControl Ribbon
        {
            get => _ribbon ?? Controls.OfType<RibbonControl>().FirstOrDefault();
            set => _ribbon = value;
        }
    }

    public class RibbonPageGroup : Component
    {
        private string _text = string.Empty;
        private bool _visible = true;

        public RibbonPageGroup() { ItemLinks.Changed += (s, e) => Changed(); }

        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Text { get => _text; set { _text = value ?? string.Empty; Changed(); } }
        public bool Visible { get => _visible; set { _visible = value; Changed(); } }
        public bool Enabled { get => ItemLinks.Enabled; set => ItemLinks.Enabled = value; }

        internal RibbonPage Page { get; set; }

        private void Changed() => Page?.Changed();
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        private readonly RibbonPage _page;

        internal RibbonPageGroupCollection(RibbonPage page) { _page = page; }

        protected override void InsertItem(int index, RibbonPageGroup item) { base.InsertItem(index, item); item.Page = _page; _page.Changed(); }
        protected override void RemoveItem(int index) { this[index].Page = null; base.RemoveItem(index); _page.Changed(); }
    }

    public class RibbonPage : Component
    {
        private string _text = string.Empty;
        private bool _visible = true;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }

        public string Name { get; set; }
        public RibbonPageGroupCollection Groups { get; }
        public string Text { get => _text; set { _text = value ?? string.Empty; Changed(); } }
        public bool Visible { get => _visible; set { _visible = value; Changed(); } }

        internal RibbonControl Ribbon { get; set; }

        internal void Changed() => Ribbon?.PagesChanged(this);
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly RibbonControl _ribbon;

        internal RibbonPageCollection(RibbonControl ribbon) { _ribbon = ribbon; }

        protected override void InsertItem(int index, RibbonPage item) { base.InsertItem(index, item); item.Ribbon = _ribbon; _ribbon.PagesChanged(item); }
        protected override void RemoveItem(int index) { this[index].Ribbon = null; base.RemoveItem(index); _ribbon.PagesChanged(null); }
    }

    public class RibbonHitInfo
    {
        public RibbonHitTest HitTest { get; internal set; }
        internal RibbonPage Page { get; set; }
    }

    /// <summary>
    /// Page headers over a tool strip of the selected page's groups; each group's visible links
    /// become tool strip items, groups apart by separators.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 26;
        private readonly ToolStrip _strip = new ToolStrip { Dock = DockStyle.None, AutoSize = false, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32) };
        private RibbonPage _selectedPage;
        private int _updates;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Height = HeaderHeight + 64;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Controls.Add(_strip);
        }

        public RibbonPageCollection Pages { get; }
        public BarItems Items { get; } = new BarItems();

        public RibbonPage SelectedPage
        {
            get => _selectedPage ?? Pages.FirstOrDefault(x => x.Visible);
            set
            {
                _selectedPage = value;
                ShowPage();
                Invalidate();
            }
        }

        /// <summary>
        /// Only page headers are hit-tested in this stub. The DevExpress ribbon also reports items,
        /// page groups and other parts, with many more RibbonHitTest values.
        /// </summary>
        public RibbonHitInfo CalcHitInfo(Point point)
        {
            foreach (var header in Headers())
            {
                if (header.Value.Contains(point)) return new RibbonHitInfo { HitTest = RibbonHitTest.PageHeader, Page = header.Key };
            }
            return new RibbonHitInfo { HitTest = RibbonHitTest.None };
        }

        internal void PagesChanged(RibbonPage page)
        {
            if (page == null || page == SelectedPage) ShowPage();
            Invalidate();
        }

        private IEnumerable<KeyValuePair<RibbonPage, Rectangle>> Headers()
        {
            int x = 4;
            foreach (var page in Pages.Where(p => p.Visible))
            {
                int width = TextRenderer.MeasureText(page.Text, Font).Width + 20;
                yield return new KeyValuePair<RibbonPage, Rectangle>(page, new Rectangle(x, 2, width, HeaderHeight - 2));
                x += width + 2;
            }
        }

        private void ShowPage()
        {
            if (_updates > 0) return;
            foreach (ToolStripItem item in _strip.Items.Cast<ToolStripItem>().ToArray()) item.Dispose();
            _strip.Items.Clear();
            var page = SelectedPage;
            if (page == null) return;
            foreach (var group in page.Groups.Where(g => g.Visible))
            {
                if (_strip.Items.Count > 0) _strip.Items.Add(new ToolStripSeparator());
                _strip.Items.Add(new ToolStripLabel(group.Text) { ForeColor = SystemColors.GrayText });
                _strip.Items.AddRange(group.ItemLinks.CreateViews().ToArray());
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            _strip.Bounds = new Rectangle(0, HeaderHeight, Width, Math.Max(1, Height - HeaderHeight));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var header in Headers())
            {
                bool selected = header.Key == SelectedPage;
                if (selected) e.Graphics.FillRectangle(SystemBrushes.Window, header.Value);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, header.Value);
                TextRenderer.DrawText(e.Graphics, header.Key.Text, Font, header.Value, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var args = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseDown(args);
            if (args.Handled) return;
            var hit = CalcHitInfo(e.Location);
            if (hit.HitTest == RibbonHitTest.PageHeader) SelectedPage = hit.Page;
        }

        public void BeginInit() => _updates++;

        public void EndInit()
        {
            if (_updates > 0) _updates--;
            ShowPage();
        }
    }

    /// <summary>
    /// The status bar of a ribbon form: its links as a status strip along the form's bottom.
    /// </summary>
    public class RibbonStatusBar : Control
    {
        private readonly StatusStrip _strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 26;
            Controls.Add(_strip);
            ItemLinks.Changed += (s, e) => ShowLinks();
        }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        private void ShowLinks()
        {
            foreach (ToolStripItem item in _strip.Items.Cast<ToolStripItem>().ToArray()) item.Dispose();
            _strip.Items.Clear();
            _strip.Items.AddRange(ItemLinks.CreateViews().ToArray());
        }
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        internal GalleryItemClickEventArgs(GalleryItem item) { Item = item; }

        public GalleryItem Item { get; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// Internal here and set only by clicks in OnItemClick; in DevExpress, GalleryItem.Checked
        /// is public.
        /// </summary>
        internal bool Checked { get; set; }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public GalleryItemGroupCaptionAlignment CaptionAlignment { get; set; }

        /// <summary>
        /// A control shown as the group's caption instead of its text.
        /// </summary>
        public Control CaptionControl { get; set; }

        public GalleryItemCollection Items { get; } = new GalleryItemCollection();
    }

    public class GalleryItemCollection : DevExpress.XtraEditors.Controls.NotifyingCollection<GalleryItem>
    {
    }

    public class GalleryItemGroupCollection : DevExpress.XtraEditors.Controls.NotifyingCollection<GalleryItemGroup>
    {
    }

    /// <summary>
    /// What a gallery control shows: groups of image items, each with a caption.
    /// </summary>
    public class GalleryControlGallery
    {
        private readonly GalleryControl _control;
        private Size _imageSize = new Size(64, 64);
        private int _updates;

        internal GalleryControlGallery(GalleryControl control)
        {
            _control = control;
            Groups.Changed += (s, e) => Changed();
        }

        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
        public string FilterCaption { get; set; }
        public ItemCheckMode ItemCheckMode { get; set; }
        public CheckDrawMode CheckDrawMode { get; set; }
        /// <summary>
        /// Stored but ignored in this stub, as are CheckDrawMode and FilterCaption. ItemView always
        /// scales each image to fit ImageSize and keeps its aspect ratio, whereas DevExpress lays
        /// images out according to ItemImageLayout.
        /// </summary>
        public ImageLayoutMode ItemImageLayout { get; set; }
        public bool ShowItemText { get; set; }
        public Size ImageSize { get => _imageSize; set { _imageSize = value; Changed(); } }

        public event GalleryItemClickEventHandler ItemClick;
        public event GalleryItemClickEventHandler ItemDoubleClick;

        public void BeginUpdate() => _updates++;

        public void EndUpdate()
        {
            if (_updates > 0) _updates--;
            Changed();
        }

        private void Changed()
        {
            if (_updates == 0) _control.Rebuild();
        }

        internal void OnItemClick(GalleryItem item, bool doubleClick)
        {
            if (!doubleClick && ItemCheckMode != ItemCheckMode.None)
            {
                if (ItemCheckMode == ItemCheckMode.SingleCheck)
                {
                    foreach (var other in Groups.SelectMany(g => g.Items)) other.Checked = false;
                }
                item.Checked = ItemCheckMode == ItemCheckMode.SingleCheck || !item.Checked;
                _control.Invalidate(true);
            }
            (doubleClick ? ItemDoubleClick : ItemClick)?.Invoke(_control, new GalleryItemClickEventArgs(item));
        }
    }

    /// <summary>
    /// A scrolling flow of the gallery's groups: each group's caption control (or caption), then
    /// its items drawn as image tiles with their caption.
    /// </summary>
    public class GalleryControl : FlowLayoutPanel, ISupportInitialize
    {
        public GalleryControl()
        {
            Gallery = new GalleryControlGallery(this);
            AutoScroll = true;
        }

        public GalleryControlGallery Gallery { get; }

        internal void Rebuild()
        {
            SuspendLayout();
            foreach (Control view in Controls.Cast<Control>().ToArray())
            {
                if (view is ItemView || view is Label) view.Dispose();
                else if (!(view is GalleryControlClient)) Controls.Remove(view);
            }
            foreach (var group in Gallery.Groups)
            {
                var caption = group.CaptionControl ?? new Label { Text = group.Caption, AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
                caption.Width = Math.Max(caption.Width, ClientSize.Width - 8);
                Controls.Add(caption);
                SetFlowBreak(caption, true);
                Control last = caption;
                foreach (var item in group.Items)
                {
                    last = new ItemView(this, item);
                    Controls.Add(last);
                }
                SetFlowBreak(last, true);
            }
            ResumeLayout(true);
            // A host that suspends this control around an update resumes it without a layout
            // (ResumeLayout(false)); the flow is laid out once the update is over.
            if (IsHandleCreated) BeginInvoke(new Action(PerformLayout));
        }

        public void BeginInit() { }
        public void EndInit() { }

        private class ItemView : Control
        {
            private readonly GalleryControl _owner;
            private readonly GalleryItem _item;

            public ItemView(GalleryControl owner, GalleryItem item)
            {
                _owner = owner;
                _item = item;
                var size = owner.Gallery.ImageSize;
                Size = new Size(size.Width + 8, size.Height + (owner.Gallery.ShowItemText ? 24 : 8));
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
                if (!string.IsNullOrEmpty(item.Hint)) XtraEditors.Hints.Set(this, item.Hint);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                var size = _owner.Gallery.ImageSize;
                if (_item.Checked) e.Graphics.FillRectangle(SystemBrushes.Highlight, ClientRectangle);
                var image = _item.Image;
                if (image != null)
                {
                    float scale = Math.Min((float)size.Width / image.Width, (float)size.Height / image.Height);
                    var shown = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    e.Graphics.DrawImage(image, new Rectangle(4 + (size.Width - shown.Width) / 2, 4 + (size.Height - shown.Height) / 2, shown.Width, shown.Height));
                }
                if (_owner.Gallery.ShowItemText)
                {
                    TextRenderer.DrawText(e.Graphics, _item.Caption, Font, new Rectangle(0, size.Height + 6, Width, 18), _item.Checked ? SystemColors.HighlightText : ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                }
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                _owner.Gallery.OnItemClick(_item, false);
            }

            protected override void OnDoubleClick(EventArgs e)
            {
                base.OnDoubleClick(e);
                _owner.Gallery.OnItemClick(_item, true);
            }
        }
    }

    /// <summary>
    /// The designer's client area of a gallery control; the gallery draws itself, so it stays hidden.
    /// </summary>
    public class GalleryControlClient : Control
    {
        public GalleryControlClient() { Visible = false; }

        public GalleryControl GalleryControl { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ItemCheckMode { None, SingleCheck, Multiple }

    public enum CheckDrawMode { ImageAndText }

    public enum GalleryItemGroupCaptionAlignment { Stretch }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public enum RibbonHitTest { None, PageHeader }
}
