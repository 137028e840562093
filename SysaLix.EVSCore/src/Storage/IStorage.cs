namespace SysaLix.EVSCore.Storage
{
    /// <summary>
    /// 按名称保存和读取对象
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// 读取；不存在或无法读取时为 default(T)
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="subDir">子目录，null 为根目录</param>
        T Load<T>(string name, string subDir = null);

        /// <summary>
        /// 保存，覆盖同名对象
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="value">对象</param>
        /// <param name="subDir">子目录，null 为根目录</param>
        void Save(string name, object value, string subDir = null);
    }
}
