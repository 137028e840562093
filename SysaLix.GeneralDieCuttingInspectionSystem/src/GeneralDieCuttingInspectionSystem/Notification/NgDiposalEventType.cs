namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    /// <summary>
    /// Numbers follow declaration order: BeginDisposal is 0 and EndDisposal is 1.
    /// </summary>
    public enum NgDiposalEventType
    {
        /// <summary>
        /// 开始处理NG工件
        /// </summary>
        BeginDisposal,

        /// <summary>
        /// 完成处理NG工件
        /// </summary>
        EndDisposal,
    }
}
