/*
 * Shows every variable in an algorithm group's data pool in a grid and, on confirm, generates C#
 * source for a static wrapper method that runs the group. The constructor stores the group and a
 * list of input descriptors, then fills the grid through readDataPool. The user ticks output rows,
 * names the method and may set the encryption checkbox. btnOK_Click turns the descriptors into
 * parameters and set calls and the ticked rows into out parameters and get calls, serializes the
 * group to XML, renames its data pool with replaceBody and embeds the escaped XML as a string
 * literal. The text goes into Value and the dialog closes with OK; Cancel leaves Value empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.ArithmGroup;
using SysaLix.AlgorithmLib.DataPool;

namespace SysaLix.AlgorithmLib.Helper.Forms
{
    partial class ExportForm : Form
    {
        /// <summary>
        /// Generated source text. It stays empty unless btnOK_Click reaches its end, so a caller
        /// that sees Cancel reads the initial empty value.
        /// </summary>
        public string Value { get; private set; } = "";
        /// <summary>
        /// Group whose data pool fills the grid and whose serialized XML is embedded in the
        /// generated method.
        /// </summary>
        private ArithmGroup.ArithmGroup m_ArithmGroup = null;
        /// <summary>
        /// Input descriptors in the form type-id-name-description, split on '-' in btnOK_Click.
        /// This must not be null, because btnOK_Click reads its Count.
        /// </summary>
        private List<string> m_InputParam = null;
        public ExportForm(ArithmGroup.ArithmGroup ArithmGroup, List<string> InputParam)
        {
            // The grid is created here, so this has to run before readDataPool adds rows to it.
            InitializeComponent();
            m_ArithmGroup = ArithmGroup;
            m_InputParam = InputParam;

            // Rows are added only once, here, so the grid shows the pool as it was when the form
            // was built.
            readDataPool();
        }

        /// <summary>
        /// Adds one grid row per data pool entry, walking the kinds in a fixed order from Picture
        /// and Picture[] through Ring and Ring[]. Each row gets the kind string in cell 0, the id
        /// in cell 1 and the name and description in cells 2 and 3. Cell 4, the output checkbox, is
        /// never set and reads as null, which btnOK_Click treats as not selected.
        /// </summary>
        private void readDataPool()
        {
            SysaLix.AlgorithmLib.DataPool.DataPool dp = m_ArithmGroup.DataAccess;
            string name, desc;
            long[] ids;
            int n;
            // In every loop the fetched value itself is discarded; only name and desc reach the
            // grid.
            ids = dp.AllPicture;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Picture pic;
                dp.getPicture(ids[i], out pic, out name, out desc);
                // The switches in btnOK_Click match these kind strings literally, so a change here
                // must be made there too.
                tblDataPool.Rows[n].Cells[0].Value = "Picture";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllPictures;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Picture[] pictures;
                dp.getPictures(ids[i], out pictures, out name, out desc);
                // Object arrays use a '[]' suffix, while the primitive arrays below use 's'
                // (INTs). btnOK_Click maps '[]' to 's' to build call names such as getPictures.
                tblDataPool.Rows[n].Cells[0].Value = "Picture[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllINT;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                INT _INT;
                dp.getINT(ids[i], out _INT, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "INT";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllINTs;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                INTs _INTs;
                dp.getINTs(ids[i], out _INTs, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "INTs";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllFLOAT;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                FLOAT _FLOAT;
                dp.getFLOAT(ids[i], out _FLOAT, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "FLOAT";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllFLOATs;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                FLOATs _FLOATs;
                dp.getFLOATs(ids[i], out _FLOATs, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "FLOATs";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllDOUBLE;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                DOUBLE _DOUBLE;
                dp.getDOUBLE(ids[i], out _DOUBLE, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "DOUBLE";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllDOUBLEs;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                DOUBLEs _DOUBLEs;
                dp.getDOUBLEs(ids[i], out _DOUBLEs, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "DOUBLEs";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllBOOL;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                BOOL _BOOL;
                dp.getBOOL(ids[i], out _BOOL, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "BOOL";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllBOOLs;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                BOOLs _BOOLs;
                dp.getBOOLs(ids[i], out _BOOLs, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "BOOLs";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllSTRING;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                STRING _STRING;
                dp.getSTRING(ids[i], out _STRING, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "STRING";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllSTRINGs;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                STRINGs _STRINGs;
                dp.getSTRINGs(ids[i], out _STRINGs, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "STRINGs";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllPointLF;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                PointLF _PointLF;
                dp.getPointLF(ids[i], out _PointLF, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "PointLF";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllPointLFs;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                PointLF[] _PointLFs;
                dp.getPointLFs(ids[i], out _PointLFs, out name, out desc);
                // 'PointLF[]' becomes 'PointLFs' in the generated call, which matches the
                // getPointLFs used here.
                tblDataPool.Rows[n].Cells[0].Value = "PointLF[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllLine;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Line _Line;
                dp.getLine(ids[i], out _Line, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Line";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllLines;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Line[] _Lines;
                dp.getLines(ids[i], out _Lines, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Line[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllPath;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Path _Path;
                dp.getPath(ids[i], out _Path, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Path";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllPaths;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Path[] _Paths;
                dp.getPaths(ids[i], out _Paths, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Path[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllPoly;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Poly _Poly;
                dp.getPoly(ids[i], out _Poly, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Poly";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllPolys;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Poly[] _Polys;
                dp.getPolys(ids[i], out _Polys, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Poly[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllRect;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Rect _Rect;
                dp.getRect(ids[i], out _Rect, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Rect";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllRects;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Rect[] _Rects;
                dp.getRects(ids[i], out _Rects, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Rect[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllCircle;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Circle _Circle;
                dp.getCircle(ids[i], out _Circle, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Circle";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllCircles;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Circle[] _Circles;
                dp.getCircles(ids[i], out _Circles, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Circle[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllRing;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Ring _Ring;
                dp.getRing(ids[i], out _Ring, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Ring";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
            ids = dp.AllRings;
            for (int i = 0; i < ids.Length; i++)
            {
                n = tblDataPool.Rows.Add();
                Ring[] _Rings;
                dp.getRings(ids[i], out _Rings, out name, out desc);
                tblDataPool.Rows[n].Cells[0].Value = "Ring[]";
                tblDataPool.Rows[n].Cells[1].Value = ids[i];
                tblDataPool.Rows[n].Cells[2].Value = name;
                tblDataPool.Rows[n].Cells[3].Value = desc;
            }
        }

        /// <summary>
        /// Builds the generated method in four passes: input parameters and set calls, then out
        /// parameters and get calls, then the combined parameter list, then the method body around
        /// the embedded XML. An empty function name stops before anything is built. A failed
        /// serialization shows LastError and returns with the form still open and Value unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string arithm_grp_xml;
            if (edtFunctionName.Text.Length == 0)
            {
                MessageBox.Show("函数名不能为空");
                return;
            }
            StringBuilder strArg = new StringBuilder();
            string functionName = edtFunctionName.Text;
            List<string> arrSetInputStatement = new List<string>();
            List<string> arrOutputParamDescribe = new List<string>();
            // Comma-separated input parameter list. A separator is added only when the list
            // already holds something.
            string strInputParam = "";
            // Each descriptor yields one parameter and one set call. Example: 'INT-3-count-x'
            // gives 'int count' and dp.setINT(3, count, "count", "x"). With an empty name,
            // 'INT-3--x' at index 0 gives 'int INT0' and dp.setINT(3, INT0, "", "x").
            for (int i = 0; i < m_InputParam.Count; i++)
            {
                try
                {
                    string[] strParam = m_InputParam[i].Split('-');
                    // A name or description that contains '-' splits into more than four parts,
                    // and the whole descriptor is skipped.
                    if (strParam.Length != 4)
                    {
                        continue;
                    }
                    string type = strParam[0];
                    // The id is parsed before the separator is appended, so a non-numeric id drops
                    // the descriptor through the catch without leaving a stray comma.
                    long id = Convert.ToInt64(strParam[1]);
                    if (strInputParam.Length != 0)
                        strInputParam += ", ";
                    // The fallback name uses the descriptor index i, so default names stay
                    // distinct; 'Line[]' at index 2 becomes 'Lines2'.
                    string strName = (strParam[2].Length > 0) ? strParam[2] : (type.Replace("[]", "s") + i);
                    switch (type)
                    {
                        case "INT":
                            strInputParam += "int " + strName;
                            break;
                        case "INTs":
                            strInputParam += "int[] " + strName;
                            break;
                        case "FLOAT":
                            strInputParam += "float " + strName;
                            break;
                        case "FLOATs":
                            strInputParam += "float[] " + strName;
                            break;
                        case "DOUBLE":
                            strInputParam += "double " + strName;
                            break;
                        case "DOUBLEs":
                            strInputParam += "double[] " + strName;
                            break;
                        case "BOOL":
                            strInputParam += "bool " + strName;
                            break;
                        case "BOOLs":
                            strInputParam += "bool[] " + strName;
                            break;
                        case "STRING":
                            strInputParam += "string " + strName;
                            break;
                        case "STRINGs":
                            strInputParam += "string[] " + strName;
                            break;
                        // Picture and geometry kinds are emitted with the DataType prefix and keep
                        // their '[]' form, e.g. 'DataType.Line[] lines'.
                        case "Picture":
                        case "PointLF":
                        case "Line":
                        case "Path":
                        case "Poly":
                        case "Rect":
                        case "Circle":
                        case "Ring":
                        case "Picture[]":
                        case "PointLF[]":
                        case "Line[]":
                        case "Path[]":
                        case "Poly[]":
                        case "Rect[]":
                        case "Circle[]":
                        case "Ring[]":
                            strInputParam += "DataType." + type + " " + strName;
                            break;
                    }
                    // Set calls use the 's' form, so 'Line[]' produces dp.setLines. The name
                    // string written into the call is the raw descriptor name, which can be empty
                    // even when strName was generated.
                    type = type.Replace("[]", "s");
                    arrSetInputStatement.Add(string.Format
                        ("dp.set{0}({1}, {2}, \"{3}\", \"{4}\");\r\n"
                        , type, id, strName, strParam[2], strParam[3]));
                }
                catch (Exception)
                {
                    continue;
                }
            }
            List<string> arrgetOutputStatement = new List<string>();
            // strOutParamDefine collects the comma-separated out parameters; strOutParamInit
            // collects one indented assignment line per output.
            string strOutParamDefine = "";
            string strOutParamInit = "";
            // Default output names continue numbering after the inputs, so they do not clash with
            // default input names.
            int iPosBase = m_InputParam.Count;
            // j counts the ticked rows seen so far. It is read for the default name before it is
            // incremented, so with two inputs the first ticked unnamed 'Rect' row becomes 'Rect2'
            // and the next becomes 'Rect3'.
            for (int i = 0, j = 0; i < tblDataPool.Rows.Count; i++)
            {
                DataGridViewRow row = tblDataPool.Rows[i];
                // Cell 0 holds the kind string written by readDataPool.
                string type = row.Cells[0].Value as string;
                string strName = (row.Cells[2].Value != null && row.Cells[2].Value.ToString().Length > 0) ? row.Cells[2].Value.ToString() : (type.Replace("[]", "s") + (j + iPosBase).ToString());
                string strDescribe = (row.Cells[3].Value != null) ? row.Cells[3].Value.ToString() : "";
                // The param doc line is added before the tick check, so every grid row gets one,
                // ticked or not.
                arrOutputParamDescribe.Add(string.Format("/// <param name=\"{0}\">{1}</param>", strName, strDescribe));
                // An untouched checkbox cell holds null; both null and false mean the row is not
                // an output.
                if (row.Cells[4].Value == null
                    || !Convert.ToBoolean(row.Cells[4].Value))
                {
                    continue;
                }
                j++;
                try
                {
                    long id = Convert.ToInt64(row.Cells[1].Value);
                    if (strOutParamDefine.Length != 0)
                        strOutParamDefine += ", ";
                    // Single values get a new DataType instance and arrays get null, so each out
                    // parameter is assigned at the top of the generated body. That lets the
                    // generated early return after a failed getDataPool compile, because C#
                    // requires out parameters to be assigned on every return path.
                    switch (type)
                    {
                        case "Picture":
                        case "INT":
                        case "INTs":
                        case "FLOAT":
                        case "FLOATs":
                        case "DOUBLE":
                        case "DOUBLEs":
                        case "BOOL":
                        case "BOOLs":
                        case "STRING":
                        case "STRINGs":
                        case "PointLF":
                        case "Line":
                        case "Path":
                        case "Poly":
                        case "Rect":
                        case "Circle":
                        case "Ring":
                            strOutParamDefine += "out DataType." + type + " " + strName;
                            strOutParamInit += "            " + strName + " = new DataType." + type + "();\r\n";
                            break;
                        case "Picture[]":
                            strOutParamDefine += "out DataType.Picture[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                        case "PointLF[]":
                            strOutParamDefine += "out DataType.PointLF[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                        case "Line[]":
                            strOutParamDefine += "out DataType.Line[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                        case "Path[]":
                            strOutParamDefine += "out DataType.Path[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                        case "Poly[]":
                            strOutParamDefine += "out DataType.Poly[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                        case "Rect[]":
                            strOutParamDefine += "out DataType.Rect[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                        case "Circle[]":
                            strOutParamDefine += "out DataType.Circle[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                        case "Ring[]":
                            strOutParamDefine += "out DataType.Ring[] " + strName;
                            strOutParamInit += "            " + strName + " = null;\r\n";
                            break;
                    }
                    // Example: a ticked 'Line[]' row with id 5 named lines gives 'out
                    // DataType.Line[] lines' and dp.getLines(5, out lines, out name, out desc).
                    type = type.Replace("[]", "s");
                    arrgetOutputStatement.Add(string.Format
                        ("dp.get{0}({1}, out {2}, out name, out desc);\r\n"
                        , type, id, strName));
                }
                catch (Exception)
                {
                    continue;
                }
            }
            // Parameters are ordered inputs, then outputs, then ThreadID. ThreadID has a default
            // value, and C# requires optional parameters to come last, e.g. int count, out
            // DataType.Rect r, string ThreadID = "".
            string strFunctionArg = strInputParam;
            if (strOutParamDefine.Length > 0)
            {
                if (strFunctionArg.Length > 0)
                    strFunctionArg += ", ";
                strFunctionArg += strOutParamDefine;
            }
            if (strFunctionArg.Length > 0)
                strFunctionArg += ", ";
            strFunctionArg += "string ThreadID = \"\"";
            strArg.Append("//Add reference to AlgorithmLibrary.dll, ArithmGroup.dll\r\n");
            strArg.Append("namespace SysaLix.AlgorithmLib\r\n");
            strArg.Append("{\r\n");
            strArg.Append("    partial class GroupArithmCaller\r\n");
            strArg.Append("    {\r\n");
            strArg.Append("        /// <summary>\r\n");
            // The description text is inserted as typed onto one summary line.
            strArg.Append("        ///" + edtFunctionDescribe.Text + "\r\n");
            strArg.Append("        /// If you want to use the function in multithread environment, Please set the parameter ThreadID\r\n");
            strArg.Append("        /// All input and output pictures can not be destroyed by user(will be destroyed automatically)\r\n");
            strArg.Append("        /// </summary>\r\n");
            // One param line per grid row, as collected in the output pass.
            foreach (string descrpt in arrOutputParamDescribe)
            {
                strArg.Append("        " + descrpt + "\r\n");
            }
            strArg.Append("        public static DataType.ReturnMessage " + functionName + "(" + strFunctionArg + ")\r\n");
            strArg.Append("        {\r\n");
            // The out-parameter assignments come first, so they precede every return in the
            // generated body.
            strArg.Append(strOutParamInit);
            strArg.Append("            DataType.ReturnMessage rt = new DataType.ReturnMessage();\r\n");
            // Serialization happens only after the header has been built. On failure the partial
            // text is dropped, because Value is never assigned. The checkbox state is passed as
            // the second argument.
            if (!m_ArithmGroup.toString(out arithm_grp_xml, chkEncrypt.Checked))
            {
                MessageBox.Show(ArithmGroup.ArithmGroup.LastError);
                return;
            }

            // Replaces the content of the first DataPoolID element with dp_name_ plus the function
            // name. The result of replaceBody is not checked, so if the tag is missing the XML
            // keeps its original id.
            replaceBody(ref arithm_grp_xml, "<DataPoolID>", "</DataPoolID>", "dp_name_" + functionName);
            // A FormatedValue of exactly 'designer' is renamed to the same placeholder, so one
            // Replace in the generated code can retarget both.
            arithm_grp_xml = arithm_grp_xml.Replace("<FormatedValue>designer</FormatedValue>"
                , "<FormatedValue>dp_name_" + functionName + "</FormatedValue>");
            ///generate function 
            arithm_grp_xml = arithm_grp_xml.Replace("\r\n", " ");
            // Backslashes must be doubled before quotes are escaped; otherwise the backslashes
            // added for the quotes would be doubled too. Example: the text a"b\c becomes a\"b\\c.
            arithm_grp_xml = arithm_grp_xml.Replace("\\", "\\\\");
            arithm_grp_xml = arithm_grp_xml.Replace("\"", "\\\"");
            // Newlines have already become spaces, so the XML fits in one ordinary string literal.
            strArg.Append("            string arithm_grp_xml = \"");
            strArg.Append(arithm_grp_xml);
            strArg.Append("\";\r\n");
            // The generated code swaps every occurrence of the placeholder for ThreadID, so each
            // caller can pass its own pool name. An empty ThreadID keeps the placeholder.
            strArg.Append("            if (ThreadID.Length > 0)\r\n");
            strArg.Append("            {\r\n");
            strArg.Append("                 arithm_grp_xml = arithm_grp_xml.Replace(\"dp_name_" + functionName + "\", ThreadID);\r\n");
            strArg.Append("            }\r\n");
            strArg.Append("            DataPool.DataPool dp;\r\n");
            strArg.Append("            if (ArithmGroup.ArithmGroup.getDataPool(arithm_grp_xml, out dp) == false)\r\n");
            strArg.Append("            {\r\n");
            strArg.Append("                return new DataType.ReturnMessage(ArithmGroup.ArithmGroup.LastError, -1);\r\n");
            strArg.Append("            }\r\n");
            // Set calls are emitted after the pool has been obtained and before execute, so the
            // inputs are in place when the group runs.
            foreach (string str in arrSetInputStatement)
            {
                strArg.Append("            " + str);
            }
            // A failed execute does not return early in the generated code: rt takes the error and
            // the get calls still run, filling the out parameters.
            strArg.Append("            if (ArithmGroup.ArithmGroup.execute(arithm_grp_xml) == false)\r\n");
            strArg.Append("            {\r\n");
            strArg.Append("                rt = new DataType.ReturnMessage(ArithmGroup.ArithmGroup.LastError, -1);\r\n");
            strArg.Append("            }\r\n");
            // name and desc are declared once in the generated body and serve every get call as
            // discarded out targets.
            strArg.Append("            string name, desc;\r\n");
            foreach (string str in arrgetOutputStatement)
            {
                strArg.Append("            " + str);
            }
            strArg.Append("            return rt;\r\n");
            strArg.Append("        }\r\n");
            strArg.Append("    }\r\n");
            strArg.Append("}\r\n");
            // Value, DialogResult and Close are reached only on this success path.
            Value = strArg.ToString();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Replaces the text between the nTagPos-th (zero-based) head/tail tag pair with strDst and
        /// keeps the tags; returns false if either tag is missing. Example: in
        /// a&lt;DataPoolID&gt;x&lt;/DataPoolID&gt;b the head is at 1 and the tail at 14, so
        /// Remove(13, 1) drops x and Insert(13, dst) gives
        /// a&lt;DataPoolID&gt;dst&lt;/DataPoolID&gt;b.
        /// </summary>
        private bool replaceBody(ref string str, string strHeadTag, string strTailTag, string strDst, int nTagPos=0)
        {
            bool retVal = false;
            int headPos = 0;
            int headTagPos = str.IndexOf(strHeadTag, headPos);
            headPos = headTagPos;
            if (headPos < 0)
                return false;

            // The tail is searched from the head position, so it is the first tail tag at or after
            // this head.
            int tailTagPos = str.IndexOf(strTailTag, headPos);
            headPos = tailTagPos;
            if (headPos < 0)
                return false;
            // Each further pair is searched from the previous tail onward, so nTagPos 1 targets
            // the second pair. This file only uses the default 0.
            for (int i = 0; i < nTagPos; i++)
            {
                headTagPos = str.IndexOf(strHeadTag, headPos);
                headPos = headTagPos;
                if (headPos < 0)
                    return false;
                tailTagPos = str.IndexOf(strTailTag, headPos);
                headPos = tailTagPos;
                if (headPos < 0)
                    return false;
            }

            // Both positions are already non-negative here; the check also requires the tail to
            // start after the head.
            if (headTagPos < tailTagPos 
                && headTagPos >= 0 
                && tailTagPos < str.Length)
            {
                str = str.Remove(headTagPos + strHeadTag.Length
                            , tailTagPos - headTagPos - strHeadTag.Length);
                str = str.Insert(headTagPos + strHeadTag.Length
                    , strDst);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Value is left as it was, so the caller gets the initial empty string.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Selects the whole description on mouse down, so typing replaces the default text instead
        /// of adding to it.
        /// </summary>
        private void edtFunctionDescribe_MouseDown(object sender, MouseEventArgs e)
        {
            edtFunctionDescribe.SelectionStart = 0;
            edtFunctionDescribe.SelectionLength = edtFunctionDescribe.Text.Length;
            edtFunctionDescribe.SelectAll();
        }
    }
}
