/*
 * Plain holder of FTP connection values: host, a port defaulting to the standard FTP port 21,
 * credentials and the target directory, all empty until set.
 */
namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// FTP 服务器设置
    /// </summary>
    public class FTPInfo
    {
        public string Host { get; set; } = string.Empty;

        public int Port { get; set; } = 21;

        public string Username { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        /// <summary>
        /// 服务器上的目录
        /// </summary>
        public string Dir { get; set; } = string.Empty;
    }
}
