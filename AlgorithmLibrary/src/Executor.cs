/*
 * Calls a named public method of a class in the SysaLix.AlgorithmLib.Library namespace of the
 * executing assembly through reflection and wraps the outcome in a ReturnMessage. The singleton
 * caches each found method with one object created by the parameterless constructor, keyed by
 * "class.method", so every call for that pair runs on that same object. It sets code -1 when no
 * method is found and -2 when the call throws.
 */
using SysaLix.AlgorithmLib.BaseClass;
using SysaLix.AlgorithmLib.DataType;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SysaLix.AlgorithmLib
{
    public class Executor
    {
        private class MethodIns
        { 
            public System.Reflection.MethodInfo mi;
            public Object ins = null;
        };
        /// <summary>
        /// An entry is added only when a match is found, so an unknown pair scans every type again
        /// on each call.
        /// </summary>
        private Dictionary<String, MethodIns> m_mapMethod = new Dictionary<string, MethodIns>();
        private Object m_pcLocker = new object();
        private static Executor s_pcThis = new Executor();
        /// <summary>
        /// This prefix is cut from full type names before they are compared with the requested
        /// class, so a class in a sub-namespace is requested as "Sub.Cls".
        /// </summary>
        private static string AlgorithmLibMamespace = "SysaLix.AlgorithmLib.Library.";
        private Executor()
        { 
        }
        public static Executor Instance
        {
            get
            {
                return s_pcThis;
            }
        }

        private MethodIns getMethod(string strCls, string strMethod)
        { 
            string strKey = strCls+"."+strMethod;
            lock (m_pcLocker)
            {
                if (!m_mapMethod.ContainsKey(strKey))
                {
                    Type[] types = Assembly.GetExecutingAssembly().GetTypes();//获得当前执行的Assembly的所有类型
                    foreach (Type t in types)
                    {
                        String tn = t.FullName;
                        if (tn.StartsWith(AlgorithmLibMamespace)&&((tn.Remove(0, AlgorithmLibMamespace.Length).CompareTo(strCls) == 0))) 
                        {
                            MethodInfo[] methodInfos = t.GetMethods();
                            foreach (MethodInfo mif in methodInfos)
                            {
                                // Overloads are not told apart: only the first public method
                                // with the name is kept.
                                if (mif.IsPublic && mif.Name.CompareTo(strMethod)==0 && !m_mapMethod.ContainsKey(strKey))
                                { 
                                    MethodIns pcIns = new MethodIns();
                                    // The instance is created once, when the method is first
                                    // found, and reused by all later calls.
                                    pcIns.ins = Activator.CreateInstance(t);
                                    pcIns.mi = mif;
                                    m_mapMethod.Add(strKey, pcIns);
                                }
                            }
                        }
                    }
                }
            }
            lock (m_pcLocker)
            {
                if (m_mapMethod.ContainsKey(strKey))
                { 
                    return m_mapMethod[strKey];
                }
            }
            return null;

        }

        public ReturnMessage ExecuteMethod(string ClsName, string MethodName, Object[] Params)
        { 
            ReturnMessage pcMsg = new ReturnMessage();
            MethodIns pcMethodItem = getMethod(ClsName, MethodName);
            if (pcMethodItem != null)
            {
                try
                {
                    // If the method returns something other than a ReturnMessage, the cast gives
                    // null and null is returned to the caller.
                    pcMsg = pcMethodItem.mi.Invoke(pcMethodItem.ins, Params) as ReturnMessage;
                }
                catch (Exception e)
                {
                    pcMsg.Code = -2;
                    pcMsg.Message = e.Message;
                }
                
            }
            else
            {
                pcMsg.Code = -1;
                pcMsg.Message = "The method is not exist.";
            }
            return pcMsg;
        }
    }
    
}
