/*
 * Shows one or more bitmaps, each on its own tab, and lets the user add, replace, delete, reorder,
 * reload from disk, save and recolor them, handing the edited list back through Value after OK.
 * 16-bit grayscale images are shown through 8-bit copies made by the nested helper, which pairs
 * each copy with its 16-bit source in two parallel static lists. OK maps each shown image back to
 * its source with PopInitBmp, while Cancel and delete dispose them with RemoveBmp. Every handler
 * reaches a tab's image by the fixed path tab, Controls[0] panel, Controls[0] picture box, so each
 * new tab must be built with that nesting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using SysaLix.AlgorithmLib.Helper;
using SysaLix.AlgorithmLib.Library;
using SysaLix.AlgorithmLib.DataType;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    partial class FormPicture : Form
    {
        /// <summary>
        /// Stays empty until OK is pressed, so Value returns an empty array after Cancel or any
        /// other close.
        /// </summary>
        Bitmap[] m_Bmps = new Bitmap[0];
        public FormPicture(bool bSingle,Bitmap[] bmps,bool bEditable = true)
        {
            InitializeComponent();
            m_bSingle = bSingle;
            // In single mode the loop stops after index 0, so at most one tab is built.
            for (int i = 0; i < bmps.Length;i++)
            {
                if(m_bSingle && i > 0)
                {
                    break;
                }
                TabPage tp = new TabPage(string.Format("图像{0}",i));
                Panel pnl = new Panel();
                pnl.Dock = DockStyle.Fill;
                pnl.AutoScroll = true;
                PictureBox pb = new PictureBox();
                pb.Dock = DockStyle.None;
                pb.SizeMode = PictureBoxSizeMode.Normal;

                // A null entry still gets a tab with an empty box, so OK returns null at that
                // position.
                if (bmps[i] == null)
                {
                    pb.Image = null;
                    toolTip.SetToolTip(pb, "Image size:");
                    pnl.Controls.Add(pb);
                    tp.Controls.Add(pnl);
                    tcPages.TabPages.Add(tp);
                }
                else
                {
                    // Only 24bpp RGB, 8bpp indexed and 16bpp grayscale are accepted; any other
                    // format shows a message and gets no tab, so the array OK returns is shorter
                    // than the input.
                    if (bmps[i].PixelFormat != PixelFormat.Format24bppRgb && bmps[i].PixelFormat != PixelFormat.Format8bppIndexed && bmps[i].PixelFormat != PixelFormat.Format16bppGrayScale)
                    {
                        MessageBox.Show("不支持的像素格式:" + bmps[i].PixelFormat.ToString());
                    }
                    else
                    {
                        // The clone keeps palette changes and disposal away from the caller's
                        // bitmap; Tag is copied explicitly so Restore can read a file path from
                        // it.
                        Bitmap add = (Bitmap)bmps[i].Clone();
                        add.Tag = bmps[i].Tag;
                        // For a 16-bit clone this yields the 8-bit display copy and records the
                        // pair; other formats come back unchanged.
                        pb.Image = BmpGDIValidate.GetGDIValidBmp(add); 
                        toolTip.SetToolTip(pb, "Image size:");
                        pnl.Controls.Add(pb);
                        tp.Controls.Add(pnl);
                        tcPages.TabPages.Add(tp);
                    }
                }
                // Sizing the box to the image lets the AutoScroll panel show scroll bars for large
                // images; an empty box gets a 10x10 size.
                if (pb.Image != null)
                {
                    pb.Width = pb.Image.Width;
                    pb.Height = pb.Image.Height;
                }
                else
                {
                    pb.Width = 10;
                    pb.Height = 10;
                }
            }
            // Only the add, replace, delete, move and restore buttons are disabled; Save, the
            // palette buttons and OK still work.
            if(!bEditable)
            {
                pnlOpButtons.Enabled = false;
            }
        }
        /// <summary>
        /// Renumbers tab captions by position after add, move or delete; deleting the middle tab of
        /// three relabels the remaining ones as 0 and 1.
        /// </summary>
        void refreshTabTxt()
        {
            int i = 0;
            foreach (TabPage tp in tcPages.TabPages)
            {
                tp.Text = string.Format("图像{0}", i++);
            }
        }
        public Bitmap[] Value
        {
            get
            {
                return m_Bmps;
            }
           
        }
        /// <summary>
        /// Tabs are read in display order, so moves decide the output order. PopInitBmp returns the
        /// 16-bit source for a paired copy and disposes the copy.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            List<Bitmap> tmp = new List<Bitmap>();
            foreach (TabPage tp in tcPages.TabPages)
            {
                PictureBox pb = (PictureBox)((Panel)tp.Controls[0]).Controls[0];
                Bitmap initBmp = (Bitmap)pb.Image;
                tmp.Add(BmpGDIValidate.PopInitBmp(initBmp));
            }
            m_Bmps = tmp.ToArray();
            Close();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Disposes every shown image and, for paired copies, their 16-bit sources; the caller's
        /// bitmaps are untouched because the constructor cloned them.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            foreach (TabPage tp in tcPages.TabPages)
            {
                PictureBox pb = (PictureBox)((Panel)tp.Controls[0]).Controls[0];
                BmpGDIValidate.RemoveBmp((Bitmap)pb.Image);
            }
            Close();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        bool m_bSingle = false;

        private void btnAddPic_Click(object sender, EventArgs e)
        {
            // In single mode with a tab already present, adding becomes replacing, keeping the
            // one-tab limit; the null arguments are never read by that handler.
            if (m_bSingle && tcPages.TabPages.Count > 0)
            {
                btnReplacePic_Click(null,null);
            }
            else if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    TabPage tp = new TabPage();
                    Panel pnl = new Panel();
                    pnl.Dock = DockStyle.Fill;
                    pnl.AutoScroll = true;
                    PictureBox pb = new PictureBox();
                    // The file path goes into Tag so Restore can reload it later; if loading
                    // returns null the tab is still added with an empty 10x10 box.
                    Bitmap bmp = Tools.LoadBitmap(openFileDialog.FileName);
                    if(bmp != null)
                    {
                        bmp.Tag = openFileDialog.FileName;
                    }
                    pb.Image = BmpGDIValidate.GetGDIValidBmp(bmp);
                    pb.Location = new Point(0, 0);
                    pb.SizeMode = PictureBoxSizeMode.Normal;

                    if (pb.Image != null)
                    {
                        pb.Width = pb.Image.Width;
                        pb.Height = pb.Image.Height;
                    }
                    else
                    {
                        pb.Width = 10;
                        pb.Height = 10;
                    }

                    toolTip.SetToolTip(pb, "Image size:");
                    pnl.Controls.Add(pb);
                    tp.Controls.Add(pnl);
                    tcPages.TabPages.Add(tp);
                    // The new tab is selected so the following actions work on it.
                    tcPages.SelectedTab = tp;
                    refreshTabTxt();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void btnMoveAhead_Click(object sender, EventArgs e)
        {
            try
            {
                // Swaps the selected tab with the one before it and moves the selection along, so
                // the same image stays selected; with selection 2, tabs 1 and 2 swap and selection
                // becomes 1. At index 0 nothing happens.
                if (tcPages.SelectedIndex > 0)
                {
                    TabPage tp = tcPages.TabPages[tcPages.SelectedIndex - 1];
                    tcPages.TabPages[tcPages.SelectedIndex - 1] = tcPages.TabPages[tcPages.SelectedIndex];
                    tcPages.TabPages[tcPages.SelectedIndex] = tp;
                    tcPages.SelectedIndex = tcPages.SelectedIndex - 1;
                    refreshTabTxt();
                    tcPages.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDeleteCurBmp_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定需要删除当前图片吗?", "警告", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (tcPages.SelectedTab != null)
                {
                    // RemoveBmp also disposes the 16-bit source when the shown image is a paired
                    // copy.
                    PictureBox pb = (PictureBox)((Panel)tcPages.SelectedTab.Controls[0]).Controls[0];
                    Bitmap initBmp = (Bitmap)pb.Image;
                    if (initBmp != null)
                    {
                        BmpGDIValidate.RemoveBmp(initBmp);
                    }
                    tcPages.TabPages.Remove(tcPages.SelectedTab);
                }
                refreshTabTxt();
            }
        }

        /// <summary>
        /// Reloads the selected image from the file path held in its Tag; it works only when Tag is
        /// a string naming an existing file.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            if (tcPages.SelectedTab != null)
            {
                PictureBox pb = (PictureBox)((Panel)tcPages.SelectedTab.Controls[0]).Controls[0];
                Bitmap initBmp = (Bitmap)pb.Image;
                bool bSuccess = false;
                if (initBmp != null && initBmp.Tag != null)
                {
                    try
                    {
                        string strPath = initBmp.Tag as string;
                        if (System.IO.File.Exists(strPath))
                        {
                            Bitmap bmp = Tools.LoadBitmap(strPath);
                            // GetGDIValidBmp copies Tag onto the 8-bit copy it makes, so a later
                            // Restore also works for 16-bit images.
                            bmp.Tag = strPath;
                            pb.Image = BmpGDIValidate.GetGDIValidBmp(bmp);
                            bSuccess = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                // The old image is released only once the new one is loaded, so a failed reload
                // leaves the current image shown.
                if (bSuccess)
                    BmpGDIValidate.RemoveBmp(initBmp);
            }
        }
        /// <summary>
        /// Set while the handler changes the tip text itself, so that change does not re-enter the
        /// handler.
        /// </summary>
        bool Ignore_TipChange = false;

        /// <summary>
        /// Replaces the fixed text set at creation with the size of the selected tab's image when a
        /// tip pops up.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            if (Ignore_TipChange) return;
            if (tcPages.SelectedTab != null)
            {
                PictureBox pb = (PictureBox)((Panel)tcPages.SelectedTab.Controls[0]).Controls[0];
                Ignore_TipChange = true;
                if (pb.Image != null)
                    toolTip.SetToolTip(pb, string.Format("Image size: {0} X {1}", pb.Image.Width, pb.Image.Height));
                Ignore_TipChange = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (tcPages.SelectedTab != null)
            {
                PictureBox pb = (PictureBox)((Panel)tcPages.SelectedTab.Controls[0]).Controls[0];
                Bitmap initBmp = (Bitmap)pb.Image;
                // GetInitBmp maps a display copy back to its 16-bit source without unpairing it,
                // so the tab keeps showing the same copy after saving.
                Bitmap bmp = BmpGDIValidate.GetInitBmp(initBmp);
                if (bmp != null)
                {
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // 16-bit images can only be written as .raw through SaveRaw16; every
                            // other format is written as BMP whatever extension was chosen, and
                            // .raw is refused for them.
                            if (bmp.PixelFormat == PixelFormat.Format16bppGrayScale)
                            {
                                if (saveFileDialog.FileName.EndsWith(".raw", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    Tools.SaveRaw16(saveFileDialog.FileName, bmp);
                                }
                                else
                                {
                                    MessageBox.Show("保存16位图片的扩展名必须为\".raw\"");
                                }
                            }
                            else
                            {
                                if (saveFileDialog.FileName.EndsWith(".raw", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    MessageBox.Show("\".raw\"仅保存16位图片");
                                }
                                else
                                {
                                    Bitmap bmp1 = bmp;
                                    bmp1.Save(saveFileDialog.FileName, ImageFormat.Bmp);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
        }

        private void btnReplacePic_Click(object sender, EventArgs e)
        {
            if (tcPages.SelectedTab != null && openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The new file is loaded and converted before the old image is released, so a
                    // throwing load leaves the old image in place; the old 16-bit source is
                    // disposed along with its copy.
                    PictureBox pb = (PictureBox)((Panel)tcPages.SelectedTab.Controls[0]).Controls[0];
                    Bitmap oldBmp = (Bitmap)pb.Image;
                    pb.Image = BmpGDIValidate.GetGDIValidBmp(Tools.LoadBitmap(openFileDialog.FileName));
                    BmpGDIValidate.RemoveBmp(oldBmp);
                    // Tag is set on the shown image, which for a 16-bit file is the 8-bit copy;
                    // that is the image Restore reads.
                    pb.Image.Tag = openFileDialog.FileName;
                    if (pb.Image != null)
                    {
                        pb.Width = pb.Image.Width;
                        pb.Height = pb.Image.Height;
                    }
                    else
                    {
                        pb.Width = 10;
                        pb.Height = 10;
                    }
                    toolTip.SetToolTip(pb, "Image size:");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Item i of m_Gray8 is the display copy of item i of m_Gray16; both lists must always be
        /// changed together at the same index. Being static, they are shared by every instance of
        /// the form.
        /// </summary>
        private class BmpGDIValidate
        {
            static List<Bitmap> m_Gray8 = new List<Bitmap>();
            static List<Bitmap> m_Gray16 = new List<Bitmap>();

            /// <summary>
            /// If bmp is a display copy, its 16-bit source is disposed and the pair dropped; bmp
            /// itself is disposed in every non-null case.
            /// </summary>
            public static void RemoveBmp(Bitmap bmp)
            {
                if (bmp == null) return;
                for (int i = 0; i < m_Gray8.Count; i++ )
                {
                    if (m_Gray8[i] == bmp)
                    {
                        m_Gray8.RemoveAt(i);
                        m_Gray16[i].Dispose();
                        m_Gray16.RemoveAt(i);
                        break;
                    }
                }
                bmp.Dispose();
            }
            /// <summary>
            /// Non-16-bit bitmaps pass through unchanged. A 16-bit bitmap that is already paired
            /// returns its existing copy, so no second conversion or pair is made; otherwise it is
            /// converted and the new pair recorded. A failed conversion or any exception returns
            /// null, and callers then show an empty box.
            /// </summary>
            public static Bitmap GetGDIValidBmp(Bitmap bmp)
            {
                if (bmp == null) return null;
                if (bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format16bppGrayScale)
                {
                    return bmp;
                }
                Bitmap ret =null;
                for (int i = 0; i < m_Gray16.Count; i++)
                {
                    if(m_Gray16[i] == bmp)
                    {
                        ret = m_Gray8[i];
                        break;
                    }
                }
                if(ret != null) return ret;
                try
                {
                    Gray16Process gray16Process = new Gray16Process();
                    Picture picSrc = new Picture();
                    picSrc.setBitmap(bmp);
                    BOOL bTest = true;
                    BOOL bAlignment = true;
                    Picture picRslt = new Picture();
                    gray16Process.Gray16ToGray8(picSrc, out picRslt, bAlignment, bTest);
                    if (picRslt != null && !picRslt.IsNull())
                    {
                        picRslt.getBitmap().Tag = bmp.Tag;
                        m_Gray8.Add(picRslt.getBitmap());
                        m_Gray16.Add(bmp);
                        return picRslt.getBitmap();
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
            /// <summary>
            /// Looks up the 16-bit source without changing the lists; a bitmap that is not a
            /// display copy is returned as it is.
            /// </summary>
            public static Bitmap GetInitBmp(Bitmap bmp)
            {
                if (bmp == null) return null;
                if (bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale) return bmp;
                for (int i = 0; i < m_Gray8.Count; i++)
                {
                    if (m_Gray8[i] == bmp)
                    {
                        return m_Gray16[i];
                    }
                }
                return bmp;
            }
            /// <summary>
            /// Like GetInitBmp, but also drops the pair and disposes the display copy, so the
            /// returned source belongs to the caller from then on.
            /// </summary>
            public static Bitmap PopInitBmp(Bitmap bmp)
            {
                if (bmp == null) return null;
                if (bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale) return bmp;
                for (int i = 0; i < m_Gray8.Count; i++)
                {
                    if (m_Gray8[i] == bmp)
                    {
                        Bitmap ret = m_Gray16[i];
                        m_Gray8.RemoveAt(i);
                        m_Gray16.RemoveAt(i);
                        bmp.Dispose();
                        return ret;
                    }
                }
                return bmp;
            }
        }

        /// <summary>
        /// Affects every tab, not only the selected one: each 8bpp indexed image gets a gray ramp
        /// with entry j set to (j, j, j).
        /// </summary>
        private void btnSetGray_Click(object sender, EventArgs e)
        {
            foreach (TabPage tp in tcPages.TabPages)
            {
                try
                {
                    PictureBox pb = (PictureBox)((Panel)tp.Controls[0]).Controls[0];
                    Bitmap bmp = (Bitmap)pb.Image;
                    if (bmp != null && bmp.PixelFormat == PixelFormat.Format8bppIndexed)
                    {
                        // Palette returns a copy, so the edited copy must be assigned back for the
                        // change to take effect.
                        ColorPalette cp = bmp.Palette;
                        for (int j = 0; j < cp.Entries.Length; j++)
                        {
                            cp.Entries[j] = Color.FromArgb(j, j, j);
                        }
                        bmp.Palette = cp;
                    }
                    pb.Invalidate();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Builds a color palette for every 8bpp indexed image on all tabs. Each channel steps
        /// through 0, 36, ..., 252 (eight levels), and combinations with r+g+b at most 72 are
        /// skipped, leaving 502 candidates, more than a 256-entry palette holds. Filling starts at
        /// entry 1, so entry 1 is (0, 0, 108), the first combination past the skip.
        /// </summary>
        private void btnSetIndexed_Click(object sender, EventArgs e)
        {
            foreach (TabPage tp in tcPages.TabPages)
            {
                try
                {
                    PictureBox pb = (PictureBox)((Panel)tp.Controls[0]).Controls[0];
                    Bitmap bmp = (Bitmap)pb.Image;
                    if (bmp != null && bmp.PixelFormat == PixelFormat.Format8bppIndexed)
                    {
                        ColorPalette cp = bmp.Palette;
                        int n = 1;
                        bool bFull = false;
                        // bFull ends the outer two loops once the palette is full; the break ends
                        // the innermost one.
                        for (int r = 0; r < 256 && !bFull; r += 36)
                        {
                            for (int g = 0; g < 256 && !bFull; g += 36)
                            {
                                for (int b = 0; b < 256; b += 36)
                                {
                                    if (r + g + b <= (72))
                                        continue;
                                    if (n < cp.Entries.Length)
                                    {
                                        cp.Entries[n++] = Color.FromArgb(r, g, b);
                                    }
                                    else
                                    {
                                        bFull = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Entry 0 is always black; it was never filled by the loop.
                        if (cp.Entries.Length > 0)
                        {
                            cp.Entries[0] = Color.Black;
                        }
                        // Entry 255 is overwritten with white, replacing the cube color placed
                        // there.
                        if (cp.Entries.Length > 0xff)
                        {
                            cp.Entries[0xff] = Color.White;
                        }
                        bmp.Palette = cp;
                    }
                    pb.Invalidate();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
