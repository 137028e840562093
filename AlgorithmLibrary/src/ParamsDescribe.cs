/*
 * Holds one parameter slot per parameter of the function that an ArithmItem names. Assigning
 * Parent looks up that function's parameters by class and method name and rebuilds the slot array.
 * Each slot gets its parameter info, and its other fields start at their defaults. Before any
 * Parent is assigned, ParamDescribes returns an empty array.
 */
namespace SysaLix.AlgorithmLib
{
    /// <summary>
    /// 调用函数的方式有两种(任何时候，用户第二种方式的改动都会直接影响到第一种方式),{1}强类型:成员函数给其它成员函数调用,{2}弱类型:供外部调用  2017年7月15日 跟系统之间的参数关系稍微有些不直观，FromDataPool,Value
    /// 调用哪个类哪个函数由ArithmItem决定
    /// 单个参数是否从内存数据池中获取参数由FromDataPool来决定
    /// 基本数据类型参数先传False
    /// 定制参数对象构造需要强制类型转换
    /// ParamDescribe包含了参数的名称，描述以及等待被指定的值形式
    /// FromDataPool表示哪个参数将采用上下文中的参数值(Pool中)，而不是用户输入
    /// 返回值除原来的返回值外，带值返回参数也后返回，按位置顺序排列整合
    /// 启动同一次运算参数不会再改变 2017年8月6日 确保每次执行时的Variant参数个数排序都相同,因为版面是按默认自动序号值判等的
    /// </summary>
    public class ParamsDescribe
    {
        ArithmItem _Parent = null;

        public ArithmItem Parent
        {
            // Value must not be null, because its ClassName and MethodName are read directly. Each
            // assignment replaces the whole array, so any FromDataPool, Value or renamed text set
            // on earlier slots is lost.
            set {
                // 即使类与函数允许传空值，但也应该指过来，就是来通知首次值被初始化的
                FunctionQuery.ParamInfo[] funParams = FunctionQuery.GetParams(value.ClassName, value.MethodName);
                // Array length equals the parameter count, so a function with zero parameters
                // leaves an empty array.
                this.m_FormatedParams = new ParamDescribe[funParams.Length];
                for (int i = 0; i < funParams.Length; i++)
                {
                    // A fresh slot has FromDataPool false, Value null, and empty NewName and
                    // NewDescribe.
                    m_FormatedParams[i] = new ParamDescribe();
                    m_FormatedParams[i].info = funParams[i];
                }
            }
        }
        /// <summary>
        /// 底层函数接口参数的描述集
        /// </summary>
        public ParamDescribe[] ParamDescribes
        {
            // Returns the live array rather than a copy, so editing an entry changes this object's
            // slots.
            get { return m_FormatedParams; }
        }
        private ParamDescribe[] m_FormatedParams = new ParamDescribe[0];

        /// <summary>
        /// 是否跳过执行运算步骤设置,每次运算执行返回后都将赋这值
        /// </summary>
        public long NeedExecuteID { get; set; } = -1;

        /// <summary>
        /// 没响应到 app程序所请求的功能(使用者操作有错误，影响到参数集中参数有效性,会跳过ItemAccept)
        /// </summary>
        public string LastError { get; set; } = "";

        /// <summary>
        /// 参数描述
        /// </summary>
        public class ParamDescribe
        {
            /// <summary>
            /// 保存参数的中文易懂名称
            /// </summary>
            public FunctionQuery.ParamInfo info;
            /// <summary>
            /// 以反射调用类时方法参数是否使用内存池的对象(能在序列化,反序列化,克隆的过程中同步刷新所有中间对象,有联动作用，为False则直接调DataPool.Data={0}获取数据,当且当每次运算步骤中调用执行Item的函数只有一，FromDataPool才一定起作用)
            /// </summary>
            public bool FromDataPool;
            /// <summary>
            /// 根据Type传递相应的参数给函数(值可能为对象或基本数据类型)
            /// 遇到Variant型,这个值没意义
            /// </summary>
            public object Value;
            /// <summary>
            /// 参数的变换名称
            /// </summary>
            public string NewName { get; set; } = "";

            /// <summary>
            /// 参数的变换描述
            /// </summary>
            public string NewDescribe { get; set; } = "";
        }
    }
}
