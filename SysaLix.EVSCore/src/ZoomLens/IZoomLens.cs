using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.ZoomLens
{
    /// <summary>
    /// 变焦镜头，用 ZoomLensSetting 配置后 Init
    /// </summary>
    public interface IZoomLens : IPeripheralController
    {
        /// <summary>
        /// 最小位置
        /// </summary>
        int MinLength { get; }

        /// <summary>
        /// 最大位置
        /// </summary>
        int MaxLength { get; }

        int GetPosition();

        /// <summary>
        /// 移动到位置；wait 为 true 时等到到位
        /// </summary>
        bool GoTo(int position, bool wait);

        /// <summary>
        /// 回原点；wait 为 true 时等到到位
        /// </summary>
        bool GoHome(bool wait);
    }
}
