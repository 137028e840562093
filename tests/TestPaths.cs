using System.IO;

namespace SysaLix.Tests
{
    /// <summary>
    /// Folders of the checkout: the install folder bin/ that the build fills.
    /// </summary>
    internal static class TestPaths
    {
        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "SysaLix.sln")))
                {
                    dir = dir.Parent;
                }
                return dir.FullName;
            }
        }

        public static string Bin => Path.Combine(Root, "bin");
    }
}
