namespace SysaLix.EVSCore.Peripheral
{
    /// <summary>
    /// 外设型号：品牌加型号，Id 由两者组成，控制器工厂按 Id 查找控制器
    /// </summary>
    public interface IPeripheralModel
    {
        /// <summary>
        /// 品牌
        /// </summary>
        string Brand { get; }

        /// <summary>
        /// 型号
        /// </summary>
        string ModelNumber { get; }

        /// <summary>
        /// 标识，如 "LocalFile - Generic"
        /// </summary>
        string Id { get; }
    }
}
