using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    /// <summary>Shows or edits one BOOL.</summary>
    internal class FormBool : SimpleDialog
    {
        private readonly CheckBox chkValue = new CheckBox { Name = "chkValue", Text = "True" };

        public FormBool(bool value, bool editable)
        {
            Text = "布尔值";
            chkValue.Checked = value;
            chkValue.Enabled = editable;
            Build(chkValue, editable, 240, 30);
        }

        public object Value => chkValue.Checked;
    }

    /// <summary>Shows or edits a BOOL array, one True/False a line.</summary>
    internal class FormBoolArray : FormValueArray
    {
        public FormBoolArray(bool[] values, bool editable) : base(values, editable) { }
    }
}
