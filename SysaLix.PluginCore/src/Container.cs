/*
 * Keeps one Windsor container for the whole process, with a shortcut that resolves every
 * registered implementation of a service.
 */
using Castle.Windsor;


namespace SysaLix.PluginCore
{
    public class Container
    {
        private Container() { } 

        public static IWindsorContainer Default { get; } = new WindsorContainer();

        public static T[] ResolveAll<T>()
        {
            return Default.ResolveAll<T>();
        }
    }
}
