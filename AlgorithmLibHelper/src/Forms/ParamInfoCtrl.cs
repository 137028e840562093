/*
 * Displays one algorithm parameter in a collapsible WinForms panel and binds its value either to a
 * data pool entry or to a typed literal. The constructor fills the labels once from a shared
 * ParamDescribe and fixes which buttons are enabled. Three click handlers then rewrite Value and
 * FromDataPool on that same object, so the caller sees the new binding without any return value.
 * Selection and creation dispatch on the prefix of lblType.Text, literal entry on info.Type, and
 * each tests the array or plural prefix before the bare kind. The name button and the collapse
 * sign toggle the height, and pool selection for Picture types fires an optional callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper.Forms
{
    using static SysaLix.AlgorithmLib.ArithmGroup.ParamsDescribe;
    using SysaLix.AlgorithmLib.DataPool;
    using SysaLix.AlgorithmLib.Helper.ParamForm;

    /// <summary>
    /// Shows and edits one algorithm parameter. Value can be set three ways: select an existing
    /// pool entry, create a new one, or type a literal. The first two store a pool ID and set
    /// FromDataPool; the third stores the literal and clears it.
    /// </summary>
    internal class ParamInfoCtrl : UserControl
    {
        #region private data member
        /// <summary>
        /// This is the key passed to DataPool.getInstance. Every handler fetches the pool again
        /// with it, and no instance is kept in a field.
        /// </summary>
        private String m_strDataPoolID = "";
        /// <summary>
        /// The control reads and writes this object in place. Its Value holds either a pool ID
        /// (FromDataPool true) or a literal entered directly (FromDataPool false).
        /// </summary>
        private ParamDescribe m_ParamDescribe = null;
        /// <summary>
        /// The expanded height saved on collapse. It is 0 until the first collapse, and at 0
        /// expanding falls back to 180.
        /// </summary>
        private int m_OldHeight = 0;

        /// <summary>
        /// DataPoolID selects the DataPool instance used by every handler. ParamDescribe and its
        /// info must be non-null, and info.Type must be non-null, because updateParamInfo
        /// dereferences them right away.
        /// </summary>
        public ParamInfoCtrl(String DataPoolID, ParamDescribe ParamDescribe)
        {
            // Creates every child control and wires the click handlers. The designer code reads
            // none of the three fields, so they can be assigned after it.
            InitializeComponent();
            // Stored without any check. The same key is later handed to DataPool.getInstance by
            // btnSelect_Click and btnNew_Click, and to every FormGeometry dialog.
            m_strDataPoolID = DataPoolID;
            // The caller's object is kept by reference, not copied. Writes the handlers make to
            // Value, FromDataPool, NewName and NewDescribe are therefore seen by whoever created
            // this control and still holds the object.
            m_ParamDescribe = ParamDescribe;

            // This must come after InitializeComponent, because it writes to labels and buttons
            // created there.
            updateParamInfo();
        }

        /// <summary>
        /// 更新参数值
        /// </summary>
        public void refreshValue()
        {
            // Shows Value as it is: the pool ID when FromDataPool is set, otherwise the literal's
            // text. A null Value shows as empty. Call this after Value has been changed from
            // outside the control.
            this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
        }
        #endregion

        #region
        /// <summary>
        /// Fills the labels from the description and enables the buttons according to direction and
        /// type.
        /// </summary>
        private void updateParamInfo()
        {
            // btnParamName shows the parameter's name and is also the collapse toggle, so the name
            // stays visible when the control is folded to 30 pixels.
            btnParamName.Text = m_ParamDescribe.info.Name;
            // lblType.Text is more than a display, because btnSelect_Click and btnNew_Click read
            // the kind back from it. Changing this text changes which pool lists and setters those
            // handlers use, so it must hold info.Type unchanged.
            lblType.Text = m_ParamDescribe.info.Type;
            // Input-only Picture parameters can only be selected from the pool, so "new variable"
            // is disabled for them. In+out and output-only Picture parameters keep it.
            if (m_ParamDescribe.info.IsIn && !m_ParamDescribe.info.IsOut)
            {
                // An input-only parameter keeps selection and direct input. Only Picture types
                // also lose the new-variable button below.
                lblInOut.Text = "输入";
                // StartsWith matches both "Picture" and "Picture[]", so single images and image
                // arrays are treated alike here.
                if (m_ParamDescribe.info.Type.StartsWith("Picture"))
                {
                    // Nothing in this control ever sets Enabled back to true. A button disabled
                    // here stays disabled for the life of the control, even after the parameter's
                    // binding changes.
                    btnNew.Enabled = false;
                }
            }
            else if (!m_ParamDescribe.info.IsIn && m_ParamDescribe.info.IsOut)
            {
                // Output-only parameters keep btnSelect and btnNew. btnNew_Click then only records
                // the typed ID for them.
                lblInOut.Text = "输出";
                // An output-only parameter takes no literal value, so direct input is disabled.
                // Selecting an entry and creating a new ID remain available.
                btnInputValue.Enabled = false;
            }
            else if (m_ParamDescribe.info.IsIn && m_ParamDescribe.info.IsOut)
            {
                // With both flags set, all three buttons stay enabled unless the Picture rule at
                // the end applies.
                lblInOut.Text = "输入+输出";
            }
            else
            { // 如果InOut标志设置不正确
                // When neither IsIn nor IsOut is set, the direction is inferred from the type
                // text. A trailing "&", such as "INT&", counts as input+output; anything else
                // counts as input.
                if (m_ParamDescribe.info.Type.ToString().EndsWith("&"))
                    lblInOut.Text = "输入+输出";
                else
                {
                    // Falls back to the input-only label. An INT with neither flag set therefore
                    // behaves exactly like an input-only INT.
                    lblInOut.Text = "输入";
                    // Repeats the input-only Picture rule for this fallback. "Picture" with no
                    // flags loses the new-variable button, while "Picture&" takes the in+out
                    // branch and keeps it.
                    if (m_ParamDescribe.info.Type.StartsWith("Picture"))
                    {
                        btnNew.Enabled = false;
                    }
                }
            }
            // Same text rule as refreshValue: a pool ID or the literal's ToString, and empty for
            // null. It replaces the designer's placeholder text "param value".
            lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
            // The description label has AutoEllipsis set and a fixed size, so a long description
            // is cut with an ellipsis rather than wrapped.
            lblDescribe.Text = m_ParamDescribe.info.Describe;

            // Direct input is disabled for every Picture type, whatever the direction, which is
            // why btnInputValue_Click has no Picture branch.
            if (m_ParamDescribe.info.Type.StartsWith("Picture"))
            {
                // Runs after the direction branches. An in+out Picture parameter is left with
                // selection and creation only. An output-only Picture already lacks direct input
                // and loses nothing more.
                btnInputValue.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles folding. lblCollapse.Click is wired to this handler too, so clicking the "+" or
        /// "-" sign does the same thing.
        /// </summary>
        private void btnParamName_Click(object sender, EventArgs e)
        {
            // Any height above 35 counts as expanded, the same threshold Ellapsed uses. The
            // collapsed height of 30 is below it, so two clicks always return to the previous
            // height.
            if (this.Height > 35)
            {
                // The "+" marks the folded state. lblCollapse is drawn over the name button at
                // (6,10), inside the strip that stays visible when folded.
                lblCollapse.Text = "+";
                // Saving before shrinking lets any height, whether the designer's 161 or one set
                // later by the parent, come back on the next click.
                m_OldHeight = this.Height;
                // At 30 pixels only the name button stays visible, since it spans y=1 to y=28.
                // panel3, which starts at y=34, is cut off.
                this.Height = 30;
            }
            else
            {
                // The "-" marks the expanded state again.
                lblCollapse.Text = "-";
                // Without a saved height, for example when the control is first shown at 35 pixels
                // or less, it expands to 180.
                if (m_OldHeight > 0)
                    this.Height = m_OldHeight;
                else
                    this.Height = 180;
            }
        }

        /// <summary>
        /// Lists every pool entry of the parameter's kind and lets the user pick one. On OK, the
        /// parameter holds that entry's ID and is marked as coming from the pool. The kind is read
        /// from lblType.Text, which updateParamInfo copies from info.Type.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Passed to the DataInfo dialog as the kind name. It holds the spelling the branch
            // tested, for example "Rect[]" when the label reads "Rect[]&".
            String strType = "";
            // This stays empty when the type matches no branch, so the dialog then opens with no
            // items.
            DataInfo.DataItem[] MemberItems = new DataInfo.DataItem[0];
            // Only prefixes are compared, so text after the kind name, such as the trailing "&" in
            // "INT&", still selects the INT branch.
            if (lblType.Text.StartsWith("INT"))
            {
                // The plural prefix must be tested first: "INTs" also starts with "INT", so
                // testing "INT" first would route arrays to the scalar branch. The same order
                // holds for every kind below, and for "Picture[]" before "Picture", in all three
                // handlers.
                if (lblType.Text.StartsWith("INTs"))
                {
                    // Scalar kinds mark arrays with a plural "s" ("INTs", "FLOATs" and so on).
                    // Picture and geometry kinds use "[]" instead, and strType copies whichever
                    // spelling was tested.
                    strType = "INTs";
                    // AllINTs lists the IDs stored for the INTs kind. A zero-length list makes the
                    // loop run zero times and the dialog open empty.
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllINTs;
                    // DataItem elements are filled in place without being constructed, which
                    // relies on DataItem being a value type. Only ID, Name and Describe are
                    // copied. The value read into val is discarded.
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    // Items keep the order of ids, so the dialog lists entries in the order the
                    // pool returned them.
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        // The ID is written before the lookup, so each item carries its key
                        // whatever the lookup returns for the labels.
                        MemberItems[i].ID = ids[i];
                        // val exists only because getINTs has an out parameter for the data. This
                        // handler needs the labels, not the values.
                        AlgorithmLib.DataType.INTs val = default(AlgorithmLib.DataType.INTs);
                        String name = null, describe = null;
                        // The pool is fetched again on every iteration with the same key instead
                        // of keeping one reference for the whole loop.
                        DataPool.getInstance(this.m_strDataPoolID).getINTs(ids[i], out val, out name, out describe);
                        // Name and description are copied as returned, with no null or empty
                        // check.
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    // The scalar INT branch repeats the array pattern with AllINT and getINT. The
                    // same shape recurs for every kind below and differs only in the pool members
                    // called.
                    strType = "INT";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllINT;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.INT val = default(AlgorithmLib.DataType.INT);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getINT(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("FLOAT"))
            {
                if (lblType.Text.StartsWith("FLOATs"))
                {
                    // FLOATs entries come from AllFLOATs. Items are built exactly as for INTs.
                    strType = "FLOATs";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllFLOATs;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.FLOATs val = default(AlgorithmLib.DataType.FLOATs);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getFLOATs(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "FLOAT";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllFLOAT;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.FLOAT val = default(AlgorithmLib.DataType.FLOAT);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getFLOAT(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("DOUBLE"))
            {
                if (lblType.Text.StartsWith("DOUBLEs"))
                {
                    // DOUBLEs uses AllDOUBLEs and getDOUBLEs. Its items hold the same three fields
                    // as every other kind, so the dialog cannot tell kinds apart except by
                    // strType.
                    strType = "DOUBLEs";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllDOUBLEs;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.DOUBLEs val = default(AlgorithmLib.DataType.DOUBLEs);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getDOUBLEs(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "DOUBLE";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllDOUBLE;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.DOUBLE val = default(AlgorithmLib.DataType.DOUBLE);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getDOUBLE(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("BOOL"))
            {
                if (lblType.Text.StartsWith("BOOLs"))
                {
                    // No branch inspects the stored data. A BOOLs entry holding an empty array is
                    // listed like any other.
                    strType = "BOOLs";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllBOOLs;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.BOOLs val = default(AlgorithmLib.DataType.BOOLs);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getBOOLs(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "BOOL";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllBOOL;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.BOOL val = default(AlgorithmLib.DataType.BOOL);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getBOOL(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("STRING"))
            {
                if (lblType.Text.StartsWith("STRINGs"))
                {
                    strType = "STRINGs";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllSTRINGs;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.STRINGs val = default(AlgorithmLib.DataType.STRINGs);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getSTRINGs(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    // Any label starting with "STRING" but not "STRINGs" lands here, including a
                    // longer spelling such as "STRING&".
                    strType = "STRING";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllSTRING;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.STRING val = default(AlgorithmLib.DataType.STRING);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getSTRING(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("Picture"))
            {
                if (lblType.Text.StartsWith("Picture[]"))
                {
                    // AllPictures lists the array entries. btnNew_Click adds new ones through
                    // setPictures.
                    strType = "Picture[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPictures;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        // Array kinds start from null rather than default(...), since the pool
                        // call fills them by ref.
                        AlgorithmLib.DataType.Picture[] val = null;
                        String name = null, describe = null;
                        // getPictures hands back the stored array in val, which is dropped at the
                        // end of each iteration.
                        DataPool.getInstance(this.m_strDataPoolID).getPictures(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    // Single images come from AllPicture. An entry created by btnNew_Click starts
                    // as a default-constructed Picture.
                    strType = "Picture";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPicture;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Picture val = default(AlgorithmLib.DataType.Picture);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getPicture(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("PointLF"))
            {
                if (lblType.Text.StartsWith("PointLF[]"))
                {
                    // "PointLF[]" selects AllPointLFs, the list that setPointLFs in btnNew_Click
                    // writes to.
                    strType = "PointLF[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPointLFs;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.PointLF[] val = null;
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getPointLFs(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    // Scalar PointLF entries come from AllPointLF, which setPointLF in
                    // btnNew_Click fills.
                    strType = "PointLF";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPointLF;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.PointLF val = default(AlgorithmLib.DataType.PointLF);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getPointLF(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("Line"))
            {
                if (lblType.Text.StartsWith("Line[]"))
                {
                    // Line[] entries are listed whatever number of lines each holds. Only their
                    // labels are read.
                    strType = "Line[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllLines;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Line[] val = null;
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getLines(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "Line";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllLine;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Line val = default(AlgorithmLib.DataType.Line);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getLine(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("Path"))
            {
                if (lblType.Text.StartsWith("Path[]"))
                {
                    // Path[] entries come from AllPaths. btnNew_Click fills them through setPaths.
                    strType = "Path[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPaths;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Path[] val = null;
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getPaths(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "Path";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPath;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Path val = default(AlgorithmLib.DataType.Path);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getPath(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("Poly"))
            {
                if (lblType.Text.StartsWith("Poly[]"))
                {
                    // Poly[] entries come from AllPolys, Poly entries below from AllPoly.
                    strType = "Poly[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPolys;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Poly[] val = null;
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getPolys(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "Poly";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllPoly;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Poly val = default(AlgorithmLib.DataType.Poly);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getPoly(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("Rect"))
            {
                if (lblType.Text.StartsWith("Rect[]"))
                {
                    // Rect[] entries come from AllRects, Rect entries below from AllRect.
                    strType = "Rect[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllRects;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Rect[] val = null;
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getRects(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "Rect";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllRect;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Rect val = default(AlgorithmLib.DataType.Rect);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getRect(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("Circle"))
            {
                if (lblType.Text.StartsWith("Circle[]"))
                {
                    // Circle[] entries come from AllCircles, Circle entries below from AllCircle.
                    strType = "Circle[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllCircles;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Circle[] val = null;
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getCircles(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "Circle";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllCircle;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Circle val = default(AlgorithmLib.DataType.Circle);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getCircle(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            else if (lblType.Text.StartsWith("Ring"))
            {
                if (lblType.Text.StartsWith("Ring[]"))
                {
                    // Ring is the last kind tested. A label matching none of the prefixes reaches
                    // the dialog with strType empty and no items.
                    strType = "Ring[]";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllRings;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Ring[] val = null;
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getRings(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
                else
                {
                    strType = "Ring";
                    long[] ids = DataPool.getInstance(this.m_strDataPoolID).AllRing;
                    MemberItems = new DataInfo.DataItem[ids.Length];
                    for (int i = 0; i < MemberItems.Length; ++i)
                    {
                        MemberItems[i].ID = ids[i];
                        AlgorithmLib.DataType.Ring val = default(AlgorithmLib.DataType.Ring);
                        String name = null, describe = null;
                        DataPool.getInstance(this.m_strDataPoolID).getRing(ids[i], out val, out name, out describe);
                        MemberItems[i].Name = name;
                        MemberItems[i].Describe = describe;
                    }
                }
            }
            // When the type matches no known prefix, strType stays "" and the dialog is still
            // shown.
            DataInfo frmMemberInfo = new DataInfo(MemberItems, strType, this.m_strDataPoolID);
            // Preselection is best effort. Any exception while converting or assigning SelectedID
            // is ignored and the dialog still opens.
            try
            {
                // The current entry is preselected only when lblValue holds a pool ID. A literal
                // such as "1.5" or geometry text makes Convert.ToInt64 throw, the exception is
                // swallowed, and the dialog opens with no selection.
                if (null != lblValue.Text && lblValue.Text.Length > 0)
                { // 初始化为当前值
                    // Example: a label of "42", left by an earlier selection or creation,
                    // preselects ID 42. A label emptied because Value was null skips this.
                    frmMemberInfo.SelectedID = Convert.ToInt64(lblValue.Text);
                }
            }
            catch (System.Exception)
            {
            }
            // ShowDialog blocks until the dialog closes. Any result other than OK, such as Cancel,
            // leaves Value and FromDataPool as they were.
            if (frmMemberInfo.ShowDialog() == DialogResult.OK)
            {
                // The label shows the chosen ID as text, the same form lblValue shows after
                // btnNew_Click.
                lblValue.Text = frmMemberInfo.SelectedID.ToString();
                // Value now holds a boxed long ID, not the data itself. FromDataPool tells the
                // other handlers to treat it that way.
                m_ParamDescribe.Value = frmMemberInfo.SelectedID;
                // Any literal stored earlier by btnInputValue_Click is replaced and not kept
                // anywhere.
                m_ParamDescribe.FromDataPool = true;
            }
            // The image callback runs for every Picture type, whether the dialog was confirmed or
            // cancelled.
            if (lblType.Text.StartsWith("Picture"))
            {
                // The callback is optional and stays null until setImageChanged supplies one.
                if (null != m_ImageChanged)
                {
                    // Runs after the dialog has closed. Value holds the new ID only if OK was
                    // chosen, otherwise whatever it held before.
                    m_ImageChanged();
                }
            }
        }

        /// <summary>
        /// Creates a pool entry under an ID the user types and binds the parameter to it.
        /// Output-only parameters just record the ID. Other directions check that the ID is unused
        /// for the kind, ask for a value with a kind-specific dialog, store it with the matching
        /// setter, and only then update lblValue, Value and FromDataPool. An early return, a
        /// cancelled value dialog or a failed conversion leaves Value unchanged.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // frmInputAttri supplies the name, description and ID of the new pool entry.
            // Cancelling it leaves the parameter unchanged.
            frmInputAttri dlg = new frmInputAttri(this.m_strDataPoolID);
            // Only DialogResult.Cancel aborts. Any other result carries on with the dialog's
            // fields.
            if (DialogResult.Cancel == dlg.ShowDialog())
                return;
            // strName and strDesc go to every setter below, so the new pool entry carries the same
            // name and description as NewName and NewDescribe.
            String strName = dlg.Name;
            String strDesc = dlg.Describe;
            // NewName and NewDescribe are set as soon as the attribute dialog is confirmed. This
            // happens before the duplicate-ID check and the value dialog, so they keep the new
            // text even if the method later returns without creating an entry.
            m_ParamDescribe.NewName = strName;
            m_ParamDescribe.NewDescribe = strDesc;
            // Fetched once and reused by every existence check and setter below. FormGeometry gets
            // its own DataPool.getInstance call with the same key.
            DataPool dataPool = DataPool.getInstance(this.m_strDataPoolID);
            // A long, matching the long[] ID lists btnSelect_Click reads and the boxed long that
            // Value ends up holding.
            long id = dlg.InputID;
            // An output-only parameter only records the ID. Nothing is written to the pool and no
            // duplicate check is made, for any type.
            if (!m_ParamDescribe.info.IsIn && m_ParamDescribe.info.IsOut)
            { // 如果是输出参数
                // The label and Value hold the bare ID even though no entry exists under it yet.
                this.lblValue.Text = id.ToString();
                this.m_ParamDescribe.Value = id;
                this.m_ParamDescribe.FromDataPool = true;
            }
            else
            {
                // For input and in+out parameters, the order is: check that the ID is free for
                // this kind, ask for the value, store it in the pool, and only then point the
                // parameter at the ID.
                if (lblType.Text.StartsWith("INT"))
                {
                    if (lblType.Text.StartsWith("INTs"))
                    {
                        // The duplicate check is per kind, here INTsExisted. An ID already used by
                        // another kind is not reported by it.
                        if (dataPool.INTsExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        // The array dialog starts with no elements. Its answer is read back as
                        // comma-separated text.
                        FormValueArray form = new FormValueArray(new int[0], true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            List<int> els = new List<int>();
                            // Example: an answer of "3,-1,7" splits into three strings and becomes
                            // the INTs value {3, -1, 7}.
                            String s = form.Value.ToString();
                            try
                            {
                                // "" is skipped because Split(',') on it yields one empty element,
                                // which Convert.ToInt32 would reject. An empty answer therefore
                                // stores an empty array.
                                if (s.Length > 0)
                                {
                                    // Split keeps empty pieces. "1,,2" yields an empty middle
                                    // element that Convert.ToInt32 rejects, which aborts the whole
                                    // store.
                                    String[] vs = s.Split(',');
                                    for (int i = 0; i < vs.Length; ++i)
                                    {
                                        // One element that fails to convert jumps the whole block
                                        // to the catch. setINTs is reached only after every
                                        // element has parsed, so bad input leaves the pool and the
                                        // parameter unchanged. Convert.ToInt32(string) uses the
                                        // current culture.
                                        els.Add(Convert.ToInt32(vs[i]));
                                    }
                                }
                                // The INTs value is built with new and then given the parsed array
                                // through its v field.
                                AlgorithmLib.DataType.INTs val = new AlgorithmLib.DataType.INTs();
                                val.v = els.ToArray();
                                // The pool is written before the label and the parameter. If
                                // setINTs throws, the catch reports it and the parameter still
                                // points where it did before.
                                dataPool.setINTs(id, val, strName, strDesc);
                                // lblValue shows the ID, not the entered numbers.
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                // Only the exception message is shown. The method then ends with
                                // the parameter unchanged.
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                    else
                    {
                        // Scalar INT IDs are checked against the INT kind only, separately from
                        // INTs.
                        if (dataPool.INTExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        // Every scalar kind starts FormValue at 0, including FLOAT, DOUBLE and
                        // STRING.
                        FormValue form = new FormValue(0, true);
                        // Cancelling the value dialog returns with no message and no pool write.
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            try
                            {
                                AlgorithmLib.DataType.INT val = new AlgorithmLib.DataType.INT();
                                // form.Value is converted from whatever object the form returns. A
                                // FormatException or OverflowException is shown by the catch, and
                                // nothing is stored.
                                val.v = Convert.ToInt32(form.Value);
                                // setINT receives the same id, name and description as the array
                                // case.
                                dataPool.setINT(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                }
                else if (lblType.Text.StartsWith("FLOAT"))
                {
                    if (lblType.Text.StartsWith("FLOATs"))
                    {
                        if (dataPool.FLOATsExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        // Starts from an empty float array, the FLOATs counterpart of the INTs
                        // case.
                        FormValueArray form = new FormValueArray(new float[0], true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            List<float> els = new List<float>();
                            String s = form.Value.ToString();
                            try
                            {
                                if (s.Length > 0)
                                {
                                    String[] vs = s.Split(',');
                                    for (int i = 0; i < vs.Length; ++i)
                                    {
                                        // Convert.ToSingle(string) follows the current culture's
                                        // number format.
                                        els.Add(Convert.ToSingle(vs[i]));
                                    }
                                }
                                AlgorithmLib.DataType.FLOATs val = new AlgorithmLib.DataType.FLOATs();
                                val.v = els.ToArray();
                                dataPool.setFLOATs(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                    else
                    {
                        if (dataPool.FLOATExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        FormValue form = new FormValue(0, true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            try
                            {
                                AlgorithmLib.DataType.FLOAT val = new AlgorithmLib.DataType.FLOAT();
                                // If the form returns a boxed double, it is narrowed to float
                                // precision here. Text is parsed with the current culture.
                                val.v = Convert.ToSingle(form.Value);
                                dataPool.setFLOAT(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                }
                else if (lblType.Text.StartsWith("DOUBLE"))
                {
                    if (lblType.Text.StartsWith("DOUBLEs"))
                    {
                        if (dataPool.DOUBLEsExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        // The DOUBLEs dialog, like the other array dialogs here, opens empty when
                        // creating an entry.
                        FormValueArray form = new FormValueArray(new double[0], true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            List<double> els = new List<double>();
                            String s = form.Value.ToString();
                            try
                            {
                                if (s.Length > 0)
                                {
                                    String[] vs = s.Split(',');
                                    for (int i = 0; i < vs.Length; ++i)
                                    {
                                        // The text is split on ',' before parsing. Under a culture
                                        // with a decimal comma, "1,5" therefore becomes two
                                        // elements, 1 and 5, rather than one fraction.
                                        els.Add(Convert.ToDouble(vs[i]));
                                    }
                                }
                                AlgorithmLib.DataType.DOUBLEs val = new AlgorithmLib.DataType.DOUBLEs();
                                val.v = els.ToArray();
                                dataPool.setDOUBLEs(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                    else
                    {
                        if (dataPool.DOUBLEExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        FormValue form = new FormValue(0, true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            try
                            {
                                AlgorithmLib.DataType.DOUBLE val = new AlgorithmLib.DataType.DOUBLE();
                                val.v = Convert.ToDouble(form.Value);
                                dataPool.setDOUBLE(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                }
                else if (lblType.Text.StartsWith("BOOL"))
                {
                    if (lblType.Text.StartsWith("BOOLs"))
                    {
                        if (dataPool.BOOLsExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        // FormBoolArray replaces FormValueArray for BOOLs. Its answer is split on
                        // commas the same way.
                        FormBoolArray form = new FormBoolArray(new bool[0], true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            List<bool> els = new List<bool>();
                            String s = form.Value.ToString();
                            try
                            {
                                if (s.Length > 0)
                                {
                                    String[] vs = s.Split(',');
                                    for (int i = 0; i < vs.Length; ++i)
                                    {
                                        // Convert.ToBoolean(string) accepts only "True" or
                                        // "False", in any letter case and with surrounding blanks.
                                        // Anything else, such as "1", throws and stops the store.
                                        els.Add(Convert.ToBoolean(vs[i]));
                                    }
                                }
                                AlgorithmLib.DataType.BOOLs val = new AlgorithmLib.DataType.BOOLs();
                                val.v = els.ToArray();
                                dataPool.setBOOLs(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                    else
                    {
                        if (dataPool.BOOLExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        // FormBool starts at false for a new BOOL entry.
                        FormBool form = new FormBool(false, true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            try
                            {
                                AlgorithmLib.DataType.BOOL val = new AlgorithmLib.DataType.BOOL();
                                // A boxed bool converts directly. Text must be "True" or "False",
                                // as for BOOLs.
                                val.v = Convert.ToBoolean(form.Value);
                                dataPool.setBOOL(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                }
                else if (lblType.Text.StartsWith("STRING"))
                {
                    if (lblType.Text.StartsWith("STRINGs"))
                    {
                        if (dataPool.STRINGsExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        FormValueArray form = new FormValueArray(new String[0], true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            List<String> els = new List<String>();
                            String s = form.Value.ToString();
                            try
                            {
                                if (s.Length > 0)
                                {
                                    String[] vs = s.Split(',');
                                    for (int i = 0; i < vs.Length; ++i)
                                    {
                                        // Strings are kept unconverted, so this branch cannot fail
                                        // on conversion. An element that contained a comma comes
                                        // back as two elements.
                                        els.Add(vs[i]);
                                    }
                                }
                                AlgorithmLib.DataType.STRINGs val = new AlgorithmLib.DataType.STRINGs();
                                val.v = els.ToArray();
                                dataPool.setSTRINGs(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                    else
                    {
                        if (dataPool.STRINGExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        FormValue form = new FormValue(0, true);
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            try
                            {
                                AlgorithmLib.DataType.STRING val = new AlgorithmLib.DataType.STRING();
                                // The STRING value is taken through ToString, so only a null
                                // form.Value could reach the catch.
                                val.v = form.Value.ToString();
                                dataPool.setSTRING(id, val, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                this.m_ParamDescribe.Value = id;
                                this.m_ParamDescribe.FromDataPool = true;
                            }
                            catch (System.Exception eee)
                            {
                                MessageBox.Show(eee.Message);
                            }
                        }
                    }
                }
                else if (lblType.Text.StartsWith("Picture"))
                {
                    // Picture entries get no value dialog. A new single Picture is stored
                    // default-constructed, and a new Picture[] as an empty array.
                    Boolean bMulti = false;
                    // Picture[] is checked with PicturesExisted and a single Picture with
                    // PictureExisted. Either failure returns before anything is stored.
                    if (lblType.Text.StartsWith("Picture[]"))
                    {
                        if (dataPool.PicturesExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                        // bMulti records the array form, so the store below picks setPictures.
                        bMulti = true;
                    }
                    else
                    {
                        if (dataPool.PictureExisted(id))
                        {
                            MessageBox.Show("ID已经存在");
                            return;
                        }
                    }
                    if (bMulti)
                    { // 如果是多个
                        // The empty array literal stores an entry holding zero images.
                        dataPool.setPictures(id, new AlgorithmLib.DataType.Picture[] { }, strName, strDesc);
                    }
                    else
                    { // 如果是单个
                        dataPool.setPicture(id, new AlgorithmLib.DataType.Picture(), strName, strDesc);
                    }
                    // The label and the parameter are set directly, because no value dialog here
                    // could be cancelled.
                    this.lblValue.Text = id.ToString();
                    this.m_ParamDescribe.Value = id;
                    this.m_ParamDescribe.FromDataPool = true;
                }
                else
                {
                    // Stays empty unless the geometry dialog returns OK. That is how a cancelled
                    // dialog becomes an empty shape.
                    String strValue = "";
                    // -1 means no geometry prefix matched. The iType >= 0 test below turns that
                    // into an error message.
                    int iType = -1;
                    if (lblType.Text.StartsWith("PointLF"))
                    {
                        // PointLF is kind 0. Adding 10 for "PointLF[]" gives 10.
                        iType = 0;
                        if (lblType.Text.StartsWith("PointLF[]"))
                            iType += 10;
                        // Values below 10 are the single form and take the scalar existence check.
                        // Values of 10 and above take the array check.
                        if (iType < 10)
                        {
                            if (dataPool.PointLFExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                        else
                        {
                            if (dataPool.PointLFsExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                    }
                    else if (lblType.Text.StartsWith("Line"))
                    {
                        // Line is kind 1, so "Line[]" becomes 11.
                        iType = 1;
                        if (lblType.Text.StartsWith("Line[]"))
                            iType += 10;
                        if (iType < 10)
                        {
                            if (dataPool.LineExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                        else
                        {
                            if (dataPool.LinesExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                    }
                    else if (lblType.Text.StartsWith("Path"))
                    {
                        // Path is kind 2, giving 2 or 12.
                        iType = 2;
                        if (lblType.Text.StartsWith("Path[]"))
                            iType += 10;
                        if (iType < 10)
                        {
                            if (dataPool.PathExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                        else
                        {
                            if (dataPool.PathsExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                    }
                    else if (lblType.Text.StartsWith("Poly"))
                    {
                        // Poly is kind 3, giving 3 or 13.
                        iType = 3;
                        if (lblType.Text.StartsWith("Poly[]"))
                            iType += 10;
                        if (iType < 10)
                        {
                            if (dataPool.PolyExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                        else
                        {
                            if (dataPool.PolysExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                    }
                    else if (lblType.Text.StartsWith("Rect"))
                    {
                        // Rect is kind 4, giving 4 or 14.
                        iType = 4;
                        if (lblType.Text.StartsWith("Rect[]"))
                            iType += 10;
                        if (iType < 10)
                        {
                            if (dataPool.RectExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                        else
                        {
                            if (dataPool.RectsExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                    }
                    else if (lblType.Text.StartsWith("Circle"))
                    {
                        // Circle is kind 5, giving 5 or 15.
                        iType = 5;
                        if (lblType.Text.StartsWith("Circle[]"))
                            iType += 10;
                        if (iType < 10)
                        {
                            if (dataPool.CircleExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                        else
                        {
                            if (dataPool.CirclesExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                    }
                    else if (lblType.Text.StartsWith("Ring"))
                    {
                        // Ring is kind 6, giving 6 or 16.
                        iType = 6;
                        if (lblType.Text.StartsWith("Ring[]"))
                            iType += 10;
                        if (iType < 10)
                        {
                            if (dataPool.RingExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                        else
                        {
                            if (dataPool.RingsExisted(id))
                            {
                                MessageBox.Show("ID已经存在");
                                return;
                            }
                        }
                    }
                    // iType encodes the kind: 0 PointLF, 1 Line, 2 Path, 3 Poly, 4 Rect, 5 Circle,
                    // 6 Ring, plus 10 for the array form. For example, "Rect[]" gives 14 and
                    // "Ring" gives 6. It stays -1 only when the type label matches none of these
                    // prefixes. btnInputValue_Click uses the same numbers.
                    if (iType >= 0)
                    {
                        // The dialog opens with empty text, so it starts without a shape. If it is
                        // cancelled, strValue stays "", pts and idxs stay empty, and the switch
                        // below still stores a zero-valued or empty entry under id.
                        FormGeometry form = new FormGeometry("", iType, true, DataPool.getInstance(this.m_strDataPoolID));
                        // The dialog is modal. Only OK copies its text into strValue.
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            // form.Value is read as text in the point and count layout parsed
                            // below.
                            strValue = form.Value;
                        }
                        // 解析字符串
                        List<System.Drawing.PointF> pts = new List<PointF>();
                        // Holds the integers after '|'. The array cases count shapes from it, and
                        // Path[] and Poly[] also use the values as vertex counts.
                        List<int> idxs = new List<int>();
                        if (strValue.Length > 0)
                        {
                            // The geometry dialog returns text laid out as "x,y;x,y;...|n,n,...".
                            // The part before '|' lists points, and the optional part after it
                            // lists integers. Only ss[0] and ss[1] are read, so anything after a
                            // second '|' is ignored.
                            String[] ss = strValue.Split('|');
                            // String.Split returns at least one element, so the point part is
                            // parsed whenever strValue is not empty.
                            if (ss.Length > 0)
                            {
                                // Example: "1.5,2;3,4" gives the pairs "1.5,2" and "3,4".
                                String[] xys = ss[0].Split(';');
                                for (int i = 0; i < xys.Length; ++i)
                                {
                                    // A pair that does not split into exactly two fields, or that
                                    // float.Parse rejects under the invariant culture, is dropped
                                    // without notice. Each dropped pair shifts every later point
                                    // down one index, which changes how the array cases below
                                    // group points into shapes.
                                    String[] xy = xys[i].Split(',');
                                    if (xy.Length == 2)
                                    {
                                        try
                                        {
                                            // Parsed with the invariant culture, so the decimal
                                            // point here is always '.', unlike the current-culture
                                            // Convert calls used for the numeric kinds.
                                            System.Drawing.PointF pf = new PointF(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                                            pts.Add(pf);
                                        }
                                        catch (System.Exception)
                                        {
                                        }
                                    }
                                }
                            }
                            // With no '|' in the text, idxs stays empty and every array case
                            // stores an empty array.
                            if (ss.Length > 1)
                            {
                                // Counts use ',' as separator, the same as the point pairs.
                                // int.Parse reads each one with the current culture.
                                String[] iis = ss[1].Split(',');
                                for (int i = 0; i < iis.Length; ++i)
                                {
                                    try
                                    {
                                        // Entries that fail int.Parse are skipped, so idxs.Count
                                        // can be smaller than the number of entries the dialog
                                        // wrote. The array cases below count shapes from
                                        // idxs.Count.
                                        idxs.Add(int.Parse(iis[i]));
                                    }
                                    catch(System.Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // 根据参数类型，将字符串组织为相应的类型
                        switch (iType)
                        {
                            // Example: "5,7" gives a PointLF at x=5, y=7.
                            case 0:
                                AlgorithmLib.DataType.PointLF valPointLF = new AlgorithmLib.DataType.PointLF();
                                // Only the first point is used, and any others are ignored. With
                                // no points, the default-constructed PointLF is stored.
                                if (pts.Count > 0)
                                {
                                    valPointLF.x = pts[0].X;
                                    valPointLF.y = pts[0].Y;
                                }
                                // Stored even when no point parsed, so a cancelled dialog still
                                // creates a default PointLF under id.
                                dataPool.setPointLF(id, valPointLF, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 10:
                                // Every parsed point becomes one element, and idxs is not
                                // consulted. Elements are written field by field without
                                // construction, which relies on PointLF being a value type. The
                                // same holds for the other geometry arrays below.
                                AlgorithmLib.DataType.PointLF[] valPointLFs = new AlgorithmLib.DataType.PointLF[pts.Count];
                                for (int i = 0; i < pts.Count; ++i)
                                {
                                    valPointLFs[i].x = pts[i].X;
                                    valPointLFs[i].y = pts[i].Y;
                                }
                                // Example: "0,0;1,1;2,2" stores three points. A '|' part after
                                // them changes nothing here.
                                dataPool.setPointLFs(id, valPointLFs, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            // Example: "0,0;10,0" gives a line from (0,0) to (10,0).
                            case 1:
                                AlgorithmLib.DataType.Line valLine = new AlgorithmLib.DataType.Line();
                                // With fewer than two points, the default-constructed Line is
                                // still stored. Points after the second are ignored.
                                if (pts.Count > 1)
                                {
                                    valLine.start.x = pts[0].X;
                                    valLine.start.y = pts[0].Y;
                                    valLine.end.x = pts[1].X;
                                    valLine.end.y = pts[1].Y;
                                }
                                dataPool.setLine(id, valLine, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 11:
                                // For Line[], only the number of idxs entries is used, not their
                                // values. Line i takes points 2i and 2i+1. Example:
                                // "0,0;10,0;0,5;0,9|2,2" gives the lines (0,0)-(10,0) and
                                // (0,5)-(0,9). pts must hold at least 2 * idxs.Count points,
                                // otherwise indexing throws ArgumentOutOfRangeException, and this
                                // method does not catch it.
                                AlgorithmLib.DataType.Line[] valLines = new AlgorithmLib.DataType.Line[idxs.Count];
                                // The loop runs idxs.Count times. Points beyond 2 * idxs.Count are
                                // ignored.
                                for (int i = 0; i < idxs.Count; ++i)
                                {
                                    valLines[i].start.x = pts[i * 2].X;
                                    valLines[i].start.y = pts[i * 2].Y;

                                    valLines[i].end.x = pts[i * 2 + 1].X;
                                    valLines[i].end.y = pts[i * 2 + 1].Y;
                                }
                                dataPool.setLines(id, valLines, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            // Example: "0,0;5,0;5,5" gives a three-vertex path. An empty point
                            // list gives a path whose verts array has length zero.
                            case 2:
                                AlgorithmLib.DataType.Path valPath = new AlgorithmLib.DataType.Path();
                                // A single Path takes every parsed point as a vertex, in order.
                                // Any count after '|' is ignored.
                                valPath.verts = new AlgorithmLib.DataType.PointLF[pts.Count];
                                for (int i = 0; i < pts.Count; ++i)
                                {
                                    valPath.verts[i].x = pts[i].X;
                                    valPath.verts[i].y = pts[i].Y;
                                }
                                dataPool.setPath(id, valPath, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 12:
                                // For Path[], each idxs entry is the vertex count of one path.
                                // Points are consumed in order through sps, which ends at the sum
                                // of the counts. Example: five points with "|3,2" give a 3-vertex
                                // path followed by a 2-vertex path. The counts must add up to no
                                // more than pts.Count, and a negative count makes the array
                                // allocation throw.
                                AlgorithmLib.DataType.Path[] valPaths = new AlgorithmLib.DataType.Path[idxs.Count];
                                // sps is a running index into pts shared by all paths, so path i
                                // starts where path i-1 ended.
                                int sps = 0;
                                for (int i = 0; i < idxs.Count; ++i)
                                {
                                    // A count of 0 gives a path with no vertices and consumes no
                                    // points.
                                    valPaths[i].verts = new AlgorithmLib.DataType.PointLF[idxs[i]];
                                    for(int j = 0; j < idxs[i]; ++j)
                                    {
                                        valPaths[i].verts[j].x = pts[sps].X;
                                        valPaths[i].verts[j].y = pts[sps].Y;
                                        sps++;
                                    }
                                }
                                dataPool.setPaths(id, valPaths, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 3:
                                AlgorithmLib.DataType.Poly valPoly = new AlgorithmLib.DataType.Poly();
                                // A single Poly takes every parsed point as a vertex, in order,
                                // exactly like a single Path.
                                valPoly.verts = new AlgorithmLib.DataType.PointLF[pts.Count];
                                for (int i = 0; i < pts.Count; ++i)
                                {
                                    valPoly.verts[i].x = pts[i].X;
                                    valPoly.verts[i].y = pts[i].Y;
                                }
                                dataPool.setPoly(id, valPoly, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 13:
                                // The layout is the same as for Path[]: idxs[i] is the vertex
                                // count of polygon i, taken from pts in order through sps1. For
                                // example, "|4,3" needs seven points.
                                AlgorithmLib.DataType.Poly[] valPolys = new AlgorithmLib.DataType.Poly[idxs.Count];
                                int sps1 = 0;
                                for (int i = 0; i < idxs.Count; ++i)
                                {
                                    // As for Path[], each polygon gets its own verts array sized
                                    // by its count.
                                    valPolys[i].verts = new AlgorithmLib.DataType.PointLF[idxs[i]];
                                    for (int j = 0; j < idxs[i]; ++j)
                                    {
                                        valPolys[i].verts[j].x = pts[sps1].X;
                                        valPolys[i].verts[j].y = pts[sps1].Y;
                                        sps1++;
                                    }
                                }
                                dataPool.setPolys(id, valPolys, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            // Example: corners (0,0) and (4,2) give x=0, y=0, width=5, height=3.
                            case 4:
                                AlgorithmLib.DataType.Rect valRect = new AlgorithmLib.DataType.Rect();
                                // Both corners are needed. With one point or none, the
                                // default-constructed Rect is stored.
                                if (pts.Count > 1)
                                {
                                    valRect.x = pts[0].X;
                                    valRect.y = pts[0].Y;
                                    // Width and height include both corner pixels. Example:
                                    // corners (10,20) and (19,29) give x=10, y=20, width=10,
                                    // height=10. A second corner left of or above the first gives
                                    // a width or height of zero or less, and that value is stored
                                    // as it is.
                                    valRect.width = pts[1].X - pts[0].X + 1;
                                    valRect.height = pts[1].Y - pts[0].Y + 1;
                                }
                                dataPool.setRect(id, valRect, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 14:
                                // Rect i is built from the corner pair at points 2i and 2i+1, with
                                // the same inclusive +1 rule as a single Rect. Only the number of
                                // idxs entries matters.
                                AlgorithmLib.DataType.Rect[] valRects = new AlgorithmLib.DataType.Rect[idxs.Count];
                                for (int i = 0; i < idxs.Count; ++i)
                                {
                                    // Example: "0,0;9,9;20,20;29,24|0,0" gives a 10 by 10 rect at
                                    // (0,0) and a 10 by 5 rect at (20,20).
                                    valRects[i].x = pts[i * 2].X;
                                    valRects[i].y = pts[i * 2].Y;

                                    valRects[i].width = pts[i * 2 + 1].X - pts[i * 2].X + 1;
                                    valRects[i].height = pts[i * 2 + 1].Y - pts[i * 2].Y + 1;
                                }
                                dataPool.setRects(id, valRects, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 5:
                                AlgorithmLib.DataType.Circle valCircle = new AlgorithmLib.DataType.Circle();
                                // With fewer than two points, the default-constructed Circle is
                                // stored unchanged.
                                if (pts.Count > 1)
                                {
                                    valCircle.center.x = pts[0].X;
                                    valCircle.center.y = pts[0].Y;

                                    float dx = pts[1].X - pts[0].X;
                                    float dy = pts[1].Y - pts[0].Y;
                                    // The radius is the distance from the centre to the second
                                    // point. Example: centre (0,0) and second point (3,4) give
                                    // sqrt(9+16) = 5. The float sum is computed in double by
                                    // Math.Sqrt and cast back to float.
                                    valCircle.radius = (float)Math.Sqrt(dx * dx + dy * dy);
                                }
                                dataPool.setCircle(id, valCircle, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 15:
                                // Circle i takes its centre from point 2i and its rim point from
                                // point 2i+1, so pts needs at least 2 * idxs.Count points.
                                AlgorithmLib.DataType.Circle[] valCircles = new AlgorithmLib.DataType.Circle[idxs.Count];
                                // Example: "0,0;3,4;10,10;10,12|1,1" gives a circle of radius 5 at
                                // (0,0) and one of radius 2 at (10,10).
                                for (int i = 0; i < idxs.Count; ++i)
                                {
                                    valCircles[i].center.x = pts[i * 2].X;
                                    valCircles[i].center.y = pts[i * 2].Y;

                                    float dx = pts[i * 2 + 1].X - pts[i * 2].X;
                                    float dy = pts[i * 2 + 1].Y - pts[i * 2].Y;
                                    // Same distance formula as the single Circle, applied to each
                                    // centre and rim pair.
                                    valCircles[i].radius = (float)Math.Sqrt(dx * dx + dy * dy);
                                }
                                dataPool.setCircles(id, valCircles, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 6:
                                AlgorithmLib.DataType.Ring valRing = new AlgorithmLib.DataType.Ring();
                                // A Ring needs three points: the centre, a point on the start
                                // radius, and a point on the end radius. Example: (0,0), (3,4),
                                // (6,8) give start_radius 5 and end_radius 10. With fewer than
                                // three points, the default-constructed Ring is stored. The two
                                // radii are not ordered.
                                if (pts.Count > 2)
                                {
                                    valRing.center.x = pts[0].X;
                                    valRing.center.y = pts[0].Y;

                                    float dx = pts[1].X - pts[0].X;
                                    float dy = pts[1].Y - pts[0].Y;
                                    valRing.start_radius = (float)Math.Sqrt(dx * dx + dy * dy);
                                    dx = pts[2].X - pts[0].X;
                                    dy = pts[2].Y - pts[0].Y;
                                    valRing.end_radius = (float)Math.Sqrt(dx * dx + dy * dy);
                                }
                                dataPool.setRing(id, valRing, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            case 16:
                                // Each ring consumes three points (3i, 3i+1, 3i+2), so pts must
                                // hold at least 3 * idxs.Count.
                                AlgorithmLib.DataType.Ring[] valRings = new AlgorithmLib.DataType.Ring[idxs.Count];
                                // Example: six points with "|1,1" make two rings, from points 0 to
                                // 2 and 3 to 5. The idxs values themselves are not read.
                                for (int i = 0; i < idxs.Count; ++i)
                                {
                                    valRings[i].center.x = pts[i * 3].X;
                                    valRings[i].center.y = pts[i * 3].Y;

                                    float dx = pts[i * 3 + 1].X - pts[i * 3].X;
                                    float dy = pts[i * 3 + 1].Y - pts[i * 3].Y;
                                    // start_radius comes from the second point of each triple and
                                    // end_radius from the third, measured from the first.
                                    valRings[i].start_radius = (float)Math.Sqrt(dx * dx + dy * dy);
                                    dx = pts[i * 3 + 2].X - pts[i * 3].X;
                                    dy = pts[i * 3 + 2].Y - pts[i * 3].Y;
                                    valRings[i].end_radius = (float)Math.Sqrt(dx * dx + dy * dy);
                                }
                                dataPool.setRings(id, valRings, strName, strDesc);
                                this.lblValue.Text = id.ToString();
                                break;
                            // Values outside 0 to 6 and 10 to 16 land here, and a message is shown
                            // instead of a store.
                            default:
                                MessageBox.Show("未知的参数类型:" + lblType.Text);
                                break;
                        }
                        // These run after the switch, whichever case ran, so the parameter points
                        // at id once the kind checks above have passed.
                        this.m_ParamDescribe.Value = id;
                        this.m_ParamDescribe.FromDataPool = true;
                    }
                    else
                    {
                        // Reached when lblType matches none of the geometry prefixes. Value and
                        // FromDataPool are left as they were.
                        MessageBox.Show("未知的参数类型:" + lblType.Text);
                    }
                }
            }
        }

        /// <summary>
        /// 是否被折叠
        /// </summary>
        public Boolean Ellapsed
        {
            // Callers can read the folded state without comparing heights. A control the parent
            // resizes to 35 or less also reports true.
            get
            {
                // True for any height of 35 or less, matching the threshold in btnParamName_Click.
                return (this.Height>35)?false:true;
            }
        }

        /// <summary>
        /// 图像改变时的通知委托
        /// </summary>
        public delegate void ImageChanged();
        /// <summary>
        /// 图像改变时的通知委托
        /// </summary>
        private ImageChanged m_ImageChanged = null;
        /// <summary>
        /// 设置图像改变时的通知委托
        /// </summary>
        /// <param name="fn"></param>
        public void setImageChanged(ImageChanged fn)
        {
            // Only one callback is held. A later call replaces the earlier one, and null turns the
            // notification off.
            m_ImageChanged = fn;
        }

        /// <summary>
        /// 输入/修改参数值
        /// </summary>
        private void btnInputValue_Click(object sender, EventArgs e)
        {
            // The type is read from info.Type here rather than from lblType. On OK, Value becomes
            // the object the value form returns, and it is shown as text.
            String strType = m_ParamDescribe.info.Type;
            // Example: an info.Type of "FLOAT&" starts with "FLOAT" but not "FLOATs", so the
            // scalar float form is used.
            if (strType.StartsWith("INT"))
            {
                if (strType.StartsWith("INTs"))
                {
                    List<int> els = new List<int>();
                    // The current Value prefills the dialog only when it is a literal; with
                    // FromDataPool set it holds a pool ID, not the parameter's data. If parsing
                    // stops partway, the elements parsed before the failure stay in els and
                    // prefill the dialog.
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            // Example: a literal whose text is "1,2,x" prefills {1, 2}, because
                            // conversion stops at "x" and the catch keeps what was already added.
                            String s = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                            if (s.Length > 0)
                            {
                                String[] vs = s.Split(',');
                                for (int i = 0; i < vs.Length; ++i)
                                {
                                    els.Add(Convert.ToInt32(vs[i]));
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    // The array forms return a Value whose string form is comma-separated, which
                    // is what the split above reads back the next time.
                    FormValueArray form = new FormValueArray(els.ToArray(), true);
                    // Cancel leaves Value, FromDataPool and lblValue untouched.
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        // Value now holds the form's object itself, not a pool ID. Any previous
                        // binding, to the pool or to a literal, is replaced.
                        m_ParamDescribe.Value = form.Value;
                        // With the flag cleared, the next call prefills from Value.
                        // btnSelect_Click's preselection parses only if the literal's text is an
                        // integer, as in "5".
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
                else
                {
                    // 0 is the prefill when Value is a pool ID, null or unreadable.
                    int val = 0;
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            // Convert.ToInt32(object) returns 0 for a null Value. Text it cannot
                            // parse throws, and val stays 0.
                            val = Convert.ToInt32(m_ParamDescribe.Value);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormValue form = new FormValue(val, true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
            }
            else if (strType.StartsWith("FLOAT"))
            {
                if (strType.StartsWith("FLOATs"))
                {
                    List<float> els = new List<float> { };
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            String s = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                            if (s.Length > 0)
                            {
                                String[] vs = s.Split(',');
                                for (int i = 0; i < vs.Length; ++i)
                                {
                                    // Convert.ToSingle(string) reads each piece with the current
                                    // culture, unlike the invariant parsing of geometry text.
                                    els.Add(Convert.ToSingle(vs[i]));
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormValueArray form = new FormValueArray(els.ToArray(), true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
                else
                {
                    // 0f is the starting value for pool-bound or unreadable parameters.
                    float val = 0f;
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            // A Value produced by an earlier double or text entry is converted
                            // here. Text that cannot be parsed leaves val at 0.
                            val = Convert.ToSingle(m_ParamDescribe.Value);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormValue form = new FormValue(val, true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
            }
            else if (strType.StartsWith("DOUBLE"))
            {
                if (strType.StartsWith("DOUBLEs"))
                {
                    List<double> els = new List<double>();
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            String s = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                            if (s.Length > 0)
                            {
                                String[] vs = s.Split(',');
                                for (int i = 0; i < vs.Length; ++i)
                                {
                                    els.Add(Convert.ToDouble(vs[i]));
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormValueArray form = new FormValueArray(els.ToArray(), true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
                else
                {
                    // Example: a literal Value of 2.5 prefills 2.5. A pool-bound Value such as ID
                    // 42 is ignored, and the form starts at 0.0.
                    double val = 0.0;
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            val = Convert.ToDouble(m_ParamDescribe.Value);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormValue form = new FormValue(val, true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
            }
            else if (strType.StartsWith("BOOL"))
            {
                if (strType.StartsWith("BOOLs"))
                {
                    List<bool> els = new List<bool>();
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            String s = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                            if (s.Length > 0)
                            {
                                String[] vs = s.Split(',');
                                for (int i = 0; i < vs.Length; ++i)
                                {
                                    els.Add(Convert.ToBoolean(vs[i]));
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    // FormBoolArray receives the parsed flags, or an empty array when Value is
                    // pool-bound or unreadable.
                    FormBoolArray form = new FormBoolArray(els.ToArray(), true);

                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
                else
                {
                    Boolean val = false;
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            // Convert.ToBoolean returns false for a null Value. Text other than
                            // "True" or "False" throws and leaves val false.
                            val = Convert.ToBoolean(m_ParamDescribe.Value);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormBool form = new FormBool(val, true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
            }
            else if (strType.StartsWith("STRING"))
            {
                if (strType.StartsWith("STRINGs"))
                {
                    List<String> els = new List<String>();
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            String s = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                            if (s.Length > 0)
                            {
                                String[] vs = s.Split(',');
                                for (int i = 0; i < vs.Length; ++i)
                                {
                                    // Pieces are kept as they are, so the space in "a, b" stays
                                    // part of the second element " b".
                                    els.Add(vs[i]);
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormValueArray form = new FormValueArray(els.ToArray(), true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
                else
                {
                    // Starts empty. FormValue gets a string here rather than a number.
                    String val = "";
                    if (!m_ParamDescribe.FromDataPool)
                    {
                        try
                        {
                            // Prefill uses the literal's text unchanged. The catch only guards
                            // ToString.
                            val = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    FormValue form = new FormValue(val, true);
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        m_ParamDescribe.Value = form.Value;
                        m_ParamDescribe.FromDataPool = false;
                        this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                    }
                }
            }
            else if (strType.StartsWith("PointLF"))
            {
                // iType uses the same encoding as btnNew_Click: the base number of the shape kind,
                // plus 10 for the array form.
                int iType = 0;
                // Example: "PointLF[]" gives 10 and "PointLF" gives 0.
                if (strType.StartsWith("PointLF[]"))
                    iType += 10;
                // res is the text handed to FormGeometry. It stays empty when Value holds a pool
                // ID, so the ID is never offered as coordinates.
                String res = "";
                if (!m_ParamDescribe.FromDataPool)
                    res = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                // FormGeometry receives the current text, the kind code and the pool instance for
                // this control's key.
                FormGeometry form = new FormGeometry(res, iType, true, DataPool.getInstance(this.m_strDataPoolID));
                if (DialogResult.OK == form.ShowDialog())
                {
                    // The geometry text is stored as it is. No PointLF is built here, unlike in
                    // btnNew_Click.
                    m_ParamDescribe.Value = form.Value;
                    m_ParamDescribe.FromDataPool = false;
                    this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                }
            }
            else if (strType.StartsWith("Line"))
            {
                // Line is kind 1, as in btnNew_Click, and becomes 11 for "Line[]".
                int iType = 1;
                if (strType.StartsWith("Line[]"))
                    iType += 10;
                String res = "";
                if (!m_ParamDescribe.FromDataPool)
                    res = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                FormGeometry form = new FormGeometry(res, iType, true, DataPool.getInstance(this.m_strDataPoolID));
                if (DialogResult.OK == form.ShowDialog())
                {
                    m_ParamDescribe.Value = form.Value;
                    m_ParamDescribe.FromDataPool = false;
                    this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                }
            }
            else if (strType.StartsWith("Path"))
            {
                // Path is kind 2, giving 12 for the array form.
                int iType = 2;
                if (strType.StartsWith("Path[]"))
                    iType += 10;
                String res = "";
                if (!m_ParamDescribe.FromDataPool)
                    res = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                FormGeometry form = new FormGeometry(res, iType, true, DataPool.getInstance(this.m_strDataPoolID));
                if (DialogResult.OK == form.ShowDialog())
                {
                    m_ParamDescribe.Value = form.Value;
                    m_ParamDescribe.FromDataPool = false;
                    this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                }
            }
            else if (strType.StartsWith("Poly"))
            {
                // Poly is kind 3, giving 13 for the array form.
                int iType = 3;
                if (strType.StartsWith("Poly[]"))
                    iType += 10;
                String res = "";
                if (!m_ParamDescribe.FromDataPool)
                    res = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                FormGeometry form = new FormGeometry(res, iType, true, DataPool.getInstance(this.m_strDataPoolID));
                if (DialogResult.OK == form.ShowDialog())
                {
                    m_ParamDescribe.Value = form.Value;
                    m_ParamDescribe.FromDataPool = false;
                    this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                }
            }
            else if (strType.StartsWith("Rect"))
            {
                // Rect is kind 4, giving 14 for the array form.
                int iType = 4;
                if (strType.StartsWith("Rect[]"))
                    iType += 10;
                String res = "";
                if (!m_ParamDescribe.FromDataPool)
                    res = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                FormGeometry form = new FormGeometry(res, iType, true, DataPool.getInstance(this.m_strDataPoolID));
                if (DialogResult.OK == form.ShowDialog())
                {
                    m_ParamDescribe.Value = form.Value;
                    m_ParamDescribe.FromDataPool = false;
                    this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                }
            }
            else if (strType.StartsWith("Circle"))
            {
                // Circle is kind 5, giving 15 for the array form.
                int iType = 5;
                if (strType.StartsWith("Circle[]"))
                    iType += 10;
                String res = "";
                if (!m_ParamDescribe.FromDataPool)
                    res = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                FormGeometry form = new FormGeometry(res, iType, true, DataPool.getInstance(this.m_strDataPoolID));
                if (DialogResult.OK == form.ShowDialog())
                {
                    m_ParamDescribe.Value = form.Value;
                    m_ParamDescribe.FromDataPool = false;
                    this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                }
            }
            else if (strType.StartsWith("Ring"))
            {
                // Ring is the last kind tested. A type matching no prefix does nothing at all in
                // this handler.
                int iType = 6;
                if (strType.StartsWith("Ring[]"))
                    iType += 10;
                String res = "";
                if (!m_ParamDescribe.FromDataPool)
                    res = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                FormGeometry form = new FormGeometry(res, iType, true, DataPool.getInstance(this.m_strDataPoolID));
                if (DialogResult.OK == form.ShowDialog())
                {
                    m_ParamDescribe.Value = form.Value;
                    m_ParamDescribe.FromDataPool = false;
                    this.lblValue.Text = (null != m_ParamDescribe.Value) ? m_ParamDescribe.Value.ToString() : "";
                }
            }
        }
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard Control disposal. When disposing is false, as from a finalizer, only the base
        /// class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases components created by the designer. Child controls are disposed through
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose disposes the child controls and releases the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The brown name button spans the top 27 pixels with the collapse sign
        /// drawn over it. panel3 at (5,34) holds, from the top, the description, the type, the
        /// direction, and a value panel whose three buttons sit below lblValue. Layout is suspended
        /// while children are added and resumed at the end. The control starts at 193 by 161, which
        /// btnParamName_Click saves on the first collapse unless the parent has resized it.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlName = new System.Windows.Forms.Panel();
            this.lblType = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblInOut = new System.Windows.Forms.Label();
            this.btnParamName = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnInputValue = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblCollapse = new System.Windows.Forms.Label();
            this.lblDescribe = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlName.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlName
            // 
            this.pnlName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pnlName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlName.Controls.Add(this.lblType);
            this.pnlName.Location = new System.Drawing.Point(1, 24);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(176, 24);
            this.pnlName.TabIndex = 8;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.ForeColor = System.Drawing.Color.White;
            this.lblType.Location = new System.Drawing.Point(3, 4);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(65, 12);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "param type";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblInOut);
            this.panel1.Location = new System.Drawing.Point(1, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(176, 24);
            this.panel1.TabIndex = 10;
            // 
            // lblInOut
            // 
            this.lblInOut.AutoSize = true;
            this.lblInOut.ForeColor = System.Drawing.Color.White;
            this.lblInOut.Location = new System.Drawing.Point(3, 4);
            this.lblInOut.Name = "lblInOut";
            this.lblInOut.Size = new System.Drawing.Size(71, 12);
            this.lblInOut.TabIndex = 2;
            this.lblInOut.Text = "in out type";
            // 
            // btnParamName
            // 
            this.btnParamName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnParamName.BackColor = System.Drawing.Color.Brown;
            this.btnParamName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParamName.ForeColor = System.Drawing.Color.White;
            this.btnParamName.Location = new System.Drawing.Point(1, 1);
            this.btnParamName.Name = "btnParamName";
            this.btnParamName.Size = new System.Drawing.Size(190, 27);
            this.btnParamName.TabIndex = 9;
            this.btnParamName.Text = "ParamName";
            this.btnParamName.UseVisualStyleBackColor = false;
            this.btnParamName.Click += new System.EventHandler(this.btnParamName_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnNew);
            this.panel2.Controls.Add(this.btnInputValue);
            this.panel2.Controls.Add(this.btnSelect);
            this.panel2.Controls.Add(this.lblValue);
            this.panel2.Location = new System.Drawing.Point(1, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 47);
            this.panel2.TabIndex = 11;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.Brown;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.ForeColor = System.Drawing.Color.White;
            this.btnNew.Location = new System.Drawing.Point(1, 21);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(52, 22);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "新变量";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnInputValue
            // 
            this.btnInputValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInputValue.BackColor = System.Drawing.Color.Brown;
            this.btnInputValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInputValue.ForeColor = System.Drawing.Color.White;
            this.btnInputValue.Location = new System.Drawing.Point(121, 21);
            this.btnInputValue.Name = "btnInputValue";
            this.btnInputValue.Size = new System.Drawing.Size(52, 22);
            this.btnInputValue.TabIndex = 5;
            this.btnInputValue.Text = "输入值";
            this.btnInputValue.UseVisualStyleBackColor = false;
            this.btnInputValue.Click += new System.EventHandler(this.btnInputValue_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.BackColor = System.Drawing.Color.Brown;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.ForeColor = System.Drawing.Color.White;
            this.btnSelect.Location = new System.Drawing.Point(55, 21);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(64, 22);
            this.btnSelect.TabIndex = 5;
            this.btnSelect.Text = "选择变量";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // lblValue
            // 
            this.lblValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblValue.ForeColor = System.Drawing.Color.White;
            this.lblValue.Location = new System.Drawing.Point(-1, -1);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(176, 23);
            this.lblValue.TabIndex = 2;
            this.lblValue.Text = "param value";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCollapse
            // 
            this.lblCollapse.AutoSize = true;
            this.lblCollapse.BackColor = System.Drawing.Color.Brown;
            this.lblCollapse.ForeColor = System.Drawing.Color.White;
            this.lblCollapse.Location = new System.Drawing.Point(6, 10);
            this.lblCollapse.Name = "lblCollapse";
            this.lblCollapse.Size = new System.Drawing.Size(11, 12);
            this.lblCollapse.TabIndex = 13;
            this.lblCollapse.Text = "-";
            this.lblCollapse.Click += new System.EventHandler(this.btnParamName_Click);
            // 
            // lblDescribe
            // 
            this.lblDescribe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescribe.AutoEllipsis = true;
            this.lblDescribe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDescribe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescribe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDescribe.ForeColor = System.Drawing.Color.White;
            this.lblDescribe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDescribe.Location = new System.Drawing.Point(1, 1);
            this.lblDescribe.Name = "lblDescribe";
            this.lblDescribe.Padding = new System.Windows.Forms.Padding(2);
            this.lblDescribe.Size = new System.Drawing.Size(176, 24);
            this.lblDescribe.TabIndex = 14;
            this.lblDescribe.Text = "label1";
            this.lblDescribe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.lblDescribe);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.pnlName);
            this.panel3.Location = new System.Drawing.Point(5, 34);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(182, 121);
            this.panel3.TabIndex = 15;
            // 
            // ParamInfoCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblCollapse);
            this.Controls.Add(this.btnParamName);
            this.Name = "ParamInfoCtrl";
            this.Size = new System.Drawing.Size(193, 161);
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlName;
        /// <summary>
        /// Its text is the type string that btnSelect_Click and btnNew_Click dispatch on.
        /// </summary>
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblInOut;
        private System.Windows.Forms.Button btnParamName;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Enabled unless updateParamInfo disables it for input-only Picture types.
        /// </summary>
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSelect;
        /// <summary>
        /// Shows either a pool ID or a literal's text. btnSelect_Click reads it back to preselect
        /// an entry.
        /// </summary>
        private System.Windows.Forms.Label lblValue;
        /// <summary>
        /// Clickable, and wired to btnParamName_Click like the name button.
        /// </summary>
        private System.Windows.Forms.Label lblCollapse;
        /// <summary>
        /// Disabled for output-only parameters and for every Picture type.
        /// </summary>
        private System.Windows.Forms.Button btnInputValue;
        private System.Windows.Forms.Label lblDescribe;
        private System.Windows.Forms.Panel panel3;
        #endregion
    }
}
