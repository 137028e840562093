namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// IO 心跳模式
    /// </summary>
    public enum IoHeartBeatMode
    {
        /// <summary>
        /// 普通模式
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 问答模式
        /// </summary>
        QuestionAndAnswer = 1,

        /// <summary>
        /// 脉冲模式
        /// </summary>
        Pulse = 2,
    }
}
