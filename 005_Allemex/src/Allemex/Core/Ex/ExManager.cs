/*
 * Every ProcessException overload logs through LogHelper first. An ExternalException whose Code
 * equals ApplicationContext.SessionExpired then goes to the registered logout callback and is not
 * shown. Other exceptions are shown only on request, either by a new handler from the registered
 * factory run on the WPF dispatcher thread, or by a handler the caller passes in. Registrations
 * are plain static assignments, so a later call replaces an earlier one.
 */
using System;
using System.Runtime.CompilerServices;
using Allemex.Core.Global;
using Allemex.Core.Logger;

namespace Allemex.Core.Ex
{
    /// <summary>
    /// 异常处理管理器：记录日志，会话失效时交给注销回调，其余交给提示窗体
    /// </summary>
    public static class ExManager
    {
        /// <summary>
        /// Called once per prompt, so each popup gets its own handler; while null, prompts from the
        /// isPopup overload are skipped.
        /// </summary>
        private static Func<IExceptionHandler> _handlerCreator;

        /// <summary>
        /// While null, session-expired exceptions are treated like any other exception and may
        /// still be shown.
        /// </summary>
        private static Action<string> _logoutCallBack;

        /// <summary>
        /// 注册默认的异常提示窗体（每次提示新建一个）
        /// </summary>
        public static void RegisterExceptionHandler(Func<IExceptionHandler> handlerCreator)
        {
            _handlerCreator = handlerCreator;
        }

        /// <summary>
        /// 注册会话失效时的注销回调，回调参数为 ConstInitValue.LogoutToken
        /// </summary>
        public static void RegisterLogoutExcepCallBack(Action<string> logoutCallBack)
        {
            _logoutCallBack = logoutCallBack;
        }

        /// <summary>
        /// 只记录日志
        /// </summary>
        public static void ProcessException(this Exception ex)
        {
            ProcessException(ex, null, false);
        }

        /// <summary>
        /// 只记录日志
        /// </summary>
        public static void ProcessException(this Exception ex, string exTitle)
        {
            ProcessException(ex, exTitle, false);
        }

        /// <summary>
        /// 记录日志，isPopup为true时用注册的异常提示窗体提示
        /// </summary>
        public static void ProcessException(this Exception ex, string exTitle, bool isPopup)
        {
            // Logging always runs first, even when isPopup is false, because the check is
            // evaluated left to right.
            if (LogAndCheckLogout(ex, exTitle) || !isPopup || _handlerCreator == null)
            {
                return;
            }
            PopupOnUI(ex, exTitle);
        }

        /// <summary>
        /// 记录日志，并用给定的异常提示窗体提示（为null时只记录）
        /// </summary>
        public static void ProcessException(this Exception ex, string exTitle, IExceptionHandler handler)
        {
            if (LogAndCheckLogout(ex, exTitle) || handler == null)
            {
                return;
            }
            // Called on the caller's thread, with no dispatcher switch and no exception guard.
            handler.Popup(ex, exTitle);
        }

        /// <summary>
        /// 会话失效的异常交给注销回调，返回true表示已交出
        /// </summary>
        private static bool LogAndCheckLogout(Exception ex, string exTitle)
        {
            LogHelper.Error(exTitle ?? string.Empty, ex);
            var externalEx = ex as ExternalException;
            if (externalEx != null && externalEx.Code == ApplicationContext.SessionExpired && _logoutCallBack != null)
            {
                _logoutCallBack(Const.ConstInitValue.LogoutToken);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 提示窗体须在UI线程上创建
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PopupOnUI(Exception ex, string exTitle)
        {
            Action popup = () =>
            {
                try
                {
                    // Errors inside the handler are logged and never rethrown to the code
                    // reporting the original exception.
                    _handlerCreator().Popup(ex, exTitle);
                }
                catch (Exception e)
                {
                    LogHelper.Error("异常提示失败", e);
                }
            };
            var app = System.Windows.Application.Current;
            // Runs inline when there is no WPF Application or the caller is already on its UI
            // thread; otherwise Invoke blocks until the popup action returns.
            if (app == null || app.Dispatcher.CheckAccess())
            {
                popup();
            }
            else
            {
                app.Dispatcher.Invoke(popup);
            }
        }
    }
}
