// Stand-in for the tile control of DevExpress.XtraEditors (DevExpress WinForms, not served by any
// registry): a flow panel of tiles. Each tile is drawn by a small control; a click selects it and
// raises ItemClick and SelectedItemChanged, a double click ItemDoubleClick (when enabled), a right
// click RightItemClick, and with AllowDrag a tile dropped on another takes its place and raises
// EndItemDragging.
using DevExpress.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum TileItemSize { Default, Small, Medium }

    public enum TileItemContentAlignment { Default, TopCenter, MiddleLeft, MiddleCenter, MiddleRight, BottomCenter }

    public enum TileItemImageScaleMode { Default, ZoomInside, StretchVertical }

    public enum TileControlImageToTextAlignment { None, Left }

    public enum TileControlScrollMode { Default, ScrollBar, ScrollButtons }

    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);

    public delegate void TileItemDragEventHandler(object sender, TileItemDragEventArgs e);

    public class TileItemEventArgs : EventArgs
    {
        public TileItem Item { get; set; }
    }

    /// <summary>
    /// Carries no data in this stub, while DevExpress's drag arguments name the dragged item.
    /// </summary>
    public class TileItemDragEventArgs : EventArgs
    {
    }

    public interface ITileItem
    {
        object Tag { get; set; }
    }

    /// <summary>
    /// A text or image part of a tile.
    /// </summary>
    public class TileItemElement
    {
        public string Text { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
    }

    public class TileItemCollection : Collection<TileItem>
    {
        private readonly TileGroup _group;

        internal TileItemCollection(TileGroup group) { _group = group; }

        protected override void InsertItem(int index, TileItem item) { base.InsertItem(index, item); item.Group = _group; _group.Changed(); }
        protected override void RemoveItem(int index) { this[index].Group = null; base.RemoveItem(index); _group.Changed(); }
        protected override void ClearItems() { foreach (var item in this) item.Group = null; base.ClearItems(); _group.Changed(); }
    }

    public class TileGroup : Component
    {
        public TileGroup() { Items = new TileItemCollection(this); }

        public TileItemCollection Items { get; }
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }

        internal TileControl Control { get; set; }

        internal void Changed() => Control?.Rebuild();
    }

    public class TileGroupCollection : Collection<TileGroup>
    {
        private readonly TileControl _control;

        internal TileGroupCollection(TileControl control) { _control = control; }

        protected override void InsertItem(int index, TileGroup item) { base.InsertItem(index, item); item.Control = _control; _control.Rebuild(); }
        protected override void RemoveItem(int index) { this[index].Control = null; base.RemoveItem(index); _control.Rebuild(); }
        protected override void ClearItems() { foreach (var group in this) group.Control = null; base.ClearItems(); _control.Rebuild(); }
    }

    public class TileItem : Component, ITileItem
    {
        private string _text;
        private Image _image;

        public TileItem()
        {
            AppearanceItem.Normal.Changed += (s, e) => View?.Invalidate();
            AppearanceItem.Selected.Changed += (s, e) => View?.Invalidate();
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Here Text is kept apart from Elements and only takes precedence over their text when the
        /// tile is drawn, so setting it leaves the elements unchanged. In DevExpress, Text reads
        /// and writes the first element's text.
        /// </summary>
        public string Text { get => _text; set { _text = value; View?.Invalidate(); } }
        public Image Image { get => _image; set { _image = value; View?.Invalidate(); } }
        public TileItemSize ItemSize { get; set; }
        public StateAppearances AppearanceItem { get; } = new StateAppearances();
        public Collection<TileItemElement> Elements { get; } = new Collection<TileItemElement>();
        public DefaultBoolean EnableItemDoubleClickEvent { get; set; }
        public TileItemContentAlignment ImageAlignment { get; set; }
        public TileItemImageScaleMode ImageScaleMode { get; set; }
        public TileControlImageToTextAlignment ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }

        public event TileItemClickEventHandler ItemClick;
        public event TileItemClickEventHandler ItemDoubleClick;
        public event TileItemClickEventHandler RightItemClick;

        internal TileGroup Group { get; set; }
        internal Control View { get; set; }

        internal string ShownText => _text ?? Elements.Select(x => x.Text).FirstOrDefault(x => x != null) ?? string.Empty;
        internal Image ShownImage => _image ?? Elements.Select(x => x.ImageOptions.Shown).FirstOrDefault(x => x != null);

        internal void RaiseItemClick() => ItemClick?.Invoke(this, new TileItemEventArgs { Item = this });
        internal void RaiseItemDoubleClick() => ItemDoubleClick?.Invoke(this, new TileItemEventArgs { Item = this });
        internal void RaiseRightItemClick() => RightItemClick?.Invoke(this, new TileItemEventArgs { Item = this });
    }

    /// <summary>
    /// The tiles of its groups in a flow panel; groups start on a new row.
    /// </summary>
    public class TileControl : FlowLayoutPanel, ISupportInitialize
    {
        private TileItem _selectedItem;
        private int _updates;
        private Orientation _orientation = Orientation.Horizontal;
        private int _rowCount;

        public TileControl()
        {
            Groups = new TileGroupCollection(this);
            AutoScroll = true;
            DoubleBuffered = true;
        }

        public TileGroupCollection Groups { get; }
        public bool AllowDrag { get; set; }
        /// <summary>
        /// Hover, group highlighting, scroll mode, content alignment and ShowText are only stored
        /// here, and group names and captions are never drawn. In DevExpress these settings change
        /// how the control draws and scrolls.
        /// </summary>
        public bool AllowGroupHighlighting { get; set; }
        public bool AllowItemHover { get; set; }
        public bool AllowSelectedItem { get; set; } = true;
        public AppearanceObject AppearanceGroupHighlighting { get; } = new AppearanceObject();
        public StateAppearances AppearanceItem { get; } = new StateAppearances();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
        public new Controls.BorderStyles BorderStyle { get; set; }
        public HorzAlignment HorizontalContentAlignment { get; set; }
        public VertAlignment VerticalContentAlignment { get; set; }
        public int IndentBetweenGroups { get; set; } = 56;
        public int IndentBetweenItems { get; set; } = 8;
        public TileItemContentAlignment ItemImageAlignment { get; set; }
        public TileItemImageScaleMode ItemImageScaleMode { get; set; }
        public int ItemSize { get; set; } = 120;
        public int MaxId { get; set; }
        public TileControlScrollMode ScrollMode { get; set; }
        public Color SelectionColor { get; set; }
        public bool ShowText { get; set; }

        /// <summary>
        /// Vertical: tiles fill rows and wrap; Horizontal with one row: one row that scrolls.
        /// </summary>
        public Orientation Orientation { get => _orientation; set { _orientation = value; Rebuild(); } }
        public int RowCount { get => _rowCount; set { _rowCount = value; Rebuild(); } }

        public event TileItemClickEventHandler ItemClick;
        public event TileItemClickEventHandler SelectedItemChanged;
        public event TileItemDragEventHandler EndItemDragging;

        public TileItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (_selectedItem == value) return;
                var old = _selectedItem;
                _selectedItem = value;
                old?.View?.Invalidate();
                value?.View?.Invalidate();
                SelectedItemChanged?.Invoke(this, new TileItemEventArgs { Item = value });
            }
        }

        public void BeginUpdate() => _updates++;

        public void EndUpdate()
        {
            if (_updates > 0) _updates--;
            Rebuild();
        }

        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();

        internal void Rebuild()
        {
            if (_updates > 0) return;
            if (_selectedItem != null && _selectedItem.Group?.Control != this) _selectedItem = null;
            SuspendLayout();
            foreach (Control view in Controls.Cast<Control>().ToArray()) view.Dispose();
            WrapContents = _orientation == Orientation.Vertical || _rowCount != 1;
            bool first = true;
            foreach (var group in Groups)
            {
                Control last = null;
                foreach (var item in group.Items)
                {
                    var view = new TileView(this, item);
                    // A group after the first starts with a gap: a row gap when tiles wrap, else a
                    // column gap.
                    bool groupStart = !first && last == null;
                    view.Margin = new Padding(groupStart && !WrapContents ? IndentBetweenGroups : 0, groupStart && WrapContents ? IndentBetweenGroups : 0, IndentBetweenItems, IndentBetweenItems);
                    Controls.Add(view);
                    last = view;
                }
                if (last != null && WrapContents) SetFlowBreak(last, true);
                first = false;
            }
            ResumeLayout(true);
        }

        internal Size TileSize(TileItem item)
        {
            switch (item.ItemSize)
            {
                case TileItemSize.Small: return new Size(ItemSize / 2, ItemSize / 2);
                default: return new Size(ItemSize, ItemSize);
            }
        }

        internal void OnTileClick(TileItem item, MouseButtons button)
        {
            if (button == MouseButtons.Right)
            {
                item.RaiseRightItemClick();
                return;
            }
            if (AllowSelectedItem) SelectedItem = item;
            item.RaiseItemClick();
            ItemClick?.Invoke(this, new TileItemEventArgs { Item = item });
        }

        /// <summary>
        /// Moves a dragged tile to the place of the tile it was dropped on.
        /// </summary>
        internal void OnTileDropped(TileItem item, Point screenPoint)
        {
            var target = (GetChildAtPoint(PointToClient(screenPoint)) as TileView)?.Item;
            // A tile dropped on empty space, on a gap between tiles or outside the control stays
            // where it was. DevExpress can also drop a tile into a gap or start a new group with
            // it.
            if (target == null || target == item || target.Group == null || item.Group == null) return;
            var targetGroup = target.Group;
            BeginUpdate();
            item.Group.Items.Remove(item);
            targetGroup.Items.Insert(targetGroup.Items.IndexOf(target), item);
            EndUpdate();
            EndItemDragging?.Invoke(this, new TileItemDragEventArgs());
        }

        /// <summary>
        /// Draws one tile: back colour, image, text, and a border when selected.
        /// </summary>
        private class TileView : Control
        {
            private readonly TileControl _owner;
            private Point _downAt;
            private bool _dragging;

            public TileView(TileControl owner, TileItem item)
            {
                _owner = owner;
                Item = item;
                item.View = this;
                Size = owner.TileSize(item);
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            }

            public TileItem Item { get; }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool selected = _owner.SelectedItem == Item;
                var look = selected ? Item.AppearanceItem.Selected : Item.AppearanceItem.Normal;
                var back = Pick(look.BackColor, Item.AppearanceItem.Normal.BackColor, _owner.AppearanceItem.Normal.BackColor, Color.SteelBlue);
                var fore = Pick(look.ForeColor, Item.AppearanceItem.Normal.ForeColor, _owner.AppearanceText.ForeColor, Color.White);
                using (var brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, ClientRectangle);
                var area = Rectangle.Inflate(ClientRectangle, -4, -4);
                var image = Item.ShownImage;
                if (image != null)
                {
                    bool side = Item.ImageToTextAlignment == TileControlImageToTextAlignment.Left;
                    int edge = side ? area.Height : area.Height / 2;
                    float scale = Math.Min((float)edge / image.Height, (float)(side ? area.Width / 2 : area.Width) / image.Width);
                    var size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    var at = side ? new Point(area.X, area.Y + (area.Height - size.Height) / 2) : new Point(area.X + (area.Width - size.Width) / 2, area.Y);
                    e.Graphics.DrawImage(image, new Rectangle(at, size));
                    if (side) area = new Rectangle(area.X + size.Width + Item.ImageToTextIndent, area.Y, Math.Max(1, area.Width - size.Width - Item.ImageToTextIndent), area.Height);
                    else area = new Rectangle(area.X, area.Y + size.Height, area.Width, Math.Max(1, area.Height - size.Height));
                }
                var font = _owner.AppearanceText.Font ?? Font;
                TextRenderer.DrawText(e.Graphics, Item.ShownText, font, area, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                if (selected)
                {
                    var border = Pick(look.BorderColor, _owner.AppearanceItem.Selected.BorderColor, Color.Gold, Color.Gold);
                    using (var pen = new Pen(border, 3)) e.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
                }
            }

            private static Color Pick(Color a, Color b, Color c, Color d)
            {
                foreach (var color in new[] { a, b, c })
                {
                    if (!color.IsEmpty && color.A > 0) return color;
                }
                return d;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                _downAt = e.Location;
                _dragging = false;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                var drag = SystemInformation.DragSize;
                if (_owner.AllowDrag && e.Button == MouseButtons.Left && (Math.Abs(e.X - _downAt.X) > drag.Width || Math.Abs(e.Y - _downAt.Y) > drag.Height)) _dragging = true;
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (_dragging)
                {
                    _dragging = false;
                    // The pointer itself: Mono reports a release outside the captured tile with a
                    // wrong Y.
                    _owner.OnTileDropped(Item, MousePosition);
                    return;
                }
                if (ClientRectangle.Contains(e.Location)) _owner.OnTileClick(Item, e.Button);
            }

            protected override void OnDoubleClick(EventArgs e)
            {
                base.OnDoubleClick(e);
                if (Item.EnableItemDoubleClickEvent == DefaultBoolean.True) Item.RaiseItemDoubleClick();
            }

            protected override void Dispose(bool disposing)
            {
                if (Item.View == this) Item.View = null;
                base.Dispose(disposing);
            }
        }
    }
}
