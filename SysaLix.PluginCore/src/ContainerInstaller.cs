/*
 * Registers classes in the Windsor container as singletons, exposed by all their interfaces, for
 * each given base type. It registers from this library's own assembly first, then from every DLL
 * in the application base directory that carries PluginLibAttribute. Each DLL is first loaded
 * reflection-only, so its assembly attributes can be read without running its code. Only DLLs
 * marked with PluginLibAttribute or AssemblyJsonSerializeAttribute are then fully loaded, which
 * leaves JSON-only assemblies in the AppDomain for JsonConvertTypeManager.Init to find later.
 * Plugin libraries are also recorded in PluginManager.Instance.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

using SysaLix.Log;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;

using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SysaLix.PluginCore
{
    internal class ContainerInstaller : IWindsorInstaller
    {

        private Type[] Types2Register { get; set; }

        public ContainerInstaller(Type[] types)
        {
            Types2Register = types;
        }

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Reflection-only loading does not resolve dependencies by itself, so this handler
            // supplies them while attributes are read. The finally block removes it again so it
            // does not outlive the scan.
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += AssemblyResolve;
            try
            {
                RegisterFromAssembly(container, Assembly.GetExecutingAssembly(), Types2Register);

                var pluginManager = PluginManager.Instance;
                var scanDir = AppDomain.CurrentDomain.BaseDirectory;
                var pluginAttrTypeName = typeof(PluginLibAttribute).FullName;
                var serializeAttrTypeName = typeof(AssemblyJsonSerializeAttribute).FullName;
                var scanAssemblyAttributeTypes = new string[] { pluginAttrTypeName, serializeAttrTypeName };

                // Only the top level of the base directory is searched, so DLLs in subfolders are
                // never considered.
                foreach (var assemblyFile in Directory.GetFiles(scanDir, "*.dll", SearchOption.TopDirectoryOnly))
                {
                    // Each file has its own try, so one failing DLL does not stop the scan. Files
                    // that are not .NET assemblies throw BadImageFormatException and are skipped
                    // without logging.
                    try
                    {
                        var reflectionAssembly = Assembly.ReflectionOnlyLoadFrom(assemblyFile);
                        var assemblyAttributes = reflectionAssembly.GetCustomAttributesData().Select(x => x.AttributeType.FullName).ToArray();

                        // The file is skipped when none of its assembly attributes is one of the
                        // two marker attributes.
                        if (assemblyAttributes.All(x => !scanAssemblyAttributeTypes.Contains(x)))
                        {
                            continue;
                        }

                        // Loading by full name puts the assembly into the normal load context.
                        // This happens even for JSON-only assemblies, so that
                        // AppDomain.GetAssemblies later includes them.
                        var assembly = Assembly.Load(reflectionAssembly.FullName);

                        // Only plugin libraries get their classes registered; JSON-only assemblies
                        // are loaded and nothing more.
                        if (assemblyAttributes.Contains(pluginAttrTypeName))
                        {
                            RegisterFromAssembly(container, assembly, Types2Register);
                            pluginManager.RegisterPluginLib(assembly);
                        }
                    }
                    catch (BadImageFormatException)
                    {
                    }
                    catch (ArgumentException ex)
                    {
                        LoggerHelper.Error(ex.Message, ex);
                    }
                    catch (Exception ex)
                    {
                        LoggerHelper.Error(ex.Message, ex);
                    }
                }
            }
            finally
            {
                AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= AssemblyResolve;
            }
        }

        private Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return Assembly.ReflectionOnlyLoad(args.Name);
        }

        /// <summary>
        /// A null type list registers nothing. Otherwise every class in the assembly that is based
        /// on each given type becomes a singleton under all of its interfaces.
        /// </summary>
        private static void RegisterFromAssembly(IWindsorContainer container, Assembly assembly, Type[] types)
        {
            if (types is null)
            {
                return;
            }

            LoggerHelper.Debug($"Register Assembly: {assembly.GetName().Name}, Types: {string.Join(", ", types.Select(x => x.Name))}");
            foreach (var type in types)
            {
                _ = container.Register(Classes.FromAssembly(assembly)
                                              .BasedOn(type)
                                              .WithServiceAllInterfaces().LifestyleSingleton());
            }
        }
    }
}
