/*
 * Binds one named method of a class to a list of parameter descriptions and runs it against a data
 * pool. Before each run, toParams builds the argument array in the order of
 * ParamsDescribe.ParamDescribes: pool-backed parameters are read by numeric ID, creating an empty
 * entry when none exists, and constant parameters are parsed from their stored text. ExecuteMethod
 * hands the arguments to Executor.Executor.Instance by class and method name. On success,
 * fromParams writes every reference (&) parameter back, either into the pool or into the
 * description's stored text. The pool is the explicit DataPoolID when one is given, otherwise
 * Parent.DataAccess. toString and fromString save and rebuild the item as simple tag text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Executor;
using SysaLix.AlgorithmLib.DataPool;

namespace SysaLix.AlgorithmLib.ArithmGroup
{
    //算法项
    public class ArithmItem
    {
        /// <summary>
        /// Holds the reason for the latest failed argument build. toParams, getFromValue and
        /// getFromDataPool set it, and execute() and execute(string) use it as the message of the
        /// -1 ReturnMessage.
        /// </summary>
        public string LastError { get; set; } = "";
        /// <summary>
        /// Saved by toString and restored by fromString as the &lt;Enable&gt; tag; the execute
        /// overloads here decide whether to run from the NeedExecuteID flag instead.
        /// </summary>
        public bool Enable { get; set; } = true;//可否执行
        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark { get; set; } = "";
        /// <summary>
        /// Parent may be null, as it is for items built by fromString. Without a parent, every pool
        /// access needs an explicit DataPoolID.
        /// </summary>
        public ArithmItem(string ClsName, string MethodName, ArithmGroup Parent = null)
        {
            this.Parent = Parent;
            m_ClsName = ClsName;
            m_MethodName = MethodName;
            ParamsDescribe = new ParamsDescribe();
            ParamsDescribe.Parent = this;
            // The lookup reads the ClassName property, which returns m_ClsName, so the field must
            // be assigned above before this call.
            m_Describe = FunctionQuery.getMothodDescribe(ClassName, MethodName);
        }
        /// <summary>
        ///  对算法本身的说明
        /// </summary>
        private string m_Describe = "";
        public string Describe { get { return m_Describe; } }
        /// <summary>
        /// 类名
        /// </summary>
        private string m_ClsName = "";
        public string ClassName { get { return m_ClsName; } }
        //方法名
        private string m_MethodName = "";
        public String MethodName { get { return m_MethodName; } }
        //隶属的算法组
        public ArithmGroup Parent { get; set; }
        /// <summary>
        /// Created once in the constructor with its Parent pointing back to this item. Its
        /// ParamDescribes list drives argument building, write-back and serialization, and a
        /// parameter's index in that list is its position in the argument array.
        /// </summary>
        public ParamsDescribe ParamsDescribe { get; private set; }
        /// <summary>
        /// 执行算法
        /// </summary>
        /// <param name="Params"></param>
        /// <param name="DataPoolID"></param>
        /// <returns></returns>
        public DataType.ReturnMessage ExecuteMethod(object[] Params, string DataPoolID = "")
        {
            // An empty ID falls back to the parent group's pool. With no parent and no ID, no pool
            // is bound and the method still runs.
            if(DataPoolID.Length==0 && Parent!=null)
            {
                DataPoolID = Parent.DataAccess.ID;
            }
            // The command processor is installed on the LUAEnvironment instance for this pool
            // before each run. This way, any LUA command issued while the method executes goes to
            // LUAProcessor.CommandProcessor for the same pool the arguments came from.
            if(DataPoolID.Length>0)
            { //用当前数据池设置处理LUA命令的入口
                //设置静态变量 现有策略中 必须从LUAEnvironment才能执行LUA命令
                LUAEnvironment.getInstance(DataPoolID).setCommandProcessor(new LUAEnvironment.CommandProcessor(LUAProcessor.CommandProcessor));
            }

            // The executor looks the method up by class and method name only. Params must
            // therefore already be in the exact shapes the target signature expects, including
            // INT[]-style wrapper arrays produced by ToWrapperArray.
            DataType.ReturnMessage rm = Executor.Executor.Instance.ExecuteMethod(m_ClsName, m_MethodName, Params);
            return rm;
        }
        /// <summary>
        /// 执行此算法
        /// </summary>
        /// <param name="DataPoolID">数据池ID</param>
        /// <returns></returns>
        public DataType.ReturnMessage execute(string DataPoolID)
        {
            // Unlike execute(), this overload does not read the NeedExecuteID flag; it always
            // tries to run. It also uses the given pool for reading arguments, for the LUA binding
            // and for writing results.
            DataType.ReturnMessage rv = null;
            object[] Params;

            DateTime t1 = DateTime.Now;
            // When argument building fails, the method is not called, the pool is left untouched
            // and the message comes from LastError with code -1.
            if(toParams(out Params, DataPoolID))
            {
                rv = ExecuteMethod(Params, DataPoolID);
                // Results are written back only when the executor reports success, so a failed run
                // leaves the pool entries and stored constants as they were.
                if (rv.Success)
                {
                    fromParams(Params, DataPoolID);
                }
            }
            else
            {
                rv = new DataType.ReturnMessage(this.LastError, -1);
            }
            // The elapsed time covers argument building, the call and the write-back, and is
            // truncated toward zero. For example, 12.7 ms is stored as 12.
            TimeSpan ts = DateTime.Now - t1;
            TimeElapseMS = (int)ts.TotalMilliseconds;
            return rv;
        }
        /// <summary>
        /// 执行此算法
        /// </summary>
        /// <returns></returns>
        public DataType.ReturnMessage execute()
        {
            DataType.ReturnMessage rv = null;
            // The flag defaults to true, so the item runs when it has no parent or when the pool
            // read of NeedExecuteID fails.
            bool needExe = true;
            if (this.Parent != null)
            {
                BOOL needExe_;
                string _1, _2;
                // NeedExecuteID is a BOOL entry in the parent's pool. When it exists and holds
                // false, the run is skipped. The name and description outputs are discarded.
                if(this.Parent.DataAccess.getBOOL(this.ParamsDescribe.NeedExecuteID, out needExe_, out _1, out _2))
                {
                    needExe = needExe_.v;
                }
            }

            if(needExe)//需要执行标记为True
            {
                DateTime t1 = DateTime.Now;
                object[] Params;
                if (toParams(out Params))
                {
                    rv = ExecuteMethod(Params);
                    if (rv.Success)
                    {
                        fromParams(Params);
                    }
                }
                else
                {
                    rv = new DataType.ReturnMessage(this.LastError, -1);
                }
                TimeSpan ts = DateTime.Now - t1;
                TimeElapseMS = (int)ts.TotalMilliseconds;
            }
            else
            {
                // A skipped run returns code 0 with a message meaning no execution was needed, and
                // TimeElapseMS keeps the value from the previous run.
                rv = new DataType.ReturnMessage("无需执行", 0);
            }

            return rv;
        }
        /// <summary>
        /// 耗时(ms) 执行结束后会刷新此值
        /// </summary>
        public int TimeElapseMS { get; set; }
        /// <summary>
        /// 可以执行此方法 返回执行后的Params值
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        public DataType.ReturnMessage execute(out object[] Params)
        {
            DataType.ReturnMessage rv = null;
            // The caller always receives a non-null array. It stays empty when the run is skipped,
            // and toParams also resets it to empty before any early failure.
            Params = new object[0];

            bool needExe = true;
            if (this.Parent != null)
            {
                BOOL needExe_;
                string _1, _2;
                if (this.Parent.DataAccess.getBOOL(this.ParamsDescribe.NeedExecuteID, out needExe_, out _1, out _2))
                {
                    needExe = needExe_.v;
                }
            }

            if (needExe)//需要执行标记为True
            {
                DateTime t1 = DateTime.Now;
                if (toParams(out Params))
                {
                    // No DataPoolID is passed, so argument reads, the LUA binding and write-back
                    // all use Parent.DataAccess.
                    rv = ExecuteMethod(Params);
                    if (rv.Success)
                    {
                        // fromParams replaces each non-null scalar-wrapper array in Params with
                        // its pool form in place. After a successful run, the caller sees INTs
                        // rather than INT[] for those positions, along with any output values the
                        // method filled in.
                        fromParams(Params);
                    }
                }
                else
                {
                    // On a failed argument build, the message is taken from
                    // ParamsDescribe.LastError.
                    rv = new DataType.ReturnMessage(this.ParamsDescribe.LastError, -1);
                }
                TimeSpan ts = DateTime.Now - t1;
                TimeElapseMS = (int)ts.TotalMilliseconds;
            }
            else
            {
                rv = new DataType.ReturnMessage("无需执行", 0);
            }
            return rv;
        }
        /// <summary>
        /// 获取参数描述
        /// </summary>
        /// <returns></returns>
        public FunctionQuery.ParamInfo[] queryParamsInfo()
        {
            // Returns the parameter information for the bound class and method straight from
            // FunctionQuery, without consulting the stored ParamsDescribe values.
            return FunctionQuery.GetParams(m_ClsName, m_MethodName);
        }
        /// <summary>
        /// Writes the method's results back after a successful call. It relies on Params having one
        /// entry per ParamDescribes element in the same order, which toParams guarantees. Only
        /// parameters whose pool type ends in "&amp;" are written.
        /// </summary>
        void fromParams(object[] Params,string DataPoolID="")
        {
            // The explicit pool ID takes precedence over the parent's pool, matching the choice
            // made by getFromDataPool when the arguments were read.
            DataPool.DataPool dataPool = null;
            if (DataPoolID.Length>0)
            {
                dataPool = DataPool.DataPool.getInstance(DataPoolID);
            }else if(Parent!=null)
            {
                dataPool = Parent.DataAccess;
            }
            for(int i=0;i<Params.Length;++i)
            {
                // Null entries are skipped. This covers pure output pool parameters that toParams
                // passed as null and the method never filled in.
                if(Params[i]!=null)
                {
                    // The type is first normalized, for example "INT[]&" becomes "INTs&".
                    // FromWrapperArray then turns an INT[] result into INTs, so the casts below,
                    // chosen by the normalized name, see the matching runtime type.
                    string type = PoolType(this.ParamsDescribe.ParamDescribes[i].info.Type);
                    Params[i] = FromWrapperArray(Params[i]);
                    if(type.EndsWith("&"))//引用（输出）
                    {
                        string NewName = this.ParamsDescribe.ParamDescribes[i].NewName;
                        string NewDescribe = this.ParamsDescribe.ParamDescribes[i].NewDescribe;
                        long retID = -1;
                        // A pool ID is read only for pool-backed parameters and only when a pool
                        // is available; otherwise retID stays -1 and the value is treated as a
                        // constant below.
                        if (this.ParamsDescribe.ParamDescribes[i].FromDataPool && dataPool!=null)
                        {
                            retID = Convert.ToInt64(this.ParamsDescribe.ParamDescribes[i].Value);
                        }
                        // Only positive IDs go to the pool. A pool-backed parameter whose stored
                        // ID is zero or negative falls through to the constant branch, and its ID
                        // is replaced by the result text.
                        if(retID>0)//映射到数据池
                        {
                            // Each family name is a prefix of its collection form ("INT" of
                            // "INTs", "Line" of "Line[]"), so the outer test picks the family and
                            // the inner test separates the array from the single value.
                            if (type.StartsWith("INT"))
                            {
                                if (type.StartsWith("INTs"))
                                {
                                    INTs _i = (INTs)Params[i];
                                    dataPool.setINTs(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    INT _i = (INT)Params[i];
                                    dataPool.setINT(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("FLOAT"))
                            {
                                if (type.StartsWith("FLOATs"))
                                {
                                    FLOATs _i = (FLOATs)Params[i];
                                    dataPool.setFLOATs(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    FLOAT _i = (FLOAT)Params[i];
                                    dataPool.setFLOAT(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("DOUBLE"))
                            {
                                if (type.StartsWith("DOUBLEs"))
                                {
                                    DOUBLEs _i = (DOUBLEs)Params[i];
                                    dataPool.setDOUBLEs(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    DOUBLE _i = (DOUBLE)Params[i];
                                    dataPool.setDOUBLE(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("BOOL"))
                            {
                                if (type.StartsWith("BOOLs"))
                                {
                                    BOOLs _i = (BOOLs)Params[i];
                                    dataPool.setBOOLs(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    BOOL _i = (BOOL)Params[i];
                                    dataPool.setBOOL(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("STRING"))
                            {
                                if (type.StartsWith("STRINGs"))
                                {
                                    STRINGs _i = (STRINGs)Params[i];
                                    dataPool.setSTRINGs(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    STRING _i = (STRING)Params[i];
                                    dataPool.setSTRING(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("Picture"))
                            {
                                if (type.StartsWith("Picture[]"))
                                {
                                    // Picture results are converted with "as", so a value of
                                    // another type is stored as null instead of raising a cast
                                    // exception. The other branches cast directly.
                                    DataType.Picture[] _i = Params[i] as DataType.Picture[];
                                    dataPool.setPictures(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    DataType.Picture _i = Params[i] as DataType.Picture;
                                    dataPool.setPicture(retID, _i, NewName, NewDescribe);
                                }
                            }

                            else if (type.StartsWith("PointLF"))
                            {
                                if (type.StartsWith("PointLF[]"))
                                {
                                    PointLF[] _i = (PointLF[])Params[i];
                                    dataPool.setPointLFs(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    PointLF _i = (PointLF)Params[i];
                                    dataPool.setPointLF(retID, _i, NewName, NewDescribe);
                                }
                            }

                            else if (type.StartsWith("Line"))
                            {
                                if (type.StartsWith("Line[]"))
                                {
                                    Line[] _i = (Line[])Params[i];
                                    dataPool.setLines(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    Line _i = (Line)Params[i];
                                    dataPool.setLine(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("Path"))
                            {
                                if (type.StartsWith("Path[]"))
                                {
                                    Path[] _i = (Path[])Params[i];
                                    dataPool.setPaths(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    Path _i = (Path)Params[i];
                                    dataPool.setPath(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("Poly"))
                            {
                                if (type.StartsWith("Poly[]"))
                                {
                                    Poly[] _i = (Poly[])Params[i];
                                    dataPool.setPolys(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    Poly _i = (Poly)Params[i];
                                    dataPool.setPoly(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("Rect"))
                            {
                                if (type.StartsWith("Rect[]"))
                                {
                                    Rect[] _i = (Rect[])Params[i];
                                    dataPool.setRects(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    Rect _i = (Rect)Params[i];
                                    dataPool.setRect(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("Circle"))
                            {
                                if (type.StartsWith("Circle[]"))
                                {
                                    Circle[] _i = (Circle[])Params[i];
                                    dataPool.setCircles(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    Circle _i = (Circle)Params[i];
                                    dataPool.setCircle(retID, _i, NewName, NewDescribe);
                                }
                            }
                            else if (type.StartsWith("Ring"))
                            {
                                if (type.StartsWith("Ring[]"))
                                {
                                    Ring[] _i = (Ring[])Params[i];
                                    dataPool.setRings(retID, _i, NewName, NewDescribe);
                                }
                                else
                                {
                                    Ring _i = (Ring)Params[i];
                                    dataPool.setRing(retID, _i, NewName, NewDescribe);
                                }
                            }
                        }
                        else//视作常数，无需映射到数据池
                        {
                            // Constant reference parameters keep their result as formatted text in
                            // the description. That text is what toString saves as <FormatedValue>
                            // and what getFromValue parses on the next run.
                            this.ParamsDescribe.ParamDescribes[i].Value = Convertor.DataType2String(Params[i]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the arguments in ParamDescribes order and returns false only when a constant
        /// cannot be parsed. On failure, Params is left as the empty array assigned first.
        /// </summary>
        bool toParams(out object[] Params,string DataPoolID="")
        {
            Params = new object[0];
            List<object> paramsList = new List<object>();
            foreach(var p in this.ParamsDescribe.ParamDescribes)
            {
                object P = null;
                if(p.FromDataPool)
                {
                    // Pure output parameters (IsOut without IsIn) are not read from the pool and
                    // are passed as null, leaving the method to produce them.
                    if (!p.info.IsOut || p.info.IsIn)
                    {//不是纯粹输出 获取数据池数据
                        long ID = -1;
                        // A stored value that cannot be converted leaves ID at -1, which
                        // getFromDataPool then rejects as not positive.
                        try
                        {
                            ID = Convert.ToInt64(p.Value);
                        }
                        catch(Exception) { }
                        // Data is set to null on every failure path of getFromDataPool. The loop
                        // still adds an argument for this position, so a failed read reaches the
                        // method as null rather than stopping the build.
                        getFromDataPool(ID, PoolType(p.info.Type), out P, DataPoolID,p.NewName,p.NewDescribe);
                    }
                }
                else
                {
                    if (!getFromValue(p.Value, PoolType(p.info.Type), out P))
                    {
                        // getFromValue has already set LastError; the parameter name is prefixed
                        // here so the message identifies which argument failed.
                        this.LastError = string.Format("出错位置:参数{0} 错误信息:", p.info.Name) + this.LastError;
                        return false;
                    }
                }
                // Values come from the pool in array form (INTs, FLOATs and so on). They are
                // reshaped here when the declared type is an array of scalar wrappers, such as
                // INT[].
                paramsList.Add(ToWrapperArray(P, p.info.Type));
            }
            Params = paramsList.ToArray();
            return true;
        }
        /// <summary>
        /// Arrays of the scalar wrappers (BOOL[], INT[]&, FLOAT[]…, as CharactorMatch takes them)
        /// are kept in the pool and in the text as the array types (BOOLs, INTs, FLOATs…).
        /// </summary>
        static string PoolType(string type)
        {
            // Maps array-of-wrapper type names to the pool's array types and keeps any suffix. For
            // example, "FLOAT[]&" matches t = "FLOAT", keeps Substring(7) = "&", and returns
            // "FLOATs&". Any name not starting with one of these five families followed by "[]" is
            // returned unchanged.
            foreach (string t in new[] { "INT", "FLOAT", "DOUBLE", "BOOL", "STRING" })
                if (type.StartsWith(t + "[]"))
                    return t + "s" + type.Substring(t.Length + 2);
            return type;
        }
        static object ToWrapperArray(object v, string type)
        {
            // The conversion applies only when PoolType changes the declared name, so "INTs",
            // "INT" and "Line[]" pass through unchanged. Null stays null.
            if (v == null || type == PoolType(type)) return v;
            // An INTs holding [3, 5] becomes new INT[] { INT(3), INT(5) }. If the inner array is
            // null, the result is null rather than an empty array.
            if (v is INTs i) return i.v?.Select(x => new INT(x)).ToArray();
            if (v is FLOATs f) return f.v?.Select(x => new FLOAT(x)).ToArray();
            if (v is DOUBLEs d) return d.v?.Select(x => new DOUBLE(x)).ToArray();
            if (v is BOOLs b) return b.v?.Select(x => new BOOL(x)).ToArray();
            if (v is STRINGs s) return s.v?.Select(x => new STRING(x)).ToArray();
            return v;
        }
        static object FromWrapperArray(object v)
        {
            // This reverses ToWrapperArray by type test alone, without looking at the declared
            // parameter type. Any value that is not one of the five wrapper arrays is returned
            // unchanged.
            if (v is INT[] i) return new INTs(i.Select(x => x.v).ToArray());
            if (v is FLOAT[] f) return new FLOATs(f.Select(x => x.v).ToArray());
            if (v is DOUBLE[] d) return new DOUBLEs(d.Select(x => x.v).ToArray());
            if (v is BOOL[] b) return new BOOLs(b.Select(x => x.v).ToArray());
            if (v is STRING[] s) return new STRINGs(s.Select(x => x.v).ToArray());
            return v;
        }
        /// <summary>
        /// Turns a constant parameter's stored value into an argument object. Picture types expect
        /// the value to be a Bitmap array; all other known types start from an empty instance of
        /// that type and are filled from the value's text.
        /// </summary>
        bool getFromValue(object Value, string Type, out object Data)
        {
            Data = null;
            // Picture is checked before the other families. This branch never returns false: a
            // wrong value type, a null value or an empty array all give a null argument.
            if (Type.StartsWith("Picture"))
            {
                try
                {
                    // A value that is not a Bitmap array, for example text restored by fromString,
                    // makes this cast throw; the catch turns that into a null argument.
                    System.Drawing.Bitmap[] PicIn = (System.Drawing.Bitmap[])Value;
                    if (PicIn != null)
                    {
                        if (Type.StartsWith("Picture[]"))
                        {
                            List<Picture> inList = new List<Picture>();
                            for (int z = 0; z < PicIn.Length; ++z)
                            {
                                Picture pic = new Picture();
                                pic.setBitmap(PicIn[z]);
                                inList.Add(pic);
                            }
                            Data = inList.ToArray(); 
                        }
                        else
                        {
                            // A single Picture takes only the first bitmap. For example, an array
                            // of three bitmaps yields a Picture wrapping element 0.
                            if (PicIn.Length>0)
                            {
                                Picture pic = new Picture();
                                pic.setBitmap(PicIn[0]);
                                Data = pic;
                            }
                            else
                            {
                                Data = null;
                            }
                        }
                    }
                    else
                    {
                        Data = null;
                    }
                }
                catch (Exception) { Data = null; }
            }
            else
            {
                // Each known type gets an empty default instance, and Convertor.String2DataType
                // then fills it by reference from the value's text. A null value is passed as an
                // empty string.
                if (Type.StartsWith("INT"))
                {
                    if (Type.StartsWith("INTs"))
                    {
                        Data = new INTs();
                    }
                    else
                    {
                        Data = new INT();
                    }
                }
                else if (Type.StartsWith("FLOAT"))
                {
                    if (Type.StartsWith("FLOATs"))
                    {
                        Data = new FLOATs();
                    }
                    else
                    {
                        Data = new FLOAT();
                    }
                }
                else if (Type.StartsWith("DOUBLE"))
                {
                    if (Type.StartsWith("DOUBLEs"))
                    {
                        Data = new DOUBLEs();
                    }
                    else
                    {
                        Data = new DOUBLE();
                    }
                }
                else if (Type.StartsWith("BOOL"))
                {
                    if (Type.StartsWith("BOOLs"))
                    {
                        Data = new BOOLs();
                    }
                    else
                    {
                        Data = new BOOL();
                    }
                }
                else if (Type.StartsWith("STRING"))
                {
                    if (Type.StartsWith("STRINGs"))
                    {
                        Data = new STRINGs();
                    }
                    else
                    {
                        Data = new STRING();
                    }
                }
                else if (Type.StartsWith("PointLF"))
                {
                    if (Type.StartsWith("PointLF[]"))
                    {
                        Data = new PointLF[] { };
                    }
                    else
                    {
                        Data = new PointLF();
                    }
                }
                else if (Type.StartsWith("Line"))
                {
                    if (Type.StartsWith("Line[]"))
                    {
                        Data = new Line[] { };
                    }
                    else
                    {
                        Data = new Line();
                    }
                }
                else if (Type.StartsWith("Path"))
                {
                    if (Type.StartsWith("Path[]"))
                    {
                        Data = new Path[] { };
                    }
                    else
                    {
                        Data = new Path();
                    }
                }
                else if (Type.StartsWith("Poly"))
                {
                    if (Type.StartsWith("Poly[]"))
                    {
                        Data = new Poly[] { };
                    }
                    else
                    {
                        Data = new Poly();
                    }
                }
                else if (Type.StartsWith("Rect"))
                {
                    if (Type.StartsWith("Rect[]"))
                    {
                        Data = new Rect[] { };
                    }
                    else
                    {
                        Data = new Rect();
                    }
                }
                else if (Type.StartsWith("Circle"))
                {
                    if (Type.StartsWith("Circle[]"))
                    {
                        Data = new Circle[] { };
                    }
                    else
                    {
                        Data = new Circle();
                    }
                }
                else if (Type.StartsWith("Ring"))
                {
                    if (Type.StartsWith("Ring[]"))
                    {
                        Data = new Ring[] { };
                    }
                    else
                    {
                        Data = new Ring();
                    }
                }
                else
                {
                    // An unrecognised type name is the only case that makes this method return
                    // false, which in turn makes toParams abort.
                    this.LastError = "未知的参数类型:" + Type;
                    return false;
                }

                //转换为带数据类型的对象
                Convertor.String2DataType(Value!=null?Value.ToString():"", ref Data);
            }

            return true;
        }
        bool getFromDataPool(long ID, string Type, out object Data,string DataPoolID,string NewName,string NewDescribe)
        {
            Data = null;
            // IDs must be at least 1. This is the same condition fromParams uses (retID > 0) to
            // decide between pool storage and constant text.
            if (ID < 1)
            {
                this.LastError = "ID must large than 0";
                return false;
            }
            // The pool is chosen the same way as in fromParams: an explicit ID first, then the
            // parent's pool. Both missing is reported as an error below.
            DataPool.DataPool dataPool = null;
            if (DataPoolID.Length>0)
            {
                dataPool = DataPool.DataPool.getInstance(DataPoolID);
            }
            else if(Parent!=null)
            {
                dataPool = Parent.DataAccess;
            }
            if (dataPool!=null)
            {
                string _1, _2;
                if (Type.StartsWith("INT"))
                {
                    // Every branch follows the same steps: if nothing is stored under ID, an empty
                    // value is stored with NewName and NewDescribe, then the entry is read back.
                    // Reading a parameter therefore creates its pool entry as a side effect. A
                    // failed read copies the pool's LastError.
                    if (Type.StartsWith("INTs"))
                    {
                        if(!dataPool.INTsExisted(ID))
                        {
                            dataPool.setINTs(ID, new INTs(), NewName, NewDescribe);
                        }
                        INTs i_;
                        if (!dataPool.getINTs(ID,out i_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = i_;
                    }
                    else
                    {
                        if (!dataPool.INTExisted(ID))
                        {
                            dataPool.setINT(ID, new INT(), NewName, NewDescribe);
                        }
                        INT i_;
                        if (!dataPool.getINT(ID, out i_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = i_;
                    }
                }
                else if (Type.StartsWith("FLOAT"))
                {
                    if (Type.StartsWith("FLOATs"))
                    {
                        if(!dataPool.FLOATsExisted(ID))
                        {
                            dataPool.setFLOATs(ID, new FLOATs(), NewName, NewDescribe);
                        }
                        FLOATs f_;
                        if (!dataPool.getFLOATs(ID,out f_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = f_;
                    }
                    else
                    {
                        if (!dataPool.FLOATExisted(ID))
                        {
                            dataPool.setFLOAT(ID, new FLOAT(), NewName, NewDescribe);
                        }
                        FLOAT f_;
                        if (!dataPool.getFLOAT(ID, out f_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = f_;
                    }
                }
                else if (Type.StartsWith("DOUBLE"))
                {
                    if (Type.StartsWith("DOUBLEs"))
                    {
                        if(!dataPool.DOUBLEsExisted(ID))
                        {
                            dataPool.setDOUBLEs(ID, new DOUBLEs(), NewName, NewDescribe);
                        }
                        DOUBLEs d_;
                        if (!dataPool.getDOUBLEs(ID, out d_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = d_;
                    }
                    else
                    {
                        if (!dataPool.DOUBLEExisted(ID))
                        {
                            dataPool.setDOUBLE(ID, new DOUBLE(), NewName, NewDescribe);
                        }
                        DOUBLE d_;
                        if (!dataPool.getDOUBLE(ID, out d_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = d_;
                    }
                }
                else if (Type.StartsWith("BOOL"))
                {
                    if (Type.StartsWith("BOOLs"))
                    {
                        if(!dataPool.BOOLsExisted(ID))
                        {
                            dataPool.setBOOLs(ID, new BOOLs(), NewName, NewDescribe);
                        }
                        BOOLs b_;
                        if (!dataPool.getBOOLs(ID, out b_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = b_;
                    }
                    else
                    {
                        if (!dataPool.BOOLExisted(ID))
                        {
                            dataPool.setBOOL(ID, new BOOL(),NewName,NewDescribe);
                        }
                        BOOL b_;
                        if (!dataPool.getBOOL(ID, out b_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = b_;
                    }
                }
                else if (Type.StartsWith("STRING"))
                {
                    if (Type.StartsWith("STRINGs"))
                    {
                        if (!dataPool.STRINGsExisted(ID))
                        {
                            dataPool.setSTRINGs(ID, new STRINGs(), NewName, NewDescribe);
                        }
                        STRINGs s_;
                        if (!dataPool.getSTRINGs(ID, out s_,out _1,out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = s_;
                    }
                    else
                    {
                        if (!dataPool.STRINGExisted(ID))
                        {
                            dataPool.setSTRING(ID, new STRING(), NewName, NewDescribe);
                        }
                        STRING s_;
                        if (!dataPool.getSTRING(ID, out s_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = s_;
                    }
                }
                else if (Type.StartsWith("Picture"))
                {
                    // Missing Picture arrays are created as an empty Picture[0] and single
                    // Pictures as a new Picture(), so a read only fails if the pool rejects the
                    // lookup itself.
                    if (Type.StartsWith("Picture[]"))
                    {
                        if(!dataPool.PicturesExisted(ID))
                        {
                            Picture[] p0 = new Picture[0];
                            dataPool.setPictures(ID, p0, NewName, NewDescribe);
                        }
                        Picture[] p_;
                        if (!dataPool.getPictures(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.PictureExisted(ID))
                        {
                            Picture p = new Picture();
                            dataPool.setPicture(ID, p, NewName, NewDescribe);
                        }
                        Picture p_;
                        if (!dataPool.getPicture(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }
                else if (Type.StartsWith("PointLF"))
                {
                    if (Type.StartsWith("PointLF[]"))
                    {
                        if(!dataPool.PointLFsExisted(ID))
                        {
                            PointLF[] p0 = new PointLF[0];
                            dataPool.setPointLFs(ID, p0, NewName, NewDescribe);
                        }
                        PointLF[] p_;
                        if (!dataPool.getPointLFs(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.PointLFExisted(ID))
                        {
                            dataPool.setPointLF(ID, new PointLF(), NewName, NewDescribe);
                        }
                        PointLF p_;
                        if (!dataPool.getPointLF(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }
                else if (Type.StartsWith("Line"))
                {
                    if (Type.StartsWith("Line[]"))
                    {
                        if(!dataPool.LinesExisted(ID))
                        {
                            Line[] p0 = new Line[0];
                            dataPool.setLines(ID, p0, NewName, NewDescribe);
                        }
                        Line[] p_;
                        if (!dataPool.getLines(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.LineExisted(ID))
                        {
                            dataPool.setLine(ID, new Line(), NewName, NewDescribe);
                        }
                        Line p_;
                        if (!dataPool.getLine(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }

                else if (Type.StartsWith("Path"))
                {
                    if (Type.StartsWith("Path[]"))
                    {
                        if(!dataPool.PathsExisted(ID))
                        {
                            Path[] p0 = new Path[0];
                            dataPool.setPaths(ID, p0, NewName, NewDescribe);
                        }
                        Path[] p_;
                        if (!dataPool.getPaths(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.PathExisted(ID))
                        {
                            dataPool.setPath(ID, new Path(), NewName, NewDescribe);
                        }
                        Path p_;
                        if (!dataPool.getPath(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }

                else if (Type.StartsWith("Poly"))
                {
                    if (Type.StartsWith("Poly[]"))
                    {
                        if(!dataPool.PolysExisted(ID))
                        {
                            Poly[] p0 = new Poly[0];
                            dataPool.setPolys(ID, p0, NewName, NewDescribe);
                        }
                        Poly[] p_;
                        if (!dataPool.getPolys(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.PolyExisted(ID))
                        {
                            dataPool.setPoly(ID, new Poly(), NewName, NewDescribe);
                        }
                        Poly p_;
                        if (!dataPool.getPoly(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }

                else if (Type.StartsWith("Rect"))
                {
                    if (Type.StartsWith("Rect[]"))
                    {
                        if(!dataPool.RectsExisted(ID))
                        {
                            Rect[] p0 = new Rect[0];
                            dataPool.setRects(ID, p0, NewName, NewDescribe);
                        }
                        Rect[] p_;
                        if (!dataPool.getRects(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.RectExisted(ID))
                        {
                            dataPool.setRect(ID, new Rect(), NewName, NewDescribe);
                        }
                        Rect p_;
                        if (!dataPool.getRect(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }

                else if (Type.StartsWith("Circle"))
                {
                    if (Type.StartsWith("Circle[]"))
                    {
                        if(!dataPool.CirclesExisted(ID))
                        {
                            Circle[] p0 = new Circle[0];
                            dataPool.setCircles(ID, p0, NewName, NewDescribe);
                        }
                        Circle[] p_;
                        if (!dataPool.getCircles(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.CircleExisted(ID))
                        {
                            dataPool.setCircle(ID, new Circle(), NewName, NewDescribe);
                        }
                        Circle p_;
                        if (!dataPool.getCircle(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }
                else if (Type.StartsWith("Ring"))
                {
                    if (Type.StartsWith("Ring[]"))
                    {
                        if(!dataPool.RingsExisted(ID))
                        {
                            Ring[] p0 = new Ring[0];
                            dataPool.setRings(ID, p0, NewName, NewDescribe);
                        }
                        Ring[] p_;
                        if (!dataPool.getRings(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                    else
                    {
                        if (!dataPool.RingExisted(ID))
                        {
                            dataPool.setRing(ID, new Ring(), NewName, NewDescribe);
                        }
                        Ring p_;
                        if (!dataPool.getRing(ID, out p_, out _1, out _2))
                        {
                            this.LastError = dataPool.LastError;
                            return false;
                        }
                        Data = p_;
                    }
                }
                else
                {
                    // An unrecognised type is reported even when a pool is available; no entry is
                    // created for it.
                    this.LastError = "未知的参数类型:" + Type;
                    return false;
                }
            }
            else
            {
                // This message says that no pool could be found because no data pool ID was given
                // and Parent is null.
                this.LastError = "无法获取数据池，未指定数据池ID且未指定隶属的算法组(Parent is null)";
                return false;
            }
            return true;
        }

        /// <summary>
        /// XML转字符串
        /// </summary>
        /// <returns></returns>
        public string toString()
        {
            // Writes each field as an opening tag, raw text and closing tag, one per line. Parent
            // is not saved. fromString reads these tags back by plain substring search, in any
            // order.
            string S = "";
            S += "<ClassName>" + this.ClassName + "</ClassName>\r\n";
            S += "<MethodName>" + this.MethodName + "</MethodName>\r\n";
            S += "<Enable>" + this.Enable.ToString() + "</Enable>\r\n";
            S += "<Remark>" + this.Remark + "</Remark>\r\n";
            S += "<NeedExecuteID>" + this.ParamsDescribe.NeedExecuteID.ToString() + "</NeedExecuteID>\r\n";
            S += "<Params>\r\n";
            foreach(var pd in this.ParamsDescribe.ParamDescribes)
            {
                S += "  <Param>\r\n";
                // Pool-backed parameters save their pool ID as <DataID>, and constants save their
                // text as <FormatedValue>. fromString uses whether DataID is non-empty to restore
                // FromDataPool.
                if(pd.FromDataPool)
                {
                    S += "      <DataID>" + pd.Value.ToString() + "</DataID>\r\n";
                }
                else
                {
                    string value = pd.Value!=null?pd.Value.ToString():"";
                    S += "      <FormatedValue>" + value + "</FormatedValue>\r\n";
                }
                S += "      <NewName>" + pd.NewName + "</NewName>\r\n";
                S += "      <NewDescribe>" + pd.NewDescribe + "</NewDescribe>\r\n";
                S += "  </Param>\r\n";
            }
            S += "</Params>\r\n";
            return S;
        }
        /// <summary>
        /// Extracts the text between the first head tag and the first tail tag, and removes that
        /// whole span, tags included, from str. For example, with
        /// "&lt;A&gt;1&lt;/A&gt;&lt;B&gt;2&lt;/B&gt;", Head = 0 and Tail = 4, so the body is
        /// Substring(3, 1) = "1" and str becomes "&lt;B&gt;2&lt;/B&gt;".
        /// </summary>
        static string getAndRemoveBody(ref string str, string strHeadTag, string strTailTag)
        {
            string strBody = "";

            int Head = str.IndexOf(strHeadTag);
            int Tail = str.IndexOf(strTailTag);
            // If either tag is missing, or the first tail comes before the first head, the result
            // is empty and str is left unchanged.
            if (Head < Tail && Head >= 0 && Tail < str.Length)
            {
                strBody = str.Substring(Head + strHeadTag.Length, Tail - Head - strHeadTag.Length);
                str = str.Remove(Head, Tail - Head + strTailTag.Length);
            }
            return strBody;
        }
        /// <summary>
        /// 从字符串构造
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static ArithmItem fromString(string str)
        {
            // Each read removes its span from str, so repeated tags are consumed one at a time.
            // "<Param>" is not matched inside "<Params>" because the character after "<Param"
            // there is "s", not ">".
            string ClassName = getAndRemoveBody(ref str, "<ClassName>", "</ClassName>");
            string MethodName = getAndRemoveBody(ref str, "<MethodName>", "</MethodName>");
            string Enable = getAndRemoveBody(ref str, "<Enable>", "</Enable>");
            string Remark = getAndRemoveBody(ref str, "<Remark>", "</Remark>");
            string NeedExecuteID = getAndRemoveBody(ref str, "<NeedExecuteID>", "</NeedExecuteID>");
            string strParams = getAndRemoveBody(ref str, "<Params>", "</Params>");
            // The item is built without a parent. Its parameter list comes from the constructor,
            // so the saved <Param> blocks only fill in values and cannot add parameters.
            ArithmItem arithm = new ArithmItem(ClassName, MethodName);
            arithm.Remark = Remark;
            // Both conversions share one try block. Text that is not a valid boolean for Enable
            // throws before NeedExecuteID is assigned, leaving NeedExecuteID unchanged even if its
            // own text is valid.
            try
            {
                arithm.Enable = Convert.ToBoolean(Enable);
                arithm.ParamsDescribe.NeedExecuteID = Convert.ToInt64(NeedExecuteID);
            }catch(Exception){ }
            // Saved <Param> blocks are matched to parameters by position, first block to first
            // parameter. Extra blocks are ignored.
            foreach (var pd in arithm.ParamsDescribe.ParamDescribes)
            {
                string Param = getAndRemoveBody(ref strParams, "<Param>", "</Param>");
                if (Param.Length == 0)
                {
                    // Running out of blocks stops the loop, so any remaining parameters keep the
                    // values they had after construction.
                    break;
                }
                string DataID = getAndRemoveBody(ref Param, "<DataID>", "</DataID>");
                string FormatedValue = getAndRemoveBody(ref Param, "<FormatedValue>", "</FormatedValue>");
                string NewName = getAndRemoveBody(ref Param, "<NewName>", "</NewName>");
                string NewDescribe = getAndRemoveBody(ref Param, "<NewDescribe>", "</NewDescribe>");
                if (DataID.Length > 0)
                {
                    pd.FromDataPool = true;
                    try
                    {
                        // A DataID that does not parse as a number still marks the parameter as
                        // pool-backed but leaves its Value unchanged.
                        pd.Value = Convert.ToInt64(DataID);
                    }catch(Exception) { }
                }
                else
                {
                    pd.FromDataPool = false;
                    // A constant keeps the saved text as its Value. A missing <FormatedValue> tag
                    // gives an empty string, which getFromValue later passes to
                    // Convertor.String2DataType.
                    pd.Value = FormatedValue;
                }
                pd.NewName = NewName;
                pd.NewDescribe = NewDescribe;
            }
            return arithm;
        }
    }
}
