using System.ComponentModel;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    /// <summary>
    /// 运行时错误类型
    /// </summary>
    public enum RuntimeErrorType
    {
        /// <summary>
        /// 丢帧
        /// </summary>
        [Description("丢帧")]
        MissingCameraImage,

        /// <summary>
        /// 切图耗时过长
        /// </summary>
        [Description("切图耗时过长")]
        GetWorkpieceTakeTooMuchTime,

        /// <summary>
        /// 错过最佳剥料时机
        /// </summary>
        [Description("错过剥料时机")]
        MissingMarkPosition,

        /// <summary>
        /// 编码器数值溢出
        /// </summary>
        [Description("编码器数值溢出")]
        AxisPositionOverflow,

        /// <summary>
        /// 大料出视野
        /// </summary>
        [Description("大料策略走料不稳")]
        BigWorkpieceOutOfView,

        /// <summary>
        /// 内存不足
        /// </summary>
        [Description("内存不足")]
        NoEnoughMemory,
    }
}
