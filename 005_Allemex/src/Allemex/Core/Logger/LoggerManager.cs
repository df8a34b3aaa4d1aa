/*
 * Singleton that configures log4net and caches RENDAVOLog wrappers by logger name. The constructor
 * sets the Log folder and the debug flag, then attaches a rolling Allemex.log appender to the root
 * logger. GetLogger builds each name once; names in OwnLogFiles get their own file appender and
 * stop propagating to root, so their entries appear only in that file.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Allemex.Core.Global;
using Allemex.Core.Resource;
using log4net.Appender;
using log4net.Filter;
using log4net.Layout;

namespace Allemex.Core.Logger
{
    /// <summary>
    /// 日志管理：首次使用时配置根日志（程序目录下Log/Allemex.log.yyyy-MM-dd，按日期和大小滚动）；MQ日志另写Log/MQ.log.yyyy-MM-dd
    /// </summary>
    public class LoggerManager
    {
        private const string DefaultLoggerName = "fmLogger";

        private static readonly LoggerManager _instance = new LoggerManager();

        /// <summary>
        /// 只写入自己文件的日志：MQ日志(MQLogHelper)写入Log/MQ.log，不写入根日志
        /// </summary>
        private static readonly Dictionary<string, string> OwnLogFiles = new Dictionary<string, string> { { "fmSSEMQLogger", "MQ.log" } };

        /// <summary>
        /// Because of this cache, the appender setup in GetLogger happens only on the first request
        /// for each name.
        /// </summary>
        private readonly ConcurrentDictionary<string, RENDAVOLog> _loggers = new ConcurrentDictionary<string, RENDAVOLog>();

        private LoggerManager()
        {
            LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            // Must be set before CreateAppender runs, because CreateAppender picks the level
            // filter from IsDebug.
            IsDebug = AppConfig.IsDebug || ApplicationContext.Instance.IsDebug;

            // Appenders on the root receive events from every additive logger, including fmLogger.
            log4net.Config.BasicConfigurator.Configure(CreateAppender("Allemex.log"));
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
            return _loggers.GetOrAdd(loggerName, name =>
            {
                string file;
                if (OwnLogFiles.TryGetValue(name, out file))
                {
                    var logger = (log4net.Repository.Hierarchy.Logger)log4net.LogManager.GetLogger(name).Logger;
                    // Keeps these events out of the root appender and therefore out of
                    // Allemex.log.
                    logger.Additivity = false;
                    logger.AddAppender(CreateAppender(file));
                }
                return new RENDAVOLog(log4net.LogManager.GetLogger(name));
            });
        }

        /// <summary>
        /// 程序目录下Log/文件名.yyyy-MM-dd，按日期和大小(5M)滚动
        /// </summary>
        private IAppender CreateAppender(string fileName)
        {
            RollingFileAppender appender = new RollingFileAppender();
            // Composite rolls at each date change and whenever the file reaches MaxFileSize.
            appender.RollingStyle = RollingFileAppender.RollingMode.Composite;
            appender.File = Path.Combine(LogPath, fileName);
            appender.AppendToFile = true;
            appender.DatePattern = ".yyyy-MM-dd";
            appender.MaxFileSize = 1024 * 1024 * 5; // 5M
            // Size-rolled backups are never pruned by count.
            appender.MaxSizeRollBackups = int.MaxValue;
            appender.StaticLogFileName = false;
            appender.Layout = new PatternLayout("%date{HH:mm:ss.fff}|%logger|%p|%thread|%message|%exception{message}|%NDC%n");
            // MinimalLock holds the file only while writing, so other processes can write to it
            // too.
            appender.LockingModel = new FileAppender.MinimalLock();
            LevelRangeFilter filter = new LevelRangeFilter();
            filter.LevelMax = log4net.Core.Level.Fatal;
            // Info to Fatal normally, Debug to Fatal when debugging; Debug entries are dropped
            // otherwise.
            filter.LevelMin = IsDebug ? log4net.Core.Level.Debug : log4net.Core.Level.Info;
            appender.AddFilter(filter);
            appender.ActivateOptions();
            return appender;
        }
    }
}
