/*
 * A small fixed dialog with no control box and a scrolling marquee bar. It shows a caption that
 * callers can change while it is displayed.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// The waiting form shown while a long action runs (SplashScreenManager.ShowForm, UiExtentions.ShowWaiting).
    /// </summary>
    public class FrmWaiting : XtraForm
    {
        private readonly Label lblCaption;

        public FrmWaiting()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 70);
            lblCaption = new Label { Text = "请稍候...", Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleCenter };
            var progressBar = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 20 };
            // The bottom bar is added before the top label. The label takes the top 36 pixels and
            // the bar the bottom 20.
            Controls.Add(progressBar);
            Controls.Add(lblCaption);
        }

        /// <summary>
        /// Reads and writes the label text directly, so a change shows at once.
        /// </summary>
        public string Caption
        {
            get => lblCaption.Text;
            set => lblCaption.Text = value;
        }
    }
}
