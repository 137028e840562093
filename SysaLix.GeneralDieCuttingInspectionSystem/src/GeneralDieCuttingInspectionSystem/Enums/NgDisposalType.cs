namespace SysaLix.GeneralDieCuttingInspectionSystem.Enums
{
    /// <summary>
    /// Numbers are explicit, so they stay fixed if members are reordered.
    /// </summary>
    public enum NgDisposalType
    {
        /// <summary>
        /// 手动剔除
        /// </summary>
        ManualRemove = 0,
        /// <summary>
        /// 贴NG标记
        /// </summary>
        Mark = 1,
        /// <summary>
        /// 自动剔除
        /// </summary>
        AutoRemove = 2,
    }
}
