/*
 * Carries out string commands from a Lua script environment by reading and writing typed variables
 * in that environment's data pool, and returns any result as text. CommandProcessor finds the
 * environment from a numeric id. Every pool access then looks the pool up again by the
 * environment's string ID, so all commands for one environment share the same stored variables.
 * Parameters arrive as one comma-separated string: set commands parse it into a typed value and
 * pass the last two fields through as the pool's method and parameter, while get commands format a
 * stored value back into comma-separated text. Element setters read the stored array, grow it when
 * the index is past its end, write one slot and store the whole array back. Any exception inside
 * the dispatch is shown in a message box and the method returns an empty string.
 */
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Executor;
using System.Windows.Forms;
using SysaLix.AlgorithmLib.DataPool;

namespace SysaLix.AlgorithmLib.ArithmGroup
{
    /// <summary>
    /// LUA处理器类
    /// </summary>
    class LUAProcessor
    {
        /// <summary>
        /// LUA命令.
        /// </summary>
        /// <param name="nID">LUA环境标识符</param>
        /// <param name="strCommand">命令名称</param>
        /// <param name="strParams">命令参数</param>
        /// <returns>返回值字符串</returns>
        public static string CommandProcessor(int nID, string strCommand, string strParams)
        {
            // strRes starts empty and is returned unchanged on every path that produces no value:
            // an unknown environment id, an unknown command, any set command, a wrong field count,
            // a negative or out-of-range index, or a caught exception. A caller therefore receives
            // "" both when nothing is meant to be returned and when a command failed.
            string strRes = "";
            // The numeric Lua id is resolved to its environment object first. When no environment
            // matches, the method returns "" before the try block is entered, so an unknown id
            // produces no message box.
            LUAEnvironment env = LUAEnvironment.getInstanceByLUAID(nID);
            if (env == null)
                return strRes;
            try
            {
                // Pool lookups are keyed by this string ID, not by nID. Each case calls
                // DataPool.getInstance(strEnvID) again instead of keeping the pool in a local, so
                // a get and a set inside one case both go through a fresh lookup.
                string strEnvID = env.ID;
                // Command names are matched by exact, case-sensitive string comparison. For
                // example, "setint" matches no case, reaches default and yields "".
                switch (strCommand)
                {
                    // skip reads its entire parameter string as one integer. For example, "3" sets
                    // SkipNum to 3 and marks the environment with Skip = true. This method only
                    // sets the two fields and returns "".
                    case "skip":
                        env.Skip = true;
                        env.SkipNum = int.Parse(strParams);
                        break;
                    #region 内部变量

                    #region int
                    // setINT needs exactly four fields, for example "12,5,m,p": name 12, value 5,
                    // method "m", param "p". Any other count, including a fifth field, skips the
                    // block and returns "" with the pool untouched. A name that is not a long, or
                    // a value that is not an int, throws and is reported by the handler.
                    case "setINT":
                        {
                            //\n setINT 设置 int 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、value int型数值 必须
                            //\n 3、method 处理方式 必须
                            //\n 4、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 4)
                            {
                                //必须的四个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                // A new INT wrapper carries the parsed value. The method and param
                                // strings go to the pool unchanged, so this code puts no limits on
                                // them.
                                INT v = new INT();
                                v.v = int.Parse(strParamArr[1]);
                                DataPool.DataPool.getInstance(strEnvID).setINT(name, v, strParamArr[2], strParamArr[3]);
                            }
                        }
                        break;
                    // setINTs changes one element of a stored int array. It needs exactly five
                    // fields: name, index, value, method, param. For example, "4,2,9,m,p" writes 9
                    // into slot 2 of array 4.
                    case "setINTs":
                        {
                            //\n setINTs 设置 int数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、value int型数值 必须
                            //\n 4、method 处理方式 必须
                            //\n 5、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 5)
                            {
                                // The index is parsed and checked before the pool is read. A
                                // negative index skips the rest of the case, so nothing is read or
                                // written.
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    INTs intArr = new INTs();
                                    string op, par;
                                    // The current array and its stored method and param come back
                                    // through out parameters. The write below uses the method and
                                    // param from the command, not op and par, so the command's
                                    // values replace whatever was stored with the array.
                                    DataPool.DataPool.getInstance(strEnvID).getINTs(long.Parse(strParamArr[0]), out intArr, out op, out par);
                                    // The array grows only when it is missing or too short. For
                                    // example, with a stored length of 3 and i = 5, a new array of
                                    // length 6 is made: slots 0 to 2 are copied, slots 3 and 4
                                    // keep the default 0, and slot 5 receives the value. A null
                                    // array takes the same path and gets length i + 1. An index
                                    // already inside the array skips this block and overwrites
                                    // that slot in place.
                                    if (intArr.v == null || intArr.v.Length <= i)
                                    {
                                        int[] vs = new int[i + 1];
                                        if (intArr.v != null)
                                            for (int j = 0; j < intArr.v.Length; j++)
                                                vs[j] = intArr.v[j];
                                        intArr.v = vs;
                                    }
                                    // The value is parsed only after any growth. If it is not a
                                    // valid int, the exception fires before setINTs, so the
                                    // enlarged array exists only locally and the pool keeps its
                                    // old contents.
                                    intArr.v[i] = int.Parse(strParamArr[2]);
                                    // The whole array, grown or not, is written back under the
                                    // same name. The name field is parsed again here from the same
                                    // text as the get call, so both calls refer to the same
                                    // variable.
                                    DataPool.DataPool.getInstance(strEnvID).setINTs(long.Parse(strParamArr[0]), intArr, strParamArr[3], strParamArr[4]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region float
                    // setFLOAT uses the same four-field layout as setINT: name, value, method,
                    // param. float.Parse reads the value with the current thread culture. Because
                    // commas already separate the fields, a fractional value has to use a decimal
                    // separator other than a comma.
                    case "setFLOAT":
                        {
                            //\n setFLOAT 设置 float 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、value float型数值 必须
                            //\n 3、method 处理方式 必须
                            //\n 4、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 4)
                            {
                                //必须的四个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                FLOAT v = new FLOAT();
                                // A value outside the float range, or text that is not a number,
                                // makes float.Parse throw. The handler then shows the message and
                                // the pool is unchanged.
                                v.v = float.Parse(strParamArr[1]);
                                DataPool.DataPool.getInstance(strEnvID).setFLOAT(name, v, strParamArr[2], strParamArr[3]);
                            }
                        }
                        break;
                    // setFLOATs follows the same read, grow, write and store sequence as setINTs,
                    // with the same five fields. For example, "6,0,1.5,m,p" writes 1.5 into slot 0
                    // of array 6.
                    case "setFLOATs":
                        {
                            //\n setFLOATs 设置 float数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、value float型数值 必须
                            //\n 4、method 处理方式 必须
                            //\n 5、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 5)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    FLOATs floatArr = new FLOATs();
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getFLOATs(long.Parse(strParamArr[0]), out floatArr, out op, out par);
                                    // Slots created by growth between the old end and i hold 0.0f
                                    // until they are set. For example, writing index 4 into an
                                    // empty array leaves slots 0 to 3 at zero.
                                    if (floatArr.v == null || floatArr.v.Length <= i)
                                    {
                                        float[] vs = new float[i + 1];
                                        if (floatArr.v != null)
                                            for (int j = 0; j < floatArr.v.Length; j++)
                                                vs[j] = floatArr.v[j];
                                        floatArr.v = vs;
                                    }
                                    floatArr.v[i] = float.Parse(strParamArr[2]);
                                    DataPool.DataPool.getInstance(strEnvID).setFLOATs(long.Parse(strParamArr[0]), floatArr, strParamArr[3], strParamArr[4]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region double
                    // setDOUBLE takes name, value, method and param, the same layout as setINT.
                    // The value is parsed as a double with the current culture.
                    case "setDOUBLE":
                        {
                            //\n setDOUBLE 设置 double 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、value double型数值 必须
                            //\n 3、method 处理方式 必须
                            //\n 4、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 4)
                            {
                                //必须的四个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                DOUBLE v = new DOUBLE();
                                v.v = double.Parse(strParamArr[1]);
                                DataPool.DataPool.getInstance(strEnvID).setDOUBLE(name, v, strParamArr[2], strParamArr[3]);
                            }
                        }
                        break;
                    // setDOUBLEs keeps one stored double array per name and changes only slot i.
                    // The field order is name, index, value, method, param.
                    case "setDOUBLEs":
                        {
                            //\n setDOUBLEs 设置 double数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、value double型数值 必须
                            //\n 4、method 处理方式 必须
                            //\n 5、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 5)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    DOUBLEs doubleArr = new DOUBLEs();
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getDOUBLEs(long.Parse(strParamArr[0]), out doubleArr, out op, out par);
                                    // As with the other numeric arrays, growth to length i + 1
                                    // copies the old slots. The new slots below i stay 0.0.
                                    if (doubleArr.v == null || doubleArr.v.Length <= i)
                                    {
                                        double[] vs = new double[i + 1];
                                        if (doubleArr.v != null)
                                            for (int j = 0; j < doubleArr.v.Length; j++)
                                                vs[j] = doubleArr.v[j];
                                        doubleArr.v = vs;
                                    }
                                    doubleArr.v[i] = double.Parse(strParamArr[2]);
                                    DataPool.DataPool.getInstance(strEnvID).setDOUBLEs(long.Parse(strParamArr[0]), doubleArr, strParamArr[3], strParamArr[4]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region bool
                    // setBOOL takes its value as an integer, and only 1 means true. For example,
                    // "7,1,m,p" stores true, while "7,0,m,p" and "7,2,m,p" both store false.
                    // "7,true,m,p" throws, because int.Parse does not accept the word.
                    case "setBOOL":
                        {
                            //\n setBOOL 设置 bool 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、value int型数值 必须
                            //\n 3、method 处理方式 必须
                            //\n 4、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 4)
                            {
                                //必须的四个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                BOOL v = new BOOL();
                                // The comparison with 1 turns any other integer into false,
                                // including negative numbers.
                                v.v = (int.Parse(strParamArr[1]) == 1);
                                DataPool.DataPool.getInstance(strEnvID).setBOOL(name, v, strParamArr[2], strParamArr[3]);
                            }
                        }
                        break;
                    // setBOOLs writes one element of a stored bool array from the same five fields
                    // as setINTs. The value follows the rule that only 1 is true.
                    case "setBOOLs":
                        {
                            //\n setBOOLs 设置 bool数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、value int型数值 必须
                            //\n 4、method 处理方式 必须
                            //\n 5、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 5)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    BOOLs boolArr = new BOOLs();
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getBOOLs(long.Parse(strParamArr[0]), out boolArr, out op, out par);
                                    // Growth keeps the old values. New slots default to false, so
                                    // enlarging an array can never introduce a true value that was
                                    // not written.
                                    if (boolArr.v == null || boolArr.v.Length <= i)
                                    {
                                        bool[] vs = new bool[i + 1];
                                        if (boolArr.v != null)
                                            for (int j = 0; j < boolArr.v.Length; j++)
                                                vs[j] = boolArr.v[j];
                                        boolArr.v = vs;
                                    }
                                    boolArr.v[i] = (int.Parse(strParamArr[2]) == 1);
                                    DataPool.DataPool.getInstance(strEnvID).setBOOLs(long.Parse(strParamArr[0]), boolArr, strParamArr[3], strParamArr[4]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region string
                    // setSTRING accepts four or more fields, unlike the numeric setters. The
                    // string value may itself contain commas, which Split has already cut apart.
                    case "setSTRING":
                        {
                            //\n setSTRING 设置 string 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、value string型数值 必须
                            //\n 3、method 处理方式 必须
                            //\n 4、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            // At least four fields are required. With exactly four, the value is
                            // the single field 1.
                            if (strParamArr.Length >= 4)
                            {
                                //必须的四个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                STRING v = new STRING();
                                v.v = "";
                                // The value is rebuilt from field 1 up to the field before the
                                // last two, with commas put back between parts. For example,
                                // "7,a,b,c,m,p" splits into six parts: fields 1 to 3 give "a,b,c",
                                // method is "m" and param is "p". An empty value field, as in
                                // "7,,m,p", stores "".
                                for (int i = 1; i < strParamArr.Length - 2; i++)
                                {
                                    if (i > 1) v.v += ",";
                                    v.v += strParamArr[i];
                                }
                                // method and param are always taken as the last two fields.
                                // Because of that, they cannot contain commas, while the value
                                // can.
                                DataPool.DataPool.getInstance(strEnvID).setSTRING(name, v, strParamArr[strParamArr.Length - 2], strParamArr[strParamArr.Length - 1]);
                            }
                        }
                        break;
                    // setSTRINGs sets one element of a stored string array. It accepts five or
                    // more fields: name, index, the value possibly holding commas, method, param.
                    case "setSTRINGs":
                        {
                            //\n setSTRINGs 设置 string数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、value string型数值 必须
                            //\n 4、method 处理方式 必须
                            //\n 5、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length >= 5)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    STRINGs datArr = new STRINGs();
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getSTRINGs(long.Parse(strParamArr[0]), out datArr, out op, out par);
                                    if (datArr.v == null || datArr.v.Length <= i)
                                    {
                                        // Slots created by growth stay null, not "", until a
                                        // command writes them.
                                        string[] vs = new string[i + 1];
                                        if (datArr.v != null)
                                            for (int j = 0; j < datArr.v.Length; j++)
                                                vs[j] = datArr.v[j];
                                        datArr.v = vs;
                                    }
                                    // The slot is cleared, then refilled from fields 2 up to the
                                    // field before the last two, with commas restored. For
                                    // example, "3,1,x,y,m,p" gives index 1 the value "x,y".
                                    datArr.v[i] = "";
                                    for (int j = 2; j < strParamArr.Length - 2; j++)
                                    {
                                        if (j > 2) datArr.v[i] += ",";
                                        datArr.v[i] += strParamArr[j];
                                    }
                                    // As in setSTRING, method and param come from the end of the
                                    // field list. The array is written back whole.
                                    DataPool.DataPool.getInstance(strEnvID).setSTRINGs(long.Parse(strParamArr[0]), datArr, strParamArr[strParamArr.Length - 2], strParamArr[strParamArr.Length - 1]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Point
                    // setPoint takes exactly five fields: name, x, y, method, param. Both
                    // coordinates are parsed as doubles.
                    case "setPoint":
                        {
                            //\n setPoint 设置 PointLF 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、x x坐标 必须
                            //\n 3、y y坐标 必须
                            //\n 4、method 处理方式 必须
                            //\n 5、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 5)
                            {
                                //必须的五个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                // A fresh PointLF is built, so only x and y come from the command.
                                PointLF p = new PointLF();
                                p.x = double.Parse(strParamArr[1]);
                                p.y = double.Parse(strParamArr[2]);
                                DataPool.DataPool.getInstance(strEnvID).setPointLF(name, p, strParamArr[3], strParamArr[4]);
                            }
                        }
                        break;
                    // setPoints changes one point in a stored point array. It takes exactly six
                    // fields: name, index, x, y, method, param. For example, "5,0,1,2,m,p" sets
                    // point 0 to (1, 2).
                    case "setPoints":
                        {
                            //\n setPoints 设置 PointLF数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、x x坐标 必须
                            //\n 4、y y坐标 必须
                            //\n 5、method 处理方式 必须
                            //\n 6、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 6)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    PointLF[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPointLFs(long.Parse(strParamArr[0]), out pArr, out op, out par);
                                    // The point array grows to length i + 1 when it is missing or
                                    // too short. Points between the old end and i keep their
                                    // default value.
                                    if (pArr == null || pArr.Length <= i)
                                    {
                                        PointLF[] vs = new PointLF[i + 1];
                                        if (pArr != null)
                                            for (int j = 0; j < pArr.Length; j++)
                                                vs[j] = pArr[j];
                                        pArr = vs;
                                    }
                                    // Only the x and y of slot i are assigned here. Any other data
                                    // already held in that element is not reset by this command.
                                    pArr[i].x = double.Parse(strParamArr[2]);
                                    pArr[i].y = double.Parse(strParamArr[3]);
                                    DataPool.DataPool.getInstance(strEnvID).setPointLFs(long.Parse(strParamArr[0]), pArr, strParamArr[4], strParamArr[5]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Line
                    // setLine takes exactly seven fields: name, then start x and y, end x and y,
                    // then method and param. For example, "2,0,0,10,5,m,p" stores a line from (0,
                    // 0) to (10, 5).
                    case "setLine":
                        {
                            //\n setLine 设置 Line 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、x1 起点x坐标 必须
                            //\n 3、y1 起点y坐标 必须
                            //\n 4、x2 终点x坐标 必须
                            //\n 5、y2 终点y坐标 必须
                            //\n 6、method 处理方式 必须
                            //\n 7、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 7)
                            {
                                //必须的七个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                Line l = new Line();
                                l.start.x = double.Parse(strParamArr[1]);
                                l.start.y = double.Parse(strParamArr[2]);
                                l.end.x = double.Parse(strParamArr[3]);
                                l.end.y = double.Parse(strParamArr[4]);
                                DataPool.DataPool.getInstance(strEnvID).setLine(name, l, strParamArr[5], strParamArr[6]);
                            }
                        }
                        break;
                    // setLines takes exactly eight fields: name, index, x1, y1, x2, y2, method,
                    // param. Only element i of the stored line array changes.
                    case "setLines":
                        {
                            //\n setLines 设置 Line数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、x1 起点x坐标 必须
                            //\n 4、y1 起点y坐标 必须
                            //\n 5、x2 终点x坐标 必须
                            //\n 6、y2 终点y坐标 必须
                            //\n 7、method 处理方式 必须
                            //\n 8、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 8)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    Line[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getLines(long.Parse(strParamArr[0]), out pArr, out op, out par);
                                    // Lines created by growth below index i keep their default
                                    // coordinates. The copy loop carries over each existing line
                                    // unchanged.
                                    if (pArr == null || pArr.Length <= i)
                                    {
                                        Line[] vs = new Line[i + 1];
                                        if (pArr != null)
                                            for (int j = 0; j < pArr.Length; j++)
                                                vs[j] = pArr[j];
                                        pArr = vs;
                                    }
                                    pArr[i].start.x = double.Parse(strParamArr[2]);
                                    pArr[i].start.y = double.Parse(strParamArr[3]);
                                    pArr[i].end.x = double.Parse(strParamArr[4]);
                                    pArr[i].end.y = double.Parse(strParamArr[5]);
                                    DataPool.DataPool.getInstance(strEnvID).setLines(long.Parse(strParamArr[0]), pArr, strParamArr[6], strParamArr[7]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Path
                    // setPath sets one vertex of a single Path. Here i indexes the Path's vertex
                    // list, not an array of Paths. It takes six fields: name, vertex index, x, y,
                    // method, param.
                    case "setPath":
                        {
                            //\n setPath 设置 Path 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 顶点下标 必须
                            //\n 3、x 点的x坐标 必须
                            //\n 4、y 点的y坐标 必须
                            //\n 5、method 处理方式 必须
                            //\n 6、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 6)
                            {
                                long name = long.Parse(strParamArr[0]);
                                Path v;
                                string op, par;
                                // The Path is read before the index is parsed or checked. A
                                // negative index still causes this read, but nothing is written.
                                DataPool.DataPool.getInstance(strEnvID).getPath(name, out v, out op, out par);
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    // The vertex list grows like the value arrays. For example, a
                                    // Path with 2 vertices and the command "9,4,1.5,2.5,m,p" ends
                                    // with 5 vertices: vertices 2 and 3 keep default coordinates
                                    // and vertex 4 becomes (1.5, 2.5).
                                    if (v.verts == null || v.verts.Length <= i)
                                    {
                                        PointLF[] pArr = new PointLF[i + 1];
                                        if (v.verts != null)
                                            for (int j = 0; j < v.verts.Length; j++)
                                                pArr[j] = v.verts[j];
                                        v.verts = pArr;
                                    }
                                    v.verts[i].x = double.Parse(strParamArr[2]);
                                    v.verts[i].y = double.Parse(strParamArr[3]);
                                    // The whole Path is stored back, including vertices this
                                    // command did not touch.
                                    DataPool.DataPool.getInstance(strEnvID).setPath(name, v, strParamArr[4], strParamArr[5]);
                                }
                            }
                        }
                        break;
                    // setPaths uses two indices: i selects a Path in the stored array and k
                    // selects a vertex within that Path. It takes seven fields: name, i, k, x, y,
                    // method, param.
                    case "setPaths":
                        {
                            //\n setPaths 设置 Path数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、k 顶点下标 必须
                            //\n 4、x x坐标 必须
                            //\n 5、y y坐标 必须
                            //\n 6、method 处理方式 必须
                            //\n 7、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 7)
                            {
                                long name = long.Parse(strParamArr[0]);
                                Path[] pArr;
                                string op, par;
                                DataPool.DataPool.getInstance(strEnvID).getPaths(name, out pArr, out op, out par);
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    // The outer array grows to i + 1 Paths when needed. Paths
                                    // added this way start without vertices until the inner growth
                                    // below gives them some.
                                    if (pArr == null || pArr.Length <= i)
                                    {
                                        Path[] ps = new Path[i + 1];
                                        if (pArr != null)
                                            for (int j = 0; j < pArr.Length; j++)
                                                ps[j] = pArr[j];
                                        pArr = ps;
                                    }
                                }
                                else
                                    return "";
                                // A negative i has already returned "" before k is read. From here
                                // on, pArr holds at least i + 1 entries.
                                int k = int.Parse(strParamArr[2]);
                                // The store back to the pool sits inside this branch. When k is
                                // negative, nothing is written, and an outer array grown above is
                                // not kept.
                                if (k >= 0)
                                {
                                    // The vertex list of Path i grows to k + 1 entries in the same
                                    // way. For example, writing vertex 3 into a new Path gives it
                                    // four vertices, with vertices 0 to 2 left at their default
                                    // coordinates.
                                    if (pArr[i].verts == null || pArr[i].verts.Length <= k)
                                    {
                                        PointLF[] vs = new PointLF[k + 1];
                                        if (pArr[i].verts != null)
                                            for (int j = 0; j < pArr[i].verts.Length; j++)
                                                vs[j] = pArr[i].verts[j];
                                        pArr[i].verts = vs;
                                    }
                                    pArr[i].verts[k].x = double.Parse(strParamArr[3]);
                                    pArr[i].verts[k].y = double.Parse(strParamArr[4]);
                                    // The full Path array is written back under the name. That
                                    // includes every other Path and the outer growth.
                                    DataPool.DataPool.getInstance(strEnvID).setPaths(name, pArr, strParamArr[5], strParamArr[6]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Poly
                    // setPoly mirrors setPath for a single Poly. It uses six fields: name, vertex
                    // index, x, y, method, param. The Poly is read before the index check, and
                    // only vertex i changes.
                    case "setPoly":
                        {
                            //\n setPoly 设置 Poly 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 顶点下标 必须
                            //\n 3、x 点的x坐标 必须
                            //\n 4、y 点的y坐标 必须
                            //\n 5、method 处理方式 必须
                            //\n 6、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 6)
                            {
                                long name = long.Parse(strParamArr[0]);
                                Poly v;
                                string op, par;
                                DataPool.DataPool.getInstance(strEnvID).getPoly(name, out v, out op, out par);
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    // Vertices added by growth keep default coordinates. For
                                    // example, setting vertex 2 on a Poly with no vertices creates
                                    // three vertices.
                                    if (v.verts == null || v.verts.Length <= i)
                                    {
                                        PointLF[] pArr = new PointLF[i + 1];
                                        if (v.verts != null)
                                            for (int j = 0; j < v.verts.Length; j++)
                                                pArr[j] = v.verts[j];
                                        v.verts = pArr;
                                    }
                                    v.verts[i].x = double.Parse(strParamArr[2]);
                                    v.verts[i].y = double.Parse(strParamArr[3]);
                                    DataPool.DataPool.getInstance(strEnvID).setPoly(name, v, strParamArr[4], strParamArr[5]);
                                }
                            }
                        }
                        break;
                    // setPolys mirrors setPaths. Field i chooses the Poly in the stored array and
                    // field k chooses its vertex. A negative i returns "", and a negative k stores
                    // nothing.
                    case "setPolys":
                        {
                            //\n setPolys 设置 Poly数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、k 顶点下标 必须
                            //\n 4、x x坐标 必须
                            //\n 5、y y坐标 必须
                            //\n 6、method 处理方式 必须
                            //\n 7、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 7)
                            {
                                long name = long.Parse(strParamArr[0]);
                                Poly[] pArr;
                                string op, par;
                                DataPool.DataPool.getInstance(strEnvID).getPolys(name, out pArr, out op, out par);
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    if (pArr == null || pArr.Length <= i)
                                    {
                                        Poly[] ps = new Poly[i + 1];
                                        if (pArr != null)
                                            for (int j = 0; j < pArr.Length; j++)
                                                ps[j] = pArr[j];
                                        pArr = ps;
                                    }
                                }
                                else
                                    return "";
                                int k = int.Parse(strParamArr[2]);
                                if (k >= 0)
                                {
                                    // The inner vertex list of Poly i grows to k + 1 entries when
                                    // it is missing or too short. The vertices it already had are
                                    // copied across.
                                    if (pArr[i].verts == null || pArr[i].verts.Length <= k)
                                    {
                                        PointLF[] vs = new PointLF[k + 1];
                                        if (pArr[i].verts != null)
                                            for (int j = 0; j < pArr[i].verts.Length; j++)
                                                vs[j] = pArr[i].verts[j];
                                        pArr[i].verts = vs;
                                    }
                                    pArr[i].verts[k].x = double.Parse(strParamArr[3]);
                                    pArr[i].verts[k].y = double.Parse(strParamArr[4]);
                                    DataPool.DataPool.getInstance(strEnvID).setPolys(name, pArr, strParamArr[5], strParamArr[6]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Rect
                    // setRect takes seven fields: name, x, y, width, height, method, param. All
                    // four numbers are parsed as doubles and stored as given, so negative or zero
                    // sizes reach the pool unchanged.
                    case "setRect":
                        {
                            //\n setRect 设置 Rect 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、x 左上角坐标x坐标 必须
                            //\n 3、y y坐标 必须
                            //\n 4、w 宽 必须
                            //\n 5、h 高 必须
                            //\n 6、method 处理方式 必须
                            //\n 7、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 7)
                            {
                                //必须的七个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                Rect r = new Rect();
                                r.x = double.Parse(strParamArr[1]);
                                r.y = double.Parse(strParamArr[2]);
                                r.width = double.Parse(strParamArr[3]);
                                r.height = double.Parse(strParamArr[4]);
                                DataPool.DataPool.getInstance(strEnvID).setRect(name, r, strParamArr[5], strParamArr[6]);
                            }
                        }
                        break;
                    // setRects takes eight fields: name, index, x, y, width, height, method,
                    // param. Rectangles created by growth keep their default values.
                    case "setRects":
                        {
                            //\n setRects 设置 Rect数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、x 左上角坐标x坐标 必须
                            //\n 4、y y坐标 必须
                            //\n 5、w 宽 必须
                            //\n 6、h 高 必须
                            //\n 7、method 处理方式 必须
                            //\n 8、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 8)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    Rect[] rArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getRects(long.Parse(strParamArr[0]), out rArr, out op, out par);
                                    if (rArr == null || rArr.Length <= i)
                                    {
                                        Rect[] rs = new Rect[i + 1];
                                        if (rArr != null)
                                            for (int j = 0; j < rArr.Length; j++)
                                                rs[j] = rArr[j];
                                        rArr = rs;
                                    }
                                    rArr[i].x = double.Parse(strParamArr[2]);
                                    rArr[i].y = double.Parse(strParamArr[3]);
                                    rArr[i].width = double.Parse(strParamArr[4]);
                                    rArr[i].height = double.Parse(strParamArr[5]);
                                    DataPool.DataPool.getInstance(strEnvID).setRects(long.Parse(strParamArr[0]), rArr, strParamArr[6], strParamArr[7]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Circle
                    // setCircle takes six fields: name, centre x, centre y, radius, method, param.
                    // The centre is parsed as doubles but the radius with float.Parse, so the
                    // radius is held with float precision.
                    case "setCircle":
                        {
                            //\n setCircle 设置 Circle 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、x 圆心x坐标 必须
                            //\n 3、y y坐标 必须
                            //\n 4、r 半径 必须
                            //\n 5、method 处理方式 必须
                            //\n 6、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 6)
                            {
                                //必须的六个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                Circle c = new Circle();
                                c.center.x = double.Parse(strParamArr[1]);
                                c.center.y = double.Parse(strParamArr[2]);
                                c.radius = float.Parse(strParamArr[3]);
                                DataPool.DataPool.getInstance(strEnvID).setCircle(name, c, strParamArr[4], strParamArr[5]);
                            }
                        }
                        break;
                    // setCircles takes seven fields: name, index, x, y, radius, method, param.
                    // Only element i is assigned.
                    case "setCircles":
                        {
                            //\n setCircles 设置 Circle数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、x 圆心x坐标 必须
                            //\n 4、y y坐标 必须
                            //\n 5、r 半径 必须
                            //\n 6、method 处理方式 必须
                            //\n 7、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 7)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    Circle[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getCircles(long.Parse(strParamArr[0]), out pArr, out op, out par);
                                    // Growth copies the existing circles. New slots below i keep
                                    // their default centre and radius.
                                    if (pArr == null || pArr.Length <= i)
                                    {
                                        Circle[] vs = new Circle[i + 1];
                                        if (pArr != null)
                                            for (int j = 0; j < pArr.Length; j++)
                                                vs[j] = pArr[j];
                                        pArr = vs;
                                    }
                                    pArr[i].center.x = double.Parse(strParamArr[2]);
                                    pArr[i].center.y = double.Parse(strParamArr[3]);
                                    pArr[i].radius = float.Parse(strParamArr[4]);
                                    DataPool.DataPool.getInstance(strEnvID).setCircles(long.Parse(strParamArr[0]), pArr, strParamArr[5], strParamArr[6]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Ring
                    // setRing takes seven fields: name, centre x, centre y, inner radius, outer
                    // radius, method, param. The radii go into start_radius and end_radius in the
                    // order given, and their relative sizes are not checked here.
                    case "setRing":
                        {
                            //\n setRing 设置 Ring 型变量
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、x 圆心x坐标 必须
                            //\n 3、y y坐标 必须
                            //\n 4、sr 内半径 必须
                            //\n 5、er 外半径 必须
                            //\n 6、method 处理方式 必须
                            //\n 7、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 7)
                            {
                                //必须的七个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                Ring d = new Ring();
                                d.center.x = double.Parse(strParamArr[1]);
                                d.center.y = double.Parse(strParamArr[2]);
                                d.start_radius = float.Parse(strParamArr[3]);
                                d.end_radius = float.Parse(strParamArr[4]);
                                DataPool.DataPool.getInstance(strEnvID).setRing(name, d, strParamArr[5], strParamArr[6]);
                            }
                        }
                        break;
                    // setRings takes eight fields: name, index, x, y, inner radius, outer radius,
                    // method, param. Element i of the stored ring array is replaced.
                    case "setRings":
                        {
                            //\n setRings 设置 Ring数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、x 圆心x坐标 必须
                            //\n 4、y y坐标 必须
                            //\n 5、sr 内半径 必须
                            //\n 6、er 外半径 必须
                            //\n 7、method 处理方式 必须
                            //\n 8、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 8)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    Ring[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getRings(long.Parse(strParamArr[0]), out pArr, out op, out par);
                                    if (pArr == null || pArr.Length <= i)
                                    {
                                        Ring[] vs = new Ring[i + 1];
                                        if (pArr != null)
                                            for (int j = 0; j < pArr.Length; j++)
                                                vs[j] = pArr[j];
                                        pArr = vs;
                                    }
                                    pArr[i].center.x = double.Parse(strParamArr[2]);
                                    pArr[i].center.y = double.Parse(strParamArr[3]);
                                    pArr[i].start_radius = float.Parse(strParamArr[4]);
                                    pArr[i].end_radius = float.Parse(strParamArr[5]);
                                    DataPool.DataPool.getInstance(strEnvID).setRings(long.Parse(strParamArr[0]), pArr, strParamArr[6], strParamArr[7]);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Picture
                    // loadPicture builds a new Picture, loads it from a file path and stores it.
                    // It accepts four or more fields because the path may contain commas.
                    case "loadPicture":
                        {
                            //\n loadPicture 设置 Picture 型变量的path属性，并执行加载
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、path 路径 必须
                            //\n 3、method 处理方式 必须
                            //\n 4、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length >= 4)
                            {
                                //必须的四个参数都存在
                                long name = long.Parse(strParamArr[0]);
                                Picture p = new Picture();
                                string str = "";
                                // The path is rebuilt from field 1 up to the field before the last
                                // two, in the same way as setSTRING. For example,
                                // "8,C:\img\a,b.png,m,p" gives the path "C:\img\a,b.png".
                                for (int i = 1; i < strParamArr.Length - 2; i++)
                                {
                                    if (i > 1) str += ",";
                                    str += strParamArr[i];
                                }
                                // Loading happens before the pool write. If loadFromFile throws,
                                // nothing is stored and the handler reports the message.
                                p.loadFromFile(str);
                                DataPool.DataPool.getInstance(strEnvID).setPicture(name, p, strParamArr[strParamArr.Length - 2], strParamArr[strParamArr.Length - 1]);
                            }
                        }
                        break;
                    // loadPictures loads one file into slot i of a stored Picture array. It
                    // accepts five or more fields: name, index, path possibly holding commas,
                    // method, param.
                    case "loadPictures":
                        {
                            //\n loadPictures 设置 Picture数组 型变量的数值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、path 路径 必须
                            //\n 4、method 处理方式 必须
                            //\n 5、param 方式所需参数 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length >= 5)
                            {
                                int i = int.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    Picture[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPictures(long.Parse(strParamArr[0]), out pArr, out op, out par);
                                    if (pArr == null || pArr.Length <= i)
                                    {
                                        Picture[] vs = new Picture[i + 1];
                                        if (pArr != null)
                                            for (int j = 0; j < pArr.Length; j++)
                                                vs[j] = pArr[j];
                                        // Unlike the other array setters, this growth step also
                                        // fills every null slot with a new Picture. This happens
                                        // over the whole new array, including copied slots that
                                        // were null, so loadFromFile below has an instance to call
                                        // on.
                                        for (int j = 0; j < vs.Length; j++)
                                            if (vs[j] == null)
                                                vs[j] = new Picture();
                                        pArr = vs;
                                    }
                                    string str = "";
                                    // The path comes from fields 2 up to the field before the last
                                    // two, with commas restored between the parts.
                                    for (int j = 2; j < strParamArr.Length - 2; j++)
                                    {
                                        if (j > 2) str += ",";
                                        str += strParamArr[j];
                                    }
                                    // Only slot i is loaded. Other Pictures in the array keep
                                    // whatever they held before the command.
                                    pArr[i].loadFromFile(str);
                                    DataPool.DataPool.getInstance(strEnvID).setPictures(long.Parse(strParamArr[0]), pArr, strParamArr[strParamArr.Length - 2], strParamArr[strParamArr.Length - 1]);
                                }
                            }
                        }
                        break;
                    #endregion
                    #endregion
                    #region 公共变量
                    #region int
                    // getINT reads the whole parameter string as the variable name. A string with
                    // a comma fails long.Parse and is reported by the handler. The value is
                    // returned as decimal text.
                    case "getINT":
                        {
                            INT v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getINT(long.Parse(strParams), out v, out op, out par);
                            strRes = v.v.ToString();
                        }
                        break;
                    // getINTs takes exactly two fields: name and index. For example, "4,2" returns
                    // slot 2 of int array 4.
                    case "getINTs":
                        {
                            //\n getINTs 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if(strParamArr.Length == 2)
                            {
                                // The index is parsed as a long. C# arrays accept a long index, so
                                // no conversion to int is needed.
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    INTs intArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getINTs(name, out intArr, out op, out par);
                                    // An index at or past the end returns "" instead of throwing.
                                    // A negative index was already excluded above, so every index
                                    // that reaches the read is in range.
                                    if (i >= intArr.v.Length)
                                        return strRes;
                                    strRes = intArr.v[i].ToString();
                                }
                            }
                        }
                        break;
                    #endregion
                    #region float
                    // getFLOAT returns the stored float through ToString, which uses the current
                    // culture. The decimal separator in the result may therefore differ from the
                    // one a later set command can accept.
                    case "getFLOAT":
                        {
                            FLOAT v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getFLOAT(long.Parse(strParams), out v, out op, out par);
                            strRes = v.v.ToString();
                        }
                        break;
                    // getFLOATs uses the same name and index layout and range check as getINTs. An
                    // index past the end returns "".
                    case "getFLOATs":
                        {
                            //\n getFLOATs 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    FLOATs floatArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getFLOATs(name, out floatArr, out op, out par);
                                    if (i >= floatArr.v.Length)
                                        return strRes;
                                    strRes = floatArr.v[i].ToString();
                                }
                            }
                        }
                        break;
                    #endregion
                    #region double
                    // getDOUBLE formats the stored double with the default ToString and the
                    // current culture.
                    case "getDOUBLE":
                        {
                            DOUBLE v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getDOUBLE(long.Parse(strParams), out v, out op, out par);
                            strRes = v.v.ToString();
                        }
                        break;
                    // getDOUBLEs returns one element as text. An index past the end gives ""
                    // rather than an error.
                    case "getDOUBLEs":
                        {
                            //\n getDOUBLEs 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    DOUBLEs doubleArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getDOUBLEs(name, out doubleArr, out op, out par);
                                    if (i >= doubleArr.v.Length)
                                        return strRes;
                                    strRes = doubleArr.v[i].ToString();
                                }
                            }
                        }
                        break;
                    #endregion
                    #region bool
                    // bool.ToString gives "True" or "False", while setBOOL accepts only integers.
                    // A value read here must be turned into 1 or 0 before it is written back.
                    case "getBOOL":
                        {
                            BOOL v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getBOOL(long.Parse(strParams), out v, out op, out par);
                            strRes = v.v.ToString();
                        }
                        break;
                    // getBOOLs returns "True" or "False" for slot i. Slots that growth created and
                    // nothing has written read as "False".
                    case "getBOOLs":
                        {
                            //\n getBOOLs 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    BOOLs boolArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getBOOLs(name, out boolArr, out op, out par);
                                    if (i >= boolArr.v.Length)
                                        return strRes;
                                    strRes = boolArr.v[i].ToString();
                                }
                            }
                        }
                        break;
                    #endregion
                    #region string
                    // getSTRING returns the stored text as it is, commas included. A caller that
                    // splits the result on commas can therefore get more parts than the value had.
                    case "getSTRING":
                        {
                            STRING v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getSTRING(long.Parse(strParams), out v, out op, out par);
                            strRes = v.v;
                        }
                        break;
                    // getSTRINGs returns element i directly. A slot created by growth and never
                    // written holds null, and that null becomes the result.
                    case "getSTRINGs":
                        {
                            //\n getSTRINGs 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    STRINGs datArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getSTRINGs(name, out datArr, out op, out par);
                                    if (i >= datArr.v.Length)
                                        return strRes;
                                    strRes = datArr.v[i];
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Picture
                    // getPictureSize returns "width,height" for a single Picture. When no Picture
                    // is stored under the name, the result is "".
                    case "getPictureSize":
                        {
                            //\n getPictureSize 获取图片大小
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Picture v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPicture(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = string.Format("{0},{1}", v.width, v.height);
                        }
                        break;
                    // getPicturesSize takes a name and an index. A null array, an index past the
                    // end, or a null slot each return "", so only an existing Picture produces a
                    // size.
                    case "getPicturesSize":
                        {
                            //\n getPicturesSize 获取数组类型的值的指定数组元素的值大小
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Picture[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPictures(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length || pArr[i] == null)
                                        return strRes;
                                    strRes = string.Format("{0},{1}", pArr[i].width,pArr[i].height);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Point
                    // getPoint returns "x,y", the same order that setPoint reads its coordinates.
                    case "getPoint":
                        {
                            PointLF v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPointLF(long.Parse(strParams), out v, out op, out par);
                            strRes = string.Format("{0},{1}", v.x, v.y);
                        }
                        break;
                    // getPoints returns "x,y" for element i. A missing array or an index past the
                    // end yields "".
                    case "getPoints":
                        {
                            //\n getPoints 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    PointLF[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPointLFs(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1}", pArr[i].x, pArr[i].y);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Line
                    // getLine returns "x1,y1,x2,y2", which matches the field order setLine accepts
                    // after the name.
                    case "getLine":
                        {
                            Line v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getLine(long.Parse(strParams), out v, out op, out par);
                            strRes = string.Format("{0},{1},{2},{3}", v.start.x, v.start.y, v.end.x, v.end.y);
                        }
                        break;
                    // getLines formats element i in the same four-value order. It returns "" when
                    // the array is missing or the index is too large.
                    case "getLines":
                        {
                            //\n getLines 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Line[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getLines(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1},{2},{3}", pArr[i].start.x, pArr[i].start.y, pArr[i].end.x, pArr[i].end.y);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Path
                    // getPath takes a name and a vertex index and returns "x,y" for that vertex. A
                    // vertex index at or past the vertex count returns "".
                    case "getPath":
                        {
                            //\n getPath 获取Path类型指定顶点的坐标
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Path v;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPath(name, out v, out op, out par);
                                    if (i >= v.verts.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1}", v.verts[i].x,v.verts[i].y);
                                }
                            }
                        }
                        break;
                    // getPaths takes three fields: name, Path index i and vertex index j. For
                    // example, "9,1,0" returns the first vertex of the second Path.
                    case "getPaths":
                        {
                            //\n getPaths 获取多个Path类型指定顶点的坐标
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、j 下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 3)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Path[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPaths(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    // j is parsed only after i has been checked. Because j had no
                                    // earlier sign check, both negative and too-large vertex
                                    // indexes return "" here.
                                    long j = long.Parse(strParamArr[2]);
                                    if (j < 0 || j >= pArr[i].verts.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1}", pArr[i].verts[j].x, pArr[i].verts[j].y);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Poly
                    // getPoly mirrors getPath for a single Poly. It returns "x,y" for vertex i, or
                    // "" when i is past the last vertex.
                    case "getPoly":
                        {
                            //\n getPoly 获取Poly类型指定顶点的坐标
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Poly v;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPoly(name, out v, out op, out par);
                                    if (i >= v.verts.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1}", v.verts[i].x, v.verts[i].y);
                                }
                            }
                        }
                        break;
                    // getPolys mirrors getPaths. Poly index i and vertex index j are each
                    // range-checked before the vertex is formatted.
                    case "getPolys":
                        {
                            //\n getPolys 获取多个Poly类型指定顶点的坐标
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            //\n 3、j 下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 3)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Poly[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPolys(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    long j = long.Parse(strParamArr[2]);
                                    if (j < 0 || j >= pArr[i].verts.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1}", pArr[i].verts[j].x, pArr[i].verts[j].y);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Rect
                    // getRect returns "x,y,width,height", the same order setRect reads its fields.
                    case "getRect":
                        {
                            Rect v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getRect(long.Parse(strParams), out v, out op, out par);
                            strRes = string.Format("{0},{1},{2},{3}", v.x, v.y, v.width, v.height);
                        }
                        break;
                    // getRects formats element i as four values. It returns "" for a missing array
                    // or an index past the end.
                    case "getRects":
                        {
                            //\n getRects 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Rect[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getRects(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1},{2},{3}", pArr[i].x, pArr[i].y, pArr[i].width, pArr[i].height);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Circle
                    // getCircle returns "x,y,radius". The radius is a float, so its text follows
                    // float formatting.
                    case "getCircle":
                        {
                            Circle v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getCircle(long.Parse(strParams), out v, out op, out par);
                            strRes = string.Format("{0},{1},{2}", v.center.x, v.center.y, v.radius);
                        }
                        break;
                    // getCircles formats element i as centre x, centre y and radius. An index
                    // outside the stored array gives "".
                    case "getCircles":
                        {
                            //\n getCircles 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Circle[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getCircles(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1},{2}", pArr[i].center.x, pArr[i].center.y, pArr[i].radius);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Ring
                    // getRing returns "x,y,innerRadius,outerRadius", which matches the order
                    // setRing reads.
                    case "getRing":
                        {
                            Ring v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getRing(long.Parse(strParams), out v, out op, out par);
                            strRes = string.Format("{0},{1},{2},{3}", v.center.x, v.center.y, v.start_radius,v.end_radius);
                        }
                        break;
                    // getRings formats element i of the stored ring array in the same four-value
                    // order.
                    case "getRings":
                        {
                            //\n getRings 获取数组类型的值的指定数组元素的值
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Ring[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getRings(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    strRes = string.Format("{0},{1},{2},{3}", pArr[i].center.x, pArr[i].center.y, pArr[i].start_radius,pArr[i].end_radius);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region 数组长度
                    // Each size command returns "" when no array is stored and the decimal length
                    // otherwise. A caller can therefore tell an unset variable ("") from a stored
                    // empty array ("0").
                    case "getINTsSize":
                        {
                            //\n getINTsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            INTs v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getINTs(long.Parse(strParams), out v, out op, out par);
                            if (v.v == null)
                                return strRes;
                            strRes = v.v.Length.ToString();
                        }
                        break;
                    // getFLOATsSize returns the stored float array length. Growth by setFLOATs to
                    // index i makes this at least i + 1.
                    case "getFLOATsSize":
                        {
                            //\n getFLOATsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            FLOATs v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getFLOATs(long.Parse(strParams), out v, out op, out par);
                            if (v.v == null)
                                return strRes;
                            strRes = v.v.Length.ToString();
                        }
                        break;
                    case "getDOUBLEsSize":
                        {
                            //\n getDOUBLEsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            DOUBLEs v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getDOUBLEs(long.Parse(strParams), out v, out op, out par);
                            if (v.v == null)
                                return strRes;
                            strRes = v.v.Length.ToString();
                        }
                        break;
                    case "getBOOLsSize":
                        {
                            //\n getBOOLsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            BOOLs v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getBOOLs(long.Parse(strParams), out v, out op, out par);
                            if (v.v == null)
                                return strRes;
                            strRes = v.v.Length.ToString();
                        }
                        break;
                    // getSTRINGsSize counts slots, including null slots created by growth.
                    case "getSTRINGsSize":
                        {
                            //\n getSTRINGsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            STRINGs v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getSTRINGs(long.Parse(strParams), out v, out op, out par);
                            if (v.v == null)
                                return strRes;
                            strRes = v.v.Length.ToString();
                        }
                        break;
                    // getPictureNum returns the number of slots in the Picture array, including
                    // slots filled with new Picture instances.
                    case "getPictureNum":
                        {
                            //\n getPictureNum 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Picture[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPictures(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    case "getPointsSize":
                        {
                            //\n getPointsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            PointLF[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPointLFs(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    case "getLinesSize":
                        {
                            //\n getLinesSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Line[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getLines(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    // getPathVertNum returns the vertex count of one Path. It returns "" when the
                    // Path has no vertex list.
                    case "getPathVertNum":
                        {
                            //\n getPathVertNum 获取Path类型中顶点的个数
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Path v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPath(long.Parse(strParams), out v, out op, out par);
                            if (v.verts == null)
                                return strRes;
                            strRes = v.verts.Length.ToString();
                        }
                        break;
                    // getPathsVertNum takes a name and a Path index. It returns the vertex count
                    // of that Path, or "" when the array is missing or the index is past its end.
                    case "getPathsVertNum":
                        {
                            //\n getPathsVertNum 获取多个Path类型中指定Path顶点的个数
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Path[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPaths(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    strRes = pArr[i].verts.Length.ToString();
                                }
                            }
                        }
                        break;
                    // getPathsSize counts the Paths in the stored array, not their vertices.
                    case "getPathsSize":
                        {
                            //\n getPathsSize 获取多个Path类型中Path的个数
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Path[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPaths(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    case "getPolyVertNum":
                        {
                            //\n getPolyVertNum 获取Poly类型中顶点的个数
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Poly v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPoly(long.Parse(strParams), out v, out op, out par);
                            if (v.verts == null)
                                return strRes;
                            strRes = v.verts.Length.ToString();
                        }
                        break;
                    // getPolysVertNum returns the vertex count of Poly i, using the same checks as
                    // getPathsVertNum.
                    case "getPolysVertNum":
                        {
                            //\n getPolysVertNum 获取多个Poly类型中指定Poly顶点的个数
                            //\n 参数：
                            //\n 1、name 数值 必须
                            //\n 2、i 数组下标 必须
                            string[] strParamArr = strParams.Split(',');
                            if (strParamArr.Length == 2)
                            {
                                long i = long.Parse(strParamArr[1]);
                                if (i >= 0)
                                {
                                    long name = long.Parse(strParamArr[0]);
                                    Poly[] pArr;
                                    string op, par;
                                    DataPool.DataPool.getInstance(strEnvID).getPolys(name, out pArr, out op, out par);
                                    if (pArr == null || i >= pArr.Length)
                                        return strRes;
                                    strRes = pArr[i].verts.Length.ToString();
                                }
                            }
                        }
                        break;
                    // getPolysSize counts the Polys in the stored array.
                    case "getPolysSize":
                        {
                            //\n getPolysSize 获取多个Poly类型中Poly的个数
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Poly[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getPolys(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    case "getRectsSize":
                        {
                            //\n getRectsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Rect[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getRects(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    case "getCirclesSize":
                        {
                            //\n getCirclesSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Circle[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getCircles(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    case "getRingsSize":
                        {
                            //\n getRingsSize 获取数组类型的值的长度
                            //\n 参数：
                            //\n 1、name 数值 必须
                            Ring[] v;
                            string op, par;
                            DataPool.DataPool.getInstance(strEnvID).getRings(long.Parse(strParams), out v, out op, out par);
                            if (v == null)
                                return strRes;
                            strRes = v.Length.ToString();
                        }
                        break;
                    #endregion
                    #endregion

                    // A command name that matches no case leaves strRes empty, so an unknown
                    // command cannot be told apart from a set command by its result.
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Parse failures, overflow and any other exception raised by a case end up here.
                // MessageBox.Show is modal and blocks the calling thread until the user closes the
                // box.
                MessageBox.Show(ex.Message);
                // The caller receives "" after an error. Any pool writes that completed before the
                // exception stay in place.
                return "";
            }
            // Successful get commands return their formatted text here. All set commands return
            // "".
            return strRes;
        }
    }
}
