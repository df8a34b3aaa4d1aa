using System;
using System.Collections.Concurrent;
using System.IO;
using Allemex.Core.Global;
using Allemex.Core.Resource;
using log4net.Appender;
using log4net.Filter;
using log4net.Layout;

namespace Allemex.Core.Logger
{
    /// <summary>
    /// 日志管理：首次使用时配置根日志（程序目录下Log/Allemex.log，按日期和大小滚动）
    /// </summary>
    public class LoggerManager
    {
        private const string DefaultLoggerName = "fmLogger";

        private static readonly LoggerManager _instance = new LoggerManager();

        private readonly ConcurrentDictionary<string, RENDAVOLog> _loggers = new ConcurrentDictionary<string, RENDAVOLog>();

        private LoggerManager()
        {
            LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            IsDebug = AppConfig.IsDebug || ApplicationContext.Instance.IsDebug;

            RollingFileAppender appender = new RollingFileAppender();
            appender.RollingStyle = RollingFileAppender.RollingMode.Composite;
            appender.File = Path.Combine(LogPath, "Allemex.log");
            appender.AppendToFile = true;
            appender.DatePattern = ".yyyy-MM-dd";
            appender.MaxFileSize = 1024 * 1024 * 5; // 5M
            appender.MaxSizeRollBackups = int.MaxValue;
            appender.StaticLogFileName = false;
            appender.Layout = new PatternLayout("%date{HH:mm:ss.fff}|%logger|%p|%thread|%message|%exception{message}|%NDC%n");
            appender.LockingModel = new FileAppender.MinimalLock();
            LevelRangeFilter filter = new LevelRangeFilter();
            filter.LevelMax = log4net.Core.Level.Fatal;
            filter.LevelMin = IsDebug ? log4net.Core.Level.Debug : log4net.Core.Level.Info;
            appender.AddFilter(filter);
            appender.ActivateOptions();
            log4net.Config.BasicConfigurator.Configure(appender);
        }

        public static LoggerManager Instance()
        {
            return _instance;
        }

        /// <summary>
        /// 日志目录
        /// </summary>
        public string LogPath { get; private set; }

        /// <summary>
        /// 是否输出调试日志
        /// </summary>
        public bool IsDebug { get; private set; }

        public RENDAVOLog GetLogger()
        {
            return GetLogger(DefaultLoggerName);
        }

        public RENDAVOLog GetLogger(string loggerName)
        {
            return _loggers.GetOrAdd(loggerName, name => new RENDAVOLog(log4net.LogManager.GetLogger(name)));
        }
    }
}
