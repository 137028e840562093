namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    /// <summary>
    /// Numbers follow declaration order, so inserting or reordering members changes their values.
    /// </summary>
    public enum FileType
    {
        Image,

        Data,

        Log
    }

    /// <summary>
    /// Numbers follow declaration order, starting at 0 for RawImageWholeView.
    /// </summary>
    public enum ImageType
    {
        /// <summary>
        ///     原图整图
        /// </summary>
        RawImageWholeView,

        /// <summary>
        /// 工件原图
        /// </summary>
        RawImageWorkpiece,

        /// <summary>
        ///     外形或者指定缺陷的结果图
        /// </summary>
        ResultImage,

        /// <summary>
        ///     AQL抽检图片
        /// </summary>
        AqlImage,

        /// <summary>
        /// NG处理图片
        /// </summary>
        NgDisposalImage,
        /// <summary>
        /// 手动剔除图片
        /// </summary>
        ManualDisposalImage,
    }

    public enum ResultImageType
    {
        /// <summary>
        /// OK图
        /// </summary>
        OkImage,
        /// <summary>
        /// NG图
        /// </summary>
        NgImage,
    }
}
