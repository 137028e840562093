/*
 * Reflects over the executing assembly to list algorithm classes under a fixed namespace prefix
 * and their public methods that return a ReturnMessage type, and looks up localized text for
 * methods and their parameters. Class short names from getClasses are the input to getMothods,
 * getMothodDescribe and GetParams, which put the prefix back to resolve the type. Descriptions
 * come from MultilanguageManager, keyed by class name and a dotted "Class.Method" or
 * "Class.Method.Param" string. The static constructor sets the prefix and initializes the language
 * manager before any of these calls run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SysaLix.Multilanguage;

namespace SysaLix.AlgorithmLib
{
    public class FunctionQuery
    {
        static string AlgorithmLibMamespace;//算法库所在的命名空间
        /// <summary>
        /// Runs once before first use, so the prefix and language manager are ready for every
        /// static query.
        /// </summary>
        static FunctionQuery()
        {
            AlgorithmLibMamespace = "SysaLix.AlgorithmLib.Library.";
            MultilanguageManager.Init(null, null);
        }


        public static string[] getClasses()
        {
            List<string> ss = new List<string>();

            Type[] types = Assembly.GetExecutingAssembly().GetTypes();
            foreach (Type t in types)
            {
                string sFullName = t.FullName;
                if (sFullName.StartsWith(AlgorithmLibMamespace))
                {
                    // Strips the prefix, e.g. "SysaLix.AlgorithmLib.Library.Matrix" becomes
                    // "Matrix".
                    string sShortName = sFullName.Remove(0, AlgorithmLibMamespace.Length);
                    // Executor types and DllInterface helpers are excluded so that only algorithm
                    // groups are listed; nested types (DllInterface, compiler-generated closures) are not classes.
                    if (!t.IsNested && !sShortName.StartsWith("Executor") && !sShortName.Contains("DllInterface"))
                    {
                        ss.Add(sShortName);
                    }
                }
            }
            ss.Sort();
            return ss.ToArray();
        }


        public static string[] getMothods(string strClass)
        {
            List<string> ss = new List<string>();

            // An unknown class name makes GetType return null, so this chained call throws to the
            // caller.
            MethodInfo[] methods = Assembly.GetExecutingAssembly().GetType(AlgorithmLibMamespace + strClass).GetMethods();
            foreach (MethodInfo method in methods)
            {
                // Name.StartsWith also matches generic forms such as "ReturnMessage`1".
                if (method.IsPublic && method.ReturnType.Name.StartsWith("ReturnMessage"))
                {
                    ss.Add(method.Name);
                }
            }
            ss.Sort();
            return ss.ToArray();
        }

        public static string getMothodDescribe(string strClass, string strMethod)
        {
            try
            {
                var resource = MultilanguageManager.GetInstance(strClass)?.CurrentLanguage;
                // Uses a key such as "Matrix.Inverse"; a missing language, a missing key or any
                // exception yields "".
                return resource == null ? "" : resource.GetValueOrDefault(strClass + "." + strMethod, "");
            }
            catch (Exception) { return ""; }
        }

        public class ParamInfo
        {
            public bool IsIn = false;
            public bool IsOut = false;
            public string Name = "";
            public string Type = "";
            public string Describe = "";
        }
        public static ParamInfo[] GetParams(string strClass, string strMethod)
        {
            ParamInfo[] param = new ParamInfo[0];
            try
            {
                var resource = MultilanguageManager.GetInstance(strClass)?.CurrentLanguage;

                // GetMethod throws on overloaded names; the catch below then returns the empty
                // array.
                ParameterInfo[] parameters = Assembly.GetExecutingAssembly().GetType(AlgorithmLibMamespace + strClass).GetMethod(strMethod).GetParameters();
                param = new ParamInfo[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    param[i] = new ParamInfo();
                    param[i].Name = parameters[i].Name;
                    param[i].Type = parameters[i].ParameterType.Name;
                    param[i].IsIn = parameters[i].IsIn;
                    param[i].IsOut = parameters[i].IsOut;
                    // Key adds the parameter name, e.g. "Matrix.Inverse.a".
                    param[i].Describe = resource == null ? "" : resource.GetValueOrDefault(strClass + "." + strMethod + "." + param[i].Name, "");
                }
            }
            catch (Exception) { }
            return param;
        }
    }
}
