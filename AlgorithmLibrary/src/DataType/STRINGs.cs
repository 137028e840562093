namespace SysaLix.AlgorithmLib.DataType
{
    /// <summary>
    /// 文字串
    /// </summary>
    public struct STRINGs
    {
        /// <summary>
        /// Wrapped array; may be null, and a default instance holds null, which STRINGs2String
        /// would dereference.
        /// </summary>
        public string[] v;
        /// <summary>The value editors may edit it, as the other types' editors do.</summary>
        public bool isIterator { get { return true; } }

        public STRINGs(string[] v)
        {
            this.v = v;
        }

        /// <summary>
        /// 隐性转换
        /// </summary>
        /// <param name="v"></param>
        public static implicit operator STRINGs(string[] v)
        {
            // Wraps the same array without copying it, so later changes to the array show through.
            return new STRINGs(v);
        }

        /// <summary>
        /// 显性转换
        /// </summary>
        /// <param name="v"></param>
        public static explicit operator string[](STRINGs v)
        {
            return v.v;
        }
    }
}
