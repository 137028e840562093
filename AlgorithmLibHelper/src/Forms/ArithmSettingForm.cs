/*
 * Lets the user set up one ArithmItem against a named data pool, preview its picture parameters
 * and try it out before accepting. The constructor builds one ParamInfoCtrl per parameter and one
 * preview tab per picture parameter. updateImage then loads each tab's image from the pool and
 * keeps a clone of every picture it sees for the first time in m_InitPicture. Test runs the item
 * and reloads the previews. Restore copies those clones back into the pool pictures' pixel
 * buffers. Only pictures that updateImage has already seen can be restored. OK checks the picture
 * parameters, stores the execution flag ID and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SysaLix.AlgorithmLib.ArithmGroup;
using static SysaLix.AlgorithmLib.ArithmGroup.ParamsDescribe;
using SysaLix.AlgorithmLib.DataPool;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Library;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
namespace SysaLix.AlgorithmLib.Helper.Forms
{
    /// <summary>
    /// Closes with DialogResult.OK from btnOK_Click or DialogResult.Cancel from btnCancel_Click.
    /// </summary>
    internal class ArithmSettingForm : Form
    {
        /// <summary>
        /// Copies raw bytes with no bounds check; restoreImage calls it only after the saved
        /// bitmap's format, width and height match the target picture.
        /// </summary>
        [DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memcpy(IntPtr dest, IntPtr src, UInt32 _Size);

        private Panel pnlParams;
        private SplitContainer splitContainer1;
        private SplitContainer splitParams;
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbScale;
        private TabControl tcView;
        private Button btnTest;
        private Button btnRestore;
        private Button btnExeCtrlSelect;
        /// <summary>
        /// Read-only. Its text is the only source of NeedExecuteID when OK is pressed.
        /// </summary>
        private TextBox edtExeCtrlValue;
        private ToolTip toolTip1;
        private Label lblDescribe;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Edited in place. btnOK_Click writes to its ParamsDescribe directly, and btnCancel_Click
        /// undoes nothing.
        /// </summary>
        ArithmItem m_Arithm = null;

        /// <summary>
        /// Key passed to DataPool.getInstance for every lookup, to execute and to each
        /// ParamInfoCtrl.
        /// </summary>
        string m_DataPoolID = "";
        /// <summary>
        /// Holds one clone per Picture, taken the first time updateImage sees it, so "restore"
        /// returns to the state at that first preview rather than the last one. These clones are
        /// disposed in FormClosed.
        /// </summary>
        Dictionary<Picture, Bitmap> m_InitPicture = new Dictionary<Picture, Bitmap>();
        /// <summary>
        /// Arithm must not be null. Its ParamsDescribe.ParamDescribes drives both the parameter
        /// list and the preview tabs, in the same order.
        /// </summary>
        public ArithmSettingForm(string DataPoolID,ArithmItem Arithm)
        {
            InitializeComponent();
            
            m_Arithm = Arithm;
            // Puts the class and method names in the title so the user can see which step is being
            // set up.
            this.Text = this.Text + " - " + m_Arithm.ClassName + " - " + m_Arithm.MethodName;
            // The event runs before any tab exists and changes nothing; updateImage applies the
            // mode later.
            cmbScale.SelectedIndex = 0;
            m_DataPoolID = DataPoolID;
            lblDescribe.Text = m_Arithm.Describe;
            for (int i = 0;i < m_Arithm.ParamsDescribe.ParamDescribes.Length;i++)
            {
                ParamInfoCtrl oParamInfoCtrl = new ParamInfoCtrl(m_DataPoolID,m_Arithm.ParamsDescribe.ParamDescribes[i]);
                pnlParams.Controls.Add(oParamInfoCtrl);
                // Stacks the controls with a 2px gap from a 1px top margin. With a height of 30
                // the tops are 1, 33, 65.
                oParamInfoCtrl.Location = new Point(1, i * (oParamInfoCtrl.Height + 2) + 1);
                // With x at 1 and width two pixels less than the panel, the control keeps a 1px
                // margin on each side. The anchor then keeps that margin when the panel is
                // resized.
                oParamInfoCtrl.Width = pnlParams.Width - 2;
                oParamInfoCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // Any height change in one control restacks all of them, because later controls
                // must move down or up.
                oParamInfoCtrl.SizeChanged += OnSizeChangeParamInfoCtrl;
                // Hands updateImage to the control as its image-changed callback, so previews can
                // reload without the Test button.
                oParamInfoCtrl.setImageChanged(updateImage);
                // Only picture parameters get a preview tab. Tabs appear in parameter order.
                if (m_Arithm.ParamsDescribe.ParamDescribes[i].info.Type.StartsWith("Picture"))
                {
                    TabPage oTabPage = new TabPage(m_Arithm.ParamsDescribe.ParamDescribes[i].info.Name);
                    tcView.TabPages.Add(oTabPage);
                    Panel oPanel = new Panel();
                    oPanel.BackColor = SystemColors.ControlDark;                    
                    PictureBox oPictureBox = new PictureBox();
                    // The Tag links the PictureBox back to its parameter. updateImage reads it to
                    // find the pool ID to load.
                    oPictureBox.Tag = m_Arithm.ParamsDescribe.ParamDescribes[i];
                    // A placeholder size; cmbScale_SelectedIndexChanged sets the real size once an
                    // image is present.
                    oPictureBox.Width = 1;
                    oPictureBox.Height = 1;
                    oPictureBox.BackColor = SystemColors.ControlDark;
                    oPanel.Controls.Add(oPictureBox);
                    // The panel starts at the tab's size and then follows it through the four-side
                    // anchor. The AutoScroll panel adds scroll bars when a natural-size image is
                    // larger.
                    oPanel.Width = oTabPage.Width;
                    oPanel.Height = oTabPage.Height;
                    oPanel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top;
                    oPanel.AutoScroll = true;
                    oTabPage.Controls.Add(oPanel);                  
                }

            }
            // Zero or below means no flag is set, so the box stays empty.
            if (m_Arithm.ParamsDescribe.NeedExecuteID > 0)
                edtExeCtrlValue.Text = m_Arithm.ParamsDescribe.NeedExecuteID.ToString();
            // This first call shows the current pool images and saves their originals for restore
            // before any test run can change them.
            updateImage();
        }

        /// <summary>
        /// Each tab's parameter value is read as a pool ID. Tabs whose parameter is not from the
        /// pool, or has no value, are skipped. Failures are caught per tab, so one bad tab leaves
        /// the others updating.
        /// </summary>
        private void updateImage()
        {

            foreach (TabPage oTabPage in tcView.TabPages)
            {
                // Assumes the layout built in the constructor: every tab holds one Panel, and that
                // Panel holds one PictureBox tagged with its ParamDescribe.
                Panel oPanel = (Panel)oTabPage.Controls[0];
                PictureBox oPictureBox = (PictureBox)oPanel.Controls[0];
                ParamDescribe oParam = (ParamDescribe)oPictureBox.Tag;
                if (oParam != null)
                {
                    if (oParam.FromDataPool && oParam.Value != null)
                    {
                        try
                        {
                            // A non-numeric value such as an empty string throws here. The catch
                            // below then leaves that tab's preview as it was.
                            long lPictureID = Convert.ToInt64(oParam.Value);
                            Bitmap oBitmap = null;
                            // Checked before the plain "Picture" case because "Picture[]" also
                            // starts with "Picture". For arrays only the first picture is
                            // previewed and saved for restore.
                            if (oParam.info.Type.StartsWith("Picture[]"))
                            {
                                Picture[] oPictures;
                                string strName;
                                string strDescribe;
                                // Only the first picture of the array is read, and an empty array
                                // leaves oBitmap null.
                                if (DataPool.DataPool.getInstance(m_DataPoolID).getPictures(lPictureID, out oPictures, out strName, out strDescribe))
                                {
                                    if (oPictures.Length > 0)
                                    {
                                        if (!oPictures[0].IsNull())
                                        {
                                            oBitmap = oPictures[0].getBitmap();
                                            if (oBitmap != null)
                                            {
                                                // Only the first sighting is kept, so later test
                                                // runs do not overwrite the original.
                                                if (!m_InitPicture.ContainsKey(oPictures[0]))
                                                {
                                                    m_InitPicture.Add(oPictures[0], (Bitmap)oBitmap.Clone());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Picture oPicture = new Picture();
                                string strName;
                                string strDescribe;
                                if (DataPool.DataPool.getInstance(m_DataPoolID).getPicture(lPictureID, out oPicture, out strName, out strDescribe))
                                {
                                    oBitmap = oPicture.getBitmap();
                                    if (oBitmap != null)
                                    {
                                        if (!m_InitPicture.ContainsKey(oPicture))
                                        {
                                            m_InitPicture.Add(oPicture, (Bitmap)oBitmap.Clone());
                                        }
                                    }
                                }
                            }
                            
                            // The previous preview is disposed only after the new image is
                            // assigned, so the PictureBox never shows a disposed bitmap.
                            Bitmap oBitmapOld = (Bitmap)oPictureBox.Image; 
                            // 16-bit grayscale is converted to 8-bit before display.
                            if (oBitmap.PixelFormat == PixelFormat.Format16bppGrayScale)
                            {
                                // oBitmap is wrapped in a temporary Picture only to feed
                                // Gray16ToGray8. If the conversion yields no picture, the preview
                                // is cleared.
                                Gray16Process oGray16Process = new Gray16Process();
                                Picture oPictureTemp = new Picture();
                                BOOL bTrue = new BOOL();
                                bTrue.v = true;
                                oPictureTemp.setBitmap(oBitmap);
                                oGray16Process.Gray16ToGray8(oPictureTemp,out Picture oDstPicture,bTrue,bTrue);
                                if (oDstPicture != null && !oDstPicture.IsNull())
                                {
                                    oPictureBox.Image = oDstPicture.getBitmap();
                                }
                                else
                                {
                                    oPictureBox.Image = null;
                                }
                            }
                            else
                            {
                                // The preview gets its own copy, so disposing it later leaves
                                // oBitmap untouched.
                                oPictureBox.Image = (Bitmap)oBitmap.Clone();
                            }
                            // The old preview was always a clone or a converted bitmap owned by
                            // the PictureBox, so disposing it leaves the pool data alone.
                            if (oBitmapOld != null)
                                oBitmapOld.Dispose();                            
                            
                        }
                        catch (Exception ex)
                        {
                            
                        }                        
                    }
                }
            }
            // Reapplies the scale mode, because new images may differ in size.
            cmbScale_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Writes each saved clone's pixels straight into its pool picture's buffer, then reloads
        /// the previews. Pictures never shown by updateImage have no clone and are not touched.
        /// </summary>
        private void restoreImage()
        {
            foreach (Picture oPicture in m_InitPicture.Keys)
            {
                // Each picture is restored on its own, so one failure does not stop the others.
                try
                {
                    Bitmap oBitmap = m_InitPicture[oPicture];
                    // Restore only when format and size still match. Otherwise the bytes would not
                    // fit the picture's layout, so that picture is left as it is.
                    if (oBitmap.PixelFormat == oPicture.getPixelFormat() && oBitmap.Width == oPicture.width &&
                        oBitmap.Height == oPicture.height)
                    {
                        // The clone is locked only to get Scan0 and Stride for the copy. It must
                        // be unlocked again before it can be cloned or restored another time.
                        BitmapData oBitmapData = oBitmap.LockBits(
                            new Rectangle(0, 0, oBitmap.Width, oBitmap.Height),
                            ImageLockMode.ReadWrite,
                            oBitmap.PixelFormat);
                        // A buffer that is already mapped is written in place and left mapped.
                        if (oPicture.data != IntPtr.Zero)
                        {
                            // Copies Stride * Height bytes. For example, a stride of 2048 and a
                            // height of 1000 copies 2,048,000 bytes. This assumes the picture's
                            // buffer uses the same stride as the bitmap.
                            memcpy(oPicture.data, oBitmapData.Scan0, (UInt32)(oBitmapData.Stride * oBitmapData.Height));
                        }
                        else
                        {
                            // The buffer is mapped only for the copy and released right after.
                            oPicture.lockBits();
                            memcpy(oPicture.data, oBitmapData.Scan0, (UInt32)(oBitmapData.Stride * oBitmapData.Height));
                            oPicture.unlockBits();
                        }
                        // Releases the clone's lock so the same clone can be used for a later
                        // restore.
                        oBitmap.UnlockBits(oBitmapData);

                    }
                }
                catch (Exception ex)
                {

                }
            }
            // Rebuilds the previews from the restored data.
            updateImage();
        }
        /// <summary>
        /// Restacks every control in Controls order whenever one changes height. The cast assumes
        /// pnlParams holds only ParamInfoCtrl.
        /// </summary>
        private void OnSizeChangeParamInfoCtrl(object sender,EventArgs e)
        {

            // Starts at the same 1px top margin and 2px gap as the constructor, so restacking
            // gives the same positions. For heights 30 and 40 the tops are 1, 33 and 75.
            int iTop = 1;            
            foreach (ParamInfoCtrl oParamInfoCtrl in pnlParams.Controls)
            {
                oParamInfoCtrl.Location = new Point(1, iTop);
                iTop += oParamInfoCtrl.Height + 2;
            }
        }

       
        /// <summary>
        /// Puts focus on Test so that Enter runs a trial first.
        /// </summary>
        private void ArithmSettingForm_Shown(object sender, EventArgs e)
        {
            btnTest.Focus();
        }

        /// <summary>
        /// Picture parameters are checked in order. Each unset one raises its own prompt, and OK in
        /// that prompt goes on to the next parameter.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            for(int i = 0;i < m_Arithm.ParamsDescribe.ParamDescribes.Length;i++)
            {
                if (m_Arithm.ParamsDescribe.ParamDescribes[i].info.Type.StartsWith("Picture"))
                {
                    // Picture parameters are forced to come from the data pool. A value that was
                    // not from the pool is cleared.
                    if (!m_Arithm.ParamsDescribe.ParamDescribes[i].FromDataPool)
                    {
                        m_Arithm.ParamsDescribe.ParamDescribes[i].FromDataPool = true;
                        m_Arithm.ParamsDescribe.ParamDescribes[i].Value = "";
                    }
                    if (m_Arithm.ParamsDescribe.ParamDescribes[i].Value == null)
                        m_Arithm.ParamsDescribe.ParamDescribes[i].Value = "";
                    // -1 stays when parsing fails, so an empty or non-numeric value ends up in the
                    // unset branch below.
                    long lPictureID = -1;
                    try
                    {
                        lPictureID = Convert.ToInt64(m_Arithm.ParamsDescribe.ParamDescribes[i].Value);
                    }
                    catch (Exception ex)
                    {

                    }                    
                    // An empty or non-numeric ID parses to -1 and counts as unset.
                    if (lPictureID < 1)
                    {
                        if(MessageBox.Show("图片未指定。参数名:" + m_Arithm.ParamsDescribe.ParamDescribes[i].info.Name +" 是否继续？","警告",MessageBoxButtons.OKCancel) 
                            == DialogResult.Cancel)
                        {
                            // Cancel keeps the dialog open. The FromDataPool and Value changes
                            // already made to earlier parameters stay in m_Arithm.
                            return;
                        }
                    }
                }
            }
            // Runs only after every picture prompt was accepted, so a cancel above leaves
            // NeedExecuteID unchanged.
            try
            {
                // An empty or unparsable flag ID is stored as -1.
                if (edtExeCtrlValue.Text.Length > 0)
                {
                    m_Arithm.ParamsDescribe.NeedExecuteID = Convert.ToInt64(edtExeCtrlValue.Text);
                }
                else
                {
                    m_Arithm.ParamsDescribe.NeedExecuteID = -1;
                }
            }
            catch (Exception ex)
            {
                m_Arithm.ParamsDescribe.NeedExecuteID = -1;
            }
            // Sets the result before closing so the caller sees OK rather than the default Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Also called by updateImage with null arguments, which is fine because sender and e are
        /// not used. Tabs without an image keep their 1x1 placeholder.
        /// </summary>
        private void cmbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (TabPage oTabPage in tcView.TabPages)
            {
                Panel oPanel = (Panel)oTabPage.Controls[0];
                PictureBox oPictureBox = (PictureBox)oPanel.Controls[0];
                if (oPictureBox.Image != null)
                {
                    // Index 0 shows the image at its natural size, and the AutoScroll panel
                    // scrolls it. Indexes 1 and 2 fit it to the panel size read at this moment.
                    if (cmbScale.SelectedIndex == 0)
                    {
                        // A 2000x1500 image makes the PictureBox 2000x1500, and the AutoScroll
                        // panel scrolls over it.
                        oPictureBox.Width = oPictureBox.Image.Width;
                        oPictureBox.Height = oPictureBox.Image.Height;
                        oPictureBox.SizeMode = PictureBoxSizeMode.Normal;
                    }
                    else
                    {
                        // Fit modes read the panel size only now, so a later resize keeps the old
                        // PictureBox size until the mode is applied again.
                        oPictureBox.Width = oPanel.Width;
                        oPictureBox.Height = oPanel.Height;
                        if (cmbScale.SelectedIndex == 1)
                            oPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                        else if (cmbScale.SelectedIndex == 2)
                            oPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                }
            }
        }

        /// <summary>
        /// Only closes. Edits already written into m_Arithm stay.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs the step against the data pool. On success the previews and parameter values are
        /// reread. On failure they stay as they were and the message and code are shown.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Runs the step on the pool's current data, so repeated tests work on the output of
            // earlier ones unless Restore is pressed first.
            ReturnMessage oMessage = m_Arithm.execute(m_DataPoolID);
            if (oMessage.Success)
            {
                updateImage();
                // Reloads every parameter control, because execute may have written new values
                // back into the pool.
                foreach(ParamInfoCtrl oCtrl in pnlParams.Controls)
                {
                    oCtrl.refreshValue();
                }
            }
            else
            {
                MessageBox.Show(oMessage.Message + " 错误代码：" + oMessage.Code);
            }
        }

        /// <summary>
        /// After this, the saved originals are gone and cannot be restored.
        /// </summary>
        private void ArithmSettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The dictionary itself is not emptied. Only the cloned bitmaps it owns are released.
            foreach (Bitmap bmp in m_InitPicture.Values)
            {
                try
                {
                    bmp.Dispose();
                }
                catch(Exception ex)
                {

                }                
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            restoreImage();
        }

        /// <summary>
        /// Lists every BOOLs item in the data pool so one can be picked as the on/off flag. The
        /// text box is read-only, so this dialog is the only way to set it.
        /// </summary>
        private void btnExeCtrlSelect_Click(object sender, EventArgs e)
        {

            // This empty array is replaced right below by one sized to the pool's BOOLs count.
            DataInfo.DataItem[] oInfos = new DataInfo.DataItem[0];

            // IDs of every BOOLs entry in this pool. If there are none, the dialog opens with an
            // empty list.
            long[] lIDs = DataPool.DataPool.getInstance(m_DataPoolID).AllBOOLs;
            oInfos = new DataInfo.DataItem[lIDs.Length];
            for (int i = 0; i < oInfos.Length; i++)
            {
                // Assigning fields of fresh array elements works only because DataItem is a
                // struct.
                oInfos[i].ID = lIDs[i];
                // Only the name and description are used to fill the list. The BOOLs value itself
                // is discarded.
                DataPool.DataPool.getInstance(m_DataPoolID).getBOOLs(lIDs[i], out BOOLs oDefault, out string strName, out string strDescribe);
                oInfos[i].Name = strName;
                oInfos[i].Describe = strDescribe;
            }
            // Opens the pool's item picker limited to the BOOLs type.
            DataInfo oDataInfo = new DataInfo(oInfos, "BOOLs",m_DataPoolID);
            
                // Preselects the current flag. Unparsable text just leaves nothing preselected.
                try
                {
                    if (edtExeCtrlValue.Text.Length > 0)
                    {
                        oDataInfo.SelectedID = Convert.ToInt64(edtExeCtrlValue.Text);
                    }
                }
                catch (Exception ex)
                {

                }
            
            
            // Only OK writes the chosen ID back. Cancel keeps the previous flag.
            if (oDataInfo.ShowDialog() == DialogResult.OK)
            {
                edtExeCtrlValue.Text = oDataInfo.SelectedID.ToString();
            }

        }

        /// <summary>
        /// components holds toolTip1, so disposing it also releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The left split holds the flag picker, parameter panel and description
        /// above the fixed button row, and the right side holds tcView with cmbScale above it.
        /// cmbScale items are added in the order that cmbScale_SelectedIndexChanged reads as
        /// indexes 0, 1 and 2. The constructor must call this before it touches any control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlParams = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.splitParams = new SplitContainer();
            this.lblDescribe = new Label();
            this.edtExeCtrlValue = new TextBox();
            this.btnExeCtrlSelect = new Button();
            this.btnCancel = new Button();
            this.btnRestore = new Button();
            this.btnTest = new Button();
            this.btnOK = new Button();
            this.cmbScale = new ComboBox();
            this.tcView = new TabControl();
            this.toolTip1 = new ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitParams)).BeginInit();
            this.splitParams.Panel1.SuspendLayout();
            this.splitParams.Panel2.SuspendLayout();
            this.splitParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlParams
            // 
            this.pnlParams.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlParams.AutoScroll = true;
            this.pnlParams.BackColor = Color.FromArgb(64, 64, 64);
            this.pnlParams.BorderStyle = BorderStyle.FixedSingle;
            this.pnlParams.Location = new Point(3, 29);
            this.pnlParams.Name = "pnlParams";
            this.pnlParams.Size = new Size(212, 553);
            this.pnlParams.TabIndex = 7;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(3, 1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitParams);
            this.splitContainer1.Panel1MinSize = 215;
            this.splitContainer1.Panel2.Controls.Add(this.cmbScale);
            this.splitContainer1.Panel2.Controls.Add(this.tcView);
            this.splitContainer1.Size = new Size(1241, 757);
            this.splitContainer1.SplitterDistance = 215;
            this.splitContainer1.TabIndex = 8;
            // 
            // splitParams
            // 
            this.splitParams.Dock = DockStyle.Fill;
            this.splitParams.FixedPanel = FixedPanel.Panel2;
            this.splitParams.IsSplitterFixed = true;
            this.splitParams.Location = new Point(0, 0);
            this.splitParams.Name = "splitParams";
            this.splitParams.Orientation = Orientation.Horizontal;
            this.splitParams.Panel1.BackColor = Color.FromArgb(64, 64, 64);
            this.splitParams.Panel1.Controls.Add(this.lblDescribe);
            this.splitParams.Panel1.Controls.Add(this.edtExeCtrlValue);
            this.splitParams.Panel1.Controls.Add(this.btnExeCtrlSelect);
            this.splitParams.Panel1.Controls.Add(this.pnlParams);
            this.splitParams.Panel2.BackColor = Color.FromArgb(64, 64, 64);
            this.splitParams.Panel2.Controls.Add(this.btnCancel);
            this.splitParams.Panel2.Controls.Add(this.btnRestore);
            this.splitParams.Panel2.Controls.Add(this.btnTest);
            this.splitParams.Panel2.Controls.Add(this.btnOK);
            this.splitParams.Size = new Size(215, 757);
            this.splitParams.SplitterDistance = 678;
            this.splitParams.TabIndex = 0;
            // 
            // lblDescribe
            // 
            this.lblDescribe.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDescribe.AutoEllipsis = true;
            this.lblDescribe.BorderStyle = BorderStyle.Fixed3D;
            this.lblDescribe.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblDescribe.ForeColor = Color.White;
            this.lblDescribe.Location = new Point(2, 585);
            this.lblDescribe.Margin = new Padding(3);
            this.lblDescribe.Name = "lblDescribe";
            this.lblDescribe.Padding = new Padding(5);
            this.lblDescribe.Size = new Size(210, 91);
            this.lblDescribe.TabIndex = 9;
            this.lblDescribe.Text = "label1";
            // 
            // edtExeCtrlValue
            // 
            this.edtExeCtrlValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.edtExeCtrlValue.Font = new Font("宋体", 10F);
            this.edtExeCtrlValue.Location = new Point(105, 3);
            this.edtExeCtrlValue.Name = "edtExeCtrlValue";
            this.edtExeCtrlValue.ReadOnly = true;
            this.edtExeCtrlValue.Size = new Size(108, 23);
            this.edtExeCtrlValue.TabIndex = 0;
            // 
            // btnExeCtrlSelect
            // 
            this.btnExeCtrlSelect.BackColor = Color.Brown;
            this.btnExeCtrlSelect.FlatStyle = FlatStyle.Flat;
            this.btnExeCtrlSelect.ForeColor = Color.White;
            this.btnExeCtrlSelect.Location = new Point(3, 3);
            this.btnExeCtrlSelect.Name = "btnExeCtrlSelect";
            this.btnExeCtrlSelect.Size = new Size(99, 22);
            this.btnExeCtrlSelect.TabIndex = 8;
            this.btnExeCtrlSelect.Text = "执行控制变量";
            this.toolTip1.SetToolTip(this.btnExeCtrlSelect, "根据该值来决定是否执行当前算法");
            this.btnExeCtrlSelect.UseVisualStyleBackColor = false;
            this.btnExeCtrlSelect.Click += new EventHandler(this.btnExeCtrlSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Brown;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(98, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(114, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRestore.BackColor = Color.Brown;
            this.btnRestore.FlatStyle = FlatStyle.Flat;
            this.btnRestore.ForeColor = Color.White;
            this.btnRestore.Location = new Point(3, 40);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new Size(89, 32);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "恢复图像";
            this.btnRestore.UseVisualStyleBackColor = false;
            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = Color.Brown;
            this.btnTest.FlatStyle = FlatStyle.Flat;
            this.btnTest.ForeColor = Color.White;
            this.btnTest.Location = new Point(3, 3);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(89, 32);
            this.btnTest.TabIndex = 0;
            this.btnTest.Text = "测  试";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Brown;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(98, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(114, 32);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确  定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // cmbScale
            // 
            this.cmbScale.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbScale.Font = new Font("宋体", 9F);
            this.cmbScale.FormattingEnabled = true;
            this.cmbScale.Items.AddRange(new object[] {
            "原始大小",
            "适合窗口",
            "扭曲缩放"});
            this.cmbScale.Location = new Point(917, 1);
            this.cmbScale.Name = "cmbScale";
            this.cmbScale.Size = new Size(101, 20);
            this.cmbScale.TabIndex = 5;
            this.cmbScale.SelectedIndexChanged += new EventHandler(this.cmbScale_SelectedIndexChanged);
            // 
            // tcView
            // 
            this.tcView.Dock = DockStyle.Fill;
            this.tcView.Location = new Point(0, 0);
            this.tcView.Name = "tcView";
            this.tcView.SelectedIndex = 0;
            this.tcView.Size = new Size(1022, 757);
            this.tcView.TabIndex = 6;
            // 
            // ArithmSettingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1244, 758);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ArithmSettingForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "算法设置";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.ArithmSettingForm_FormClosed);
            this.Shown += new EventHandler(this.ArithmSettingForm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitParams.Panel1.ResumeLayout(false);
            this.splitParams.Panel1.PerformLayout();
            this.splitParams.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitParams)).EndInit();
            this.splitParams.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
