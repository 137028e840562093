using System;

namespace SysaLix.CAD
{
    /// <summary>
    /// Inside SysaLix.CAD this name hides System.Environment, which must then be written in full.
    /// </summary>
    public class Environment
    {
    }
}
