/*
 * Edits a Lua script in a modal form: Script loads or reads a monospaced multi-line text box, and
 * OK or Cancel close the form through their DialogResult values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Library {
    /// <summary>
    /// The Lua script editor LUA.editScript opens: edits Script, OK returns it.
    /// </summary>
    public class frmEditor : Form {
        private TextBox txtScript;
        private Button btnOK;
        private Button btnCancel;
        private Panel pnlButtons;
        private int m_nID;
        public frmEditor(int nID) {
            m_nID = nID;
            InitializeComponent();
        }
        public string Script {
            get { return txtScript.Text; }
            // Null is stored as empty text.
            set { txtScript.Text = value ?? ""; }
        }
        private void InitializeComponent() {
            txtScript = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            pnlButtons = new Panel();
            txtScript.Multiline = true;
            txtScript.ScrollBars = ScrollBars.Both;
            txtScript.WordWrap = false;
            txtScript.AcceptsTab = true;
            txtScript.AcceptsReturn = true;
            txtScript.Font = new Font(FontFamily.GenericMonospace, 10F);
            txtScript.Dock = DockStyle.Fill;
            btnOK.Text = "确定";
            btnOK.Location = new Point(420, 8);
            btnOK.Size = new Size(80, 28);
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(510, 8);
            btnCancel.Size = new Size(80, 28);
            btnCancel.DialogResult = DialogResult.Cancel;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 44;
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Controls.Add(btnCancel);
            Controls.Add(txtScript);
            Controls.Add(pnlButtons);
            AcceptButton = null;
            CancelButton = btnCancel;
            ClientSize = new Size(600, 440);
            StartPosition = FormStartPosition.CenterParent;
            Text = "LUA脚本编辑";
        }
    }
}
