/*
 * Contract for services that Startup initializes at launch and shuts down afterwards.
 */
namespace SysaLix.PluginCore.Plugin
{
    public interface IInitiable
    {
        bool Init();

        void Uninit();
    }
}
