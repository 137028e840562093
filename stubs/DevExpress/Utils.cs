// Stand-in for DevExpress.Utils (DevExpress WinForms, not served by any registry): appearance
// objects, image collections, the tooltip controller and the small enums this project's code uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center }

    public enum VertAlignment { Top, Center }

    public enum FormatType { None, Numeric, Custom }

    public enum ToolTipIconType { None, Hand, Information, Question, Warning }

    public enum ToolTipIconSize { Large }

    /// <summary>
    /// Which appearance values are in force; a plain property bag.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        public bool UseImageIndex { get; set; }
        public bool UseImageList { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>
    /// Colours, font and image of a control or item. Setting a colour or the font raises
    /// <see cref="Changed"/>, which the owning control uses to show it.
    /// </summary>
    public class AppearanceObject
    {
        private Color _backColor, _foreColor;
        private Font _font;

        internal event EventHandler Changed;

        public Color BackColor { get => _backColor; set { _backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get => _foreColor; set { _foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Font Font { get => _font; set { _font = value; Options.UseFont = true; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public Color MaskColor { get; set; }
        public Color HoveredMaskColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Shows the set font and colours on a control (a colour a control cannot take, such as a
        /// transparent one on a text box, is left out).
        /// </summary>
        internal void ApplyTo(Control control)
        {
            if (Options.UseFont && _font != null) control.Font = _font;
            if (Options.UseForeColor && !_foreColor.IsEmpty) control.ForeColor = _foreColor;
            if (Options.UseBackColor && !_backColor.IsEmpty)
            {
                try { control.BackColor = _backColor; }
                catch (ArgumentException) { }
            }
        }

        internal void BindTo(Control control) => Changed += (s, e) => ApplyTo(control);
    }

    /// <summary>
    /// Appearances by item state (tiles, bar items, bars).
    /// </summary>
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A display or edit format: FormatString with the FormatType it applies to.
    /// </summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;

        internal string Format(object value)
        {
            if (value == null) return string.Empty;
            if (string.IsNullOrEmpty(FormatString)) return value.ToString();
            if (FormatString.Contains("{")) return string.Format(FormatString, value);
            return value is IFormattable f ? f.ToString(FormatString, null) : value.ToString();
        }
    }

    /// <summary>
    /// The image list's contents as designers hold them in resources.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        internal Image[] Images { get; set; }
    }

    /// <summary>
    /// An image of an <see cref="ImageCollection"/> with its key.
    /// </summary>
    public class ImageInfo
    {
        internal string Name { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>
    /// The images of an <see cref="ImageCollection"/>, by index or key. An image is kept as
    /// given, not copied.
    /// </summary>
    public class ImageCollectionImages
    {
        public List<ImageInfo> InnerImages { get; } = new List<ImageInfo>();

        public int Count => InnerImages.Count;

        public List<string> Keys => InnerImages.Select(x => x.Name).ToList();

        public Image this[int index]
        {
            get => index >= 0 && index < Count ? InnerImages[index].Image : null;
            set => InnerImages[index].Image = value;
        }

        public void Add(Image image) => Add(image, string.Empty);

        public void Add(Image image, string key) => InnerImages.Add(new ImageInfo { Name = key, Image = image });

        /// <summary>
        /// Names an image; an index past the end (images not loaded) is ignored.
        /// </summary>
        public void SetKeyName(int index, string name)
        {
            if (index >= 0 && index < Count) InnerImages[index].Name = name;
        }

        public void RemoveByName(string key) => InnerImages.RemoveAll(x => x.Name == key);

        public void Clear() => InnerImages.Clear();
    }

    /// <summary>
    /// A list of images shown at one size.
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }

        public ImageCollection(IContainer container) { container?.Add(this); }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public Size ImageSize { get; set; } = new Size(16, 16);

        public ImageCollectionStreamer ImageStream
        {
            get => new ImageCollectionStreamer { Images = Images.InnerImages.Select(x => x.Image).ToArray() };
            set
            {
                Images.Clear();
                foreach (var image in value?.Images ?? new Image[0]) Images.Add(image);
            }
        }

        public void AddImage(Image image) => Images.Add(image);

        public void AddImage(Image image, string key) => Images.Add(image, key);

        public void Clear() => Images.Clear();

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// The image at index of an image list given as object (ImageCollection or ImageList).
        /// </summary>
        internal static Image GetImage(object images, int index)
        {
            if (index < 0) return null;
            if (images is ImageCollection collection) return collection.Images[index];
            if (images is ImageList list && index < list.Images.Count) return list.Images[index];
            return null;
        }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
    }

    /// <summary>
    /// Mouse arguments that a handler can mark as handled.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>
    /// Shows hints: <see cref="ShowHint(string, Point)"/> opens a small borderless window at a
    /// screen point, with the image at <see cref="ImageIndex"/>, closed after <see cref="AutoPopDelay"/>.
    /// </summary>
    public class ToolTipController : Component
    {
        public bool AllowHtmlText { get; set; }
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
        public int AutoPopDelay { get; set; } = 5000;
        public ToolTipIconSize IconSize { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public bool Rounded { get; set; }

        private Form _hint;

        public void ShowHint(string text, Point screenPoint)
        {
            _hint?.Close();
            var image = ImageCollection.GetImage(ImageList, ImageIndex);
            var font = AppearanceTitle.Font ?? SystemFonts.DefaultFont;
            var label = new Label { Text = text, Font = font, AutoSize = true, Image = image, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight, Padding = new Padding(image == null ? 4 : image.Width + 8, 4, 4, 4), MinimumSize = new Size(0, (image?.Height ?? 0) + 8) };
            var hint = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, BackColor = SystemColors.Info };
            hint.Controls.Add(label);
            var timer = new Timer { Interval = Math.Max(1, AutoPopDelay) };
            timer.Tick += (s, e) => hint.Close();
            hint.FormClosed += (s, e) => { timer.Dispose(); if (_hint == hint) _hint = null; };
            hint.Shown += (s, e) =>
            {
                // The point is the hint's bottom-right corner when it would run off the screen.
                var area = Screen.FromPoint(screenPoint).Bounds;
                hint.Location = new Point(Math.Min(screenPoint.X, area.Right - hint.Width), Math.Min(screenPoint.Y, area.Bottom - hint.Height));
                timer.Start();
            };
            _hint = hint;
            hint.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _hint?.Close();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode { ZoomInside }

    public static class ImageLayoutHelper
    {
        /// <summary>
        /// Where an image of imageSize is drawn in bounds: ZoomInside scales it to fit, keeping
        /// its aspect ratio, and centres it.
        /// </summary>
        public static Rectangle GetImageBounds(Rectangle bounds, Size imageSize, ImageLayoutMode mode)
        {
            if (imageSize.Width <= 0 || imageSize.Height <= 0) return new Rectangle(bounds.Location, Size.Empty);
            double scale = Math.Min((double)bounds.Width / imageSize.Width, (double)bounds.Height / imageSize.Height);
            int width = (int)Math.Round(imageSize.Width * scale), height = (int)Math.Round(imageSize.Height * scale);
            return new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// A vector image from resources; kept as given, not drawn.
    /// </summary>
    [Serializable]
    public class SvgImage
    {
    }
}

namespace DevExpress.LookAndFeel
{
    // Imported by FrmMain.DetectionRun.cs; no type of it is used.
    internal static class NamespaceHolder { }
}

namespace DevExpress.Pdf
{
    // Imported by FrmMain.ProjectAndToolTiles.cs; no type of it is used.
    internal static class NamespaceHolder { }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending }
}
