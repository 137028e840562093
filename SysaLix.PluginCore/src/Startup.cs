/*
 * Startup entry point with a fixed order. Installing the container registers services and loads
 * the plugin assemblies. Each service resolved for a given type is then initialized. Finally, the
 * JSON class-id table is built from the assemblies loaded by then.
 */
using Castle.Windsor;

using SysaLix.Log;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;

using System;
using System.Threading.Tasks;

namespace SysaLix.PluginCore
{
    public static class Startup
    {
        public static void Init(Type[] types)
        {
            // A null type list leaves everything uninitialized, including the JSON class-id table.
            if (types is null)
            {
                return;
            }

            var profiler = new Profiler();

            Container.Default.Install(new ContainerInstaller(types));

            foreach (var type in types)
            {
                // Types with no resolvable IInitiable service are skipped, and the bool returned
                // by Init is ignored.
                PluginManager.Instance.GetFactory<IInitiable>(type)?.Init();
            }

            JsonConvertTypeManager.Init();

            profiler.Stop();
            LoggerHelper.Debug($"SysaLix.PluginCore.Startup.Init() Elapsed Time (ms):{profiler.GetTotalElapsedTime()}");
        }

        public static void Uninit()
        {
            // Uninit runs on a thread-pool task per service and is not awaited. This method
            // therefore returns before shutdown finishes, and exceptions thrown by those tasks go
            // unobserved.
            IInitiable[] backgrounds = Container.Default.ResolveAll<IInitiable>();
            foreach (var back in backgrounds)
            {
                _ = Task.Run(() =>
                {
                    back.Uninit();
                });
            }
        }
    }
}
