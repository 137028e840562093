/*
 * Edits one geometry parameter that is stored as text: fromString splits the input into a flat
 * vertex list m_Points and a per-shape vertex count list m_VertNum, and the mouse handlers then
 * add, remove or move entries while pbView_Paint draws them over an optional background image.
 * Mouse positions are converted into image pixel units by getCurPoint, and Paint divides them back
 * into control units. That image can come from a file or from the data pool. Both lists, the press
 * and cursor points, and m_Selected are shared by the mouse and paint handlers. Only the OK button
 * calls toString, so Value reflects edits only after OK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using SysaLix.AlgorithmLib;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    partial class FormGeometry : Form
    {
        /// <summary>
        /// Holds the string passed in until OK, when toString overwrites it with the edited shapes;
        /// after Cancel, Value still returns the constructor's string unchanged.
        /// </summary>
        private string m_strValue = "";
        /// <summary>
        /// Type code that picks the window title here and, when compared with the GeometryInfo
        /// casts, the behaviour of every parse, mouse and paint branch. A code that matches no case
        /// leaves the editor inert.
        /// </summary>
        private int m_nType = 0;
        /// <summary>
        /// When null, the constructor hides both data-pool buttons. Their click handlers read this
        /// field directly, so hiding the buttons is what keeps those handlers from running without
        /// a pool.
        /// </summary>
        private DataPool.DataPool m_DataPool = null;

        /// <summary>
        /// When bEditable is false, the picture box and mode buttons are disabled, so the shapes
        /// can only be viewed. OK still re-serializes them, which can change the text form without
        /// changing the shapes. Type codes missing from the switch keep the designer title.
        /// </summary>
        public FormGeometry(string strValue, int nType, bool bEditable = true, DataPool.DataPool DataPool = null)
        {
            // Must run first, because the lines below set Text, Enabled and Visible on controls
            // that it creates.
            InitializeComponent();

            m_DataPool = DataPool;
            m_strValue = strValue;
            m_nType = nType;
            // Each code gets a shape-specific title. Codes 10 to 16 are the array forms of 0 to 6;
            // for example, 0 is titled as a point parameter and 10 as a point-array parameter.
            switch (nType)
            {
                case 0:
                    this.Text = "点参数";
                    break;
                case 1:
                    this.Text = "线参数";
                    break;
                case 2:
                    this.Text = "路径参数";
                    break;
                case 3:
                    this.Text = "多边形参数";
                    break;
                case 4:
                    this.Text = "矩形参数";
                    break;
                case 5:
                    this.Text = "圆参数";
                    break;
                case 6:
                    this.Text = "圆环参数";
                    break;
                case 10:
                    this.Text = "点数组参数";
                    break;
                case 11:
                    this.Text = "线数组参数";
                    break;
                case 12:
                    this.Text = "路径数组参数";
                    break;
                case 13:
                    this.Text = "多边形数组参数";
                    break;
                case 14:
                    this.Text = "矩形数组参数";
                    break;
                case 15:
                    this.Text = "圆数组参数";
                    break;
                case 16:
                    this.Text = "圆环数组参数";
                    break;
            }
            // Runs after both m_strValue and m_nType are set, because parsing reads the string and
            // uses the type to decide whether to supply a default vertex count.
            fromString();

            // Only the drawing surface and the mode buttons are disabled; the image-loading
            // buttons stay usable so a background can still be shown.
            if (!bEditable)
            {
                pbView.Enabled = false;
                rbAdd.Enabled = false;
                rbRemove.Enabled = false;
                rbMove.Enabled = false;
            }

            // Without a pool there is nothing to pick from, and both handlers would dereference
            // the null field.
            if (m_DataPool == null)
            {
                btnSelFromDP.Visible = false;
                btnSelFromDP1.Visible = false;
            }
        }
        /// <summary>
        /// Every vertex of every shape, in order. Shape i occupies m_VertNum[i] entries starting at
        /// the sum of the counts before it. Any points past the total of all counts belong to a
        /// shape still being drawn.
        /// </summary>
        private List<System.Drawing.PointF> m_Points = new List<System.Drawing.PointF>();
        /// <summary>
        /// One vertex count per finished shape. Point types leave it empty, because each entry of
        /// m_Points is then its own item.
        /// </summary>
        private List<int> m_VertNum = new List<int>();
        // 通过字符串构成内部数据
        private void fromString()
        {
            // Clearing both lists first makes a second parse replace the shapes rather than append
            // to them.
            m_Points.Clear();
            m_VertNum.Clear();
            // The format is "x,y;x,y;...|n,n,...". Pairs that do not split into exactly two
            // numbers, or that fail to parse, are skipped silently, and so are counts that fail to
            // parse. An empty string yields no points. Parsing uses the invariant culture, as do
            // formatting in toString and Convertor.
            string[] strpair = m_strValue.Split('|');
            // Split always returns at least one element, so this branch runs even for "". That
            // empty part splits into one empty pair, which fails the two-part check and adds
            // nothing.
            if (strpair.Length > 0)
            {
                string[] strpoints = strpair[0].Split(';');
                for (int i = 0; i < strpoints.Length; i++)
                {
                    string[] strpoint = strpoints[i].Split(',');
                    // For example, "1.5,2" parses to (1.5, 2), while "1,2,3" has three parts and
                    // is dropped without an error.
                    if (strpoint.Length == 2)
                    {
                        try
                        {
                            System.Drawing.PointF pt = new System.Drawing.PointF(float.Parse(strpoint[0], CultureInfo.InvariantCulture), float.Parse(strpoint[1], CultureInfo.InvariantCulture));
                            m_Points.Add(pt);
                        }
                        catch (Exception) { }
                    }
                }
            }
            // A count section is present only when the string contains "|"; for example,
            // "0,0;5,5|2" yields counts [2].
            if (strpair.Length > 1)
            {
                string[] strvertnums = strpair[1].Split(',');
                for (int i = 0; i < strvertnums.Length; i++)
                {
                    try
                    {
                        m_VertNum.Add(int.Parse(strvertnums[i]));
                    }
                    catch (Exception) { }
                }
            }
            // Point types are absent from this list, so their count list stays empty.
            if (m_Points.Count > 0)
            {
                switch (m_nType)
                {
                    case (int)GeometryInfo.Line:
                    case (int)GeometryInfo.Path:
                    case (int)GeometryInfo.Polygon:
                    case (int)GeometryInfo.Rect:
                    case (int)GeometryInfo.Circle:
                    case (int)GeometryInfo.CircleRin:
                    case (int)GeometryInfo.LineArray:
                    case (int)GeometryInfo.PathArray:
                    case (int)GeometryInfo.PolygonArray:
                    case (int)GeometryInfo.RectArray:
                    case (int)GeometryInfo.CircleArray:
                    case (int)GeometryInfo.CircleRinArray:
                        // With points but no counts, all points are treated as one shape. For
                        // example, a line read from "0,0;10,10" gets counts [2].
                        if (m_VertNum.Count == 0)
                        {
                            m_VertNum.Add(m_Points.Count);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Rebuilds m_strValue from the two lists, reversing fromString. For example, points (0,0)
        /// and (10,5) with counts [2] give "0,0;10,5|2". Points of an unfinished shape are written
        /// as well, but they get no count entry.
        /// </summary>
        private void toString()
        {
            string strpoints = "";
            for (int i = 0; i < m_Points.Count; i++)
            {
                // The first pair is written without a leading separator, and every later pair is
                // prefixed with ";".
                if (strpoints.Length == 0)
                    strpoints += string.Format(CultureInfo.InvariantCulture, "{0},{1}", m_Points[i].X, m_Points[i].Y);
                else
                    strpoints += string.Format(CultureInfo.InvariantCulture, ";{0},{1}", m_Points[i].X, m_Points[i].Y);
            }
            string strvertnums = "";
            for (int i = 0; i < m_VertNum.Count; i++)
            {
                if (strvertnums.Length == 0)
                    strvertnums += string.Format("{0}", m_VertNum[i]);
                else
                    strvertnums += string.Format(",{0}", m_VertNum[i]);
            }
            // The "|" and the count section are written only when there are counts, so point types
            // serialize as just "x,y;x,y".
            if (strvertnums.Length > 0)
            {
                m_strValue = strpoints + "|" + strvertnums;
            }
            else
            {
                m_strValue = strpoints;
            }
        }

        /// <summary>
        /// Returns m_strValue, which is the edited text only once OK has run toString.
        /// </summary>
        public string Value
        {
            get
            {
                return m_strValue;
            }
        }

        /// <summary>
        /// toString must run before the dialog closes, so the caller reads the edited string from
        /// Value once the result is OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            toString();
            Close();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Leaves m_strValue untouched, so Value still returns the input string.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Loads the chosen file through Tools.LoadBitmap. If that call throws, the message box
        /// shows the error and the previous image is kept, because the old bitmap is disposed only
        /// after the load succeeds.
        /// </summary>
        private void btnLoadPic_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.Drawing.Bitmap bmp = Tools.LoadBitmap(openFileDialog.FileName);
                    // The replaced bitmap is disposed here; the form itself holds no other
                    // reference to it.
                    if (pbView.Image != null)
                        pbView.Image.Dispose();
                    pbView.Image = bmp;
                    if (pbView.Image != null)
                    {
                        // Sizing the box to the image keeps the image-to-control ratio at 1, so
                        // image coordinates equal control pixels.
                        pbView.Width = pbView.Image.Width;
                        pbView.Height = pbView.Image.Height;
                    }
                    else
                    {
                        // With no image, a 10x10 box remains, and the coordinate scale falls back
                        // to 1 in every handler.
                        pbView.Width = 10;
                        pbView.Height = 10;
                    }
                    // Runs the same handler the panel's SizeChanged event runs, after the box has
                    // changed size.
                    pnlView_SizeChanged(null, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Image-space point where the current press began. Paint and MouseUp use m_Cur minus
        /// m_Click as the drag offset.
        /// </summary>
        private System.Drawing.PointF m_Click = System.Drawing.PointF.Empty;
        /// <summary>
        /// Latest mouse position in image space, updated on every move. It drives the crosshair,
        /// the rubber-band previews and the drag offset.
        /// </summary>
        private System.Drawing.PointF m_Cur = System.Drawing.PointF.Empty;
        // 获取坐标
        private System.Drawing.PointF getCurPoint(int x, int y)
        {
            System.Drawing.PointF ptf = new System.Drawing.PointF();
            if (pbView.Image != null)
            {
                float xf = (float)pbView.Image.Width / (float)pbView.Width;
                float yf = (float)pbView.Image.Height / (float)pbView.Height;
                ptf.X = x * xf;
                ptf.Y = y * yf;
            }
            else
            {
                ptf.X = x;
                ptf.Y = y;
            }
            return ptf;
        }

        /// <summary>
        /// Holds the index of a point for point types, or of a shape for all other types, and -1
        /// when nothing is selected. It is set at MouseDown in remove and move modes, read by Paint
        /// to offset the selected shape, and reset at MouseUp.
        /// </summary>
        private int m_Selected = -1; // >=0,选择的是点或者某个图形，-1没选择
        // 获取点中图元或者点
        private int getSelected()
        {
            float xi = 1.0f;
            float yi = 1.0f;
            if (pbView.Image != null)
            {
                xi = (float)pbView.Image.Width / (float)pbView.Width;
                yi = (float)pbView.Image.Height / (float)pbView.Height;
            }
            // The tolerance is 5 screen pixels whatever the image scale; for example, at factor 2
            // it is 10 image pixels.
            float vx = 5.0f * xi;
            float vy = 5.0f * yi;
            switch (m_nType)
            {
                case (int)GeometryInfo.Point:
                case (int)GeometryInfo.PointArray:
                    // 判断是否有点在范围内
                    for (int i = 0; i < m_Points.Count; i++)
                    {
                        System.Drawing.PointF ptf = m_Points[i];
                        if (Math.Abs(m_Click.X - ptf.X) < vx && Math.Abs(m_Click.Y - ptf.Y) < vy)
                        {
                            return i;
                        }
                    }
                    break;
                case (int)GeometryInfo.Line:
                case (int)GeometryInfo.Path:
                case (int)GeometryInfo.Polygon:
                case (int)GeometryInfo.Rect:
                case (int)GeometryInfo.Circle:
                case (int)GeometryInfo.CircleRin:
                case (int)GeometryInfo.LineArray:
                case (int)GeometryInfo.PathArray:
                case (int)GeometryInfo.PolygonArray:
                case (int)GeometryInfo.RectArray:
                case (int)GeometryInfo.CircleArray:
                case (int)GeometryInfo.CircleRinArray:
                    // 判断是否有某个图元在范围内
                    for (int i = 0; i < m_VertNum.Count; i++)
                    {
                        // The shape's start is recomputed as a prefix sum; for example, counts
                        // [2,4] put shape 1 at indices 2 to 5.
                        int startnum = 0;
                        int endnum = 0;
                        for (int n = 0; n < i; n++)
                        {
                            startnum += m_VertNum[n];
                        }
                        endnum = startnum + m_VertNum[i];
                        for (int n = startnum; n < endnum; n++)
                        {
                            System.Drawing.PointF ptf = m_Points[n];
                            if (Math.Abs(m_Click.X - ptf.X) < vx && Math.Abs(m_Click.Y - ptf.Y) < vy)
                            {
                                return i;
                            }
                        }
                    }
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Set by the press and cleared by the release; MouseMove drags a point only while this is
        /// true.
        /// </summary>
        private bool m_MouseDown = false;
        /// <summary>
        /// In add mode, the press itself creates vertices, following the rules of the current type.
        /// In remove and move modes it only records the selection, and the change happens at
        /// MouseUp.
        /// </summary>
        private void pbView_MouseDown(object sender, MouseEventArgs e)
        {
            m_Click = getCurPoint(e.X, e.Y);
            m_Cur = m_Click;
            if (rbAdd.Checked)
            {
                switch (m_nType)
                {
                    case (int)GeometryInfo.Point:
                        // A single point is replaced on each click instead of accumulating.
                        m_Points.Clear();
                        m_Points.Add(m_Click);
                        break;
                    case (int)GeometryInfo.PointArray:
                        m_Points.Add(m_Click);
                        break;
                    case (int)GeometryInfo.Line:
                    case (int)GeometryInfo.Rect:
                    case (int)GeometryInfo.Circle:
                        // Only the first two clicks count, and later clicks are ignored. Reaching
                        // two points resets the counts to [2], which marks the shape as finished.
                        if (m_Points.Count < 2)
                            m_Points.Add(m_Click);
                        if (m_Points.Count == 2)
                        {
                            m_VertNum.Clear();
                            m_VertNum.Add(2);
                        }
                        break;
                    case (int)GeometryInfo.LineArray:
                    case (int)GeometryInfo.RectArray:
                    case (int)GeometryInfo.CircleArray:
                        m_Points.Add(m_Click);
                        // Each second click closes a pair. For example, after four clicks the
                        // counts are [2,2], and a fifth point stays open until the sixth click.
                        if (m_Points.Count % 2 == 0)
                        {
                            m_VertNum.Add(2);
                        }
                        break;
                    case (int)GeometryInfo.Path:
                    case (int)GeometryInfo.Polygon:
                        // Vertices are accepted only while no shape is finished, so after a
                        // double-click closes the first path, further clicks do nothing.
                        if (m_VertNum.Count == 0)
                        {
                            bool bAdd = false;
                            if (m_Points.Count > 0)
                            {
                                // A press within 1 image unit of the last vertex is dropped, so
                                // pressing again at the same spot, as in a double-click, adds no
                                // duplicate vertex.
                                if (Math.Abs(m_Points[m_Points.Count - 1].X - m_Click.X) < 1.0f
                                    && Math.Abs(m_Points[m_Points.Count - 1].Y - m_Click.Y) < 1.0f)
                                {
                                    bAdd = true;
                                }
                            }
                            if (!bAdd)
                                m_Points.Add(m_Click);
                        }
                        break;
                    case (int)GeometryInfo.PathArray:
                    case (int)GeometryInfo.PolygonArray:
                        // The array forms always accept vertices, and each new open shape follows
                        // the shapes already closed in m_Points.
                        bool bAdda = false;
                        if (m_Points.Count > 0)
                        {
                            if (Math.Abs(m_Points[m_Points.Count - 1].X - m_Click.X) < 1.0f
                                && Math.Abs(m_Points[m_Points.Count - 1].Y - m_Click.Y) < 1.0f)
                            {
                                bAdda = true;
                            }
                        }
                        if (!bAdda)
                            m_Points.Add(m_Click);
                        break;
                    case (int)GeometryInfo.CircleRin:
                        // A ring takes at most three clicks and is marked finished with counts [3]
                        // when the third arrives.
                        if (m_Points.Count < 3)
                        {
                            m_Points.Add(m_Click);
                        }
                        if (m_Points.Count == 3)
                        {
                            m_VertNum.Clear();
                            m_VertNum.Add(3);
                        }
                        break;
                    case (int)GeometryInfo.CircleRinArray:
                        m_Points.Add(m_Click);
                        // Every third click closes one ring; for example, seven clicks give counts
                        // [3,3] and one open point.
                        if (m_Points.Count % 3 == 0)
                        {
                            m_VertNum.Add(3);
                        }
                        break;
                }
            }
            else if (rbRemove.Checked)
            {
                // Removal is decided on release, so only the target is recorded here.
                m_Selected = getSelected();
            }
            else if (rbMove.Checked)
            {
                // For point types the selected point follows the mouse in MouseMove. For shape
                // types the offset is previewed in Paint and applied on release.
                m_Selected = getSelected();
            }
            m_MouseDown = true;
        }

        /// <summary>
        /// Tracks the cursor in image space and redraws on every move. Only point types are edited
        /// live, by writing the cursor position into the selected point; all other types are
        /// previewed as an offset in Paint.
        /// </summary>
        private void pbView_MouseMove(object sender, MouseEventArgs e)
        {
            m_Cur = getCurPoint(e.X, e.Y);
            if (m_MouseDown)
            {
                if (rbMove.Checked)
                {
                    switch (m_nType)
                    {
                        case (int)GeometryInfo.Point:
                        case (int)GeometryInfo.PointArray:
                            // The bounds check also covers -1, when the press hit nothing.
                            if (m_Selected >= 0 && m_Selected < m_Points.Count)
                            {
                                m_Points[m_Selected] = m_Cur;
                            }
                            break;
                    }
                }
            }
            // Redrawing on every move keeps the crosshair and rubber-band previews under the
            // cursor even when no button is down.
            pbView.Invalidate();
        }

        /// <summary>
        /// Completes remove and move operations, then clears the press state. Add mode needs
        /// nothing here, because vertices were already added on the press.
        /// </summary>
        private void pbView_MouseUp(object sender, MouseEventArgs e)
        {
            if (rbAdd.Checked)
            {

            }
            else if (rbRemove.Checked)
            {
                // getSelected is run again against the press position m_Click, and removal happens
                // only when it returns the same index that was recorded at MouseDown.
                int n = getSelected();
                if (n >= 0 && n == m_Selected)
                {
                    // Point types remove a single point. All other types remove a whole shape:
                    // every one of its vertices and then its count entry.
                    if (m_Selected < m_Points.Count
                        && (m_nType == (int)GeometryInfo.Point
                        || m_nType == (int)GeometryInfo.PointArray))
                    {
                        m_Points.RemoveAt(m_Selected);
                    }
                    else if (m_Selected < m_VertNum.Count)
                    {
                        // For example, with counts [2,3], removing shape 1 starts at index 2.
                        // RemoveAt(2) is repeated three times, because each removal shifts the
                        // next vertex into that slot.
                        int vertstart = 0;
                        for (int i = 0; i < m_Selected; i++)
                        {
                            if (!(i < m_VertNum.Count))
                            {
                                break;
                            }
                            vertstart += m_VertNum[i];
                        }
                        for (int i = 0; i < m_VertNum[m_Selected]; i++)
                        {
                            m_Points.RemoveAt(vertstart);
                        }
                        m_VertNum.RemoveAt(m_Selected);
                    }
                }
            }
            else if (rbMove.Checked)
            {
                // Point types have no counts, so this branch skips them; their point was already
                // moved live. For a shape, the drag offset is added to every vertex. For example,
                // a press at (10,10) and a release at (15,12) shift each vertex by (5,2).
                if (m_Selected >= 0 && m_Selected < m_VertNum.Count)
                {
                    int vertstart = 0;
                    int vertend = 0;
                    for (int i = 0; i < m_Selected; i++)
                    {
                        if (!(i < m_VertNum.Count))
                        {
                            break;
                        }
                        vertstart += m_VertNum[i];
                    }
                    vertend = vertstart + m_VertNum[m_Selected];
                    float[] vf = new float[2];
                    vf[0] = m_Cur.X - m_Click.X;
                    vf[1] = m_Cur.Y - m_Click.Y;
                    for (int i = vertstart; i < vertend; i++)
                    {
                        System.Drawing.PointF ptf = new System.Drawing.PointF(
                            m_Points[i].X + vf[0],
                            m_Points[i].Y + vf[1]);
                        m_Points[i] = ptf;
                    }
                }
            }
            // After m_Selected is reset, Paint applies no offset, so it now draws the moved
            // coordinates as they are stored.
            pbView.Invalidate();
            m_MouseDown = false;
            m_Selected = -1;
        }

        /// <summary>
        /// In add mode, a double-click closes the open path or polygon. The open vertices are those
        /// past the total of the counts, and they are kept only when there are more than two. For
        /// example, counts [4] with 7 points leave 3 open, so the counts become [4,3]; with only 2
        /// open points, those 2 are discarded.
        /// </summary>
        private void pbView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (rbAdd.Checked)
            {
                switch (m_nType)
                {
                    case (int)GeometryInfo.Path:
                    case (int)GeometryInfo.PathArray:
                    case (int)GeometryInfo.Polygon:
                    case (int)GeometryInfo.PolygonArray:
                        // 结束一个多边形或一条路径
                        int ncur = 0;
                        for (int i = 0; i < m_VertNum.Count; i++)
                        {
                            ncur += m_VertNum[i];
                        }
                        int nnum = m_Points.Count - ncur;
                        if (nnum > 2)
                        {
                            m_VertNum.Add(nnum);
                        }
                        else
                        {
                            m_Points.RemoveRange(ncur, nnum);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void pbView_Paint(object sender, PaintEventArgs e)
        {
            // Image coordinates are divided by these ratios to get control pixels, which reverses
            // getCurPoint.
            float xi = 1.0f;
            float yi = 1.0f;
            if (pbView.Image != null)
            {
                xi = (float)pbView.Image.Width / (float)pbView.Width;
                yi = (float)pbView.Image.Height / (float)pbView.Height;
            }
            // Blue crosshair, 20 pixels wide, at the cursor, labelled with its image-space
            // coordinates.
            e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                m_Cur.X / xi - 10.0f, m_Cur.Y / yi,
                m_Cur.X / xi + 10.0f, m_Cur.Y / yi);
            e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                m_Cur.X / xi, m_Cur.Y / yi - 10.0f,
                m_Cur.X / xi, m_Cur.Y / yi + 10.0f);
            e.Graphics.DrawString(string.Format("{0},{1}", m_Cur.X, m_Cur.Y),
                System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.Blue,
                m_Cur.X / xi, m_Cur.Y / yi - 11.0f);
            switch (m_nType)
            {
                case (int)GeometryInfo.Point:
                case (int)GeometryInfo.PointArray:
                    // Each point is drawn as a green cross inside a 10-pixel box and labelled
                    // "index:x,y" with its stored coordinates.
                    for (int i = 0; i < m_Points.Count; i++)
                    {
                        e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                            m_Points[i].X / xi - 10.0f, m_Points[i].Y / yi,
                            m_Points[i].X / xi + 10.0f, m_Points[i].Y / yi);
                        e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                            m_Points[i].X / xi, m_Points[i].Y / yi - 10.0f,
                            m_Points[i].X / xi, m_Points[i].Y / yi + 10.0f);
                        e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                            m_Points[i].X / xi - 5.0f, m_Points[i].Y / yi - 5.0f, 10.0f, 10.0f);
                        e.Graphics.DrawString(string.Format("{0}:{1},{2}", i, m_Points[i].X, m_Points[i].Y),
                            System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.LightGreen,
                            m_Points[i].X / xi + 6.0f, m_Points[i].Y / yi + 6.0f);
                    }
                    break;
                case (int)GeometryInfo.Line:
                case (int)GeometryInfo.LineArray:
                    for (int i = 0; i < m_VertNum.Count; i++)
                    {
                        // The offset stays (0,0) unless this shape is the one being dragged, so
                        // only the selected shape is drawn displaced.
                        float[] vf = new float[2];
                        if (i == m_Selected)
                        {
                            vf[0] = m_Cur.X - m_Click.X;
                            vf[1] = m_Cur.Y - m_Click.Y;
                        }
                        int startnum = 0;
                        for (int n = 0; n < i; n++)
                        {
                            startnum += m_VertNum[n];
                        }
                        // Only complete pairs are drawn. The index label uses the stored first
                        // vertex, so it does not follow a drag preview.
                        if (m_VertNum[i] == 2)
                        {
                            System.Drawing.PointF ptf = m_Points[startnum];
                            ptf.X += vf[0];
                            ptf.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 10.0f, ptf.Y / yi,
                                ptf.X / xi + 10.0f, ptf.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi, ptf.Y / yi - 10.0f,
                                ptf.X / xi, ptf.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 5.0f, ptf.Y / yi - 5.0f, 10.0f, 10.0f);
                            System.Drawing.PointF ptf1 = m_Points[startnum + 1];
                            ptf1.X += vf[0];
                            ptf1.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 10.0f, ptf1.Y / yi,
                                ptf1.X / xi + 10.0f, ptf1.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi, ptf1.Y / yi - 10.0f,
                                ptf1.X / xi, ptf1.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 5.0f, ptf1.Y / yi - 5.0f, 10.0f, 10.0f);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi, ptf.Y / yi,
                                ptf1.X / xi, ptf1.Y / yi);
                        }
                        e.Graphics.DrawString(string.Format("{0}", i),
                           System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.LightGreen,
                           m_Points[startnum].X / xi + 6.0f, m_Points[startnum].Y / yi + 6.0f);
                    }
                    // An odd point count means a line has only its first end, so a blue rubber
                    // band joins that end to the cursor.
                    if (m_Points.Count % 2 != 0)
                        e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                            m_Cur.X / xi, m_Cur.Y / yi,
                            m_Points[m_Points.Count - 1].X / xi, m_Points[m_Points.Count - 1].Y / yi);
                    break;
                case (int)GeometryInfo.Path:
                case (int)GeometryInfo.PathArray:
                case (int)GeometryInfo.Polygon:
                case (int)GeometryInfo.PolygonArray:
                    for (int i = 0; i < m_VertNum.Count; i++)
                    {
                        float[] vf = new float[2];
                        if (i == m_Selected)
                        {
                            vf[0] = m_Cur.X - m_Click.X;
                            vf[1] = m_Cur.Y - m_Click.Y;
                        }
                        int startnum = 0;
                        int endnum = 0;
                        for (int n = 0; n < i; n++)
                        {
                            startnum += m_VertNum[n];
                        }
                        endnum = startnum + m_VertNum[i];
                        // The first vertex is marked on its own; each later vertex is marked and
                        // joined to the one before it.
                        System.Drawing.PointF prepoint = m_Points[startnum];
                        prepoint.X += vf[0];
                        prepoint.Y += vf[1];
                        e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                prepoint.X / xi - 10.0f, prepoint.Y / yi,
                                prepoint.X / xi + 10.0f, prepoint.Y / yi);
                        e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                            prepoint.X / xi, prepoint.Y / yi - 10.0f,
                            prepoint.X / xi, prepoint.Y / yi + 10.0f);
                        e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                            prepoint.X / xi - 5.0f, prepoint.Y / yi - 5.0f, 10.0f, 10.0f);
                        for (int j = startnum + 1; j < endnum; j++)
                        {
                            System.Drawing.PointF ptf = m_Points[j];
                            ptf.X += vf[0];
                            ptf.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 10.0f, ptf.Y / yi,
                                ptf.X / xi + 10.0f, ptf.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi, ptf.Y / yi - 10.0f,
                                ptf.X / xi, ptf.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 5.0f, ptf.Y / yi - 5.0f, 10.0f, 10.0f);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                prepoint.X / xi, prepoint.Y / yi,
                                ptf.X / xi, ptf.Y / yi);
                            prepoint = ptf;
                        }
                        // Polygons also join the last vertex back to the first; paths stay open.
                        if (m_nType == (int)GeometryInfo.Polygon
                            || m_nType == (int)GeometryInfo.PolygonArray)
                        {
                            System.Drawing.PointF ptf = m_Points[startnum];
                            ptf.X += vf[0];
                            ptf.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                prepoint.X / xi, prepoint.Y / yi,
                                ptf.X / xi, ptf.Y / yi);
                        }
                        e.Graphics.DrawString(string.Format("{0}", i),
                           System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.LightGreen,
                           m_Points[startnum].X / xi + 6.0f, m_Points[startnum].Y / yi + 6.0f);
                    }
                    // opennum is the total of all counts, so the vertices from index opennum
                    // onward form the unfinished shape, which is drawn in blue. For example,
                    // counts [4] with 6 points leave 2 open vertices.
                    int opennum = 0;
                    for (int i = 0; i < m_VertNum.Count; i++)
                    {
                        opennum += m_VertNum[i];
                    }
                    int totalnum = m_Points.Count - opennum;
                    if (totalnum > 0)
                    {
                        System.Drawing.PointF prepoint = m_Points[opennum];
                        e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                            prepoint.X / xi - 10.0f, prepoint.Y / yi,
                            prepoint.X / xi + 10.0f, prepoint.Y / yi);
                        e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                            prepoint.X / xi, prepoint.Y / yi - 10.0f,
                            prepoint.X / xi, prepoint.Y / yi + 10.0f);
                        e.Graphics.DrawRectangle(System.Drawing.Pens.Blue,
                            prepoint.X / xi - 5.0f, prepoint.Y / yi - 5.0f, 10.0f, 10.0f);
                        for (int j = opennum + 1; j < m_Points.Count; j++)
                        {
                            System.Drawing.PointF ptf = m_Points[j];
                            e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                                ptf.X / xi - 10.0f, ptf.Y / yi,
                                ptf.X / xi + 10.0f, ptf.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                                ptf.X / xi, ptf.Y / yi - 10.0f,
                                ptf.X / xi, ptf.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.Blue,
                                ptf.X / xi - 5.0f, ptf.Y / yi - 5.0f, 10.0f, 10.0f);
                            e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                                prepoint.X / xi, prepoint.Y / yi,
                                ptf.X / xi, ptf.Y / yi);
                            prepoint = ptf;
                        }
                        // A rubber band joins the last placed vertex to the cursor.
                        e.Graphics.DrawLine(System.Drawing.Pens.Blue,
                            m_Cur.X / xi, m_Cur.Y / yi,
                            m_Points[m_Points.Count - 1].X / xi, m_Points[m_Points.Count - 1].Y / yi);
                    }
                    break;
                case (int)GeometryInfo.Rect:
                case (int)GeometryInfo.RectArray:
                    for (int i = 0; i < m_VertNum.Count; i++)
                    {
                        float[] vf = new float[2];
                        if (i == m_Selected)
                        {
                            vf[0] = m_Cur.X - m_Click.X;
                            vf[1] = m_Cur.Y - m_Click.Y;
                        }
                        int startnum = 0;
                        for (int n = 0; n < i; n++)
                        {
                            startnum += m_VertNum[n];
                        }
                        if (m_VertNum[i] == 2)
                        {
                            System.Drawing.PointF ptf = m_Points[startnum];
                            ptf.X += vf[0];
                            ptf.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 10.0f, ptf.Y / yi,
                                ptf.X / xi + 10.0f, ptf.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi, ptf.Y / yi - 10.0f,
                                ptf.X / xi, ptf.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 5.0f, ptf.Y / yi - 5.0f, 10.0f, 10.0f);
                            System.Drawing.PointF ptf1 = m_Points[startnum + 1];
                            ptf1.X += vf[0];
                            ptf1.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 10.0f, ptf1.Y / yi,
                                ptf1.X / xi + 10.0f, ptf1.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi, ptf1.Y / yi - 10.0f,
                                ptf1.X / xi, ptf1.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 5.0f, ptf1.Y / yi - 5.0f, 10.0f, 10.0f);
                            // The two stored points are opposite corners. For example, at factor
                            // 1, (10,20) and (4,30) give a rectangle at (4,20) of size 6 by 10.
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                Math.Min(ptf.X, ptf1.X) / xi, Math.Min(ptf.Y, ptf1.Y) / yi,
                                Math.Abs(ptf1.X / xi - ptf.X / xi), Math.Abs(ptf1.Y / yi - ptf.Y / yi));
                        }
                        e.Graphics.DrawString(string.Format("{0}", i),
                           System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.LightGreen,
                           m_Points[startnum].X / xi + 6.0f, m_Points[startnum].Y / yi + 6.0f);
                    }
                    // With one corner placed, the preview rectangle spans from that corner to the
                    // cursor.
                    if (m_Points.Count % 2 != 0)
                    {
                        e.Graphics.DrawRectangle(System.Drawing.Pens.Blue,
                            Math.Min(m_Points[m_Points.Count - 1].X, m_Cur.X) / xi, Math.Min(m_Points[m_Points.Count - 1].Y, m_Cur.Y) / yi,
                            Math.Abs(m_Cur.X / xi - m_Points[m_Points.Count - 1].X / xi),
                            Math.Abs(m_Cur.Y / yi - m_Points[m_Points.Count - 1].Y / yi));
                    }
                    break;
                case (int)GeometryInfo.Circle:
                case (int)GeometryInfo.CircleArray:
                    for (int i = 0; i < m_VertNum.Count; i++)
                    {
                        float[] vf = new float[2];
                        if (i == m_Selected)
                        {
                            vf[0] = m_Cur.X - m_Click.X;
                            vf[1] = m_Cur.Y - m_Click.Y;
                        }
                        int startnum = 0;
                        for (int n = 0; n < i; n++)
                        {
                            startnum += m_VertNum[n];
                        }
                        if (m_VertNum[i] == 2)
                        {
                            System.Drawing.PointF ptf = m_Points[startnum];
                            ptf.X += vf[0];
                            ptf.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 10.0f, ptf.Y / yi,
                                ptf.X / xi + 10.0f, ptf.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf.X / xi, ptf.Y / yi - 10.0f,
                                ptf.X / xi, ptf.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - 5.0f, ptf.Y / yi - 5.0f, 10.0f, 10.0f);
                            System.Drawing.PointF ptf1 = m_Points[startnum + 1];
                            ptf1.X += vf[0];
                            ptf1.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 10.0f, ptf1.Y / yi,
                                ptf1.X / xi + 10.0f, ptf1.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi, ptf1.Y / yi - 10.0f,
                                ptf1.X / xi, ptf1.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 5.0f, ptf1.Y / yi - 5.0f, 10.0f, 10.0f);
                            // The first point is the centre, and the distance to the second point
                            // is the radius, both in control pixels. For example, a centre at
                            // (0,0) and a second point at (3,4) give radius 5 and the bounding box
                            // (-5,-5,10,10).
                            float xf = ptf1.X / xi - ptf.X / xi;
                            float yf = ptf1.Y / yi - ptf.Y / yi;
                            float zf = (float)Math.Sqrt(xf * xf + yf * yf);
                            e.Graphics.DrawEllipse(System.Drawing.Pens.LightGreen,
                                ptf.X / xi - zf, ptf.Y / yi - zf, zf * 2, zf * 2);
                        }
                        e.Graphics.DrawString(string.Format("{0}", i),
                           System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.LightGreen,
                           m_Points[startnum].X / xi + 6.0f, m_Points[startnum].Y / yi + 6.0f);
                    }
                    // With only the centre placed, the preview circle's radius reaches to the
                    // cursor.
                    if (m_Points.Count % 2 != 0)
                    {
                        float xf = m_Points[m_Points.Count - 1].X / xi - m_Cur.X / xi;
                        float yf = m_Points[m_Points.Count - 1].Y / yi - m_Cur.Y / yi;
                        float zf = (float)Math.Sqrt(xf * xf + yf * yf);
                        e.Graphics.DrawEllipse(System.Drawing.Pens.Blue,
                                m_Points[m_Points.Count - 1].X / xi - zf,
                                m_Points[m_Points.Count - 1].Y / yi - zf,
                                zf * 2, zf * 2);
                    }
                    break;
                case (int)GeometryInfo.CircleRin:
                case (int)GeometryInfo.CircleRinArray:
                    for (int i = 0; i < m_VertNum.Count; i++)
                    {
                        float[] vf = new float[2];
                        if (i == m_Selected)
                        {
                            vf[0] = m_Cur.X - m_Click.X;
                            vf[1] = m_Cur.Y - m_Click.Y;
                        }
                        int startnum = 0;
                        for (int n = 0; n < i; n++)
                        {
                            startnum += m_VertNum[n];
                        }
                        if (m_VertNum[i] == 3)
                        {
                            System.Drawing.PointF ptf0 = m_Points[startnum];
                            ptf0.X += vf[0];
                            ptf0.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf0.X / xi - 10.0f, ptf0.Y / yi,
                                ptf0.X / xi + 10.0f, ptf0.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf0.X / xi, ptf0.Y / yi - 10.0f,
                                ptf0.X / xi, ptf0.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf0.X / xi - 5.0f, ptf0.Y / yi - 5.0f, 10.0f, 10.0f);
                            System.Drawing.PointF ptf1 = m_Points[startnum + 1];
                            ptf1.X += vf[0];
                            ptf1.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 10.0f, ptf1.Y / yi,
                                ptf1.X / xi + 10.0f, ptf1.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi, ptf1.Y / yi - 10.0f,
                                ptf1.X / xi, ptf1.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf1.X / xi - 5.0f, ptf1.Y / yi - 5.0f, 10.0f, 10.0f);
                            System.Drawing.PointF ptf2 = m_Points[startnum + 2];
                            ptf2.X += vf[0];
                            ptf2.Y += vf[1];
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf2.X / xi - 10.0f, ptf2.Y / yi,
                                ptf2.X / xi + 10.0f, ptf2.Y / yi);
                            e.Graphics.DrawLine(System.Drawing.Pens.LightGreen,
                                ptf2.X / xi, ptf2.Y / yi - 10.0f,
                                ptf2.X / xi, ptf2.Y / yi + 10.0f);
                            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGreen,
                                ptf2.X / xi - 5.0f, ptf2.Y / yi - 5.0f, 10.0f, 10.0f);

                            // A ring is drawn as two circles around the first point, one through
                            // the second point and one through the third.
                            float xf = ptf1.X / xi - ptf0.X / xi;
                            float yf = ptf1.Y / yi - ptf0.Y / yi;
                            float zf = (float)Math.Sqrt(xf * xf + yf * yf);
                            xf = ptf2.X / xi - ptf0.X / xi;
                            yf = ptf2.Y / yi - ptf0.Y / yi;
                            float wf = (float)Math.Sqrt(xf * xf + yf * yf);
                            e.Graphics.DrawEllipse(System.Drawing.Pens.LightGreen,
                                ptf0.X / xi - zf, ptf0.Y / yi - zf, zf * 2, zf * 2);
                            e.Graphics.DrawEllipse(System.Drawing.Pens.LightGreen,
                                ptf0.X / xi - wf, ptf0.Y / yi - wf, wf * 2, wf * 2);
                        }
                        e.Graphics.DrawString(string.Format("{0}", i),
                           System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.LightGreen,
                           m_Points[startnum].X / xi + 6.0f, m_Points[startnum].Y / yi + 6.0f);
                    }
                    // The remainder tells how far the open ring has got. With 1 point, a circle
                    // reaches to the cursor. With 2, the first radius is fixed by the second
                    // point, the second radius follows the cursor, and the centre is the point at
                    // Count-2.
                    if (m_Points.Count % 3 == 1)
                    {
                        float xf = m_Points[m_Points.Count - 1].X / xi - m_Cur.X / xi;
                        float yf = m_Points[m_Points.Count - 1].Y / yi - m_Cur.Y / yi;
                        float zf = (float)Math.Sqrt(xf * xf + yf * yf);
                        e.Graphics.DrawEllipse(System.Drawing.Pens.Blue,
                                m_Points[m_Points.Count - 1].X / xi - zf,
                                m_Points[m_Points.Count - 1].Y / yi - zf,
                                zf * 2, zf * 2);
                    }
                    else if (m_Points.Count % 3 == 2)
                    {
                        float xf = m_Points[m_Points.Count - 2].X / xi - m_Points[m_Points.Count - 1].X / xi;
                        float yf = m_Points[m_Points.Count - 2].Y / yi - m_Points[m_Points.Count - 1].Y / yi;
                        float zf = (float)Math.Sqrt(xf * xf + yf * yf);
                        xf = m_Points[m_Points.Count - 2].X / xi - m_Cur.X / xi;
                        yf = m_Points[m_Points.Count - 2].Y / yi - m_Cur.Y / yi;
                        float wf = (float)Math.Sqrt(xf * xf + yf * yf);
                        e.Graphics.DrawEllipse(System.Drawing.Pens.Blue,
                                m_Points[m_Points.Count - 2].X / xi - zf,
                                m_Points[m_Points.Count - 2].Y / yi - zf,
                                zf * 2, zf * 2);
                        e.Graphics.DrawEllipse(System.Drawing.Pens.Blue,
                                m_Points[m_Points.Count - 2].X / xi - wf,
                                m_Points[m_Points.Count - 2].Y / yi - wf,
                                wf * 2, wf * 2);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When the tooltip pops up, its text is replaced with the current image size. The flag
        /// stops this handler from acting again while it sets that text.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            if (Ignore_TipChange) return;
            if (pbView.Image != null)
            {
                Ignore_TipChange = true;
                toolTip.SetToolTip(pbView, string.Format("Image size: {0} X {1}", pbView.Image.Width, pbView.Image.Height));
                Ignore_TipChange = false;
            }
        }

        /// <summary>
        /// True only while toolTip_Popup is setting the tooltip text.
        /// </summary>
        bool Ignore_TipChange = false;

        /// <summary>
        /// ID of the last data-pool choice, kept as text and shared by both selection buttons. It
        /// is used to preselect that item the next time either list opens.
        /// </summary>
        private string m_SelectedPic = "";

        /// <summary>
        /// Lists every single picture in the pool by ID, name and description, then shows the one
        /// the user picks. Sixteen-bit grayscale pictures are converted to 8-bit before they are
        /// displayed.
        /// </summary>
        private void btnSelFromDP_Click(object sender, EventArgs e)
        {
            long[] all = m_DataPool.AllPicture;
            Forms.DataInfo.DataItem[] items = new Forms.DataInfo.DataItem[all.Length];
            for (int i = 0; i < items.Length; i++)
            {
                items[i].ID = all[i];
                DataType.Picture picnew;
                string namenew, desnew;
                m_DataPool.getPicture((long)(all[i]), out picnew, out namenew, out desnew);
                items[i].Name = namenew;
                items[i].Describe = desnew;
            }
            Forms.DataInfo dataInfo = new Forms.DataInfo(items, "Picture", m_DataPool.ID);
            try
            {
                if (m_SelectedPic.Length > 0)
                {
                    // An ID that fails to convert is ignored, and the list then opens with no
                    // preselection.
                    dataInfo.SelectedID = Convert.ToInt64(m_SelectedPic);
                }
            }
            catch (Exception) { }
            if (dataInfo.ShowDialog() == DialogResult.OK)
            {
                m_SelectedPic = dataInfo.SelectedID.ToString();
                DataType.Picture picnew;
                string namenew, desnew;
                m_DataPool.getPicture(dataInfo.SelectedID, out picnew, out namenew, out desnew);
                if (pbView.Image != null)
                {
                    pbView.Image.Dispose();
                    pbView.Image = null;
                }
                // The conversion passes the same flag, set to true, as both options. If it yields
                // no picture, the box keeps no image and shrinks to 10x10 below.
                if (picnew.getPixelFormat() == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale)
                {
                    Library.Gray16Process g16 = new Library.Gray16Process();
                    DataType.BOOL bA = new DataType.BOOL();
                    bA.v = true;
                    DataType.Picture picnew8 = null;
                    g16.Gray16ToGray8(picnew, out picnew8, bA, bA);
                    if (picnew8 != null && !picnew8.IsNull())
                    {
                        pbView.Image = picnew8.getBitmap();
                    }
                }
                else
                {
                    // bmp 不支持索引图像 Format16bppGrayScale，Format16bppArgb1555，Format32bppPArgb 
                    pbView.Image = (System.Drawing.Bitmap)picnew.getBitmap().Clone();
                }

                // These lines match those in btnLoadPic_Click, so the coordinate scale is 1
                // whenever an image is shown.
                if (pbView.Image != null)
                {
                    pbView.Width = pbView.Image.Width;
                    pbView.Height = pbView.Image.Height;
                }
                else
                {
                    pbView.Width = 10;
                    pbView.Height = 10;
                }
                pnlView_SizeChanged(null, null);
            }
        }

        /// <summary>
        /// Works like btnSelFromDP_Click, but on picture groups: only the first picture of the
        /// chosen group is shown, and an empty group leaves the view without an image.
        /// </summary>
        private void btnSelFromDP1_Click(object sender, EventArgs e)
        {
            long[] all = m_DataPool.AllPictures;
            Forms.DataInfo.DataItem[] items = new Forms.DataInfo.DataItem[all.Length];
            for (int i = 0; i < items.Length; i++)
            {
                items[i].ID = all[i];
                DataType.Picture[] picnew;
                string namenew, desnew;
                m_DataPool.getPictures((long)(all[i]), out picnew, out namenew, out desnew);
                items[i].Name = namenew;
                items[i].Describe = desnew;
            }
            Forms.DataInfo dataInfo = new Forms.DataInfo(items, "Picture", m_DataPool.ID);
            try
            {
                if (m_SelectedPic.Length > 0)
                {
                    dataInfo.SelectedID = Convert.ToInt64(m_SelectedPic);
                }
            }
            catch (Exception) { }
            if (dataInfo.ShowDialog() == DialogResult.OK)
            {
                m_SelectedPic = dataInfo.SelectedID.ToString();
                DataType.Picture[] picnew;
                string namenew, desnew;
                m_DataPool.getPictures(dataInfo.SelectedID, out picnew, out namenew, out desnew);
                if (pbView.Image != null)
                {
                    pbView.Image.Dispose();
                    pbView.Image = null;
                }
                if (picnew.Length > 0)
                {
                    // The same 16-bit-to-8-bit conversion as for single pictures, applied to the
                    // group's first element.
                    if (picnew[0].getPixelFormat() == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale)
                    {
                        Library.Gray16Process g16 = new Library.Gray16Process();
                        DataType.BOOL bA = new DataType.BOOL();
                        bA.v = true;
                        DataType.Picture picnew8 = null;
                        g16.Gray16ToGray8(picnew[0], out picnew8, bA, bA);
                        if (picnew8 != null && !picnew8.IsNull())
                        {
                            pbView.Image = picnew8.getBitmap();
                        }
                    }
                    else
                    {
                        pbView.Image = (System.Drawing.Bitmap)picnew[0].getBitmap().Clone();
                    }
                }

                if (pbView.Image != null)
                {
                    pbView.Width = pbView.Image.Width;
                    pbView.Height = pbView.Image.Height;
                }
                else
                {
                    pbView.Width = 10;
                    pbView.Height = 10;
                }
                pnlView_SizeChanged(null, null);
            }
        }

        /// <summary>
        /// Releases the displayed bitmap once the form has closed and shrinks the box back to
        /// 10x10.
        /// </summary>
        private void FormGeometry_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (pbView.Image != null)
            {
                pbView.Image.Dispose();
                pbView.Image = null;
                pbView.Width = 10;
                pbView.Height = 10;
            }
        }

        /// <summary>
        /// Runs when the panel resizes and is also called directly after each image change; its
        /// body is empty, so those calls change nothing.
        /// </summary>
        private void pnlView_SizeChanged(object sender, EventArgs e)
        {
        }
    }
}
