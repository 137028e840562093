/*
 * Resolves a class name and method name to a public method on a type in the Library namespace of
 * the running assembly, then calls it and hands back its ReturnMessage. A found method is cached
 * with its own new instance of the type under the key "Class.Method", and later calls reuse it.
 * One shared Executor is used through Instance. Lookup and cache access are serialized by a lock,
 * but the method call itself runs outside it.
 */
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Library;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SysaLix.AlgorithmLib.Executor
{
    public class Executor
    {
        /// <summary>
        /// The single shared instance. The private constructor keeps any other instance from being
        /// created.
        /// </summary>
        private static Executor s_pcThis = new Executor();
        /// <summary>
        /// Each entry holds its own instance made at lookup, so two methods of the same class run
        /// on separate objects.
        /// </summary>
        private Dictionary<string, MethodIns> m_mapMethod = new Dictionary<string, MethodIns>();
        private Object m_pcLocker = new Object();

        /// <summary>
        /// The trailing dot is included, so removing this prefix from a full type name leaves only
        /// the short class name.
        /// </summary>
        private const string AlgorithmLibMamespace = "SysaLix.AlgorithmLib.Library.";

        public static LUA.CommandCB LUAProcessor { set; get; } = null;

        public static Executor Instance { get { return s_pcThis; } }


        private Executor()
        {

        }

        private MethodIns getMethod(String strCls, String strMethod)
        {
            String strKey = strCls + "." + strMethod;
            lock (m_pcLocker)
            {
                if (m_mapMethod.ContainsKey(strKey) == false)
                {
                    Assembly pcAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    System.Type[] pcTypes = pcAssembly.GetTypes();
                    foreach (System.Type pcType in pcTypes)
                    {
                        String strTypeName = pcType.FullName;
                        if (strTypeName.StartsWith(AlgorithmLibMamespace) == true)
                        {
                            // For example, "SysaLix.AlgorithmLib.Library.Script" becomes "Script",
                            // which matches strCls "Script" exactly.
                            String str = strTypeName.Remove(0, AlgorithmLibMamespace.Length);
                            if (str.CompareTo(strCls) == 0)
                            {
                                MethodInfo[] pcMethods = pcType.GetMethods();
                                foreach (MethodInfo pcMethod in pcMethods)
                                {
                                    // Once a method of that name is cached, the key check skips
                                    // any later overloads, so only the first match is kept and Add
                                    // never sees a duplicate key.
                                    if (pcMethod.IsPublic && m_mapMethod.ContainsKey(strKey) == false)
                                    {
                                        if (pcMethod.Name.CompareTo(strMethod) == 0)
                                        {
                                            MethodIns pcIns = new MethodIns();
                                            // Activator.CreateInstance(Type) needs a public
                                            // parameterless constructor on the library class.
                                            pcIns.ins = System.Activator.CreateInstance(pcType);
                                            pcIns.mi = pcMethod;
                                            m_mapMethod.Add(strKey, pcIns);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A failed search adds nothing, so asking again for an unknown name repeats the
                // full assembly scan.
                if (m_mapMethod.ContainsKey(strKey))
                {
                    return m_mapMethod[strKey];
                }
                return null;
            }
        }

        public ReturnMessage ExecuteMethod(String ClsName, String MethodName, Object[] Params)
        {
            ReturnMessage rm = new ReturnMessage();
            MethodIns pcIns = getMethod(ClsName, MethodName);
            if (pcIns != null)
            {
                try
                {
                    // Params must match the method's parameters in count and order. For ref
                    // parameters, MethodInfo.Invoke writes the updated values back into the Params
                    // array.
                    rm = pcIns.mi.Invoke(pcIns.ins, Params) as ReturnMessage;
                }
                catch (Exception ex)
                {
                    // Code -2 means the method was found but its call threw.
                    rm.Code = -2;
                    rm.Message = ex.Message;
                }
            }
            else
            {
                // Code -1 means no public method matched the class and method name.
                rm.Code = -1;
                rm.Message = "The method is not exist.";
            }
            return rm;
        }

        class MethodIns
        {
            public MethodInfo mi;
            public Object ins;
        }
    }
}
