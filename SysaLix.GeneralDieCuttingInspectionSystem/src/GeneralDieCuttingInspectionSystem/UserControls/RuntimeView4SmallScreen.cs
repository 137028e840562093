using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    /// <summary>
    /// The base view laid out for a small screen (CustomerSmallScreen): the statistics in a low
    /// band below the images, in a smaller font, so the images keep the width.
    /// </summary>
    public class RuntimeView4SmallScreen : RuntimeViewBase
    {
        public RuntimeView4SmallScreen()
        {
            pnlStatistics.Dock = DockStyle.Bottom;
            pnlStatistics.Height = 130;
            flpCounts.Dock = DockStyle.Left;
            flpCounts.AutoSize = false;
            flpCounts.Width = 170;
            foreach (Control label in flpCounts.Controls)
            {
                label.Font = new Font(label.Font.FontFamily, 9F, FontStyle.Bold);
                label.Margin = new Padding(3, 1, 3, 1);
            }
        }
    }
}
