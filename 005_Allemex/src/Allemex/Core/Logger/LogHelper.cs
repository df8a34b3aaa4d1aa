/*
 * Static logging facade: each call takes the default logger from the LoggerManager singleton and
 * forwards to the same-named RENDAVOLog method, so every message here shares one logger name and
 * its file.
 */
using System;

namespace Allemex.Core.Logger
{
    /// <summary>
    /// 客户端日志（经 LoggerManager 写入 log4net）
    /// </summary>
    public class LogHelper
    {
        private static RENDAVOLog Log
        {
            // Looked up on every call rather than stored; after the first call GetLogger returns
            // the cached wrapper.
            get { return LoggerManager.Instance().GetLogger(); }
        }

        public static void Error(Exception ex)
        {
            Log.Error(ex);
        }

        public static void Error(string msg)
        {
            Log.Error(msg);
        }

        public static void Error(string msg, Exception ex)
        {
            Log.Error(msg, ex);
        }

        public static void Warn(Exception ex)
        {
            Log.Warn(ex);
        }

        public static void Warn(string msg)
        {
            Log.Warn(msg);
        }

        public static void Debug(string msg)
        {
            Log.Debug(msg);
        }

        public static void DebugFormat(string format, params object[] args)
        {
            Log.DebugFormat(format, args);
        }

        public static void Info(string msg)
        {
            Log.Info(msg);
        }

        public static void InfoFormat(string format, params object[] args)
        {
            Log.InfoFormat(format, args);
        }
    }
}
