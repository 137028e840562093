using SysaLix.EasyCanvas.DataStructure;

namespace SysaLix.EasyCanvas
{
    /// <summary>
    /// A layer of objects; layers are painted in order, later ones over earlier ones.
    /// </summary>
    public class CanvasLayer
    {
        public CanvasObjectCollection Objects { get; } = new CanvasObjectCollection();

        public bool Visible { get; set; } = true;
    }
}
