namespace SysaLix.EVSLib.OutputSetting
{
    /// <summary>
    /// 输出的触发方式
    /// </summary>
    public enum OutputTriggerMode
    {
        /// <summary>
        /// 每个算法工具的结果各自输出
        /// </summary>
        Each = 0,

        /// <summary>
        /// 整个项目（工件）的结果输出一次
        /// </summary>
        All = 1,
    }
}
