/*
 * Base view for the runtime screen: every member is a virtual method that does nothing or returns
 * null, so a derived view overrides what it supports, and calls to the rest have no effect.
 */
using System.Windows.Forms;
using SysaLix.EVSCore.Project;

namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    public partial class RuntimeView : UserControl
    {
        /// <summary>
        /// Defaults to 2; nothing in this class reads it, so its use rests with derived views.
        /// </summary>
        public int RulerPaddingInMM { get; set; } = 2;

        public RuntimeView()
        {
            InitializeComponent();
        }

        public virtual void ResetStatisticsInfo()
        {
        }

        public virtual void UpdateStatistics(Statistics statisticsInfo, int images2Detect = 0, bool log = false)
        {
        }

        public virtual NgConfirmationControl GetNgConfirmationControl()
        {
            return null;
        }

        public virtual void SetTabPageVisible(int[] ccdIndexes)
        {
        }

        public virtual void Clear()
        {
        }

        public virtual void EnableNgConfirmation(bool enable)
        {
        }
    }
}
