using System;
using System.IO;
using SysaLix.AlgorithmLib.ArithmGroup;
using SysaLix.AlgorithmLib.DataType;

namespace GroupScriptExample
{
    /// <summary>
    /// Runs a saved group script (default: sum.group beside the program) through
    /// ArithmGroup.execute and prints the INT values its pool then holds.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sum.group");
            string script = File.ReadAllText(file);
            if (!ArithmGroup.execute(script))
            {
                Console.WriteLine("执行失败: " + ArithmGroup.LastError);
                return 1;
            }
            ArithmGroup.getDataPool(script, out var dp);
            foreach (long id in dp.AllINT)
            {
                dp.getINT(id, out INT v, out string name, out string describe);
                Console.WriteLine("INT {0} {1} = {2}", id, name, v.v);
            }
            return 0;
        }
    }
}
