/*
 * Keeps one shared, ordered list of algorithm steps per data-pool ID, cached in a static
 * dictionary so that every caller with the same ID gets the same group. toString writes a
 * DataPoolID tag followed by a "[SysaLix]" body of ArithmItem blocks, and can pass that body
 * through the native Encode function. fromString strips the ID tag, can decode the rest through
 * native Decode, and refills the cached group only when the group is new or parsing is forced.
 * execute(string) parses with decoding turned on, then runs the enabled steps in order; a step can
 * jump forward or back by returning a "SKIP:n" message.
 */
using System;
using System.Runtime.InteropServices;
using SysaLix.AlgorithmLib.DataPool;
using SysaLix.AlgorithmLib.DataType;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SysaLix.AlgorithmLib.ArithmGroup
{
    /// <summary>
    /// 算法组（编辑该类添加字段）
    /// </summary>
    public class ArithmGroup
    {
        /// <summary>
        /// The native Encode and Decode functions take an ANSI input pointer, an output buffer and
        /// that buffer's length, and return a status code; toString and fromString interpret the
        /// codes.
        /// </summary>
        [DllImport("AlgorithmGroupCodec.dll", EntryPoint = "Decode", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DecodeDll(IntPtr szStr, IntPtr szBuff, int buflen);
        [DllImport("AlgorithmGroupCodec.dll", EntryPoint = "Encode", CallingConvention = CallingConvention.Cdecl)]
        private static extern int EncodeDll(IntPtr szStr, IntPtr szBuff, int buflen);
        /// <summary>
        /// 最后一次错误(如果操作有错误才能看到)
        /// </summary>
        public static string LastError { get; set; } = "";
        private static object s_Locker = new object();
        /// <summary>
        /// This is the key of the group in m_Instances and the ID that DataAccess hands to
        /// DataPool.getInstance; only the constructor sets it.
        /// </summary>
        private string m_DataPoolID = "";
        /// <summary>
        /// 算法列表锁
        /// </summary>
        private object m_Locker = new object();
        /// <summary>
        /// 算法列表
        /// </summary>
        private System.Collections.Generic.List<ArithmItem> m_Items = new System.Collections.Generic.List<ArithmItem>();

        //唯一标识，被DataAcess静态数据池访问的密钥,用于设计时使用
        private ArithmGroup(string GroupID)
        {
            // The constructor is private, so new groups come only from getInstance, which
            // registers each one under its ID.
            m_DataPoolID = GroupID;
        }
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="str">字符输出结果</param>
        /// <param name="encrypt">是否加密</param>
        /// <returns>true，操作成功；false，操作失败</returns>
        public bool toString(out string str, bool encrypt = false)
        {
            // The head is never encrypted, so fromString can read the ID before it decides whether
            // to decode the body.
            string head = $"<DataPoolID>{m_DataPoolID}</DataPoolID>";
            // fromString treats a body that starts with this marker as plain text and skips
            // decoding.
            string body = "[SysaLix]";
            // Arithms returns a copy taken under m_Locker, so this loop does not hold the list
            // lock.
            foreach (ArithmItem item in this.Arithms)
                body += $"<ArithmItem>\r\n{item.toString()}</ArithmItem>\r\n";
            bool success = true;
            if (encrypt)
            {
                //需要加密
                IntPtr ptrStr = Marshal.StringToHGlobalAnsi(body);
                // The first buffer is twice the character count plus one: a 100-character body
                // starts with 201 bytes.
                int nBuflen = body.Length * 2 + 1;
                IntPtr ptrBuff;
                int nResult;
                // While Encode returns -3, the too-small buffer is freed and a buffer 1.5 times
                // larger is tried, for example 201, then 301, then 451 bytes.
                while (true)
                {
                    ptrBuff = Marshal.AllocHGlobal(nBuflen);
                    nResult = EncodeDll(ptrStr, ptrBuff, nBuflen);
                    if (nResult != -3) break;//内存不足，分配更大缓冲区
                    Marshal.FreeHGlobal(ptrBuff);
                    nBuflen = (int)(nBuflen * 1.5);
                }
                if (nResult == 0)
                {
                    body = Marshal.PtrToStringAnsi(ptrBuff);
                }
                else if (nResult == -1)
                {
                    LastError = "加密狗中不包含密码";
                    body = "";
                    success = false;
                }
                else if (nResult == -2)
                {
                    LastError = "不包含标志，已经加密或字符串或不是指定格式";
                    body = "";
                    success = false;
                }
                Marshal.FreeHGlobal(ptrBuff);
                Marshal.FreeHGlobal(ptrStr);
            }
            // When encoding fails, the body has been emptied, so the output holds only the head.
            str = head + body;
            return success;
        }
        /// <summary>
        /// 截取头部和尾部中间的脚本，如果中间包含<,>等尖括号将会导致错误
        /// </summary>
        /// <param name="strHeadTag">头部标记</param>
        /// <param name="strTailTag">尾部标记</param>
        /// <param name="str">脚本</param>
        /// <returns>截取的身体部分的脚本，截取的脚本不返回</returns>
        private static string getAndRemoveBody(ref string str, string strHeadTag, string strTailTag)
        {
            string strBody = "";
            // Only the first occurrence of each tag is used, and the head must come before the
            // tail; otherwise "" is returned and str is left unchanged. Example: for "<A>x</A>y"
            // with tags "<A>" and "</A>", the head is at 0 and the tail at 4, so the result is "x"
            // and str becomes "y".
            int nPosHead = str.IndexOf(strHeadTag);
            int nPosTail = str.IndexOf(strTailTag);
            if (nPosHead < nPosTail && nPosHead >= 0 && nPosTail < str.Length)
            {
                strBody = str.Substring(nPosHead + strHeadTag.Length, nPosTail - nPosHead - strHeadTag.Length);
                str = str.Remove(nPosHead, nPosTail - nPosHead + strTailTag.Length);
            }
            return strBody;
        }
        /// <summary>
        /// 截取头部和尾部中间的脚本，如果中间包含<,>等尖括号将会导致错误
        /// </summary>
        /// <param name="strHeadTag">头部标记</param>
        /// <param name="strTailTag">尾部标记</param>
        /// <param name="str">脚本</param>
        /// <returns>截取的身体部分的脚本</returns>
        private static string getBody(string str, string strHeadTag, string strTailTag)
        {
            // Extracts the text the same way as getAndRemoveBody but does not change the input;
            // getDataPool uses it to read the ID.
            string strBody = "";
            int nPosHead = str.IndexOf(strHeadTag);
            int nPosTail = str.IndexOf(strTailTag);
            if (nPosHead < nPosTail && nPosHead >= 0 && nPosTail < str.Length)
            {
                strBody = str.Substring(nPosHead + strHeadTag.Length, nPosTail - nPosHead - strHeadTag.Length);
            }
            return strBody;
        }



        /// <summary>
        /// 从字符串中反序列化对象
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="AithmGroup">输出的算法组</param>
        /// <param name="err">出错原因</param>
        /// <param name="forceParse">强制解析，强制提取脚本而不管数据池是否存在这个</param>
        /// <param name="bDecode">是否解码</param>
        /// <returns>true,操作成功；false，操作失败</returns>
        private static bool fromString(string str, out ArithmGroup AithmGroup, out string err, bool forceParse = false, bool bDecode = false)
        {
            err = "";
            AithmGroup = null;
            bool success = true;
            // A missing ID tag gives the ID "", and the rest of str now starts at the body.
            string strGroupID = getAndRemoveBody(ref str, "<DataPoolID>", "</DataPoolID>");
            // Existence is checked before getInstance below creates the group, so isExit tells
            // whether this call made a new group.
            bool isExit = ArithmGroup.IsExist(strGroupID);
            // Decoding happens only for a group that is not yet cached and only when the caller
            // asked for decoding.
            if (!isExit & bDecode)
            {
                if (!str.StartsWith("[SysaLix]"))
                {
                    IntPtr ptrStr = Marshal.StringToHGlobalAnsi(str);
                    // The decode buffer starts at the input length and grows 1.5 times each time
                    // Decode returns -2.
                    int nBuflen = str.Length;
                    IntPtr ptrBuff;
                    int nResult;
                    while (true)
                    {
                        ptrBuff = Marshal.AllocHGlobal(nBuflen);
                        nResult = DecodeDll(ptrStr, ptrBuff, nBuflen);
                        if (nResult != -2) break;//内存不足，分配更大缓冲区
                        Marshal.FreeHGlobal(ptrBuff);
                        nBuflen = (int)(nBuflen * 1.5);
                    }
                    // On -1 the error is reported, success becomes false and AithmGroup stays
                    // null, so no group is created.
                    if (nResult == 0)
                    {
                        str = Marshal.PtrToStringAnsi(ptrBuff);
                    }
                    else if (nResult == -1)
                    {
                        err = "加密狗中不包含密码";
                        str = "";
                        success = false;
                    }
                    Marshal.FreeHGlobal(ptrBuff);
                    Marshal.FreeHGlobal(ptrStr);
                }

            }
            if (success)
            {
                string strExitGroupID = strGroupID;
                AithmGroup = ArithmGroup.getInstance(strExitGroupID);
                // An existing group keeps its current items and the script body is ignored, unless
                // forceParse is set.
                if (!isExit | forceParse)
                {
                    //如果已经存在该对象则清空数据 或者存在必须解析
                    AithmGroup.clear();
                    // Each pass removes one ArithmItem block from str, so the next search finds
                    // the following block; the loop ends when no block is found or a block is
                    // empty.
                    while (true)
                    {
                        string strBody = ArithmGroup.getAndRemoveBody(ref str, "<ArithmItem>", "</ArithmItem>");
                        if (strBody.Length == 0) break;
                        AithmGroup.addArithm(ArithmItem.fromString(strBody));
                    }
                }
            }
            return success;
        }
        /// <summary>
        /// 从字符串中反序列化对象
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="AithmGroup">输出的算法组</param>
        /// <param name="err">出错原因</param>
        /// <param name="forceParse">强制解析</param>
        /// <returns>true,操作成功；false，操作失败</returns>
        public static bool fromString(string str, out ArithmGroup AithmGroup, out string err, bool forceParse = false)
        {
            // This public overload never decodes; encrypted bodies are handled only through
            // execute(string).
            return fromString(str, out AithmGroup, out err, forceParse, false);
        }
        /// <summary>
        /// 获取唯一算法组实例(如果不存在则新建并缓存)
        /// </summary>
        /// <param name="GroupID">算法组ID</param>
        /// <returns>最终返回算法的实例</returns>
        public static ArithmGroup getInstance(string GroupID)
        {
            // Every lookup and the Add run under s_Locker, which guarantees one instance per ID.
            // The ID "" is a valid key, used when a script has no DataPoolID tag.
            lock (s_Locker)
            {
                if (m_Instances.ContainsKey(GroupID) == false)
                {
                    m_Instances.Add(GroupID, new ArithmGroup(GroupID));
                }
                return m_Instances[GroupID];
            }
        }
        /// <summary>
        /// 指定的算法组实例是否存在
        /// </summary>
        /// <param name="GroupID">算法组ID</param>
        /// <returns>true,存在；false,不存在</returns>
        public static bool IsExist(string GroupID)
        {
            lock (s_Locker)
            {
                return m_Instances.ContainsKey(GroupID);
            }
        }

        /// <summary>
        /// The dictionary holds every group for the life of the process; nothing in this class
        /// removes entries.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, ArithmGroup> m_Instances = new System.Collections.Generic.Dictionary<string, ArithmGroup>();

        public void addArithm(ArithmItem item)
        {
            // Parent is set before the lock is taken, and the item is appended to the end of the
            // list.
            item.Parent = this;
            lock (m_Locker)
            {
                m_Items.Add(item);
            }
        }
        public ArithmItem getArithm(int nPos)
        {
            ArithmItem item = null;
            lock (m_Locker)
            {
                // A position out of range returns null rather than throwing.
                if (nPos >= 0 && nPos < m_Items.Count)
                {
                    item = m_Items[nPos];
                }
            }
            return item;
        }
        public bool insertArithm(int nPos, ArithmItem item)
        {
            item.Parent = this;
            lock (m_Locker)
            {
                // A position equal to Count appends the item; any other out-of-range position
                // returns false and leaves the list unchanged.
                if (nPos >= 0 && nPos <= m_Items.Count)
                {
                    m_Items.Insert(nPos, item);
                    return true;
                }
            }
            return false;
        }
        public void removeAt(int nPos)
        {
            lock (m_Locker)
            {
                if (nPos >= 0 && nPos < m_Items.Count)
                {
                    // The removed item's Parent is cleared; a position out of range is ignored.
                    m_Items[nPos].Parent = null;
                    m_Items.RemoveAt(nPos);
                }
            }
        }
        public void clear()
        {
            lock (m_Locker)
            {
                m_Items.Clear();
            }
        }
        /// <summary>
        /// 获取当前所有算法拷贝
        /// </summary>
        public ArithmItem[] Arithms
        {
            get
            {
                lock (m_Locker)
                {
                    return m_Items.ToArray();
                }
            }
        }

        /// <summary>
        /// 获取一个脚本中携带的数据池信息
        /// </summary>
        /// <param name="GroupArithmScript">脚本</param>
        /// <param name="dp">数据池</param>
        /// <returns>操作是否成功</returns>
        public static bool getDataPool(string GroupArithmScript, out DataPool.DataPool dp)
        {
            dp = null;
            // Only the ID tag is read; the items are neither parsed nor decoded.
            string strGroupID = ArithmGroup.getBody(GroupArithmScript, "<DataPoolID>", "</DataPoolID>");
            if (strGroupID.Length > 0)
            {
                dp = DataPool.DataPool.getInstance(strGroupID);
                return true;
            }
            else
            {
                LastError = "脚本中不包含数据池信息";
                return false;
            }
        }
        public static bool execute(string GroupArithmScript)
        {
            // arithmGroup is null only when decoding failed; a group that is already cached runs
            // its current items rather than the ones in this script.
            ArithmGroup.fromString(GroupArithmScript, out ArithmGroup arithmGroup, out string strError, false, true);
            if (arithmGroup != null)
                return arithmGroup.execute();

            LastError = strError;
            return false;
        }
        public bool execute()
        {
            // The lock is held for the whole run, so another thread that adds or removes items
            // waits until every step has finished.
            lock (m_Locker)
            {
                for (int i = 0; i < this.m_Items.Count; i++)
                {
                    ArithmItem item = m_Items[i];
                    if (item != null)
                    {
                        if (!item.Enable) continue;
                        ReturnMessage res = item.execute();
                        if (res.Success)
                        {
                            // "SKIP:n" moves the index by n and clamps it at 0, then i-- offsets
                            // the loop's i++. At i=2, "SKIP:3" gives 5, then 4, so the loop
                            // resumes at 5 and steps 3 and 4 are skipped. "SKIP:-5" at i=2 gives
                            // -3, then 0, then -1, so the run restarts at step 0. "SKIP:0" runs
                            // the same step again.
                            if (res.Message != null && res.Message.StartsWith("SKIP:"))
                            {
                                string[] result = res.Message.Split(':');
                                try
                                {
                                    int num = int.Parse(result[1]);
                                    i = i + num;
                                    if (i < 0)
                                    {
                                        i = 0;
                                    }
                                    i--;
                                }
                                catch (Exception)
                                {
                                    // A missing or non-numeric count, such as "SKIP:" or "SKIP:x",
                                    // is ignored and the run goes on with the next step.
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // The first failing step stops the run; the step's message and its
                            // index are stored in LastError, and later steps do not run.
                            LastError = res.Message + " 算法位置:" + i.ToString();
                            return false;
                        }
                    }
                    else
                    {
                        LastError = "算法为null，位置:" + i.ToString();
                        return false;
                    }
                }
            }
            return true;

        }
        /// <summary>
        /// 算法依赖的组件,启用的算法才被统计到
        /// </summary>
        public string[] NecessaryDlls
        {
            get
            {
                // Names are kept in order of first appearance, with duplicates dropped by exact,
                // case-sensitive match.
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                lock (this.m_Locker)
                {
                    for (int i = 0; i < this.m_Items.Count; i++)
                    {
                        ArithmItem item = this.m_Items[i];
                        // The Script class (Lua steps) has no DLL of its own, as 001's older copy skipped it.
                        if (item != null && item.Enable && item.ClassName.CompareTo("Script") != 0)
                        {
                            string text = item.ClassName + ".dll";
                            if (!list.Contains(text))
                            {
                                list.Add(text);
                            }
                        }
                    }
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// The pool is looked up by ID on every access rather than being stored in the group.
        /// </summary>
        public DataPool.DataPool DataAccess { get => DataPool.DataPool.getInstance(m_DataPoolID); }

    }
}
