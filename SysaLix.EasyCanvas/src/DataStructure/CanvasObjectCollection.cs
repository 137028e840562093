using SysaLix.EasyCanvas.Objects;
using System.Collections.ObjectModel;

namespace SysaLix.EasyCanvas.DataStructure
{
    /// <summary>
    /// The objects of a layer, in painting order.
    /// </summary>
    public class CanvasObjectCollection : Collection<RoiObject>
    {
    }
}
