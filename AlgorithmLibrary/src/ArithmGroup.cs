/*
 * Keeps one group of ArithmItem objects per DataPoolID in a static registry. It turns a group into
 * a tagged text script and parses such a script back, then runs the group's items in order. A
 * script is a plain <DataPoolID> header followed by a body that starts with "[SysaLix]" and holds
 * <ArithmItem> blocks. toString can pass the body through the native Encode entry point, and the
 * private fromString can pass it through Decode before parsing. Parsing registers the group or
 * reuses an existing one, so a second script for a known ID is not reparsed unless forceParse is
 * set. Failures are reported through the shared LastError, and each group's item list is guarded
 * by its own m_Locker.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using SysaLix.Multilanguage;

namespace SysaLix.AlgorithmLib
{
    public class ArithmGroup
    {


        #region 动态库依赖导入
        /// <summary>
        /// The four imports bind entry points of the native codec library with cdecl calling;
        /// Encode and Decode take an input ANSI string pointer, an output buffer and its length,
        /// and return status codes that the callers below check.
        /// </summary>
        [DllImport("AlgorithmGroupCodec.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Decode")]
        static extern int DecodeDll(IntPtr szStr, IntPtr szBuff, int buflen);
       
        [DllImport("AlgorithmGroupCodec.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Encode")]
        static extern int EncodeDll(IntPtr szStr, IntPtr szBuff, int buflen);

        [DllImport("AlgorithmGroupCodec.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "setProjectID")]
        static extern void setProjectIDDll(int nDogID);

        [DllImport("AlgorithmGroupCodec.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "buildEnvironment")]
        static extern void buildEnvironmentDll();

        /// <summary>
        /// Only forwards to the native buildEnvironment entry point.
        /// </summary>
        public static void buildEnvironment()
        {
            buildEnvironmentDll();
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// Forwards the ID to the native setProjectID entry point; this class does not store it.
        /// </summary>
        public static void setProjectID(int ProjectID)
        {
            setProjectIDDll(ProjectID);
        }
        #endregion
        /// <summary>
        /// ID under which this group is registered in m_Instances and which names its DataPool; set
        /// once in the constructor.
        /// </summary>
        private String m_DataPoolID = "";
        /// <summary>
        /// Guards m_Items for every list operation and for the whole of execute.
        /// </summary>
        private Object m_Locker = new object();

        private List<ArithmItem> m_Items = new List<ArithmItem>();
        
        /// <summary>
        /// Private, so groups are created only through getInstance, which keeps one group per ID.
        /// </summary>
        private ArithmGroup(String GroupID)
        { 
        
            m_DataPoolID = GroupID;
        }
        /// <summary>
        /// Output is the pool ID header followed by a body that starts with the "[SysaLix]" marker;
        /// when encrypting, only the body is encoded, so the pool ID always stays readable.
        /// </summary>
        public bool toString(out String str, bool encrypt=false)
        { 
            
            // The header stays plain text because fromString reads the ID from it before any
            // decoding.
            String strHead = "<DataPoolID>"+m_DataPoolID+"</DataPoolID>";
            String strBody = "[SysaLix]";
            // Each item is wrapped in tags with a CRLF after each tag, e.g. one item gives
            // "[SysaLix]<ArithmItem>\r\n...</ArithmItem>\r\n".
            foreach (ArithmItem item in m_Items)
            { 
                strBody += "<ArithmItem>\r\n"+item.toString()+"</ArithmItem>\r\n";
            }
            bool bReval = true;
            if (encrypt)
            {
                IntPtr pszBody = Marshal.StringToHGlobalAnsi(strBody);
                // The first output buffer is twice the character count plus one, e.g. a
                // 100-character body starts with 201 bytes.
                int buflen = strBody.Length * 2 + 1;
                IntPtr pszBuff;
                int nRet;
                // Code -3 means the buffer was too small: it is freed and grown by half, e.g. 201,
                // then 301, then 451, until another code comes back.
                do
                {
                    pszBuff = Marshal.AllocHGlobal(buflen);
                    nRet = EncodeDll(pszBody, pszBuff, buflen);
                    if (nRet == -3)
                    {
                        Marshal.FreeHGlobal(pszBuff);
                        buflen = (int)(buflen * 1.5);
                    }
                    else
                        break;
                } while (nRet==-3);
                // 0 replaces the body with the encoded text; -1 and -2 clear the body, set
                // LastError and make the method return false while str still gets the header; any
                // other code keeps the plain body.
                if (nRet == 0)
                {
                    strBody = Marshal.PtrToStringAnsi(pszBuff);
                }
                else if (nRet == -1)
                {
                    LastError = "加密狗中不包含密码";
                    strBody = "";
                    bReval = false;
                }
                else if (nRet == -2)
                {
                    LastError = "不包含标志，已经加密或字符串或不是指定格式";
                    strBody = "";
                    bReval = false;
                }
                // Both native buffers are released once the loop has ended, whatever code came
                // back.
                Marshal.FreeHGlobal(pszBuff);
                Marshal.FreeHGlobal(pszBody);
            }
            str = strHead + strBody;
            return bReval;
        }
        /// <summary>
        /// Takes the text between the first strHeadTag and the first strTailTag and removes that
        /// whole tagged span from str, so repeated calls walk through successive items. Example:
        /// "&lt;A&gt;x&lt;/A&gt;&lt;A&gt;y&lt;/A&gt;" with tags &lt;A&gt; and &lt;/A&gt; returns
        /// "x" and leaves "&lt;A&gt;y&lt;/A&gt;". Returns "" and leaves str unchanged if either tag
        /// is missing or the tail comes first.
        /// </summary>
        private static string getAndRemoveBody(ref string str, string strHeadTag, string strTailTag)
        {
            String strBody = "";
            int nBegin = str.IndexOf(strHeadTag);
            int nEnd = str.IndexOf(strTailTag);
            if (nBegin < nEnd && nBegin >= 0 && nEnd < str.Length)
            {
                strBody = str.Substring(nBegin + strHeadTag.Length, nEnd - nBegin - strHeadTag.Length);
                str = str.Remove(nBegin, nEnd - nBegin + strTailTag.Length);

            }
            return strBody;
        }
        /// <summary>
        /// Same lookup as getAndRemoveBody, but str is left unchanged.
        /// </summary>
        private static string getBody(string str, string strHeadTag, string strTailTag)
        {
            String strBody = "";
            int nBegin = str.IndexOf(strHeadTag);
            int nEnd = str.IndexOf(strTailTag);
            if (nBegin < nEnd && nBegin >= 0 && nEnd < str.Length)
            {
                strBody = str.Substring(nBegin + strHeadTag.Length, nEnd - nBegin - strHeadTag.Length);
            }
            return strBody;
        }

        /// <summary>
        /// The header is stripped first. Decoding is tried only when bDecode is set, the rest does
        /// not start with "[SysaLix]" and no group with that ID exists yet. Items are parsed only
        /// for a new ID or with forceParse; otherwise the registered group is returned as it is.
        /// The out group stays null only when Decode returns -1.
        /// </summary>
        private static bool fromString(String str, out ArithmGroup AithmGroup, out string err, bool forceParse = false, bool bDecode=false)
        { 
            err = "";
            AithmGroup = null;
            bool bReval = true;
            string strGID = getAndRemoveBody(ref str, "<DataPoolID>", "</DataPoolID>");
            bool bExist = IsExist(strGID);
            if (!str.StartsWith("[SysaLix]") && bDecode && !bExist)
            {
                IntPtr pszBodyAll = Marshal.StringToHGlobalAnsi(str);
                // The decode buffer starts at the input length and grows by half on each -2
                // return.
                int buflen = str.Length;
                IntPtr pszBuff;
                int nRet;
                do
                {
                    pszBuff = Marshal.AllocHGlobal(buflen);
                    nRet = DecodeDll(pszBodyAll, pszBuff, buflen);
                    if (nRet == -2)
                    {
                        Marshal.FreeHGlobal(pszBuff);
                        buflen = (int)(buflen * 1.5);
                    }
                    else
                        break;
                } while (true);
                // 0 replaces str with the decoded text and -1 sets err and fails the parse; any
                // other code keeps str as it was.
                if (nRet == 0)
                {
                    str = Marshal.PtrToStringAnsi(pszBuff);
                }
                else if (nRet == -1)
                {
                    err = "加密狗中不包含密码";
                    str = "";
                    bReval = false;
                }
                else
                { 
                    //str已经解密
                }
                Marshal.FreeHGlobal(pszBuff);
                Marshal.FreeHGlobal(pszBodyAll);
            }
            if (bReval)
            {
                string GroupID = strGID;
                AithmGroup = getInstance(GroupID);
                if (!bExist || forceParse)//也可以强制解析
                {
                    // Clearing first makes a forced reparse replace the items instead of appending
                    // to them; items are then read in script order until no <ArithmItem> block is
                    // left.
                    AithmGroup.clear();
                    while (true)
                    {
                        string strItem = getAndRemoveBody(ref str, "<ArithmItem>", "</ArithmItem>");
                        if (strItem.Length == 0)
                            break;
                        AithmGroup.addArithm(ArithmItem.fromString(strItem));
                    }
                }
            }

            return bReval;
        }
        /// <summary>
        /// The public entry never decodes; only execute(string) passes bDecode as true.
        /// </summary>
        public static bool fromString(String str, out ArithmGroup AithmGroup, out string err, bool forceParse = false)
        {
            return fromString(str, out AithmGroup, out err, forceParse, false);
        }
        private static object s_Locker = new object();
        /// <summary>
        /// Registry of groups keyed by DataPoolID and shared by the whole process; nothing here
        /// removes entries.
        /// </summary>
        public static Dictionary<string, ArithmGroup> m_Instances = new Dictionary<string, ArithmGroup>();
        /// <summary>
        /// Returns the group for an ID and creates it when absent; the second ContainsKey inside
        /// s_Locker stops two threads from both adding the same ID.
        /// </summary>
        public static ArithmGroup getInstance(string GroupID)
        {
            if (!m_Instances.ContainsKey(GroupID))
            {
                lock (s_Locker)//双检锁/双重校验锁（DCL，即 double-checked locking）
                {
                    if (!m_Instances.ContainsKey(GroupID))
                        m_Instances.Add(GroupID, new ArithmGroup(GroupID));
                }
            }
            return m_Instances[GroupID];
        }
        public static bool IsExist(string GroupID)
        {
            return m_Instances.ContainsKey(GroupID);
        }
        /// <summary>
        /// Sets the item's Parent to this group before adding it.
        /// </summary>
        public void addArithm(ArithmItem item)
        { 
            item.Parent = this;
            lock(m_Locker)
                m_Items.Add(item);
        }
        /// <summary>
        /// Returns null for an out-of-range position instead of throwing.
        /// </summary>
        public ArithmItem getArithm(int nPos)
        {
            ArithmItem item=null;
            lock (m_Locker)
                if (nPos >= 0 && nPos < m_Items.Count)
                    item = m_Items[nPos];
            return item;
        }
        /// <summary>
        /// Accepts positions 0 through Count, so Count appends; Parent is set even when the
        /// position is rejected and false is returned.
        /// </summary>
        public bool insertArithm(int nPos, ArithmItem item)
        {
            item.Parent = this;
            lock (m_Locker)
                if (nPos >= 0 && nPos <= m_Items.Count)
                {
                    m_Items.Insert(nPos, item);
                    return true;
                }
            return false;
        }
        /// <summary>
        /// Out-of-range positions are ignored; a removed item's Parent is reset to null.
        /// </summary>
        public void removeAt(int nPos)
        { 
            lock (m_Locker)
                if (nPos >= 0 && nPos < m_Items.Count)
                {
                    m_Items[nPos].Parent = null;
                    m_Items.RemoveAt(nPos);
                }
        }
        public void clear()
        {
            lock (m_Locker)
                m_Items.Clear();
        }
        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate while the group changes.
        /// </summary>
        public ArithmItem[] Arithms
        { 
            get 
            {
                lock (m_Locker)
                    return m_Items.ToArray();
            }
        }
        /// <summary>
        /// Reads only the plain header, with no decoding or parsing, and fetches the DataPool for
        /// that ID; fails and sets LastError when the header is missing or empty.
        /// </summary>
        public static bool getDataPool(string GroupArithmScript, out DataPool dp)
        {
            dp = null;
            string DataPoolID = getBody(GroupArithmScript, "<DataPoolID>", "</DataPoolID>");
            if (DataPoolID.Length > 0)
            {
                dp = DataPool.getInstance(DataPoolID);
                return true;
            }
            LastError = "脚本中不包含数据池信息";
            return false;
        }
        /// <summary>
        /// Decodes, parses and runs the script in one call; on a parse failure the parse error
        /// becomes LastError.
        /// </summary>
        public static bool execute(string GroupArithmScript)
        {
            ArithmGroup grp; string err;
            if (fromString(GroupArithmScript, out grp, out err, false, true))
            {
                return grp.execute();
            }
            LastError = err;
            return false;
        }

        /// <summary>
        /// Shared by all groups and threads; holds the message of the latest failure from toString,
        /// getDataPool or either execute.
        /// </summary>
        public static string LastError { get; set; } = "";

        /// <summary>
        /// Runs enabled items in list order under m_Locker and stops at the first failed result or
        /// null item, putting its position in LastError. A success message "SKIP:n" makes the next
        /// item run at i+n, clamped at 0: at i=3, n=2 runs item 5 next, n=0 repeats item 3 and
        /// n=-10 restarts at item 0.
        /// </summary>
        public bool execute()
        {
            lock (m_Locker)
            {
                for (int i = 0; i < m_Items.Count; i++)
                {
                    ArithmItem item = m_Items[i];
                    if (item != null)
                    {
                        if (!item.Enable) continue;//如果此算法不可用，就继续循环
                        SysaLix.AlgorithmLib.DataType.ReturnMessage msg = item.execute();
                        if (msg.Success)
                        {
                            if (msg.Message != null && msg.Message.StartsWith("SKIP:"))
                            { 
                                String[] ss = msg.Message.Split(':');
                                // If the text after "SKIP:" is missing or not a number, the
                                // exception is swallowed and the next item runs normally.
                                try
                                {
                                    int n = int.Parse(ss[1]);
                                    i += n;
                                    if (i < 0) i = 0;
                                    i--;
                                    continue;
                                }
                                catch (Exception)
                                {
                                }
                            }

                            continue;
                        }
                        LastError = msg.Message + " 算法位置:" + i.ToString();
                        return false;
                    }
                    LastError = "算法为null，位置:" + i.ToString();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Lists "&lt;ClassName&gt;.dll" once for each distinct class among non-null, enabled
        /// items, in first-seen order, leaving out items whose class is "Script".
        /// </summary>
        public string[] NecessaryDlls
        {
            get
            { 
                List<String> slist = new List<string>();
                lock (m_Locker)
                {
                    for (int i = 0; i < m_Items.Count; i++)
                    {
                        ArithmItem item = m_Items[i];
                        if (item != null)
                        {
                            if (item.ClassName.CompareTo("Script") == 0)
                                continue;
                            if (!item.Enable) continue;//如果此算法不可用，就继续循环
                            string strDll = item.ClassName + ".dll";
                            if (!slist.Contains(strDll))
                                slist.Add(strDll);
                        }
                    }
                }
                return slist.ToArray();
            }
        }


        /// <summary>
        /// Looks up the DataPool for this group's ID on every access instead of caching it.
        /// </summary>
        public DataPool DataAccess
        { 
            get{
                return DataPool.getInstance(m_DataPoolID);
            }
        }


    }
}
