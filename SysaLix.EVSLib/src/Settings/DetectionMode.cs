namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 检测模式
    /// </summary>
    public enum DetectionMode
    {
        /// <summary>
        /// 相机取图检测
        /// </summary>
        Camera = 0,

        /// <summary>
        /// 离线（本地图像）检测
        /// </summary>
        Offline = 1,
    }
}
