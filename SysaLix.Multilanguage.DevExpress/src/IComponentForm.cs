/*
 * Lets a form expose its component container for bar and popup menu handling.
 */
using System.ComponentModel;

namespace SysaLix.Multilanguage.DevExpress
{
    public interface IComponentForm
    {
        IContainer GetContainer();
    }
}
