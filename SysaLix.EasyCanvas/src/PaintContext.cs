using System.Drawing;

namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// What an object paints with. The Graphics is already transformed by the view port, so
    /// objects draw in image coordinates; Scale (screen pixels per image pixel) lets them keep
    /// line widths and fonts at a fixed screen size.
    /// </summary>
    public class PaintContext
    {
        public PaintContext(Graphics graphics, ViewPort viewPort)
        {
            Graphics = graphics;
            ViewPort = viewPort;
        }

        public Graphics Graphics { get; }

        public ViewPort ViewPort { get; }

        public float Scale => ViewPort.Scale;
    }
}
