using System;
using System.Windows.Forms;
using System.Drawing;

namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// A mouse event on the canvas. Location is in screen (control) pixels; the canvas's
    /// ViewPort.ToRealPoint turns it into image coordinates.
    /// </summary>
    public class CanvasMouseEventArgs : EventArgs
    {
        public CanvasMouseEventArgs(MouseButtons button, Point location, int delta)
        {
            Button = button;
            Location = location;
            Delta = delta;
        }

        public MouseButtons Button { get; }

        public Point Location { get; }

        /// <summary>Wheel detents times 120, as in <see cref="MouseEventArgs.Delta"/>.</summary>
        public int Delta { get; }
    }
}
