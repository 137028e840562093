// Windows Forms helpers: WinFormUtil.DragMoveEventHandler lets a borderless form be dragged by a
// panel or group header (called from its MouseDown). On Windows this is ReleaseCapture +
// WM_NCLBUTTONDOWN/HTCAPTION; Mono has neither, so the form follows the mouse in managed code.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SysaLix.AppUtils
{
    public static class WinFormUtil
    {
        /// <summary>
        /// Drags the top-level form of the given window handle while the left button is held.
        /// Call it from a MouseDown handler: (form handle, mouse arguments).
        /// </summary>
        public static readonly Action<IntPtr, MouseEventArgs> DragMoveEventHandler = DragMove;

        private static void DragMove(IntPtr handle, MouseEventArgs args)
        {
            if (args == null || args.Button != MouseButtons.Left)
            {
                return;
            }
            var form = Control.FromHandle(handle)?.TopLevelControl as Form;
            if (form == null || form.WindowState == FormWindowState.Maximized)
            {
                return;
            }

            // Follow the mouse until the button is released: the form keeps its offset to the cursor.
            Point startCursor = Cursor.Position;
            Point startLocation = form.Location;
            while ((Control.MouseButtons & MouseButtons.Left) != 0 && !form.IsDisposed)
            {
                Point cursor = Cursor.Position;
                var location = new Point(startLocation.X + cursor.X - startCursor.X, startLocation.Y + cursor.Y - startCursor.Y);
                if (form.Location != location)
                {
                    form.Location = location;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
