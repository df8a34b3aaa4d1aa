/*
 * Runs work on the task pool and logs any exception instead of letting it escape. The singleton
 * creates a new TaskQuery on each CreateTask call, each with its own cancellation source, so
 * Cancel on one query leaves the others alone. QueryFunc sends its result, or optionally an error
 * dialog, back to the UI thread through DispatcherHelper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Threading;

namespace Allemex.Common.UIFrame
{
    /// <summary>
    /// 后台查询任务工厂
    /// </summary>
    public class TaskQueryFactory
    {
        /// <summary>
        /// Created eagerly with the type, and the private constructor keeps it the only instance.
        /// </summary>
        private static readonly TaskQueryFactory instance = new TaskQueryFactory();

        public static TaskQueryFactory Instance
        {
            get { return instance; }
        }

        private TaskQueryFactory()
        {
        }

        /// <summary>
        /// 创建查询任务
        /// </summary>
        public ITaskQuery CreateTask()
        {
            return new TaskQuery();
        }

        /// <summary>
        /// 在线程池执行查询，结果回调在UI线程执行
        /// </summary>
        private class TaskQuery : ITaskQuery
        {
            /// <summary>
            /// Shared by every call on this query. Once cancelled, later QueryAction or QueryFunc
            /// calls start with an already-cancelled token, so their delegates do not run.
            /// </summary>
            private readonly CancellationTokenSource cancellation = new CancellationTokenSource();

            public void QueryAction(Action action)
            {
                // The token only stops the task before it starts, and an action already running is
                // not interrupted.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                    }
                }, cancellation.Token);
            }

            public void QueryFunc<T>(Func<T> funtion, Action<T> callBack, bool isPopupException = false, string excepTitle = "")
            {
                CancellationToken token = cancellation.Token;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        T result = funtion();
                        // A result that arrives after Cancel is dropped, but funtion itself still
                        // runs to completion once started.
                        if (!token.IsCancellationRequested && callBack != null)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() => callBack(result));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                        // Errors are always logged, and a dialog titled excepTitle is shown on the
                        // UI thread only when isPopupException is true.
                        if (isPopupException)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() => Allemex.Core.Ex.ExManager.ProcessException(ex, excepTitle, true));
                        }
                    }
                }, token);
            }

            public void Cancel()
            {
                cancellation.Cancel();
            }
        }
    }
}
