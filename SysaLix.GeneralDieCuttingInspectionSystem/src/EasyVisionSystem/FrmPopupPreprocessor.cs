/*
 * Edits a chain of image preprocessors in a popup with three panes: a catalogue, the chain, and a
 * property grid. The catalogue shows the plug-in factory's visible preprocessor infos, ordered by
 * Sequence. Every add, remove or move changes `_preprocessors` first. `FillChain` then rebuilds
 * the checked list from it and reselects an index, which pushes the selected step into the grid
 * through a `PreprocessorView`. The `_filling` flag is shared by `FillChain`, `ItemCheck` and
 * `PropertyValueChanged`, so check states set from code are not written back to the steps. Grid
 * entries are `ValueDescriptor`s: they read and write the live step through delegates, clamp
 * numbers to the property's limits, and map enum names to values through `EnumItemConverter`.
 */
using DevExpress.XtraEditors;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common.Property;
using SysaLix.EVSCore.Preprocessor;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Popup editing a camera config's preprocessor chain: the plug-ins' preprocessors, the chain
    /// (add, remove, move, enable) and the selected step's parameters. It edits copies; on OK the
    /// caller takes <see cref="Preprocessors"/>.
    /// </summary>
    public class FrmPopupPreprocessor : XtraForm
    {
        /// <summary>
        /// Used only to find the parent form for `ShowDialog`; a null owner shows the dialog with
        /// no parent.
        /// </summary>
        private readonly Control _owner;
        private readonly ListBox lstCatalogue;
        private readonly CheckedListBox lstChain;
        private readonly PropertyGrid propertyGrid;
        /// <summary>
        /// Item i of `lstChain` is always step i of this list, because `FillChain` rebuilds the
        /// list in the same order. The check and grid handlers rely on this when they index the
        /// list by list position.
        /// </summary>
        private List<IPreprocessor> _preprocessors = new List<IPreprocessor>();
        /// <summary>
        /// True while the chain list is rebuilt or a check is set from code, so the `ItemCheck`
        /// handler ignores those changes.
        /// </summary>
        private bool _filling;

        public FrmPopupPreprocessor(Control owner)
        {
            _owner = owner;
            Text = "图像预处理";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            MinimumSize = new Size(480, 260);

            lstCatalogue = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = nameof(PreprocessorInfo.Name) };
            lstChain = new CheckedListBox { Dock = DockStyle.Fill, IntegralHeight = false, CheckOnClick = false, DisplayMember = nameof(IPreprocessor.Name) };
            propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };

            var factory = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>();
            // With no algorithm factory loaded the catalogue stays empty instead of failing.
            var infos = factory?.PreprocessorInfos ?? new PreprocessorInfo[0];
            // `AddRange` takes `object[]`, so the filtered and ordered infos are cast before the
            // array is built.
            lstCatalogue.Items.AddRange(infos.Where(x => x.Visible).OrderBy(x => x.Sequence).Cast<object>().ToArray());

            var btnAdd = new SimpleButton { Text = "添加 >>", Dock = DockStyle.Bottom, Height = 28 };
            var btnRemove = new SimpleButton { Text = "删除", Width = 56 };
            var btnUp = new SimpleButton { Text = "上移", Width = 56 };
            var btnDown = new SimpleButton { Text = "下移", Width = 56 };
            var pnlChainButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            pnlChainButtons.Controls.AddRange(new Control[] { btnRemove, btnUp, btnDown });

            var grpCatalogue = new GroupBox { Text = "可用预处理", Dock = DockStyle.Fill };
            grpCatalogue.Controls.Add(lstCatalogue);
            grpCatalogue.Controls.Add(btnAdd);
            var grpChain = new GroupBox { Text = "预处理流程（勾选启用）", Dock = DockStyle.Fill };
            grpChain.Controls.Add(lstChain);
            grpChain.Controls.Add(pnlChainButtons);
            var grpProperties = new GroupBox { Text = "参数", Dock = DockStyle.Fill };
            grpProperties.Controls.Add(propertyGrid);

            // Three columns of 30, 30 and 40 percent hold the catalogue, the chain and the
            // parameters.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.Controls.Add(grpCatalogue, 0, 0);
            table.Controls.Add(grpChain, 1, 0);
            table.Controls.Add(grpProperties, 2, 0);

            // Setting `DialogResult` on the buttons closes the modal dialog with that result
            // without any click handler. `AcceptButton` and `CancelButton` tie the same buttons to
            // Enter and Esc.
            var btnOK = new SimpleButton { Text = "确定", Width = 75, DialogResult = DialogResult.OK };
            var btnCancel = new SimpleButton { Text = "取消", Width = 75, DialogResult = DialogResult.Cancel };
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            // The flow runs right to left, so Cancel, added first, sits at the right edge with OK
            // to its left.
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Controls.Add(table);
            Controls.Add(pnlButtons);

            btnAdd.Click += (s, e) => AddSelected();
            lstCatalogue.DoubleClick += (s, e) => AddSelected();
            btnRemove.Click += (s, e) => RemoveSelected();
            // An offset of -1 moves the selected step up and +1 moves it down.
            btnUp.Click += (s, e) => MoveSelected(-1);
            btnDown.Click += (s, e) => MoveSelected(1);
            lstChain.SelectedIndexChanged += (s, e) => ShowSelected();
            // `ItemCheck` is raised before the item's state changes, so the new state is taken
            // from `NewValue`, not from the list.
            lstChain.ItemCheck += (s, e) =>
            {
                if (!_filling)
                {
                    _preprocessors[e.Index].IsActive = e.NewValue == CheckState.Checked;
                    // The refresh is queued until the event has finished, so the grid's 启用 row
                    // reads the updated `IsActive`.
                    BeginInvoke(new Action(propertyGrid.Refresh));
                }
            };
            propertyGrid.PropertyValueChanged += (s, e) =>
            {
                // Keeps the check box in step with 启用 changed in the grid.
                int index = lstChain.SelectedIndex;
                if (index >= 0)
                {
                    // `SetItemChecked` raises `ItemCheck`; without the flag the handler would set
                    // `IsActive` again and queue another refresh.
                    _filling = true;
                    lstChain.SetItemChecked(index, _preprocessors[index].IsActive);
                    _filling = false;
                }
            };
        }

        /// <summary>
        /// The chain being edited. Setting it takes clones of the given steps, so the caller's
        /// list is left as it was until OK.
        /// </summary>
        public List<IPreprocessor> Preprocessors
        {
            get { return _preprocessors; }
            set
            {
                // A null value becomes an empty chain. Each step is cloned, so grid edits land on
                // the copies and not on the caller's objects. `FillChain(-1)` leaves nothing
                // selected.
                _preprocessors = (value ?? new List<IPreprocessor>()).Select(x => x.Clone()).ToList();
                FillChain(-1);
            }
        }

        /// <summary>
        /// Shows the form modally at the given screen place and size.
        /// </summary>
        public DialogResult ShowPopup(Point screenLocation, int width, int height)
        {
            Location = screenLocation;
            // The requested size is never smaller than `MinimumSize`; for example, a width of 300
            // becomes 480.
            Size = new Size(Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height));
            return ShowDialog(_owner?.FindForm());
        }

        /// <summary>
        /// Rebuilds the checked list from `_preprocessors` and selects `selectedIndex`, clamped to
        /// the last item. For example, removing the last of three steps passes 2, and `Min(2, 1)`
        /// selects the new last step. On an empty list, `Min(0, -1)` gives -1.
        /// </summary>
        private void FillChain(int selectedIndex)
        {
            _filling = true;
            lstChain.BeginUpdate();
            lstChain.Items.Clear();
            foreach (var preprocessor in _preprocessors)
            {
                lstChain.Items.Add(preprocessor, preprocessor.IsActive);
            }
            lstChain.EndUpdate();
            _filling = false;
            // This runs after `_filling` is cleared. A changed selection raises
            // `SelectedIndexChanged`, which calls `ShowSelected`.
            lstChain.SelectedIndex = Math.Min(selectedIndex, lstChain.Items.Count - 1);
            // An empty list keeps index -1 and raises no change, so the grid is set here too.
            ShowSelected();
        }

        private void ShowSelected()
        {
            var preprocessor = lstChain.SelectedItem as IPreprocessor;
            // The view wraps the step object itself, so grid edits go straight into the step held
            // in `_preprocessors`.
            propertyGrid.SelectedObject = preprocessor == null ? null : new PreprocessorView(preprocessor);
        }

        private void AddSelected()
        {
            if (!(lstCatalogue.SelectedItem is PreprocessorInfo info))
            {
                return;
            }
            // Each add creates a fresh instance from the info's `Code`, so the same preprocessor
            // can appear in the chain more than once.
            var preprocessor = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetPreprocessor(info.Code);
            if (preprocessor == null)
            {
                XtraMessageBox.Show($"无法创建预处理：{info.Name}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _preprocessors.Add(preprocessor);
            // Selects the step just appended, so its parameters show at once.
            FillChain(_preprocessors.Count - 1);
        }

        private void RemoveSelected()
        {
            int index = lstChain.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            _preprocessors.RemoveAt(index);
            // Reselecting the same index shows the step that moved into the removed slot, or the
            // new last step.
            FillChain(index);
        }

        private void MoveSelected(int offset)
        {
            int index = lstChain.SelectedIndex;
            int target = index + offset;
            // Moves past either end do nothing; for example, index 0 with offset -1 gives target
            // -1, and the bottom step with +1 gives a target equal to `Count`.
            if (index < 0 || target < 0 || target >= _preprocessors.Count)
            {
                return;
            }
            var preprocessor = _preprocessors[index];
            _preprocessors.RemoveAt(index);
            // Remove-then-insert swaps neighbours: [A,B,C] with B selected and offset +1 becomes
            // [A,C] and then [A,C,B].
            _preprocessors.Insert(target, preprocessor);
            FillChain(target);
        }

        /// <summary>
        /// A preprocessor as the property grid shows it: its name, whether it is active, and one
        /// entry per input property.
        /// </summary>
        internal class PreprocessorView : CustomTypeDescriptor
        {
            private readonly IPreprocessor _preprocessor;

            public PreprocessorView(IPreprocessor preprocessor)
            {
                _preprocessor = preprocessor;
            }

            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            /// <summary>
            /// Builds fresh descriptors on every call. 名称 has no setter and so is read-only, while
            /// 启用 writes `IsActive`. Each input with a non-null `Property` adds one entry, named by
            /// `Name` or else `Code` and grouped under `Group` or else 参数. Its delegates read and
            /// write that input's `Value` directly.
            /// </summary>
            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                var list = new List<PropertyDescriptor>
                {
                    new ValueDescriptor("名称", "基本", typeof(string), null, () => _preprocessor.Name, null),
                    new ValueDescriptor("启用", "基本", typeof(bool), null, () => _preprocessor.IsActive, v => _preprocessor.IsActive = (bool)v),
                };
                foreach (var value in (_preprocessor.InputProperties ?? new PropertyValueCollection()).Values.Where(x => x.Property != null))
                {
                    list.Add(new ValueDescriptor(value.Property.Name ?? value.Property.Code, value.Property.Group ?? "参数", ValueTypeOf(value.Property), value.Property,
                        () => value.Value, v => value.Value = v));
                }
                return new PropertyDescriptorCollection(list.ToArray());
            }

            /// <summary>
            /// The grid hands this view to the descriptors as the component; they ignore it and
            /// work through their delegates.
            /// </summary>
            public override object GetPropertyOwner(PropertyDescriptor pd) => this;

            /// <summary>
            /// Enum inputs are typed as object because their values come from `EnumItemConverter`;
            /// any type not listed is edited as a string.
            /// </summary>
            internal static Type ValueTypeOf(InputProperty property)
            {
                switch (property.ValueType)
                {
                    case PropertyValueType.Bool: return typeof(bool);
                    case PropertyValueType.Int32: return typeof(int);
                    case PropertyValueType.Float: return typeof(float);
                    case PropertyValueType.Double: return typeof(double);
                    case PropertyValueType.Enum: return typeof(object);
                    default: return typeof(string);
                }
            }
        }

        /// <summary>
        /// One entry of <see cref="PreprocessorView"/> (and of the tool editor's grid): read and
        /// written through delegates, the value converted to the entry's type and kept within the
        /// property's limits.
        /// </summary>
        internal class ValueDescriptor : PropertyDescriptor
        {
            private readonly Type _type;
            private readonly InputProperty _property;
            private readonly Func<object> _get;
            private readonly Action<object> _set;

            /// <summary>
            /// The two basic entries pass no `InputProperty`, so their description is empty.
            /// </summary>
            public ValueDescriptor(string name, string category, Type type, InputProperty property, Func<object> get, Action<object> set)
                : base(name, new Attribute[] { new CategoryAttribute(category), new DescriptionAttribute(property?.Description ?? string.Empty) })
            {
                _type = type;
                _property = property;
                _get = get;
                _set = set;
            }

            public override Type ComponentType => typeof(PreprocessorView);
            /// <summary>
            /// A null setter is what makes an entry read-only, as with 名称.
            /// </summary>
            public override bool IsReadOnly => _set == null;
            public override Type PropertyType => _type;
            /// <summary>
            /// A converter over the enum items is used only when the property has `EnumItems`; it
            /// is built anew on each access.
            /// </summary>
            public override TypeConverter Converter => _property?.EnumItems != null ? new EnumItemConverter(_property.EnumItems) : base.Converter;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;

            /// <summary>
            /// The stored value is converted to the entry's type before the grid sees it.
            /// </summary>
            public override object GetValue(object component)
            {
                return ToType(_get());
            }

            public override void SetValue(object component, object value)
            {
                // The grid hands an enum pick over as the item's name when the type is object.
                if (_property?.EnumItems != null && value is string name)
                {
                    value = Converter.ConvertFrom(name);
                }
                // Numeric entries go through double so they can be clamped to `MinValue` and
                // `MaxValue`. For example, an `Int32` entry with limits 0 and 255 given 300
                // becomes 255.0, and `ToType` turns that back into the int 255.
                if (_type != typeof(object) && _type != typeof(string) && _type != typeof(bool) && value != null)
                {
                    double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    if (_property?.MinValue != null) number = Math.Max(number, Convert.ToDouble(_property.MinValue, CultureInfo.InvariantCulture));
                    if (_property?.MaxValue != null) number = Math.Min(number, Convert.ToDouble(_property.MaxValue, CultureInfo.InvariantCulture));
                    value = number;
                }
                // Raising `ValueChanged` lets the grid and its `PropertyValueChanged` handler
                // react to the write.
                _set(ToType(value));
                OnValueChanged(component, EventArgs.Empty);
            }

            /// <summary>
            /// A JSON round trip (Clone) may turn an int into a long; this gives the entry's type back.
            /// </summary>
            private object ToType(object value)
            {
                // Null values, object-typed entries and values already of the entry's type pass
                // through unchanged.
                if (value == null || _type == typeof(object) || _type.IsInstanceOfType(value))
                {
                    return value;
                }
                try
                {
                    // For example, a long 5 becomes the int 5; if the conversion throws, the
                    // original value is returned as it was.
                    return Convert.ChangeType(value, _type, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Lets an enum-valued input be picked by its items' names.
        /// </summary>
        private class EnumItemConverter : TypeConverter
        {
            private readonly EnumItem[] _items;

            public EnumItemConverter(EnumItem[] items)
            {
                _items = items;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
            /// <summary>
            /// Exclusive standard values make the grid offer a drop-down of the items only, with no
            /// free text.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;
            /// <summary>
            /// The values offered are the items' `Value`s; `ConvertTo` turns each into its `Name`
            /// for display.
            /// </summary>
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(_items.Select(x => x.Value).ToArray());
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // Picks the item with a matching `Name`; text that matches no item is returned
                // unchanged.
                var item = _items.FirstOrDefault(x => x.Name == value as string);
                return item != null ? item.Value : value;
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string))
                {
                    // Matching also by invariant string form lets a long 2 find an item whose
                    // `Value` is the int 2. `Equals(2, 2L)` is false, but both sides format as
                    // "2".
                    var item = _items.FirstOrDefault(x => Equals(x.Value, value) || Convert.ToString(x.Value, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture));
                    // A value that matches no item is shown as its own invariant text.
                    return item?.Name ?? Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
