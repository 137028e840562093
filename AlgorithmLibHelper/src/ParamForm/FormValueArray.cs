/*
 * Shows an array's elements one per line and, when editable, lets the user change them. Value
 * starts as the original elements joined with commas. Accept drops empty lines, checks that every
 * remaining line converts to the array's element type, and only then replaces Value, so one bad
 * line keeps the dialog open and the old Value.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    /// <summary>
    /// Shows or edits an array, one element a line; Value is the elements joined by commas, as
    /// Convertor reads arrays.
    /// </summary>
    internal class FormValueArray : SimpleDialog
    {
        private readonly TextBox edtValues = new TextBox { Name = "edtValues", Multiline = true, ScrollBars = ScrollBars.Both };
        private readonly Type m_Type;

        public FormValueArray(Array values, bool editable)
        {
            Text = "数组";
            m_Type = values.GetType().GetElementType();
            edtValues.Lines = values.Cast<object>().Select(x => Convert.ToString(x)).ToArray();
            Value = string.Join(",", edtValues.Lines);
            edtValues.ReadOnly = !editable;
            Build(edtValues, editable, 280, 240);
        }

        public object Value { get; private set; }

        protected override bool Accept()
        {
            try
            {
                var lines = edtValues.Lines.Where(x => x.Length > 0).ToArray();
                // The converted values are discarded; the call only validates, e.g. "1.5" in an
                // Int32 array throws and reaches Fail.
                foreach (var line in lines) Convert.ChangeType(line, m_Type);
                Value = string.Join(",", lines);
                return true;
            }
            catch (Exception ex) { return Fail(ex); }
        }
    }
}
