/*
 * Gives each string environment ID one LUA instance number and keeps both for the life of the
 * process. Two static maps allow lookup by either key. A new environment binds its CommandCB to
 * the LUA instance with that number. CommandCB passes commands on to the processor set most
 * recently, or returns an empty string if none is set. Skip and SkipNum are plain state that
 * script callers read back.
 */
using System;
using System.Collections.Generic;
using SysaLix.AlgorithmLib.Library;

namespace SysaLix.AlgorithmLib.Executor
{
    public class LUAEnvironment
    {
        static private object s_Locker = new object();
        /// <summary>
        /// The next LUA instance number. Numbers start at 0 and are never reused.
        /// </summary>
        static int s_ID = 0;
        static Dictionary<string, LUAEnvironment> s_InstanceMap = new Dictionary<string, LUAEnvironment>();
        /// <summary>
        /// Reverse map from LUA instance number to environment, which getInstanceByLUAID reads.
        /// </summary>
        static Dictionary<int, LUAEnvironment> s_InstanceMapLUA = new Dictionary<int, LUAEnvironment>();

        private String m_EnvID = "";
        private int m_LUAID;

        public delegate string CommandProcessor(int nID, string strCommand, string strParams);
        private CommandProcessor m_CommandProcessor = null;

        private LUAEnvironment(String strEnvID, int nLUAID)
        {
            m_LUAID = nLUAID;
            m_EnvID = strEnvID;
            // Registers this environment's callback with the LUA instance that has the same
            // number.
            LUA.getInstance(m_LUAID).setCommandProcessor(CommandCB);
        }

        public static LUAEnvironment getInstance(String ID)
        {
            lock (s_Locker)
            {
                // Checked inside the lock so that two callers asking for the same new ID create
                // only one environment and use only one number.
                if (s_InstanceMap.ContainsKey(ID) == false)
                {
                    int nLUAID = s_ID++;
                    LUAEnvironment pc = new LUAEnvironment(ID, nLUAID);
                    s_InstanceMap.Add(ID, pc);
                    s_InstanceMapLUA.Add(nLUAID, pc);
                }
                // Returns the existing environment for a known ID, so repeated calls share one LUA
                // instance.
                return s_InstanceMap[ID];
            }
        }

        /// <summary>
        /// Returns null when no environment has that number.
        /// </summary>
        public static LUAEnvironment getInstanceByLUAID(int LUAID)
        {
            LUAEnvironment pc = null;
            lock (s_Locker)
            {
                if (s_InstanceMapLUA.ContainsKey(LUAID))
                    pc = s_InstanceMapLUA[LUAID];
            }
            return pc;
        }

        public void setCommandProcessor(CommandProcessor fnCB)
        {
            m_CommandProcessor = fnCB;
        }

        /// <summary>
        /// Passes nID and the command through unchanged, so the set processor alone decides the
        /// result.
        /// </summary>
        private String CommandCB(int nID, String strCommand, String strParams)
        {
            string strResult = "";
            if (m_CommandProcessor != null)
            {
                strResult = m_CommandProcessor(nID, strCommand, strParams);
            }
            return strResult;
        }

        public String ID
        {
            get { return m_EnvID; }
        }

        public LUA LUAInstance
        {
            // Looks up the LUA instance by number on each access rather than keeping a reference.
            get { return LUA.getInstance(m_LUAID); }
        }

        public Boolean Skip { get; set; }

        public int SkipNum { get; set; }
    }
}
