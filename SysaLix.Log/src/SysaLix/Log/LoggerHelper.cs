/*
 * Static wrapper over one NLog logger named SysaLix. The static constructor loads the XML
 * configuration before the first log call, and each method forwards its message at the matching
 * level.
 */
using NLog;
using NLog.Config;
using System;
using System.IO;

namespace SysaLix.Log
{
    /// <summary>
    /// 日志帮助类（NLog），配置文件为程序目录上一级的 Data\Config\NLog.config
    /// </summary>
    public static class LoggerHelper
    {
        private static readonly Logger _logger;

        static LoggerHelper()
        {
            var configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Data", "Config", "NLog.config");
            // Without the file, the configuration is not set here, so NLog keeps whatever it finds
            // on its own.
            if (File.Exists(configFile))
            {
                LogManager.Configuration = new XmlLoggingConfiguration(configFile);
            }
            _logger = LogManager.GetLogger("SysaLix");
        }

        public static void Debug(string message)
        {
            _logger.Debug(message);
        }

        public static void Info(string message)
        {
            _logger.Info(message);
        }

        public static void Warn(string message)
        {
            _logger.Warn(message);
        }

        public static void Error(string message)
        {
            _logger.Error(message);
        }

        public static void Error(string message, Exception ex)
        {
            // NLog takes the exception first, so the arguments are passed in swapped order.
            _logger.Error(ex, message);
        }
    }
}
