/*
 * Contracts for a factory that creates plugins from a code string, and for the descriptive
 * metadata a plugin exposes: category, texts, icon, sort order and visibility.
 */
using System;
using System.Drawing;

namespace SysaLix.PluginCore.Plugin
{
    public interface IPluginFactory
    {
        void Register(string code, Type type);

        T GetPlugin<T>(string code) where T : class;
    }

    public interface IPluginInfo
    {
        string CategoryCode { get; }

        string Code { get; }

        string Name { get; }

        string Description { get; }

        Image Icon { get; }

        int Sequence { get; }

        bool Visible { get; }
    }
}
