using System.Windows.Forms;

namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// A key pressed while the canvas has the focus.
    /// </summary>
    public class CanvasKeyEventArgs
    {
        public CanvasKeyEventArgs(Keys keyCode)
        {
            KeyCode = keyCode;
        }

        public Keys KeyCode { get; }
    }
}
