
/*
 * Holds one editable description per parameter of the method an ArithmItem names. Assigning Parent
 * looks those parameters up through FunctionQuery and rebuilds the list.
 */
namespace SysaLix.AlgorithmLib.ArithmGroup
{
    public class ParamsDescribe
    {
        public class ParamDescribe
        {
            public FunctionQuery.ParamInfo info;

            public string NewName { get; set; } = "";

            public string NewDescribe { get; set; } = "";

            public bool FromDataPool;

            public object Value;
        }

        private ArithmItem _Parent;

        public ArithmItem Parent
        {
            set
            {
                var paramsInfo = FunctionQuery.GetParams(value.ClassName, value.MethodName);
                // Each assignment replaces the whole array, so names, values and data-pool flags
                // set earlier are lost.
                m_FormatedParams = new ParamDescribe[paramsInfo.Length];
                for (int i = 0; i < paramsInfo.Length; i++)
                {
                    m_FormatedParams[i] = new ParamDescribe();
                    m_FormatedParams[i].info = paramsInfo[i];
                }
            }
        }

        /// <summary>
        /// Starts as an empty array, so ParamDescribes is not null before Parent is assigned.
        /// </summary>
        private ParamDescribe[] m_FormatedParams = new ParamDescribe[0];

        public ParamDescribe[] ParamDescribes
        {
            get { return m_FormatedParams; }
        }

        public long NeedExecuteID { get; set; } = -1;

        public string LastError { get; set; } = "";
    }
}
