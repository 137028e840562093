using System;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.AppCode
{
    public static class UiExtentions
    {
        /// <summary>
        /// Shows the waiting form with its caption over the owner while the action runs on the
        /// caller's (UI) thread, and closes it when the action ends, also when it throws.
        /// </summary>
        /// <param name="timeout">-1: the form stays until the action ends.</param>
        public static void ShowWaiting(Action action, Form owner, string caption, int timeout = -1)
        {
            using (var frm = new FrmWaiting { Caption = caption })
            {
                if (owner != null && owner.IsHandleCreated)
                {
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.Show(owner);
                }
                else
                {
                    frm.Show();
                }
                frm.Refresh();
                try
                {
                    action();
                }
                finally
                {
                    frm.Close();
                }
            }
        }
    }
}
