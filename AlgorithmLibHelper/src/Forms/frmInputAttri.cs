/*
 * Collects a new pool entry's ID, name and description, with the ID prefilled from the pool's
 * genID. Accept parses the ID text into InputID and keeps the dialog open with a message box when
 * the text is not a number or is zero or below.
 */
using System;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper.Forms
{
    /// <summary>Asks the ID, name and description of a new pool entry; the ID starts at the pool's next free one.</summary>
    internal class frmInputAttri : SimpleDialog
    {
        private readonly TextBox edtID = new TextBox { Name = "edtID" };
        private readonly TextBox edtName = new TextBox { Name = "edtName" };
        private readonly TextBox edtDescribe = new TextBox { Name = "edtDescribe" };

        public frmInputAttri(string poolID)
        {
            Text = "新建数据";
            edtID.Text = DataPool.DataPool.getInstance(poolID).genID().ToString();
            Build(Fields(("ID", edtID), ("名称", edtName), ("描述", edtDescribe)), true, 300, 96);
        }

        public new string Name => edtName.Text;
        public string Describe => edtDescribe.Text;
        public long InputID { get; private set; }

        protected override bool Accept()
        {
            try { InputID = Convert.ToInt64(edtID.Text); }
            catch (Exception ex) { return Fail(ex); }
            // For example "12" sets InputID to 12 and closes, "0" or "-3" are rejected here, and
            // "abc" fails in the conversion above.
            return InputID > 0 || Fail(new Exception("ID必须大于0"));
        }
    }
}
