/*
 * Fetches either one Picture or a Picture array from a pool by ID and shows each non-empty one as
 * an auto-sized image in a scrolling panel. A failed single lookup, or a null array, leaves the
 * panel empty instead of raising an error.
 */
using System.Drawing;
using System.Windows.Forms;
using SysaLix.AlgorithmLib.DataType;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    /// <summary>Shows a pool's Picture (or each picture of its Picture[]) by ID.</summary>
    internal class FormShowPicture : Form
    {
        public FormShowPicture(bool single, long id, DataPool.DataPool pool)
        {
            Text = "图片 " + id;
            ClientSize = new Size(640, 480);
            var pictures = new Picture[0];
            if (single && pool.getPicture(id, out Picture picture, out _, out _))
                pictures = new[] { picture };
            else if (!single)
                pool.getPictures(id, out pictures, out _, out _);
            var view = new FlowLayoutPanel { Name = "pnlPictures", Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.ControlDark };
            foreach (var p in pictures ?? new Picture[0])
            {
                // Null and empty pictures are skipped, and each shown image is a Clone of the
                // bitmap, so the PictureBox owns its own copy.
                if (p != null && !p.IsNull())
                    view.Controls.Add(new PictureBox { Image = (Bitmap)p.getBitmap().Clone(), SizeMode = PictureBoxSizeMode.AutoSize });
            }
            Controls.Add(view);
        }
    }
}
