/*
 * Lets the user pick an algorithm class and method, then optionally fill in test values and run
 * it. Class names come from FunctionQuery at construction. Picking a class fills the method list,
 * and picking a method rebuilds the parameter table and m_ParamInfos together, so row i,
 * m_ParamInfos[i] and later result i all refer to the same parameter. Column 4 buttons open a
 * type-specific editor that writes text into column 3, or, for pictures, keeps a Bitmap[] in that
 * cell's Tag. Execute copies the table into a new ArithmItem, runs and times it, and writes
 * by-reference results back into the same rows. OK keeps the chosen names for the caller, and a
 * toggle button changes the height to show or hide the test area.
 */
using System;
using System.Windows.Forms;
using static SysaLix.AlgorithmLib.ArithmGroup.ParamsDescribe;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Helper.ParamForm;
using SysaLix.AlgorithmLib.ArithmGroup;
using System.Drawing;

namespace SysaLix.AlgorithmLib.Helper.Forms
{
    /// <summary>
    /// A dialog for picking an algorithm class and method and, optionally, test-running it with
    /// values entered in the parameter table.
    /// </summary>
    internal class ArithmListForm : Form
    {
        /// <summary>
        /// Columns are addressed by index everywhere: 0 name, 1 type, 2 Input/Output, 3 test value
        /// (text in Value, bitmaps in Tag), 4 editor button, 5 remark.
        /// </summary>
        private DataGridView tblParams;
        private ListBox lstMethod;
        private Label label1;
        private Label label3;
        private TextBox edtDescribe;
        private Button btnExecute;
        private ListBox lstClass;
        private Label label8;
        /// <summary>
        /// Receives the validation message, the SUCCESS/FAIL line with elapsed time, or is left
        /// blank at the start of a run.
        /// </summary>
        private TextBox edtRtErr;
        private Button btnCancel;
        private DataGridViewTextBoxColumn clmParamName;
        private DataGridViewTextBoxColumn clmParamType;
        private DataGridViewTextBoxColumn clmInOut;
        private DataGridViewTextBoxColumn clmTestValue;
        private DataGridViewButtonColumn clmSetValue;
        private DataGridViewTextBoxColumn clmBak;
        private Button btnOK;
        private Label label2;
        private Button btnNeedTest;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays 0 until the Shown handler runs, so the height toggle depends on the form having
        /// been shown first.
        /// </summary>
        private int m_OldHeight = 0;
        /// <summary>
        /// Starts as an empty string rather than null, so reading it after a cancelled dialog gives
        /// "" instead of a null reference.
        /// </summary>
        public string ClassName { get; set; } = "";

        public string MethodName { get; set; } = "";

        /// <summary>
        /// Starts empty, so button clicks before any method is picked fall outside the row range
        /// check.
        /// </summary>
        private FunctionQuery.ParamInfo[] m_ParamInfos = new FunctionQuery.ParamInfo[0];

        /// <summary>
        /// InitializeComponent has to run before lstClass is touched, since it creates the list
        /// box. The method list stays empty until a class is selected.
        /// </summary>
        public ArithmListForm()
        {
            InitializeComponent();
            // The classes are added once, in the order FunctionQuery returns them, and the list is
            // never refreshed while the form is open.
            string[] classes = FunctionQuery.getClasses();
            lstClass.Items.AddRange(classes);
        }

        private void ArithmListForm_Shown(object sender, EventArgs e)
        {
            // The height is recorded after the form is shown. It is the collapsed size after
            // layout and font scaling, and the toggle returns to it.
            m_OldHeight = this.Height;
        }

        /// <summary>
        /// Only the method list is reset here. The description, the parameter table and
        /// m_ParamInfos keep their old contents until a method in the new class is selected.
        /// </summary>
        private void lstClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first means methods from the previous class never mix with the new ones.
            // When the selection drops to -1, the list simply stays empty.
            lstMethod.Items.Clear();
            if (lstClass.SelectedIndex >= 0)
            {
                lstMethod.Items.AddRange(FunctionQuery.getMothods(lstClass.Text));
            }
        }

        /// <summary>
        /// Cell 3's Tag holds a Bitmap[] owned by its row. The bitmaps must be disposed before the
        /// rows are removed, or they stay alive with nothing pointing at them. A null Tag or null
        /// entries are skipped.
        /// </summary>
        private void clearParamTable()
        {
            // row.Index addresses the same row that the foreach yields, so the Tag read here
            // belongs to the row being visited.
            foreach(DataGridViewRow row in tblParams.Rows)
            {
                if(tblParams.Rows[row.Index].Cells[3].Tag != null)
                {
                    Bitmap[] oldbmps = (Bitmap[])tblParams.Rows[row.Index].Cells[3].Tag;
                    for(int i=0;i<oldbmps.Length;i++)
                    {
                        if(oldbmps[i]!=null)
                        {
                            oldbmps[i].Dispose();
                        }
                    }
                }
            }
            // Runs only after every row's bitmaps have been released, because once the rows are
            // gone their Tags can no longer be reached.
            tblParams.Rows.Clear();
        }

        /// <summary>
        /// A selection of -1, such as after the method list is cleared, changes nothing, so the
        /// previous table stays on screen.
        /// </summary>
        private void lstMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(lstMethod.SelectedIndex >= 0)
            {
                // Script/LUAScript gets a fixed description here instead of asking FunctionQuery.
                if(lstClass.Text.CompareTo("Script")==0
                    && lstMethod.Text.CompareTo("LUAScript")==0)
                {
                    edtDescribe.Text = "LUA脚本语言，用于数据池操作和算法执行控制";
                }
                else
                {
                    edtDescribe.Text = FunctionQuery.getMothodDescribe(lstClass.Text, lstMethod.Text);
                }
                // The parameter list is fetched before the table is rebuilt. Every row index then
                // matches an entry in m_ParamInfos.
                m_ParamInfos = FunctionQuery.GetParams(lstClass.Text, lstMethod.Text);
                // Releases the previous method's bitmaps before the new rows are added.
                clearParamTable();
                for(int i=0;i<m_ParamInfos.Length;i++)
                {
                    // Rows.Add returns the new row's index. The table was just cleared, so that
                    // index equals i.
                    int row = tblParams.Rows.Add();
                    tblParams.Rows[row].Cells[0].Value = m_ParamInfos[i].Name;
                    tblParams.Rows[row].Cells[1].Value = m_ParamInfos[i].Type;
                    // The two flags map onto the four labels. For example, IsIn true and IsOut
                    // false gives "Input", and both true gives "Input+Output".
                    if(m_ParamInfos[i].IsIn && !m_ParamInfos[i].IsOut)
                    {
                        tblParams.Rows[row].Cells[2].Value = "Input";
                    }
                    else if(!m_ParamInfos[i].IsIn && m_ParamInfos[i].IsOut)
                    {
                        tblParams.Rows[row].Cells[2].Value = "Output";
                    }
                    else if(m_ParamInfos[i].IsIn && m_ParamInfos[i].IsOut)
                    {
                        tblParams.Rows[row].Cells[2].Value = "Input+Output";
                    }
                    else
                    {
                        // When neither flag is set, a type ending in "&" marks a by-reference
                        // parameter, so it is shown as Input+Output. Any other type is shown as
                        // Input.
                        if(m_ParamInfos[i].Type.ToString().EndsWith("&"))
                            tblParams.Rows[row].Cells[2].Value = "Input+Output";
                        else
                            tblParams.Rows[row].Cells[2].Value = "Input";
                    }
                    // The test value starts as an empty string, not null. The click handler calls
                    // Value.ToString() on this cell.
                    tblParams.Rows[row].Cells[3].Value = "";
                    tblParams.Rows[row].Cells[4].Value = "设置-查看";
                    // Column 5 shows the parameter's own description from FunctionQuery, not the
                    // method's.
                    tblParams.Rows[row].Cells[5].Value = m_ParamInfos[i].Describe;
                }
            }
        }

        /// <summary>
        /// The grid is ReadOnly, so column 3 can change only through the editors opened here or
        /// through results written back after Execute.
        /// </summary>
        private void tblParams_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 is the "设置-查看" button column. Only clicks on that column open an editor.
            if(e.ColumnIndex == 4)
            {
                // Header clicks arrive with RowIndex -1, and this check stops them from indexing
                // m_ParamInfos.
                if(e.RowIndex >=0 && e.RowIndex < m_ParamInfos.Length)
                {
                    // The editor is chosen by the type-name prefix, tested in the order below. For
                    // every typed editor, the current cell text is parsed into a typed value,
                    // handed to the editor, and replaced by form.Value only on OK. Cancel leaves
                    // the cell as it was.
                    string sType = m_ParamInfos[e.RowIndex].Type;
                    // Plural types such as "INTs" also start with the singular prefix. The plural
                    // test must stay inside the singular branch, or the array types would open the
                    // single-value editor.
                    if (sType.StartsWith("INT"))
                    {
                        if (sType.StartsWith("INTs"))
                        {
                            INTs inv; Convertor.String2INTs(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            // Array types get FormValueArray, while the singular branch below gets
                            // FormValue. Both receive the parsed inv.v and true.
                            FormValueArray form = new FormValueArray(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                        else
                        {
                            INT inv; Convertor.String2INT(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormValue form = new FormValue(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                    }
                    else if(sType.StartsWith("FLOAT"))
                    {
                        if (sType.StartsWith("FLOATs"))
                        {
                            FLOATs inv; Convertor.String2FLOATs(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormValueArray form = new FormValueArray(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                        else
                        {
                            FLOAT inv; Convertor.String2FLOAT(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormValue form = new FormValue(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                    }
                    else if(sType.StartsWith("DOUBLE"))
                    {
                        if (sType.StartsWith("DOUBLEs"))
                        {
                            DOUBLEs inv; Convertor.String2DOUBLEs(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormValueArray form = new FormValueArray(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                        else
                        {
                            DOUBLE inv; Convertor.String2DOUBLE(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormValue form = new FormValue(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                    }
                    else if(sType.StartsWith("BOOL"))
                    {
                        if (sType.StartsWith("BOOLs"))
                        {
                            // BOOL and BOOLs use their own FormBool and FormBoolArray editors
                            // instead of the shared value editors.
                            BOOLs inv; Convertor.String2BOOLs(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormBoolArray form = new FormBoolArray(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                        else
                        {
                            BOOL inv; Convertor.String2BOOL(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormBool form = new FormBool(inv.v, true);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                    }
                    else if(sType.StartsWith("STRING"))
                    {
                        if (sType.StartsWith("STRINGs"))
                        {
                            STRINGs inv; Convertor.String2STRINGs(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            // String editors pass inv.isIterator where the other types pass true.
                            FormValueArray form = new FormValueArray(inv.v, inv.isIterator);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                        else
                        {
                            STRING inv; Convertor.String2STRING(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), out inv);
                            FormValue form = new FormValue(inv.v, inv.isIterator);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                            }
                        }
                    }
                    else if(sType.StartsWith("PointLF"))
                    {
                        // Every geometry type shares FormGeometry and is told apart by an integer:
                        // base 0 to 6 in the order PointLF, Line, Path, Poly, Rect, Circle, Ring,
                        // with 10 added for the array form. For example, "Line[]" gives 1 + 10 =
                        // 11 and "Rect" gives 4.
                        int n = 0;
                        if (sType.StartsWith("PointLF[]")) n += 10;
                        // The editor gets the raw cell text, not a parsed value, so an empty cell
                        // reaches it as "".
                        FormGeometry form = new FormGeometry(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), n);
                        if(form.ShowDialog()==DialogResult.OK)
                        {
                            tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                        }
                    }
                    else if(sType.StartsWith("Line"))
                    {
                        int n = 1;
                        if (sType.StartsWith("Line[]")) n += 10;
                        FormGeometry form = new FormGeometry(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), n);
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                        }
                    }
                    else if(sType.StartsWith("Path"))
                    {
                        int n = 2;
                        if (sType.StartsWith("Path[]")) n += 10;
                        FormGeometry form = new FormGeometry(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), n);
                        if(form.ShowDialog()==DialogResult.OK)
                        {
                            tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                        }
                    }
                    else if(sType.StartsWith("Poly"))
                    {
                        int n = 3;
                        if (sType.StartsWith("Poly[]")) n += 10;
                        FormGeometry form = new FormGeometry(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), n);
                        if(form.ShowDialog() == DialogResult.OK)
                        {
                            tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                        }
                    }
                    else if(sType.StartsWith("Rect"))
                    {
                        int n = 4;
                        if (sType.StartsWith("Rect[]")) n += 10;
                        FormGeometry form = new FormGeometry(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), n);
                        if(form.ShowDialog() == DialogResult.OK)
                        {
                            tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                        }
                    }
                    else if(sType.StartsWith("Circle"))
                    {
                        int n = 5;
                        if (sType.StartsWith("Circle[]")) n += 10;
                        FormGeometry form = new FormGeometry(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), n);
                        if(form.ShowDialog() == DialogResult.OK)
                        {
                            tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                        }
                    }
                    else if(sType.StartsWith("Ring"))
                    {
                        int n = 6;
                        if (sType.StartsWith("Ring[]")) n += 10;
                        FormGeometry form = new FormGeometry(tblParams.Rows[e.RowIndex].Cells[3].Value.ToString(), n);
                        if(form.ShowDialog() == DialogResult.OK)
                        {
                            tblParams.Rows[e.RowIndex].Cells[3].Value = form.Value;
                        }
                    }
                    else if(sType.StartsWith("Picture"))
                    {
                        bool isValuePara = true;
                        // A single Picture is shown with isValuePara true, while Picture[] is
                        // shown with false.
                        if (sType.StartsWith("Picture[]")) isValuePara = false;
                        // Both branches below assign form, so it is never null when ShowDialog is
                        // called.
                        FormPicture form = null;
                        // A row that has no pictures yet gets an empty array, so FormPicture never
                        // receives null.
                        if (tblParams.Rows[e.RowIndex].Cells[3].Tag != null) {
                            Bitmap[] bmps = (Bitmap[])tblParams.Rows[e.RowIndex].Cells[3].Tag;
                            // The row's own Tag array is passed in directly, and the third
                            // argument is true in both branches.
                            form = new FormPicture(isValuePara, bmps, true);
                        }
                        else
                        {
                            Bitmap[] bmps = new Bitmap[0];
                            form = new FormPicture(isValuePara, bmps, true);
                        }
                        if(form.ShowDialog()==DialogResult.OK)
                        {
                            // Cancel skips this block, leaving both the label and the Tag
                            // untouched.
                            Bitmap[] values = form.Value;
                            // An OK with at least one bitmap replaces the row's old bitmaps,
                            // disposing them first. An OK with none clears both the label and the
                            // Tag.
                            if(values.Length > 0)
                            {
                                if(tblParams.Rows[e.RowIndex].Cells[3].Tag != null)
                                {
                                    Bitmap[] oldbmps = (Bitmap[])tblParams.Rows[e.RowIndex].Cells[3].Tag;
                                    for(int i=0;i<oldbmps.Length;i++)
                                    {
                                        if (oldbmps[i] != null) oldbmps[i].Dispose();
                                    }
                                }
                                // The row's Tag now owns the returned array. Its bitmaps are
                                // disposed later by clearParamTable, by the next Picture edit, or
                                // by updateParameters.
                                tblParams.Rows[e.RowIndex].Cells[3].Tag = values;
                                if (values.Length == 1)
                                    tblParams.Rows[e.RowIndex].Cells[3].Value = "Bitmap";
                                else
                                    tblParams.Rows[e.RowIndex].Cells[3].Value = "Bitmaps";
                            }
                            else
                            {
                                tblParams.Rows[e.RowIndex].Cells[3].Value = "";
                                tblParams.Rows[e.RowIndex].Cells[3].Tag = null;
                            }
                        }
                    }
                    else
                    {
                        // A type without an editor marks the cell "unknown".
                        tblParams.Rows[e.RowIndex].Cells[3].Value = "unknown";
                    }
                }
            }
        }

        /// <summary>
        /// Sets DialogResult to Cancel and does not change ClassName or MethodName.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// A run needs both a class and a method. The first missing one is reported in edtRtErr and
        /// nothing is executed.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            // An empty Text means nothing is selected in that list.
            if (lstClass.Text.Length == 0)
            {
                edtRtErr.Text = "未选中分类";
                return;
            }
            if(lstMethod.Text.Length == 0)
            {
                edtRtErr.Text = "未选中接口";
                return;
            }
            // Clears any earlier message so a stale result is not left on screen if execution
            // throws.
            edtRtErr.Text = "";
            // A fresh ArithmItem is built for each run, so values from earlier runs are never
            // carried over except through the table.
            ArithmItem item = new ArithmItem(lstClass.Text, lstMethod.Text, null);

            // The table is the only source of input values. Rows are copied by position into the
            // item's ParamDescribes.
            foreach(DataGridViewRow row in tblParams.Rows)
            {
                if(row.Index >= item.ParamsDescribe.ParamDescribes.Length)
                {
                    break;
                }
                ParamDescribe parameter = item.ParamsDescribe.ParamDescribes[row.Index];
                // Row i, m_ParamInfos[i] and ParamDescribes[i] are assumed to describe the same
                // parameter. Rows past the end of ParamDescribes are skipped by the check above.
                parameter.info = m_ParamInfos[row.Index];
                // A null cell value becomes "", so every copied parameter ends up with a non-null
                // Value before the Picture check.
                parameter.Value = "";
                if (tblParams.Rows[row.Index].Cells[3].Value != null)
                {
                    parameter.Value = tblParams.Rows[row.Index].Cells[3].Value.ToString();
                }
                // For picture parameters the cell text is only the label "Bitmap" or "Bitmaps".
                // The real Bitmap[] in the Tag replaces it. With no Tag, the empty string or label
                // is passed on as is.
                if(parameter.info.Type.StartsWith("Picture"))
                {
                    if(tblParams.Rows[row.Index].Cells[3].Tag != null)
                    {
                        // Value then holds the Bitmap[] object itself instead of text.
                        parameter.Value = tblParams.Rows[row.Index].Cells[3].Tag;
                    }
                }
            }
            
            // DateTime.Now is wall-clock time around execute only. Writing results back to the
            // table happens after the timing and is not counted. The value printed is
            // TotalMilliseconds, so it can carry a fraction, e.g. 12.5ms.
            DateTime startTime = DateTime.Now;
            object[] parameters;
            // parameters receives the values the run produced. updateParameters matches them to
            // rows by position.
            ReturnMessage ret = item.execute(out parameters);
            TimeSpan elapse = DateTime.Now - startTime;
            // Results are written back whether or not the run succeeded.
            updateParameters(parameters);
            if (ret.Success)
            {
                string sMsg = "SUCCESS. ";
                // With a null Message, ?. gives null and the comparison is false, so no "Message:"
                // part is added.
                if (ret.Message?.Length > 0)
                    sMsg += "Message:" + ret.Message;
                // For example, a successful run with Message "ok" that took 12.5 ms shows
                // "SUCCESS. Message:ok Elapse:12.5ms".
                sMsg += string.Format(" Elapse:{0}ms", elapse.TotalMilliseconds);
                edtRtErr.Text = sMsg;
            }
            else
            {
                string sMsg = "FAIL. ";
                if (ret.Message?.Length > 0)
                    sMsg += "Message:" + ret.Message;
                // No elapsed time is shown on failure. With an empty Message and Code 3, the line
                // reads "FAIL.   Code:3".
                sMsg += "  Code:" + ret.Code;
                edtRtErr.Text = sMsg;
            }
        }

        /// <summary>
        /// Every Picture or Picture[] result is unlocked first, even for by-value parameters. Only
        /// after that are results written back, and only for types ending in "&amp;".
        /// </summary>
        private void updateParameters(object[] parameters)
        {
            // A null entry is skipped completely: no unlock and no write-back, so its cell keeps
            // what the user entered.
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i]==null)
                {
                    continue;
                }
                // GetType().ToString() gives the full namespace-qualified name, and array types
                // add "[]", which is why both prefixes come from typeof instead of literals.
                string type1 = parameters[i].GetType().ToString();
                // The array type's name is the element type's name followed by "[]", so it also
                // starts with sPrefixPicture. That is why the array test sits inside the
                // single-picture test.
                string sPrefixPicture = typeof(Picture).ToString();
                string sPrefixPictures = typeof(Picture[]).ToString();
                if(type1.StartsWith(sPrefixPicture))
                {
                    if(type1.StartsWith(sPrefixPictures))
                    {
                        // Each element of the array is unlocked in turn.
                        Picture[] pics = parameters[i] as Picture[];
                        foreach(Picture pic in pics)
                        {
                            pic.unlockBits();
                        }
                    }
                    else
                    {
                        Picture pic = parameters[i] as Picture;
                        pic.unlockBits();
                    }
                }
                // Results are matched to m_ParamInfos by position, so the parameters array must
                // not be longer than the parameter list shown in the table.
                string sType = m_ParamInfos[i].Type;
                // Only by-reference parameters, whose type text ends in "&", are written back.
                // Input-only rows keep the value the user entered.
                if (!sType.EndsWith("&"))
                {
                    continue;
                }
                // For pictures, the cell label and Tag are rebuilt from the returned Picture
                // objects. Other types are turned into text.
                if(sType.StartsWith("Picture"))
                {
                    //更新回表格
                    System.Collections.Generic.List<Bitmap> bitmaps = new System.Collections.Generic.List<Bitmap>();
                    if (sType.StartsWith("Picture[]"))
                    {
                        Picture[] values = parameters[i] as Picture[];
                        foreach (Picture v in values)
                        {
                            // Elements whose IsNull() is true add no bitmap, so an array of three
                            // with one null-state picture gives two bitmaps.
                            if (!v.IsNull())
                                bitmaps.Add(v.getBitmap());
                        }
                        // The label is "Bitmaps" whenever at least one bitmap came back, even if
                        // it is only one, because this is the array branch.
                        if (bitmaps.Count > 0)
                            tblParams.Rows[i].Cells[3].Value = "Bitmaps";
                        else
                            tblParams.Rows[i].Cells[3].Value = "";
                    }
                    else
                    {
                        Picture value = parameters[i] as Picture;
                        // A single picture gives at most one bitmap, so the label is either
                        // "Bitmap" or "".
                        if (!value.IsNull()) bitmaps.Add(value.getBitmap());
                        if (bitmaps.Count > 0)
                            tblParams.Rows[i].Cells[3].Value = "Bitmap";
                        else
                            tblParams.Rows[i].Cells[3].Value = "";
                    }
                    //清理没用的位图
                    if(tblParams.Rows[i].Cells[3].Tag !=null)
                    {
                        // Contains compares by reference. A bitmap that the algorithm handed back
                        // unchanged is kept because it moves into the new Tag. Any other old
                        // bitmap is disposed, since nothing refers to it after the Tag is
                        // replaced.
                        Bitmap[] ks = (Bitmap[])tblParams.Rows[i].Cells[3].Tag;
                        for(int j=0;j<ks.Length;j++)
                        {
                            if(!bitmaps.Contains(ks[j]))
                            {
                                if (ks[j] != null) ks[j].Dispose();
                            }
                        }
                    }
                    // When no picture came back, the Tag becomes an empty array, not null. Later
                    // loops over the Tag then simply do nothing.
                    tblParams.Rows[i].Cells[3].Tag = bitmaps.ToArray();
                }
                else
                {
                    //更新回表格
                    tblParams.Rows[i].Cells[3].Value = Convertor.DataType2String(parameters[i]);
                }
            }
        }

        /// <summary>
        /// Selection is read from the lists' Text, so the same empty-text rule as Execute decides
        /// whether a class and method are chosen.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK needs both a class and a method. ClassName and MethodName are only set on this
            // path, so they stay empty after a cancel.
            if(lstClass.Text.Length==0 || lstMethod.Text.Length==0)
            {
                // The dialog stays open after this message, so the user can still pick a method.
                MessageBox.Show("未选中算法。");
                return;
            }
            ClassName = lstClass.Text;
            MethodName = lstMethod.Text;
            // DialogResult is set before Close so a ShowDialog caller sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The test area is hidden only by the window height, so its controls stay created and keep
        /// their state while collapsed.
        /// </summary>
        private void btnNeedTest_Click(object sender, EventArgs e)
        {
            // Any height other than the recorded one counts as expanded, so the first click always
            // expands.
            if(this.Height != m_OldHeight)
            {
                // Restores the height recorded in the Shown handler.
                this.Height = m_OldHeight;
                btnNeedTest.Text = "展开测试界面";
            }
            else
            {
                // The client area starts at 245, which cuts off the parameter table (top at 270)
                // and the test row below it (bottom near 535). The expanded window height must
                // leave room for those plus the border and title bar.
                this.Height = 585;
                btnNeedTest.Text = "隐藏测试界面";
            }
        }

        /// <summary>
        /// disposing is true when called through Dispose(). Only then may managed members such as
        /// components be released, and base.Dispose then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and wires its handler. The grid columns are added in the fixed 0 to
        /// 5 order that the handlers rely on. ClientSize is 824 by 245 while the parameter table
        /// sits at y 270 and Execute at y 500, so the test area starts outside the visible client
        /// area. The grid's BeginInit and EndInit bracket its column setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblParams = new DataGridView();
            this.clmParamName = new DataGridViewTextBoxColumn();
            this.clmParamType = new DataGridViewTextBoxColumn();
            this.clmInOut = new DataGridViewTextBoxColumn();
            this.clmTestValue = new DataGridViewTextBoxColumn();
            this.clmSetValue = new DataGridViewButtonColumn();
            this.clmBak = new DataGridViewTextBoxColumn();
            this.lstMethod = new ListBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.edtDescribe = new TextBox();
            this.btnExecute = new Button();
            this.lstClass = new ListBox();
            this.label8 = new Label();
            this.edtRtErr = new TextBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.label2 = new Label();
            this.btnNeedTest = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.tblParams)).BeginInit();
            this.SuspendLayout();
            // 
            // tblParams
            // 
            this.tblParams.AllowUserToAddRows = false;
            this.tblParams.AllowUserToDeleteRows = false;
            this.tblParams.AllowUserToResizeRows = false;
            this.tblParams.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tblParams.Columns.AddRange(new DataGridViewColumn[] {
                this.clmParamName,
                this.clmParamType,
                this.clmInOut,
                this.clmTestValue,
                this.clmSetValue,
                this.clmBak});
            this.tblParams.Location = new Point(15, 270);
            this.tblParams.Name = "tblParams";
            this.tblParams.ReadOnly = true;
            this.tblParams.RowTemplate.Height = 23;
            this.tblParams.Size = new Size(797, 223);
            this.tblParams.TabIndex = 0;
            this.tblParams.CellContentClick += new DataGridViewCellEventHandler(this.tblParams_CellContentClick);
            // 
            // clmParamName
            // 
            this.clmParamName.FillWeight = 89.54314F;
            this.clmParamName.HeaderText = "参数名称";
            this.clmParamName.Name = "clmParamName";
            this.clmParamName.ReadOnly = true;
            this.clmParamName.Resizable = DataGridViewTriState.True;
            this.clmParamName.Width = 113;
            // 
            // clmParamType
            // 
            this.clmParamType.FillWeight = 152.2843F;
            this.clmParamType.HeaderText = "参数类型";
            this.clmParamType.Name = "clmParamType";
            this.clmParamType.ReadOnly = true;
            this.clmParamType.Resizable = DataGridViewTriState.True;
            this.clmParamType.Width = 80;
            // 
            // clmInOut
            // 
            this.clmInOut.FillWeight = 89.54314F;
            this.clmInOut.HeaderText = "输入输出";
            this.clmInOut.Name = "clmInOut";
            this.clmInOut.ReadOnly = true;
            this.clmInOut.Width = 80;
            // 
            // clmTestValue
            // 
            this.clmTestValue.FillWeight = 89.54314F;
            this.clmTestValue.HeaderText = "测试值";
            this.clmTestValue.Name = "clmTestValue";
            this.clmTestValue.ReadOnly = true;
            this.clmTestValue.Width = 113;
            // 
            // clmSetValue
            // 
            this.clmSetValue.FillWeight = 89.54314F;
            this.clmSetValue.HeaderText = "访问值";
            this.clmSetValue.Name = "clmSetValue";
            this.clmSetValue.ReadOnly = true;
            this.clmSetValue.Resizable = DataGridViewTriState.True;
            this.clmSetValue.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmSetValue.Width = 80;
            // 
            // clmBak
            // 
            this.clmBak.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmBak.FillWeight = 89.54314F;
            this.clmBak.HeaderText = "备注";
            this.clmBak.Name = "clmBak";
            this.clmBak.ReadOnly = true;
            // 
            // lstMethod
            // 
            this.lstMethod.FormattingEnabled = true;
            this.lstMethod.ItemHeight = 12;
            this.lstMethod.Location = new Point(221, 30);
            this.lstMethod.Name = "lstMethod";
            this.lstMethod.Size = new Size(200, 208);
            this.lstMethod.TabIndex = 1;
            this.lstMethod.SelectedIndexChanged += new EventHandler(this.lstMethod_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10F);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(219, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "接口";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10F);
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(425, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(63, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "算法描述";
            // 
            // edtDescribe
            // 
            this.edtDescribe.Location = new Point(427, 29);
            this.edtDescribe.Multiline = true;
            this.edtDescribe.Name = "edtDescribe";
            this.edtDescribe.ReadOnly = true;
            this.edtDescribe.Size = new Size(267, 209);
            this.edtDescribe.TabIndex = 4;
            // 
            // btnExecute
            // 
            this.btnExecute.BackColor = Color.Brown;
            this.btnExecute.FlatStyle = FlatStyle.Flat;
            this.btnExecute.Font = new Font("宋体", 12F);
            this.btnExecute.ForeColor = Color.White;
            this.btnExecute.Location = new Point(700, 500);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new Size(112, 35);
            this.btnExecute.TabIndex = 3;
            this.btnExecute.Text = "测  试";
            this.btnExecute.UseVisualStyleBackColor = false;
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
            // 
            // lstClass
            // 
            this.lstClass.FormattingEnabled = true;
            this.lstClass.ItemHeight = 12;
            this.lstClass.Location = new Point(15, 30);
            this.lstClass.Name = "lstClass";
            this.lstClass.Size = new Size(198, 208);
            this.lstClass.TabIndex = 1;
            this.lstClass.SelectedIndexChanged += new EventHandler(this.lstClass_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("宋体", 10F);
            this.label8.ForeColor = Color.White;
            this.label8.Location = new Point(12, 12);
            this.label8.Name = "label8";
            this.label8.Size = new Size(35, 14);
            this.label8.TabIndex = 2;
            this.label8.Text = "分类";
            // 
            // edtRtErr
            // 
            this.edtRtErr.Location = new Point(15, 499);
            this.edtRtErr.Multiline = true;
            this.edtRtErr.Name = "edtRtErr";
            this.edtRtErr.Size = new Size(679, 35);
            this.edtRtErr.TabIndex = 4;
            this.edtRtErr.Text = "执行返回信息";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Brown;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("宋体", 12F);
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(700, 71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(112, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Brown;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("宋体", 12F);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(700, 30);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(112, 35);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确  定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10F);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(16, 255);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "参数表";
            // 
            // btnNeedTest
            // 
            this.btnNeedTest.BackColor = Color.Brown;
            this.btnNeedTest.FlatStyle = FlatStyle.Flat;
            this.btnNeedTest.Font = new Font("宋体", 10F);
            this.btnNeedTest.ForeColor = Color.White;
            this.btnNeedTest.Location = new Point(700, 201);
            this.btnNeedTest.Name = "btnNeedTest";
            this.btnNeedTest.Size = new Size(112, 35);
            this.btnNeedTest.TabIndex = 3;
            this.btnNeedTest.Text = "展开测试界面";
            this.btnNeedTest.UseVisualStyleBackColor = false;
            this.btnNeedTest.Click += new EventHandler(this.btnNeedTest_Click);
            // 
            // ArithmListForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(824, 245);
            this.Controls.Add(this.lstMethod);
            this.Controls.Add(this.lstClass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtRtErr);
            this.Controls.Add(this.edtDescribe);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNeedTest);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tblParams);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ArithmListForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "算法列表";
            this.Shown += new EventHandler(this.ArithmListForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tblParams)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
