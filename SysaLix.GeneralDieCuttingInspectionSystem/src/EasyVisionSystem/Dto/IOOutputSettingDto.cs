namespace SysaLix.EasyVisionSystem.Dto
{
    /// <summary>
    /// IO
    /// </summary>
    public class IOOutputSettingDto
    {
        /// <summary>
        /// OK
        /// </summary>
        public const string OK = "OK";
        /// <summary>
        /// NG
        /// </summary>
        public const string NG = "NG";
        /// <summary>
        /// 是否是OK
        /// </summary>
        public bool Is4OK { get; set; } = true;
        /// <summary>
        /// 信号名（级别）
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// 触发等级对应的文本显示 如OK1
        /// </summary>
        public string LevelString => (Is4OK ? OK : NG) + Level.ToString();
    }
}
