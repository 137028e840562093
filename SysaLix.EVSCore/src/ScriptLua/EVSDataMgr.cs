/*
 * Keeps a process-wide cache of variable trees for Lua scripts, one tree per sequence key plus a
 * shared tree under EvsGlobal. Each tree is a flat ConcurrentDictionary of EVSMathLuaData keyed by
 * node Id, and ParentId links form the hierarchy Root, CCDn, T{toolId}, T{toolId}.{code} and the
 * value and limit leaves below it. Writing a tool's variables runs
 * SetAlgorithmToolLuaVariableInternal, which calls SetCcdLuaVariable, which calls
 * SetProjectLuaVariable, so the root and CCD nodes exist before tool nodes hang from them. The Get
 * methods read mostly from the global tree, and UpdateAlgorithmToolProperty copies edited values
 * from a tree back into a tool's output properties.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EVSCore.ScriptLua
{
    public static class EVSDataMgr
    {
        /// <summary>
        /// lua缓存数据 key：Evs算法工具-Sequence, value: 参数字典集合
        /// </summary>
        private static ConcurrentDictionary<string, ConcurrentDictionary<string, EVSMathLuaData>> _processVariables = new ConcurrentDictionary<string, ConcurrentDictionary<string, EVSMathLuaData>>();

        /// <summary>
        /// lua缓存全局变量数据
        /// </summary>
        private static ConcurrentDictionary<string, EVSMathLuaData> _globalVariables = new ConcurrentDictionary<string, EVSMathLuaData>();

        /// <summary>
        /// 节点默认根Id
        /// </summary>
        public const int RootLevel = 0;
        /// <summary>
        /// Key of the shared tree, used whenever a caller passes a null key or asks for global
        /// variables.
        /// </summary>
        public const string GlobalEvsAlgorithmToolKey = "EvsGlobal";
        public const string RootNodeId = "Root";
        public const string RootNodeName = "Detection";
        public const string Prefix4CCD = "CCD";

        /// <summary>
        /// 输出结果到文件是否存储文本型或数字型
        /// </summary>
        public static bool TextValue4NgValueInFileOutput { get; set; } = false;

        /// <summary>
        /// 最近的错误信息
        /// </summary>
        public static string LastError { get; private set; }
        /// <summary>
        /// Only SetAlgorithmLuaNode takes this lock; the tree builders rely on the concurrent
        /// dictionaries alone.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// Evs 算法工具类型的全局变量
        /// </summary>
        public static void InitAlgorithmToolGlobalLuaVariable(IAlgorithmTool[] algorithmTools)
        {
            // Every tool is written into the EvsGlobal tree; a null array throws here, while null
            // tools are skipped by the callee.
            foreach (var tool in algorithmTools)
            {
                SetAlgorithmToolLuaVariable(tool, isGlobal: true);
            }
        }

        /// <summary>
        /// 获取默认全局lua变量
        /// </summary>
        public static List<EVSMathLuaData> GetDefaultLuaNodes()
        {
            List<EVSMathLuaData> list = new List<EVSMathLuaData>();
            //添加全局变量
            if (_processVariables.TryGetValue(GlobalEvsAlgorithmToolKey, out var globalDict))
            { list.AddRange(globalDict.Values); }
            return list;
        }

        /// <summary>
        /// 获取算法工具全局lua检测变量
        /// </summary>
        public static List<EVSMathLuaData> GetGlobalDetectLuaNodes()
        {
            // Returns only nodes flagged IsGlobalDetectProperty, which the AlgorithmVariable
            // overload of SetProjectLuaVariable sets.
            List<EVSMathLuaData> list = new List<EVSMathLuaData>();
            //添加全局变量
            if (_processVariables.TryGetValue(GlobalEvsAlgorithmToolKey, out var globalDict))
            { list.AddRange(globalDict.Values.Where(x => (x.IsGlobalDetectProperty))); }
            return list;
        }

        /// <summary>
        /// 获取所有算法工具动态lua检测变量
        /// </summary>
        public static List<EVSMathLuaData> GetAllAlgorithmIdLuaNodes()
        {
            List<EVSMathLuaData> list = new List<EVSMathLuaData>();
            //添加全局变量
            if (_processVariables.TryGetValue(GlobalEvsAlgorithmToolKey, out var globalDict))
            {
                // Non-output children of Root are the CCD nodes; this query is lazy and is re-run
                // for each Contains check below.
                var topNodes = globalDict.Values.Where(x => x.ParentId == RootNodeId && !x.IsOutputProperty).Select(x => x.Id);
                // Picks the non-output nodes one level under a CCD node, which are the T{toolId}
                // tool nodes.
                list.AddRange(globalDict.Values.Where(x => !x.IsOutputProperty && topNodes.Contains(x.ParentId)));
            }
            return list;
        }

        /// <summary>
        /// 获取指定父级算法参数
        /// </summary>
        /// <param name="parentId">上级Id</param>
        /// <param name="isPropertyNode">属性是否存在</param>
        /// <param name="isLeaf">是否获取子集所有叶子</param>
        public static List<EVSMathLuaData> GetSubLuaNodes(string parentId = null, bool? isPropertyNode = null, bool isLeaf = false)
        {
            List<EVSMathLuaData> list = new List<EVSMathLuaData>();
            //添加全局变量
            if (_processVariables.TryGetValue(GlobalEvsAlgorithmToolKey, out var globalDict))
            {
                // With the default null parentId this matches nodes whose ParentId is null;
                // IsOutputProperty is compared to isPropertyNode only when a value is given.
                var temps = globalDict.Values.Where(x => (x.ParentId == parentId)).WhereIf(isPropertyNode != null, x => x.IsOutputProperty == isPropertyNode);
                if (isLeaf)
                {
                    foreach (var x in temps)
                    {
                        list.Add(x);
                        // Depth first: each child is added before its own descendants, so a whole
                        // subtree comes back in parent-then-children order.
                        list.AddRange(GetSubLuaNodes(x.Id, isPropertyNode, isLeaf: true));
                    }
                }
                else
                    list.AddRange(temps);
            }
            return list;
        }

        /// <summary>
        /// 获取指定节点
        /// </summary>
        public static EVSMathLuaData GetLuaNode(string nodeId, string sequence = null)
        {
            // Without a sequence the last key the dictionary enumerates is used, falling back to
            // EvsGlobal only when there are no keys at all.
            string key = sequence ?? _processVariables.Keys.LastOrDefault();
            if (string.IsNullOrEmpty(key))
            { key = GlobalEvsAlgorithmToolKey; }
            // A missing tree gives null, the same as a missing node.
            if (!_processVariables.TryGetValue(key, out var dict))
            { return null; }
            return dict.Values.FirstOrDefault(x => (x.Id == nodeId));
        }

        /// <summary>
        /// 移除指定节点
        /// </summary>
        /// <param name="key">键
        /// EvsGlobal 或 Sequence </param>
        public static bool RemoveLuaNode(string key)
        {
            // Removes a whole tree for one key, not a single node.
            bool isOk = _processVariables.TryRemove(key, out var value);
            return isOk;
        }

        /// <summary>
        /// 移除全局变量中指定节点
        /// </summary>
        /// <param name="isLeaf">是否移除指定节点下所有叶子</param>
        public static void RemoveLuaNodes(string nodeId, bool isLeaf = false)
        {
            if (_processVariables.TryGetValue(GlobalEvsAlgorithmToolKey, out var globalDict))
            {
                // Descendants are searched for only when the node itself was removed, so a missing
                // nodeId removes nothing below it either.
                if (globalDict.TryRemove(nodeId, out _) && isLeaf)
                {
                    // Children still carry the removed Id in ParentId, so they can be found after
                    // the parent is gone; each recursive call removes one child and then its own
                    // children.
                    var ids = globalDict.Values.Where(x => (x.ParentId == nodeId)).Select(x => x.Id);
                    foreach (var id in ids)
                    {
                        RemoveLuaNodes(id, true);
                    }
                }
            }
        }

        /// <summary>
        /// 移除指定算法工具节点
        /// </summary>
        /// <param name="algorithmTool">算法工具</param>
        public static void RemoveAlgorithmLuaNode(IAlgorithmTool algorithmTool, bool isLeaf = true)
        {
            if (algorithmTool == null)
                return;
            // Tool node Ids are "T" plus the tool Id, matching the Id built in
            // SetAlgorithmToolLuaVariableInternal.
            RemoveLuaNodes(nodeId: "T" + algorithmTool.Id, isLeaf);//移除动态缓存
        }

        /// <summary>
        /// 设置指定变量的值
        /// </summary>
        /// <param name="nodeId">变量Id</param>
        /// <param name="value">更新数据</param>
        public static bool SetAlgorithmLuaNode(string nodeId, object value, string sequence)
        {
            try
            {
                // Look-up and assignment run under the lock so two calls cannot update the same
                // node at once.
                lock (Locker)
                {
                    if (!_processVariables.TryGetValue(sequence, out var dict))
                    {
                        LastError = $"{sequence} lua缓存不存在!";
                        return false;
                    }
                    var node = dict.Values.FirstOrDefault(x => x.Id == nodeId);
                    if (node == null)
                    {
                        LastError = $"{sequence}-{nodeId} lua节点不存在!";
                        return false;
                    }
                    // Updates the cached node object itself, so every holder of that tree sees the
                    // new value without re-adding the node.
                    node.Value = value;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"更新指定节点的值出错,{sequence} {nodeId} {value}", ex);
                return false;
            }
        }

        /// <summary>
        /// 更新或增加Evs算法工具全局变量值
        /// </summary>
        /// <param name="algorithmTool">Evs算法工具</param>
        /// <param name="isGlobal">是否属于全局变量</param>
        public static void SetAlgorithmToolLuaVariable(IAlgorithmTool algorithmTool, bool isGlobal = false)
        {
            if (algorithmTool == null)
                return;
            // A tool goes either into the shared tree or into the tree keyed by its own Sequence.
            string key = isGlobal ? GlobalEvsAlgorithmToolKey : algorithmTool.Sequence.ToString();
            SetAlgorithmToolLuaVariableInternal(key, algorithmTool);
        }

        /// <summary>
        /// 根据时间顺序获取缓存 lua 变量集合
        /// </summary>
        /// <param name="sequence">Key是时间戳,查找全局请参考 <see cref="GetDefaultLuaNodes"/> 方法</param>
        public static ConcurrentDictionary<string, EVSMathLuaData> GetProjectLuaVariable(string sequence)
        {
            try
            {
                // The indexer throws on a missing key; the catch turns that into a logged error
                // and a null return.
                return _processVariables[sequence];
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"{sequence} 获取物料变量字典集合出错", ex);
                return null;
            }
        }

        /// <summary>
        /// 创建或更新Evs Lua变量字典集合,过滤掉算法工具变量
        /// </summary>
        /// <param name="key">指定键值 如时间顺序,如果null代表 Evs 的全局参数</param>
        /// <param name="values">赋值的Lua动态变量</param>
        public static ConcurrentDictionary<string, EVSMathLuaData> SetProjectLuaVariable(string key, AlgorithmVariable[] values)
        {
            try
            {
                int t = Environment.TickCount;
                var sequence = key ?? GlobalEvsAlgorithmToolKey;
                // An existing tree with no values to write is returned as it is.
                if (_processVariables.TryGetValue(sequence, out var typeDict))
                {
                    // The variable writes below run only for a new tree or non-empty values.
                    if (values == null || values.Length == 0)
                        return typeDict;
                }
                else
                {
                    typeDict = new ConcurrentDictionary<string, EVSMathLuaData>();
                    // If another thread adds the same key first, TryAdd fails and the nodes below
                    // go into this local dictionary instead of the stored one.
                    _processVariables.TryAdd(sequence, typeDict);//根节点一级正确做法，缺一不可
                }

                var temps = new List<EVSMathLuaData>();
                // A new root object replaces any Root node already in the tree.
                EVSMathLuaData root = new EVSMathLuaData(RootNodeId, RootNodeName)
                {
                    Level = RootLevel,
                };
                temps.Add(root);
                int level = root.Level + 1;
                //临时算法工具默认属性，值为Lua全局变量
                foreach (var item in values ?? new AlgorithmVariable[0])
                {
                    if (item == null)
                        continue;
                    // Each variable becomes an output node under Root keyed by its Code; a Code
                    // equal to another node's Id overwrites that node.
                    temps.Add(new EVSMathLuaData(item.Code, item.Name, root.Id, item.Value, isOutputProperty: true)
                    {
                        Level = level,
                        IsGlobalDetectProperty = true,
                    });
                }
                for (int i = 0; i < temps.Count; i++)
                {
                    var luaNode = temps[i];
                    // Sort starts at 100 here, so root gets 100 and the first variable 101,
                    // keeping these after the fixed top nodes numbered 0 to 6.
                    luaNode.Sort = 100 + i;
                    typeDict.AddOrUpdate(
                                        luaNode.Id,
                                        key1 => luaNode,
                                        (key2, update) => luaNode);//加上锁不太靠谱
                }
                LoggerHelper.Debug($"缓存Evs Lua 物料全局检测参数完成,Key:{key},耗时:{Environment.TickCount - t}");
                return typeDict;   //通过动态传参更新算法工具属性值
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("缓存Evs Lua 物料全局检测参数出错,Key:" + key + ",Error:" + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 创建或更新Evs Lua顶级节点变量字典集合
        /// </summary>
        /// <param name="key">指定键值 如时间顺序,如果null代表 Evs 的全局参数</param>
        /// <param name="statistics">统计信息</param>
        public static ConcurrentDictionary<string, EVSMathLuaData> SetProjectLuaVariable(string key = null, bool isNg = false, int timeElapsed = 0, Statistics statistics = null)
        {
            try
            {
                int t = Environment.TickCount;
                var sequence = key ?? GlobalEvsAlgorithmToolKey;
                // Calling with null statistics on an existing tree only ensures it exists, leaving
                // its current top values alone.
                if (_processVariables.TryGetValue(sequence, out var typeDict))
                {
                    if (statistics == null)
                        return typeDict;
                }
                else
                {
                    typeDict = new ConcurrentDictionary<string, EVSMathLuaData>();
                    // The root is in the tree before other flows' threads can see it, and they all share one tree.
                    typeDict[RootNodeId] = new EVSMathLuaData(RootNodeId, RootNodeName) { Level = RootLevel };
                    // GetOrAdd returns the dictionary stored under the key, so threads that race
                    // to create the same tree all continue with one instance.
                    typeDict = _processVariables.GetOrAdd(sequence, typeDict);//根节点一级正确做法，缺一不可
                }

                var temps = new List<EVSMathLuaData>();
                EVSMathLuaData root = new EVSMathLuaData(RootNodeId, RootNodeName)
                {
                    Level = RootLevel,
                };
                temps.Add(root);
                int level = root.Level + 1;
                // Six fixed nodes under Root; the NG node's display name is "Result" when
                // TextValue4NgValueInFileOutput is set and "NG" otherwise.
                temps.AddRange(new[]{
                     //Evs固定默认属性
                    new EVSMathLuaData("Sequence", "Sequence", root.Id, sequence, isOutputProperty: true){ Level= level},//不建议此属性定义，防止阻断
                    new EVSMathLuaData("NG", TextValue4NgValueInFileOutput?"Result":"NG", root.Id, isNg, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData("TotalCount", "TotalCount", root.Id, statistics?.Total??0, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData("OKCount", "OKCount", root.Id, statistics?.OkCount??0, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData("NGCount", "NGCount", root.Id, statistics?.NgCount??0, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData("TimeElapsed", "TimeElapsed", root.Id, timeElapsed, isOutputProperty: true){ Level= level}});
                for (int z = 0; z < temps.Count; z++)
                {
                    var luaNode = temps[z];
                    // Root gets Sort 0 and the fixed nodes 1 to 6 in the order listed.
                    luaNode.Sort = z;
                    typeDict.AddOrUpdate(
                                        luaNode.Id,
                                        key1 => luaNode,
                                        (key2, update) => luaNode);//加上锁不太靠谱
                }
                LoggerHelper.Debug($"缓存Evs Lua 顶级节点变量完成,Key:{key},耗时:{Environment.TickCount - t}");
                return typeDict;   //通过动态传参更新算法工具属性值
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("缓存Evs Lua 顶级节点变量出错,Key:" + key + ",Error:" + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 创建或更新Evs Lua CCD变量字典集合
        /// </summary>
        /// <param name="key">指定键值 如时间顺序,如果null代表 Evs 的全局参数</param>
        /// <param name="ccdIndex">CCD 习惯上从1开始</param>
        /// <param name="isNg">是否NG</param>
        /// <param name="timeElapsed">耗时</param>
        /// <param name="statistics">CCD统计信息</param>
        public static EVSMathLuaData SetCcdLuaVariable(string key, int ccdIndex, bool isNg = false, int timeElapsed = 0, Statistics statistics = null)
        {
            try
            {
                int t = Environment.TickCount;
                // Called with null statistics, so an existing tree is left untouched and a missing
                // one is created with its root first.
                var typeDict = SetProjectLuaVariable(key, false, 0, null);   // 顶级节点变量必须保证先初始化(Evs 或项目线程调用)
                var codeName = $"{Prefix4CCD}{ccdIndex}";
                // An existing CCD node is returned unchanged unless statistics are supplied, in
                // which case the node and its leaves are rebuilt with the new counts.
                if (typeDict.TryGetValue(codeName, out var ccdNode) && statistics == null)
                {
                    return ccdNode;
                }
                var temps = new List<EVSMathLuaData>();
                // Root is always present after the call above; if that call failed and returned
                // null, the exception is caught below and null is returned.
                var root = typeDict.Values.FirstOrDefault(x => x.Id == RootNodeId);
                ccdNode = new EVSMathLuaData(codeName, $"{Prefix4CCD}{ccdIndex}", root.Id, ov: null, isOutputProperty: false)
                {
                    Level = root.Level + 1,
                };
                temps.Add(ccdNode);
                int level = ccdNode.Level + 1;
                temps.AddRange(new[]{
                     //Evs固定默认属性
                    new EVSMathLuaData($"{ccdNode.Id}.NG",TextValue4NgValueInFileOutput?"Result":"NG", ccdNode.Id, isNg, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{ccdNode.Id}.TotalCount", "TotalCount", ccdNode.Id, statistics?.Total??0, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{ccdNode.Id}.OKCount", "OKCount", ccdNode.Id, statistics?.OkCount??0, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{ccdNode.Id}.NGCount", "NGCount", ccdNode.Id, statistics?.NgCount??0, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{ccdNode.Id}.TimeElapsed" , "TimeElapsed", ccdNode.Id,timeElapsed , isOutputProperty: true){ Level= level}});
                for (int z = 0; z < temps.Count; z++)
                {
                    var luaNode = temps[z];
                    // The sort key joins ccdIndex * 100 with a two-digit position: CCD 2, position
                    // 3 gives "20003", parsed to 20003.
                    luaNode.Sort = ($"{ccdIndex * 100}{z.ToString().PadLeft(2, '0')}").ParseInt();
                    typeDict.AddOrUpdate(
                                        luaNode.Id,
                                        key1 => luaNode,
                                        (key2, update) => luaNode);//加上锁不太靠谱
                }
                LoggerHelper.Debug($"缓存Evs Lua 变量完成,Key:{key}, CcdIndex:{ccdIndex},耗时:{Environment.TickCount - t}");
                return ccdNode;   //通过动态传参更新算法工具属性值
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"缓存Evs Lua 变量出错,Key:{key}, CcdIndex:{ccdIndex},Error:{ex.Message}", ex);
                return null;
            }
        }

        /// <summary>
        /// 创建或更新Evs Lua动态变量字典集合
        /// </summary>
        /// <param name="key">Evs 数据序号</param>
        private static void SetAlgorithmToolLuaVariableInternal(string key, IAlgorithmTool algorithmTool)
        {
            try
            {
                int t = Environment.TickCount;
                // Tool CCD indexes start at 0 while CCD node names start at 1, so CcdIndex 0 hangs
                // under CCD1.
                var ccdIndex = algorithmTool.CcdIndex + 1;
                var ccdNode = SetCcdLuaVariable(key, ccdIndex);   //更新CCD节点
                var temps = new List<EVSMathLuaData>();
                // This Id is also what RemoveAlgorithmLuaNode and UpdateAlgorithmToolProperty
                // rebuild to find the node.
                var Id = ("T" + algorithmTool.Id);
                EVSMathLuaData evsNode = new EVSMathLuaData(Id, Id, ccdNode.Id, ov: null, isOutputProperty: false)
                {
                    Level = ccdNode.Level + 1,
                };
                temps.Add(evsNode);
                int level = evsNode.Level + 1;
                //算法工具默认属性
                foreach (var item in algorithmTool.OutputProperties.Values)
                {
                    // Each output property gets a non-output group node T{toolId}.{code}, with its
                    // value nodes one level below.
                    var temproot = new EVSMathLuaData($"{Id}.{item.Property.Code}", item.Property.Code, Id, ov: null, isOutputProperty: false)
                    {
                        Level = level,
                    };
                    temps.Add(temproot);
                    int level2 = temproot.Level + 1;

                    // The Id ends in ".Value", which UpdateAlgorithmToolProperty looks up when
                    // copying back.
                    temps.Add(new EVSMathLuaData($"{temproot.Id}.{nameof(item.Value)}", nameof(item.Value), temproot.Id, item.Value, isOutputProperty: true) { Level = level2 });
                    // Limits and compensation are cached only for properties used as judge
                    // conditions.
                    if (item.Property.IsJudgeCondition)
                    {
                        temps.AddRange(new[]{
                        new EVSMathLuaData($"{temproot.Id}.{nameof(item.HighLimit)}", nameof(item.HighLimit), temproot.Id, item.HighLimit, isOutputProperty: true){ Level= level2},
                        new EVSMathLuaData($"{temproot.Id}.{nameof(item.LowerLimit)}", nameof(item.LowerLimit), temproot.Id, item.LowerLimit, isOutputProperty: true){ Level= level2},
                        new EVSMathLuaData($"{temproot.Id}.{nameof(item.CompensationValue)}", nameof(item.CompensationValue), temproot.Id, item.CompensationValue, isOutputProperty: true){ Level= level2},
                            });
                    }
                }
                // Tool status and counts sit at the same level as the property group nodes; the
                // counts are cast to int.
                temps.AddRange(new[]{
                    //Evs固定默认属性
                    new EVSMathLuaData($"{evsNode.Id}.NG", TextValue4NgValueInFileOutput?"Result":"NG", evsNode.Id, algorithmTool.IsNg, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{evsNode.Id}.TotalCount", "TotalCount", evsNode.Id, (int)algorithmTool.YieldStatistics.Total, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{evsNode.Id}.OKCount", "OKCount", evsNode.Id, (int)algorithmTool.YieldStatistics.OkCount, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{evsNode.Id}.NGCount", "NGCount", evsNode.Id, (int)algorithmTool.YieldStatistics.NgCount, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{evsNode.Id}.TimeElapsed", nameof(algorithmTool.TimeElapsed), evsNode.Id, algorithmTool.TimeElapsed, isOutputProperty: true){ Level= level},
                    new EVSMathLuaData($"{evsNode.Id}.IsCancelExecute", nameof(algorithmTool.IsCancelExecute), evsNode.Id, algorithmTool.IsCancelExecute, isOutputProperty: true){ Level= level},
                    });
                var typeDict = GetProjectLuaVariable(key);
                // Sort keys join the parsed tool Id with a two-digit position: tool 5, position 3
                // gives "503", parsed to 503.
                var sortTypeId = $"{algorithmTool.Id}".ParseInt();
                for (int i = 0; i < temps.Count; i++)
                {
                    var luaNode = temps[i];
                    // Nodes go into the tree fetched by key, which SetCcdLuaVariable created
                    // above.
                    luaNode.Sort = ($"{sortTypeId}{i.ToString().PadLeft(2, '0')}").ParseInt();
                    typeDict.AddOrUpdate(
                                         luaNode.Id,
                                         key1 => luaNode,
                                         (key2, update) => luaNode);//加上锁不太靠谱
                }
                LoggerHelper.Debug($"缓存Evs Lua 变量完成,AlgorithmTool:{algorithmTool.Id},耗时:{Environment.TickCount - t}");
                //通过动态传参更新算法工具属性值
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("缓存Evs Lua 变量出错,AlgorithmTool:" + algorithmTool?.Id + ",Error:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新或增加Evs Lua参数变量
        /// </summary>
        public static bool UpdateAlgorithmToolProperty(IAlgorithmTool algorithmTool, bool isGlobal = false)
        {
            if (algorithmTool == null) return false;
            try
            {
                // The key must match the one used when the tool's variables were written, or no
                // tree is found.
                string key = isGlobal ? GlobalEvsAlgorithmToolKey : algorithmTool.Sequence.ToString();

                // Nothing is created here; a missing tree leaves the tool unchanged and records
                // LastError.
                if (!_processVariables.TryGetValue(key, out var typeDict))
                {
                    LastError = "缓存Lua变量出错,AlgorithmTool:T" + algorithmTool.Id + $",Key:{key} 不存在! ";
                    return false;
                }
                //算法工具默认属性
                foreach (var item in algorithmTool.OutputProperties)
                {
                    var Id = "T" + algorithmTool.Id + "." + item.Value.Property.Code;
                    // A leaf absent from the tree leaves the tool's value as it was; only leaves
                    // present are copied back.
                    if (typeDict.TryGetValue($"{Id}.Value", out var ot))
                    {
                        item.Value.Value = ot.Value;
                    }
                    if (item.Value.Property.IsJudgeCondition)
                    {
                        if (typeDict.TryGetValue($"{Id}.HighLimit", out var high))
                        {
                            item.Value.HighLimit = high.Value;
                        }
                        if (typeDict.TryGetValue($"{Id}.LowerLimit", out var low))
                        {
                            item.Value.LowerLimit = low.Value;
                        }
                        if (typeDict.TryGetValue($"{Id}.CompensationValue", out var compensation))
                        {
                            item.Value.CompensationValue = compensation.Value;
                        }
                    }
                }
                return true;   //通过动态传参更新算法工具属性值
            }
            catch (Exception ex)
            {
                LastError = "缓存Evs Lua 变量出错,AlgorithmTool:" + algorithmTool.Id + ",Error:" + ex.Message;
                LoggerHelper.Error(LastError, ex);
                return false;
            }
        }

        /// <summary>
        /// 获取Lua节点值
        /// </summary>
        /// <param name="sequence">sequence值</param>
        /// <param name="nodeName">节点名称</param>
        /// <param name="decimalPlaceNumber">输出小数位数</param>
        /// <returns>是否找到节点</returns>
        public static bool GetNodeValue(long sequence, string nodeName, int decimalPlaceNumber, out string result)
        {
            string value = string.Empty;
            result = value;
            var luaNode = GetLuaNode(nodeName, sequence.ToString());
            if (luaNode == null)
            {
                LoggerHelper.Error($"检测结果输出CSV出错，sequence：{sequence}，属性不存在: {nodeName}");
                return false;
            }
            else
            {
                // With the text option on, a bool NG node is written as "NG" or "OK" instead of
                // True or False.
                if (nodeName.EndsWith("NG") && luaNode.Value.GetType() == typeof(bool) && TextValue4NgValueInFileOutput)
                {
                    bool b = Convert.ToBoolean(luaNode.Value);
                    result = b ? "NG" : "OK";

                    return true;
                }
                if (luaNode.Value != null)
                {
                    value = luaNode.Value.ToString();
                    var type = luaNode.Value.GetType();
                    // Integers get fixed decimals too: 42 with two places becomes "42.00".
                    if (type == typeof(Int32) || type == typeof(Int64))
                    {
                        value = Convert.ToInt64(luaNode.Value).ToString($"F{decimalPlaceNumber}");
                    }
                    // Floating values are rounded to the requested places: 3.14159 with two places
                    // becomes "3.14".
                    if (type == typeof(float) || type == typeof(double))
                    {
                        value = Convert.ToDouble(luaNode.Value).ToString($"F{decimalPlaceNumber}");
                    }

                    // 处理sequence格式，Excel会显示e+情况，'开头强制显示字符串
                    if (nodeName.Equals("Sequence"))
                    {
                        // For example 123456789012 becomes "'123456789012".
                        value = '\'' + value;
                    }
                }
                result = value;

                // A node with a null value is still reported as found, with an empty result.
                return true;
            }
        }
    }
}
