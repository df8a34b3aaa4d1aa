/*
 * Thin wrapper over a log4net ILog: each method forwards directly, and the exception-only
 * overloads log the exception's Message together with the exception.
 */
using System;
using log4net;

namespace Allemex.Core.Logger
{
    /// <summary>
    /// log4net日志对象的包装
    /// </summary>
    public class RENDAVOLog
    {
        private readonly ILog _log;

        public RENDAVOLog(ILog log)
        {
            // Methods dereference the stored ILog without checks, so log must be non-null.
            _log = log;
        }

        public void Debug(string msg)
        {
            _log.Debug(msg);
        }

        public void DebugFormat(string format, params object[] args)
        {
            _log.DebugFormat(format, args);
        }

        public void Info(string msg)
        {
            _log.Info(msg);
        }

        public void InfoFormat(string format, params object[] args)
        {
            _log.InfoFormat(format, args);
        }

        public void Warn(string msg)
        {
            _log.Warn(msg);
        }

        public void Warn(Exception ex)
        {
            // The null-conditional avoids a NullReferenceException when ex is null; a null message
            // is then logged.
            _log.Warn(ex?.Message, ex);
        }

        public void Warn(string msg, Exception ex)
        {
            _log.Warn(msg, ex);
        }

        public void Error(string msg)
        {
            _log.Error(msg);
        }

        public void Error(Exception ex)
        {
            _log.Error(ex?.Message, ex);
        }

        public void Error(string msg, Exception ex)
        {
            _log.Error(msg, ex);
        }
    }
}
