using System;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    /// <summary>
    /// Shows or edits one value; the seed's type (int, float, double, string) is the type of Value.
    /// </summary>
    internal class FormValue : SimpleDialog
    {
        private readonly TextBox edtValue = new TextBox { Name = "edtValue" };
        private readonly Type m_Type;

        public FormValue(object value, bool editable)
        {
            Text = "数值";
            m_Type = value?.GetType() ?? typeof(string);
            Value = value;
            edtValue.Text = Convert.ToString(value);
            edtValue.ReadOnly = !editable;
            // Text (a Lua script, say) gets a multi-line box.
            edtValue.Multiline = m_Type == typeof(string);
            edtValue.ScrollBars = ScrollBars.Both;
            Build(edtValue, editable, edtValue.Multiline ? 480 : 280, edtValue.Multiline ? 240 : 24);
        }

        public object Value { get; private set; }

        protected override bool Accept()
        {
            try { Value = Convert.ChangeType(edtValue.Text, m_Type); return true; }
            catch (Exception ex) { return Fail(ex); }
        }
    }
}
