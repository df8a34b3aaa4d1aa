/*
 * Static logging facade for MQ messages. Each public method fetches the logger named fmSSEMQLogger
 * from LoggerManager and forwards to it, and the overloads taking svcName first prefix the service
 * name. ILog separately builds, on its first call, a log4net logger of that name wired to its own
 * rolling MQ.log file under LoggerManager's log path, with level and logger-name filters, and
 * caches it in _iLog.
 */
using log4net.Appender;
using log4net.Filter;
using log4net.Layout;
using System;
using System.IO;

namespace Allemex.Core.Logger
{
    public class MQLogHelper
    {
        /// <summary>
        /// This name is used both for the log4net logger that ILog builds and for the LoggerManager
        /// lookups in the public methods.
        /// </summary>
        private static readonly string _loggerName = "fmSSEMQLogger";

        private static RENDAVOLog _iLog;
        private static RENDAVOLog ILog()
        {
            // The logger is built once and cached, so later calls return the same wrapper.
            if (_iLog == null)
            {
                RollingFileAppender appender = new RollingFileAppender();
                // Composite rolls the file both when the date changes, per DatePattern, and when
                // it passes MaxFileSize of 1024*1024*5 = 5,242,880 bytes; a MaxSizeRollBackups of
                // int.MaxValue keeps every size backup.
                appender.RollingStyle = RollingFileAppender.RollingMode.Composite;
                appender.File = Path.Combine(LoggerManager.Instance().LogPath, "MQ.log");
                appender.AppendToFile = true;
                
                appender.DatePattern = ".yyyy-MM-dd";
                appender.MaxFileSize = 1024 * 1024 * 5; // 5M
                appender.MaxSizeRollBackups = int.MaxValue;
                // With StaticLogFileName false, the file being written carries the current date
                // suffix instead of always being MQ.log.
                appender.StaticLogFileName = false; //不锁定日志文件名
                //表示格式化输出日志内容
                PatternLayout layout = new PatternLayout("%date{HH:mm:ss.fff}|%logger|%p|%thread|%message|%exception{message}|%NDC%n");
                appender.Layout = layout;
                // MinimalLock opens the file only for each write, so other processes can write to
                // the same log, at the cost of slower writes.
                appender.LockingModel = new log4net.Appender.FileAppender.MinimalLock();
                LevelRangeFilter filter = new LevelRangeFilter();
                filter.LevelMax = log4net.Core.Level.Fatal;
                // Outside debug mode, Debug and DebugFormat events fall below the Info minimum and
                // this filter drops them.
                if (LoggerManager.Instance().IsDebug)
                {
                    filter.LevelMin = log4net.Core.Level.Debug;
                }
                else
                {
                    filter.LevelMin = log4net.Core.Level.Info;
                }

                //过滤器，只输出符合条件的（这里符合条件的是级别大于，等于debug，小于等于fatal的日志信息）   
                appender.AddFilter(filter);

                // log4net consults filters in order: an event outside the level range is denied,
                // LoggerMatchFilter accepts events from loggers whose name starts with
                // _loggerName, and the trailing DenyAllFilter rejects whatever no earlier filter
                // accepted.
                LoggerMatchFilter lmf = new LoggerMatchFilter{LoggerToMatch = _loggerName};
                appender.AddFilter(lmf);

                DenyAllFilter daf = new DenyAllFilter();
                appender.AddFilter(daf);

                // ActivateOptions applies the properties set above and opens the file; the
                // appender cannot be used until it runs.
                appender.ActivateOptions();

                // Creates the logger directly through the default repository's factory and wires
                // its parent and hierarchy by hand; Additivity false stops its events from also
                // reaching the root logger's appenders.
                var repository = ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository());

                var logger = repository.LoggerFactory.CreateLogger(repository, _loggerName);
                logger.Hierarchy = repository;
                logger.Parent = repository.Root;
                logger.Additivity = false;
                logger.AddAppender(appender);
                logger.Repository.Configured = true;
                _iLog = new RENDAVOLog(new log4net.Core.LogImpl(logger));
            }

            return _iLog;
        }

        /// <summary>
        /// 记录异常错误日志
        /// </summary>
        /// <param name="ex"></param>
        public static void Error(Exception ex)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Error(ex);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="msg"></param>
        public static void Error(string msg)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Error(msg);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="svcName"></param>
        /// <param name="msg"></param>
        public static void Error(string svcName,string msg)
        {
            // Same as Error(msg), but TransLoggerInfo first prefixes svcName.
            LoggerManager.Instance().GetLogger(_loggerName).Error(TransLoggerInfo(svcName, msg));
        }

        public static void Error(string msg,Exception ex)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Error(msg, ex);
        }

        /// <summary>
        /// 记录警告日志
        /// </summary>
        /// <param name="ex"></param>
        public static void Warn(Exception ex)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Warn(ex);
        }

        /// <summary>
        /// 记录警告日志
        /// </summary>
        /// <param name="msg"></param>
        public static void Warn(string msg)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Warn(msg);
        }

        public static void Warn(string msg, Exception ex)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Warn(msg, ex);
        }

        
        /// <summary>
        /// 记录调试日志
        /// </summary>
        /// <param name="msg"></param>
        public static void Debug(string msg)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Debug(msg);
        }

        public static void Debug(string svcName, string msg)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Debug(TransLoggerInfo(svcName, msg));
        }

        public static void DebugFormat(string format, params object[] args)
        {
            LoggerManager.Instance().GetLogger(_loggerName).DebugFormat(format, args);
        }

        /// <summary>
        /// 记录提示日志
        /// </summary>
        /// <param name="msg"></param>
        public static void Info(string msg)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Info(msg);
        }

        /// <summary>
        /// 记录提示日志
        /// </summary>
        /// <param name="svcName"></param>
        /// <param name="msg"></param>
        public static void Info(string svcName,string msg)
        {
            LoggerManager.Instance().GetLogger(_loggerName).Info(TransLoggerInfo(svcName,msg));
        }

        public static void InfoFormat(string format, params object[] args)
        {
            LoggerManager.Instance().GetLogger(_loggerName).InfoFormat(format, args);
        }

        /// <summary>
        /// Prefixes the service name when present, e.g. ("Quote", "ok") gives "[Quote]|ok"; null,
        /// empty or blank svcName returns msg unchanged.
        /// </summary>
        private static string TransLoggerInfo(string svcName, string msg)
        {
            if (string.IsNullOrWhiteSpace(svcName))
            {
                return msg;
            }

            return string.Format("[{0}]|{1}", svcName, msg);
        }
    }
}
