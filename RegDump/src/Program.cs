/*
 * Sets Windows Error Reporting to keep local crash dumps for one application by writing values
 * under HKLM\SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps\<app name>. Main takes
 * the application name, dump folder, dump count and dump type from four command-line arguments, or
 * prompts for all four when fewer are given. It then passes them to InitDumpReg. InitDumpReg uses
 * IsRegeditItemExist to create each missing key level in order, then opens the application key for
 * writing.
 */
using System;
using Microsoft.Win32;

namespace RegDump
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 4)
            {
                // Any partial arguments are dropped, and each prompt loop repeats until a
                // non-blank line is entered.
                args = new string[4];
                while (string.IsNullOrWhiteSpace(args[0]))
                {
                    Console.WriteLine("请输入需要注册的应用程序名称（Test.exe）：");
                    args[0] = Console.ReadLine();
                }

                while (string.IsNullOrWhiteSpace(args[1]))
                {
                    Console.WriteLine("请输入Dump文件存储路径：");
                    args[1] = Console.ReadLine();
                }

                while (string.IsNullOrWhiteSpace(args[2]))
                {
                    Console.WriteLine("请输入Dump文件存储数量：");
                    args[2] = Console.ReadLine();
                }

                while (string.IsNullOrWhiteSpace(args[3]))
                {
                    Console.WriteLine("请输入Dump文件存储类型 1（MIN），2（FULL）：");
                    args[3] = Console.ReadLine();
                }
            }

            // Count and type must parse as integers: int.Parse throws here, outside InitDumpReg's
            // try, on input such as "ten".
            InitDumpReg(args[0], args[1], int.Parse(args[2]), int.Parse(args[3]));  
            Console.WriteLine("按任意键关闭窗口 ......");
        }  

        public static void InitDumpReg(string name, string dataPath, int count, int type)
        {    
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                string regDir = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting";
                // LocalDumps must exist before its child is checked, because IsRegeditItemExist
                // opens the parent key to list its subkeys.
                if (!IsRegeditItemExist(regDir, "LocalDumps")) 
                {
                    hklm.CreateSubKey(regDir + @"\LocalDumps");
                    Console.WriteLine("创建 LocalDumps 项");
                }
                regDir += @"\LocalDumps";
                if (!IsRegeditItemExist(regDir, name)) 
                {
                    hklm.CreateSubKey(regDir+"\\" + name); 
                    Console.WriteLine("创建 " + name + " 项");
                }
                RegistryKey AppkeyName = hklm.OpenSubKey(regDir + "\\" + name, true);
                AppkeyName.SetValue("DumpCount", count, RegistryValueKind.DWord);
                Console.WriteLine("创建 DumpCount：" + count);
                // 1 is a mini dump and 2 a full dump, as the prompt offers.
                AppkeyName.SetValue("DumpType", type, RegistryValueKind.DWord);
                Console.WriteLine("创建 DumpType：" + type);
                // ExpandString lets the folder contain environment variables such as
                // %LOCALAPPDATA%, which are expanded when the value is read.
                AppkeyName.SetValue("DumpFolder", dataPath, RegistryValueKind.ExpandString);
                Console.WriteLine("创建 DumpFolder：" + dataPath);
                AppkeyName.Close();
            }
            catch (Exception ex) { }
        }
        
        /// <summary>
        /// Returns true when dir, a path under HKLM, has a direct subkey whose name equals name;
        /// the == comparison is case-sensitive.
        /// </summary>
        private static bool IsRegeditItemExist(string dir, string name)
        {
            string[] subkeyNames;
            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey software = hklm.OpenSubKey(dir);
            subkeyNames = software.GetSubKeyNames();
            foreach (string keyName in subkeyNames)
            {
                if (keyName == name)
                {
                    hklm.Close();
                    return true;
                }
            }
            hklm.Close();
            return false;
        }
    }
}
