// Stand-in for DevExpress.XtraEditors.Controls (DevExpress WinForms, not served by any registry):
// editor buttons, radio and lookup items, and the editor enums this project's code uses.
using DevExpress.Utils;
using DevExpress.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public enum BorderStyles { Default, NoBorder, Simple, HotFlat }

    public enum PictureSizeMode { Zoom }

    public enum EditValueChangedFiringMode { Default, Buffered }

    /// <summary>
    /// A collection that tells its owner when it changes, so the owning editor can show it.
    /// </summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items) Items.Add(item);
            OnChanged();
        }

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    /// <summary>
    /// A button of a button editor; the editor shows it and raises ButtonClick with it.
    /// </summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind) { }

        public string Caption { get; set; } = string.Empty;
        public object Tag { get; set; }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    /// <summary>
    /// One choice of a radio group: its value and the text shown.
    /// </summary>
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) : this(value, description, true, null) { }

        public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description, enabled, tag, null) { }

        public RadioGroupItem(object value, string description, bool enabled, object tag, string hint)
        {
            Value = value;
            _description = description;
            Enabled = enabled;
            Tag = tag;
        }

        private string _description;

        internal event EventHandler Changed;

        public object Value { get; set; }
        public object Tag { get; set; }

        internal bool Enabled { get; }

        public string Description
        {
            get => _description;
            set { _description = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public override string ToString() => Description;
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
    {
        internal int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                if (Equals(this[i].Value, value)) return i;
            }
            return -1;
        }
    }

    /// <summary>
    /// A column of a lookup editor's drop-down.
    /// </summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption)
        {
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
    {
    }

    /// <summary>
    /// An entry of an image combo box: text, value and image index.
    /// </summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(object value) : this(value, -1) { }

        public ImageComboBoxItem(object value, int imageIndex) { Value = value; Description = value?.ToString(); ImageIndex = imageIndex; }

        internal string Description { get; }
        internal object Value { get; }
        internal int ImageIndex { get; }

        public override string ToString() => Description;
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }
}
