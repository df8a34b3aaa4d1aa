/*
 * Starts a Quartz scheduler named ServerScheduler with the default thread pool, blocking the
 * caller until the scheduler has started.
 */
using Allemex.Core.Logger;
using Quartz;
using Quartz.Impl;
using System.Collections.Specialized;

namespace Allemex.Common.Quartz
{
    public class QUartzHandler
    {
        /// <summary>
        /// 启动定时任务
        /// </summary>
        public static void Run()
        {
            NameValueCollection props = new NameValueCollection
            {
                { "quartz.scheduler.instanceName", "ServerScheduler" },
                {"quartz.threadPool.type", "Quartz.Simpl.DefaultThreadPool, Quartz"},
                {"quartz.threadPool.threadCount", "3"}
            };
            ISchedulerFactory factory = new StdSchedulerFactory(props);
            try
            {
                // Both asynchronous steps are waited on synchronously. A SchedulerException is
                // logged and not rethrown, so the caller continues without a running scheduler.
                factory.GetScheduler().GetAwaiter().GetResult().Start().GetAwaiter().GetResult();
            }
            catch (SchedulerException e)
            {
                LogHelper.Error(e.ToString());
            }
        }
    }
}
