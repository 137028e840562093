/*
 * Stores typed values under long IDs in pools shared across the process, one pool per string key
 * handed out by getInstance. Each pool keeps twenty-six separate stores, one per value type, each
 * with its own dictionary and lock, and reached through matching get, set, remove, Existed, All
 * and dump members. Every set method shares one ID counter with genID and pushes it past any ID it
 * stores, so genID does not return an ID already used explicitly. loadFromString rebuilds a pool
 * from tagged text: it empties all stores with dumpAll, cuts out each <InParam> block with
 * getAndRemoveBody and hands the parsed value to the matching set method. Picture entries differ
 * from the rest: replacing or dumping them also calls destroyBmp on the old pictures that are not
 * kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SysaLix.AlgorithmLib.DataType;

namespace SysaLix.AlgorithmLib.DataPool
{
    /// <summary>
    /// Every public member works on one type's store except loadFromString, dumpAll and genID. The
    /// stores, their locks and the ID counter all belong to the instance, so two pools obtained
    /// with different keys share nothing but the static registry.
    /// </summary>
    public class DataPool
    {
        /// <summary>
        /// Guards only the static registry s_mapDP. It is separate from each pool's own locks, so
        /// getInstance never waits on reads or writes inside a pool, and work inside a pool never
        /// waits on it.
        /// </summary>
        private static object s_locker = new object();
        /// <summary>
        /// One pool per string key, shared process-wide; getInstance hands out the same object for
        /// the same key.
        /// </summary>
        private static Dictionary<string, DataPool> s_mapDP = new Dictionary<string, DataPool>();
        /// <summary>
        /// Returns the next ID and then advances the counter. IDs start at 10000, and the set
        /// methods push the counter beyond any ID stored explicitly.
        /// </summary>
        public long genID() { lock (m_lockerForID) return m_ID++; }
        /// <summary>
        /// The next value genID hands out. There is one counter for all twenty-six stores, yet the
        /// same ID can still be stored under several types at once: setINT(5, ...) and setFLOAT(5,
        /// ...) make two separate entries, because each type has its own dictionary.
        /// </summary>
        private long m_ID = 10000;
        /// <summary>
        /// Used by genID and by the counter bump at the start of every set method. Each set method
        /// releases it before taking its type lock, so it is never held together with another lock.
        /// </summary>
        private object m_lockerForID = new object();
        /// <summary>
        /// The registry key this pool was created under; the private setter keeps it fixed after
        /// construction.
        /// </summary>
        public string ID { get; private set; } = "";
        /// <summary>
        /// One field serves every get method of every type, and it is written without a lock. A
        /// successful get leaves it as it was, so its text describes the latest failing get, which
        /// may have been on another type or another thread.
        /// </summary>
        public string LastError { get; set; } = "";
        /// <summary>
        /// One stored entry: the value boxed as object, plus its name and description. DataInfo is
        /// a struct, so the set methods read it, change the copy, and write it back to the
        /// dictionary.
        /// </summary>
        public struct DataInfo
        {
            /// <summary>
            /// Holds whatever the set method was given, boxed as object. Only a type's own set
            /// method writes to that type's dictionary, so the cast back in the matching get method
            /// always meets the type it expects.
            /// </summary>
            public object ins;
            /// <summary>
            /// Stays null when an entry is created with an empty or null Name. The get methods then
            /// copy that null into their Name output in place of the "" they assigned first.
            /// </summary>
            public string name;
            /// <summary>
            /// Null under the same rule as name. Once set, it only changes when a later set call
            /// passes a non-empty Describe.
            /// </summary>
            public string describe;
        }
        /// <summary>
        /// Private, so callers cannot build a pool outside the registry; the only way in is
        /// getInstance.
        /// </summary>
        private DataPool(string ID)
        { this.ID = ID; }
        /// <summary>
        /// Returns the pool for ID, creating it on first request. The lookup and the Add run under
        /// the lock, so two threads asking for a new ID do not add the same key twice, which
        /// Dictionary.Add would reject with an exception.
        /// </summary>
        public static DataPool getInstance(string ID)
        {
            // A null ID makes ContainsKey throw ArgumentNullException. The exception leaves the
            // lock block, which still releases s_locker.
            lock(s_locker)
            {
                // Entries are never removed from s_mapDP, so once created, a pool and everything
                // stored in it stay reachable for the life of the process. Keys compare with the
                // default ordinal comparer, so "a" and "A" name two different pools.
                if (!s_mapDP.ContainsKey(ID))
                    s_mapDP.Add(ID, new DataPool(ID));
                // The return happens under the lock, so every caller gets the pool added by
                // whichever caller arrived first.
                return s_mapDP[ID];
            }
        }
        /// <summary>
        /// Cuts the first strHeadTag...strTailTag block out of str and returns the text between the
        /// tags. For example, with str = "&lt;ID&gt;7&lt;/ID&gt;&lt;Name&gt;a&lt;/Name&gt;" and
        /// tags "&lt;ID&gt;" and "&lt;/ID&gt;", the head is at 0 and the tail at 5. The value is
        /// Substring(4, 5-0-4=1) = "7", and Remove(0, 5-0+5=10) leaves
        /// "&lt;Name&gt;a&lt;/Name&gt;". If either tag is missing, or the first tail comes before
        /// the first head, it returns "" and str is left unchanged.
        /// </summary>
        private string getAndRemoveBody(ref string str,string strHeadTag, string strTailTag)
        {
            // Stays "" unless both tags are found in order. An empty body between adjacent tags
            // also yields "", so callers cannot tell "<A></A>" apart from a missing block.
            string Value = "";
            // Both searches start at index 0, so the tail found is the first one in the whole
            // string, not the first one after the head. With nested tags of the same name, say
            // "<A>x<A>y</A>z</A>", the head is at 0 and the tail at 8. The value is then "x<A>y"
            // and the string left is "z</A>".
            int iHeadPos = str.IndexOf(strHeadTag);
            int iTailPos = str.IndexOf(strTailTag);
            // IndexOf returns -1 when a tag is absent, so iHeadPos >= 0 and iHeadPos < iTailPos
            // together require both tags to be present, with the head first.
            if (iHeadPos < iTailPos && iHeadPos >= 0 && iTailPos < str.Length)
            {
                // The start skips the head tag itself, and the length runs up to the start of the
                // tail tag, so neither tag appears in Value.
                Value = str.Substring(iHeadPos + strHeadTag.Length, iTailPos - iHeadPos - strHeadTag.Length);
                // Only the first block, tags included, is cut out. Any text before the head stays
                // in str, so stray text between blocks does not end the parsing loop in
                // loadFromString.
                str = str.Remove(iHeadPos, iTailPos - iHeadPos + strTailTag.Length);
            }
            return Value;
        }
        /// <summary>
        /// Replaces the whole pool with the entries held in str. Each &lt;InParam&gt; block gives
        /// one entry through its &lt;Type&gt;, &lt;ID&gt;, &lt;Name&gt;, &lt;Describe&gt; and
        /// &lt;Value&gt; tags.
        /// </summary>
        public void loadFromString(string str)
        {
            // The pool is cleared before parsing, so any entry not in str is gone afterwards, and
            // pictures held before the call have their bitmaps released.
            dumpAll(); while (true)
            {
                // Each pass consumes the first remaining <InParam> block, so the loop moves
                // forward through str until no block is left.
                string strBody = getAndRemoveBody(ref str, "<InParam>", "</InParam>");
                // The loop also stops at an <InParam> block with nothing between its tags; blocks
                // after it are not read.
                if (strBody.Length <= 0) break;
                // A failure in one block, such as a non-numeric ID, skips that entry and moves on
                // to the next block.
                try
                {
                    // The sub-tags are taken out of strBody in turn; a sub-tag that is absent
                    // yields "".
                    string _type = getAndRemoveBody(ref strBody, "<Type>", "</Type>");
                    // Each sub-tag is looked up in the whole remaining body, so the five sub-tags
                    // may come in any order within a block. If one appears twice, only its first
                    // pair is read and the second is left unused.
                    string _id = getAndRemoveBody(ref strBody, "<ID>", "</ID>");
                    string _name = getAndRemoveBody(ref strBody, "<Name>", "</Name>");
                    // Describe is optional: when absent, _desc is "" and a new entry keeps no
                    // description.
                    string _desc = getAndRemoveBody(ref strBody, "<Describe>", "</Describe>");
                    // Value is passed on as raw text; its format is whatever the Convertor method
                    // or Picture.loadFromFile chosen below accepts.
                    string _value = getAndRemoveBody(ref strBody, "<Value>", "</Value>");
                    // Convert.ToInt64 throws on an empty or non-numeric ID, which drops this entry
                    // through the catch below.
                    long returnid = Convert.ToInt64(_id);
                    // A Type text that matches no case adds nothing.
                    switch (_type)
                    {
                        // The case match is an exact string comparison, so "int" or " INT" picks
                        // no case. As a trace, the block
                        // <Type>INT</Type><ID>5</ID><Name>a</Name><Value>...</Value> has no
                        // Describe, so setINT(5, val, "a", "") makes a new entry named "a" with
                        // its description left null.
                        case "INT":
                            {
                                INT val = new INT();
                                // val is passed as out, so the converter must assign it; the new
                                // INT() above only gives the local a value before the call.
                                Convertor.String2INT(_value, out val);
                                // If a later block in the same string has the same Type and ID, it
                                // replaces the value but keeps the first block's name. It changes
                                // the description only when its own Describe is non-empty.
                                setINT(returnid, val, _name, _desc);
                            }
                            break;
                        // Each plural case parses the whole Value into a single entry under one
                        // ID; a list in Value does not make one entry per element.
                        case "INTs":
                            {
                                INTs val = new INTs();
                                Convertor.String2INTs(_value, out val);
                                // Every set call here also raises m_ID past the loaded ID, and
                                // dumpAll never lowers it. So after loading IDs 3 and 12000 with
                                // the counter at 10000, genID returns 12001.
                                setINTs(returnid, val, _name, _desc);
                            }
                            break;
                        case "FLOAT":
                            {
                                FLOAT val = new FLOAT();
                                Convertor.String2FLOAT(_value, out val);
                                setFLOAT(returnid, val, _name, _desc);
                            }
                            break;
                        case "FLOATs":
                            {
                                FLOATs val = new FLOATs();
                                Convertor.String2FLOATs(_value, out val);
                                setFLOATs(returnid, val, _name, _desc);
                            }
                            break;
                        case "DOUBLE":
                            {
                                DOUBLE val = new DOUBLE();
                                Convertor.String2DOUBLE(_value, out val);
                                setDOUBLE(returnid, val, _name, _desc);
                            }
                            break;
                        case "DOUBLEs":
                            {
                                DOUBLEs val = new DOUBLEs();
                                Convertor.String2DOUBLEs(_value, out val);
                                setDOUBLEs(returnid, val, _name, _desc);
                            }
                            break;
                        case "BOOL":
                            {
                                BOOL val = new BOOL();
                                Convertor.String2BOOL(_value, out val);
                                setBOOL(returnid, val, _name, _desc);
                            }
                            break;
                        case "BOOLs":
                            {
                                BOOLs val = new BOOLs();
                                Convertor.String2BOOLs(_value, out val);
                                setBOOLs(returnid, val, _name, _desc);
                            }
                            break;
                        case "STRING":
                            {
                                STRING val = new STRING();
                                Convertor.String2STRING(_value, out val);
                                // setSTRING turns a null v into "", so a converter that leaves v
                                // null still stores an empty string.
                                setSTRING(returnid, val, _name, _desc);
                            }
                            break;
                        case "STRINGs":
                            {
                                STRINGs val = new STRINGs();
                                Convertor.String2STRINGs(_value, out val);
                                // Likewise, setSTRINGs stores an empty array when the parsed v is
                                // null.
                                setSTRINGs(returnid, val, _name, _desc);
                            }
                            break;
                        case "PointLF":
                            {
                                PointLF val = new PointLF();
                                Convertor.String2PointLF(_value, out val);
                                setPointLF(returnid, val, _name, _desc);
                            }
                            break;
                        case "PointLFs":
                            {
                                // Array types start as empty arrays; the converter replaces them
                                // through ref.
                                PointLF[] val = new PointLF[0];
                                Convertor.String2PointLFs(_value, out val);
                                setPointLFs(returnid, val, _name, _desc);
                            }
                            break;
                        case "Line":
                            {
                                Line val = new Line();
                                Convertor.String2Line(_value, out val);
                                setLine(returnid, val, _name, _desc);
                            }
                            break;
                        case "Lines":
                            {
                                Line[] val = new Line[0];
                                Convertor.String2Lines(_value, out val);
                                setLines(returnid, val, _name, _desc);
                            }
                            break;
                        case "Path":
                            {
                                Path val = new Path();
                                Convertor.String2Path(_value, out val);
                                setPath(returnid, val, _name, _desc);
                            }
                            break;
                        case "Paths":
                            {
                                Path[] val = new Path[0];
                                Convertor.String2Paths(_value, out val);
                                setPaths(returnid, val, _name, _desc);
                            }
                            break;
                        case "Poly":
                            {
                                Poly val = new Poly();
                                Convertor.String2Poly(_value, out val);
                                setPoly(returnid, val, _name, _desc);
                            }
                            break;
                        case "Polys":
                            {
                                Poly[] val = new Poly[0];
                                Convertor.String2Polys(_value, out val);
                                setPolys(returnid, val, _name, _desc);
                            }
                            break;
                        case "Rect":
                            {
                                Rect val = new Rect();
                                Convertor.String2Rect(_value, out val);
                                setRect(returnid, val, _name, _desc);
                            }
                            break;
                        case "Rects":
                            {
                                Rect[] val = new Rect[0];
                                Convertor.String2Rects(_value, out val);
                                setRects(returnid, val, _name, _desc);
                            }
                            break;
                        case "Circle":
                            {
                                Circle val = new Circle();
                                Convertor.String2Circle(_value, out val);
                                setCircle(returnid, val, _name, _desc);
                            }
                            break;
                        case "Circles":
                            {
                                Circle[] val = new Circle[0];
                                Convertor.String2Circles(_value, out val);
                                setCircles(returnid, val, _name, _desc);
                            }
                            break;
                        case "Ring":
                            {
                                Ring val = new Ring();
                                Convertor.String2Ring(_value, out val);
                                setRing(returnid, val, _name, _desc);
                            }
                            break;
                        case "Rings":
                            {
                                Ring[] val = new Ring[0];
                                Convertor.String2Rings(_value, out val);
                                setRings(returnid, val, _name, _desc);
                            }
                            break;
                        case "Picture":
                            {
                                Picture val = new Picture();
                                // For Picture, Value is treated as a file path and the image is
                                // loaded from it.
                                val.loadFromFile(_value);
                                // loadFromFile is called as a statement, so the picture is stored
                                // unless loadFromFile throws. If it throws, the catch below skips
                                // the entry.
                                setPicture(returnid, val, _name, _desc);
                            }
                            break;
                        case "Pictures":
                            {
                                // For Pictures, Value holds several file paths separated by '|'.
                                // For example, "a.bmp|b.bmp" gives two pictures, in that order.
                                string[] imgs = _value.Split('|');
                                Picture[] pics = new Picture[imgs.Length];
                                for (int i = 0; i < imgs.Length; ++i)
                                {
                                    pics[i] = new Picture();
                                    // Each picture loads its own path. If one load throws, the
                                    // catch below skips the whole entry and none of these pictures
                                    // are stored.
                                    pics[i].loadFromFile(imgs[i]);
                                }
                                // A Pictures entry with this ID can only exist already from an
                                // earlier block of the same string, because dumpAll cleared the
                                // pool first. In that case setPictures releases the old pictures
                                // that are not carried over.
                                setPictures(returnid, pics, _name, _desc);
                            }
                            break;
                    }
                }
                catch (Exception)
                {   }
            }
        }
        /// <summary>
        /// Copies the keys into a new array, so later sets and removes do not change it. The read
        /// takes no lock, and the keys come in the dictionary's enumeration order, not sorted.
        /// </summary>
        public long[] AllINT
        { get { return m_mapINT.Keys.ToArray(); } }
        /// <summary>
        /// Reads the entry stored under ID. The out values are filled with defaults first, so they
        /// are assigned even when the method returns false. In that case LastError explains why:
        /// the ID is below 1, or there is no entry.
        /// </summary>
        public bool getINT(long ID, out INT Val, out string Name, out string Describe)
        {
            Val = new INT();
            Name = "";
            Describe = "";
            // Valid IDs start at 1; the set methods silently ignore anything lower.
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            // The existence check and the read sit under one lock, so a removeINT on another
            // thread cannot drop the entry between them.
            lock (m_lockerForINT)
            {
                if (!m_mapINT.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                // info is a copy of the stored struct, so nothing done to it here could change the
                // pool.
                DataInfo info = m_mapINT[ID];
                Val = (INT)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        /// <summary>
        /// Adds or replaces the entry under ID. On a new entry, an empty or null Name or Describe
        /// leaves that field unset. On an existing entry, the value is always replaced, the name is
        /// only filled in if none is stored yet, and the description is replaced only by a
        /// non-empty one.
        /// </summary>
        public void setINT(long ID, INT Val, string Name = "", string Describe = "")
        {
            // IDs below 1 are dropped silently: nothing is stored and LastError is not set, unlike
            // in the get methods.
            if (ID < 1) return;
            // This keeps genID from later handing out an ID that was set explicitly. For example,
            // with m_ID at 10000, setINT(20000, ...) moves it to 20001, and setINT(10000, ...) to
            // 10001.
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForINT)
            {
                if (!m_mapINT.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    // Add cannot hit a duplicate key here, because ContainsKey was checked under
                    // the same lock.
                    m_mapINT.Add(ID, info);
                    return;
                }
                // Worked case: with stored name "a" and description "x", setINT(ID, v, "b", "")
                // stores v and keeps "a" and "x". With no stored name, setINT(ID, v, "", "y") sets
                // the name to "" and the description to "y".
                DataInfo oriInfo = m_mapINT[ID];
                oriInfo.ins = Val;
                // A stored name stays in place: later calls can set a name only while the entry
                // has none.
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                // Passing an empty Describe keeps the old description.
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                // oriInfo is a struct copy, so without this write-back the changes would be lost.
                m_mapINT[ID] = oriInfo;
            }
        }
        /// <summary>
        /// Removing an ID that is not present does nothing.
        /// </summary>
        public void removeINT(long ID)
        {
            lock (m_lockerForINT)
            {
                // Removing does not touch m_ID, so genID will not hand this ID out again. A later
                // setINT with the same ID makes a fresh entry that takes a new name.
                if (m_mapINT.ContainsKey(ID)) m_mapINT.Remove(ID);
            }
        }
        /// <summary>
        /// Reads the dictionary without taking m_lockerForINT.
        /// </summary>
        public bool INTExisted(long ID)
        {
            return m_mapINT.ContainsKey(ID);
        }
        /// <summary>
        /// Keys of the INTs store only. An ID listed here may also be listed by AllINT, since the
        /// two stores are separate.
        /// </summary>
        public long[] AllINTs
        { get { return m_mapINTs.Keys.ToArray(); } }
        /// <summary>
        /// For array-backed types, the default output wraps an empty array rather than null, so
        /// callers can read .v on failure.
        /// </summary>
        public bool getINTs(long ID, out INTs Val, out string Name, out string Describe)
        {
            Val = new INTs();
            Val.v = new int[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForINTs)
            {
                if (!m_mapINTs.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapINTs[ID];
                // setINTs stores v as given, null included. Only the STRING and STRINGs setters
                // replace a null v, so a stored v can be null here despite the empty default
                // above.
                Val = (INTs)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setINTs(long ID, INTs Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            // The counter only grows: an ID below m_ID leaves it as it is, for example setINTs(42,
            // ...) with m_ID at 10000.
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForINTs)
            {
                if (!m_mapINTs.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapINTs.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapINTs[ID];
                oriInfo.ins = Val;
                if (oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                // The write-back happens under the lock, so a concurrent getINTs sees either the
                // whole old entry or the whole new one.
                m_mapINTs[ID] = oriInfo;
            }
        }
        public void removeINTs(long ID)
        {
            lock (m_lockerForINTs)
            {
                // After removal the ID is free in this store, so a later setINTs treats it as new
                // and takes its name again.
                if (m_mapINTs.ContainsKey(ID)) m_mapINTs.Remove(ID);
            }
        }
        public bool INTsExisted(long ID)
        {
            // Accepts IDs below 1 and simply returns false for them, since no set method stores
            // such IDs.
            return m_mapINTs.ContainsKey(ID);
        }
        /// <summary>
        /// Each access copies all keys again, so reading it inside a loop repeats the copy on every
        /// pass.
        /// </summary>
        public long[] AllFLOAT
        { get { return m_mapFLOAT.Keys.ToArray(); } }
        /// <summary>
        /// On failure Val is just new FLOAT(), which looks like a stored default value; the bool
        /// result, not Val, tells whether the ID was found.
        /// </summary>
        public bool getFLOAT(long ID, out FLOAT Val, out string Name, out string Describe)
        {
            Val = new FLOAT();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForFLOAT)
            {
                if (!m_mapFLOAT.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapFLOAT[ID];
                Val = (FLOAT)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setFLOAT(long ID, FLOAT Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            // With m_ID at 10000, setFLOAT(9999, ...) leaves it at 10000, so genID still returns
            // 10000 next and 10001 after that.
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForFLOAT)
            {
                if (!m_mapFLOAT.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapFLOAT.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapFLOAT[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapFLOAT[ID] = oriInfo;
            }
        }
        public void removeFLOAT(long ID)
        {
            lock (m_lockerForFLOAT)
            {
                if (m_mapFLOAT.ContainsKey(ID)) m_mapFLOAT.Remove(ID);
            }
        }
        public bool FLOATExisted(long ID)
        {
            // The answer can be out of date as soon as it returns, since no lock is held; getFLOAT
            // reports a missing entry on its own anyway.
            return m_mapFLOAT.ContainsKey(ID);
        }
        public long[] AllFLOATs
        { get { return m_mapFLOATs.Keys.ToArray(); } }
        /// <summary>
        /// The failure default has v set to an empty Single array, so code that loops over Val.v
        /// runs zero times.
        /// </summary>
        public bool getFLOATs(long ID, out FLOATs Val, out string Name, out string Describe)
        {
            Val = new FLOATs();
            Val.v = new Single[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForFLOATs)
            {
                if (!m_mapFLOATs.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapFLOATs[ID];
                Val = (FLOATs)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setFLOATs(long ID, FLOATs Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForFLOATs)
            {
                if (!m_mapFLOATs.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapFLOATs.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapFLOATs[ID];
                oriInfo.ins = Val;
                if (oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapFLOATs[ID] = oriInfo;
            }
        }
        public void removeFLOATs(long ID)
        {
            lock (m_lockerForFLOATs)
            {
                // After removal, FLOATsExisted returns false and getFLOATs fails with LastError
                // set to the missing-ID text.
                if (m_mapFLOATs.ContainsKey(ID)) m_mapFLOATs.Remove(ID);
            }
        }
        public bool FLOATsExisted(long ID)
        {
            return m_mapFLOATs.ContainsKey(ID);
        }
        public long[] AllDOUBLE
        { get { return m_mapDOUBLE.Keys.ToArray(); } }
        /// <summary>
        /// The ID range test runs before the lock is taken, so a call with an ID below 1 never
        /// waits on m_lockerForDOUBLE.
        /// </summary>
        public bool getDOUBLE(long ID, out DOUBLE Val, out string Name, out string Describe)
        {
            Val = new DOUBLE();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForDOUBLE)
            {
                if (!m_mapDOUBLE.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapDOUBLE[ID];
                Val = (DOUBLE)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        /// <summary>
        /// Name and Describe default to "", which leaves a new entry's fields null and an existing
        /// entry's description untouched.
        /// </summary>
        public void setDOUBLE(long ID, DOUBLE Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForDOUBLE)
            {
                if (!m_mapDOUBLE.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapDOUBLE.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapDOUBLE[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapDOUBLE[ID] = oriInfo;
            }
        }
        public void removeDOUBLE(long ID)
        {
            lock (m_lockerForDOUBLE)
            {
                if (m_mapDOUBLE.ContainsKey(ID)) m_mapDOUBLE.Remove(ID);
            }
        }
        public bool DOUBLEExisted(long ID)
        {
            return m_mapDOUBLE.ContainsKey(ID);
        }
        public long[] AllDOUBLEs
        { get { return m_mapDOUBLEs.Keys.ToArray(); } }
        /// <summary>
        /// Fails with v set to an empty Double array rather than null.
        /// </summary>
        public bool getDOUBLEs(long ID, out DOUBLEs Val, out string Name, out string Describe)
        {
            Val = new DOUBLEs();
            Val.v = new Double[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForDOUBLEs)
            {
                if (!m_mapDOUBLEs.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapDOUBLEs[ID];
                Val = (DOUBLEs)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setDOUBLEs(long ID, DOUBLEs Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForDOUBLEs)
            {
                if (!m_mapDOUBLEs.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapDOUBLEs.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapDOUBLEs[ID];
                oriInfo.ins = Val;
                if (oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapDOUBLEs[ID] = oriInfo;
            }
        }
        public void removeDOUBLEs(long ID)
        {
            lock (m_lockerForDOUBLEs)
            {
                if (m_mapDOUBLEs.ContainsKey(ID)) m_mapDOUBLEs.Remove(ID);
            }
        }
        public bool DOUBLEsExisted(long ID)
        {
            return m_mapDOUBLEs.ContainsKey(ID);
        }
        public long[] AllBOOL
        { get { return m_mapBOOL.Keys.ToArray(); } }
        /// <summary>
        /// Same steps as getINT: defaults first, then the range test, then the lookup under
        /// m_lockerForBOOL.
        /// </summary>
        public bool getBOOL(long ID, out BOOL Val, out string Name, out string Describe)
        {
            Val = new BOOL();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForBOOL)
            {
                if (!m_mapBOOL.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapBOOL[ID];
                Val = (BOOL)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setBOOL(long ID, BOOL Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForBOOL)
            { 
                if (!m_mapBOOL.ContainsKey(ID))
                { 
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapBOOL.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapBOOL[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0) 
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapBOOL[ID] = oriInfo;
            }
        }
        public void removeBOOL(long ID)
        {
            lock (m_lockerForBOOL)
            {
                if (m_mapBOOL.ContainsKey(ID)) m_mapBOOL.Remove(ID);
            }
        }
        public bool BOOLExisted(long ID)
        {
            return m_mapBOOL.ContainsKey(ID);
        }
        public long[] AllBOOLs
        { get { return m_mapBOOLs.Keys.ToArray(); } }
        public bool getBOOLs(long ID, out BOOLs Val, out string Name, out string Describe)
        {
            Val = new BOOLs();
            // On failure v is an empty bool array rather than null.
            Val.v = new bool[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForBOOLs)
            {
                if (!m_mapBOOLs.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapBOOLs[ID];
                Val = (BOOLs)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setBOOLs(long ID, BOOLs Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForBOOLs)
            { 
                if (!m_mapBOOLs.ContainsKey(ID))
                { 
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapBOOLs.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapBOOLs[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0) 
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapBOOLs[ID] = oriInfo;
            }
        }
        public void removeBOOLs(long ID)
        {
            lock (m_lockerForBOOLs)
            {
                if (m_mapBOOLs.ContainsKey(ID)) m_mapBOOLs.Remove(ID);
            }
        }
        public bool BOOLsExisted(long ID)
        {
            return m_mapBOOLs.ContainsKey(ID);
        }
        public long[] AllSTRING
        { get { return m_mapSTRING.Keys.ToArray(); } }
        public bool getSTRING(long ID, out STRING Val, out string Name, out string Describe)
        {
            Val = new STRING();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForSTRING)
            {
                if (!m_mapSTRING.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapSTRING[ID];
                Val = (STRING)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setSTRING(long ID, STRING Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            // A null text is stored as "", so readers of v never meet null.
            if (Val.v == null) Val.v = "";
            lock (m_lockerForSTRING)
            {
                if (!m_mapSTRING.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapSTRING.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapSTRING[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapSTRING[ID] = oriInfo;
            }
        }
        public void removeSTRING(long ID)
        {
            lock (m_lockerForSTRING)
            {
                if (m_mapSTRING.ContainsKey(ID)) m_mapSTRING.Remove(ID);
            }
        }
        public bool STRINGExisted(long ID)
        {
            return m_mapSTRING.ContainsKey(ID);
        }
        public long[] AllSTRINGs
        { get { return m_mapSTRINGs.Keys.ToArray(); } }
        public bool getSTRINGs(long ID, out STRINGs Val, out string Name, out string Describe)
        {
            Val = new STRINGs();
            // On failure v is an empty String array rather than null, the same shape setSTRINGs
            // stores for a null v.
            Val.v = new String[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForSTRINGs)
            {
                if (!m_mapSTRINGs.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapSTRINGs[ID];
                Val = (STRINGs)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setSTRINGs(long ID, STRINGs Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            // A null array is stored as an empty one.
            if (Val.v == null) Val.v = new string[0];
            // The null check above comes before this counter bump, the reverse of setSTRING; the
            // two steps do not depend on each other.
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForSTRINGs)
            {
                if (!m_mapSTRINGs.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapSTRINGs.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapSTRINGs[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapSTRINGs[ID] = oriInfo;
            }
        }
        public void removeSTRINGs(long ID)
        {
            lock (m_lockerForSTRINGs)
            {
                if (m_mapSTRINGs.ContainsKey(ID)) m_mapSTRINGs.Remove(ID);
            }
        }
        public bool STRINGsExisted(long ID)
        {
            return m_mapSTRINGs.ContainsKey(ID);
        }
        /// <summary>
        /// Keys of the single-point store; arrays of PointLF have their own store, listed by
        /// AllPointLFs.
        /// </summary>
        public long[] AllPointLF
        { get { return m_mapPointLF.Keys.ToArray(); } }
        public bool getPointLF(long ID, out PointLF Val, out string Name, out string Describe)
        {
            // A failed lookup gives a plain new PointLF().
            Val = new PointLF();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPointLF)
            {
                if (!m_mapPointLF.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPointLF[ID];
                Val = (PointLF)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setPointLF(long ID, PointLF Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPointLF)
            {
                if (!m_mapPointLF.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPointLF.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapPointLF[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPointLF[ID] = oriInfo;
            }
        }
        public void removePointLF(long ID)
        {
            lock (m_lockerForPointLF)
            {
                if (m_mapPointLF.ContainsKey(ID)) m_mapPointLF.Remove(ID);
            }
        }
        public bool PointLFExisted(long ID)
        {
            return m_mapPointLF.ContainsKey(ID);
        }
        public long[] AllPointLFs
        { get { return m_mapPointLFs.Keys.ToArray(); } }
        public bool getPointLFs(long ID, out PointLF[] Val, out string Name, out string Describe)
        {
            // Unlike the INTs-style getters, the array types from here on are plain arrays. The
            // failure default is therefore an empty PointLF array, not a wrapper with a v field.
            Val = new PointLF[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPointLFs)
            {
                if (!m_mapPointLFs.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPointLFs[ID];
                // The array stored in the pool is returned itself, not copied, so changes made by
                // the caller show up in the pool.
                Val = (PointLF[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setPointLFs(long ID, PointLF[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPointLFs)
            {
                if (!m_mapPointLFs.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    // Val is stored as the caller's own array, so editing its elements after this
                    // call also changes the stored entry.
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPointLFs.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapPointLFs[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPointLFs[ID] = oriInfo;
            }
        }
        public void removePointLFs(long ID)
        {
            lock (m_lockerForPointLFs)
            {
                // After removal, setPointLFs with this ID adds a new entry and takes its name
                // again.
                if (m_mapPointLFs.ContainsKey(ID)) m_mapPointLFs.Remove(ID);
            }
        }
        public bool PointLFsExisted(long ID)
        {
            return m_mapPointLFs.ContainsKey(ID);
        }
        public long[] AllLine
        { get { return m_mapLine.Keys.ToArray(); } }
        public bool getLine(long ID, out Line Val, out string Name, out string Describe)
        {
            // start and end are set explicitly, so a failed lookup still returns a Line with both
            // points assigned.
            Val = new Line();
            Val.start = new PointLF();
            Val.end = new PointLF();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForLine)
            {
                if (!m_mapLine.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapLine[ID];
                // A found Line is returned as stored, so its start and end are whatever setLine
                // was given.
                Val = (Line)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setLine(long ID, Line Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForLine)
            {
                if (!m_mapLine.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapLine.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapLine[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapLine[ID] = oriInfo;
            }
        }
        public void removeLine(long ID)
        {
            lock (m_lockerForLine)
            {
                if (m_mapLine.ContainsKey(ID)) m_mapLine.Remove(ID);
            }
        }
        public bool LineExisted(long ID)
        {
            return m_mapLine.ContainsKey(ID);
        }
        public long[] AllLines
        { get { return m_mapLines.Keys.ToArray(); } }
        public bool getLines(long ID, out Line[] Val, out string Name, out string Describe)
        {
            Val = new Line[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForLines)
            {
                if (!m_mapLines.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapLines[ID];
                // Like getPointLFs, this hands back the stored array itself.
                Val = (Line[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setLines(long ID, Line[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForLines)
            {
                if (!m_mapLines.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    // Stored by reference, as with setPointLFs.
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapLines.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapLines[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapLines[ID] = oriInfo;
            }
        }
        public void removeLines(long ID)
        {
            lock (m_lockerForLines)
            {
                if (m_mapLines.ContainsKey(ID)) m_mapLines.Remove(ID);
            }
        }
        public bool LinesExisted(long ID)
        {
            return m_mapLines.ContainsKey(ID);
        }
        public long[] AllPath
        { get { return m_mapPath.Keys.ToArray(); } }
        public bool getPath(long ID, out Path Val, out string Name, out string Describe)
        {
            Val = new Path();
            // Failure gives a Path whose verts is an empty PointLF array, so verts.Length is 0.
            Val.verts = new PointLF[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPath)
            {
                if (!m_mapPath.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPath[ID];
                Val = (Path)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setPath(long ID, Path Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPath)
            {
                if (!m_mapPath.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPath.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapPath[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPath[ID] = oriInfo;
            }
        }
        public void removePath(long ID)
        {
            lock (m_lockerForPath)
            {
                if (m_mapPath.ContainsKey(ID)) m_mapPath.Remove(ID);
            }
        }
        public bool PathExisted(long ID)
        {
            return m_mapPath.ContainsKey(ID);
        }
        public long[] AllPaths
        { get { return m_mapPaths.Keys.ToArray(); } }
        public bool getPaths(long ID, out Path[] Val, out string Name, out string Describe)
        {
            Val = new Path[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPaths)
            {
                if (!m_mapPaths.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPaths[ID];
                // The stored Path array is returned itself, so assigning to its slots replaces
                // paths inside the pool.
                Val = (Path[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setPaths(long ID, Path[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPaths)
            {
                if (!m_mapPaths.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPaths.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapPaths[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPaths[ID] = oriInfo;
            }
        }
        public void removePaths(long ID)
        {
            lock (m_lockerForPaths)
            {
                if (m_mapPaths.ContainsKey(ID)) m_mapPaths.Remove(ID);
            }
        }
        public bool PathsExisted(long ID)
        {
            return m_mapPaths.ContainsKey(ID);
        }
        public long[] AllPoly
        { get { return m_mapPoly.Keys.ToArray(); } }
        public bool getPoly(long ID, out Poly Val, out string Name, out string Describe)
        {
            Val = new Poly();
            // Same failure default as getPath: verts is an empty PointLF array.
            Val.verts = new PointLF[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPoly)
            {
                if (!m_mapPoly.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPoly[ID];
                Val = (Poly)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setPoly(long ID, Poly Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPoly)
            {
                if (!m_mapPoly.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPoly.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapPoly[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPoly[ID] = oriInfo;
            }
        }
        public void removePoly(long ID)
        {
            lock (m_lockerForPoly)
            {
                if (m_mapPoly.ContainsKey(ID)) m_mapPoly.Remove(ID);
            }
        }
        public bool PolyExisted(long ID)
        {
            return m_mapPoly.ContainsKey(ID);
        }
        public long[] AllPolys
        { get { return m_mapPolys.Keys.ToArray(); } }
        public bool getPolys(long ID, out Poly[] Val, out string Name, out string Describe)
        {
            Val = new Poly[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPolys)
            {
                if (!m_mapPolys.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPolys[ID];
                Val = (Poly[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setPolys(long ID, Poly[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPolys)
            {
                if (!m_mapPolys.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    // Stored by reference, so later edits to the caller's array show up in the
                    // pool.
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPolys.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapPolys[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPolys[ID] = oriInfo;
            }
        }
        public void removePolys(long ID)
        {
            lock (m_lockerForPolys)
            {
                if (m_mapPolys.ContainsKey(ID)) m_mapPolys.Remove(ID);
            }
        }
        public bool PolysExisted(long ID)
        {
            return m_mapPolys.ContainsKey(ID);
        }
        public long[] AllRect
        { get { return m_mapRect.Keys.ToArray(); } }
        public bool getRect(long ID, out Rect Val, out string Name, out string Describe)
        {
            // Only new Rect() is assigned here. Unlike getLine and getCircle, no member is filled
            // in, so a failed lookup gives Rect's own defaults.
            Val = new Rect();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForRect)
            {
                if (!m_mapRect.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapRect[ID];
                Val = (Rect)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setRect(long ID, Rect Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForRect)
            {
                if (!m_mapRect.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapRect.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapRect[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapRect[ID] = oriInfo;
            }
        }
        public void removeRect(long ID)
        {
            lock (m_lockerForRect)
            {
                if (m_mapRect.ContainsKey(ID)) m_mapRect.Remove(ID);
            }
        }
        public bool RectExisted(long ID)
        {
            return m_mapRect.ContainsKey(ID);
        }
        public long[] AllRects
        { get { return m_mapRects.Keys.ToArray(); } }
        public bool getRects(long ID, out Rect[] Val, out string Name, out string Describe)
        {
            Val = new Rect[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForRects)
            {
                if (!m_mapRects.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapRects[ID];
                Val = (Rect[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setRects(long ID, Rect[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForRects)
            {
                if (!m_mapRects.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapRects.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapRects[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapRects[ID] = oriInfo;
            }
        }
        public void removeRects(long ID)
        {
            lock (m_lockerForRects)
            {
                if (m_mapRects.ContainsKey(ID)) m_mapRects.Remove(ID);
            }
        }
        public bool RectsExisted(long ID)
        {
            return m_mapRects.ContainsKey(ID);
        }
        public long[] AllCircle
        { get { return m_mapCircle.Keys.ToArray(); } }
        public bool getCircle(long ID, out Circle Val, out string Name, out string Describe)
        {
            Val = new Circle();
            // center is set explicitly, so a failed lookup still returns a Circle with its center
            // assigned.
            Val.center = new PointLF();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForCircle)
            {
                if (!m_mapCircle.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapCircle[ID];
                Val = (Circle)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setCircle(long ID, Circle Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForCircle)
            {
                if (!m_mapCircle.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapCircle.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapCircle[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapCircle[ID] = oriInfo;
            }
        }
        public void removeCircle(long ID)
        {
            lock (m_lockerForCircle)
            {
                if (m_mapCircle.ContainsKey(ID)) m_mapCircle.Remove(ID);
            }
        }
        public bool CircleExisted(long ID)
        {
            return m_mapCircle.ContainsKey(ID);
        }
        public long[] AllCircles
        { get { return m_mapCircles.Keys.ToArray(); } }
        public bool getCircles(long ID, out Circle[] Val, out string Name, out string Describe)
        {
            Val = new Circle[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForCircles)
            {
                if (!m_mapCircles.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapCircles[ID];
                Val = (Circle[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setCircles(long ID, Circle[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForCircles)
            {
                if (!m_mapCircles.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapCircles.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapCircles[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapCircles[ID] = oriInfo;
            }
        }
        public void removeCircles(long ID)
        {
            lock (m_lockerForCircles)
            {
                if (m_mapCircles.ContainsKey(ID)) m_mapCircles.Remove(ID);
            }
        }
        public bool CirclesExisted(long ID)
        {
            return m_mapCircles.ContainsKey(ID);
        }
        public long[] AllRing
        { get { return m_mapRing.Keys.ToArray(); } }
        public bool getRing(long ID, out Ring Val, out string Name, out string Describe)
        {
            Val = new Ring();
            // As in getCircle, center gets a fresh PointLF on failure.
            Val.center = new PointLF();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForRing)
            {
                if (!m_mapRing.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapRing[ID];
                Val = (Ring)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setRing(long ID, Ring Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForRing)
            {
                if (!m_mapRing.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapRing.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapRing[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapRing[ID] = oriInfo;
            }
        }
        public void removeRing(long ID)
        {
            lock (m_lockerForRing)
            {
                if (m_mapRing.ContainsKey(ID)) m_mapRing.Remove(ID);
            }
        }
        public bool RingExisted(long ID)
        {
            return m_mapRing.ContainsKey(ID);
        }
        public long[] AllRings
        { get { return m_mapRings.Keys.ToArray(); } }
        public bool getRings(long ID, out Ring[] Val, out string Name, out string Describe)
        {
            Val = new Ring[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForRings)
            {
                if (!m_mapRings.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapRings[ID];
                Val = (Ring[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        public void setRings(long ID, Ring[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForRings)
            {
                if (!m_mapRings.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapRings.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapRings[ID];
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0)
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapRings[ID] = oriInfo;
            }
        }
        public void removeRings(long ID)
        {
            lock (m_lockerForRings)
            {
                if (m_mapRings.ContainsKey(ID)) m_mapRings.Remove(ID);
            }
        }
        public bool RingsExisted(long ID)
        {
            return m_mapRings.ContainsKey(ID);
        }
        public long[] AllPicture
        { get { return m_mapPicture.Keys.ToArray(); } }
        public bool getPicture(long ID, out Picture Val, out string Name, out string Describe)
        {
            // On failure Val is a fresh Picture created here and never stored in the pool, so no
            // setPicture or dump call will release it.
            Val = new Picture();
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPicture)
            {
                if (!m_mapPicture.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPicture[ID];
                Val = (Picture)info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        /// <summary>
        /// For pictures, replacing an entry also releases the bitmap of the picture it replaces,
        /// unless the new value IsSame as the old one. This keeps a picture that is set again under
        /// the same ID usable.
        /// </summary>
        public void setPicture(long ID, Picture Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPicture)
            {
                // The first set of a picture under this ID releases nothing, as there is no old
                // value yet.
                if (!m_mapPicture.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPicture.Add(ID, info);
                    return;
                }
                // The old value is read before it is overwritten, since after the write-back it
                // can no longer be reached through the pool.
                DataInfo oriInfo = m_mapPicture[ID];
                // The old bitmap is only released when the old value is not null.
                if(oriInfo.ins != null)
                {
                    Picture oriPicture = (Picture)oriInfo.ins;
                    // IsSame is called on the new value with the old one as argument; what counts
                    // as the same is decided inside Picture.
                    if (!Val.IsSame(oriPicture))
                        oriPicture.destroyBmp();
                }
                // Val replaces the stored value even when it IsSame as the old one; in that case
                // only the release is skipped.
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0) 
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPicture[ID] = oriInfo;
            }
        }
        public void removePicture(long ID)
        {
            lock (m_lockerForPicture)
            {
                // Only the entry is dropped; destroyBmp is not called here, unlike in setPicture
                // and dumpPicture.
                if (m_mapPicture.ContainsKey(ID)) m_mapPicture.Remove(ID);
            }
        }
        public bool PictureExisted(long ID)
        {
            return m_mapPicture.ContainsKey(ID);
        }
        public long[] AllPictures
        { get { return m_mapPictures.Keys.ToArray(); } }
        public bool getPictures(long ID, out Picture[] Val, out string Name, out string Describe)
        {
            Val = new Picture[0];
            Name = "";
            Describe = "";
            if (ID < 1)
            {
                LastError = "ID必须大于0";
                return false;
            }
            lock (m_lockerForPictures)
            {
                if (!m_mapPictures.ContainsKey(ID))
                {
                    LastError = "ID is not exist."; 
                    return false;
                }
                DataInfo info = m_mapPictures[ID];
                // The stored array is returned itself. Its pictures are the ones setPictures and
                // dumpPictures may later pass to destroyBmp.
                Val = (Picture[])info.ins;
                Name = info.name;
                Describe = info.describe;
            }
            return true;
        }
        /// <summary>
        /// Replacing a picture array releases the bitmap of each old picture that is not IsSame as
        /// any picture in the new array. Pictures carried over into Val keep their bitmaps. The
        /// check compares every old entry with every new one, so the cost is old count times new
        /// count.
        /// </summary>
        public void setPictures(long ID, Picture[] Val, string Name = "", string Describe = "")
        {
            if (ID < 1) return;
            lock (m_lockerForID) if (ID >= m_ID) m_ID = ID + 1;
            lock (m_lockerForPictures)
            {
                if (!m_mapPictures.ContainsKey(ID))
                {
                    DataInfo info = new DataInfo();
                    info.ins = Val;
                    if (Name != null && Name.Length > 0)
                        info.name = Name;
                    if (Describe != null && Describe.Length > 0)
                        info.describe = Describe;
                    m_mapPictures.Add(ID, info);
                    return;
                }
                DataInfo oriInfo = m_mapPictures[ID];
                if (oriInfo.ins != null)
                {
                    Picture[] oriPicture = (Picture[])oriInfo.ins;
                    // For example, with old {A, B} and new {B, C}, where only B has an IsSame
                    // match in the new array, A's bitmap is released and B's is kept.
                    for(int i=0;i<oriPicture.Length;++i)
                    {
                        bool bExisted = false;
                        // The inner search stops at the first match, so duplicates in the new
                        // array do not change the outcome.
                        for (int j = 0; j < Val.Length; ++j)
                        { if (Val[j].IsSame(oriPicture[i])) { bExisted = true; break; } }
                        if (!bExisted) oriPicture[i].destroyBmp();
                    }
                }
                // The new array replaces the old one only after the release pass, which still
                // needs the old array.
                oriInfo.ins = Val;
                if(oriInfo.name == null || oriInfo.name.Length == 0) 
                    oriInfo.name = Name;
                if (Describe != null && Describe.Length > 0)
                    oriInfo.describe = Describe;
                m_mapPictures[ID] = oriInfo;
            }
        }
        public void removePictures(long ID)
        {
            lock (m_lockerForPictures)
            {
                // Removes the array without calling destroyBmp on its pictures, unlike setPictures
                // and dumpPictures.
                if (m_mapPictures.ContainsKey(ID)) m_mapPictures.Remove(ID);
            }
        }
        public bool PicturesExisted(long ID)
        {
            return m_mapPictures.ContainsKey(ID);
        }
        /// <summary>
        /// The dumpX methods empty one type's dictionary under that type's lock.
        /// </summary>
        public void dumpINT()
        {
            // Only the dictionary is emptied. Values handed out earlier by getINT stay with their
            // holders, and m_ID keeps its value.
            lock (m_lockerForINT)
            { m_mapINT.Clear(); }
        }
        public void dumpINTs()
        {
            lock (m_lockerForINTs)
            { m_mapINTs.Clear(); }
        }
        public void dumpFLOAT()
        {
            lock (m_lockerForFLOAT)
            { m_mapFLOAT.Clear(); }
        }
        public void dumpFLOATs()
        {
            lock (m_lockerForFLOATs)
            { m_mapFLOATs.Clear(); }
        }
        public void dumpDOUBLE()
        {
            lock (m_lockerForDOUBLE)
            { m_mapDOUBLE.Clear(); }
        }
        public void dumpDOUBLEs()
        {
            lock (m_lockerForDOUBLEs)
            { m_mapDOUBLEs.Clear(); }
        }
        public void dumpBOOL()
        {
            lock (m_lockerForBOOL)
            { m_mapBOOL.Clear(); }
        }
        public void dumpBOOLs()
        {
            lock (m_lockerForBOOLs)
            { m_mapBOOLs.Clear(); }
        }
        public void dumpSTRING()
        {
            lock (m_lockerForSTRING)
            { m_mapSTRING.Clear(); }
        }
        public void dumpSTRINGs()
        {
            lock (m_lockerForSTRINGs)
            { m_mapSTRINGs.Clear(); }
        }
        public void dumpPointLF()
        {
            lock (m_lockerForPointLF)
            { m_mapPointLF.Clear(); }
        }
        public void dumpPointLFs()
        {
            // Dropped arrays are not emptied, so callers holding them from getPointLFs keep their
            // contents.
            lock (m_lockerForPointLFs)
            { m_mapPointLFs.Clear(); }
        }
        public void dumpLine()
        {
            lock (m_lockerForLine)
            { m_mapLine.Clear(); }
        }
        public void dumpLines()
        {
            lock (m_lockerForLines)
            { m_mapLines.Clear(); }
        }
        public void dumpPoly()
        {
            lock (m_lockerForPoly)
            { m_mapPoly.Clear(); }
        }
        public void dumpPolys()
        {
            lock (m_lockerForPolys)
            { m_mapPolys.Clear(); }
        }
        public void dumpPath()
        {
            lock (m_lockerForPath)
            { m_mapPath.Clear(); }
        }
        public void dumpPaths()
        {
            lock (m_lockerForPaths)
            { m_mapPaths.Clear(); }
        }
        public void dumpRect()
        {
            lock (m_lockerForRect)
            { m_mapRect.Clear(); }
        }
        public void dumpRects()
        {
            lock (m_lockerForRects)
            { m_mapRects.Clear(); }
        }
        public void dumpCircle()
        {
            lock (m_lockerForCircle)
            { m_mapCircle.Clear(); }
        }
        public void dumpCircles()
        {
            lock (m_lockerForCircles)
            { m_mapCircles.Clear(); }
        }
        public void dumpRing()
        {
            lock (m_lockerForRing)
            { m_mapRing.Clear(); }
        }
        public void dumpRings()
        {
            lock (m_lockerForRings)
            { m_mapRings.Clear(); }
        }
        /// <summary>
        /// Unlike the other dump methods, this one releases every stored bitmap before clearing the
        /// entries.
        /// </summary>
        public void dumpPicture()
        {
            lock (m_lockerForPicture)
            {
                // v is a copy of each DataInfo; only its ins is read, so no write-back is needed.
                foreach(var v in m_mapPicture.Values)
                {
                    // A null value, which setPicture stores when it is first given null, is
                    // skipped.
                    if (v.ins != null)
                        ((Picture)v.ins).destroyBmp();
                }
                // Clear runs after the loop, because changing a Dictionary while enumerating it
                // with foreach throws InvalidOperationException.
                m_mapPicture.Clear();
            }
        }
        /// <summary>
        /// Every picture in every stored array is released before the entries are cleared.
        /// </summary>
        public void dumpPictures()
        {
            lock (m_lockerForPictures)
            {
                foreach(var v in m_mapPictures.Values)
                {
                    if(v.ins != null)
                    {
                        Picture[] pic = (Picture[])v.ins;
                        // A picture placed in two stored arrays has destroyBmp called once for
                        // each array.
                        for(int i=0;i<pic.Length;++i)
                        { pic[i].destroyBmp(); }
                    }
                }
                m_mapPictures.Clear();
            }
        }
        /// <summary>
        /// Empties every type in turn, each under its own lock; this is not one atomic step across
        /// types. The ID counter is not reset.
        /// </summary>
        public void dumpAll()
        {
            // Each dump takes only its own lock, so another thread can add to a store already
            // emptied while later stores are still being cleared.
            dumpINT();
            dumpINTs();
            dumpFLOAT();
            dumpFLOATs();
            dumpDOUBLE();
            dumpDOUBLEs();
            dumpBOOL();
            dumpBOOLs();
            dumpSTRING();
            dumpSTRINGs();
            dumpPointLF();
            dumpPointLFs();
            dumpLine();
            dumpLines();
            dumpPoly();
            dumpPolys();
            dumpPath();
            dumpPaths();
            dumpRect();
            dumpRects();
            dumpCircle();
            dumpCircles();
            dumpRing();
            dumpRings();
            // The two picture stores come last; they are the only ones whose dump also releases
            // bitmaps.
            dumpPicture();
            dumpPictures();
        }
        //INT
        private object m_lockerForINT = new object();
        /// <summary>
        /// Each type has its own lock and dictionary, so work on one type never waits on another.
        /// </summary>
        private Dictionary<long, DataInfo> m_mapINT = new Dictionary<long, DataInfo>();
        //INTs
        private object m_lockerForINTs = new object();
        /// <summary>
        /// Locked by m_lockerForINTs in its get, set, remove and dump methods; AllINTs and
        /// INTsExisted read it without that lock.
        /// </summary>
        private Dictionary<long, DataInfo> m_mapINTs = new Dictionary<long, DataInfo>();
        //FLOAT
        private object m_lockerForFLOAT = new object();
        private Dictionary<long, DataInfo> m_mapFLOAT = new Dictionary<long, DataInfo>();
        //FLOATs
        private object m_lockerForFLOATs = new object();
        private Dictionary<long, DataInfo> m_mapFLOATs = new Dictionary<long, DataInfo>();
        //DOUBLE
        private object m_lockerForDOUBLE = new object();
        private Dictionary<long, DataInfo> m_mapDOUBLE = new Dictionary<long, DataInfo>();
        //DOUBLEs
        private object m_lockerForDOUBLEs = new object();
        private Dictionary<long, DataInfo> m_mapDOUBLEs = new Dictionary<long, DataInfo>();
        //BOOL
        private object m_lockerForBOOL = new object();
        private Dictionary<long, DataInfo> m_mapBOOL = new Dictionary<long, DataInfo>();
        //BOOLs
        private object m_lockerForBOOLs = new object();
        private Dictionary<long, DataInfo> m_mapBOOLs = new Dictionary<long, DataInfo>();
        //STRING
        private object m_lockerForSTRING = new object();
        private Dictionary<long, DataInfo> m_mapSTRING = new Dictionary<long, DataInfo>();
        //STRINGs
        private object m_lockerForSTRINGs = new object();
        /// <summary>
        /// Holds STRINGs entries; setSTRINGs gives a null v an empty array before storing.
        /// </summary>
        private Dictionary<long, DataInfo> m_mapSTRINGs = new Dictionary<long, DataInfo>();
        //PointLF
        private object m_lockerForPointLF = new object();
        private Dictionary<long, DataInfo> m_mapPointLF = new Dictionary<long, DataInfo>();
        //PointLFs
        private object m_lockerForPointLFs = new object();
        /// <summary>
        /// Holds PointLF arrays by reference, as they were passed to setPointLFs.
        /// </summary>
        private Dictionary<long, DataInfo> m_mapPointLFs = new Dictionary<long, DataInfo>();
        //Line
        private object m_lockerForLine = new object();
        private Dictionary<long, DataInfo> m_mapLine = new Dictionary<long, DataInfo>();
        //Lines
        private object m_lockerForLines = new object();
        private Dictionary<long, DataInfo> m_mapLines = new Dictionary<long, DataInfo>();
        //Path
        private object m_lockerForPath = new object();
        private Dictionary<long, DataInfo> m_mapPath = new Dictionary<long, DataInfo>();
        //Paths
        private object m_lockerForPaths = new object();
        private Dictionary<long, DataInfo> m_mapPaths = new Dictionary<long, DataInfo>();
        //Poly
        private object m_lockerForPoly = new object();
        private Dictionary<long, DataInfo> m_mapPoly = new Dictionary<long, DataInfo>();
        //Polys
        private object m_lockerForPolys = new object();
        private Dictionary<long, DataInfo> m_mapPolys = new Dictionary<long, DataInfo>();
        //Rect
        private object m_lockerForRect = new object();
        private Dictionary<long, DataInfo> m_mapRect = new Dictionary<long, DataInfo>();
        //Rects
        private object m_lockerForRects = new object();
        private Dictionary<long, DataInfo> m_mapRects = new Dictionary<long, DataInfo>();
        //Circle
        private object m_lockerForCircle = new object();
        private Dictionary<long, DataInfo> m_mapCircle = new Dictionary<long, DataInfo>();
        //Circles
        private object m_lockerForCircles = new object();
        private Dictionary<long, DataInfo> m_mapCircles = new Dictionary<long, DataInfo>();
        //Ring
        private object m_lockerForRing = new object();
        private Dictionary<long, DataInfo> m_mapRing = new Dictionary<long, DataInfo>();
        //Rings
        private object m_lockerForRings = new object();
        private Dictionary<long, DataInfo> m_mapRings = new Dictionary<long, DataInfo>();

        //Picture
        private object m_lockerForPicture = new object();
        /// <summary>
        /// Entries leaving this store through setPicture or dumpPicture have their bitmaps
        /// released; removePicture leaves them as they are.
        /// </summary>
        private Dictionary<long, DataInfo> m_mapPicture = new Dictionary<long, DataInfo>();
        //Pictures
        private object m_lockerForPictures = new object();
        /// <summary>
        /// Holds Picture arrays; setPictures releases only the old pictures that are not carried
        /// into the new array.
        /// </summary>
        private Dictionary<long, DataInfo> m_mapPictures = new Dictionary<long, DataInfo>();
    }
}
