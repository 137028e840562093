/*
 * Runs scripts through a native library, with one wrapper per integer id. LUA.getInstance hands
 * out a LUA per id, which passes script runs and command-processor setup to the LUADllCaller with
 * the same id. That caller copies the script into unmanaged memory, calls the native executeScript
 * with a 10240-byte message buffer, and copies the message back. The first LUADllCaller built
 * registers one static callback with the native side. Native code calls it with a script id, and
 * it dispatches to that id's CommandCB, writing the ANSI result back into the native buffer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SysaLix.AlgorithmLib.Library {
    public class LUA {
        private static Dictionary<int, LUA> s_mapThis = new Dictionary<int, LUA>();
        private static object s_pcLocker = new object();
        private int m_nID = -1;
        /// <summary>
        /// The strParams passed to the callback are whatever ANSI text the native side left in its
        /// return buffer. The returned string is written back over that same buffer.
        /// </summary>
        public delegate string CommandCB(int nID, string strCommand, string strParams);
        private LUA(int nID) {
            m_nID = nID;
        }
        public string LastError { get; set; }
        /// <summary>
        /// The processor is stored on the LUADllCaller with this id, because the static command
        /// handler finds processors only by the id the native side passes back.
        /// </summary>
        public void setCommandProcessor(CommandCB fnCB) {
            LUADllCaller.getInstance(m_nID).setCommandProcessor(fnCB);
        }
        /// <summary>
        /// Lookups and creation run under s_pcLocker, so callers with the same id get the same
        /// wrapper.
        /// </summary>
        public static LUA getInstance(int nID) {
            lock(s_pcLocker) {
                if (!s_mapThis.ContainsKey(nID)) {
                    s_mapThis.Add(nID, new LUA(nID));
                }
                return s_mapThis[nID];
            }
        }
        /// <summary>
        /// A null script becomes "", so on cancel the caller's variable may be changed from null to
        /// "". Returns true and the edited text only when the dialog closes with OK.
        /// </summary>
        public bool editScript(ref string strLUA) {
            if (strLUA == null) {
                strLUA = "";
            }
            frmEditor frm = new frmEditor(0);
            frm.Script = strLUA;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                strLUA = frm.Script;
                return true;
            }
            return false;
        }
        /// <summary>
        /// On failure the native message becomes LastError. LastError is not cleared on success, so
        /// it may hold an older failure.
        /// </summary>
        public bool executeScript(string strLUA) {
            string strMsg = "";
            if (!LUADllCaller.getInstance(m_nID).executeScript(strLUA, ref strMsg)) {
                LastError = strMsg;
                return false;
            }
            return true;
        }
    }
    class LUADllCaller {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CommandHandler(int nID, IntPtr szCommand, IntPtr szRtBuff, int nBuffLen);
        static bool s_bInited                         = false;
        static object s_pcLockerForInit               = new object();
        /// <summary>
        /// Holds the callback delegate so the GC does not collect it while native code keeps its
        /// function pointer.
        /// </summary>
        static GCHandle s_gchCommand =  new GCHandle();
        static Dictionary<int, LUADllCaller> s_mapThis = new Dictionary<int, LUADllCaller>();
        static object s_pcLocker                      = new object();

        [DllImport("LUADll.dll", EntryPoint = "getFunctionNum", CallingConvention = CallingConvention.Cdecl)]
        protected static extern int getFunctionNumDll();
        public static int getFunctionNum() {
            return getFunctionNumDll();
        }
        [DllImport("LUADll.dll", EntryPoint = "getFunctionClass", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr getFunctionClassDll(int nPos);
        public static string getFunctionClass(int nPos) {
            return Marshal.PtrToStringAnsi(getFunctionClassDll(nPos));
        }
        [DllImport("LUADll.dll", EntryPoint = "getFunctionName", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr getFunctionNameDll(int nPos);
        public static string getFunctionName(int nPos) {
            return Marshal.PtrToStringAnsi(getFunctionNameDll(nPos));
        }
        [DllImport("LUADll.dll", EntryPoint = "getFunctionDescribe", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr getFunctionDescribeDll(int nPos);
        public static string getFunctionDescribe(int nPos) {
            return Marshal.PtrToStringAnsi(getFunctionDescribeDll(nPos));
        }
        [DllImport("LUADll.dll", EntryPoint = "executeScript", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        static extern bool executeScriptDll(int nLUAID, IntPtr szScript, IntPtr puchBuff, int nBuffLen);
        [DllImport("LUADll.dll", EntryPoint = "registerCommandCallBack", CallingConvention = CallingConvention.Cdecl)]
        static extern void registerCommandCallBackDll([Out, MarshalAs(UnmanagedType.FunctionPtr)] CommandHandler fnCB);

        [DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memcpy(IntPtr dest, IntPtr src, uint _Size );

        int m_nID = -1;
        LUA.CommandCB m_fnCmd;
        /// <summary>
        /// Bytes from this buffer can be appended after the result in command, but with nOffset at
        /// zero no bytes are copied.
        /// </summary>
        byte [] m_puchBuff = new byte[10240];
        private LUADllCaller(int nID) {
            // This is a double-checked flag, so only the first caller constructed registers the
            // callback. The callback is static and serves every id.
            if (!s_bInited) {
                lock(s_pcLockerForInit) {
                    if (!s_bInited) {
                        s_bInited = true;
                        CommandHandler delCommand = new CommandHandler(command);
                        s_gchCommand = GCHandle.Alloc(delCommand);
                        System.GC.Collect();
                        registerCommandCallBackDll(delCommand);
                    }
                }
            }
            m_nID = nID;
        }
        public static LUADllCaller getInstance(int nID) {
            lock (s_pcLocker) {
                if (!s_mapThis.ContainsKey(nID)) {
                    s_mapThis.Add(nID, new LUADllCaller(nID));
                }
                return s_mapThis[nID];
            }
        }

        public void setCommandProcessor(LUA.CommandCB fnCB) {
            m_fnCmd = fnCB;
        }
        /// <summary>
        /// Returns the text between the first head tag and the first tail tag, and removes the
        /// whole tagged span from str. For example, "a&lt;MSG&gt;x&lt;/MSG&gt;b" returns "x" and
        /// leaves "ab". If either tag is missing or the tail comes first, it returns "" and leaves
        /// str unchanged.
        /// </summary>
        string getAndRemoveBody(ref string str, string strHeadTag, string strTailTag) {
            string strRtValue = "";
            int nPos = str.IndexOf(strHeadTag);
            int nPos1 = str.IndexOf(strTailTag);
            if (nPos < nPos1 && nPos >= 0 && nPos1 < str.Length) {
                strRtValue = str.Substring(nPos + strHeadTag.Length, nPos1- nPos - strHeadTag.Length);
                str = str.Remove(nPos, nPos1 - nPos + strTailTag.Length);
            }
            return strRtValue;
        }

        public bool executeScript(string strCfgStr, ref string strMsg) {
            // Turns literal backslash-r-backslash-n text into real CRLF line breaks before the
            // script goes to native code.
            if (strCfgStr.Contains("\\r\\n")) {
                strCfgStr = strCfgStr.Replace("\\r\\n", "\r\n");
            }
            IntPtr szMsg = Marshal.AllocHGlobal(10240);
            IntPtr szCfg = Marshal.StringToHGlobalAnsi(strCfgStr);
            // The native side writes its message into szMsg, limited to the 10240 bytes passed
            // here. Both unmanaged blocks are freed after the message is read.
            bool bRtValue = executeScriptDll(m_nID, szCfg, szMsg, 10240);
            strMsg = Marshal.PtrToStringAnsi(szMsg);
            Marshal.FreeHGlobal(szCfg);
            Marshal.FreeHGlobal(szMsg);
            return bRtValue;
        }
        /// <summary>
        /// Bodies come back in the order they appear. An empty body such as
        /// "&lt;MSG&gt;&lt;/MSG&gt;" ends the loop, so any messages after it are dropped.
        /// </summary>
        public string [] parseOutputMsg(string str) {
            ArrayList arrRtValue = new ArrayList();
            while(true) {
                string strBody = getAndRemoveBody(ref str, "<MSG>", "</MSG>");
                if (strBody.Length == 0) {
                    break;
                }
                arrRtValue.Add(strBody);
                continue;
            }
            string [] strRtValue = new string[arrRtValue.Count];
            for(int i=0; i<strRtValue.Length; i++) {
                strRtValue[i] = (string)arrRtValue[i];
            }
            return strRtValue;
        }

        /// <summary>
        /// The native side calls this for each script command. szRtBuff carries the parameters in
        /// and receives the zero-terminated result out.
        /// </summary>
        unsafe static void command(int nLUAID, IntPtr szCommand, IntPtr szRtBuff, int nBuffLen) {
            LUADllCaller pcThis = LUADllCaller.getInstance(nLUAID);
            string strResult = "0";
            string strCommand = Marshal.PtrToStringAnsi(szCommand);
            int nOffset = 0;
            string strParams = Marshal.PtrToStringAnsi(szRtBuff);

            if (pcThis.m_fnCmd != null) {
                strResult = pcThis.m_fnCmd(nLUAID, strCommand, strParams);
            }
            IntPtr szResult = Marshal.StringToHGlobalAnsi(strResult);
            // Counted in the bytes the marshaller wrote: a non-ASCII char takes more than one.
            int nResultLen = 1;
            while (Marshal.ReadByte(szResult, nResultLen - 1) != 0) nResultLen++;
            // nResultLen counts the bytes plus the terminator, so "12" gives 3.
            int nExtLen = nOffset;
            int nMax = nResultLen + nExtLen;
            // The result and terminator are capped at 10239 bytes. A 20000-byte result gives nMax
            // 10239 and a negative nExtLen that is clamped to 0. Then 10238 bytes are copied and a
            // zero is written at index 10238. For "12", 2 bytes are copied and a zero is written
            // at index 2.
            if (nMax > 10239) {
                nMax = 10239;
            }
            nExtLen = nMax - nResultLen;
            if (nExtLen < 0) {
                nExtLen = 0;
            }
            nResultLen = nMax - nExtLen;
            memcpy(szRtBuff, szResult , (uint)(nResultLen - 1));
            byte* pUCH = (byte *)szRtBuff.ToPointer();
            pUCH[nResultLen - 1] = 0;
            // Pinning m_puchBuff gives a fixed address for the extra nExtLen bytes, which go right
            // after the terminator.
            fixed (byte * pBuff = &pcThis.m_puchBuff[0]) {
                memcpy(new IntPtr(pUCH+nResultLen), new IntPtr(pBuff), (uint)(nExtLen));
            }
            Marshal.FreeHGlobal(szResult);
        }
    }
}
