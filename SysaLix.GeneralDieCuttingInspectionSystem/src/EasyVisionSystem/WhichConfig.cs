namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Values of CcdSettingChangedEventNotificationData.ChangeMode.
    /// </summary>
    public static class WhichConfig
    {
        /// <summary>
        /// The camera settings were applied to the screens only.
        /// </summary>
        public const int OnlyApply = 1;
    }
}
